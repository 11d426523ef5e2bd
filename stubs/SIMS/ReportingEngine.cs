// Stand-in for the school database program's .NET API (SIMS): its reporting engine, which runs a
// report definition file (plain XML: the report's name and its field list) over the school file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SIMS;

namespace SIMSReportingEngine
{
    public static class ReportingEngine
    {
        private static string ReportName;
        private static List<string> ReportFields;

        /// <summary>
        /// False when the file is not a report definition.
        /// </summary>
        public static bool Load(string path, string server, string database, string user, string password)
        {
            try
            {
                XElement definition = XDocument.Load(path).Root;
                if (definition.Name != "ReportDefinition" || definition.Attribute("Name") == null)
                {
                    return false;
                }
                ReportName = (string)definition.Attribute("Name");
                ReportFields = definition.Element("Fields").Elements("Field").Select(f => f.Value).ToList();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// One record for each qualification of each person, with the definition's fields, taken
        /// from the qualification or else from the person.
        /// </summary>
        public static XmlDocument Run(string name, string server, string database, string user, string password)
        {
            if (name != ReportName)
            {
                throw new InvalidOperationException("Report not loaded: " + name);
            }
            School school = School.Open(server, database, user.Contains("\\"), user, password);
            XElement report = new XElement("SuperStarReport");
            foreach (XElement person in school.Read().Root.Element("Employees").Elements("Employee"))
            {
                foreach (XElement q in person.Elements("Qualifications").Elements("Qualification"))
                {
                    report.Add(new XElement("Record", ReportFields.Select(f => new XElement(f, (string)(q.Element(f) ?? person.Element(f)) ?? ""))));
                }
            }
            return School.ToXmlDocument(report);
        }
    }
}
