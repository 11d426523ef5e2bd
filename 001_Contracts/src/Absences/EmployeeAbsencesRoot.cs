/*
 * Describes the JSON shape of an absence batch, mapped with Newtonsoft.Json by the JsonProperty
 * names. The root carries a batch id, a list of employees each with their absences, and a separate
 * list of deletions keyed by NI number and SAM reference; IsValid and SIMSSAMReference are the
 * only members with logic.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Contracts.Absences
{
	public class EmployeeAbsencesRoot
	{
		[JsonProperty("logBatchId")]
		public int LogBatchId { get; set; }

		[JsonProperty("employeeAbsences")]
		public List<EmployeesWithAbsences> EmployeesWithAbsences { get; set; }


		[JsonProperty("deletedAbsences")]
		public List<AbsenceDeletions> DeletedAbsences { get; set; }
	}

	public class EmployeesWithAbsences
	{
		[JsonProperty("niNumber")]
		public string NINumber;

		[JsonProperty("payrollNumber")]
		public string PayrollNumber;

		[JsonProperty("personID")]
		public int? PersonID { get; set; }

		[JsonProperty("absences")]
		public List<Absence> Absences { get; set; }
		public bool IsValid
		{
			get
			{
				// PersonID is not checked, so a record with only PersonID set is invalid; for
				// example, a null NINumber and an empty PayrollNumber give false.
				return !string.IsNullOrEmpty(NINumber) || !string.IsNullOrEmpty(PayrollNumber);
			}
		}
	}

	public class AbsenceDeletions
	{
		[JsonProperty("niNumber")]
		public string NINumber;

		[JsonProperty("samReference")]
		public string SAMReference { get; set; }
	}

	public class Absence
	{
		[JsonProperty("samReference")]
		public string SAMReference { get; set; }

		[JsonProperty("startDate")]
		public DateTime? StartDate { get; set; }

		[JsonProperty("endDate")]
		public DateTime? EndDate { get; set; }

		[JsonProperty("payRate")]
		public string PayRate { get; set; }

		[JsonProperty("absenceType")]
		public string AbsenceType { get; set; }

		[JsonProperty("absenceTypeCode")]
		public string AbsenceTypeCode { get; set; }

		[JsonProperty("illnessCategoryCode")]
		public string IllnessCategoryCode { get; set; }

		[JsonProperty("illnessCategory")]
		public string IllnessCategory { get; set; }

		[JsonProperty("days")]
		public double? Days { get; set; }

		[JsonProperty("hours")]
		public double? Hours { get; set; }

		[JsonProperty("startTime")]
		public string StartTime { get; set; }

		[JsonProperty("endTime")]
		public string EndTime { get; set; }
		public string SIMSSAMReference()
		{
			// String.Format writes a null SAMReference as an empty string, so the note is still
			// returned with nothing after the '#'.
			return String.Format("Source of entry - SAM People: # {0}: Please do not remove", SAMReference);
		}

	}
}
