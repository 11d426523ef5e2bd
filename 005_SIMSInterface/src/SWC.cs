/*
 * Builds a JSON list of staff teaching records for a date range, one per staff member, subject and
 * curriculum year, with hours summed. Export calls Load, which fills four lookup dictionaries:
 * subjects, class to year, staff and event lengths. Load then walks the employee timetable XML and
 * joins each Timetable node to those lookups through its IDs. A node is dropped when its employee,
 * subject or base group is not found, but only gets zero hours when its event instance is missing.
 * The lookups are instance state, so Load must fill them before the timetable walk.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;
using CommonCore2;
using SIMS.Entities;
using SIMSReportingEngine;
using SIMS.Processes;
using Contracts.SWC;

namespace SIMSInterface
{
	public class SWC
	{
		/// <summary>
		/// Server credentials, read only by SWCLoadStaff to query staff through PartnerAPIForStaff.
		/// </summary>
		private string Server;
		private string Database;
		private string User;
		private string Password;

		/// <summary>
		/// Event instance ID to its length in hours, filled by SWCLoadEventInstances.
		/// </summary>
		Dictionary<int, double> EventInstanceLengths = new Dictionary<int, double>();
		Dictionary<int, Staff> StaffList = new Dictionary<int, Staff>();
		Dictionary<int, string> ClassNCYMap = new Dictionary<int, string>();
		Dictionary<int, string> SubjectLookup = new Dictionary<int, string>();
		/// <summary>
		/// Keyed by "StaffID|Subject|NCYear"; each value accumulates the hours for that
		/// combination.
		/// </summary>
		Dictionary<string, SWCRecord> SWCExport = new Dictionary<string, SWCRecord>();

		DateTime Start = DateTime.Today;
		DateTime End = DateTime.Today;

		public SWC(DateTime start, DateTime end, string server, string database, string user, string password)
		{
			Start = start; End = end; Server = server; Database = database; User = user; Password = password;
		}

		public string Export()
		{
			Load();
			return JsonConvert.SerializeObject(SWCExport.Values);
		}

		private void Load()
		{
			// Emptied first, so a second Export on the same instance starts afresh.
			EventInstanceLengths.Clear(); StaffList.Clear(); ClassNCYMap.Clear(); SubjectLookup.Clear(); SWCExport.Clear();
			// The four lookups must be filled before the timetable loop below reads them; none of
			// them reads another, so their order among themselves does not matter.
			SWCLoadSubjects();
			SWCLoadNCYClassMap();
			SWCLoadStaff();
			SWCLoadEventInstances();

			SIMS.Processes.TPTimetable TimeTableProcess = new SIMS.Processes.TPTimetable();
			XmlDocument TimeTableXML = new XmlDocument();
			TimeTableXML.InnerXml = TimeTableProcess.GetXmlEmployeeTimetable(0, Start, End);
			XmlNodeList nodes = TimeTableXML.SelectNodes("Timetables/Timetable");

			foreach (XmlNode thenode in nodes)
			{
				SWCRecord ToAdd = new SWCRecord();

				bool IsValid = false;
				int employeeid = 0;
				// The XmlNode indexer returns null for a missing child, so a Timetable node
				// without EmployeeID throws here rather than being skipped; a non-numeric ID just
				// leaves the record invalid.
				if (int.TryParse(thenode["EmployeeID"].InnerXml, out employeeid))
				{
					Staff ThisEmployee = null;
					// StaffList holds only staff with an NINumber element, so timetable rows for
					// other staff are dropped.
					if(StaffList.TryGetValue(employeeid, out ThisEmployee))
					{
						ToAdd.Surname = ThisEmployee.Surname;
						ToAdd.Forename = ThisEmployee.Forename;
						ToAdd.NINumber = ThisEmployee.NINumber;
						ToAdd.StaffID = employeeid;
						IsValid = true;
					}
				}

				if (IsValid)
				{
					IsValid = false;
					double duration;
					int eventinstanceid;
					if (int.TryParse(thenode["EventInstanceID"].InnerXml, out eventinstanceid))
					{
						// An unknown event instance leaves duration at 0, so the row still counts,
						// with "0" hours.
						EventInstanceLengths.TryGetValue(eventinstanceid, out duration);
						ToAdd.HoursTaught = duration.ToString();
						IsValid = true;
					}
				}

				if (IsValid)
				{
					IsValid = false;
					string Subject = "";
					int subjectID = 0;
					if (int.TryParse(thenode["SubjectID"].InnerXml, out subjectID))
					{
						if (SubjectLookup.TryGetValue(subjectID, out Subject))
						{
							ToAdd.Subject = Subject;
							IsValid = true;
						}
					}
				}

				if (IsValid)
				{
					IsValid = false;
					string NCY = "";
					int baseGroupId = 0;
					if (int.TryParse(thenode["BaseGroupID"].InnerXml, out baseGroupId))
					{
						if (ClassNCYMap.TryGetValue(baseGroupId, out NCY))
						{
							// Removes the prefix and every space, e.g. "Curriculum Year 10"
							// becomes "10".
							ToAdd.NCYear = NCY.Replace("Curriculum Year", "").Replace(" ", "");
							IsValid = true;
						}
					}
				}

				if (IsValid)
				{
					// Rows for the same staff, subject and year merge: lessons of 1.25 and 1 hours
					// under key "42|Maths|10" end as one record with HoursTaught "2.25".
					string Key = ToAdd.StaffID.ToString() + "|" + ToAdd.Subject + "|" + ToAdd.NCYear;
					SWCRecord Existing = null;
					if(SWCExport.TryGetValue(Key, out Existing))
					{
						double ExistingHours, AddedHours;
						// Hours are held as strings, so both are parsed back before summing; a
						// value that fails to parse counts as 0.
						double.TryParse(Existing.HoursTaught, out ExistingHours);
						double.TryParse(ToAdd.HoursTaught, out AddedHours);
						Existing.HoursTaught = (ExistingHours + AddedHours).ToString();
					}
					else
					{
						SWCExport.Add(Key, ToAdd);
					}
				}
			}
		}


		/// <summary>
		/// Maps each class ID to the description of the first active curriculum year whose lessons
		/// include it; later years never overwrite an existing entry.
		/// </summary>
		private void SWCLoadNCYClassMap()
		{
			SIMS.Processes.CurrCache.Populate();

			CurrBrowseLessons ProcessActual = new CurrBrowseLessons();
			foreach (NationalCurriculumYear NCY in GroupCache.GetNationalCurriculumYears())
			{
				if (NCY.Active == "A")
				{
					ProcessActual.Load("", "", "", "", NCY.BaseGroupID);
					foreach (CurrLessonSet ClassesInNCY in ProcessActual.Lessons)
					{
						if (!ClassNCYMap.ContainsKey(ClassesInNCY.ClassId))
						{
							ClassNCYMap.Add(ClassesInNCY.ClassId, NCY.Description);
						}
					}
				}
			}
		}

		private void SWCLoadEventInstances()
		{
			SIMS.Processes.TPCalendar TimeTableProcess = new SIMS.Processes.TPCalendar();
			XmlDocument xmlCalAsync = new XmlDocument();
			xmlCalAsync.InnerXml = TimeTableProcess.GetXmlEventInstances(Start, End);
			XmlNodeList nodes = xmlCalAsync.SelectNodes("CalendarEventInstances/CalendarEventInstance");
			foreach (XmlNode thenode in nodes)
			{
				int eventinstanceid = 0;
				if (int.TryParse(thenode["EventInstanceID"].InnerXml, out eventinstanceid))
				{
					DateTime StartDate = DateTime.Now;
					DateTime EndDate = DateTime.Now;
					if (DateTime.TryParse(thenode["EventStartDate"].InnerXml, out StartDate) && DateTime.TryParse(thenode["EventEndDate"].InnerXml, out EndDate))
					{
						TimeSpan ts = EndDate.Subtract(StartDate);
						int days = ts.Days, hours = ts.Hours, mins = ts.Minutes;
						// Seconds are dropped: 09:00 to 10:15 gives 0*24 + 1 + 15/60 = 1.25 hours.
						double HoursTaught = (days * 24) + hours + ((double)mins / 60.0);
						// Add throws on a repeated EventInstanceID, ending the load.
						EventInstanceLengths.Add(eventinstanceid, HoursTaught);
					}
				}
			}
		}

		void SWCLoadSubjects()
		{
			SIMS.Processes.CLPSubjectBrowser Browser = new SIMS.Processes.CLPSubjectBrowser();
			foreach (CLPSubjectSummary ThisSubject in Browser.Browse("", null, null))
			{
				if (ThisSubject.Active)
				{
					// Keyed by SubjectCodeID; a repeated ID among active subjects makes Add throw.
					SubjectLookup.Add(ThisSubject.SubjectCodeID, ThisSubject.GeneralSubjectsAttribute.Value.ToString());
				}
			}
		}
		
		private void SWCLoadStaff()
		{
			XmlDocument Details = new XmlDocument();
			PartnerAPIForStaff SPAPIS = new PartnerAPIForStaff(Server, Database, User, Password);
			Details = SPAPIS.GetAllStaff();
			XmlNodeList employees = Details.SelectNodes("EmployeesDetails/Employees/Employee");
			foreach (XmlNode employee in employees)
			{
				Staff TheStaff = new Staff();
				TheStaff.Surname = employee["Surname"].InnerText;
				// int.Parse throws on a non-numeric PersonID, which ends the whole staff load.
				TheStaff.StaffID = int.Parse(employee["PersonID"].InnerXml);
				TheStaff.Forename = employee["Forename"].InnerText;

				// Staff without an NINumber element are left out, and a repeated PersonID among
				// the rest makes Add throw.
				if(employee["NINumber"]!=null)
				{
					TheStaff.NINumber = employee["NINumber"].InnerText;
					StaffList.Add(TheStaff.StaffID, TheStaff);
				}
			}
		}

		static string Clean(string s)
		{
			s = s.Replace("&", "&amp;"); s = s.Replace("<", "&lt;"); s = s.Replace(">", "&gt;");
			s = s.Replace("\"", "&quot;"); s = s.Replace("'", "&apos;");
			return s;
		}


		class Staff
		{
			public int StaffID;
			public string Surname;
			public string Forename;
			public string NINumber;
		}
	}
}
