// Stand-in for the school database program's .NET API (SIMS): the entity types this project uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SIMS.Entities
{
    public class Field<T>
    {
        public T Value { get; set; }
    }

    public enum EmployeeState
    {
        Unchanged,
        New,
        Edit,
        Delete
    }

    public class EntityList<T>
    {
        public List<T> Value { get; } = new List<T>();

        public void Add(T item)
        {
            Value.Add(item);
        }
    }

    public class AbsenceList : EntityList<Absence>
    {
        public int GenerateUniqueID()
        {
            return Value.Select(a => a.AbsenceIdAttribute.Value).DefaultIfEmpty(0).Max() + 1;
        }
    }

    public class ValidationError
    {
        public string Message { get; set; }
    }

    public class DatabaseException : Exception
    {
        public DatabaseException(string message) : base(message)
        {
        }
    }

    public class LookupItem
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }

        internal virtual void Read(XElement item)
        {
            Code = (string)item.Attribute("Code");
            Description = (string)item.Attribute("Description");
            Active = (bool?)item.Attribute("Active") ?? true;
        }
    }

    public class Title : LookupItem { }
    public class Gender : LookupItem { }
    public class TeacherCategory : LookupItem { }
    public class IllnessCategory : LookupItem { }
    public class AbsenceType : LookupItem { }
    public class AbsencePayRate : LookupItem { }
    public class TeacherStatus : LookupItem { }
    public class QtsRoute : LookupItem { }
    public class TelephoneDevice : LookupItem { }
    public class TelephoneLocation : LookupItem { }
    public class EmailLocation : LookupItem { }

    public class Role : LookupItem
    {
        public const string TeacherCode = "TEACHER";
        public int RoleBit { get; set; }

        internal override void Read(XElement item)
        {
            base.Read(item);
            RoleBit = (int?)item.Attribute("RoleBit") ?? 0;
        }
    }

    public class LookupList<T> : List<T> where T : LookupItem
    {
        public T ItemByDescription(string description)
        {
            return Find(i => string.Equals(i.Description, description, StringComparison.OrdinalIgnoreCase));
        }

        public T this[string code]
        {
            get { return Find(i => i.Code == code); }
        }
    }

    /// <summary>
    /// The lookup tables of the session's file, read on first use and again after a Populate.
    /// </summary>
    internal static class Tables
    {
        private static readonly Dictionary<string, object> Loaded = new Dictionary<string, object>();

        internal static void Clear()
        {
            Loaded.Clear();
        }

        internal static LookupList<T> Get<T>(string table) where T : LookupItem, new()
        {
            object list;
            if (!Loaded.TryGetValue(table, out list))
            {
                LookupList<T> items = new LookupList<T>();
                foreach (XElement x in LoggedIn.School.Read().Root.Element("Lookups").Element(table).Elements("Item"))
                {
                    T item = new T();
                    item.Read(x);
                    items.Add(item);
                }
                Loaded[table] = list = items;
            }
            return (LookupList<T>)list;
        }
    }

    public static class LookupCache
    {
        public static LookupList<Title> Titles => Tables.Get<Title>("Titles");
        public static LookupList<Gender> Genders => Tables.Get<Gender>("Genders");
        public static LookupList<TeacherCategory> TeacherCategories => Tables.Get<TeacherCategory>("TeacherCategories");
        public static LookupList<Role> Roles => Tables.Get<Role>("Roles");
    }

    public static class EmployeeCache
    {
        public static LookupList<IllnessCategory> IllnessCategorys => Tables.Get<IllnessCategory>("IllnessCategories");
        public static LookupList<AbsenceType> AbsenceTypes => Tables.Get<AbsenceType>("AbsenceTypes");
        public static LookupList<TeacherStatus> TeacherStatuss => Tables.Get<TeacherStatus>("TeacherStatuses");
        public static LookupList<QtsRoute> QtsRoutes => Tables.Get<QtsRoute>("QtsRoutes");

        public static LookupList<IllnessCategory> GetIllnessCategorys()
        {
            return IllnessCategorys;
        }

        public static LookupList<AbsencePayRate> GetAbsencePayRates()
        {
            return Tables.Get<AbsencePayRate>("AbsencePayRates");
        }
    }

    public static class PersonCache
    {
        public static LookupList<TelephoneDevice> TelephoneDevices => Tables.Get<TelephoneDevice>("TelephoneDevices");
        public static LookupList<TelephoneLocation> TelephoneLocations => Tables.Get<TelephoneLocation>("TelephoneLocations");
        public static LookupList<EmailLocation> EmailLocations => Tables.Get<EmailLocation>("EmailLocations");
    }

    public class Notepad
    {
        public EmployeeState State { get; set; }
        public string Content { get; set; }
        public int EntityID { get; set; }
    }

    public class Absence
    {
        public EmployeeState Status { get; set; }
        public EntityList<Notepad> Notepads { get; } = new EntityList<Notepad>();
        public Field<string> ExternalIdAttribute { get; } = new Field<string>();
        public Field<int> AbsenceIdAttribute { get; } = new Field<int>();
        public Field<DateTime> StartDateAttribute { get; } = new Field<DateTime>();
        public Field<DateTime> EndDateAttribute { get; } = new Field<DateTime>();
        public Field<TimeSpan> StartTimeAttribute { get; } = new Field<TimeSpan>();
        public Field<TimeSpan> EndTimeAttribute { get; } = new Field<TimeSpan>();
        public Field<double> NumberOfDaysAttribute { get; } = new Field<double>();
        public Field<double> NumberOfHoursAttribute { get; } = new Field<double>();
        public AbsenceType AbsenceType { get; set; }
        public IllnessCategory IllnessCategory { get; set; }
        public AbsencePayRate AbsencePayRate { get; set; }

        public DateTime StartDate => StartDateAttribute.Value;
        public DateTime EndDate => EndDateAttribute.Value;
        public TimeSpan StartTime => StartTimeAttribute.Value;
        public TimeSpan EndTime => EndTimeAttribute.Value;

        internal static Absence From(XElement x)
        {
            Absence a = new Absence();
            a.AbsenceIdAttribute.Value = (int)x.Attribute("Id");
            a.ExternalIdAttribute.Value = (string)x.Attribute("ExternalId");
            a.StartDateAttribute.Value = DateTime.Parse((string)x.Attribute("StartDate"));
            a.EndDateAttribute.Value = DateTime.Parse((string)x.Attribute("EndDate"));
            a.StartTimeAttribute.Value = TimeSpan.Parse((string)x.Attribute("StartTime") ?? "00:00");
            a.EndTimeAttribute.Value = TimeSpan.Parse((string)x.Attribute("EndTime") ?? "00:00");
            a.NumberOfDaysAttribute.Value = (double?)x.Attribute("Days") ?? 0;
            a.NumberOfHoursAttribute.Value = (double?)x.Attribute("Hours") ?? 0;
            a.AbsenceType = EmployeeCache.AbsenceTypes[(string)x.Attribute("Type")];
            a.IllnessCategory = EmployeeCache.IllnessCategorys[(string)x.Attribute("IllnessCategory")];
            a.AbsencePayRate = EmployeeCache.GetAbsencePayRates()[(string)x.Attribute("PayRate")];
            foreach (XElement n in x.Elements("Notepad"))
            {
                a.Notepads.Add(new Notepad { Content = n.Value, EntityID = a.AbsenceIdAttribute.Value });
            }
            return a;
        }

        internal XElement ToElement()
        {
            return new XElement("Absence",
                new XAttribute("Id", AbsenceIdAttribute.Value),
                new XAttribute("ExternalId", ExternalIdAttribute.Value ?? ""),
                new XAttribute("StartDate", StartDate.ToString("yyyy-MM-dd")),
                new XAttribute("EndDate", EndDate.ToString("yyyy-MM-dd")),
                new XAttribute("StartTime", StartTime.ToString()),
                new XAttribute("EndTime", EndTime.ToString()),
                new XAttribute("Days", NumberOfDaysAttribute.Value),
                new XAttribute("Hours", NumberOfHoursAttribute.Value),
                new XAttribute("Type", AbsenceType?.Code ?? ""),
                new XAttribute("IllnessCategory", IllnessCategory?.Code ?? ""),
                new XAttribute("PayRate", AbsencePayRate?.Code ?? ""),
                Notepads.Value.Select(n => new XElement("Notepad", n.Content)));
        }
    }

    public class EmploymentHistory
    {
        public Field<DateTime> LAStartAttribute { get; } = new Field<DateTime>();
        public Field<DateTime> ContinuousServiceStartAttribute { get; } = new Field<DateTime>();
        public Field<DateTime> EmploymentStartAttribute { get; } = new Field<DateTime>();
        public Field<DateTime> DOLAttribute { get; } = new Field<DateTime>();
    }

    public class EMail
    {
        public Field<string> AddressAttribute { get; } = new Field<string>();
        public Field<EmailLocation> LocationAttribute { get; } = new Field<EmailLocation>();
        public bool Primary { get; private set; }

        public void SetPrimary()
        {
            Primary = true;
        }
    }

    public class Telephone
    {
        public Field<string> NumberAttribute { get; } = new Field<string>();
        public Field<TelephoneDevice> DeviceAttribute { get; } = new Field<TelephoneDevice>();
        public Field<TelephoneLocation> LocationAttribute { get; } = new Field<TelephoneLocation>();
        public bool Primary { get; private set; }

        public void SetPrimary()
        {
            Primary = true;
        }
    }

    public class PersonSummary
    {
        public int PersonID { get; set; }
        public string Forename { get; set; }
        public string ChosenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string LegalSurname { get; set; }
        public Field<Title> TitleAttribute { get; } = new Field<Title>();
        public Field<Gender> GenderAttribute { get; } = new Field<Gender>();
        public Field<DateTime> DateOfBirthAttribute { get; } = new Field<DateTime>();
        public EntityList<EMail> EMails { get; } = new EntityList<EMail>();
        public EntityList<Telephone> Telephones { get; } = new EntityList<Telephone>();
        public List<ValidationError> ValidationErrors { get; } = new List<ValidationError>();

        /// <summary>
        /// A person needs a surname, forename, date of birth and gender.
        /// </summary>
        public bool Valid()
        {
            return MissingFields().Count == 0;
        }

        internal List<string> MissingFields()
        {
            List<string> missing = new List<string>();
            if (string.IsNullOrEmpty(Surname)) missing.Add("Surname");
            if (string.IsNullOrEmpty(Forename)) missing.Add("Forename");
            if (DateOfBirthAttribute.Value == default(DateTime)) missing.Add("Date of Birth");
            if (GenderAttribute.Value == null) missing.Add("Gender");
            return missing;
        }
    }

    public class Employee : PersonSummary
    {
        public Field<string> EmployeePayrollNoAttribute { get; } = new Field<string>();
        public Field<string> NINumberAttribute { get; } = new Field<string>();
        public Field<DateTime> LocalAuthorityStartDateAttribute { get; } = new Field<DateTime>();
        public Field<DateTime> DateOfAppointmentAttribute { get; } = new Field<DateTime>();
        public Field<bool> TeacherAttribute { get; } = new Field<bool>();
        public Field<TeacherCategory> TeacherCategoryAttribute { get; } = new Field<TeacherCategory>();
        public Field<int> RoleAttribute { get; } = new Field<int>();
        public Field<TeacherStatus> TeacherStatusAttribute { get; } = new Field<TeacherStatus>();
        public Field<QtsRoute> QTSRoutesAttribute { get; } = new Field<QtsRoute>();
        public Field<string> TeacherNumberAttribute { get; } = new Field<string>();
        public Field<bool> QTLSStatusAttribute { get; } = new Field<bool>();
        public Field<bool> EYTStatusAttribute { get; } = new Field<bool>();
        public Field<bool> HLTAStatusAttribute { get; } = new Field<bool>();
        public EntityList<EmploymentHistory> EmploymentHistorys { get; } = new EntityList<EmploymentHistory>();
        public AbsenceList Absences { get; } = new AbsenceList();

        public string EmployeePayrollNumber
        {
            get { return EmployeePayrollNoAttribute.Value; }
        }

        public string NINumber
        {
            get { return NINumberAttribute.Value; }
        }

        internal static Employee From(XElement x)
        {
            Employee e = new Employee();
            e.PersonID = (int)x.Element("PersonID");
            e.Forename = (string)x.Element("LegalForename");
            e.ChosenName = (string)x.Element("Forename");
            e.MiddleName = (string)x.Element("MiddleNames");
            e.Surname = (string)x.Element("Surname");
            e.LegalSurname = (string)x.Element("LegalSurname");
            e.TitleAttribute.Value = LookupCache.Titles.ItemByDescription((string)x.Element("Title"));
            e.GenderAttribute.Value = LookupCache.Genders.ItemByDescription((string)x.Element("Gender"));
            e.DateOfBirthAttribute.Value = School.Date(x.Element("DOB")) ?? default(DateTime);
            e.NINumberAttribute.Value = (string)x.Element("NINumber") ?? "";
            e.EmployeePayrollNoAttribute.Value = (string)x.Element("PayrollNumber") ?? "";
            foreach (XElement a in x.Elements("Absences").Elements("Absence"))
            {
                e.Absences.Add(Absence.From(a));
            }
            return e;
        }

        /// <summary>
        /// The staff record of a new person, in the file's plain fields.
        /// </summary>
        internal XElement ToElement(int personId)
        {
            EmploymentHistory history = EmploymentHistorys.Value.FirstOrDefault() ?? new EmploymentHistory();
            XElement x = new XElement("Employee",
                new XElement("PersonID", personId),
                new XElement("PersonExternalID", Guid.NewGuid()));
            Put(x, "LegalForename", Forename);
            Put(x, "LegalSurname", LegalSurname);
            Put(x, "Title", TitleAttribute.Value?.Description);
            Put(x, "Forename", ChosenName ?? Forename);
            Put(x, "Surname", Surname);
            Put(x, "MiddleNames", MiddleName);
            Put(x, "DOB", DateOfBirthAttribute.Value);
            Put(x, "Gender", GenderAttribute.Value?.Description);
            Put(x, "NINumber", NINumber);
            Put(x, "DOA", DateOfAppointmentAttribute.Value);
            Put(x, "DOL", history.DOLAttribute.Value);
            Put(x, "LAStartDate", LocalAuthorityStartDateAttribute.Value);
            Put(x, "WorkEmail", EMails.Value.Where(m => m.Primary).Select(m => m.AddressAttribute.Value).FirstOrDefault());
            Put(x, "WorkPhone", Telephones.Value.Where(t => t.Primary).Select(t => t.NumberAttribute.Value).FirstOrDefault());
            Put(x, "TeachingStaff", TeacherAttribute.Value ? "Yes" : "No");
            Put(x, "TeacherCategory", TeacherCategoryAttribute.Value?.Description);
            Put(x, "QTS", TeacherStatusAttribute.Value?.Description);
            Put(x, "QTSRoute", QTSRoutesAttribute.Value?.Description);
            Put(x, "TeacherNumber", TeacherNumberAttribute.Value);
            Put(x, "QTLS", QTLSStatusAttribute.Value ? "Yes" : "No");
            Put(x, "EYTS", EYTStatusAttribute.Value ? "Yes" : "No");
            Put(x, "HLTA", HLTAStatusAttribute.Value ? "Yes" : "No");
            Put(x, "PayrollNumber", EmployeePayrollNumber);
            return x;
        }

        private static void Put(XElement x, string name, DateTime value)
        {
            if (value != default(DateTime))
            {
                x.Add(new XElement(name, value.ToString("yyyy-MM-dd")));
            }
        }

        private static void Put(XElement x, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                x.Add(new XElement(name, value));
            }
        }
    }

    public class EmployeeSummary
    {
        public int ID { get; set; }
        public int PersonID { get; set; }
    }

    public class NationalCurriculumYear
    {
        public int BaseGroupID { get; set; }
        public string Description { get; set; }
        public string Active { get; set; }
    }

    public class CurrLessonSet
    {
        public int ClassId { get; set; }
    }

    public class CLPSubjectSummary
    {
        public int SubjectCodeID { get; set; }
        public bool Active { get; set; }
        public Field<string> GeneralSubjectsAttribute { get; } = new Field<string>();
    }
}
