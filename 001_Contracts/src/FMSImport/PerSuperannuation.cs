/*
 * Maps per_superannuations XML to Per_superannuation objects. Each one holds a superannuation_id,
 * code and description as strings from the element's attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_superannuation")]
    public class Per_superannuation
    {
        /// <summary>
        /// superannuation_id uses the same attribute name as on per_service_term_superannuation.
        /// </summary>
        [XmlAttribute(AttributeName = "superannuation_id")]
        public string Superannuation_id { get; set; }
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
    }

    [XmlRoot(ElementName = "per_superannuations")]
    public class Per_superannuations
    {
        /// <summary>
        /// Every per_superannuation child becomes one list item, in document order.
        /// </summary>
        [XmlElement(ElementName = "per_superannuation")]
        public List<Per_superannuation> Per_superannuation { get; set; }
    }
}
