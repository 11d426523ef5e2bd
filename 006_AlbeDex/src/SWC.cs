/*
 * Sets up the shared export logic to post data to the swc endpoint.
 */
namespace AlbeDex
{
    public class SWC : BaseExport
    {
        public SWC(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/swc";
            MessageStem = "SWC Export";
        }
    }
}
