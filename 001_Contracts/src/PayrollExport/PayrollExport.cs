/*
 * Maps the SalaryDetails payroll XML document for XmlSerializer. SalaryDetails holds a Version and
 * a Contracts block of repeated Contract elements. Each Contract nests salary scales with their
 * awards, allowances with their awards, and salary ranges. Every value is a string, so dates,
 * hours and amounts pass through as text with no parsing or format checks. List properties marked
 * XmlElement become repeated elements placed directly in their parent, with no extra wrapper.
 * XmlRoot names only matter for the type that is the root of a serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.PayrollExport
{

    /// <summary>
    /// One award on a scale; AwardDate, Point and Amount stay as raw text.
    /// </summary>
    [XmlRoot(ElementName = "ScaleAward")]
    public class ScaleAward
    {
        [XmlElement(ElementName = "AwardDate")]
        public string AwardDate { get; set; }

        [XmlElement(ElementName = "Point")]
        public string Point { get; set; }

        [XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }
    }

    [XmlRoot(ElementName = "SalaryAwards")]
    public class SalaryAwards
    {
        /// <summary>
        /// Each award is written as its own ScaleAward element inside SalaryAwards; a null list
        /// writes no elements.
        /// </summary>
        [XmlElement(ElementName = "ScaleAward")]
        public List<ScaleAward> ScaleAward { get; set; }
    }

    [XmlRoot(ElementName = "Scale")]
    public class Scale
    {
        /// <summary>
        /// Range also carries a ContractScaleExternalId element.
        /// </summary>
        [XmlElement(ElementName = "ContractScaleExternalId")]
        public string ContractScaleExternalId { get; set; }

        [XmlElement(ElementName = "ScaleCode")]
        public string ScaleCode { get; set; }

        [XmlElement(ElementName = "ScaleDescription")]
        public string ScaleDescription { get; set; }

        [XmlElement(ElementName = "ScaleStartDate")]
        public string ScaleStartDate { get; set; }

        [XmlElement(ElementName = "ScalePoint")]
        public string ScalePoint { get; set; }

        [XmlElement(ElementName = "RegionalPaySpine")]
        public string RegionalPaySpine { get; set; }

        /// <summary>
        /// XmlSerializer writes members in declaration order, so this nested block comes between
        /// RegionalPaySpine and ScaleEndDate.
        /// </summary>
        [XmlElement(ElementName = "SalaryAwards")]
        public SalaryAwards SalaryAwards { get; set; }

        [XmlElement(ElementName = "ScaleEndDate")]
        public string ScaleEndDate { get; set; }
    }

    [XmlRoot(ElementName = "SalaryScales")]
    public class SalaryScales
    {
        [XmlElement(ElementName = "Scale")]
        public List<Scale> Scale { get; set; }
    }

  
    /// <summary>
    /// One employment contract: identifying fields come first, then scales, finance subgroup,
    /// allowances and salary range, written in that declaration order.
    /// </summary>
    [XmlRoot(ElementName = "Contract")]
    public class Contract
    {
        [XmlElement(ElementName = "Staff")]
        public string Staff { get; set; }

        [XmlElement(ElementName = "NINumber")]
        public string NINumber { get; set; }

        [XmlElement(ElementName = "PersonExternalId")]
        public string PersonExternalId { get; set; }

        [XmlElement(ElementName = "PayrollNumber")]
        public string PayrollNumber { get; set; }

        [XmlElement(ElementName = "PostDescription")]
        public string PostDescription { get; set; }

        [XmlElement(ElementName = "EmploymentType")]
        public string EmploymentType { get; set; }

        /// <summary>
        /// Service-term and contract hours and weeks are separate text elements; nothing here
        /// relates or converts them.
        /// </summary>
        [XmlElement(ElementName = "ServiceTermHoursPerWeek")]
        public string ServiceTermHoursPerWeek { get; set; }

        [XmlElement(ElementName = "ServiceTermWeeksPerYear")]
        public string ServiceTermWeeksPerYear { get; set; }

        [XmlElement(ElementName = "ContractExternalId")]
        public string ContractExternalId { get; set; }

        [XmlElement(ElementName = "ContractStartDate")]
        public string ContractStartDate { get; set; }

        [XmlElement(ElementName = "ContractEndDate")]
        public string ContractEndDate { get; set; }

        [XmlElement(ElementName = "ContractHoursPerWeek")]
        public string ContractHoursPerWeek { get; set; }

        [XmlElement(ElementName = "ContractWeeksPerYear")]
        public string ContractWeeksPerYear { get; set; }

        /// <summary>
        /// FinancialSubgroupCode and FinancialSubgroupDescription follow this nested block in the
        /// output because they are declared after it.
        /// </summary>
        [XmlElement(ElementName = "SalaryScales")]
        public SalaryScales SalaryScales { get; set; }

        [XmlElement(ElementName = "FinancialSubgroupCode")]
        public string FinancialSubgroupCode { get; set; }

        [XmlElement(ElementName = "FinancialSubgroupDescription")]
        public string FinancialSubgroupDescription { get; set; }

        [XmlElement(ElementName = "Allowances")]
        public Allowances Allowances { get; set; }
    
        [XmlElement(ElementName = "SalaryRange")]
        public SalaryRange SalaryRange { get; set; }
    }

    /// <summary>
    /// One Date and Amount pair inside AllowanceAwards.
    /// </summary>
    [XmlRoot(ElementName = "AllowanceAward")]
    public class AllowanceAward
    {
        [XmlElement(ElementName = "Date")]
        public string Date { get; set; }

        [XmlElement(ElementName = "Amount")]
        public string Amount { get; set; }
    }

    [XmlRoot(ElementName = "AllowanceAwards")]
    public class AllowanceAwards
    {
        [XmlElement(ElementName = "AllowanceAward")]
        public List<AllowanceAward> AllowanceAward { get; set; }
    }

    /// <summary>
    /// One allowance on a contract; EndDate is declared after AllowanceAwards, so it is written
    /// after that nested block.
    /// </summary>
    [XmlRoot(ElementName = "Allowance")]
    public class Allowance
    {
        [XmlElement(ElementName = "ContractAllowanceExternalId")]
        public string ContractAllowanceExternalId { get; set; }

        [XmlElement(ElementName = "AllowanceDescription")]
        public string AllowanceDescription { get; set; }

        [XmlElement(ElementName = "CategoryOfAdditionalPaymentCode")]
        public string CategoryOfAdditionalPaymentCode { get; set; }

        [XmlElement(ElementName = "CategoryOfAdditionalPaymentDescription")]
        public string CategoryOfAdditionalPaymentDescription { get; set; }

        [XmlElement(ElementName = "ContractAllowanceAmount")]
        public string ContractAllowanceAmount { get; set; }

        [XmlElement(ElementName = "StartDate")]
        public string StartDate { get; set; }

        [XmlElement(ElementName = "AllowanceAwards")]
        public AllowanceAwards AllowanceAwards { get; set; }

        [XmlElement(ElementName = "EndDate")]
        public string EndDate { get; set; }


    }

    [XmlRoot(ElementName = "Allowances")]
    public class Allowances
    {
        /// <summary>
        /// Repeated Allowance elements sit directly inside Allowances; a null list writes none.
        /// </summary>
        [XmlElement(ElementName = "Allowance")]
        public List<Allowance> Allowance { get; set; }
    }

    /// <summary>
    /// One salary range entry; RegionalPaySpine and ContractScaleExternalId share element names
    /// with Scale.
    /// </summary>
    [XmlRoot(ElementName = "Range")]
    public class Range
    {
        [XmlElement(ElementName = "ContractScaleExternalId")]
        public string ContractScaleExternalId { get; set; }

        [XmlElement(ElementName = "RangeCode")]
        public string RangeCode { get; set; }


        [XmlElement(ElementName = "RangeDescription")]
        public string RangeDescription { get; set; }

        [XmlElement(ElementName = "StartDate")]
        public string StartDate { get; set; }


        [XmlElement(ElementName = "EndDate")]
        public string EndDate { get; set; }

        [XmlElement(ElementName = "RegionalPaySpine")]
        public string RegionalPaySpine { get; set; }

        /// <summary>
        /// Read and written as text exactly as supplied.
        /// </summary>
        [XmlElement(ElementName = "AnnualSalary")]
        public string AnnualSalary { get; set; }
    }

    [XmlRoot(ElementName = "SalaryRange")]
    public class SalaryRange
    {
        [XmlElement(ElementName = "Range")]
        public List<Range> Range { get; set; }

    }

    /// <summary>
    /// Inside this namespace the simple name Contracts binds to this class, not to the enclosing
    /// Contracts namespace, so code here must use global::Contracts to reach sibling namespaces.
    /// </summary>
    [XmlRoot(ElementName = "Contracts")]
    public class Contracts
    {
        [XmlElement(ElementName = "Contract")]
        public List<Contract> Contract { get; set; }
    }

    /// <summary>
    /// Document root; an XmlSerializer built for this type expects a SalaryDetails root element,
    /// and Version is plain text.
    /// </summary>
    [XmlRoot(ElementName = "SalaryDetails")]
    public class SalaryDetails
    {
        [XmlElement(ElementName = "Version")]
        public string Version { get; set; }

        [XmlElement(ElementName = "Contracts")]
        public Contracts Contracts { get; set; }
    }
}
