// Stand-in for the school database program's .NET API (SIMS): the processes this project calls.
// They work on the file of the session that Session.Login opened.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SIMS.Entities;

namespace SIMS.Processes
{
    public static class Session
    {
        /// <summary>
        /// Opens the session; false when the file is missing or the user is refused.
        /// </summary>
        public static bool Login(string server, string database, bool windowsUser, string user, string password)
        {
            try
            {
                LoggedIn.Current = School.Open(server, database, windowsUser, user, password);
                Tables.Clear();
                return true;
            }
            catch (DatabaseException)
            {
                return false;
            }
        }
    }

    public static class LookupCache
    {
        public static void Populate()
        {
            Tables.Clear();
        }
    }

    public static class EmployeeCache
    {
        public static void Populate()
        {
            Tables.Clear();
        }
    }

    public static class CurrCache
    {
        public static void Populate()
        {
            Tables.Clear();
        }
    }

    public enum EmployeeFilter
    {
        Name
    }

    public class EditEmployee
    {
        private bool created;

        public Employee Employee { get; private set; }

        /// <summary>
        /// Fills Employee from the file; an unknown person leaves it empty.
        /// </summary>
        public void Load(int personId, DateTime date)
        {
            created = false;
            XElement x = School.FindEmployee(LoggedIn.School.Read(), personId);
            Employee = x == null ? new Employee() : Employee.From(x);
        }

        public void CreateEmployee(Employee employee)
        {
            Employee = employee;
            created = true;
        }

        /// <summary>
        /// Adds a created person, or writes the loaded person's new, edited and deleted absences.
        /// </summary>
        public bool Save(DateTime date)
        {
            Employee.ValidationErrors.Clear();
            XDocument doc = LoggedIn.School.Read();
            if (created)
            {
                foreach (string field in Employee.MissingFields())
                {
                    Employee.ValidationErrors.Add(new ValidationError { Message = field + " is required." });
                }
                if (Employee.ValidationErrors.Count > 0)
                {
                    return false;
                }
                int personId = School.NextPersonId(doc);
                doc.Root.Element("Employees").Add(Employee.ToElement(personId));
                Employee.PersonID = personId;
                created = false;
            }
            else
            {
                List<Absence> changed = Employee.Absences.Value.Where(a => a.Status != EmployeeState.Unchanged).ToList();
                XElement person = School.FindEmployee(doc, Employee.PersonID);
                if (changed.Count == 0 || person == null)
                {
                    Employee.ValidationErrors.Add(new ValidationError { Message = "There are no changes to save." });
                    return false;
                }
                if (person.Element("Absences") == null)
                {
                    person.Add(new XElement("Absences"));
                }
                XElement absences = person.Element("Absences");
                foreach (Absence a in changed)
                {
                    XElement old = absences.Elements("Absence").FirstOrDefault(x => (int)x.Attribute("Id") == a.AbsenceIdAttribute.Value);
                    old?.Remove();
                    if (a.Status != EmployeeState.Delete)
                    {
                        absences.Add(a.ToElement());
                    }
                }
                Employee.Absences.Value.RemoveAll(a => a.Status == EmployeeState.Delete);
                changed.ForEach(a => a.Status = EmployeeState.Unchanged);
            }
            LoggedIn.School.Write(doc);
            return true;
        }
    }

    public class BrowseEmployee
    {
        public List<EmployeeSummary> Employees { get; } = new List<EmployeeSummary>();

        public void Load(EmployeeFilter filter, string surname, string forename, string role, string staffCode, string group, bool leavers, DateTime date)
        {
            Employees.Clear();
            foreach (XElement e in LoggedIn.School.Read().Root.Element("Employees").Elements("Employee"))
            {
                int id = (int)e.Element("PersonID");
                Employees.Add(new EmployeeSummary { ID = id, PersonID = id });
            }
        }
    }

    public class TPPersonEmployee
    {
        /// <summary>
        /// One record a person: external id, NI number and the address fields.
        /// </summary>
        public string GetStaffBasic()
        {
            XElement records = new XElement("Records");
            foreach (XElement e in LoggedIn.School.Read().Root.Element("Employees").Elements("Employee"))
            {
                records.Add(new XElement("Record",
                    new XElement("ExternalId", (string)e.Element("PersonExternalID")),
                    new XElement("NINumber", (string)e.Element("NINumber")),
                    e.Elements("Address").Elements()));
            }
            return new XElement("SuperStarReport", records).ToString();
        }
    }

