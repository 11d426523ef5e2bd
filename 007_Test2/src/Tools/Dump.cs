/*
 * Writes content to the file folder/name, creating the folder first if needed. It returns the path
 * even when the write fails, because the catch swallows write errors.
 */
using System.IO;

namespace Tools
{
  public class Dump
  {
    public static string File(string content, string name, string folder)
    {
      string filename = Path.Combine(folder, name);
      if (!Directory.Exists(folder))
        Directory.CreateDirectory(folder);
      try
      {
        using (StreamWriter outfile = new StreamWriter(filename))
        {
          outfile.Write(content);
          outfile.Flush();
          outfile.Close();
        }
      }
      catch
      {

      }
      return filename;
    }
  }
}
