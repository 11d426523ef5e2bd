/*
 * Runs a stored report definition and returns its records as JSON. Go looks for the definition
 * file next to the executing assembly, loads it into ReportingEngine and runs the report by
 * ReportName. It then deserializes the XML result into SuperStarReport and serializes its Record
 * collection. When the file is missing or will not load, Go logs to ErrorFactory and returns null.
 */
using System.Reflection;
using System.Xml.Serialization;
using System.Xml;
using Contracts.Staff.Qualifications;
using Newtonsoft.Json;
using System.IO;
using CommonCore2;
using SIMSReportingEngine;

namespace SIMSInterface
{
	public class StaffQuals
	{
		private string Server = "";
		private string Database = "";
		private string User = "";
		private string Password = "";
		private string ReportName = "SIMS_SAM_QualificationsV1,00";
		private string ReportFile = "SIMS_SAM_QualificationsV1.00.RptDef";

		public StaffQuals(string server, string database, string user, string password)
		{
			Server = server; Database = database; Password = password; User = user;
		}

		public string Go()
		{
			string RetVal = null;
			// Joined with a backslash, so the path assumes Windows separators.
			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + ReportFile;
			if (File.Exists(path))
			{
				if (SIMSReportingEngine.ReportingEngine.Load(path, Server, Database, User, Password))
				{
					SuperStarReport ActualReport = null;

					XmlSerializer serialiser = new XmlSerializer(typeof(SuperStarReport));
					XmlDocument xml = SIMSReportingEngine.ReportingEngine.Run(ReportName, Server, Database, User, Password);

					using (StringReader reader = new StringReader(xml.InnerXml))
					{
						ActualReport = (SuperStarReport)serialiser.Deserialize(reader);
					}

					StringReader TheReader = new StringReader(xml.InnerXml);

					foreach(Record rec in ActualReport.Record)
					{
						break;
					}
					// Only the Record collection is serialized, not the rest of the report object.
					RetVal = JsonConvert.SerializeObject(ActualReport.Record);

					return RetVal;
				}
				else
				{
					ErrorFactory.Add("Can't import: " + path);
				}
			}
			else
			{
				ErrorFactory.Add("Can't find: " + path);
			}
			return RetVal;
		}
	}
}
