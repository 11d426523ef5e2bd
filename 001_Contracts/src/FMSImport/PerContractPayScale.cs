/*
 * Deserializes per_contract_pay_scales into Per_contract_pay_scale objects. Each object places a
 * contract on a pay scale code at a point for a date range. XmlSerializer copies each named
 * attribute into a string property, and attributes absent from an element leave their property
 * null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_contract_pay_scale")]
    public class Per_contract_pay_scale
    {
        [XmlAttribute(AttributeName = "contract_pay_scale_id")]
        public string Contract_pay_scale_id { get; set; }
        /// <summary>
        /// contract_id matches the attribute name on per_contract, and dbase_id and external_id
        /// match attribute names on per_contract and per_employee. Here they are only stored, never
        /// resolved.
        /// </summary>
        [XmlAttribute(AttributeName = "contract_id")]
        public string Contract_id { get; set; }
        [XmlAttribute(AttributeName = "dbase_id")]
        public string Dbase_id { get; set; }
        [XmlAttribute(AttributeName = "external_id")]
        public string External_id { get; set; }
        [XmlAttribute(AttributeName = "pay_scale_code")]
        public string Pay_scale_code { get; set; }
        [XmlAttribute(AttributeName = "end_date")]
        public string End_date { get; set; }
        /// <summary>
        /// point stays a string and is not checked against the minimum_point or maximum_point
        /// values held on the pay scale types.
        /// </summary>
        [XmlAttribute(AttributeName = "point")]
        public string Point { get; set; }
        /// <summary>
        /// start_date and end_date are kept as written, with no parsing or ordering check.
        /// </summary>
        [XmlAttribute(AttributeName = "start_date")]
        public string Start_date { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_contract_pay_scale element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_contract_pay_scales")]
    public class Per_contract_pay_scales
    {
        [XmlElement(ElementName = "per_contract_pay_scale")]
        public List<Per_contract_pay_scale> Per_contract_pay_scale { get; set; }
    }

}
