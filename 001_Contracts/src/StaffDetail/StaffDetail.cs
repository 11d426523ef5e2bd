/*
 * Maps a staff-detail SuperStarReport XML document: the root holds a Version and a Records wrapper
 * of repeated Record elements, each an NI number with address, phone and home email text. These
 * Record and SuperStarReport types share their names and the SuperStarReport root element with
 * Contracts.Staff.Qualifications, so code that imports both namespaces must qualify them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.StaffDetail
{
    /// <summary>
    /// XmlRoot applies only when a Record is serialized on its own; inside Records it takes the
    /// name given by the XmlElement there.
    /// </summary>
    [XmlRoot(ElementName = "Record")]
    public class Record
    {

        [XmlElement(ElementName = "NINumber")]
        public string NINumber { get; set; }

        [XmlElement(ElementName = "HouseNumber")]
        public string HouseNumber { get; set; }

        [XmlElement(ElementName = "Street")]
        public string Street { get; set; }

        [XmlElement(ElementName = "Town")]
        public string Town { get; set; }

        [XmlElement(ElementName = "Country")]
        public string Country { get; set; }

        [XmlElement(ElementName = "Postcode")]
        public string Postcode { get; set; }

        [XmlElement(ElementName = "MobileTelephone")]
        public string MobileTelephone { get; set; }

        [XmlElement(ElementName = "AddressStartDate")]
        public string AddressStartDate { get; set; }

        [XmlElement(ElementName = "HomeTelephone")]
        public string HomeTelephone { get; set; }

        [XmlElement(ElementName = "HomeEmail")]
        public string HomeEmail { get; set; }

        [XmlElement(ElementName = "District")]
        public string District { get; set; }

        [XmlElement(ElementName = "HouseName")]
        public string HouseName { get; set; }

        [XmlElement(ElementName = "Apartment")]
        public string Apartment { get; set; }

        [XmlElement(ElementName = "County")]
        public string County { get; set; }
    }

    [XmlRoot(ElementName = "Records")]
    public class Records
    {
        [XmlElement(ElementName = "Record")]
        public List<Record> Record { get; set; }
    }

    [XmlRoot(ElementName = "SuperStarReport")]
    public class SuperStarReport
    {
        [XmlElement(ElementName = "Version")]
        public string Version { get; set; }

        /// <summary>
        /// Unlike the qualifications report, records sit inside this Records element rather than
        /// directly under the root.
        /// </summary>
        [XmlElement(ElementName = "Records")]
        public Records Records { get; set; }
    }
}
