using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SIMSInterface
{
    /// <summary>
    /// Thin wrapper over the Win32 profile-string calls. Failures are not thrown; the last
    /// exception message is kept in ErrorMessage.
    /// </summary>
    public class iniFile
    {
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal,
            int size, String filePath);

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(String section, String key, String val, String filePath);

        // Represents the error message from the last failed call
        private static string _errorMessage = "";
        /// <summary>
        /// Not reset by a later successful call, so it may describe an older failure.
        /// </summary>
        public static string ErrorMessage
        {
            get { return _errorMessage; }
        }

        // Reads a string from an INI file and returns it in a String Value that can be converted to other data types (int, bool, etc.) 
        // using the appropriate data type conversion method
        public static String Read(String _fileName, String _section, String _key)
        {
            // The buffer also holds the terminating null, so values longer than 1023 characters
            // come back cut short. A missing file, section or key gives an empty string.
            var retVal = new StringBuilder(1024);
            try
            {
                if (File.Exists(_fileName))
                {
                    var size = GetPrivateProfileString(_section, _key, "", retVal, 1024, _fileName);
                }
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
            }

            return retVal.ToString();
        }

        // Writes a string to a INI file.
        public static void Write(String _fileName, String _section, String _key, String Value)
        {
            try
            {
                FileInfo iniFile = new FileInfo(_fileName); //new fileinfo for new inifile name and path
                // The Win32 call does not create folders, so the directory is made first.
                if (!Directory.Exists(iniFile.Directory.FullName)) //could check more thoroughly
                {
                    Directory.CreateDirectory(iniFile.Directory.FullName); //make it
                }

                WritePrivateProfileString(_section, _key, Value, _fileName);
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
            }
        }
    }
}
