/*
 * Builds a JSON list of today's salary contracts with each contract's NI number filled in. Export
 * first reads the basic staff report into a lookup from person external id to NI number. It then
 * deserialises the salary details for DateTime.Today and writes the matching NI number onto every
 * contract whose PersonExternalId is in the lookup. Only the contract list of the first group is
 * serialised. Any exception is logged through ErrorFactory, and the method then returns an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Contracts.PayrollExport;
using CommonCore2;
using SIMS.Processes;
using Newtonsoft.Json;

namespace SIMSInterface
{
    public class ContractExport
    {
        public class MapNI
        {
            public Guid ExternalId { get; set; }
            public string NINumber { get; set; }
        }

        public static string Export()
        {
            string returnVal = "";

            try
            {
                TPPersonEmployee tp = new TPPersonEmployee();
                XmlDocument staffDetail = new XmlDocument();
                staffDetail.InnerXml = tp.GetStaffBasic();
                Dictionary<Guid, string> nilookup = new Dictionary<Guid, string>();
                foreach (XmlNode letter in staffDetail.SelectNodes("SuperStarReport/Records/Record"))
                {
                    // Guid.Parse throws on a missing or malformed ExternalId, and the outer catch
                    // then ends the whole export with an empty string.
                    Guid externalId = Guid.Parse(letter["ExternalId"].InnerXml);
                    // For a repeated id the first record that carries an NINumber element wins,
                    // and a record without one leaves the id free for a later record.
                    if (!nilookup.ContainsKey(externalId))
                    {
                        if (letter["NINumber"] != null)
                            nilookup.Add(externalId, letter["NINumber"].InnerXml);
                    }
                }

                TPPayroll tpPayroll = new SIMS.Processes.TPPayroll();

                // The serialiser expects the salary XML to have a SalaryDetails root that holds
                // Contracts elements.
                XmlSerializer contracts = new XmlSerializer(typeof(List<Contracts.PayrollExport.Contracts>), new XmlRootAttribute("SalaryDetails"));
                TextReader textReader3 = new StringReader(tpPayroll.GetSalaryDetails(DateTime.Today));
                List<Contracts.PayrollExport.Contracts> cs = (List<Contracts.PayrollExport.Contracts>)contracts.Deserialize(textReader3);
                List<Contract> contractList = null;
                foreach (Contracts.PayrollExport.Contracts c in cs)
                {
                    contractList = c.Contract;
                    foreach (Contract item in contractList)
                    {
                        Guid key = Guid.Parse(item.PersonExternalId);
                        if (nilookup.ContainsKey(key))
                        {
                            item.NINumber = nilookup[key];
                        }
                    }
                    // This break stops after the first group, so contracts in any later group are
                    // neither stamped nor returned.
                    break;
                }

                // When the salary details hold no groups, contractList stays null and Json.NET
                // writes the text "null".
                returnVal = JsonConvert.SerializeObject(contractList);
            }
            catch (Exception ex)
            {
                ErrorFactory.Add("Error - :" + ex.ToString());
            }

            return returnVal;


        }

    }
}
