/*
 * Finds the SIMS server and database names from INI files. SIMSDotNetDirectory reads
 * Setup/SIMSDotNetDirectory from SIMS.INI in the Windows folder. Load reads connect.ini from that
 * directory and follows SIMSConnection/Redirect entries to other directories, at most ten files
 * deep. It takes ServerName and DatabaseName from the first file that has no redirect. The Server
 * and Datatbase properties run Load each time their cached value is empty, and both share the
 * static fields it fills.
 */
using System;

using System.Text;
using CommonCore2;

using System.Runtime.InteropServices;
using System.IO;

namespace SIMSInterface
{
    public class SIMSLocation
    {
        private const string CONNECTINIFILE = "connect.ini";

        /// <summary>
        /// The Win32 call writes into the StringBuilder and truncates to the size passed, which is
        /// 255 characters everywhere in this class.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);


        public static string SIMSDotNetDirectory
        {
            get
            {
                string retVal = "";
                try
                {
                    string iniFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows),"SIMS.INI");

                    StringBuilder reply = new StringBuilder(255);
                    if (File.Exists(iniFile))
                    {
                        GetPrivateProfileString("Setup", "SIMSDotNetDirectory", "", reply, 255, iniFile);
                        // A missing file or key leaves retVal as "", and Path.Combine("",
                        // "connect.ini") then yields a connect.ini path relative to the current
                        // directory.
                        if (!string.IsNullOrEmpty(reply.ToString()))
                        {
                            retVal = reply.ToString();
                        }
                    }
                }
                catch
                {
                    //just accept default
                }
                return retVal;
            }
        }

        static private string server = "";

        static public string Server
        {
            get
            {
                // An empty result does not stop further attempts: every read while the value is
                // empty runs Load again.
                if (string.IsNullOrEmpty(server))
                {
                    Load();
                }
                return server;
            }
        }

        static private string database = "";

        static public string Datatbase
        {
            get
            {
                if (string.IsNullOrEmpty(database))
                {
                    Load();
                }
                return database;
            }
        }


        /// <summary>
        /// Counts the files visited in one Load, and Load resets it to zero.
        /// </summary>
        private static int LoadDepth = 0;
        static private void Load()
        {
            LoadDepth = 0;
            InternalLoad(Path.Combine(SIMSDotNetDirectory,CONNECTINIFILE));
        }

        static private void InternalLoad(string ConnectIniFile)
        {
            // The post-increment allows depths 0 to 9, so a redirect loop such as A to B to A
            // stops after ten files and leaves the server and database unchanged.
            if (LoadDepth++ < 10)
            {
                if (File.Exists(ConnectIniFile))
                {
                    try
                    {

                        StringBuilder reply = new StringBuilder(255);
                        if (File.Exists(ConnectIniFile))
                        {
                            GetPrivateProfileString("SIMSConnection", "Redirect", "", reply, 255, ConnectIniFile);
                            if (!string.IsNullOrEmpty(reply.ToString()))
                            {
                                // The Redirect value is a directory, and connect.ini is appended
                                // to it before the next read.
                                InternalLoad(Path.Combine(reply.ToString(), CONNECTINIFILE));
                            }
                            else
                            {
                                StringBuilder retval = new StringBuilder(255);
                                // The same builder is reused for both keys because each call
                                // overwrites it, and a missing key writes the "" default.
                                GetPrivateProfileString("SIMSConnection", "ServerName", "", retval, 255, ConnectIniFile);
                                server = retval.ToString();
                                GetPrivateProfileString("SIMSConnection", "DatabaseName", "", retval, 255, ConnectIniFile);
                                database = retval.ToString();


                            }

                        }



                    }
                    catch
                    {
                        // Any failure while reading clears both values, so the next property read
                        // tries Load again.
                        server = "";
                        database = "";
                    }
                }
            }
        }

    }
}
