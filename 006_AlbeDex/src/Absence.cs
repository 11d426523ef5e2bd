/*
 * Points the shared import and export logic at the staff absences endpoint for both directions.
 */
namespace AlbeDex
{
    public class Absence : BaseImportExport
    {
        public Absence(string bearer) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/absences";
            MessageStem = "Staff Absence import/export";
        }
    }
}
