/*
 * Reads per_ni_rate_bands into Per_ni_rate_band objects. Each band points at an ni_rate_id and
 * holds its order, its lower and upper monthly earning limits, and two rates, all as text from the
 * XML attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_ni_rate_band")]
    public class Per_ni_rate_band
    {
        [XmlAttribute(AttributeName = "ni_rate_band_id")]
        public string Ni_rate_band_id { get; set; }
        [XmlAttribute(AttributeName = "ni_rate_id")]
        public string Ni_rate_id { get; set; }
        /// <summary>
        /// band_order is a string. Comparing it as text would put "10" before "2", so numeric
        /// ordering needs a conversion first.
        /// </summary>
        [XmlAttribute(AttributeName = "band_order")]
        public string Band_order { get; set; }
        /// <summary>
        /// lower_monthly_earning and upper_monthly_earning are not checked against each other, and
        /// a missing upper limit stays null.
        /// </summary>
        [XmlAttribute(AttributeName = "lower_monthly_earning")]
        public string Lower_monthly_earning { get; set; }
        /// <summary>
        /// rate_1 and rate_2 are separate raw strings. Neither is required, and no numeric
        /// conversion happens here.
        /// </summary>
        [XmlAttribute(AttributeName = "rate_1")]
        public string Rate_1 { get; set; }
        [XmlAttribute(AttributeName = "rate_2")]
        public string Rate_2 { get; set; }
        [XmlAttribute(AttributeName = "upper_monthly_earning")]
        public string Upper_monthly_earning { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    [XmlRoot(ElementName = "per_ni_rate_bands")]
    public class Per_ni_rate_bands
    {
        /// <summary>
        /// Bands are listed in document order, not sorted by band_order.
        /// </summary>
        [XmlElement(ElementName = "per_ni_rate_band")]
        public List<Per_ni_rate_band> Per_ni_rate_band { get; set; }
    }

}
