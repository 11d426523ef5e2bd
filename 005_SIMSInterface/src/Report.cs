/*
 * Builds a text log in memory. Each Add method appends one formatted line, and Dump writes all
 * lines to a file, replacing any existing file, then empties the buffer.
 */
using System;
using System.Collections.Generic;

using System.IO;

using ThirdPartyCommands;
using SIMS.Entities;
using SIMS.Processes;

namespace SIMSInterface
{
    public class Report
    {
        private List<string> content = new List<string>();

        public void AddChanges(string s)
        {
            content.Add(s);

        }

        public void AddChange(string field, DateTime oldvalue, DateTime newValue)
        {
            // Both dates are formatted with the current culture's default DateTime format.
            content.Add($"  Field {field} : Old value: {oldvalue}, new value : {newValue}");
        }

        public void AddNoChange(string field)
        {
            content.Add($"  Field : {field} unchanged");
        }

        public void AddHeader(string header)
        {
            content.Add($"---- {header} -----");
        }

        public void AddHeaderUpdateFileRequest(string field, string file)
        {
            content.Add($"Update file record for : {field}. Status {file}");
        }

        public void AddHeaderUpdateRequest(string field)
        {
            content.Add($"Update requested for : {field}");
        }

        public void AddHeaderExisting(string field)
        {
            content.Add($"Compare : {field}");
        }

        public void AddHeaderNew(string field)
        {
            content.Add($"Adding : {field}");
        }

        public void AddHeaderLeaver(string field)
        {
            content.Add($"Leaving : {field}");
        }
        public void End(string msg)
        {
            content.Add("End: " + msg);
        }

        public void Dump(string LogFile)
        {
            FileInfo fi = new FileInfo(LogFile);
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }

            // Deleting first means the append-mode writer below starts a new file, so the file
            // holds only this dump.
            if (fi.Exists)
            {
                fi.Delete();
            }

            using (StreamWriter sw = new StreamWriter(LogFile, true))
            {
                foreach (string s in content)
                {
                    sw.WriteLine(s);
                }
                sw.Flush();
                sw.Close();
            }
            // The buffer is cleared only after a successful write, so a failed Dump leaves the
            // lines in place for a retry.
            content.Clear();
        }
    }
}
