/*
 * Defines the staff payload: Employees pairs a log batch ID with a list of Employee records. Each
 * Employee can render itself as XML, check its required values with IsValid and be compared field
 * by field to spot changes. Attributes give most members different JSON and XML names; for
 * example, FirstName is firstName in JSON and LegalForename in XML.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Contracts.StaffBasic
{
    [XmlRoot(ElementName = "Employees")]
    public class Employees
    {
        /// <summary>
        /// No XML attribute, so XmlSerializer writes this as a LogBatchId element; JSON uses
        /// logBatchId.
        /// </summary>
        [JsonProperty("logBatchId")]
        public int LogBatchId { get; set; }

        /// <summary>
        /// Repeated Employee elements directly under Employees in XML; an employees array in JSON.
        /// </summary>
        [JsonProperty("employees")]
        [XmlElement(ElementName = "Employee")]
        public List<Employee> EmployeeList { get; set; }
    }

    public class Employee
    {
        /// <summary>
        /// A public field, not a property. JSON binds it only under IgnorePersonID, so an incoming
        /// PersonID key leaves it null, while XML uses PersonID.
        /// </summary>
        [XmlElement(ElementName = "PersonID")]
        [JsonProperty("IgnorePersonID")]
        public int? PersonID;

        public string ToXML()
        {
            // Mapping the empty prefix to the empty namespace stops XmlSerializer adding xmlns:xsi
            // and xmlns:xsd to the root.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            // Employee has no XmlRoot, so the root element is named Employee after the class.
            XmlSerializer serializer = new XmlSerializer(typeof(Employee));
            MemoryStream memStream = new MemoryStream();
            serializer.Serialize(memStream, this, ns);

            // Read back as the UTF-8 the serializer wrote, byte order mark dropped.
            memStream.Position = 0;
            string xml = new StreamReader(memStream).ReadToEnd();
            return xml;
        }

        /// <summary>
        /// Returns false if any of the six name, gender and NI fields is null or empty, or if the
        /// employee is under 13 at EmploymentStartDate; only then does it check continuous service.
        /// Title, MaxLength and the other DataAnnotations attributes are not consulted here.
        /// </summary>
        public bool IsValid()
        {
            bool ret = true;

            // The age test is strictly greater: a start date exactly on the 13th birthday passes
            // and one a day earlier fails. An EmploymentStartDate left at DateTime.MinValue fails.
            if (string.IsNullOrEmpty(this.Surname) ||
               string.IsNullOrEmpty(this.FirstName) ||
               string.IsNullOrEmpty(this.PreferredSurname) ||
               string.IsNullOrEmpty(this.PreferredFirstName) ||
               string.IsNullOrEmpty(this.Gender) ||
               string.IsNullOrEmpty(this.NINumber) ||
               this.DateOfBirth == null ||
               this.EmploymentStartDate == null ||
               (this.DateOfBirth.AddYears(13) > this.EmploymentStartDate)
            )
            {
                ret = false;
            }

            if (ret && this.ContinuousServiceStart != null)
            {
                // Continuous service may begin on or before the employment start date, never
                // after.
                if (this.ContinuousServiceStart > this.EmploymentStartDate)
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Hashes the NI number, which Equals compares, so equal employees hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return NINumber == null ? 0 : NINumber.GetHashCode();
        }

        /// <summary>
        /// Field comparison used to detect changes; PersonID is not compared, so a difference in it
        /// alone counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false; // Empty object
            if (ReferenceEquals(this, obj)) return true; // exactly the same object
            if (GetType() != obj.GetType()) return false; // Compare types
            Employee newEmp = (Employee)obj; // It's safe to cast
            // Strings compare ordinally and case-sensitively, and nullable dates are equal when
            // both are null. WorkEmail and WorkTel go through their getters, so an empty value on
            // one side equals null on the other.
            if (this.Title != newEmp.Title
                || this.FirstName != newEmp.FirstName
                || this.PreferredFirstName != newEmp.PreferredFirstName
                || this.MiddleName != newEmp.MiddleName
                || this.Surname != newEmp.Surname
                || this.PreferredSurname != newEmp.PreferredSurname
                || this.NINumber != newEmp.NINumber
                || this.PayrollNumber != newEmp.PayrollNumber
                || this.WorkEmail != newEmp.WorkEmail
                || this.WorkTel != newEmp.WorkTel
                || this.EmploymentStartDate != newEmp.EmploymentStartDate
                || this.ContinuousServiceStart != newEmp.ContinuousServiceStart
                || this.DateOfBirth != newEmp.DateOfBirth
                || this.TeacherRefNo != newEmp.TeacherRefNo
                || this.Gender != newEmp.Gender
                || this.EmploymentEndDate != newEmp.EmploymentEndDate
                || this.TeachingStaff != newEmp.TeachingStaff
                || this.TeacherCategory != newEmp.TeacherCategory
                || this.QTSRoute != newEmp.QTSRoute
                || this.QTS != newEmp.QTS
                || this.QTLS != newEmp.QTLS
                || this.EYTS != newEmp.EYTS
                || this.HLTA != newEmp.HLTA
               )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Backing fields for WorkTel and WorkEmail, whose getters return null in place of an empty
        /// string.
        /// </summary>
        string _worktel;
        string _workemail;

        [Required]
        [XmlElement(ElementName = "Title")]
        public string Title { get; set; }

        [Required]
        [MaxLength(255)]
        [XmlElement(ElementName = "LegalForename")]
        [JsonProperty("firstName")]
        public string FirstName { get; set; }
        /// <summary>
        /// XML names swap here: legal names go to LegalForename and LegalSurname, while the
        /// Forename and Surname elements carry the preferred names.
        /// </summary>
        [XmlElement(ElementName = "Forename")]
        [JsonProperty("PreferredFirstName")]
        public string PreferredFirstName { get; set; }
        [XmlElement(ElementName = "MiddleNames")]
        [JsonProperty("MiddleNames")]
        public string MiddleName { get; set; }
        [Required]
        [MaxLength(255)]
        [JsonProperty("surname")]
        [XmlElement(ElementName = "LegalSurname")]
        public string Surname { get; set; }
        [XmlElement(ElementName = "Surname")]
        [JsonProperty("preferredSurname")]
        public string PreferredSurname { get; set; }
        [Required]
        [MaxLength(50)]
        [XmlElement(ElementName = "NINumber")]
        public string NINumber { get; set; }
        [XmlElement(ElementName = "PayrollNumber")]
        public string PayrollNumber { get; set; }
        [XmlElement(ElementName = "WorkEmail")]
        public string WorkEmail
        {
            // XmlSerializer omits null strings, so an empty email writes no WorkEmail element.
            get { return !string.IsNullOrEmpty(_workemail) ? _workemail : null; }
            set { _workemail = value; }
        }
        [XmlElement(ElementName = "WorkPhone")]
        public string WorkTel
        {
            get { return !string.IsNullOrEmpty(_worktel) ? _worktel : null; }
            set { _worktel = value; }
        }
        /// <summary>
        /// Not nullable, so an unsupplied value stays DateTime.MinValue rather than null.
        /// </summary>
        [XmlElement(ElementName = "DOA")]
        [JsonProperty("employmentStartDate")]
        public DateTime EmploymentStartDate { get; set; }
        /// <summary>
        /// Written to XML as LAStartDate; when null, IsValid skips its ordering check.
        /// </summary>
        [XmlElement(ElementName = "LAStartDate")]
        [JsonProperty("continuousServiceStart")]
        public DateTime? ContinuousServiceStart { get; set; }
        [Required]
        [XmlElement(ElementName = "DOB")]
        [JsonProperty("dateOfBirth")]
        public DateTime DateOfBirth { get; set; }
        [XmlElement(ElementName = "TeacherNumber")]
        [JsonProperty("TeacherNumber")]
        public string TeacherRefNo { get; set; }
        [XmlElement(ElementName = "Gender")]
        [JsonProperty("Gender")]
        public string Gender { get; set; }
        [XmlElement(ElementName = "DOL")]
        [JsonProperty("DOL")]
        public DateTime? EmploymentEndDate { get; set; }
        [XmlElement(ElementName = "TeachingStaff")]
        public string TeachingStaff { get; set; }
        [XmlElement(ElementName = "TeacherCategory")]
        public string TeacherCategory { get; set; }
        [XmlElement(ElementName = "QTLS")]
        public string QTLS { get; set; }

        [XmlElement(ElementName = "QTSRoute")]
        public string QTSRoute { get; set; }
        [XmlElement(ElementName = "QTS")]
        public string QTS { get; set; }
        [XmlElement(ElementName = "EYTS")]
        public string EYTS { get; set; }
        [XmlElement(ElementName = "HLTA")]
        public string HLTA { get; set; }
    }
}