    public class TPPayroll
    {
        /// <summary>
        /// The contracts in force at the date.
        /// </summary>
        public string GetSalaryDetails(DateTime date)
        {
            IEnumerable<XElement> inForce = LoggedIn.School.Read().Root.Element("Contracts").Elements("Contract").Where(c =>
                (School.Date(c.Element("ContractStartDate")) ?? DateTime.MinValue) <= date &&
                (School.Date(c.Element("ContractEndDate")) ?? DateTime.MaxValue) >= date);
            return new XElement("SalaryDetails", new XElement("Contracts", inForce)).ToString();
        }
    }

    public class TPPerson
    {
        /// <summary>
        /// The person's photo as hex text, or "" when there is none.
        /// </summary>
        public string GetXmlPersonPhotos(int personId)
        {
            XElement photo = School.FindEmployee(LoggedIn.School.Read(), personId)?.Element("Photo");
            if (photo == null)
            {
                return "";
            }
            return new XElement("PersonPhotos", new XElement("PersonPhoto", new XElement("Photo", photo.Value))).ToString();
        }
    }

    public class TPCalendar
    {
        /// <summary>
        /// The event instances that start in the range.
        /// </summary>
        public string GetXmlEventInstances(DateTime start, DateTime end)
        {
            return new XElement("CalendarEventInstances", InRange(LoggedIn.School.Read(), start, end)).ToString();
        }

        internal static IEnumerable<XElement> InRange(XDocument doc, DateTime start, DateTime end)
        {
            return doc.Root.Element("CalendarEventInstances").Elements("CalendarEventInstance").Where(i =>
                School.Date(i.Element("EventStartDate")) >= start && School.Date(i.Element("EventStartDate")) <= end);
        }
    }

    public class TPTimetable
    {
        /// <summary>
        /// The lessons of one employee, or of all staff for 0, whose event instance starts in the range.
        /// </summary>
        public string GetXmlEmployeeTimetable(int employeeId, DateTime start, DateTime end)
        {
            XDocument doc = LoggedIn.School.Read();
            HashSet<string> instances = new HashSet<string>(TPCalendar.InRange(doc, start, end).Select(i => (string)i.Element("EventInstanceID")));
            IEnumerable<XElement> lessons = doc.Root.Element("Timetables").Elements("Timetable").Where(t =>
                (employeeId == 0 || (int)t.Element("EmployeeID") == employeeId) && instances.Contains((string)t.Element("EventInstanceID")));
            return new XElement("Timetables", lessons).ToString();
        }
    }

    public class CLPSubjectBrowser
    {
        public List<CLPSubjectSummary> Browse(string filter, object category, object owner)
        {
            List<CLPSubjectSummary> subjects = new List<CLPSubjectSummary>();
            foreach (XElement s in LoggedIn.School.Read().Root.Element("Subjects").Elements("Subject"))
            {
                CLPSubjectSummary subject = new CLPSubjectSummary { SubjectCodeID = (int)s.Attribute("SubjectCodeID"), Active = (bool)s.Attribute("Active") };
                subject.GeneralSubjectsAttribute.Value = (string)s.Attribute("GeneralSubject");
                subjects.Add(subject);
            }
            return subjects;
        }
    }

    public static class GroupCache
    {
        public static List<NationalCurriculumYear> GetNationalCurriculumYears()
        {
            return LoggedIn.School.Read().Root.Element("CurriculumYears").Elements("Year").Select(y => new NationalCurriculumYear
            {
                BaseGroupID = (int)y.Attribute("BaseGroupID"),
                Description = (string)y.Attribute("Description"),
                Active = (string)y.Attribute("Active")
            }).ToList();
        }
    }

    public class CurrBrowseLessons
    {
        public List<CurrLessonSet> Lessons { get; } = new List<CurrLessonSet>();

        /// <summary>
        /// The classes of the curriculum year whose base group is given.
        /// </summary>
        public void Load(string subject, string group, string teacher, string room, int baseGroupId)
        {
            Lessons.Clear();
            foreach (XElement c in LoggedIn.School.Read().Root.Element("CurriculumYears").Elements("Year")
                .Where(y => (int)y.Attribute("BaseGroupID") == baseGroupId).Elements("Class"))
            {
                Lessons.Add(new CurrLessonSet { ClassId = (int)c.Attribute("Id") });
            }
        }
    }
}
