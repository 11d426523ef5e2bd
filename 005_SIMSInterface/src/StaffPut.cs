/*
 * Applies a posted JSON batch of staff records to the staff store, then acknowledges the batch. go
 * deserializes the batch and calls LoadSIMSStaff to index current staff by upper-cased NINumber.
 * It then routes each posted employee. A match takes the stored PersonID and is saved as XML
 * through PartnerAPIForStaff; anything else goes to Add, which builds a new SIMS.Entities.Employee
 * field by field and saves it. Per-record problems are logged to ErrorFactory, some also to the
 * public Errors list, and the loop carries on. The acknowledgement carries the batch's LogBatchId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Contracts;
using CommonCore2;
using AlbeDex;
using Newtonsoft.Json;
using Contracts.Staff.Qualifications;
using SIMSReportingEngine;
using Contracts.SWC;
using Contracts.Staff;

namespace SIMSInterface
{
	public class StaffPut
	{
		private Contracts.StaffBasic.Employees SAMemployees;
		private string Server = "";
		private string Database = "";
		private string User = "";
		private string Password = "";
		/// <summary>
		/// Current staff keyed by upper-cased NINumber, filled by LoadSIMSStaff; go calls that
		/// before matching any posted record.
		/// </summary>
		private Dictionary<string, Contracts.StaffBasic.Employee> SIMSEmployees = new Dictionary<string, Contracts.StaffBasic.Employee>();
		public List<string> Errors = new List<string>();

		public StaffPut(string server, string database, string user, string password)
		{
			Server = server; Database = database; Password = password; User = user;
		}

		public void go(string JSOnPost, string Bearer)
		{
			SAMemployees = JsonConvert.DeserializeObject<Contracts.StaffBasic.Employees>(JSOnPost);
			LoadSIMSStaff();
			int ExistingRecordsCount = 0;
			foreach (Contracts.StaffBasic.Employee ThisEmployee in SAMemployees.EmployeeList)
			{
				// Both sides are upper-cased so the dictionary lookup ignores case, and spaces
				// are dropped. A posted record with no NI number goes to Add, which reports it.
				ThisEmployee.NINumber = ThisEmployee.NINumber?.ToUpper().Replace(" ", "");
				if (ThisEmployee.NINumber != null && SIMSEmployees.ContainsKey(ThisEmployee.NINumber))
				{
					// The posted record takes the stored PersonID before it is serialized, so the
					// XML sent to SaveStaff carries that ID.
					ThisEmployee.PersonID = SIMSEmployees[ThisEmployee.NINumber].PersonID;
					if(!ReferenceEquals(SIMSEmployees[ThisEmployee.NINumber], ThisEmployee))
					{
						if (!ThisEmployee.IsValid())
						{
							// An invalid update is logged only to ErrorFactory, not to Errors, and
							// nothing is saved for it.
							ErrorFactory.Add("Request to update " + ThisEmployee.NINumber + " which was not a valid staff record");
						}
						else
						{
							try
							{
								PartnerAPIForStaff SPAPIS = new PartnerAPIForStaff(Server, Database, User, Password);
								string Xml = ThisEmployee.ToXML();
								// SaveStaff receives the record wrapped in an Employees element:
								// "<Employee>...</Employee>" becomes
								// "<Employees><Employee>...</Employee></Employees>". Replace
								// matches only the exact bare tag, and every occurrence of it.
								Xml = Xml.Replace("<Employee>", "<Employees><Employee>");
								Xml = Xml.Replace("</Employee>", "</Employee></Employees>");
								SPAPIS.SaveStaff(Xml);
							}
							catch (Exception E)
							{
								Errors.Add("Failed to save: " + ThisEmployee.NINumber);
								ErrorFactory.Add("Failed to save: " + ThisEmployee.NINumber);
								ErrorFactory.Add(E.ToString());
							}
						}
					}
					else
					{
						ExistingRecordsCount++;
					}
				}
				else
				{
					Add(ThisEmployee);
				}
			}

			// Sent once the loop ends. A save failure caught above does not stop it, and neither
			// does any failure inside Add.
			Contracts.AckModel TheAckModel = new Contracts.AckModel(SAMemployees.LogBatchId);
			AlbeDex.BaseExport AckExport = new AlbeDex.AckModel(Bearer);
			AckExport.export(TheAckModel.ToString());
		}

		/// <summary>
		/// Validity is checked first, so an invalid record is logged and returns before any entity
		/// is created.
		/// </summary>
		private void Add(Contracts.StaffBasic.Employee ToAdd)
		{
			try
			{
				if (!ToAdd.IsValid())
				{
					ErrorFactory.Add("Attempt to add failed for invalid record for: " + ToAdd.Title + " " + ToAdd.Surname);
					return;
				}

				SIMS.Processes.EditEmployee TheEditEmployee = new SIMS.Processes.EditEmployee();
				SIMS.Entities.Employee Employee = new SIMS.Entities.Employee();
				SIMS.Entities.EmploymentHistory EmploymentHistory = new SIMS.Entities.EmploymentHistory();
				TheEditEmployee.CreateEmployee(Employee);
				// The EmploymentHistory is added to the employee's collection here, and the
				// service and employment dates below are written to that same object.
				TheEditEmployee.Employee.EmploymentHistorys.Add(EmploymentHistory);

				TheEditEmployee.Employee.EmployeePayrollNoAttribute.Value = ToAdd.PayrollNumber;
				TheEditEmployee.Employee.Forename = ToAdd.FirstName;
				Employee.LegalSurname = ToAdd.Surname;
				TheEditEmployee.Employee.ChosenName = ToAdd.PreferredFirstName;
				if (!string.IsNullOrEmpty(ToAdd.Title))
				{
					Employee.TitleAttribute.Value = SIMS.Entities.LookupCache.Titles.ItemByDescription(ToAdd.Title);
				}
				if (!string.IsNullOrEmpty(ToAdd.MiddleName))
				{
					Employee.MiddleName = ToAdd.MiddleName;
				}
				// A null DateOfBirth makes this cast throw, and the general catch then reports it
				// as a failed add; EmploymentStartDate below behaves the same way.
				TheEditEmployee.Employee.DateOfBirthAttribute.Value = (DateTime)ToAdd.DateOfBirth;
				if (!string.IsNullOrEmpty(ToAdd.Gender))
				{
					Employee.GenderAttribute.Value = SIMS.Entities.LookupCache.Genders.ItemByDescription(ToAdd.Gender);
				}

				if (!string.IsNullOrEmpty(ToAdd.NINumber))
				{
					ToAdd.NINumber = ToAdd.NINumber.ToUpper();
					// A value that already has a hyphen is kept as is. Otherwise the first nine
					// characters are split 2-2-2-2-1, e.g. "AB123456C" becomes "AB-12-34-56-C",
					// and anything past nine is dropped. A shorter value makes Substring throw,
					// which the general catch reports.
					if (ToAdd.NINumber.Contains("-"))
					{
						TheEditEmployee.Employee.NINumberAttribute.Value = ToAdd.NINumber;
					}
					else
					{
						string NI = ToAdd.NINumber.Substring(0, 2) + "-" + ToAdd.NINumber.Substring(2, 2) + "-" + ToAdd.NINumber.Substring(4, 2) + "-" + ToAdd.NINumber.Substring(6, 2) + "-" + ToAdd.NINumber.Substring(8, 1);
						TheEditEmployee.Employee.NINumberAttribute.Value = NI.ToUpper();
					}
				}

				if (ToAdd.ContinuousServiceStart != null)
				{
					// One ContinuousServiceStart feeds three fields: the employee's local
					// authority start and the history's LA start and continuous service start.
					TheEditEmployee.Employee.LocalAuthorityStartDateAttribute.Value = (DateTime)ToAdd.ContinuousServiceStart;
					EmploymentHistory.LAStartAttribute.Value = (DateTime)ToAdd.ContinuousServiceStart;
					EmploymentHistory.ContinuousServiceStartAttribute.Value = (DateTime)ToAdd.ContinuousServiceStart;
				}
				TheEditEmployee.Employee.DateOfAppointmentAttribute.Value = (DateTime)ToAdd.EmploymentStartDate;
				EmploymentHistory.EmploymentStartAttribute.Value = (DateTime)ToAdd.EmploymentStartDate;
				if (ToAdd.EmploymentEndDate != null)
				{
					EmploymentHistory.DOLAttribute.Value = (DateTime)ToAdd.EmploymentEndDate;
				}

				if (!string.IsNullOrEmpty(ToAdd.WorkEmail))
				{
					SIMS.Entities.EMail PrimaryEmail = new SIMS.Entities.EMail();
					PrimaryEmail = new SIMS.Entities.EMail();
					PrimaryEmail.AddressAttribute.Value = ToAdd.WorkEmail;
					PrimaryEmail.LocationAttribute.Value = SIMS.Entities.PersonCache.EmailLocations.ItemByDescription("Work");
					PrimaryEmail.SetPrimary();
					TheEditEmployee.Employee.EMails.Add(PrimaryEmail);
				}

				if (!string.IsNullOrEmpty(ToAdd.WorkTel))
				{
					SIMS.Entities.Telephone PrimaryTelephone = new SIMS.Entities.Telephone();
					PrimaryTelephone = new SIMS.Entities.Telephone();
					PrimaryTelephone.NumberAttribute.Value = ToAdd.WorkTel;
					PrimaryTelephone.DeviceAttribute.Value = SIMS.Entities.PersonCache.TelephoneDevices.ItemByDescription("Telephone");
					PrimaryTelephone.LocationAttribute.Value = SIMS.Entities.PersonCache.TelephoneLocations.ItemByDescription("Work");
					PrimaryTelephone.SetPrimary();
					TheEditEmployee.Employee.Telephones.Add(PrimaryTelephone);
				}
				// An empty value or "No" means non-teaching: the teacher role bit is cleared with
				// AND-NOT and the category is emptied. Any other value, including "no", sets the
				// bit with OR and the "Qualified Teacher" category.
				if (string.IsNullOrEmpty(ToAdd.TeachingStaff) || (ToAdd.TeachingStaff == "No"))
				{
					TheEditEmployee.Employee.TeacherAttribute.Value = false;
					TheEditEmployee.Employee.TeacherCategoryAttribute.Value = null;
					TheEditEmployee.Employee.RoleAttribute.Value &= ~SIMS.Entities.LookupCache.Roles[SIMS.Entities.Role.TeacherCode].RoleBit;
				}
				else
				{
					TheEditEmployee.Employee.RoleAttribute.Value |= SIMS.Entities.LookupCache.Roles[SIMS.Entities.Role.TeacherCode].RoleBit;
					TheEditEmployee.Employee.TeacherAttribute.Value = true;
					TheEditEmployee.Employee.TeacherCategoryAttribute.Value = SIMS.Entities.LookupCache.TeacherCategories.ItemByDescription("Qualified Teacher");
				}

				if (!string.IsNullOrEmpty(ToAdd.QTS))
				{
					TheEditEmployee.Employee.TeacherStatusAttribute.Value = SIMS.Entities.EmployeeCache.TeacherStatuss.ItemByDescription(ToAdd.QTS);
				}

				if (!string.IsNullOrEmpty(ToAdd.QTSRoute))
				{
					TheEditEmployee.Employee.QTSRoutesAttribute.Value = SIMS.Entities.EmployeeCache.QtsRoutes.ItemByDescription(ToAdd.QTSRoute);
				}

				if (!string.IsNullOrEmpty(ToAdd.TeacherRefNo))
				{
					TheEditEmployee.Employee.TeacherNumberAttribute.Value = ToAdd.TeacherRefNo; 
				}

				// Each flag is true only for the exact string "Yes"; anything else, including
				// null, gives false.
				TheEditEmployee.Employee.QTLSStatusAttribute.Value = ToAdd.QTLS == "Yes";
				TheEditEmployee.Employee.EYTStatusAttribute.Value = ToAdd.EYTS == "Yes";
				TheEditEmployee.Employee.HLTAStatusAttribute.Value = ToAdd.HLTA == "Yes";
				Employee.Surname = ToAdd.Surname;
				// When Save returns false, the summary line is logged first and then each of the
				// employee's validation messages.
				if (TheEditEmployee.Save(DateTime.Now))
				{
					SuccessFactory.Add("Added successfully: " + ToAdd.Title + " " + ToAdd.Surname);
				}
				else
				{
					ErrorFactory.Add("Attempt to add failed for: " + ToAdd.Title + " " + ToAdd.Surname);
					foreach (SIMS.Entities.ValidationError Error in TheEditEmployee.Employee.ValidationErrors)
					{
						ErrorFactory.Add(Error.Message);
					}
				}
			}
			catch (SIMS.Entities.DatabaseException DE)
			{
				// Database errors are caught before the general handler and go to both logs with
				// only their message.
				ErrorFactory.Add(DE.Message);
				Errors.Add(DE.Message);
			}
			catch (Exception E)
			{
				Errors.Add("Attempt to add failed for: " + ToAdd.Title + " " + ToAdd.Surname);
				ErrorFactory.Add("Attempt to add failed for: " + ToAdd.Title + " " + ToAdd.Surname);
				ErrorFactory.Add(E.Message);
			}
		}

		/// <summary>
		/// Indexes current staff by NINumber upper-cased, with spaces kept. Entries with no
		/// NINumber or no PersonID are skipped, and on a repeated NINumber the first entry read
		/// wins.
		/// </summary>
		private void LoadSIMSStaff()
		{
			DateTime StartTime = DateTime.Now;
			XmlDocument xml = new XmlDocument();
			PartnerAPIForStaff SPAPIS = new PartnerAPIForStaff(Server, Database, User, Password);
			xml = SPAPIS.GetAllStaff();

			// The reply's EmployeesDetails root is read as a list of Employees blocks, each of
			// which holds an EmployeeList.
			XmlSerializer TheDetailsDeserializer = new XmlSerializer(typeof(List<Contracts.StaffBasic.Employees>), new XmlRootAttribute("EmployeesDetails"));

			StringReader TheReader = new StringReader(xml.InnerXml);
			List<Contracts.StaffBasic.Employees> TheContentAsList = (List<Contracts.StaffBasic.Employees>)TheDetailsDeserializer.Deserialize(TheReader);
			foreach (Contracts.StaffBasic.Employees All in TheContentAsList)
			{
				foreach (Contracts.StaffBasic.Employee ThisStaff in All.EmployeeList)
				{
					if (!string.IsNullOrEmpty(ThisStaff.NINumber))
					{
						ThisStaff.NINumber = ThisStaff.NINumber.ToUpper();
						if (ThisStaff.PersonID != null)
						{
							if (!SIMSEmployees.ContainsKey(ThisStaff.NINumber))
							{
								SIMSEmployees.Add(ThisStaff.NINumber, ThisStaff);
							}
						}
					}
				}
			}
		}
	}
}
