/*
 * Holds process-wide connection settings and makes the raw HTTP calls that every endpoint class
 * relies on. SetSystem loads overrides into static fields from a Settings.xml beside the assembly.
 * It must run before endpoint objects are built, because their constructors copy RootURL at that
 * point. BearerToken trades user credentials and client settings for an access token at STS. Post
 * and GET then send requests with that token over one shared HttpClient and block until each
 * finishes. Post and GET report failures through ErrorFactory, ErrorMessage and the ref flags
 * rather than throwing.
 */
using CommonCore2;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Xml;

namespace AlbeDex
{
    public class WebCalls
    {
        /// <summary>
        /// Service root that endpoint classes put in front of their paths. It stays empty until
        /// SetSystem assigns the built-in default or the configured value.
        /// </summary>
        static string _RootURL = "";
        /// <summary>
        /// BearerToken posts to the token endpoint held here. The field is public and writable,
        /// while STS exposes it read-only.
        /// </summary>
        public static string _STS = "";
        /// <summary>
        /// Client credentials and scope sent with the token request. SetSystem replaces each one
        /// only when its Settings.xml node is present and non-empty.
        /// </summary>
        public static string Client_ID = "YOUR_CLIENT_ID";
        public static string Client_Secret = "YOUR_CLIENT_SECRET";
        public static string Scope = "openid YOUR_API_SCOPE";
        /// <summary>
        /// Records the protocol choice as text. It changes to "Fixed at 1.2" only together with the
        /// global protocol switch.
        /// </summary>
        public static string TLS = "Default";
        public static string Name = "Live";
        /// <summary>
        /// Keeps the latest login or request failure as text. Each failure overwrites it, and
        /// nothing resets it after a later success.
        /// </summary>
        public static string ErrorMessage = "";
        /// <summary>
        /// One client serves every call, so connections are reused. Headers go on each
        /// HttpRequestMessage, so no token is stored on the shared client.
        /// </summary>
        public static HttpClient httpClient = new HttpClient();
        /// <summary>
        /// While this is empty, GET sends no Accept header.
        /// </summary>
        static string Content_type = "";
        public static string STS { get { return _STS; } }
        public static string RootURL { get { return _RootURL; } }

        /// <summary>
        /// Resets both URLs to built-in defaults, then applies overrides from Settings.xml. Calling
        /// it again restores those two URL defaults, but client values from an earlier call survive
        /// when their nodes are missing.
        /// </summary>
        public static void SetSystem()
        {
            // The file is looked for next to the executing assembly, not in the working directory.
            string settingsPath = System.IO.Path.Combine(new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName, "Settings.xml");
            SuccessFactory.Add("Config File:" + settingsPath);
            _RootURL = "https://staffservice.example";
            _STS = "https://identity.example/connect/token";
            if (File.Exists(settingsPath))
            {
                SuccessFactory.Add("Config FileFound");
                XmlDocument xmlDoc = new XmlDocument();
                // Load sits outside the try, so malformed XML throws out of SetSystem instead of
                // being logged.
                xmlDoc.Load(settingsPath);
                try
                {
                    // Every XPath starts at the Settings root. A missing or empty node leaves the
                    // current value unchanged.
                    XmlNode xn = xmlDoc.SelectSingleNode("Settings/Name");

                    if (xn != null && !string.IsNullOrEmpty(xn.InnerXml))
                    {
                        Name = xn.InnerXml;
                    }

                    xn = xmlDoc.SelectSingleNode("Settings/WebLocations/ServiceRoot");
                    if (xn != null && !string.IsNullOrEmpty(xn.InnerXml))
                    {
                        _RootURL = xn.InnerXml;
                    }

                    xn = xmlDoc.SelectSingleNode("Settings/WebLocations/AuthServer");
                    if (xn != null && !string.IsNullOrEmpty(xn.InnerXml))
                    {
                        _STS = xn.InnerXml;
                    }

                    xn = xmlDoc.SelectSingleNode("Settings/Communications/TLS");
                    // Only the exact text "1.2" switches ServicePointManager to TLS 1.2 for the
                    // whole process. Any other value keeps the default.
                    if (xn != null && !string.IsNullOrEmpty(xn.InnerXml) && xn.InnerXml == "1.2")
                    {
                        TLS = "Fixed at 1.2";
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }

                    xn = xmlDoc.SelectSingleNode("Settings/SecurityFramework/Client_Id");
                    if (xn != null && !string.IsNullOrEmpty(xn.InnerXml))
                    {
                        Client_ID = xn.InnerXml;
                    }

                    xn = xmlDoc.SelectSingleNode("Settings/SecurityFramework/Client_Secret");
                    if (xn != null && !string.IsNullOrEmpty(xn.InnerXml))
                    {
                        Client_Secret = xn.InnerXml;
                    }

                    xn = xmlDoc.SelectSingleNode("Settings/SecurityFramework/Client_Scopes");
                    if (xn != null && !string.IsNullOrEmpty(xn.InnerXml))
                    {
                        Scope = xn.InnerXml;
                    }

                }
                catch (Exception ex)
                {
                    // A failure partway through stops reading, so later settings keep their
                    // previous values.
                    ErrorFactory.Add(ex.ToString());
                }
            }
            else
            {
                // Without the file, the built-in URLs and the client defaults stay in effect.
                ErrorFactory.Add("Didn't find the config file.");
            }
        }

