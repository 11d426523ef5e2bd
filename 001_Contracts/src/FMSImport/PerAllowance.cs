/*
 * Maps a per_allowances XML document to objects for XmlSerializer. Each per_allowance child
 * becomes one Per_allowance, and each of its attributes is held as a string. The wrapper collects
 * those children into a list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_allowance")]
    public class Per_allowance
    {
        /// <summary>
        /// An attribute absent from an element leaves its property null. Values are not parsed, so
        /// any text is accepted as it is written.
        /// </summary>
        [XmlAttribute(AttributeName = "allowance_id")]
        public string Allowance_id { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }
        [XmlAttribute(AttributeName = "description")]
        public string Description { get; set; }
    }

    /// <summary>
    /// A List, so every per_allowance element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_allowances")]
    public class Per_allowances
    {
        /// <summary>
        /// XmlElement rather than XmlArray puts the per_allowance items directly under
        /// per_allowances, with no extra wrapper element between them.
        /// </summary>
        [XmlElement(ElementName = "per_allowance")]
        public List<Per_allowance> Per_allowance { get; set; }
    }

}
