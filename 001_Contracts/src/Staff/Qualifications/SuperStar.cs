/*
 * Maps a SuperStarReport of repeated Record elements. Each Record carries matching JsonProperty
 * and XmlElement names, so one set of field names serves both JSON and XML.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.Staff.Qualifications
{
    /// <summary>
    /// Contracts.StaffDetail.SuperStarReport uses the same root name but nests records under
    /// Records with a Version, so a given document fits only one of the two types.
    /// </summary>
    [XmlRoot(ElementName = "SuperStarReport")]
    public class SuperStarReport
    {
        [XmlElement(ElementName = "Record")]
        public List<Record> Record { get; set; }
    }

    [XmlRoot(ElementName = "Record")]
    public class Record
    {
        [JsonProperty("NINumber")]
        [XmlElement(ElementName = "NINumber")]
        public string NINumber { get; set; }

        [JsonProperty("Qualification")]
        [XmlElement(ElementName = "Qualification")]
        public string Qualification { get; set; }

        [JsonProperty("Title")]
        [XmlElement(ElementName = "Title")]
        public string Title { get; set; }

        [JsonProperty("Level")]
        [XmlElement(ElementName = "Level")]
        public string Level { get; set; }

        [JsonProperty("FirstSubject")]
        [XmlElement(ElementName = "FirstSubject")]
        public string FirstSubject { get; set; }

        [JsonProperty("ClassOfDegree")]
        [XmlElement(ElementName = "ClassOfDegree")]
        public string ClassOfDegree { get; set; }

        [JsonProperty("Verified")]
        [XmlElement(ElementName = "Verified")]
        public string Verified { get; set; }
    }
}
