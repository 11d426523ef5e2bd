/*
 * Reads per_contract_pay_ranges into Per_contract_pay_range objects with XmlSerializer. Each
 * object links a contract_id to a pay_scale_code with an amount and start and end dates, and every
 * value is left as the text found in the attribute, or null if the attribute is missing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_contract_pay_range")]
    public class Per_contract_pay_range
    {
        [XmlAttribute(AttributeName = "contract_pay_range_id")]
        public string Contract_pay_range_id { get; set; }
        [XmlAttribute(AttributeName = "contract_id")]
        public string Contract_id { get; set; }
        /// <summary>
        /// pay_scale_code is a code string, whereas Per_contract_pay_scale and Per_pay_scale use
        /// their own attribute names for the scale. The name match matters only to code that
        /// compares these values.
        /// </summary>
        [XmlAttribute(AttributeName = "pay_scale_code")]
        public string Pay_scale_code { get; set; }
        [XmlAttribute(AttributeName = "external_id")]
        public string External_id { get; set; }
        /// <summary>
        /// amount is text, so "30000" and "30000.00" are different strings here.
        /// </summary>
        [XmlAttribute(AttributeName = "amount")]
        public string Amount { get; set; }
        /// <summary>
        /// No overlap or ordering check is made between ranges for the same contract_id, and each
        /// element becomes its own list entry.
        /// </summary>
        [XmlAttribute(AttributeName = "start_date")]
        public string Start_date { get; set; }
        [XmlAttribute(AttributeName = "end_date")]
        public string End_date { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_contract_pay_range element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_contract_pay_ranges")]
    public class Per_contract_pay_ranges
    {
        [XmlElement(ElementName = "per_contract_pay_range")]
        public List<Per_contract_pay_range> Per_contract_pay_range { get; set; }
    }

}
