/*
 * Converts per_range_pay_scales XML into Per_range_pay_scale objects. Each one holds an id,
 * service_term, code and description taken verbatim from the element's attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_range_pay_scale")]
    public class Per_range_pay_scale
    {
        /// <summary>
        /// The attribute is named pay_scale_id, just as on per_pay_scale. The two types are still
        /// deserialized from different element names and never mixed in one list.
        /// </summary>
        [XmlAttribute(AttributeName = "pay_scale_id")]
        public string Pay_scale_id { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// A List, so every per_range_pay_scale element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_range_pay_scales")]
    public class Per_range_pay_scales
    {
        /// <summary>
        /// Each per_range_pay_scale child becomes one list entry, in document order.
        /// </summary>
        [XmlElement(ElementName = "per_range_pay_scale")]
        public List<Per_range_pay_scale> Per_range_pay_scale { get; set; }
    }

}
