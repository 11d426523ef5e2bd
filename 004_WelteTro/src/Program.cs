/*
 * Console entry point for a scheduled task. It takes the task name from the first argument, loads
 * the credentials stored under that name, passes them to Settings, and runs one ExportCall.Export
 * tagged with the application's product version. Planned exits go through Stop, which posts
 * pending messages and ends the process with a code for the stage that ended it.
 */
using AlbeDex;
using SIMSInterface;
using System;
using CommonCore2;

namespace WelteTro
{
    class Program
    {
        public static bool TestMode { get; private set; }
        public static string DataPath { get; private set; }

        /// <summary>
        /// Args is stored first because TaskName reads it. DLL resolution is registered before any
        /// SIMSInterface work begins in Main2.
        /// </summary>
        static void Main(string[] args)
        {
            Args = args;
            SIMSInterface.SIMSDllResolution.AddSIMSDllResolution();
            Main2();
            Stop(0);
        }
        /// <summary>
        /// Posting failures are swallowed so the exit code is still set. Environment.Exit ends the
        /// process, so calls from Main2 never return. Codes: -1 log setup failed, -4 no task name,
        /// -5 no credentials, 0 otherwise.
        /// </summary>
        private static void Stop(int code)
        {
            try
            {
                CommonCore2.SuccessFactory.Post();
                CommonCore2.ErrorFactory.Post();
            }
            catch { }
            System.Environment.ExitCode = code;
            System.Environment.Exit(code);
        }
        private static void Main2()
        {
            // A non-null response means logging could not be set up. It is printed to the console
            // after the start message is queued, and the process exits with -1.
            string response = CommonCore2.Settings.SetLog();
             
            //Start Program
            SuccessFactory.Add("Running scheduled task for task: " + TaskName);
            SuccessFactory.Post();
            ErrorFactory.Commit();            

            if (response != null)
            {
                System.Console.WriteLine(response);
                Stop(-1);
            }

            try
            {
                if (string.IsNullOrEmpty(TaskName))
                {
                    CommonCore2.ErrorFactory.Add("Expect to have the Scheduled Task Name passed in, please set the scheduled task again.");
                    Stop(-4);
                }
                else
                {
                    CommonCore2.Credentials c = new CommonCore2.Credentials(TaskName);
                    c.Load();
                    if (string.IsNullOrEmpty(c.username) || string.IsNullOrEmpty(c.password))
                    {
                        CommonCore2.ErrorFactory.Add("Unable to find credentials, please set the scheduled task again.");
                        Stop(-5);
                    }
                    else
                    {
                        CommonCore2.Settings.SetCommandLine(c.username, c.password, TaskName);
                    }
                }

                SuccessFactory.Add("HR Assistant Export was run by " + Environment.UserDomainName + "\\" + Environment.UserName);

                ExportCall ec = new ExportCall();
                SuccessFactory.Add("Running version: " + System.Windows.Forms.Application.ProductVersion);
                // The same product version string is shown in the log and compared by VersionCheck
                // against the service's latest version.
                ec.Export(System.Windows.Forms.Application.ProductVersion);
            }
            catch (Exception ex)
            {
                ErrorFactory.Add("Error: " + ex.ToString());
            }

            SuccessFactory.Add($"Completed with {ErrorFactory.ErrorCount} error(s).");
            SuccessFactory.Post();
            ErrorFactory.Post();


        }
        /// <summary>
        /// Without arguments this is empty, which leads Main2 to exit with -4.
        /// </summary>
        private static string TaskName
        {
            get
            {
                if (Args.Length == 0)
                {
                    return "";
                }
                return Args[0];
            }
        }
        static string[] Args;
    }
}
