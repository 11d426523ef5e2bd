using System;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;

namespace CommonCore2
{
    public class Log
    {
        public static string LogFile = "";
        /// <summary>
        /// When false, Debug calls write nothing.
        /// </summary>
        public static bool DebugState = false;

        public static void Error(string error)
        {
            Write("Error: " + error);
        }

        public static void Success(string error)
        {
            Write("Message: " + error);
        }

        public static void Debug(string Message)
        {
            if (DebugState)
            {
                Write("<Verbose> " + Message);
            }
        }

        private static void CheckExists(string LogFile)
        {
            FileInfo fInfo = new FileInfo(LogFile);
            if (!fInfo.Directory.Exists)
            {
                fInfo.Directory.Create();
            }

            // A new file gets a "File Created" header line, followed by an allow rule that grants
            // the Everyone account full control.
            if (!fInfo.Exists)
            {
                using (StreamWriter sw = new StreamWriter(LogFile, true ))
                {
                    sw.WriteLine(DateTime.Now.ToShortDateString() + "\t" + DateTime.Now.ToShortTimeString() + "\t" + Environment.UserDomainName + "\\" + Environment.UserName + "\t" + "File Created");
                    sw.Flush();
                    sw.Close();
                }

                // set everyone access.
                FileSecurity fSecurity = fInfo.GetAccessControl();

                FileSystemAccessRule fileSystemAccessRule = new FileSystemAccessRule(
                    new NTAccount(String.Empty, "Everyone"),
                    FileSystemRights.FullControl,
                    AccessControlType.Allow);

                fSecurity.AddAccessRule(fileSystemAccessRule);
                fInfo.SetAccessControl(fSecurity);
            }

        }

        public static void Write(string Message)
        {
            if (!string.IsNullOrEmpty(LogFile))
            {
                
                // Any exception from the folder check, the ACL change or the write is caught and
                // dropped, so once LogFile is set, logging does not throw.
                try
                {
                    CheckExists(LogFile);
                    using (StreamWriter sw = new StreamWriter(LogFile, true))
                    {
                        sw.WriteLine(DateTime.Now.ToShortDateString() + "\t" + DateTime.Now.ToShortTimeString() + "\t" + Environment.UserDomainName + "\\" + Environment.UserName + "\t" + Message);
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch
                {
          
                }

            }
            else
            {
                // A null or empty LogFile means logging has not been configured yet.
                throw new ArgumentNullException("Must define the log file name before using it!");
            }
        }

        public static void Empty()
        {
            // The next Write recreates the file with a fresh header and access rule.
            File.Delete(LogFile);
        }

        public static Boolean Show()
        {
            // Starts Notepad without waiting for it and returns false only when the file is
            // absent.
            if (File.Exists(LogFile))
            {
                Process myProcess = new Process();
                myProcess.StartInfo.FileName = "Notepad";
                // The path is quoted so that a path containing spaces reaches Notepad as one
                // argument.
                myProcess.StartInfo.Arguments = "\"" + LogFile + "\"";
                myProcess.StartInfo.ErrorDialog = false;
                myProcess.Start();
                return true;
            }
            return false;

        }
    }
}
