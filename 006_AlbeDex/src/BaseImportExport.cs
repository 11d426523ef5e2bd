/*
 * Adds a GET-based Import to the shared export base and reuses the URL, token and message stem
 * that each subclass constructor sets. The fetched body comes back through the ref payload, and
 * the return value reports the outcome.
 */
using System;

namespace AlbeDex
{
    public class BaseImportExport : BaseExport
    {
        /// <summary>
        /// Returns the status name on success, for example "OK" for 200, and null on failure.
        /// payLoad is overwritten with whatever GET returns, including an error body or an empty
        /// string.
        /// </summary>
        public string Import(ref string payLoad)
        {
            CommonCore2.ErrorFactory.Commit();
            bool success = false;
            string status = "";
            try
            {
                payLoad = WebCalls.GET(URL, BearerToken, ref success, ref status);
                if (success == false)
                {
                    CommonCore2.ErrorFactory.Add(MessageStem + " failed: Web response unsuccessful");
                    CommonCore2.ErrorFactory.Add(MessageStem + " import failed: " + (status == null ? "null" : status));
                    status = null;
                }
            }
            catch (Exception ex)
            {
                CommonCore2.ErrorFactory.Add(MessageStem + " import failed: " + ex.ToString());
                CommonCore2.ErrorFactory.Add(MessageStem + " import failed: " + (status == null ? "null" : status));
                status = null;
            }

            return status;
        }

        public BaseImportExport(string bearer) : base(bearer)
        {
        }
    }
}
