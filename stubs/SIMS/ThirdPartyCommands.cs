// Stand-in for the school database program's .NET API (SIMS): the partner commands this project calls.
// Each command opens the school file and checks the user itself.
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SIMS;

namespace ThirdPartyCommands
{
    public abstract class Command
    {
        internal readonly School School;

        protected Command(string server, string database, bool windowsUser, string user, string password, int options)
        {
            School = School.Open(server, database, windowsUser, user, password);
        }
    }

    public class GetXmlHRAssistantCommand : Command
    {
        public GetXmlHRAssistantCommand(string server, string database, bool windowsUser, string user, string password, int options)
            : base(server, database, windowsUser, user, password, options)
        {
        }

        /// <summary>
        /// Never names a licensee, whatever the school file holds.
        /// </summary>
        public XmlDocument ExecuteCommand()
        {
            return School.ToXmlDocument(new XElement("HRA_Config", new XElement("Licensee"), new XElement("configuration")));
        }
    }

    public class GetXmlEmployeesCommand : Command
    {
        private static readonly string[] Fields = { "PersonID", "PersonExternalID", "LegalForename", "LegalSurname", "Title", "Forename",
            "Surname", "MiddleNames", "StaffCode", "DOB", "Gender", "NINumber", "Ethnicity", "DOA", "DOL", "LAStartDate", "WorkEmail",
            "WorkPhone", "TeachingStaff", "TeacherCategory", "QTS", "QTSRoute", "TeacherNumber", "QTLS", "EYTS", "HLTA", "PayrollNumber",
            "DisabilityNumber" };
        private static readonly string[] Dates = { "DOB", "DOA", "DOL", "LAStartDate" };

        public GetXmlEmployeesCommand(string server, string database, bool windowsUser, string user, string password, int options)
            : base(server, database, windowsUser, user, password, options)
        {
        }

        public XmlDocument ExecuteCommand()
        {
            return Employees(e => true);
        }

        /// <summary>
        /// The staff employed at the date.
        /// </summary>
        public XmlDocument ExecuteCommand(DateTime date)
        {
            return Employees(e => (School.Date(e.Element("DOA")) ?? DateTime.MinValue) <= date && (School.Date(e.Element("DOL")) ?? DateTime.MaxValue) >= date);
        }

        private XmlDocument Employees(Func<XElement, bool> employed)
        {
            XElement list = new XElement("Employees");
            foreach (XElement e in School.Read().Root.Element("Employees").Elements("Employee").Where(employed))
            {
                XElement plain = new XElement("Employee");
                foreach (string field in Fields)
                {
                    string value = (string)e.Element(field) ?? "";
                    if (field == "Surname" || field == "Forename" || value != "")
                    {
                        plain.Add(new XElement(field, value != "" && Dates.Contains(field) ? School.XmlDate(value) : value));
                    }
                }
                list.Add(plain);
            }
            return School.ToXmlDocument(new XElement("EmployeesDetails", new XElement("Version", "1"), list));
        }
    }

    public class SetXmlEmployeesCommand : Command
    {
        public SetXmlEmployeesCommand(string server, string database, bool windowsUser, string user, string password, int options)
            : base(server, database, windowsUser, user, password, options)
        {
        }

        /// <summary>
        /// A known PersonID gets the fields the xml carries; an empty, 0 or unknown one is added as a
        /// new person. Answers the PersonIDs saved.
        /// </summary>
        public XmlDocument ExecuteCommand(string xml)
        {
            XDocument doc = School.Read();
            XElement staff = doc.Root.Element("Employees");
            XElement saved = new XElement("EmployeesSaved");
            foreach (XElement given in XDocument.Parse(xml).Root.Elements("Employee"))
            {
                int.TryParse((string)given.Element("PersonID"), out int personId);
                XElement person = personId > 0 ? School.FindEmployee(doc, personId) : null;
                if (person == null)
                {
                    personId = School.NextPersonId(doc);
                    person = new XElement("Employee", new XElement("PersonID", personId), new XElement("PersonExternalID", Guid.NewGuid()));
                    staff.Add(person);
                }
                foreach (XElement field in given.Elements().Where(f => f.Name != "PersonID"))
                {
                    person.Elements(field.Name).Remove();
                    if (field.Value != "")
                    {
                        person.Add(new XElement(field.Name, field.Value));
                    }
                }
                saved.Add(new XElement("PersonID", personId));
            }
            School.Write(doc);
            return School.ToXmlDocument(saved);
        }
    }
}
