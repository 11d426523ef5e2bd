using System;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using WelteTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The export steps behind the licence check, each called as Export calls it after the SIMS login.
    /// </summary>
    public class ExportTests : World
    {
        private readonly ExportCall call = new ExportCall();

        private JArray Posted(string name)
        {
            string[] bodies = Received(name);
            Assert.Single(bodies);
            return JArray.Parse(bodies[0]);
        }

        [Fact]
        public void StaffBasicsPostOnlyStaffWithAStartDateAndNINumber()
        {
            // Only the four staff with both a start date and an NI number are expected, in file
            // order. JObject keys match case-sensitively, so the mixed casing of surname,
            // employmentStartDate and NINumber must stay as posted.
            call.BasicStaffExport(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);
            JArray staff = Posted("employees");
            Assert.Equal(new[] { "AB123456C", "CD234567D", "EF345678A", "GH456789B" }, staff.Select(s => (string)s["NINumber"]));
            JToken jane = staff[0];
            Assert.Equal("Smith", (string)jane["surname"]);
            Assert.Equal(new DateTime(2010, 9, 1), (DateTime)jane["employmentStartDate"]);
            Assert.Equal("Johnny", (string)staff[1]["PreferredFirstName"]);
        }

        [Fact]
        public void AbsencesOfTheLastYearArePosted()
        {
            // Moving the first absence 400 days back puts it outside the last year, so it must not
            // be posted.
            EditSchool(doc => doc.Descendants("Absence").First().SetAttributeValue("StartDate", DateTime.Today.AddDays(-400).ToString("yyyy-MM-dd")));
            // Every other absence starts and ends 20 days ago, inside the year. ToList gives a
            // List so that ForEach can be called, and it fixes the set before the attributes
            // change.
            EditSchool(doc => doc.Descendants("Absence").Skip(1).ToList().ForEach(a =>
            {
                a.SetAttributeValue("StartDate", DateTime.Today.AddDays(-20).ToString("yyyy-MM-dd"));
                a.SetAttributeValue("EndDate", DateTime.Today.AddDays(-20).ToString("yyyy-MM-dd"));
            }));
            // Setting an attribute to null removes it. The last absence therefore has no Type, and
            // it is still expected to be posted, with a null absenceTypeCode.
            EditSchool(doc => doc.Descendants("Absence").Last().SetAttributeValue("Type", null));
            call.StaffAbsenceExport(Bearer);
            JArray people = Posted("absences");
            Assert.Equal(new[] { "AB123456C", "CD234567D" }, people.Select(p => (string)p["niNumber"]));
            JToken training = Assert.Single(people[0]["absences"]);
            Assert.Equal("TRAIN", (string)training["absenceTypeCode"]);
            Assert.Equal("09:00:00", (string)training["startTime"]);
            Assert.Equal("Half Pay", (string)people[1]["absences"][0]["payRate"]);
            Assert.Null((string)people[1]["absences"][0]["absenceTypeCode"]);
        }

        [Fact]
        public void ContractsInForceArePostedWithTheirNINumbers()
        {
            // Only the two contracts in force are expected, each carrying the NI number of its
            // payroll person.
            call.StaffContractExport(Bearer);
            JArray contracts = Posted("employees-contracts");
            Assert.Equal(new[] { "P001", "P002" }, contracts.Select(c => (string)c["PayrollNumber"]));
            Assert.Equal(new[] { "AB123456C", "CD234567D" }, contracts.Select(c => (string)c["NINumber"]));
        }

        [Fact]
        public void TheContractImportFileKeepsEveryRowAndItsSuspensions()
        {
            // Every repeated row is given twice, so the test shows that the deserialized arrays
            // keep both rows, in order.
            string xml = "<P7_Import><per_contract_suspensions><per_contract_suspension /></per_contract_suspensions>"
                + "<per_service_terms><per_service_term service_term_id=\"1\" /><per_service_term service_term_id=\"2\" /></per_service_terms>"
                + "<per_superannuation_values><per_superannuation_value value=\"1\" /><per_superannuation_value value=\"2\" /></per_superannuation_values>"
                + "<sims_persons><sims_person surname=\"Smith\" /><sims_person surname=\"Brown\" /></sims_persons></P7_Import>";
            // XmlSerializer fills the P7_Import classes straight from the text. The suspensions
            // come back as an XML node, so only the name of its first child is checked.
            Contracts.FMSImport.P7_Import import = (Contracts.FMSImport.P7_Import)new System.Xml.Serialization.XmlSerializer(typeof(Contracts.FMSImport.P7_Import))
                .Deserialize(new System.IO.StringReader(xml));
            Assert.Equal(new[] { "Smith", "Brown" }, import.Sims_persons.Sims_person.Select(p => p.Surname));
            Assert.Equal(new[] { "1", "2" }, import.Per_service_terms.Per_service_term.Select(t => t.Service_term_id));
            Assert.Equal(new[] { "1", "2" }, import.Per_superannuation_values.Per_superannuation_value.Select(v => v.Value));
            Assert.Equal("per_contract_suspension", import.Per_contract_suspensions.FirstChild.Name);
        }

        [Fact]
        public void SWCSumsTheHoursOfEachStaffSubjectAndYear()
        {
            // The window runs from Monday 5 October 2026 to 23:59:59 on Friday 9 October, so
            // lessons on the last day count. Hours are summed per StaffID, Subject and NCYear,
            // which gives fractions such as 1.25 and 1.5.
            call.SWCExport(Bearer, new DateTime(2026, 10, 5), new DateTime(2026, 10, 9, 23, 59, 59), SchoolFolder, "school", SIMSUser, SIMSPassword);
            JArray rows = Posted("swc");
            Assert.Equal(new[] { "1|Mathematics|7|1.5", "1|English|8|1", "3|Science|7|1.25" },
                rows.Select(r => r["StaffID"] + "|" + r["Subject"] + "|" + r["NCYear"] + "|" + r["HoursTaught"]));
            Assert.Equal("AB123456C", (string)rows[0]["NINumber"]);
        }

        [Fact]
        public void SWCWithoutAnEndDateIsReportedAndNothingIsPosted()
        {
            // A null end date must stop the step before anything is posted, with only the log line
            // to show it.
            call.SWCExport(Bearer, new DateTime(2026, 10, 5), null, SchoolFolder, "school", SIMSUser, SIMSPassword);
            Assert.Contains("Can't request SWC without an end date", Logged());
            Assert.Empty(Received("swc"));
        }

        [Fact]
        public void LookupsArePostedTableByTable()
        {
            // Ten lookup tables are expected in this order. The COMP entry of Absence Types, the
            // fifth table, is posted with Active false rather than left out.
            call.StaffLookupExport(Bearer);
            JArray tables = Posted("lookups");
            Assert.Equal(new[] { "Title", "Gender", "Teacher Category", "Illness Category", "Absence Types", "Qualified Teacher Status",
                "QTS Route", "Telephone Device", "Telephone Location", "Email Location" }, tables.Select(t => (string)t["Name"]));
            JToken compassionate = tables[4]["Entries"].Single(e => (string)e["Code"] == "COMP");
            Assert.False((bool)compassionate["Active"]);
        }

        [Fact]
        public void ExtendedStaffPostsEachPersonsAddress()
        {
            // All five staff of the school file are expected, each with the address split into
            // fields such as Street and HouseName.
            call.ExtendedStaffExport(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);
            JArray records = Posted("employees-extended");
            Assert.Equal(5, records.Count);
            Assert.Equal("High Street", (string)records[0]["Street"]);
            Assert.Equal("Rose Cottage", (string)records[1]["HouseName"]);
        }

        [Fact]
        public void EachPhotoIsPostedOnItsOwn()
        {
            // Photos are posted one request each, so Received gives one body per person with a
            // photo, and Posted's single-body check does not apply.
            call.ExportPhotos(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);
            string[] photos = Received("employees-photo");
            Assert.Equal(new[] { "AB123456C", "EF345678A" }, photos.Select(p => (string)JObject.Parse(p)["NINumber"]));
            // Photo.Reflate turns the posted Photo string back into an image. A width of 4 shows
            // that the picture survived the round trip, and using disposes the image.
            using (System.Drawing.Image image = SIMSInterface.Photo.Reflate((string)JObject.Parse(photos[0])["Photo"]))
            {
                Assert.Equal(4, image.Width);
            }
        }

        [Fact]
        public void QualificationsComeFromTheReportDefinition()
        {
            call.StaffQuals(Bearer, SchoolFolder, "school", SIMSUser, SIMSPassword);
            JArray records = Posted("employees-qualifications");
            Assert.Equal(new[] { "AB123456C|BSc|2:1", "AB123456C|PGCE|", "CD234567D|NVQ|" },
                records.Select(r => r["NINumber"] + "|" + r["Qualification"] + "|" + r["ClassOfDegree"]));
        }
    }
}
