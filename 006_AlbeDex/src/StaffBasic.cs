/*
 * Points the shared import and export logic at the base employees endpoint, so staff records can
 * be fetched and posted.
 */
using CommonCore2;

namespace AlbeDex
{
    public class StaffBasic : BaseImportExport
    {
        public StaffBasic(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/employees";
            MessageStem = "Staff Basic Import/Export";
        }        
    }
}
