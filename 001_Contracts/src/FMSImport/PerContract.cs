/*
 * Deserializes a per_contracts document into Per_contract objects, one per per_contract child
 * element. Each object holds one contract's attributes as strings: identifiers, references to
 * other records by code or id, start and end dates, weekly hours, and twelve monthly pattern
 * values. XmlSerializer fills every property by attribute name. Any attribute the file leaves out
 * stays null, and nothing is converted or validated, so later code receives exactly the text in
 * the file.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    /// <summary>
    /// This XmlRoot only applies when a lone per_contract is itself the document root. Inside
    /// per_contracts, the element name comes from the XmlElement on the list property.
    /// </summary>
    [XmlRoot(ElementName = "per_contract")]
    public class Per_contract
    {
        [XmlAttribute(AttributeName = "contract_id")]
        public string Contract_id { get; set; }
        [XmlAttribute(AttributeName = "dbase_id")]
        public string Dbase_id { get; set; }
        [XmlAttribute(AttributeName = "employment_type")]
        public string Employment_type { get; set; }
        [XmlAttribute(AttributeName = "external_id")]
        public string External_id { get; set; }
        [XmlAttribute(AttributeName = "financial_subgroup")]
        public string Financial_subgroup { get; set; }
        /// <summary>
        /// person_id has the same attribute name as person_id on per_employee, which ties a
        /// contract to an employee record only by matching text.
        /// </summary>
        [XmlAttribute(AttributeName = "person_id")]
        public string Person_id { get; set; }
        [XmlAttribute(AttributeName = "post")]
        public string Post { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        [XmlAttribute(AttributeName = "superannuation")]
        public string Superannuation { get; set; }
        /// <summary>
        /// contract_end_date and contract_start_date are raw strings. Nothing checks their format
        /// or that the start comes before the end, and a missing end date is simply null.
        /// </summary>
        [XmlAttribute(AttributeName = "contract_end_date")]
        public string Contract_end_date { get; set; }
        [XmlAttribute(AttributeName = "contract_start_date")]
        public string Contract_start_date { get; set; }
        /// <summary>
        /// hours_week and weeks_year are unparsed, so a value such as "37.5" is held exactly as
        /// written.
        /// </summary>
        [XmlAttribute(AttributeName = "hours_week")]
        public string Hours_week { get; set; }
        [XmlAttribute(AttributeName = "increment_month")]
        public string Increment_month { get; set; }
        [XmlAttribute(AttributeName = "ni_contracted_out")]
        public string Ni_contracted_out { get; set; }
        [XmlAttribute(AttributeName = "payroll_number")]
        public string Payroll_number { get; set; }
        [XmlAttribute(AttributeName = "weeks_year")]
        public string Weeks_year { get; set; }
        [XmlAttribute(AttributeName = "monthly_reconciliation")]
        public string Monthly_reconciliation { get; set; }
        /// <summary>
        /// The twelve month pattern attributes are mapped independently. A file that supplies only
        /// jan_pattern and feb_pattern leaves the other ten properties null.
        /// </summary>
        [XmlAttribute(AttributeName = "jan_pattern")]
        public string Jan_pattern { get; set; }
        [XmlAttribute(AttributeName = "feb_pattern")]
        public string Feb_pattern { get; set; }
        [XmlAttribute(AttributeName = "mar_pattern")]
        public string Mar_pattern { get; set; }
        [XmlAttribute(AttributeName = "apr_pattern")]
        public string Apr_pattern { get; set; }
        [XmlAttribute(AttributeName = "may_pattern")]
        public string May_pattern { get; set; }
        [XmlAttribute(AttributeName = "jun_pattern")]
        public string Jun_pattern { get; set; }
        [XmlAttribute(AttributeName = "jul_pattern")]
        public string Jul_pattern { get; set; }
        [XmlAttribute(AttributeName = "aug_pattern")]
        public string Aug_pattern { get; set; }
        [XmlAttribute(AttributeName = "sep_pattern")]
        public string Sep_pattern { get; set; }
        [XmlAttribute(AttributeName = "oct_pattern")]
        public string Oct_pattern { get; set; }
        [XmlAttribute(AttributeName = "nov_pattern")]
        public string Nov_pattern { get; set; }
        [XmlAttribute(AttributeName = "dec_pattern")]
        public string Dec_pattern { get; set; }
        /// <summary>
        /// rowversion is stored as opaque text, the same way as on the other record types here.
        /// </summary>
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_contract element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_contracts")]
    public class Per_contracts
    {
        /// <summary>
        /// Matching per_contract elements are read straight under the root. XML names are case
        /// sensitive, so an element spelled Per_Contract would not be collected.
        /// </summary>
        [XmlElement(ElementName = "per_contract")]
        public List<Per_contract> Per_contract { get; set; }
    }

}
