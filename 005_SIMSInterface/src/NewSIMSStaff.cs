/*
 * Keeps a process-wide static cache of SIMS staff and a lookup from NI number to PersonID. SetUp
 * stores the connection details and sets isSet. Load fetches all staff through PartnerAPIForStaff,
 * deserialises them into SIMSEmployeesDetails, and builds NILookup from normalised NI numbers.
 * Load does nothing while both caches exist, and ReLoad clears them to force a new fetch.
 * GetPersonID reads the lookup and returns -1 when the cache is not set up, is empty, or has no
 * entry for the NI number.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using CommonCore2;

using System.IO;


namespace SIMSInterface
{
    public class NewSIMSStaff
    {
        #region Entities

        /// <summary>
        /// Mirrors one Employee element of the partner staff XML. Most dates are bound as strings
        /// and parsed on read by the get-only properties, which XmlSerializer does not bind.
        /// </summary>
        [XmlRoot(ElementName = "Employee")]
        public class SIMSEmployee
        {
            [XmlElement(ElementName = "PersonID")]
            public int? PersonID { get; set; }

            [XmlElement(ElementName = "PersonExternalID")]
            public string PersonExternalID { get; set; }

            [XmlElement(ElementName = "LegalForename")]
            public string LegalForename { get; set; }

            [XmlElement(ElementName = "LegalSurname")]
            public string LegalSurname { get; set; }

            [XmlElement(ElementName = "Title")]
            public string Title { get; set; }

            [XmlElement(ElementName = "Forename")]
            public string Forename { get; set; }

            [XmlElement(ElementName = "Surname")]
            public string Surname { get; set; }

            [XmlElement(ElementName = "StaffCode")]
            public string StaffCode { get; set; }

            [XmlElement(ElementName = "DOB")]
            public string _DOB { get; set; }

            /// <summary>
            /// DateTime.Parse runs on every read with the current culture and throws
            /// FormatException if the text is not a date.
            /// </summary>
            public DateTime? DOB
            {
                get
                {
                    if (string.IsNullOrEmpty(_DOB))
                    {
                        return null;
                    }
                    else
                    {
                        return DateTime.Parse(_DOB);
                    }
                }
            }

            [XmlElement(ElementName = "Gender")]
            public string Gender { get; set; }

            [XmlElement(ElementName = "NINumber")]
            public string NINumber { get; set; }

            [XmlElement(ElementName = "Ethnicity")]
            public string Ethnicity { get; set; }

            [XmlElement(ElementName = "DOA")]
            public string _DOA { get; set; }

            public DateTime? DOA
            {
                get
                {
                    if (string.IsNullOrEmpty(_DOA))
                    {
                        return null;
                    }
                    else
                    {
                        return DateTime.Parse(_DOA);
                    }
                }
            }

            [XmlElement(ElementName = "WorkEmail")]
            public string WorkEmail { get; set; }

            [XmlElement(ElementName = "TeachingStaff")]
            public string TeachingStaff { get; set; }

            [XmlElement(ElementName = "TeacherCategory")]
            public string TeacherCategory { get; set; }

            [XmlElement(ElementName = "QTS")]
            public string QTS { get; set; }

            [XmlElement(ElementName = "QTSRoute")]
            public string QTSRoute { get; set; }

            [XmlElement(ElementName = "TeacherNumber")]
            public string TeacherNumber { get; set; }

            [XmlElement(ElementName = "QTLS")]
            public string QTLS { get; set; }

            [XmlElement(ElementName = "EYTS")]
            public string EYTS { get; set; }

            [XmlElement(ElementName = "HLTA")]
            public string HLTA { get; set; }

            [XmlElement(ElementName = "LAStartDate")]
            public string _LAStartDate { get; set; }

            public DateTime? LAStartDate
            {
                get
                {
                    if (string.IsNullOrEmpty(_LAStartDate))
                    {
                        return null;
                    }
                    else
                    {
                        return DateTime.Parse(_LAStartDate);
                    }
                }
            }

            [XmlElement(ElementName = "MiddleNames")]
            public string MiddleNames { get; set; }

            /// <summary>
            /// DOL is bound directly as DateTime?, unlike the string-backed dates, so XmlSerializer
            /// needs its text in XML date format.
            /// </summary>
            [XmlElement(ElementName = "DOL")]
            public DateTime? DOL { get; set; }

            [XmlElement(ElementName = "PayrollNumber")]
            public string PayrollNumber { get; set; }

            [XmlElement(ElementName = "WorkPhone")]
            public string WorkPhone { get; set; }

            [XmlElement(ElementName = "DisabilityNumber")]
            public string DisabilityNumber { get; set; }

        }

        [XmlRoot(ElementName = "Employees")]
        public class SIMSEmployees
        {
            [XmlElement(ElementName = "Employee")]
            public List<SIMSEmployee> Employee { get; set; }
        }

        [XmlRoot(ElementName = "EmployeesDetails")]
        public class SIMSEmployeesDetails
        {
            [XmlElement(ElementName = "Version")]
            public string Version { get; set; }

            [XmlElement(ElementName = "Employees")]
            public SIMSEmployees Employees { get; set; }
        }

        #endregion

        public static string  Server { get; set; }
        public static string Database { get; set; }
        public static string User { get; set; }
        public static string Password { get; set; }

        /// <summary>
        /// Stays null until a Load finds an Employees element, and is replaced whole on each
        /// successful load.
        /// </summary>
        private static List<SIMSEmployee> _Employees; 

        public static List<SIMSEmployee> Employees
        {
            get
            {
                return _Employees;
            }
        }

        /// <summary>
        /// Keys are NI numbers that are upper-cased and have dashes removed, and values are
        /// PersonIDs greater than zero.
        /// </summary>
        private static Dictionary<string, int> _NILookup;

        public static Dictionary<string, int> NILookup
        {
            get
            {
                return _NILookup;
            }
        }


        /// <summary>
        /// Only stored keys are normalised, so a caller passing lower-case or dashed NI text gets
        /// -1 even when the person exists.
        /// </summary>
        public static int GetPersonID(string NI)
        {
            int personid = -1;
            if (isSet && _NILookup != null && _NILookup.Count > 0)
            {

                if (NI != null && _NILookup.ContainsKey(NI))
                {
                    personid = _NILookup[NI];
                }
            }
            return personid;
        }

        /// <summary>
        /// Set only by SetUp, and checked by Load, ReLoad and GetPersonID.
        /// </summary>
        public static bool isSet = false;

        /// <summary>
        /// Stores the details without fetching or clearing anything, so calling it again with
        /// another server keeps the old cache until ReLoad.
        /// </summary>
        public static void SetUp(string server, string database, string user, string password)

        {
            Server =  server;
            Database =  database;
            User = user;
            Password =  password;

            isSet = true;
        }

        /// <summary>
        /// Nulling both caches makes the guard in Load pass, which forces a fresh fetch.
        /// </summary>
        public static void ReLoad()
        {
            if(!isSet)
            {
                throw new Exception("Must call Setup before load");
            }
            else
            {
                _NILookup = null;
                _Employees = null;
                Load();
            }
        }


        public static void Load()
        {
            // The guard is true if either cache is missing, and then both are rebuilt.
            if ((_NILookup == null) || (_Employees == null))
            {


                if (!isSet)
                {
                    throw new Exception("Must call Setup before load");
                }

                // An existing lookup is emptied here and then reused below, while the employee
                // list is simply replaced.
                if (_NILookup != null)
                {
                    _NILookup.Clear();
                }
                if (_Employees != null)
                {
                    _Employees.Clear();
                }

                PartnerAPIForStaff api = new PartnerAPIForStaff(Server,Database,User,Password);
                XmlDocument doc = api.GetAllStaff();

                XmlSerializer ser = new XmlSerializer(typeof(SIMSEmployeesDetails));

                SIMSEmployeesDetails result;
                using (TextReader reader = new StringReader(doc.InnerXml))
                {
                    result = (SIMSEmployeesDetails)ser.Deserialize(reader);
                }

                // With no Employees element, _Employees stays null, so the guard lets the next
                // Load fetch again.
                if (result != null && result.Employees != null)
                {
                    _Employees = result.Employees.Employee;
                }
                else
                {
                    _Employees = null;
                }

                if (_Employees != null)
                {
                    if (_NILookup == null)
                    {
                        _NILookup = new Dictionary<string, int>();
                    }

                    foreach (SIMSEmployee simsemployee in _Employees)
                    {
                        // NI numbers are normalised in place on the cached employee, so callers
                        // reading Employees see the upper-case, dash-free form.
                        if (!string.IsNullOrEmpty(simsemployee.NINumber))
                        {
                            simsemployee.NINumber = simsemployee.NINumber.ToUpper();
                            simsemployee.NINumber = simsemployee.NINumber.Replace("-", "");
                            // A null PersonID fails this test, so employees without an id are left
                            // out of the lookup.
                            if (simsemployee.PersonID > 0)
                            {
                                // For a shared NI number the first employee's PersonID is kept and
                                // the later ones are ignored.
                                if (!_NILookup.ContainsKey(simsemployee.NINumber))
                                {
                                    _NILookup.Add(simsemployee.NINumber, (int)simsemployee.PersonID);
                                }
                            }
                        }
                    }
                }
            }

        }

    }
}
