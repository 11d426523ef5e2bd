/*
 * Writes plain-text, pipe-delimited tables to a file. GetNIList lists each NI number with its
 * PersonID from NewSIMSStaff. GetLookups lists the codes and descriptions of absence types and
 * illness categories from EmployeeCache.
 */
using System.IO;
using CommonCore2;
using SIMS.Processes;
using SIMS.Entities;


namespace SIMSInterface
{
    public class Reports
    {
        public static void GetNIList(string FileName, string Server, string Database, string User, string Password)
        {

            // EmployeeCache.Populate is called before the file is opened.
            SIMS.Processes.EmployeeCache.Populate();

            using (StreamWriter sw = new StreamWriter(FileName))
            {

                // When NewSIMSStaff is already set up, its current cache is used as is and the
                // passed connection details are ignored.
                if (!NewSIMSStaff.isSet)
                {
                    NewSIMSStaff.SetUp(Server, Database, User, Password);
                    NewSIMSStaff.Load();
                }

                sw.WriteLine("NI Links");
                sw.WriteLine("========");
                sw.WriteLine($"|{"NI Number"}|{"Person ID"}|");
                foreach (string s in NewSIMSStaff.NILookup.Keys)
                {
                    // Keys appear in their normalised form: upper case and without dashes.
                    sw.WriteLine($"|{s}|{NewSIMSStaff.NILookup[s]}|");
                }
                sw.WriteLine("========");


                sw.Flush();
                sw.Close();
            }
        }


        public static void GetLookups(string FileName, string Server, string Database, string User, string Password)
        {

            // Populate is called before the cache's absence types and illness categories are read
            // below.
            SIMS.Processes.EmployeeCache.Populate();

            using (StreamWriter sw = new StreamWriter(FileName))
            {

                sw.WriteLine("Absence Types");
                sw.WriteLine("=============");
                foreach(AbsenceType absenceType in SIMS.Entities.EmployeeCache.AbsenceTypes)
                {
                    sw.WriteLine($"|{absenceType.Code}|{absenceType.Description}|");
                }
                sw.WriteLine("================");

                sw.WriteLine("Illness Category");
                sw.WriteLine("================");
                foreach (IllnessCategory illness in SIMS.Entities.EmployeeCache.GetIllnessCategorys())
                {
                    sw.WriteLine($"|{illness.Code}|{illness.Description}|");
                }
                sw.WriteLine("================");

                sw.Flush();
                sw.Close();
            }
        }
    }
}
