/*
 * Maps a P7_Import XML document onto classes for XmlSerializer, matching each element and
 * attribute by the name in its Xml attribute rather than by the C# name. The P7_Import root holds
 * one object per section, and each wrapper class shown here collects its repeated row elements
 * into a List. Every row keeps its attributes as strings, so dates, ids and numbers reach the
 * caller as text to be parsed there.
 */
using System.Collections.Generic;

namespace Contracts.FMSImport {
	/// <summary>
	/// One superannuation value row. application_date and value are not typed as a date or a
	/// number, so text that would not parse still deserialises, and an attribute missing from the
	/// element leaves its property null.
	/// </summary>
	[System.Xml.Serialization.XmlRoot(ElementName = "per_superannuation_value")]
	public class Per_superannuation_value {
		[System.Xml.Serialization.XmlAttribute(AttributeName = "superannuation_value_id")]
		public string Superannuation_value_id { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "superannuation_code")]
		public string Superannuation_code { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "application_date")]
		public string Application_date { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "value")]
		public string Value { get; set; }
		/// <summary>
		/// rowversion is held as the attribute's text, unchanged.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute(AttributeName = "rowversion")]
		public string Rowversion { get; set; }
	}

	/// <summary>
	/// A List, so every per_superannuation_value element in the file is kept.
	/// </summary>
	[System.Xml.Serialization.XmlRoot(ElementName = "per_superannuation_values")]
	public class Per_superannuation_values {
		/// <summary>
		/// XmlElement on the List, with no XmlArray, means the rows sit directly inside
		/// per_superannuation_values with no extra wrapper element, and they are added in document
		/// order.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "per_superannuation_value")]
		public List<Per_superannuation_value> Per_superannuation_value { get; set; }
	}

	/// <summary>
	/// One person row. DOB stays a string in whatever format the file uses, and title is plain text
	/// here, with nothing linking it to the Sims_title rows.
	/// </summary>
	[System.Xml.Serialization.XmlRoot(ElementName = "sims_person")]
	public class Sims_person {
		[System.Xml.Serialization.XmlAttribute(AttributeName = "person_id")]
		public string Person_id { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "dbase_id")]
		public string Dbase_id { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "title")]
		public string Title { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "chosen_forename")]
		public string Chosen_forename { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "DOB")]
		public string DOB { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "gender")]
		public string Gender { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "surname")]
		public string Surname { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "midname")]
		public string Midname { get; set; }
	}

	/// <summary>
	/// A List, so every sims_person element in the file is kept.
	/// </summary>
	[System.Xml.Serialization.XmlRoot(ElementName = "sims_persons")]
	public class Sims_persons {
		/// <summary>
		/// This is bound the same flat way as the superannuation rows, with each sims_person child
		/// becoming one entry.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "sims_person")]
		public List<Sims_person> Sims_person { get; set; }
	}

	/// <summary>
	/// One title lookup row, pairing title_id and code with the description text in title_des.
	/// </summary>
	[System.Xml.Serialization.XmlRoot(ElementName = "sims_title")]
	public class Sims_title {
		[System.Xml.Serialization.XmlAttribute(AttributeName = "title_id")]
		public string Title_id { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "code")]
		public string Code { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "title_des")]
		public string Title_des { get; set; }
	}

	[System.Xml.Serialization.XmlRoot(ElementName = "sims_titles")]
	public class Sims_titles {
		/// <summary>
		/// Each sims_title child becomes one entry in document order, and a sims_titles element
		/// with no children yields no entries.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "sims_title")]
		public List<Sims_title> Sims_title { get; set; }
	}

	/// <summary>
	/// Root of the import. Each section is bound by element name, and a section missing from the
	/// XML leaves its property null.
	/// </summary>
	[System.Xml.Serialization.XmlRoot(ElementName = "P7_Import")]
	public class P7_Import {
		[System.Xml.Serialization.XmlElement(ElementName = "per_contracts")]
		public Per_contracts Per_contracts { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_contract_allowances")]
		public Per_contract_allowances Per_contract_allowances { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_allowances")]
		public Per_allowances Per_allowances { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_allowance_awards")]
		public Per_allowance_awards Per_allowance_awards { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_contract_pay_scales")]
		public Per_contract_pay_scales Per_contract_pay_scales { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_contract_pay_ranges")]
		public Per_contract_pay_ranges Per_contract_pay_ranges { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_range_pay_scales")]
		public Per_range_pay_scales Per_range_pay_scales { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_pay_scales")]
		public Per_pay_scales Per_pay_scales { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_range_awards")]
		public Per_range_awards Per_range_awards { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_awards")]
		public Per_awards Per_awards { get; set; }
		/// <summary>
		/// Suspensions are kept as the raw element, so any child elements inside
		/// per_contract_suspensions are read but not mapped to objects.
		/// </summary>
		[System.Xml.Serialization.XmlAnyElement(Name = "per_contract_suspensions")]
		public System.Xml.XmlElement Per_contract_suspensions { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_employees")]
		public Per_employees Per_employees { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_employment_types")]
		public Per_employment_types Per_employment_types { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_financial_subgroups")]
		public Per_financial_subgroups Per_financial_subgroups { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_ni_rates")]
		public Per_ni_rates Per_ni_rates { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_ni_rate_bands")]
		public Per_ni_rate_bands Per_ni_rate_bands { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_posts")]
		public Per_posts Per_posts { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_service_terms")]
		public Per_service_terms Per_service_terms { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_range_service_terms")]
		public Per_range_service_terms Per_range_service_terms { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_service_term_superannuations")]
		public Per_service_term_superannuations Per_service_term_superannuations { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_superannuations")]
		public Per_superannuations Per_superannuations { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "per_superannuation_values")]
		public Per_superannuation_values Per_superannuation_values { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "sims_persons")]
		public Sims_persons Sims_persons { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "sims_titles")]
		public Sims_titles Sims_titles { get; set; }
		/// <summary>
		/// Version is read from an attribute on the root that has no namespace, and it is kept as
		/// text.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute(AttributeName = "Version")]
		public string Version { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "cmn", Namespace = "http://www.w3.org/2000/xmlns/")]
		public string Cmn { get; set; }
		[System.Xml.Serialization.XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
		public string Xsi { get; set; }
		/// <summary>
		/// This binds xsi:noNamespaceSchemaLocation, which names the schema for elements without a
		/// namespace; it is kept only as text.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute(AttributeName = "noNamespaceSchemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
		public string NoNamespaceSchemaLocation { get; set; }
	}
}
