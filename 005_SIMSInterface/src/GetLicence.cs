/*
 * Runs the HR assistant XML command against the given database, returns the licensee and passes
 * the configuration text back through Config.
 */
using System;
using System.Linq;
using ThirdPartyCommands;
using System.Xml;
using SIMS.Processes;

namespace SIMSInterface
{
    public class GetLicence
    {
        static string LicensedFor = "Unlicenced";
        public static string GetLicencee(string Server, string Database, string User, string Password, out string Config)
        {
            

            // The third argument is true when the user name contains a backslash, e.g.
            // domain\name.
            GetXmlHRAssistantCommand command = new GetXmlHRAssistantCommand(Server, Database, User.Contains('\\'), User, Password, 0);
            XmlDocument document = command.ExecuteCommand();

            LicensedFor = document.SelectSingleNode("HRA_Config//Licensee").InnerXml;
            Config = document.SelectSingleNode("HRA_Config//configuration").InnerText;
            
            return LicensedFor;
        }
    }
}
