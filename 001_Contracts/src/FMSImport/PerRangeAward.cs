/*
 * Reads per_range_awards into Per_range_award objects with XmlSerializer. Each object carries a
 * service_term, a pay_scale, an award date and minimum and maximum amounts, all kept as the
 * strings in the file.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_range_award")]
    public class Per_range_award
    {
        [XmlAttribute(AttributeName = "range_award_id")]
        public string Range_award_id { get; set; }
        [XmlAttribute(AttributeName = "service_term")]
        public string Service_term { get; set; }
        /// <summary>
        /// pay_scale is a code string whose value is not resolved against any per_range_pay_scale
        /// or per_pay_scale record here.
        /// </summary>
        [XmlAttribute(AttributeName = "pay_scale")]
        public string Pay_scale { get; set; }
        [XmlAttribute(AttributeName = "award_date")]
        public string Award_date { get; set; }
        /// <summary>
        /// maximum_amount and minimum_amount stay text. "900" compared as a string is greater than
        /// "1000", so convert both before comparing.
        /// </summary>
        [XmlAttribute(AttributeName = "maximum_amount")]
        public string Maximum_amount { get; set; }
        /// <summary>
        /// A missing minimum_amount leaves the property null rather than zero.
        /// </summary>
        [XmlAttribute(AttributeName = "minimum_amount")]
        public string Minimum_amount { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_range_award element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_range_awards")]
    public class Per_range_awards
    {
        [XmlElement(ElementName = "per_range_award")]
        public List<Per_range_award> Per_range_award { get; set; }
    }

}
