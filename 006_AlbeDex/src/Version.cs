/*
 * Queries the version endpoint through Import and puts the given version in the query string
 * unescaped, for example "…/version?currentVersion=1.2".
 */
using System;

namespace AlbeDex
{
    public class Version : BaseImportExport
    {
        public Version(string bearer, string ver) : base(bearer)
        {
            URL = WebCalls.RootURL + "/api/v1/sims/version?currentVersion="+ver;
            MessageStem = "Staff Data Requests / version";
        }
        
    }
}
