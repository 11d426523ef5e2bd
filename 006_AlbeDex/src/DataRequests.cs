/*
 * Reads the config endpoint through the inherited Import. Export is overridden to throw, so this
 * endpoint supports reading only.
 */
using System;

namespace AlbeDex
{
    public class DataRequests : BaseImportExport
    {
        public DataRequests(string bearer) : base(bearer)
        {          
            URL = WebCalls.RootURL + "/api/v1/sims/config";
            MessageStem = "Staff Data Requests / config";          
        }

        public override string export(string payLoad)
        {
            throw new Exception(MessageStem + "Export Not implemented.");
        }
    }
}
