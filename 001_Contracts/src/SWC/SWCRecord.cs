/*
 * Maps an SWCExport XML document: the root holds repeated SWCRecord elements, each with a staff
 * ID, names, NI number, subject, hours taught and NCYear.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.SWC
{
    [XmlRoot(ElementName = "SWCRecord")]
    public class SWCRecord
    {

        /// <summary>
        /// Nullable, so a record can lack a numeric staff ID; HoursTaught and NCYear stay text.
        /// </summary>
        [XmlElement(ElementName = "StaffID")]
        public int? StaffID { get; set; }

        [XmlElement(ElementName = "Surname")]
        public string Surname { get; set; }

        [XmlElement(ElementName = "Forename")]
        public string Forename { get; set; }

        [XmlElement(ElementName = "NINumber")]
        public string NINumber { get; set; }

        [XmlElement(ElementName = "Subject")]
        public string Subject { get; set; }

        [XmlElement(ElementName = "HoursTaught")]
        public string HoursTaught { get; set; }

        [XmlElement(ElementName = "NCYear")]
        public string NCYear { get; set; }
    }

    [XmlRoot(ElementName = "SWCExport")]
    public class SWCExport
    {
        [XmlElement(ElementName = "SWCRecord")]
        public List<SWCRecord> SWCRecord { get; set; }
    }
}
