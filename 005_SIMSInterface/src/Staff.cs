/*
 * Holds one staff member's record as string fields and moves it between an XML node or a
 * pipe-delimited row, comparison against an earlier copy, and the XML sent to save or create a
 * person. Both Load overloads go through SetValueFromString, which normalizes dates to yyyy-MM-dd,
 * and then CleanUpAfterLoad blanks sentinel dates and sets Leaver. Static state is shared by every
 * instance: Positions fixes the field names and column order, ExcludeFields drops fields from
 * comparison and output, and StaffSet stores the connection settings that Update needs, so it must
 * run first. StaffExtended separately deserializes a staff report and returns the first record's
 * entries as JSON.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using CommonCore2;

namespace SIMSInterface
{
    public class Staff
    {
        /// <summary>
        /// The earlier copy of this record. For a field in ExcludeFields, FormatColumn writes its
        /// value instead of the current one. Compare(ref TreeNode) reads from it, and CreateSaveXML
        /// uses its PersonID when this record has none.
        /// </summary>
        public Staff OldValues;

        // Footer is always this on the single record.
        private const string RecordFooter = "</StaffMember>";

        // This is the string format used in the XML Document - note, not just the table name!
        private const string Rowformatter = "  <{0}>{1}</{0}>\r\n";

        // Formatters for CSVs
        public const string HeaderFormatter = "{0} |";
        /// <summary>
        /// Same text as HeaderFormatter, so in CSVHead the last column also ends with " |".
        /// </summary>
        public const string HeaderFormatterLast = "{0} |";
        /// <summary>
        /// Only its first character is used when CreateXMLFromCSV splits a row.
        /// </summary>
        public const string Delimiter = "|";

        /// <summary>
        /// Sets connection settings held in statics, so every instance shares them. Call it before
        /// any Update or PostNew, or the API client is built with empty strings.
        /// </summary>
        public static void StaffSet(string server, string database, string user, string password)
        {
            Server = server;
            Database = database;
            User = user;
            Password = password;
        }

        /// <summary>
        /// The first instance fills the shared Positions map. Any later instance sees a non-empty
        /// map and leaves it as it is.
        /// </summary>
        public Staff()
        {
            if (Positions.Count == 0)
            {
                LoadPositions();
            }
        }

        // called out as often there is no need to init more than once per process
        public static void LoadPositions()
        {
            // The guard repeats the constructor's check so this can be called on its own. A second
            // call does nothing, while a repeated Add would throw on the duplicate key.
            if (Positions.Count == 0)
            {

                // listed in same order as the record in SIMS b2b
                Positions.Add("PayrollNumber", 0);
                Positions.Add("LegalForename", 1);
                Positions.Add("LegalSurname", 2);
                Positions.Add("Title", 3);
                Positions.Add("Forename", 4);
                Positions.Add("MiddleNames", 5);
                Positions.Add("Surname", 6);
                Positions.Add("StaffCode", 7);
                Positions.Add("DOB", 8);
                Positions.Add("Gender", 9);
                Positions.Add("MaritalStatus", 10);
                Positions.Add("NINumber", 11);
                Positions.Add("Religion", 12);
                Positions.Add("Ethnicity", 13);
                Positions.Add("DisabilityNumber", 14);
                Positions.Add("LAStartDate", 15);
                Positions.Add("DOA", 16);
                Positions.Add("DOL", 17);
                Positions.Add("WorkEmail", 18);
                Positions.Add("WorkPhone", 19);
                Positions.Add("TeachingStaff", 20);
                Positions.Add("QTS", 21);
                Positions.Add("QTSRoute", 22);
                Positions.Add("TeacherNumber", 23);
                Positions.Add("QTLS", 24);
                Positions.Add("EYTS", 25);
                Positions.Add("HLTA", 26);
                Positions.Add("TeacherCategory", 27);

            }
        }

        /// <summary>
        /// Like most fields here it holds raw text, and GetValueAsString and FormatColumn pass it
        /// through unchanged.
        /// </summary>
        public string Ethnicity { get; set; }

        public string Religion { get; set; }

        public string MaritalStatus { get; set; }

        public string WorkEmail { get; set; }

        public string WorkPhone { get; set; }

        /// <summary>
        /// Stored as yyyy-MM-dd or empty once set through SetValueFromString. CleanUpAfterLoad
        /// turns the early sentinel date into empty.
        /// </summary>
        public string LAStartDate { get; set; }

        public string TeacherNumber { get; set; }

        public string QTS { get; set; }

        public string MiddleNames { get; set; }

        public string StaffCode { get; set; }

        /// <summary>
        /// Both Load overloads set this to -1, and no other shown code reads or writes it.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Recomputed by CleanUpAfterLoad from DOL, and set to true by MakeLeaverToday.
        /// </summary>
        public bool Leaver { get; set; }

        /// <summary>
        /// CleanUpAfterLoad always resets this to false.
        /// </summary>
        public bool Joiner { get; set; }

        public string PayrollNumber { get; set; }

        public string NINumber { get; set; }

        public string Surname { get; set; }

        public string Title { get; set; }

        public string Forename { get; set; }

        public string LegalForename { get; set; }

        public string LegalSurname { get; set; }

        public string Gender { get; set; }

        /// <summary>
        /// Free text. Output converts it with SaveYN, so "true" or "yes" in any case becomes "Yes"
        /// and anything else becomes "No".
        /// </summary>
        public string TeachingStaff { get; set; }

        public string TeacherCategory { get; set; }

        /// <summary>
        /// Load turns the early sentinel into empty. Validate and ComplainWhenNew both require it
        /// to be non-empty.
        /// </summary>
        public string DOA { get; set; }

        /// <summary>
        /// Empty means no leaving date. Load turns the late sentinel into empty, and FormatColumn
        /// writes an empty value for it.
        /// </summary>
        public string DOL { get; set; }

        public string DOB { get; set; }

        public string DisabilityNumber { get; set; }

        public bool Disability
        {
            // True for any non-empty DisabilityNumber, whatever its content.
            get { return !String.IsNullOrEmpty(DisabilityNumber); }
        }

        public string QTSRoute { get; set; }

        public string QTLS { get; set; }

        public string EYTS { get; set; }

        public string HLTA { get; set; }

        /// <summary>
        /// Not in Positions, so the field loops never touch it. Load(XmlNode) reads it from its own
        /// element, and CreateSaveXML writes it first.
        /// </summary>
        public string PersonID { get; set; }

        // yay known magic values. This is the default unset value for DOA.
        public string MythicalEarlyDateAsString = formatDate(MythicalEarlyDate);

        // Field in rows to exclude from comparison
        public static List<string> ExcludeFields = new List<string>();

        // constant XML outer header
        public static string XMLOuterHeading = "<Staff>";

        // constant XML outer header
        public static string XMLOuterFooter = "</Staff>";

        // yay known magic values. This is the default unset value for DOA.
        public static DateTime MythicalEarlyDate = DateTime.Parse("1901-01-01");

        // yay known magic values. This is the published date for unsetting DOL
        public static DateTime MythicalLateDate = DateTime.Parse("2078-01-01");

        // yay known magic values. This is the published date for unsetting DOL
        public static string MythicalLateDateAsString = formatDate(MythicalLateDate);

        /// <summary>
        /// This and the next three hold values written only by StaffSet and read by Update.
        /// </summary>
        private static string Server = "";

        private static string Database = "";

        private static string User = "";

        private static string Password = "";

        /// <summary>
        /// Maps each field name to its column index in a delimited row. Every loop here walks
        /// Positions.Keys, so this order also sets the order of XML elements and CSV columns.
        /// </summary>
        public static Dictionary<string, int> Positions = new Dictionary<string, int>();

        // This is the string format used in the CSV Document
        public static string RowformatterCSV = "\"{1}\"|";
        /// <summary>
        /// Uses only placeholder {1}, so the field name is dropped and the value is wrapped in
        /// quotes. The last column has no trailing pipe.
        /// </summary>
        public static string RowformatterCSVLast = "\"{1}\"";

        private void CleanUpAfterLoad()
        {

            // Dates are already normalized by SetValueFromString, so the sentinel strings match
            // here. For example, "2078-01-01" read from the source becomes "".
            if (DOL == MythicalLateDateAsString)
            {
                DOL = "";
            }

            if (DOA == MythicalEarlyDateAsString)
            {
                DOA = "";
            }

            if (LAStartDate == MythicalEarlyDateAsString)
            {
                LAStartDate = "";
            }

            // need to unset leaver/joiner here as old does not contain now, and if we re-save maintenance the old values are saved too!

            Leaver = DOL != "";
            // DOL is empty or yyyy-MM-dd at this point, so Parse succeeds. A leaving date still in
            // the future leaves Leaver false.
            if (Leaver)
            {
                Leaver = DateTime.Parse(DOL) < DateTime.Now;
            }

            Joiner = false; // not currently identified/known

        }

        public string DisplayUpdate(string Mode)
        {
            // Gives, for example, "Saved : Mr J Smith". A null title or surname is written as
            // empty, and only the forename's first letter is used.
            return Mode + " : " +
                   (Title != null ? Title : "") + " " +
                   (Forename != null && Forename.Length > 0 ? Forename.Substring(0, 1) : "") + " " +
                   (Surname != null ? Surname : "");
        }



        // Create an XML Document to save the updated records.
        public string CreateSaveXML()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<Employees>");
            sb.Append(Environment.NewLine);
            sb.Append("<Employee>");
            sb.Append(Environment.NewLine);
            // A joiner's PersonID is set to "" by PostNew, so the fallback to OldValues is used
            // only when PersonID is null. In that case OldValues must be set.
            sb.AppendFormat("<PersonID>{0}</PersonID>", PersonID == null ? OldValues.PersonID : PersonID);
            sb.Append(Environment.NewLine);

            // Unlike toXMLString, excluded fields are still written. When OldValues is set,
            // FormatColumn gives their earlier values, so they are saved unchanged.
            foreach (string i in Positions.Keys)
            {
                sb.Append(FormatColumn(i, Rowformatter, Rowformatter));
            }

            sb.Append("</Employee>");
            sb.Append(Environment.NewLine);
            sb.Append("</Employees>");

            return sb.ToString();
        }



        // Load a selected person's entire record
        public void Load(XmlNode n)
        {
            // Fields go through SetValueFromString, so dates come back as yyyy-MM-dd or empty. A
            // missing element gives "".
            ID = -1;

            try
            {
                foreach (string i in Positions.Keys)
                {
                    // InnerXml keeps entities as written, so "&amp;" stays "&amp;" in the field.
                    SetValueFromString(i, GetStringNodeIfExists(n, i).Replace("\"", ""));
                }

                if (n["PersonID"] != null)
                {
                    PersonID = n["PersonID"].InnerXml;
                }

                // Any exception in this block is swallowed. The fields set so far remain, and
                // CleanUpAfterLoad is skipped.
                CleanUpAfterLoad();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes each field from the column index that Positions gives it. Quotes are removed, and
        /// the record is cleaned up the same way as the XML load.
        /// </summary>
        public void Load(string[] n)
        {
            ID = -1;
            foreach (string i in Positions.Keys)
            {
                // This try is per field. A row shorter than expected makes the index throw, and
                // that field is set blank.
                try
                {
                    SetValueFromString(i, n[GetPosition(i)].Replace("\"", ""));
                }
                catch
                {
                    SetValueFromString(i, "");
                }
            }

            CleanUpAfterLoad();
        }

        public static string GetStringNodeIfExists(XmlNode n, string name)
        {
            // Returns "" when the element is missing or reading it throws, so callers never get
            // null.
            string Value = "";
            try
            {
                if (n[name] != null)
                {
                    Value = n[name].InnerXml;
                }
            }
            catch
            {

            }
            return Value;
        }


        private bool Validate()
        {
            // Once a check sets this false, each later ternary keeps it false. The result is true
            // only if every check passes.
            bool a = true;
            DateTime lDateNow = DateTime.Now;
            DateTime lHire = DateTime.Now;
            DateTime lStart = DateTime.Now;

            a = a ? Surname != "" : false;
            a = a ? Forename != "" : false;
            a = a ? LegalSurname != "" : false;
            a = a ? LegalForename != "" : false;
            a = a ? DOA != "" : false;
            a = a ? Gender != "" : false;
            // At least one of the two identifiers must be non-empty.
            a = a ? (NINumber != "" || PayrollNumber != "") : false;
            a = a ? DOB != "" : false;

            if (a)
            {
                if (!DateTime.TryParse(DOB, out lStart))
                {
                    a = false;
                }
                else if (lStart > DateTime.Now.AddYears(-13))
                {
                    a = false;
                }
                else
                {
                    if (DOA != "")
                    {
                        if (!DateTime.TryParse(DOA, out lHire))
                        {
                            a = false;
                        }
                        else if (lStart.AddYears(13) > lHire)
                        {
                            a = false;
                        }
                        else if (LAStartDate != "")
                        {
                            if (!DateTime.TryParse(LAStartDate, out lDateNow))
                            {
                                a = false;
                            }
                            else if (lDateNow >= lHire)
                            {
                                a = false;
                            }
                        }
                    }
                }
            }

            return a;
        }

        
        /// <summary>
        /// Repeats the checks in Validate as one message per failed rule. The blank checks run
        /// independently, so several messages can be added for one record.
        /// </summary>
        private void ComplainWhenNew()
        {
            if (Surname == "")
            {
                ErrorFactory.Add("Surname: Can't be blank");
            }

            if (Forename == "")
            {
                ErrorFactory.Add("Forename: Can't be blank");
            }

            if (LegalSurname == "")
            {
                ErrorFactory.Add("LegalSurname: Can't be blank");
            }

            if (LegalForename == "")
            {
                ErrorFactory.Add("LegalForename: Can't be blank");
            }

            if (Gender == "")
            {
                ErrorFactory.Add("Gender: Can't be blank.");
            }

            if (NINumber == "" && PayrollNumber == "")
            {
                ErrorFactory.Add("NINumber and PayrollNumber : One or other value must be provided.");
            }

            if (DOB == "")
            {
                ErrorFactory.Add("DOB: Can't be blank");
            }

            if (DOA == "")
            {
                ErrorFactory.Add("DOA: Can't be blank");
            }
            else
            {
                DateTime lDateNow = DateTime.Now;
                DateTime lHire = DateTime.Now;
                DateTime lStart = DateTime.Now;

                if (!DateTime.TryParse(DOB, out lStart))
                {
                    ErrorFactory.Add("DOB: Must be a valid date");
                }
                else if (lStart > DateTime.Now.AddYears(-13))
                {
                    // nb for school discretion only
                }
                else if (DOA != "")
                {
                    if (!DateTime.TryParse(DOA, out lHire))
                    {
                        ErrorFactory.Add("DOA: Must be a valid date");
                    }
                    else if (lStart.AddYears(13) > lHire)
                    {
                        ErrorFactory.Add("DOA: Must be for people over 13");
                    }
                    else if (LAStartDate != "")
                    {
                        if (!DateTime.TryParse(LAStartDate, out lDateNow))
                        {
                            ErrorFactory.Add("LA Start: Must be a valid date");
                        }
                        else if (lDateNow >= lHire)
                        {
                            ErrorFactory.Add("LA Start: Must be a before DOA if provided");
                        }
                    }
                }
            }
        }

        private void Verbose(string Name, object Old, object New)
        {
            string sOld = "";
            try 
            {
                // A non-string Old makes the cast throw, and the value is logged as empty.
                sOld = (string) Old; 
            }
            catch
            {                
            }

            Log.Debug(String.Format("{0} | Old: {1} | New {2}", Name, sOld, New));
        } 

        // Save a person's entire record
        public void Update()
        {
            try
            {
                // Uses the static settings from StaffSet. Any failure while building or saving,
                // including CreateSaveXML, is caught and reported through ErrorFactory rather than
                // thrown.
                PartnerAPIForStaff w = new PartnerAPIForStaff(Server, Database, User, Password);
                XmlDocument Result = w.SaveStaff(CreateSaveXML());
                SuccessFactory.Add(DisplayUpdate("Saved"));
                // Records the API's reply XML next to the success line.
                SuccessFactory.Add(Result.InnerXml);
            }
            catch (Exception Ex)
            {
                ErrorFactory.Add(DisplayUpdate("Failed to save"));
                ErrorFactory.Add(Ex.ToString());
            }
        }

        // Add a joiner as a new person. An invalid record is reported field by field and not saved.
        public void PostNew()
        {
            if (!Validate())
            {
                ErrorFactory.Add(DisplayUpdate("Invalid new record"));
                ComplainWhenNew();
                return;
            }
            // A joiner has neither PersonID nor OldValues; an empty PersonID saves a new person.
            PersonID = PersonID ?? "";
            Update();
        }


        // adds a header block for files. Not applied on row by row basis.
        private string RecordHeader
        {
            // Surname and forename are inserted as they are, for example Name="Smith,John".
            get { return String.Format("<StaffMember Name=\"{0},{1}\">", Surname, Forename); }
        }

        // adds a header block for files. Not applied on row by row basis.
        private static string RecordHeader2(string Surname, string Forename)
        {
            // Always returns the same bare tag and ignores both arguments.
            return "<StaffMember>";
        }

        // applies formatter to new and old values.
        private static string RecordChangeFormatter(string field, string newValue, string oldValue)
        {
            // The arguments are ordered new then old, but the output puts Old before New.
            return String.Format("     <{0}><Old>{1}</Old><New>{2}</New></{0}>",
                                    field,
                                    oldValue,
                                    newValue);
        }


        // true if any compared field differs from b - boolean return due to simplicity.
        public bool Compare(Staff b)
        {
            bool returns = false;
            try
            {
                // Values are compared after GetValueAsString normalization, so "true" and "Yes",
                // or "2004-9-1" and "2004-09-01", count as equal.
                foreach (string i in Positions.Keys)
                {
                    if (!ExcludeFields.Contains(i))
                    {
                        
                        string a1 = GetValueAsString(i);
                        string b1 = b.GetValueAsString(i);

                        if (a1 != b1)
                        {
                            // Stops at the first difference. Excluded fields are never compared.
                            returns = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // On an exception the message is logged and the result found so far is returned,
                // which is false unless a difference was already seen.
                ErrorFactory.Add(Ex.Message);
            }
            return returns;
        }

        // adds a child node to the tree for each field changed from the old values
        public void Compare(ref TreeNode tree)
        {
            try
            {
                // Needs OldValues to be set. Otherwise reading it in the loop throws, and the
                // exception is caught and logged below.
                tree.Text =
                    Title + " " +
                    (Forename != null && Forename.Length > 0 ? Forename.Substring(0, 1) : "") + " " +
                    Surname;

                foreach (string i in Positions.Keys)
                {
                    if (!ExcludeFields.Contains(i))
                    {

                        string a1 = OldValues.GetValueAsString(i);
                        string b1 = GetValueAsString(i);

                        if (a1 != b1)
                        {
                            // delta found

                            TreeNode child = new TreeNode();

                            // For example, "Surname: Smith is changed to Jones". An empty value is
                            // shown as <Blank>.
                            child.Text = String.Format("{0}: {1} is changed to {2}", i, a1 == "" ? "<Blank>" : a1, b1 == "" ? "<Blank>" : b1);
                            if (tree != null)
                            {
                                tree.Nodes.Add(child);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorFactory.Add(Ex.Message);
            }
        }

        public void UpdateFrom(Staff b)
        {
            // Copies every field, excluded ones included, through the string forms. Flags arrive
            // as "Yes" or "No", dates as yyyy-MM-dd, and StaffCode trimmed. PersonID, ID and
            // OldValues are not copied.
            foreach (string i in Positions.Keys)
            {
                SetValueFromString(i, b.GetValueAsString(i));
            }
        }

        public string MakeLeaverToday()
        {
            StringBuilder sb = new StringBuilder();
            // The change block holds the DOL value as it stood before the assignment below.
            sb.Append(RecordHeader);
            string dateThisDay = formatDate(DateTime.Today.ToShortTimeString());
            sb.Append(RecordChangeFormatter("DOL", dateThisDay, DOL)); // that's the human readable one
            // DOL is overwritten only after the old value has been written into the block.
            DOL = dateThisDay;
            Leaver = true;
            sb.Append(RecordFooter);
            return sb.ToString();
        }


        public string CSVLookupHead()
        {
            // A fixed two-column header, independent of this record's fields.
            return "Table|Description";
        }

        // adds a operation header block for files. At the top.
        public string CSVHead()
        {
            StringBuilder sb = new StringBuilder();

            foreach (string i in Positions.Keys)
            {
                sb.Append(FormatColumn(i, HeaderFormatter, HeaderFormatterLast));
            }
            return sb.ToString();
        }


        // When required to format data as rows, this is the formatter.
        public string FormatColumn(string key, string Formatter, string LastFormatter)
        {
            // When true, the earlier value is written in place of the current one for this field.
            bool inclOld = OldValues != null && ExcludeFields.Contains(key);
            string s = "";

            switch (key)
            {
                case "PayrollNumber":
                    s = String.Format(Formatter, key, inclOld ? OldValues.PayrollNumber : PayrollNumber);
                    break;
                case "LegalForename":
                    s = String.Format(Formatter, key, inclOld ? OldValues.LegalForename : LegalForename);
                    break;
                case "LegalSurname":
                    s = String.Format(Formatter, key, inclOld ? OldValues.LegalSurname : LegalSurname);
                    break;
                case "Title":
                    s = String.Format(Formatter, key, inclOld ? OldValues.Title : Title);
                    break;
                case "Forename":
                    s = String.Format(Formatter, key, inclOld ? OldValues.Forename : Forename);
                    break;
                case "MiddleNames":
                    s = String.Format(Formatter, key, inclOld ? OldValues.MiddleNames : MiddleNames);
                    break;
                case "Surname":
                    s = String.Format(Formatter, key, inclOld ? OldValues.Surname : Surname);
                    break;
                case "StaffCode":
                    s = String.Format(Formatter, key, inclOld ? OldValues.StaffCode : StaffCode);
                    break;
                case "DOB":
                    s = String.Format(Formatter, key, formatDate(inclOld ? OldValues.DOB : DOB));
                    break;
                case "Gender":
                    s = String.Format(Formatter, key, inclOld ? OldValues.Gender : Gender);
                    break;
                case "MaritalStatus":
                    s = String.Format(Formatter, key, inclOld ? OldValues.MaritalStatus : MaritalStatus);
                    break;
                case "NINumber":
                    string ni = inclOld ? OldValues.NINumber : NINumber;
                    // Spaces are removed first, so "- - - -" also matches.
                    if (ni?.Replace(" ", "") == "----")
                    { // XML entry not input comes through as ----
                        ni = "";
                    }
                    s = String.Format(Formatter, key, ni);
                    break;
                case "Religion":
                    s = String.Format(Formatter, key, inclOld ? OldValues.Religion : Religion);
                    break;
                case "Ethnicity":
                    s = String.Format(Formatter, key, inclOld ? OldValues.Ethnicity : Ethnicity);
                    break;
                case "DisabilityNumber":
                    s = String.Format(Formatter, key, inclOld ? OldValues.DisabilityNumber : DisabilityNumber);
                    break;
                case "LAStartDate":
                    s = String.Format(Formatter, key, formatDate(inclOld ? OldValues.LAStartDate : LAStartDate));
                    break;
                case "DOA":
                    s = String.Format(Formatter, key, formatDate(inclOld ? OldValues.DOA : DOA));
                    break;
                case "DOL":
                    if ((inclOld ? OldValues.DOL : DOL) != "")
                    {
                        s = String.Format(Formatter, key, formatDate(inclOld ? OldValues.DOL : DOL));
                    }
                    else
                    {
                        // Parsing "null" fails, so formatDate returns "" and an empty DOL is
                        // written as an empty value.
                        s = string.Format(Formatter, key, formatDate("null"));
                    }
                    break;
                case "WorkEmail":
                    s = String.Format(Formatter, key, inclOld ? OldValues.WorkEmail : WorkEmail);
                    break;
                case "WorkPhone":
                    s = String.Format(Formatter, key, inclOld ? OldValues.WorkPhone : WorkPhone);
                    break;
                case "TeachingStaff":
                    s = String.Format(Formatter, key, SaveYN(inclOld ? OldValues.TeachingStaff : TeachingStaff));
                    break;
                case "QTS":
                    s = String.Format(Formatter, key, inclOld ? OldValues.QTS : QTS);
                    break;
                case "QTSRoute":
                    s = String.Format(Formatter, key, inclOld ? OldValues.QTSRoute : QTSRoute);
                    break;
                case "TeacherNumber":
                    s = String.Format(Formatter, key, inclOld ? OldValues.TeacherNumber : TeacherNumber);
                    break;
                case "QTLS":
                    s = String.Format(Formatter, key, SaveYN(inclOld ? OldValues.QTLS : QTLS));
                    break;
                case "EYTS":
                    s = String.Format(Formatter, key, SaveYN(inclOld ? OldValues.EYTS : EYTS));
                    break;
                case "HLTA":
                    s = String.Format(Formatter, key, SaveYN(inclOld ? OldValues.HLTA : HLTA));
                    break;
                case "TeacherCategory":
                    // Only this last column uses LastFormatter, so the CSV row ends without a
                    // pipe.
                    s = String.Format(LastFormatter, key, inclOld ? OldValues.TeacherCategory : TeacherCategory);
                    break;
            }
            return s;
        }



        public string GetValueAsString(string key)
        {
            // An unknown key returns "". A field that is null comes back as null, except that a
            // null StaffCode throws at Trim.
            string Value = "";

            switch (key)
            {
                case "PayrollNumber":
                    Value = PayrollNumber;
                    break;
                case "LegalForename":
                    Value = LegalForename;
                    break;
                case "LegalSurname":
                    Value = LegalSurname;
                    break;
                case "Title":
                    Value = Title;
                    break;
                case "Forename":
                    Value = Forename;
                    break;
                case "MiddleNames":
                    Value = MiddleNames;
                    break;
                case "Surname":
                    Value = Surname;
                    break;
                case "StaffCode":
                    // Trimmed, so a code that differs only in surrounding spaces compares as
                    // equal.
                    Value = StaffCode.Trim();
                    break;
                case "DOB":
                    Value = formatDate(DOB);
                    break;
                case "Gender":
                    Value = Gender;
                    break;
                case "MaritalStatus":
                    Value = MaritalStatus;
                    break;
                case "NINumber":
                    Value = NINumber;
                    break;
                case "Religion":
                    Value = Religion;
                    break;
                case "Ethnicity":
                    Value = Ethnicity;
                    break;
                case "DisabilityNumber":
                    Value = DisabilityNumber;
                    break;
                case "LAStartDate":
                    Value = formatDate(LAStartDate);
                    break;
                case "DOA":
                    Value = formatDate(DOA);
                    break;
                case "DOL":
                    Value = formatDate(DOL);
                    break;
                case "WorkEmail":
                    Value = WorkEmail;
                    break;
                case "WorkPhone":
                    Value = WorkPhone;
                    break;
                case "TeachingStaff":
                    Value = SaveYN(TeachingStaff);
                    break;
                case "QTS":
                    Value = QTS;
                    break;
                case "QTSRoute":
                    Value = QTSRoute;
                    break;
                case "TeacherNumber":
                    Value = TeacherNumber;
                    break;
                case "QTLS":
                    Value = SaveYN(QTLS);
                    break;
                case "EYTS":
                    Value = SaveYN(EYTS);
                    break;
                case "HLTA":
                    Value = SaveYN(HLTA);
                    break;
                case "TeacherCategory":
                    Value = TeacherCategory;
                    break;
            }

            return Value;
        }


        public void SetValueFromString(string key, string value)
        {

            // Date fields are normalized on the way in, and an unparseable date becomes "". An
            // unknown key is ignored.
            switch (key)
            {
                case "DisabilityNumber":
                    DisabilityNumber = value;
                    break;
                case "Title":
                    Title = value;
                    break;
                case "QTSRoute":
                    QTSRoute = value;
                    break;
                case "DOA":
                    DOA = formatDate(value);
                    break;
                case "DOB":
                    DOB = formatDate(value);
                    break;
                case "DOL":
                    DOL = formatDate(value);
                    break;
                case "NINumber":
                    NINumber = value;
                    break;
                case "HLTA":
                    HLTA = value;
                    break;
                case "Forename":
                    Forename = value;
                    break;
                case "TeacherNumber":
                    TeacherNumber = value;
                    break;
                case "WorkEmail":
                    WorkEmail = value;
                    break;
                case "TeachingStaff":
                    TeachingStaff = value;
                    break;
                case "MaritalStatus":
                    MaritalStatus = value;
                    break;
                case "QTS":
                    QTS = value;
                    break;
                case "LAStartDate":
                    LAStartDate = formatDate(value);
                    break;
                case "Gender":
                    Gender = value;
                    break;
                case "LegalSurname":
                    LegalSurname = value;
                    break;
                case "LegalForename":
                    LegalForename = value;
                    break;
                case "TeacherCategory":
                    TeacherCategory = value;
                    break;
                case "MiddleNames":
                    MiddleNames = value;
                    break;
                case "WorkPhone":
                    WorkPhone = value;
                    break;
                case "QTLS":
                    QTLS = value;
                    break;
                case "Ethnicity":
                    Ethnicity = value;
                    break;
                case "PayrollNumber":
                    PayrollNumber = value;
                    break;
                case "StaffCode":
                    StaffCode = value;
                    break;
                case "Surname":
                    Surname = value;
                    break;
                case "EYTS":
                    EYTS = value;
                    break;
                case "Religion":
                    Religion = value;
                    break;
            }
        }

        // add footer and return
        public string toXMLString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(RecordHeader);
            foreach (string i in Positions.Keys)
            {
                // Excluded fields are left out of this output entirely, while CreateSaveXML keeps
                // them.
                if (!ExcludeFields.Contains(i))
                {
                    sb.Append(FormatColumn(i, Rowformatter, Rowformatter));
                }
            }
            sb.Append(RecordFooter);
            return sb.ToString();
        }

        // locate array position for field potentially out of place
        public int GetPosition(string find)
        {
            int Col = -1;
            // On a miss, TryGetValue writes default(int), so an unknown name gives 0 (the first
            // column) rather than -1.
            Positions.TryGetValue(find, out Col);
            return Col;
        }

        // locate value out of input string
        private string GetValueFromCSV(ref string[] bits, string value)
        {
            // Returned when the column lies past the end of the row. Quotes are stripped from any
            // value found.
            string ret = "~Not Supplied~";
            int Col = GetPosition(value);

            if (Col >= 0 && Col < bits.Length)
            {
                ret = bits[Col];
            }

            return ret.Replace("\"", "");
        }

        public TreeNode DisplayUnchanged()
        {
            TreeNode t = new TreeNode();
            // A null or empty Forename gives a blank initial.
            t.Text = Title + " " + (Forename != null && Forename.Length > 0 ? Forename.Substring(0, 1) : "") + " " + Surname;
            return t;
        }

        /// <summary>
        /// Reads a pipe-delimited file into an XML document with one StaffMember per row after the
        /// first. Each row is loaded into this instance, overwriting its fields, so the object
        /// holds the last row once this returns.
        /// </summary>
        public XmlDocument CreateXMLFromCSV(string FileName)
        {
            XmlDocument doc = new XmlDocument();
            StringBuilder sb = new StringBuilder();

            sb.Append("<Staff>");

            using (StreamReader sr = new StreamReader(FileName))
            {
                // The first line is treated as a header and skipped.
                bool Skip = true;
                // A do-while reads at least once. With an empty file, ReadLine gives null while
                // Skip is still true, so nothing is split.
                do
                {
                    string BlobAsString = sr.ReadLine();
                    if (Skip)
                    {
                        Skip = false;
                    }
                    else
                    {
                        // Splits on '|' only. Quotes are removed below, and quoted pipes are not
                        // treated specially.
                        string[] bits = BlobAsString.Split(Delimiter[0]);

                        // Values are escaped as they are loaded, as the XML loader holds them, so
                        // an ampersand or angle bracket stays text in the XML written below.
                        Load(bits.Select(b => System.Security.SecurityElement.Escape(b.Replace("\"", ""))).ToArray());

                        sb.Append(RecordHeader2(GetValueFromCSV(ref bits, "LegalSurname"), GetValueFromCSV(ref bits, "Forename")));

                        // Writes every field, excluded or not, using the values just loaded from
                        // this row.
                        foreach (string i in Positions.Keys)
                        {
                            sb.Append(FormatColumn(i, Rowformatter, Rowformatter));
                        }
                        sb.Append(RecordFooter);
                    }
                } while (!sr.EndOfStream);

                sr.Close();
            }

            sb.Append("</Staff>");

            // Setting InnerXml parses the built text, so it must form well-formed XML. A parse
            // error propagates to the caller.
            doc.InnerXml = sb.ToString();

            return doc;
        }

        public string toCSVString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string i in Positions.Keys)
            {
                // If TeacherCategory is excluded, the row ends with the previous column's trailing
                // pipe.
                if (!ExcludeFields.Contains(i))
                {
                    sb.Append(FormatColumn(i, RowformatterCSV, RowformatterCSVLast));
                }
            }
            return sb.ToString();
        }

        // Ensure all values are in a consistent format.
        private static string formatDate(DateTime d)
        {
            string s = "";
            // Dates within 1000 years of today are formatted, and older ones give "". The 1901
            // sentinel gives "1901-01-01", while DateTime.MinValue gives "".
            if (d.AddYears(1000) > DateTime.Today) // add 1000 years to this
            {
                s = d.Year.ToString() + "-" + d.Month.ToString().PadLeft(2, '0') + "-" + d.Day.ToString().PadLeft(2, '0');
            }
            return s;
        }

        // exceptions catered for: 2004-9-1 -> not reformatted to +2 char length.
        private static string formatDate(string input)
        {
            if (input != "" && input != null)
            {
                DateTime d = DateTime.MinValue;
                // Parses with the current culture and writes yyyy-MM-dd. For example, "2004-9-1"
                // becomes "2004-09-01", and text that does not parse gives "".
                if (DateTime.TryParse(input, out d))
                {
                    return d.Year.ToString() + "-" + d.Month.ToString().PadLeft(2, '0') + "-" + d.Day.ToString().PadLeft(2, '0');
                }
            }
            return "";
        }

        private static string SaveYN(bool input)
        {
            if (!input)
            {
                return "No";
            }
            else
            {
                return "Yes";
            }
        }


        private static string SaveYN(string input)
        {
            string o = "No";

            if (input != null)
            {
                // Case-insensitive: "TRUE" or "Yes" gives "Yes". Null, "Y", "1" and anything else
                // give "No".
                o = input.ToLower() == "true" || input.ToLower() == "yes" ? "Yes" : "No";
            }

            return o;
        }

        //calcluate fuzzy key for this person for data cleanse

        public string Fuzzy
        {
            // For example, "1980-02-03:|F|Smith|Jane". Dates are yyyy-MM-dd after loading, so
            // equal people give equal keys.
            get { return DOB + ":|" + Gender + "|" + Surname + "|" + Forename; }
        }
    }

    public class StaffExtended
    {

        /// <summary>
        /// Shared by all callers and replaced on each Export.
        /// </summary>
        public static System.Collections.Generic.List<Contracts.StaffDetail.Records> StaffList;

        public static string Export(string Server, string Database, string User, string Password)
        {

            SIMS.Processes.TPPersonEmployee t = new SIMS.Processes.TPPersonEmployee();
            // The root element is expected to be named SuperStarReport and to contain a list of
            // Records.
            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<Contracts.StaffDetail.Records>), new System.Xml.Serialization.XmlRootAttribute("SuperStarReport"));
            StringReader staffAsString = new StringReader(t.GetStaffBasic());
            StaffList = (System.Collections.Generic.List<Contracts.StaffDetail.Records>)x.Deserialize(staffAsString);

            Contracts.StaffDetail.Records first = null; // gets the first one
            // Takes only the first record. An empty report gives an empty list.
            foreach (Contracts.StaffDetail.Records r in StaffList)
            {
                first = r;
                break;
            }

            // Serializes only the first entry's Record collection. An empty list gives "[]".
            return Newtonsoft.Json.JsonConvert.SerializeObject(first == null ? new System.Collections.Generic.List<Contracts.StaffDetail.Record>() : first.Record);
        }

    }

}
