/*
 * Reads a per_employment_types document into a list of Per_employment_type objects. Each object
 * holds the look_up_value_id, code and description attributes of one element as strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_employment_type")]
    public class Per_employment_type
    {
        [XmlAttribute(AttributeName = "look_up_value_id")]
        public string Look_up_value_id { get; set; }
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
    }

    [XmlRoot(ElementName = "per_employment_types")]
    public class Per_employment_types
    {
        /// <summary>
        /// Each per_employment_type child becomes one list item, in document order, with no wrapper
        /// element between it and the root.
        /// </summary>
        [XmlElement(ElementName = "per_employment_type")]
        public List<Per_employment_type> Per_employment_type { get; set; }
    }

}
