/*
 * One staff photo: PersonID is written as an ID element, alongside the NI number and the photo
 * held as a string.
 */
using System.Xml.Serialization;

namespace Contracts.StaffPhotos
{
    public class Photos
    {
        [XmlElement(ElementName = "ID")]
        public int PersonID { get; set; }
        [XmlElement(ElementName = "Photo")]
        public string Photo { get; set; }
        [XmlElement(ElementName = "NINumber")]
        public string NINumber { get; set; }
    }
}
