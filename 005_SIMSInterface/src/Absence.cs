/*
 * Pushes absence records from contract objects into SIMS employees and reads them back out as
 * JSON. Save and Delete resolve each upper-cased national insurance number to a person through
 * NewSIMSStaff, and set it up first if isSet is false. Each then reuses one EditEmployee that
 * Update or Remove reloads for every person before the employee is validated and saved. A contract
 * absence is tied to a SIMS absence by a notepad whose content is "SAMPEOPLEREFERENCE: " followed
 * by the SAM reference. Export walks every employee and serialises the absences that fall in a
 * date window. Most problems are logged to CommonCore2 factories rather than thrown.
 */
using System;
using System.Collections.Generic;
using SIMS.Processes;
using SIMS.Entities;
using Contracts.Absences;




namespace SIMSInterface
{
    /// <summary>
    /// Holds no state of its own; it relies on the shared setup and person lookup in NewSIMSStaff.
    /// </summary>
    public class Absence
    {
        /// <summary>
        /// Reloads the employee, then gives Delete status to each absence that has a notepad whose
        /// content equals "SAMPEOPLEREFERENCE: " + SAMRef exactly. Nothing is saved here; Delete
        /// calls ee.Save afterwards. If nothing matches, the employee is left unchanged.
        /// </summary>
        private static void Remove(EditEmployee emp, int personID, string SAMRef)
        {

            // Load the employee.
            emp.Load(personID, DateTime.Now);

            foreach (SIMS.Entities.Absence a in emp.Employee.Absences.Value) {

                if (a.Notepads != null && a.Notepads.Value.Count > 0)
                {
                    foreach(SIMS.Entities.Notepad n in a.Notepads.Value)
                    {

                        // The comparison is exact and case-sensitive, e.g. SAMRef "A17" matches
                        // only "SAMPEOPLEREFERENCE: A17". The break leaves only the notepad loop,
                        // so every absence carrying the reference is marked.
                        if (n.Content == "SAMPEOPLEREFERENCE: " + SAMRef)
                        {
                            a.Status = EmployeeState.Delete;
                            break;
                        }
                    }
                }
            }
        }
                
                
        /// <summary>
        /// Reloads the employee and indexes its absences by reference notepad. For each incoming
        /// absence it then edits the matching SIMS absence or creates a new one, and copies the
        /// supplied fields onto it. Nothing is saved here; Save does that after this returns.
        /// </summary>
        private static void Update(EditEmployee emp, int personID, List<Contracts.Absences.Absence> AbsenceUpdate)
        {

            // Load the employee.
            emp.Load(personID, DateTime.Now);
            

            // Store the absecnes in a dictionary so they can be refernced super quickly.
            Dictionary<string, SIMS.Entities.Absence> abseceDict = new Dictionary<string, SIMS.Entities.Absence>();
            foreach (SIMS.Entities.Absence a in emp.Employee.Absences.Value) {

                // Extract the guid from the Absence.
                if (a.Notepads != null && a.Notepads.Value.Count > 0)
                {
                    foreach(SIMS.Entities.Notepad n in a.Notepads.Value)
                    {

                        // The key is the whole notepad content, so a later lookup only hits when
                        // the stored text is exactly "SAMPEOPLEREFERENCE: " + reference. The break
                        // means only the first reference-like notepad on each absence is indexed.
                        if (n.Content.StartsWith("SAMPEOPLEREFERENCE"))
                        {
                            // When two absences carry identical reference content, the first
                            // one is kept.
                            if (!abseceDict.ContainsKey(n.Content))
                            {
                                abseceDict.Add(n.Content, a);
                            }
                            break;
                        }
                    }
                }
            }


            // Loop through all the absences, creating or updating as required.
            foreach (Contracts.Absences.Absence a in AbsenceUpdate)
            {
                SIMS.Entities.Absence abs = null;

                // Add the absence as required.
                if (!abseceDict.TryGetValue("SAMPEOPLEREFERENCE: " + a.SAMReference, out abs))
                {
                    // Absences created here are not added to abseceDict, so two entries with the
                    // same SAMReference in one list both create new absences.
                    abs = new SIMS.Entities.Absence();
                    abs.Status = EmployeeState.New;


                    // A new absence gets a fresh GUID as its external id and an id from
                    // GenerateUniqueID. The notepad below copies that id into EntityID, so the id
                    // has to be set before the notepad is built.
                    Guid g = Guid.NewGuid();
                    abs.ExternalIdAttribute.Value = g.ToString();
                    abs.AbsenceIdAttribute.Value = emp.Employee.Absences.GenerateUniqueID();
                    emp.Employee.Absences.Add(abs);



                    // Store the SAM refernce
                    // SAM will return it in a "SIMS_IDENTIFIER:1" in Notepads
                    SIMS.Entities.Notepad n = new SIMS.Entities.Notepad();
                    n.State = EmployeeState.New;
                    // This is the text that Update's dictionary and Remove compare against, so a
                    // later Save or Delete with this reference finds this absence.
                    n.Content = "SAMPEOPLEREFERENCE: " + a.SAMReference;
                    n.EntityID = abs.AbsenceIdAttribute.Value;
                    abs.Notepads.Add(n);
                    

                }
                else
                {
                    // Existing absences are flagged Edit. Any field whose incoming value is null
                    // or has no lookup match keeps its stored value.
                    abs.Status = EmployeeState.Edit;
                }


                // SIMSFIELD: Absence.07 - Illness Category
                bool found = false;
                // If both the description and the code are empty, the search is skipped and found
                // stays false.
                if (!string.IsNullOrEmpty(a.IllnessCategory) || !string.IsNullOrEmpty(a.IllnessCategoryCode))
                {
                    foreach (SIMS.Entities.IllnessCategory i in SIMS.Entities.EmployeeCache.GetIllnessCategorys())
                    {
                        // Either the description or the code may match, case-insensitively, and
                        // the first cache entry that matches wins, e.g. "flu" matches a cached
                        // description "Flu".
                        if ((a.IllnessCategory != null && i.Description.ToLower() == a.IllnessCategory.ToLower()) || 
                            (a.IllnessCategoryCode != null && i.Code.ToLower() == a.IllnessCategoryCode.ToLower()))
                        {
                            abs.IllnessCategory = i;
                            found = true;
                            break;
                        }
                    }
                }
                // A miss goes to SuccessFactory rather than ErrorFactory, so an unknown illness
                // category is not reported as a failure. The message shows both inputs, with
                // "null" standing in for a blank one.
                if (!found)
                {
                    // NO ABSENCE CATEGORY TYPE MATCHING
                    // this is not mandatory so if it fails we dont need to fail it.

                    string desc = "";
                    if (!string.IsNullOrEmpty(a.IllnessCategory))
                    {
                        desc = a.IllnessCategory + " \\ ";
                    }
                    else
                    {
                        desc = "null \\ ";
                    }

                    if (!string.IsNullOrEmpty(a.IllnessCategoryCode))
                    {
                        desc += a.IllnessCategoryCode;
                    }
                    else
                    {
                        desc += " null ";
                    }

                    CommonCore2.SuccessFactory.Add("Searching for Illness Category: " + desc + " but failed to find it - probably needs added in SIMS or modified in SAMpeople Lookups.");
                }





                // SIMSFIELD: Absence.05 - Start Date
                if (a.StartDate.HasValue)
                {
                    // Start date, end date, hours and days are each copied only when the nullable
                    // has a value. A null keeps the stored value of an edited absence.
                    abs.StartDateAttribute.Value = a.StartDate.Value;
                }

                // SIMSFIELD: Absence.06 - End Date
                if (a.EndDate.HasValue)
                {
                    abs.EndDateAttribute.Value = a.EndDate.Value;
                }


                // SIMSFIELD: Absence.09 - Number Of Hours
                if (a.Hours.HasValue)
                {
                    abs.NumberOfHoursAttribute.Value = a.Hours.Value;
                }

                // SIMSFIELD: Absence.10 - Number of Days
                if (a.Days.HasValue)
                {
                    abs.NumberOfDaysAttribute.Value = a.Days.Value;
                }





                // SIMSFIELD: Absence.08 - Absence Pay Rate
                found = false;
                // Pay rate matches on description only, case-insensitively. A blank or unknown pay
                // rate is logged to ErrorFactory, but the rest of the absence is still applied.
                if (!string.IsNullOrEmpty(a.PayRate))
                {
                    foreach (SIMS.Entities.AbsencePayRate p in SIMS.Entities.EmployeeCache.GetAbsencePayRates())
                    {
                        if (p.Description.ToLower() == a.PayRate.ToLower())
                        {
                            abs.AbsencePayRate = p;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    CommonCore2.ErrorFactory.Add("Searching for Absence Pay Rate: " + a.PayRate + " but failed to find it - probably needs modified in SAMpeople Lookups.");
                }



                // SIMSFIELD: Absence.04 - Absence Type
                found = false;
                if (!string.IsNullOrEmpty(a.AbsenceType) || !string.IsNullOrEmpty(a.AbsenceTypeCode))
                {
                    // This is the same EmployeeCache.AbsenceTypes list that ExportLookups
                    // publishes as "Absence Types". It matches on description or code in the same
                    // way as illness category.
                    foreach (SIMS.Entities.AbsenceType t in SIMS.Entities.EmployeeCache.AbsenceTypes)
                    {
                        if ((a.AbsenceType != null && t.Description.ToLower() == a.AbsenceType.ToLower()) || (a.AbsenceTypeCode != null && t.Code.ToLower() == a.AbsenceTypeCode.ToLower()))
                        {
                            abs.AbsenceType = t;
                            found = true;
                            break;
                        }
                    }
                }
                // A miss here is logged as an error, and an edited absence keeps whatever type it
                // already had.
                if (!found)
                {
                    // NO ABSENCE TYPE MATCHING
                    string desc = "";
                    if (!string.IsNullOrEmpty(a.AbsenceType))
                    {
                        desc = a.AbsenceType + " \\ ";
                    }
                    else
                    {
                        desc = "null \\ ";
                    }

                    if (!string.IsNullOrEmpty(a.AbsenceTypeCode))
                    {
                        desc += a.AbsenceTypeCode;
                    }
                    else
                    {
                        desc += "null";
                    }
                   
                    CommonCore2.ErrorFactory.Add("Searching for Absence Type / Code: " + desc + " but failed to find it - probably needs modified in SAMpeople Lookups or added to SIMS.");
                }





               
                // SIMSFIELD: Absence.11 - Start Time
                // SIMSFIELD: Absence.12 - End Time
                if (a.StartTime != null && a.StartTime.Length >= 5)
                {
                    // Hours come from characters 0–1 and minutes from 3–4, e.g. "14:05" gives 14
                    // hours 5 minutes. Hours must be two digits: "9:30:00" passes the length
                    // check, but int.Parse throws on "9:" and the exception leaves Update.
                    abs.StartTimeAttribute.Value = new TimeSpan(0, int.Parse(a.StartTime.Substring(0, 2)), int.Parse(a.StartTime.Substring(3, 2)), 0, 0);
                }
                // Both times are read from "HH:mm" or longer, e.g. "09:30", or "09:30:00" from
                // Export, as 9 hours 30 minutes. A null or shorter value leaves the time unset.
                if (a.EndTime != null && a.EndTime.Length >= 5)
                {
                    abs.EndTimeAttribute.Value = new TimeSpan(0, int.Parse(a.EndTime.Substring(0, 2)), int.Parse(a.EndTime.Substring(3, 2)), 0, 0);
                }
               


            }




        }





        /// <summary>
        /// For each deletion request, it resolves the NI number to a person, marks the absences
        /// carrying that SAM reference, then validates and saves. Every outcome is logged, and a
        /// failure for one employee does not stop the rest.
        /// </summary>
        public static void Delete(List<AbsenceDeletions> _employeeAbsences, string Server, string Database, string User, string Password)
        {
            // Setup incase its not setup.
            if (!NewSIMSStaff.isSet)
            {
                // The connection arguments are used only on first setup. Once isSet is true, later
                // calls ignore the Server, Database, User and Password passed in.
                NewSIMSStaff.SetUp(Server, Database, User, Password);
                NewSIMSStaff.Load();
            }

            // Allows at most one staff reload per call. The first unknown NI number triggers
            // ReLoad, and any later unknown numbers are reported as not found.
            bool reload = false;




            // One EditEmployee serves the whole list, because Remove reloads it for each person
            // before use.
            EditEmployee ee = new EditEmployee();

            foreach (AbsenceDeletions e in _employeeAbsences)
            {
                if (!string.IsNullOrEmpty(e.NINumber))
                {
                    // Here only the case is normalised; Save also strips hyphens.
                    e.NINumber = e.NINumber.ToUpper();


                    // Pull back the person ID
                    int personID = NewSIMSStaff.GetPersonID(e.NINumber);
                    // A person ID of zero or less is treated as not found.
                    if (personID <= 0 && !reload)
                    {
                        reload = true;
                        NewSIMSStaff.ReLoad();
                        personID = NewSIMSStaff.GetPersonID(e.NINumber);
                    }



                    // Process the employee.
                    if (personID > 0)
                    {
                        

                        // If no absence matched the reference, nothing is marked. A failed save
                        // whose first error is the no-changes message then logs nothing.
                        Remove(ee, personID, e.SAMReference);




                        try
                        {
                            // Validate the employee before saving.
                            bool employeeValid = (ee.Employee as SIMS.Entities.PersonSummary).Valid();


                            if (employeeValid)
                            {

                                // A false return means the save failed, and the reasons are read
                                // from ValidationErrors afterwards.
                                bool status = ee.Save(DateTime.Now);


                                if (status == false)
                                {
                                    // The first error decides what is logged. If it is the
                                    // no-changes message, the loop stops and nothing is logged.
                                    // Otherwise one header naming the NI number is written,
                                    // followed by every error message, the first included.
                                    bool first = true;
                                    foreach (ValidationError error in ee.Employee.ValidationErrors)
                                    {
                                        if (first)
                                        {
                                            first = false;

                                            // SAMpeople doesnt want Absence "no changes to save" on its log so killing that here.
                                            // Yes I know that literal string is bad but its the best alternative right now.
                                            if (error.Message == "There are no changes to save.")
                                            {
                                                break;
                                            }

                                            CommonCore2.ErrorFactory.Add("Faled to save absences for: " + e.NINumber);
                                        }
                                        CommonCore2.ErrorFactory.Add("Error: " + error.Message);

                                    }
                                }
                            }
                            else
                            {
                                CommonCore2.ErrorFactory.Add("Faled to save absences for: " + e.NINumber);
                                foreach (ValidationError error in ee.Employee.ValidationErrors)
                                {
                                    CommonCore2.ErrorFactory.Add("Error: " + error.Message);
                                }
                            }




                        }
                        catch (Exception exce)
                        {
                            // Delete logs only the exception message here; Save logs any
                            // validation errors in its place.
                            CommonCore2.ErrorFactory.Add("Error: " + exce.Message);
                        }
                    }
                    else
                    {
                        CommonCore2.ErrorFactory.Add("Error: Requested absences for a national insurance number that is not in SIMS" + e.NINumber);
                    }
                }
                else
                {
                    CommonCore2.ErrorFactory.Add("Error: Requested absences for a blank national insurance number");
                }
            }

        } // End Delete




        /// <summary>
        /// For each employee, it normalises the NI number, finds the person, applies the changes
        /// through Update, then validates and saves. Employees are handled one at a time and
        /// failures are logged. The setup, single-reload and shared EditEmployee rules are the same
        /// as in Delete.
        /// </summary>
        public static void Save(List<EmployeesWithAbsences> _employeeAbsences, string Server, string Database, string User, string Password)
        {
            // Setup incase its not setup.
            if (!NewSIMSStaff.isSet)
            {
                NewSIMSStaff.SetUp(Server, Database, User, Password);
                NewSIMSStaff.Load();
            }

            bool reload = false;
            

            EditEmployee ee = new EditEmployee();
            
            foreach (EmployeesWithAbsences e in _employeeAbsences)
            {
                if (!string.IsNullOrEmpty(e.NINumber))
                {
                    // Hyphens are removed and the result is upper-cased, e.g. "ab-12-34-56-c"
                    // becomes "AB123456C". The normalised value is written back to e, so later log
                    // messages show it.
                    string baseNINo = e.NINumber;
                    if (baseNINo.Contains("-"))
                    {
                        baseNINo = baseNINo.Replace("-", "");
                        e.NINumber = baseNINo;
                    }
                    
                    e.NINumber = e.NINumber.ToUpper();


                    // Pull back the person ID
                    int personID = NewSIMSStaff.GetPersonID(e.NINumber);
                    if (personID <= 0 && !reload)
                    {
                        reload = true;
                        NewSIMSStaff.ReLoad();
                        personID = NewSIMSStaff.GetPersonID(e.NINumber);
                    }



                    // Process the employee.
                    if (personID > 0)
                    {
                        // Lookup misses for pay rate, type or category are only logged.
                        Update(ee, personID, e.Absences);



                        // Update is called before this try, so an exception raised inside Update
                        // is not caught here.
                        try
                        {
                            // Validate the employee before saving.
                            bool employeeValid = (ee.Employee as SIMS.Entities.PersonSummary).Valid();


                            if (employeeValid)
                            {

                                bool status = ee.Save(DateTime.Now);


                                if (status == false)
                                {
                                    bool first = true;
                                    foreach (ValidationError error in ee.Employee.ValidationErrors)
                                    {
                                        if (first)
                                        {
                                            first = false;

                                            // SAMpeople doesnt want Absence "no changes to save" on its log so killing that here.
                                            // Yes I know that literal string is bad but its the best alternative right now.
                                            if (error.Message == "There are no changes to save.")
                                            {
                                                break;
                                            }

                                            CommonCore2.ErrorFactory.Add("Faled to save absences for: " + e.NINumber);
                                        }
                                        CommonCore2.ErrorFactory.Add("Error: " + error.Message);

                                    }
                                }
                            }
                            else
                            {
                                CommonCore2.ErrorFactory.Add("Faled to save absences for: " + e.NINumber);
                                foreach (ValidationError error in ee.Employee.ValidationErrors)
                                {
                                    CommonCore2.ErrorFactory.Add("Error: " + error.Message);
                                }
                            }




                        }
                        catch (Exception exce)
                        {
                            // On an exception, any validation errors gathered so far are logged
                            // instead; the exception message is used only when there are none.
                            if (ee.Employee.ValidationErrors.Count > 0)
                            {
                                foreach (ValidationError error in ee.Employee.ValidationErrors)
                                {
                                    CommonCore2.ErrorFactory.Add("Error: " + error.Message);
                                }
                            }
                            else
                            {
                                CommonCore2.ErrorFactory.Add("Error: " + exce.Message);
                            }
                        }
                    }
                    else
                    {
                        CommonCore2.ErrorFactory.Add("Error: Requested absences for a national insurance number that is not in SIMS (With or without hypens)" + e.NINumber);
                    }
                }
                else
                {
                    CommonCore2.ErrorFactory.Add("Error: Requested absences for a blank national insurance number");
                }
            }

        } // End Save




        /// <summary>
        /// Lists every employee, loads each in full and keeps absences that start on or after
        /// _StartDate, end on or before _EndDate and whose type description is not in ExcludeTypes.
        /// Employees with an empty NI number, or with no absence that passes, are left out of the
        /// JSON.
        /// </summary>
        public static string Export(DateTime _StartDate, DateTime _EndDate, List<string> ExcludeTypes)
        {
            SIMS.Processes.EmployeeCache.Populate();
            BrowseEmployee be = new BrowseEmployee();
            be.Load(EmployeeFilter.Name, "%", "%", "%", "%", "%", false, DateTime.Now);
            



            List<EmployeesWithAbsences> _employeesWithAbsences = new List<EmployeesWithAbsences>();
            foreach (SIMS.Entities.EmployeeSummary e in be.Employees)
            {
                EditEmployee ee = new EditEmployee();
                ee.Load(e.ID, DateTime.Now);




                // e.PersonID is not the PersonsID we want. its actually the employee ID.
                string payrollNumber = ee.Employee.EmployeePayrollNumber;
                string NINumber = ee.Employee.NINumber;

                // Only an empty string is filtered out. The number is upper-cased to match the
                // case that Save and Delete look up by.
                if (NINumber != "")
                    
                {
                    
                    EmployeesWithAbsences eea = new EmployeesWithAbsences();
                    eea.NINumber = NINumber.ToUpper();
                    eea.PayrollNumber = payrollNumber;
                    eea.PersonID = e.PersonID;


                    // Query the people interface.
                    foreach (SIMS.Entities.Absence a in ee.Employee.Absences.Value)
                    {
                        Contracts.Absences.Absence ae = new Contracts.Absences.Absence();
                        // The checks run in order: start date, type, then end date. An absence
                        // with no type passes the type check unless ExcludeTypes contains null,
                        // and the object created above is dropped if any check fails.
                        if (a.StartDate >= _StartDate)
                        {
                            if (!ExcludeTypes.Contains(a.AbsenceType?.Description))
                            {
                                if (a.EndDate <= _EndDate)
                                {

                                    // Only the date part of start and end is kept; the times are
                                    // exported separately.
                                    ae.StartDate = a.StartDateAttribute.Value.Date;
                                    ae.EndDate = a.EndDateAttribute.Value.Date;
                                                                        
                                    ae.StartTime = a.StartTime.ToString();
                                    ae.EndTime = a.EndTime.ToString();

                                    ae.Days = a.NumberOfDaysAttribute.Value;
                                    ae.Hours = a.NumberOfHoursAttribute.Value;

                                    // Pay rate and illness category are exported by description
                                    // only, while absence type also carries its code. The lookups
                                    // in Update accept descriptions, so these values can be fed
                                    // back into Save.
                                    ae.PayRate = null;
                                    if (a.AbsencePayRate != null)
                                    {
                                        ae.PayRate = a.AbsencePayRate.Description;
                                    }

                                    ae.IllnessCategory = null;
                                    if (a.IllnessCategory != null)
                                    {
                                        ae.IllnessCategory = a.IllnessCategory.Description;
                                    }

                                    ae.AbsenceType = null;
                                    if (a.AbsenceType != null)
                                    {
                                        ae.AbsenceType = a.AbsenceType.Description;
                                        ae.AbsenceTypeCode = a.AbsenceType.Code;
                                    }



                                    // Absences stays null until the first absence passes the
                                    // filters, and that is how employees with none are dropped
                                    // below.
                                    if (eea.Absences == null)
                                    {
                                        eea.Absences = new List<Contracts.Absences.Absence>();
                                    }
                                    eea.Absences.Add(ae);
                                }
                            }
                        }
                    }

                    if (eea.Absences != null)
                    {
                        _employeesWithAbsences.Add(eea);
                    }

                }

            } // End loop through e's



            // serialise and return.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(_employeesWithAbsences);
            return json;
            
        } // End Export

    } // End Class
    
    
    
} // End Namespace
