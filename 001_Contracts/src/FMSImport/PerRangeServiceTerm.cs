/*
 * Maps per_range_service_terms into Per_range_service_term objects. Each object holds a
 * service_term_id, an effective_date and a rowversion as unparsed strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_range_service_term")]
    public class Per_range_service_term
    {
        /// <summary>
        /// service_term_id shares its attribute name with per_service_term, but this type carries
        /// only the date and rowversion.
        /// </summary>
        [XmlAttribute(AttributeName = "service_term_id")]
        public string Service_term_id { get; set; }
        /// <summary>
        /// effective_date is text, so its format is not checked and the list is not sorted by it.
        /// </summary>
        [XmlAttribute(AttributeName = "effective_date")]
        public string Effective_date { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_range_service_term element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_range_service_terms")]
    public class Per_range_service_terms
    {
        [XmlElement(ElementName = "per_range_service_term")]
        public List<Per_range_service_term> Per_range_service_term { get; set; }
    }

}
