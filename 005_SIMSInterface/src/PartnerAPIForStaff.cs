/*
 * Wraps the ThirdPartyCommands employee commands, creating a fresh command for each call from the
 * stored connection details and returning the command's XML result.
 */
using System;
using System.Xml;
using ThirdPartyCommands;
namespace SIMSInterface
{
    public class PartnerAPIForStaff
    {
        private bool WindowsUser = false;

        private string Server = "";
        private string Database = "";
        private string User = "";
        private string Password = "";

        public PartnerAPIForStaff(string server, string database, string user, string password)
        {

            Server = server;
            Database = database;
            User = user;
            Password = password;
            // A user name containing a backslash sets WindowsUser, which every command receives; a
            // null user throws here.
            WindowsUser = user.Contains(@"\");

        }

        public XmlDocument SaveStaff(string XmlStaff)
        {
            SetXmlEmployeesCommand s = new SetXmlEmployeesCommand(Server, Database, WindowsUser, User, Password, 0);

            return s.ExecuteCommand(XmlStaff);

        }

        public XmlDocument GetAllStaff()
        {
            XmlDocument doc = new XmlDocument();
            GetXmlEmployeesCommand s = new GetXmlEmployeesCommand( Server,  Database, WindowsUser, User, Password, 0);
         
            return s.ExecuteCommand();

        }

        public XmlDocument GetStaffAtDate(DateTime effectiveDate)
        {
            XmlDocument doc = new XmlDocument();
            GetXmlEmployeesCommand s = new GetXmlEmployeesCommand(Server, Database, WindowsUser, User, Password, 0);
            return s.ExecuteCommand(effectiveDate);

        }

    }
}
