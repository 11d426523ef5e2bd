/*
 * Maps a per_employees document to Per_employee objects with XmlSerializer. Each employee element
 * yields one object holding identifiers, bank details, employment dates, initials and other
 * attributes as strings. Storing everything as text keeps values such as account numbers exactly
 * as written, including leading zeros. A missing attribute leaves its property null.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_employee")]
    public class Per_employee
    {
        /// <summary>
        /// person_id uses the same attribute name as person_id on per_contract, so contracts and
        /// employees can only be related by equal strings.
        /// </summary>
        [XmlAttribute(AttributeName = "person_id")]
        public string Person_id { get; set; }
        [XmlAttribute(AttributeName = "dbase_id")]
        public string Dbase_id { get; set; }
        [XmlAttribute(AttributeName = "external_id")]
        public string External_id { get; set; }
        /// <summary>
        /// bank_account and bank_sortcode are strings, so a value beginning with 0 keeps that
        /// digit, which a numeric type would drop.
        /// </summary>
        [XmlAttribute(AttributeName = "bank_account")]
        public string Bank_account { get; set; }
        [XmlAttribute(AttributeName = "bank_sortcode")]
        public string Bank_sortcode { get; set; }
        [XmlAttribute(AttributeName = "capstaffno")]
        public string Capstaffno { get; set; }
        /// <summary>
        /// employment_end and employment_start are not parsed. An element without employment_end
        /// gives a null Employment_end.
        /// </summary>
        [XmlAttribute(AttributeName = "employment_end")]
        public string Employment_end { get; set; }
        [XmlAttribute(AttributeName = "employment_start")]
        public string Employment_start { get; set; }
        [XmlAttribute(AttributeName = "initials")]
        public string Initials { get; set; }
        [XmlAttribute(AttributeName = "ni_number")]
        public string Ni_number { get; set; }
        /// <summary>
        /// The type attribute is held as free text, and nothing here limits it to particular
        /// values.
        /// </summary>
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_employee element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_employees")]
    public class Per_employees
    {
        [XmlElement(ElementName = "per_employee")]
        public List<Per_employee> Per_employee { get; set; }
    }

}
