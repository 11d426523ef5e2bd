/*
 * Maps a per_ni_rates document to Per_ni_rate objects with XmlSerializer. Each object holds an id
 * and a start and end date as unparsed strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_ni_rate")]
    public class Per_ni_rate
    {
        /// <summary>
        /// ni_rate_id uses the same attribute name as ni_rate_id on per_ni_rate_band.
        /// </summary>
        [XmlAttribute(AttributeName = "ni_rate_id")]
        public string Ni_rate_id { get; set; }
        /// <summary>
        /// The dates are not compared, so overlapping or reversed periods are accepted exactly as
        /// written.
        /// </summary>
        [XmlAttribute(AttributeName = "end_date")]
        public string End_date { get; set; }
        [XmlAttribute(AttributeName = "start_date")]
        public string Start_date { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_ni_rate element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_ni_rates")]
    public class Per_ni_rates
    {
        [XmlElement(ElementName = "per_ni_rate")]
        public List<Per_ni_rate> Per_ni_rate { get; set; }
    }
}
