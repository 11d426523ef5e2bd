// Stand-in for the school database program's .NET API (SIMS), written for this project's calls only.
// The school database is one XML file: Path.Combine(server, database + ".xml").
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SIMS.Entities;

namespace SIMS
{
    /// <summary>
    /// One school file. Every read loads it afresh and every change is saved at once, so what one
    /// command writes is seen by the next.
    /// </summary>
    internal class School
    {
        private readonly string path;

        private School(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Opens the file and checks the user: a Windows account (a name with a backslash) by name
        /// alone, any other by name and password.
        /// </summary>
        internal static School Open(string server, string database, bool windowsUser, string user, string password)
        {
            string file = Path.Combine(server ?? "", (database ?? "") + ".xml");
            if (!File.Exists(file))
            {
                throw new DatabaseException("No school database at " + file);
            }
            School school = new School(file);
            bool known = school.Read().Root.Element("Users").Elements("User").Any(u =>
                (string)u.Attribute("Name") == user && (windowsUser || (string)u.Attribute("Password") == password));
            if (!known)
            {
                throw new DatabaseException("Login refused for " + user);
            }
            return school;
        }

        internal XDocument Read()
        {
            return XDocument.Load(path);
        }

        internal void Write(XDocument doc)
        {
            doc.Save(path);
        }

        internal static XElement FindEmployee(XDocument doc, int personId)
        {
            return doc.Root.Element("Employees").Elements("Employee").FirstOrDefault(e => (int?)e.Element("PersonID") == personId);
        }

        internal static int NextPersonId(XDocument doc)
        {
            return doc.Root.Element("Employees").Elements("Employee").Select(e => (int)e.Element("PersonID")).DefaultIfEmpty(0).Max() + 1;
        }

        internal static XmlDocument ToXmlDocument(XElement root)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(root.ToString());
            return doc;
        }

        /// <summary>
        /// Dates leave the file as xs:dateTime, whatever form they were saved in.
        /// </summary>
        internal static string XmlDate(string value)
        {
            return DateTime.Parse(value).ToString("yyyy-MM-ddTHH:mm:ss");
        }

        internal static DateTime? Date(XElement e)
        {
            return string.IsNullOrEmpty((string)e) ? (DateTime?)null : DateTime.Parse((string)e);
        }
    }

    /// <summary>
    /// The session that LoginHelper opens; the calls that take no connection work on its file.
    /// </summary>
    internal static class LoggedIn
    {
        internal static School Current;

        internal static School School
        {
            get
            {
                if (Current == null)
                {
                    throw new DatabaseException("Not logged in to SIMS");
                }
                return Current;
            }
        }
    }
}
