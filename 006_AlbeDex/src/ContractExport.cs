/*
 * Sets up the shared export logic to post staff contract data to the employees contracts endpoint.
 */
namespace AlbeDex
{
    public class ContractExport : BaseExport
    {
        public ContractExport(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/employees/contracts";
            MessageStem = "Contract Export";
        }
    }
}
