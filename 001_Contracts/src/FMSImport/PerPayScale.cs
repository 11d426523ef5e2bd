/*
 * Deserializes per_pay_scales into Per_pay_scale objects, one per child element. Each holds the
 * scale id, service_term, code, description and minimum and maximum points, all as strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_pay_scale")]
    public class Per_pay_scale
    {
        /// <summary>
        /// per_range_pay_scale uses the same attribute names for id, service_term, code and
        /// description, but it has no point attributes.
        /// </summary>
        [XmlAttribute(AttributeName = "pay_scale_id")]
        public string Pay_scale_id { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
        /// <summary>
        /// maximum_point and minimum_point are stored without conversion, so nothing ensures the
        /// minimum is at most the maximum.
        /// </summary>
        [XmlAttribute(AttributeName = "maximum_point")]
        public string Maximum_point { get; set; }
        [XmlAttribute(AttributeName = "minimum_point")]
        public string Minimum_point { get; set; }
    }

    /// <summary>
    /// A List, so every per_pay_scale element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_pay_scales")]
    public class Per_pay_scales
    {
        [XmlElement(ElementName = "per_pay_scale")]
        public List<Per_pay_scale> Per_pay_scale { get; set; }
    }

}
