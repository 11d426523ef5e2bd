/*
 * Gathers SIMS lookup lists into named tables of code, description and active flag, and returns
 * them as one JSON array. LookupCache is populated and an EditEmployee is loaded first. Ten tables
 * are then built in a fixed order: Title, Gender, Teacher Category, Illness Category, Absence
 * Types, Qualified Teacher Status, QTS Route, Telephone Device, Telephone Location and Email
 * Location. Every entry is copied one to one, with its Active flag carried over, and the Name
 * given to each table is how a reader of the JSON tells the tables apart.
 */
using System;
using System.Collections.Generic;
using SIMS.Entities;

namespace SIMSInterface
{
    public class ExportLookups
    {
        public static string Export()
        {
            // LookupCache has to be populated before the Title, Gender and Teacher Category loops
            // read from it.
            SIMS.Processes.LookupCache.Populate();
            // An employee is loaded with id 0 and the instance is not kept; nothing below reads
            // from it directly.
            new SIMS.Processes.EditEmployee().Load(0, DateTime.Now);


            // Tables are appended in the order they are built below, and the JSON array keeps that
            // order.
            List<Contracts.Lookups.Table> _tables = new List<Contracts.Lookups.Table>();



            // SIMSFIELD: Title.1 - SIMS_FIELD_TITLE.TITLE.

            Contracts.Lookups.Table _title = new Contracts.Lookups.Table();
            _title.Name = "Title";
            // Every entry is copied whether or not it is active, in the order the cache returns
            // them.
            foreach (Title l in LookupCache.Titles)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _title.Entries.Add(e);
            }
            _tables.Add(_title);

            



            // SIMSFIELD: Gender.1 - SIMS_FIELD_GENDER.SEX.
            Contracts.Lookups.Table _gender = new Contracts.Lookups.Table();
            _gender.Name = "Gender";
            foreach (SIMS.Entities.Gender l in LookupCache.Genders)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _gender.Entries.Add(e);
            }
            _tables.Add(_gender);



            // SIMSFIELD: TeacherCategory.1 - TEACHER.TEACHER_CATEGORY.
            Contracts.Lookups.Table _teacherCategory = new Contracts.Lookups.Table();
            _teacherCategory.Name = "Teacher Category";
            foreach (SIMS.Entities.TeacherCategory l in LookupCache.TeacherCategories)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _teacherCategory.Entries.Add(e);
            }
            _tables.Add(_teacherCategory);



            // SIMSFIELD: Absence.07 - Illness Category
            Contracts.Lookups.Table _illnessCategory = new Contracts.Lookups.Table();
            _illnessCategory.Name = "Illness Category";
            // From here on the tables come from EmployeeCache and PersonCache instead of
            // LookupCache.
            foreach (SIMS.Entities.IllnessCategory l in SIMS.Entities.EmployeeCache.IllnessCategorys)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _illnessCategory.Entries.Add(e);
            }
            _tables.Add(_illnessCategory);



            // SIMSFIELD: Absence.04 - Absence Type
            Contracts.Lookups.Table _absenceTypes = new Contracts.Lookups.Table();
            _absenceTypes.Name = "Absence Types";
            // Absence.Update matches incoming type descriptions and codes against this same
            // EmployeeCache.AbsenceTypes list, so these entries show which values a save will
            // accept.
            foreach (SIMS.Entities.AbsenceType l in SIMS.Entities.EmployeeCache.AbsenceTypes)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _absenceTypes.Entries.Add(e);
            }
            _tables.Add(_absenceTypes);



            // SIMSFIELD: HRtable to import Teacher Qualified Status info to
            Contracts.Lookups.Table _qualifiedTeacherStatus = new Contracts.Lookups.Table();
            _qualifiedTeacherStatus.Name = "Qualified Teacher Status";
            foreach (SIMS.Entities.TeacherStatus l in SIMS.Entities.EmployeeCache.TeacherStatuss)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _qualifiedTeacherStatus.Entries.Add(e);
            }
            _tables.Add(_qualifiedTeacherStatus);
                       


            // SIMSFIELD: HRtable to import QTS Route info to
            Contracts.Lookups.Table _qtsRouteLookup = new Contracts.Lookups.Table();
            _qtsRouteLookup.Name = "QTS Route";
            foreach (SIMS.Entities.QtsRoute l in SIMS.Entities.EmployeeCache.QtsRoutes)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _qtsRouteLookup.Entries.Add(e);
            }
            _tables.Add(_qtsRouteLookup);




            // SIMSFIELD: HRtable to import Telephone Device info to
            Contracts.Lookups.Table _telephoneDevice = new Contracts.Lookups.Table();
            _telephoneDevice.Name = "Telephone Device";
            // Both telephone tables and the email table are read from PersonCache.
            foreach (SIMS.Entities.TelephoneDevice l in SIMS.Entities.PersonCache.TelephoneDevices)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _telephoneDevice.Entries.Add(e);
            }
            _tables.Add(_telephoneDevice);




            // SIMSFIELD: HRtable to import Telephone Location info to
            Contracts.Lookups.Table _telephoneLocation = new Contracts.Lookups.Table();
            _telephoneLocation.Name = "Telephone Location";
            foreach (SIMS.Entities.TelephoneLocation l in SIMS.Entities.PersonCache.TelephoneLocations)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _telephoneLocation.Entries.Add(e);
            }
            _tables.Add(_telephoneLocation);




            // SIMSFIELD: HRtable to import Email Location info to
            Contracts.Lookups.Table _emailLocation = new Contracts.Lookups.Table();
            _emailLocation.Name = "Email Location";
            foreach (SIMS.Entities.EmailLocation l in SIMS.Entities.PersonCache.EmailLocations)
            {
                Contracts.Lookups.Entry e = new Contracts.Lookups.Entry();
                e.Code = l.Code;
                e.Description = l.Description;
                e.Active = l.Active;
                _emailLocation.Entries.Add(e);
            }
            _tables.Add(_emailLocation);
            
            
            
            // The list is serialised with Newtonsoft's default settings, so the JSON property
            // names follow the contract classes.
            return Newtonsoft.Json.JsonConvert.SerializeObject(_tables);

        } // End Export
        
    } // End Class
} // End Namespace
