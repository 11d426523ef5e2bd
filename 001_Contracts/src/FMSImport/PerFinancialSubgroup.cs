/*
 * Converts per_financial_subgroups XML into Per_financial_subgroup objects, each carrying an id, a
 * service_term, a code and a description taken verbatim from the element's attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_financial_subgroup")]
    public class Per_financial_subgroup
    {
        [XmlAttribute(AttributeName = "financial_subgroup_id")]
        public string Financial_subgroup_id { get; set; }
        /// <summary>
        /// service_term is stored as given. The same attribute name appears on other types, but no
        /// lookup or check against service term records happens here.
        /// </summary>
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// A List, so every per_financial_subgroup element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_financial_subgroups")]
    public class Per_financial_subgroups
    {
        /// <summary>
        /// XmlSerializer adds one Per_financial_subgroup per matching child element, keeping
        /// document order.
        /// </summary>
        [XmlElement(ElementName = "per_financial_subgroup")]
        public List<Per_financial_subgroup> Per_financial_subgroup { get; set; }
    }

}
