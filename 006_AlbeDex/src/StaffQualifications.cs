/*
 * Sets up the shared export logic to post staff qualifications to the employees qualifications
 * endpoint.
 */
namespace AlbeDex
{
    public class StaffQualifications : BaseExport
    {
        public StaffQualifications(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/employees/qualifications";
            MessageStem = "Staff Qualifications Export";
            
        }
    }
}
