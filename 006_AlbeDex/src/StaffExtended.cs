/*
 * Sets up the shared export logic to post data to the extended employees endpoint.
 */
namespace AlbeDex
{
    public class StaffExtended : BaseExport
    {
        public StaffExtended(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/employees/extended";
            MessageStem = "Staff Extended Export";
        }
    }
}
