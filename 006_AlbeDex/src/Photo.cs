/*
 * Sets up the shared export logic to post staff photos to the employees photo endpoint.
 */
namespace AlbeDex
{
    public class Photo : BaseExport
    {
        public Photo(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/employees/photo";
            MessageStem = "Staff Photo Export";
        }
    }
    
}
