/*
 * Sets up the shared export logic to post lookup data to the lookups endpoint.
 */
namespace AlbeDex
{
    public class Lookups : BaseExport
    {
        public Lookups(string bearer) : base(bearer)
        {            
            URL = WebCalls.RootURL + "/api/v1/sims/lookups";
            MessageStem = "lookup Export";
        }
    }
}
