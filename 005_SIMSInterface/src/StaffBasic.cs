/*
 * Gathers staff records from the static NewSIMSStaff source, keeps only those with the required
 * identity and date fields, and maps each one into a Contracts.StaffBasic.Employee. Export,
 * GetEmployees and GetEmployeesAsXML all run the same _GetEmployees pass and differ only in output
 * form: a JSON string, an Employees wrapper, or an XmlDocument. NewSIMSStaff holds shared static
 * state: SetUp runs only while isSet is false, and Load runs on every call.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SIMSInterface
{
    public class StaffBasic
    {
        public static string Export(string Server, string Database, string User, string Password)
        {
            // The list is serialized with Json.NET's default settings, so an empty result gives
            // "[]".
            List<Contracts.StaffBasic.Employee> Employees = _GetEmployees(Server, Database, User, Password);
            return JsonConvert.SerializeObject(Employees);
        }

        private static List<Contracts.StaffBasic.Employee> _GetEmployees(string Server, string Database, string User, string Password) {
            // Arguments reach SetUp only on the first call that finds isSet false; later calls
            // pass no connection details to NewSIMSStaff.
            if (!NewSIMSStaff.isSet)
                NewSIMSStaff.SetUp(Server, Database, User, Password);
            
            // Load runs on every call, so each export reads fresh data before Employees is
            // enumerated.
            NewSIMSStaff.Load();

            List<Contracts.StaffBasic.Employee> returnValue = new List<Contracts.StaffBasic.Employee>();

            foreach (NewSIMSStaff.SIMSEmployee employee in NewSIMSStaff.Employees) 
            {
                // A record is kept only if it has an appointment date, an NI number, a birth date
                // and a preferred forename and surname; an employee with DOA set but an empty
                // NINumber is skipped.
                if (employee.DOA.HasValue && !string.IsNullOrEmpty(employee.NINumber))
                {
                    if (employee.DOB.HasValue && !string.IsNullOrEmpty(employee.Forename) && !string.IsNullOrEmpty(employee.Surname))
                    {
                        
                        Contracts.StaffBasic.Employee one = new Contracts.StaffBasic.Employee();

                        one.QTS = employee.QTS;
                        one.NINumber = employee.NINumber;
                        one.QTLS = employee.QTLS;
                        one.QTSRoute = employee.QTSRoute;
                        // The continuous service start comes from LAStartDate, not from the
                        // appointment date.
                        one.ContinuousServiceStart = employee.LAStartDate;
                        one.TeachingStaff = employee.TeachingStaff;
                        if (employee.DOB.HasValue)
                        {
                            one.DateOfBirth = employee.DOB.Value;
                        }
                        if (employee.DOA.HasValue)
                        {
                            one.EmploymentStartDate = employee.DOA.Value;
                        }
                        one.EYTS = employee.EYTS;
                        // With no leaving date, EmploymentEndDate keeps whatever default the
                        // contract type gives it.
                        if (employee.DOL.HasValue)
                        {
                            one.EmploymentEndDate = employee.DOL.Value;
                        }
                        one.Gender = employee.Gender;
                        // Legal names fill FirstName and Surname, but the filter checked only the
                        // preferred names, so these can still be empty.
                        one.FirstName = employee.LegalForename;
                        one.Surname = employee.LegalSurname;
                        one.HLTA = employee.HLTA;
                        one.MiddleName = employee.MiddleNames;
                        one.PayrollNumber = employee.PayrollNumber;
                        one.TeacherCategory = employee.TeacherCategory;
                        one.TeacherRefNo = employee.TeacherNumber;
                        one.PersonID = employee.PersonID;
                        one.PreferredFirstName = employee.Forename;
                        one.PreferredSurname = employee.Surname;
                        one.Title = employee.Title;
                        one.WorkEmail = employee.WorkEmail;
                        one.WorkTel = employee.WorkPhone;

                        returnValue.Add(one);
                    }
                }
            }

            return returnValue;
        }

        public static Contracts.StaffBasic.Employees GetEmployees(string Server, string Database, string User, string Password)
        {
            // The list is wrapped in an Employees contract object rather than returned directly.
            Contracts.StaffBasic.Employees returnvalue = new Contracts.StaffBasic.Employees();

            List<Contracts.StaffBasic.Employee> EmployeeList = _GetEmployees(Server, Database, User, Password);
            returnvalue.EmployeeList = EmployeeList;

            return returnvalue;
        }

        public static XmlDocument GetEmployeesAsXML(string Server, string Database, string User, string Password)
        {
            List<Contracts.StaffBasic.Employee> EmployeeList = _GetEmployees(Server, Database, User, Password);
            
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from adding xsi
            // and xsd declarations to the root.
            ns.Add("", "");
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Contracts.StaffBasic.Employee>));
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            xmlSerializer.Serialize(ms, EmployeeList, ns);
            // Read back as the UTF-8 the serializer wrote, byte order mark dropped.
            ms.Position = 0;
            string xml = new System.IO.StreamReader(ms).ReadToEnd();

            // Setting InnerXml parses the text, so malformed output would throw here.
            XmlDocument ReturnValue = new XmlDocument() { InnerXml = xml };
            return ReturnValue;
        }
    }
}
