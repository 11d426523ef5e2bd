/*
 * Holds process-wide settings in static fields behind read-only properties, changed only by the
 * methods below. User, password and task name come from a three-item command line, from direct
 * calls, or from GUI edits by property name. SetLog fixes the data folder and points Log at
 * Logfile.txt inside it.
 */
using System;
using System.IO;
using CommonCore2;

namespace CommonCore2
{
	public class Settings
	{
		private static string _SIMSServer="";
		public static string SIMSServer
		{
			get
			{
				return _SIMSServer;
			}
		}

		private static string _SIMSDatabase="";
		public static string SIMSDatabase
		{
			get
			{
				return _SIMSDatabase;
			}
		}

		private static string _SIMSUser = "";
		public static string SIMSUser
		{
			get
			{
				return _SIMSUser;
			}
		}

		private static string _SIMSServerPassword = "";
		public static string SIMSServerPassword
		{
			get
			{
				return _SIMSServerPassword;
			}
		}

		private static string _FENDEMEXUser = "";
		public static string SAMPUser
		{
			get
			{
				return _FENDEMEXUser;
			}
		}

		private static string _FENDEMEXServerPassword = "";
		public static string SAMPServerPassword
		{
			get
			{
				return _FENDEMEXServerPassword;
			}
		}

		private static string _ScheduledTaskName = "";
		public static string ScheduledTaskName
		{
			get
			{
				return _ScheduledTaskName;
			}
        }

        // used for the gui only
		public static void LoadGUICommandLine(string[] args)
		{
			// The expected order is user, password, task. Any other argument count leaves all
			// three values unchanged.
			if (args.Length == 3)
			{
				_FENDEMEXUser = args[0];
				_FENDEMEXServerPassword = args[1];
				_ScheduledTaskName = args[2];              
            }
		}

        /// <summary>
        /// Sets the command line values
        /// </summary>
        public static void SetCommandLine(string user, string password, string task)
        {
                _FENDEMEXUser = user;
                _FENDEMEXServerPassword = password;
                _ScheduledTaskName = task;
        }

		/// <summary>
		/// Gets the data folder path
		/// </summary>
		private static string _DataPath = "";
		public static string DataPath
		{
			get
			{
				return _DataPath;
			}
		}

		/// <summary>
		/// Sets the default location of the log file
		/// </summary>
		public static string SetLog()
		{
			// SetLog must run before any Log call, because it is what sets Log.LogFile.
			_DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"SAM\SchoolExports");
			Log.LogFile = Path.Combine(DataPath, "Logfile.txt");
			if (!System.IO.Directory.Exists(DataPath))
			{
				System.IO.Directory.CreateDirectory(DataPath);
				// Checked again so that a creation attempt leaving no folder returns a warning
				// instead of failing later inside logging. A null return means the folder is
				// ready.
				if (!System.IO.Directory.Exists(DataPath))
				{
					return "Waring: Logging will fail because access rights are needed to create the folder: " + DataPath;
				}
			}
			return null;
		}

		/// <summary>
		/// item is matched against the property name, e.g. GUIChanges("ScheduledTaskName",
		/// "Nightly"). Any other name is ignored.
		/// </summary>
		public static void GUIChanges(string item, string value)
		{
			// only those that may change
			if (item == "SAMPUser")
			{
				_FENDEMEXUser = value;				
			}
			if (item == "SAMPServerPassword")
			{
				_FENDEMEXServerPassword = value;
			}
			if (item == "ScheduledTaskName")
			{
				_ScheduledTaskName = value;
			}
		}
	}

}
