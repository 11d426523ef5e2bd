/*
 * Deserializes per_service_terms into Per_service_term objects through XmlSerializer attribute
 * mapping. Each term carries a code and description, working hours and weeks, flags such as
 * salaried, teacher and term_time_only, point limits, and twelve monthly pattern values. Every
 * value, flags included, stays as the text in the file, so deciding what counts as true or false
 * falls to whoever reads these properties. Absent attributes leave their properties null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_service_term")]
    public class Per_service_term
    {
        [XmlAttribute(AttributeName = "service_term_id")]
        public string Service_term_id { get; set; }
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
        /// <summary>
        /// hours_worked_per_week and weeks_worked_year use different attribute names from the
        /// hours_week and weeks_year on per_contract, so the two types cannot share one mapping.
        /// </summary>
        [XmlAttribute(AttributeName = "hours_worked_per_week")]
        public string Hours_worked_per_week { get; set; }
        [XmlAttribute(AttributeName = "increment_month")]
        public string Increment_month { get; set; }
        /// <summary>
        /// interval and increment_month are kept as written, with no numeric range applied.
        /// </summary>
        [XmlAttribute(AttributeName = "interval")]
        public string Interval { get; set; }
        [XmlAttribute(AttributeName = "monthly_reconciliation")]
        public string Monthly_reconciliation { get; set; }
        /// <summary>
        /// salaried, teacher and term_time_only are strings, not booleans. XmlSerializer does not
        /// interpret "true", "1" or "Y", and a missing flag is null.
        /// </summary>
        [XmlAttribute(AttributeName = "salaried")]
        public string Salaried { get; set; }
        [XmlAttribute(AttributeName = "teacher")]
        public string Teacher { get; set; }
        [XmlAttribute(AttributeName = "term_time_only")]
        public string Term_time_only { get; set; }
        [XmlAttribute(AttributeName = "weeks_worked_year")]
        public string Weeks_worked_year { get; set; }
        /// <summary>
        /// single_pay_spine and spinal_progression are also unparsed flag strings.
        /// </summary>
        [XmlAttribute(AttributeName = "single_pay_spine")]
        public string Single_pay_spine { get; set; }
        [XmlAttribute(AttributeName = "spinal_progression")]
        public string Spinal_progression { get; set; }
        /// <summary>
        /// minimum_point and maximum_point are not compared, so a minimum above the maximum is read
        /// without error.
        /// </summary>
        [XmlAttribute(AttributeName = "minimum_point")]
        public string Minimum_point { get; set; }
        [XmlAttribute(AttributeName = "maximum_point")]
        public string Maximum_point { get; set; }
        /// <summary>
        /// The month pattern attributes have the same names as those on per_contract. Each is
        /// optional on its own, so supplying only some months leaves the rest null.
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
        /// rowversion is held as opaque text.
        /// </summary>
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_service_term element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_service_terms")]
    public class Per_service_terms
    {
        /// <summary>
        /// XmlSerializer reads the per_service_term children straight under the root, keeping
        /// document order.
        /// </summary>
        [XmlElement(ElementName = "per_service_term")]
        public List<Per_service_term> Per_service_term { get; set; }
    }

}
