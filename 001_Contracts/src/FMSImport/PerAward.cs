/*
 * Turns a per_awards document into a list of Per_award objects by XmlSerializer attribute mapping.
 * Every attribute, including amounts, points and dates, is kept as the string found in the file,
 * or null when absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_award")]
    public class Per_award
    {
        [XmlAttribute(AttributeName = "award_id")]
        public string Award_id { get; set; }
        /// <summary>
        /// pay_scale and service_term hold codes as plain text. Their attribute names match
        /// attributes on the pay scale and service term types, but no lookup is made here.
        /// </summary>
        [XmlAttribute(AttributeName = "pay_scale")]
        public string Pay_scale { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        [XmlAttribute(AttributeName = "award_date")]
        public string Award_date { get; set; }
        /// <summary>
        /// scale_amount and scale_point are strings, so "5" and "05" stay distinct values. No range
        /// is enforced against any minimum or maximum point.
        /// </summary>
        [XmlAttribute(AttributeName = "scale_amount")]
        public string Scale_amount { get; set; }
        [XmlAttribute(AttributeName = "scale_point")]
        public string Scale_point { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_award element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_awards")]
    public class Per_awards
    {
        [XmlElement(ElementName = "per_award")]
        public List<Per_award> Per_award { get; set; }
    }

}
