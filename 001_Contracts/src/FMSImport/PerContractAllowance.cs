/*
 * Maps per_contract_allowances to a list of Per_contract_allowance objects through XmlSerializer.
 * Each object ties an allowance code to a contract by its contract_id and carries an amount, a pay
 * factor and a date range, all held as the strings in the file.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Contracts.FMSImport
{
    [XmlRoot(ElementName = "per_contract_allowance")]
    public class Per_contract_allowance
    {
        [XmlAttribute(AttributeName = "contract_allowance_id")]
        public string Contract_allowance_id { get; set; }
        /// <summary>
        /// This record refers to the allowance by allowance_code, not by the allowance_id used on
        /// per_allowance and per_allowance_award. The two are different attribute names.
        /// </summary>
        [XmlAttribute(AttributeName = "allowance_code")]
        public string Allowance_code { get; set; }
        [XmlAttribute(AttributeName = "contract_id")]
        public string Contract_id { get; set; }
        [XmlAttribute(AttributeName = "amount")]
        public string Amount { get; set; }
        /// <summary>
        /// end_date and start_date are not compared or parsed. An element without end_date leaves
        /// End_date null.
        /// </summary>
        [XmlAttribute(AttributeName = "end_date")]
        public string End_date { get; set; }
        /// <summary>
        /// pay_factor and amount are independent strings, so a record can carry either one, both or
        /// neither.
        /// </summary>
        [XmlAttribute(AttributeName = "pay_factor")]
        public string Pay_factor { get; set; }
        [XmlAttribute(AttributeName = "start_date")]
        public string Start_date { get; set; }
        [XmlAttribute(AttributeName = "rowversion")]
        public string Rowversion { get; set; }
    }

    /// <summary>
    /// A List, so every per_contract_allowance element in the file is kept.
    /// </summary>
    [XmlRoot(ElementName = "per_contract_allowances")]
    public class Per_contract_allowances
    {
        [XmlElement(ElementName = "per_contract_allowance")]
        public List<Per_contract_allowance> Per_contract_allowance { get; set; }
    }

}
