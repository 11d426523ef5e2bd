using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using WelteTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The imports from SAM into SIMS, and the HR staff file compare.
    /// </summary>
    public class ImportTests : World
    {
        private readonly ExportCall call = new ExportCall();

        [Fact]
        public void StaffFromSamUpdateKnownPeopleAddNewOnesAndReportInvalidOnes()
        {
            // Known people are matched and updated, new ones are added, and a record that cannot
            // be added is left out and reported in the acknowledgement.
            call.ImportStaff(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);

            XElement jane = Person("AB123456C");
            Assert.Equal("Smith-Jones", (string)jane.Element("Surname"));
            Assert.Equal("jane.smith-jones@school.example", (string)jane.Element("WorkEmail"));
            XElement olivia = Person("JK567890C");
            // Olivia's NI number is stored with hyphens, yet the test finds her with Person by the
            // plain number.
            Assert.Equal("JK-56-78-90-C", (string)olivia.Element("NINumber"));
            Assert.Equal(new[] { "Ms", "Olivia", "Liv", "Reed", "Female", "o.reed@school.example", "01234 500006", "Yes",
                "Qualified Teacher", "Qualified", "School Centred Training", "Yes", "P006" },
                new[] { "Title", "LegalForename", "Forename", "Surname", "Gender", "WorkEmail", "WorkPhone", "TeachingStaff",
                    "TeacherCategory", "QTS", "QTSRoute", "EYTS", "PayrollNumber" }.Select(f => (string)olivia.Element(f)));
            Assert.Null(Person("LM678901D"));
            // Six people are expected: the school's five and Olivia, with the invalid record not
            // added.
            Assert.Equal(6, School().Root.Element("Employees").Elements().Count());

            JObject ack = JObject.Parse(Assert.Single(Received("ack")));
            // The acknowledgement carries the batch id 11, and its status names SIMS as where the
            // batch failed.
            Assert.Equal(11, (int)ack["LogBatchId"]);
            Assert.Equal("Failed[SIMS]", (string)ack["Status"]);
            Assert.Contains("Attempt to add failed for invalid record for: Mr ", (string)ack["Errors"][0]);

            SIMSInterface.NewSIMSStaff.ReLoad(); // the next run starts with an empty staff cache
            // An export after the reload must carry the imported changes, with Olivia's NI number
            // sent without hyphens.
            call.BasicStaffExport(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);
            JArray exported = JArray.Parse(Received("employees").Single());
            Assert.Contains(exported, e => (string)e["preferredSurname"] == "Smith-Jones");
            Assert.Contains(exported, e => (string)e["NINumber"] == "JK567890C");
        }

        [Fact]
        public void StaffFromSamWithoutAnNINumberOrWithSpacesOrAccentsInIt()
        {
            JObject batch = JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(SamFolder, "employees.json")));
            JArray employees = (JArray)batch["employees"];
            // An accented surname, a spaced NI number and a record with no NI number, moved to the
            // front, must not stop the import. The accent is stored as sent, the spaces become
            // hyphens, and one acknowledgement still follows.
            employees[0]["preferredSurname"] = "Smith-Jon\u00e8s";
            employees[1]["NINumber"] = "JK 56 78 90 C";
            JToken nobody = employees[2];
            nobody.Remove();
            ((JObject)nobody).Remove("NINumber");
            employees.Insert(0, nobody);
            SamData("employees.json", batch.ToString());
            call.ImportStaff(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);

            Assert.Equal("Smith-Jon\u00e8s", (string)Person("AB123456C").Element("Surname"));
            Assert.Equal("JK-56-78-90-C", (string)Person("JK567890C").Element("NINumber"));
            Assert.Single(Received("ack"));
        }

        [Fact]
        public void AnImportWithNoFaultIsAcknowledgedAsCompleted()
        {
            JObject batch = JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(SamFolder, "employees.json")));
            ((JArray)batch["employees"]).RemoveAt(2);
            SamData("employees.json", batch.ToString());
            call.ImportStaff(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);
            Assert.Equal("Completed", (string)JObject.Parse(Assert.Single(Received("ack")))["Status"]);
        }

        [Fact]
        public void AbsencesFromSamAreMatchedByTheirSamReference()
        {
            // Absences are matched through the SAMPEOPLEREFERENCE text each one carries. Absence
            // 1001 is updated in place and 2001 is added with its start time and codes.
            // CD234567D's absence is removed as deleted, and an NI number that is not in SIMS is
            // only logged.
            call.ImportAbsence(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);

            XElement[] jane = Person("AB123456C").Descendants("Absence").ToArray();
            // Jane ends with three absences: her two existing ones and the one added.
            Assert.Equal(3, jane.Length);
            XElement changed = jane.Single(a => a.Value == "SAMPEOPLEREFERENCE: 1001");
            Assert.Equal(new[] { "2026-03-04", "3", "SICK", "FLU" }, new[] { "EndDate", "Days", "Type", "IllnessCategory" }.Select(n => (string)changed.Attribute(n)));
            XElement added = jane.Single(a => a.Value == "SAMPEOPLEREFERENCE: 2001");
            Assert.Equal(new[] { "2026-11-23", "08:30:00", "TRAIN", "FULL" }, new[] { "StartDate", "StartTime", "Type", "PayRate" }.Select(n => (string)added.Attribute(n)));
            Assert.Empty(Person("CD234567D").Descendants("Absence"));

            JObject ack = JObject.Parse(Assert.Single(Received("ack")));
            Assert.Equal(12, (int)ack["LogBatchId"]);
            Assert.Contains("national insurance number that is not in SIMS (With or without hypens)ZZ999999Z", Logged());
        }

        [Fact]
        public void AbsencesFromSamWithAShortReferenceARepeatedNotepadOrNoTimes()
        {
            // The second absence gets a Notepad with the same reference, so reference 1001 is
            // found twice.
            EditSchool(doc => doc.Descendants("Absence").ElementAt(1).Add(new XElement("Notepad", "SAMPEOPLEREFERENCE: 1001")));
            JObject batch = JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(SamFolder, "absences.json")));
            // This SAM absence loses both its times, and the import must still complete.
            JObject untimed = (JObject)batch["employeeAbsences"][0]["absences"][1];
            untimed.Remove("startTime");
            untimed.Remove("endTime");
            // The shortened deleted reference must match no absence, so CD234567D keeps hers.
            batch["deletedAbsences"][0]["samReference"] = "100";
            SamData("absences.json", batch.ToString());
            call.ImportAbsence(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);

            Assert.Contains(Person("AB123456C").Descendants("Absence"), a => a.Value == "SAMPEOPLEREFERENCE: 2001");
            Assert.Single(Person("CD234567D").Descendants("Absence"));
            Assert.Single(Received("ack"));
        }

        [Fact]
        public void AnEmptyAbsenceListFromSamChangesNothing()
        {
            // An empty JSON array must only be logged: no ack is posted, and Jane's two absences
            // are untouched.
            SamData("absences.json", "[]");
            call.ImportAbsence(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);
            Assert.Contains("SAM returned no additional absences", Logged());
            Assert.Empty(Received("ack"));
            Assert.Equal(2, Person("AB123456C").Descendants("Absence").Count());
        }

        /// <summary>
        /// The HR staff file as SIMS itself would give it.
        /// </summary>
        private static XElement HRStaff()
        {
            XmlDocument sims = new SIMSInterface.PartnerAPIForStaff(SchoolFolder, "school", SIMSUser, SIMSPassword).GetAllStaff();
            XElement staff = XElement.Parse(sims.InnerXml).Element("Employees");
            staff.Name = "ArrayOfEmployee";
            return staff;
        }

        private static XElement HR(XElement staff, string surname)
        {
            // Single throws unless exactly one employee has the surname, so the edited staff must
            // keep their surnames distinct.
            return staff.Elements("Employee").Single(e => (string)e.Element("Surname") == surname);
        }

        private static void Run(XElement staff)
        {
            // Import.Run takes an XmlDocument, so the edited XElement tree is loaded into one from
            // its text.
            XmlDocument hr = new XmlDocument();
            hr.LoadXml(staff.ToString());
            new SIMSInterface.Import(SchoolFolder, "school", SIMSUser, SIMSPassword).Run(hr);
        }

        [Fact]
        public void TheHRFileCompareFindsNoChangeWhenAllMatch()
        {
            // A namesake of Jane with no payroll or NI number is matched by name, Jane by payroll.
            EditSchool(doc => doc.Root.Element("Employees").Add(new XElement("Employee", new XElement("PersonID", 7),
                new XElement("Forename", "Jane"), new XElement("Surname", "Smith"), new XElement("DOB", "1980-05-01"), new XElement("Gender", "Female"))));
            // The file comes straight from SIMS, so no field differs and the compare must log that
            // nothing changed.
            Run(HRStaff());
            Assert.Contains("Compare Complete. No changes indentified.", Logged());
        }

        [Fact]
        public void TheHRFileComparePostsJoinersChangesAndLeavers()
        {
            XElement staff = HRStaff();
            HR(staff, "Smith").SetElementValue("WorkEmail", "jane@new.example");
            HR(staff, "Patel").SetElementValue("DOL", "2026-08-31");
            HR(staff, "Jones").SetElementValue("WorkPhone", "01234 500005");
            // An NI number made only of dashes is expected to clear Jones's number in SIMS, so
            // Jones is looked up below by surname.
            HR(staff, "Jones").SetElementValue("NINumber", "----");
            // Ada is complete and new, so she is added with the highest PersonID plus one, which
            // is 6 here.
            staff.Add(new XElement("Employee", new XElement("LegalForename", "Ada"), new XElement("LegalSurname", "Lovelace"),
                new XElement("Forename", "Ada"), new XElement("Surname", "Lovelace"), new XElement("Title", "Ms"),
                new XElement("DOB", "1990-12-10"), new XElement("Gender", "Female"), new XElement("NINumber", "NP123456A"),
                new XElement("DOA", "2026-09-01"), new XElement("StaffCode", "ALO")));
            // No Body has no Gender or DOB, so the record is refused and both blanks are logged.
            staff.Add(new XElement("Employee", new XElement("LegalForename", "No"), new XElement("LegalSurname", "Body"),
                new XElement("Forename", "No"), new XElement("Surname", "Body"), new XElement("NINumber", "NP654321B"),
                new XElement("DOA", "2026-09-01")));
            Run(staff);

            Assert.Equal("jane@new.example", (string)Person("AB123456C").Element("WorkEmail"));
            Assert.Equal("2026-08-31", (string)Person("EF345678A").Element("DOL"));
            XElement sam = School().Root.Element("Employees").Elements().Single(e => (string)e.Element("Surname") == "Jones");
            Assert.Equal("01234 500005", (string)sam.Element("WorkPhone"));
            Assert.Null(sam.Element("NINumber"));
            XElement ada = Person("NP123456A");
            Assert.Equal(new[] { "6", "Lovelace", "Female", "2026-09-01" }, new[] { "PersonID", "Surname", "Gender", "DOA" }.Select(f => (string)ada.Element(f)));
            Assert.Null(Person("NP654321B"));
            string log = Logged();
            Assert.Contains("Gender: Can't be blank.", log);
            Assert.Contains("DOB: Can't be blank", log);
        }

        [Fact]
        public void AStaffCSVFileWithMarkupShortRowsAndBlankLinesBecomesXML()
        {
            string file = System.IO.Path.Combine(Root, "staff.csv");
            // After the CSVHead line the file is pipe-separated and holds four lines: a row with
            // markup, a row with only a payroll number, a blank line and a two-column row.
            System.IO.File.WriteAllLines(file, new[] { new SIMSInterface.Staff().CSVHead(), "P9|Ada|Smith & <Jones>|Ms|Ada", "P8", "", "P7|Bo" });
            XmlDocument doc = new SIMSInterface.Staff().CreateXMLFromCSV(file);
            // Each line becomes a StaffMember even when it is blank. Missing columns give empty
            // elements, and & and <> come back intact as text.
            Assert.Equal(new[] { "P9|Smith & <Jones>", "P8|", "|", "P7|" },
                doc.SelectNodes("Staff/StaffMember").Cast<XmlNode>().Select(n => n["PayrollNumber"].InnerText + "|" + n["LegalSurname"].InnerText));
        }

        [Fact]
        public void TheChangeReportIsWrittenAfresh()
        {
            string file = System.IO.Path.Combine(Root, "reports", "changes.txt");
            SIMSInterface.Report report = new SIMSInterface.Report();
            report.AddHeader("Smith");
            report.AddNoChange("Surname");
            report.End("done");
            // Dump writes the header, unchanged-field and end lines in the order they were added.
            report.Dump(file);
            Assert.Equal(new[] { "---- Smith -----", "  Field : Surname unchanged", "End: done" }, System.IO.File.ReadAllLines(file));
            report.AddHeaderNew("Reed");
            // The second dump holds only the line added since the first, so the file is replaced
            // rather than appended to, and earlier lines are not written again.
            report.Dump(file);
            Assert.Equal(new[] { "Adding : Reed" }, System.IO.File.ReadAllLines(file));
        }
    }
}
