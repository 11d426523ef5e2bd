/*
 * Posts a JSON payload to the endpoint a subclass sets up and returns the response body, or null
 * when the call fails. Subclass constructors set URL and MessageStem after this base stores the
 * bearer token, so export needs no further setup.
 */
using CommonCore2;
using System;

namespace AlbeDex
{
    public abstract class BaseExport
    {
        protected string Response { get; set; } = null;
        protected string ReturnValue { get; set; } = null;
        protected string MessageStem { get; set; }
        protected string URL = "";
        protected string BearerToken = "";

        public BaseExport(string bearer)
        {
            BearerToken = bearer;
        }

        /// <summary>
        /// ErrorFactory.Commit runs before each call. Post catches its own exceptions and leaves
        /// success false, so an invalid URL or a network error reaches the unsuccessful branch with
        /// an empty status and body, and three log lines are written.
        /// </summary>
        public virtual string export(string payLoad)
        {
            ErrorFactory.Commit();
            bool success = false;
            string status ="";
            string Response = "";
            try
            {
                Response = WebCalls.Post(URL, BearerToken,payLoad, ref success, ref status);
                if (success == false)
                {
                    ErrorFactory.Add(MessageStem + " failed: Web response unsuccessful");
                    ErrorFactory.Add(MessageStem + " failed: " + status);
                    ErrorFactory.Add(MessageStem + " web response: " + Response);
                    Response = null;
                }
            }
            catch (Exception ex)
            {
                ErrorFactory.Add(MessageStem + " failed: " + ex.ToString());
                ErrorFactory.Add(MessageStem + " failed: " + status);
                ErrorFactory.Add(MessageStem + " web response: " + Response);
                Response = null;
            }
            return Response;
        }    
    }

}
