/*
 * Sets up the shared export logic to post acknowledgements to the ack endpoint.
 */
namespace AlbeDex
{
    public class AckModel : BaseExport
    {
        public AckModel(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/ack";
            MessageStem = "Acknowledgement";
        }
    }
}
