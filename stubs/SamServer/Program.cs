// Stand-in for the SAM HR web service and its sign-in server, for this project's calls only.
// Run: mono SamServer.exe <dataFolder> [port]   (listens on http://127.0.0.1:<port>/, 5080 unless given)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace SamServer
{
    public class Program
    {
        private static readonly string[] PostPaths = { "employees", "employees/contracts", "employees/extended", "employees/photo",
            "employees/qualifications", "absences", "swc", "lookups", "ack" };
        private static readonly string[] GetPaths = { "config", "version", "employees", "absences" };

        private readonly string dataFolder;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly HttpListener listener = new HttpListener();

        public Program(string dataFolder, int port)
        {
            this.dataFolder = dataFolder;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            Program server = new Program(args[0], args.Length > 1 ? int.Parse(args[1]) : 5080);
            server.Start();
            Console.WriteLine("SAM stand-in listening on " + server.listener.Prefixes.First());
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(Serve, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(Serve, null);
            }
            catch (Exception)
            {
                return;
            }
            int status;
            string body;
            lock (tokens)
            {
                status = Answer(context.Request, out body);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private int Answer(HttpListenerRequest request, out string body)
        {
            string path = request.Url.AbsolutePath.Trim('/');
            string sent = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            if (path == "connect/token" && request.HttpMethod == "POST")
            {
                return SignIn(HttpUtility.ParseQueryString(sent), out body);
            }
            body = "{}";
            if (!path.StartsWith("api/v1/sims/"))
            {
                return 404;
            }
            string authorization = request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7)))
            {
                return 401;
            }
            path = path.Substring("api/v1/sims/".Length);
            if (request.HttpMethod == "GET" && GetPaths.Contains(path))
            {
                string file = Path.Combine(dataFolder, path + ".json");
                if (!File.Exists(file))
                {
                    return 404;
                }
                body = File.ReadAllText(file);
                return 200;
            }
            if (request.HttpMethod == "POST" && PostPaths.Contains(path))
            {
                string received = Path.Combine(dataFolder, "received");
                Directory.CreateDirectory(received);
                string name = path.Replace('/', '-');
                int n = Directory.GetFiles(received, name + "-*.json").Length + 1;
                File.WriteAllText(Path.Combine(received, name + "-" + n + ".json"), sent);
                body = "{\"status\":\"received\"}";
                return 200;
            }
            return 404;
        }

        /// <summary>
        /// The password grant: the user and password of account.json get a new bearer token.
        /// </summary>
        private int SignIn(System.Collections.Specialized.NameValueCollection form, out string body)
        {
            JObject account = JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "account.json")));
            if (form["grant_type"] == "password" && form["username"] == (string)account["username"] && form["password"] == (string)account["password"])
            {
                string token = Guid.NewGuid().ToString();
                tokens.Add(token);
                body = new JObject { ["access_token"] = token, ["token_type"] = "Bearer" }.ToString();
                return 200;
            }
            body = "{\"error\":\"invalid_grant\",\"error_description\":\"invalid_username_or_password\"}";
            return 400;
        }
    }
}
