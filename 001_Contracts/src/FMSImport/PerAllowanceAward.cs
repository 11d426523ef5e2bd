/*
 * Reads a per_allowance_awards document through XmlSerializer into a list of Per_allowance_award
 * objects. Each object holds one element's attributes as raw strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_allowance_award")]
    public class Per_allowance_award
    {
        [XmlAttribute(AttributeName = "allowance_award_id")]
        public string Allowance_award_id { get; set; }
        /// <summary>
        /// Uses the same attribute name as allowance_id on per_allowance. Any link between the two
        /// types rests only on equal string values, and nothing here checks that a match exists.
        /// </summary>
        [XmlAttribute(AttributeName = "allowance_id")]
        public string Allowance_id { get; set; }
        /// <summary>
        /// amount and award_date stay as text: amount="12.50" is held as "12.50". No number or date
        /// conversion happens in this type.
        /// </summary>
        [XmlAttribute(AttributeName = "amount")]
        public string Amount { get; set; }
        [XmlAttribute(AttributeName = "award_date")]
        public string Award_date { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_allowance_award element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_allowance_awards")]
    public class Per_allowance_awards
    {
        [XmlElement(ElementName = "per_allowance_award")]
        public List<Per_allowance_award> Per_allowance_award { get; set; }
    }

}
