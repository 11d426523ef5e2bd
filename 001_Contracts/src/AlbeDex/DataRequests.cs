/*
 * Carries the options of one data request: nullable flags choose which exports and imports run,
 * alongside date bounds, an absence-type exclusion string and database connection settings.
 * Because the flags are nullable, an unset option stays distinct from false. SetForTest fills a
 * sample request and leaves the qualifications, photos and extended employee exports null.
 */
using System;

namespace Contracts.AlbeDex
{
    public class DataRequests
    {
        public bool? exportEmployeesQualifications { get; set; }
        public bool? exportEmployeesPhotos { get; set; }
        public bool? exportEmployeesExtended { get; set; }
        public bool? exportEmployees { get; set; }
        public bool? exportEmployeePayrolls { get; set; }
        public bool? exportAbsences { get; set; }
        public DateTime? exportAbsencesAfter { get; set; }
        public string exportAbsencesExcludeTypes { get; set; }
        public bool? exportLookups { get; set; }
        public bool? importEmployees { get; set; }
        public bool? importAbsences { get; set; }
        public bool? exportSWC { get; set; }
        public DateTime? SWCStart { get; set; }
        public DateTime? SWCEnd { get; set; }
        public string SIMSServer { get; set; }
        public string SIMSDatabase { get; set; }
        public string SIMSUser { get; set; }
        public string SIMSPassword { get; set; }

        public void SetForTest()
        {
            exportEmployees = true;
            exportAbsences = true;
            importEmployees = true;
            importAbsences = true;
            exportLookups = true;
            exportEmployeePayrolls = true;
            exportSWC = true;
            // Must come before the next line, which reads SWCStart.Value and would throw
            // InvalidOperationException while SWCStart is null.
            SWCStart = DateTime.Parse("2020-10-01T00:00:00");
            SWCEnd = SWCStart.Value.AddDays(7);
            exportAbsencesAfter = DateTime.Parse("2020-09-01T00:00:00");
            // The exclusion list is one string; the sample shows it comma-separated.
            exportAbsencesExcludeTypes = "Type1,Type2";
            SIMSServer = ".";
            SIMSDatabase = "sampledb";
            SIMSUser = "testuser";
            SIMSPassword = "<password>";
        }
    }
}
