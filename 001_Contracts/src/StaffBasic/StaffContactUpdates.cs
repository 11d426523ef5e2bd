/*
 * Defines contact-detail updates for staff. Each update carries an NINumber, a home address, a
 * next of kin with its own address and phones, and lists of email and phone entries. Every value,
 * including dates and the Main and UseForElectronicComms markers, is plain text with no checking.
 * List members marked XmlElement are written as repeated elements named eMails or Phones directly
 * in their parent, one per entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.StaffBasic
{
    /// <summary>
    /// The members are public, so XmlSerializer and Json.NET write them all to the payload.
    /// </summary>
    public class StaffContactUpdates
    {
        /// <summary>
        /// No attribute renames it, so it serializes as _staffContacts; in XML the list gets a
        /// wrapper element of that name holding StaffContactUpdate items.
        /// </summary>
        public List<StaffContactUpdate> _staffContacts { set; get; }
    }

    public class StaffContactUpdate
    {
        public string NINumber { get; set; }
        [XmlElement(ElementName = "HomeAddress")]
        public Address HomeAddress { get; set; }
        [XmlElement(ElementName = "NextOfKin")]
        public cNextOfKin NextOfKin { get; set; }
        /// <summary>
        /// Each entry becomes its own eMails element; a null list writes none.
        /// </summary>
        [XmlElement(ElementName = "eMails")]
        public List<Emails> eMails { get; set; }
        [XmlElement(ElementName = "Phones")]
        public List<Phones> Phones { get; set; }
    }

    /// <summary>
    /// Next-of-kin details, with their own address and phones.
    /// </summary>
    public class cNextOfKin
    {
        public string Title { get; set; }
        public string Forename { get; set; }
        public string MiddleNames { get; set; }
        public string Surname { get; set; }
        public string Relationship { get; set; }
        /// <summary>
        /// Reuses Address, so next-of-kin addresses share the home address layout.
        /// </summary>
        [XmlElement(ElementName = "HomeAddress")]
        public Address HomeAddress { get; set; }
        [XmlElement(ElementName = "Phones")]
        public List<Phones> Phones { get; set; }
    }

    public class Phones
    {
        private string[] Devices = new string[] { "Telephone" };
        private string[] Locations = new string[] { "Home", "Work", "Other", "Mobile" };
        public string Device { get; set; }
        public string Location { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Main and UseForElectronicComms are strings, not booleans, and pass through unchanged.
        /// </summary>
        public string Main { get; set; }
        public string UseForElectronicComms { get; set; }
    }

    public class Emails
    {
        private string[] Locations = new string[] { "Home", "Work", "Other" };
        public string Location { get; set; }
        public string eMail { get; set; }
        public string Main { get; set; }
        public string UseForElectronicComms { get; set; }
    }

    /// <summary>
    /// Shared by StaffContactUpdate and cNextOfKin; AddressStartDate is text, not a date.
    /// </summary>
    public class Address
    {
        [XmlElement(ElementName = "AddressStartDate")]
        public string AddressStartDate { get; set; }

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

        [XmlElement(ElementName = "District")]
        public string District { get; set; }

        [XmlElement(ElementName = "HouseName")]
        public string HouseName { get; set; }

        [XmlElement(ElementName = "Apartment")]
        public string Apartment { get; set; }

        [XmlElement(ElementName = "County")]
        public string County { get; set; }
    }
}
