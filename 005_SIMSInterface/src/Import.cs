/*
 * Reconciles an HR staff XML document against the staff held in SIMS and writes the differences
 * back. Run loads the HR employees and then reads every SIMS staff record through
 * PartnerAPIForStaff. Each SIMS record is indexed in one of three dictionaries: by payroll number,
 * otherwise by NI number, otherwise by its Fuzzy key. CompareStaff sorts each HR member into the
 * new, changed, leaving or unchanged lists. Only if something was new or changed does Run post the
 * new staff and call Update on the changed and leaving ones. The lists and dictionaries belong to
 * the instance and are filled but never cleared.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using System.Xml.Serialization;
using System.Xml.Linq;

using ThirdPartyCommands;

using CommonCore2;

namespace SIMSInterface
{
    public class Import
    {
        /// <summary>
        /// Set when any HR member is new or differs from its SIMS record, and Run writes nothing to
        /// SIMS unless it is true.
        /// </summary>
        private bool ChangesToReport = false;

        private string Server = "";
        private string Database = "";

        private const string Unchanged = "Unchanged";
        private const string Changed = "Changed";
        private const string Joiners = "Joiners";
        private const string Leavers = "Leavers";
        private const string OldLeavers = "OldLeavers";
        private const string Rejected = "Rejected";

        private string User = "";
        private string Password = "";

        /// <summary>
        /// A SIMS record sits in only one of these three maps, chosen by its first non-empty key,
        /// so matching must try them in the same order.
        /// </summary>
        private Dictionary<string, Staff> SIMSStaffByPayroll = new Dictionary<string, Staff>();
        private Dictionary<string, Staff> SIMSStaffByNI = new Dictionary<string, Staff>();
        private Dictionary<string, Staff> SIMSStaffByFuzz = new Dictionary<string, Staff>();
        private List<Staff> HRStaff = new List<Staff>();

        /// <summary>
        /// The changed, new and leaving lists hold HR-side Staff objects, and Run sends those
        /// objects to SIMS.
        /// </summary>
        private List<Staff> StaffToUpdateInSIMS = new List<Staff>();
        private List<Staff> NewStaffInSIMS = new List<Staff>();

        private List<Staff> StaffLeavingSIMS = new List<Staff>();
        private List<Staff> StaffLeavingSIMSNotSentByHR = new List<Staff>();

        /// <summary>
        /// Unchanged members are collected here but are not written back.
        /// </summary>
        private List<Staff> StaffUnchangedInSIMS = new List<Staff>();

        /// <summary>
        /// XPath to the employee elements in the document returned by
        /// PartnerAPIForStaff.GetAllStaff.
        /// </summary>
        private const string NewStaffLocation = @"EmployeesDetails/Employees/Employee";

        /// <summary>
        /// Hands the same connection details to Staff.StaffSet, which is static, before any Staff
        /// object is loaded or saved.
        /// </summary>
        public Import(string server, string database, string user, string password)
        {
            Server = server;
            Database = database;
            User = user;
            Password = password;

            Staff.StaffSet(Server, Database, User, Password);
        }

        private void StaffBasicLoad(XmlDocument hrstaffload)
        {
            // The HR document is expected to have an ArrayOfEmployee root with one Employee
            // element per person.
            string location = @"ArrayOfEmployee/Employee";
            foreach (XmlNode node in hrstaffload.SelectNodes(location))
            {
                Staff member = new Staff();
                member.Load(node);
                HRStaff.Add(member);
            }
        }

        private void LoadSIMSStaff()
        {
            DateTime asAtDate = DateTime.Now;

            string location;

            XmlDocument simsstaffload = new XmlDocument();
            PartnerAPIForStaff api = new PartnerAPIForStaff(Server, Database, User, Password);
            simsstaffload = api.GetAllStaff();

            location = NewStaffLocation;
            foreach (XmlNode node in simsstaffload.SelectNodes(location))
            {
                Staff member = new Staff();
                member.Load(node);
                // Dictionary.Add throws on a duplicate key, so two SIMS records with the same
                // payroll number, NI number or Fuzzy key end Run in its catch before any
                // comparison.
                if (!string.IsNullOrEmpty(member.PayrollNumber))
                {
                    SIMSStaffByPayroll.Add(member.PayrollNumber, member);
                }
                else if (!string.IsNullOrEmpty(member.NINumber))
                {
                    SIMSStaffByNI.Add(member.NINumber, member);
                }
                else
                {
                    SIMSStaffByFuzz.Add(member.Fuzzy, member);

                }
            }
        }

        /// <summary>
        /// Payroll is matched first, NI only when payroll finds nothing, and the name match only
        /// when neither finds anything. A matched SIMS record is removed so it cannot be matched
        /// twice.
        /// </summary>
        private void CompareStaff()
        {
            Staff SIMSStaffMember;

            foreach (Staff member in HRStaff)
            {
                SIMSStaffMember = null;
                // A payroll number of "" passes the null check but never matches, because SIMS
                // records with empty payroll numbers are not indexed by payroll.
                if ((member.PayrollNumber != null) && (SIMSStaffByPayroll.ContainsKey(member.PayrollNumber)))
                {
                    SIMSStaffMember = SIMSStaffByPayroll[member.PayrollNumber];
                    SIMSStaffByPayroll.Remove(member.PayrollNumber);

                    // The SIMS PersonID is copied only when HR sent none, so an id supplied by HR
                    // is kept.
                    if (string.IsNullOrEmpty(member.PersonID))
                    {
                        member.PersonID = SIMSStaffMember.PersonID;
                    }

                }
                else if ((member.NINumber != null) && (SIMSStaffByNI.ContainsKey(member.NINumber)))
                {
                    SIMSStaffMember = SIMSStaffByNI[member.NINumber];
                    if (string.IsNullOrEmpty(member.PersonID))
                    {
                        member.PersonID = SIMSStaffMember.PersonID;
                    }
                    SIMSStaffByNI.Remove(member.NINumber);
                }
                else if (SIMSStaffByFuzz.ContainsKey(member.Fuzzy))
                {
                    SIMSStaffMember = SIMSStaffByFuzz[member.Fuzzy];
                    if (string.IsNullOrEmpty(member.PersonID))
                    {
                        member.PersonID = SIMSStaffMember.PersonID;
                    }
                    SIMSStaffByFuzz.Remove(member.Fuzzy);

                }


                // An HR member with no SIMS match by any key is treated as a new staff member.
                if (SIMSStaffMember == null)
                {
                    ChangesToReport = true;
                    NewStaffInSIMS.Add(member);

                }
                else
                {
                    // Compare returning true means the records differ, and the SIMS copy is kept
                    // in OldValues for the later Update.
                    if (member.Compare(SIMSStaffMember))
                    {
                        ChangesToReport = true;

                        // Leaver decides whether a differing member goes to the leaving list or
                        // the update list, although Run calls Update for both.
                        if (member.Leaver)
                        {
                            member.OldValues = SIMSStaffMember;
                            StaffLeavingSIMS.Add(member);
                        }
                        else
                        {
                            member.OldValues = SIMSStaffMember;
                            StaffToUpdateInSIMS.Add(member);
                        }
                    }
                    else
                    {
                        StaffUnchangedInSIMS.Add(member);
                    }
                }
            }
        }



        /// <summary>
        /// Uses the same matching order and classification as CompareStaff, with the Compare test
        /// written the other way round.
        /// </summary>
        private void SAMCompareStaff()
        {
            Staff SIMSStaffMember;

            foreach (Staff member in HRStaff)
            {
                SIMSStaffMember = null;
                if ((member.PayrollNumber != null) && (SIMSStaffByPayroll.ContainsKey(member.PayrollNumber)))
                {
                    SIMSStaffMember = SIMSStaffByPayroll[member.PayrollNumber];
                    SIMSStaffByPayroll.Remove(member.PayrollNumber);
                    if (string.IsNullOrEmpty(member.PersonID))
                    {
                        member.PersonID = SIMSStaffMember.PersonID;
                    }
                }
                else if ((member.NINumber != null) && (SIMSStaffByNI.ContainsKey(member.NINumber)))
                {
                    SIMSStaffMember = SIMSStaffByNI[member.NINumber];
                    if (string.IsNullOrEmpty(member.PersonID))
                    {
                        member.PersonID = SIMSStaffMember.PersonID;
                    }
                    SIMSStaffByNI.Remove(member.NINumber);
                }
                else if (SIMSStaffByFuzz.ContainsKey(member.Fuzzy))
                {
                    SIMSStaffMember = SIMSStaffByFuzz[member.Fuzzy];
                    if (string.IsNullOrEmpty(member.PersonID))
                    {
                        member.PersonID = SIMSStaffMember.PersonID;
                    }
                    SIMSStaffByFuzz.Remove(member.Fuzzy);
                }

                if (SIMSStaffMember == null)
                {
                    ChangesToReport = true;
                    NewStaffInSIMS.Add(member);

                }
                else
                {
                    if (!member.Compare(SIMSStaffMember))
                    {
                        StaffUnchangedInSIMS.Add(member);
                    }
                    else
                    {
                        {
                            ChangesToReport = true;

                            if (member.Leaver)
                            {
                                member.OldValues = SIMSStaffMember;
                                StaffLeavingSIMS.Add(member);
                            }
                            else
                            {
                                member.OldValues = SIMSStaffMember;
                                StaffToUpdateInSIMS.Add(member);
                            }
                        }

                    }
                }
            }

        }

        private void MakeOrphansLeavers(Dictionary<string, Staff> d)
        {
            d.Clear();
        }

        /// <summary>
        /// The order matters: HR staff must be loaded before SIMS staff, and both before
        /// CompareStaff, because the comparison consumes the SIMS dictionaries as it matches.
        /// </summary>
        public void Run(XmlDocument _Staff)
        {

            try
            {
                StaffBasicLoad(_Staff);
                LoadSIMSStaff();

                SuccessFactory.Add("Comparing staff");
                CompareStaff();
                SuccessFactory.Add("Comparing staff complete");

                // Writes happen in this order: new staff first, then updates, then leavers. An
                // exception stops the remaining writes, but records already posted stay posted.
                if (ChangesToReport)
                {
                    foreach (Staff m in NewStaffInSIMS)
                    {
                        m.PostNew();
                    }
                    foreach (Staff m in StaffToUpdateInSIMS)
                    {
                        m.Update();
                    }
                    foreach (Staff m in StaffLeavingSIMS)
                    {
                        m.Update();
                    }
                }
                else
                {
                    SuccessFactory.Add("Compare Complete. No changes indentified.");
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                ErrorFactory.Add(ex.Message);
            }
        }
    }
}