        /// <summary>
        /// Password grant: posts form-encoded credentials from Settings, along with the client
        /// fields, to STS. Returns access_token, or null with ErrorMessage describing the failure.
        /// </summary>
        public static string BearerToken()
        {
            string _grant_type = "password";

            var values = new Dictionary<string, string>()
            {
                {"grant_type", _grant_type },
                {"username"      , Settings.SAMPUser },
                {"password"      , Settings.SAMPServerPassword },
                {"client_id"     , Client_ID },
                {"client_secret" , Client_Secret },
                {"scope"         , Scope }
            };

            var content = new FormUrlEncodedContent(values);


            // Blocks with Wait. The status code is not checked, so an error response is still
            // parsed for its error fields.
            var awaiter = httpClient.PostAsync(STS, content);
            awaiter.Wait();
            var taker = awaiter.Result.Content.ReadAsStringAsync();

            taker.Wait();

            // The body is deserialized and serialized again before JObject.Parse. A body that is
            // not a JSON object throws here, out of BearerToken.
            var obj = Newtonsoft.Json.Linq.JObject.Parse(JsonConvert.DeserializeObject(taker.Result).ToString());
            string token = (string)obj.SelectToken("access_token");

            // Example: error "invalid_grant" with description "bad password" gives "login error:
            // invalid_grant:bad password". With neither field, the message stays "login error:".
            if (token == null)
            {
                ErrorMessage = "login error:";
                var err = (string)obj.SelectToken("error");
                var desc = (string)obj.SelectToken("error_description");

                if (!string.IsNullOrEmpty(err))
                {
                    ErrorMessage = ErrorMessage + " " + err;
                }
                if (!string.IsNullOrEmpty(desc))
                {
                    ErrorMessage = ErrorMessage + ":" + desc;
                }
            }

            return token;
        }

        /// <summary>
        /// Sends Payload as UTF-8 JSON with Accept application/json and the bearer token. The body
        /// is returned even for error statuses, so callers can log it.
        /// </summary>
        public static string Post(string URL, string BearerToken, string Payload ,ref bool success, ref string status)
        {
            string returnValue = "";
            try
            {
                var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(URL),
                    Method = HttpMethod.Post
                };
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.Content = new StringContent(Payload, Encoding.UTF8, "application/json");
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", BearerToken);

                var awaiter = httpClient.SendAsync(request);
                awaiter.Wait();
                var value = awaiter.Result;
                // success is true only for 2xx. status holds the enum name, such as "NotFound" for
                // 404, not the number.
                success = value.IsSuccessStatusCode;
                status = value.StatusCode.ToString();
                // .Result blocks again while the body is read.
                returnValue = value.Content.ReadAsStringAsync().Result.ToString();
            }
            catch (Exception ex)
            {
                // After an exception, success and status keep the caller's values and the return
                // value stays empty. The callers pass false, so the call shows up as unsuccessful.
                ErrorFactory.Add("Exception thrown for URL: " + URL);
                ErrorFactory.Add(ex.ToString());
                ErrorMessage = ">>>>+" + URL + ": " + ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// Same flow as Post but with no request body. The Accept header is added only when
        /// Content_type is set.
        /// </summary>
        public static string GET(string URL, string BearerToken, ref bool success, ref string status)
        {
            string returnValue = "";
            try
            {
                var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(URL),
                    Method = HttpMethod.Get
                };
                if (Content_type != null && Content_type != "")
                {
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(Content_type));
                }

                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", BearerToken);

                var awaiter = httpClient.SendAsync(request);
                awaiter.Wait();
                var value = awaiter.Result;
                success = value.IsSuccessStatusCode;
                status = value.StatusCode.ToString();
                returnValue = value.Content.ReadAsStringAsync().Result.ToString();
            }
            catch (Exception ex)
            {
                ErrorFactory.Add("Exception thrown for URL: " + URL);
                ErrorFactory.Add(ex.ToString());
                ErrorMessage = ">>>>+" + URL + ": " + ex.Message;
            }

            // Returns an empty string when the request threw, so callers cannot tell that case
            // from an empty response body by the return value alone.
            return returnValue;
        }


    }
}
