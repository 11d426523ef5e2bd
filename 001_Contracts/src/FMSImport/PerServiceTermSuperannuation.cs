/*
 * Reads per_service_term_superannuations into Per_service_term_superannuation objects. Each object
 * pairs a superannuation_id with a service_term and a main value, all as strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_service_term_superannuation")]
    public class Per_service_term_superannuation
    {
        [XmlAttribute(AttributeName = "superannuation_id")]
        public string Superannuation_id { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        /// <summary>
        /// main is a plain string. Nothing here interprets it as a flag or limits each service_term
        /// to a single main entry.
        /// </summary>
        [XmlAttribute(AttributeName = "main")]
        public string Main { get; set; }
    }

    [XmlRoot(ElementName = "per_service_term_superannuations")]
    public class Per_service_term_superannuations
    {
        /// <summary>
        /// Repeated per_service_term_superannuation elements are gathered directly from under the
        /// root, with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "per_service_term_superannuation")]
        public List<Per_service_term_superannuation> Per_service_term_superannuation { get; set; }
    }

}
