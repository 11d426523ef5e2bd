/*
 * Base class for every test, setting up shared data and a server once per process and fresh files
 * per test. On first construction it picks a free loopback port, rewrites Settings.xml beside the
 * test assembly to use it, and starts SamServer.Program, which is kept for the rest of the
 * process. Each construction then wipes Root, copies the sample school and server data, points the
 * server config at the school folder and logs in. Helpers read or edit that data, collect the log
 * and run the command-line program. Test parallelization is disabled because the tests share this
 * static state, a fixed Root and the process-wide Log.LogFile.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using CommonCore2;
using Newtonsoft.Json.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test gets fresh copies of the sample school and SAM data; the SAM stand-in runs on a free
    /// loopback port and the product's Settings.xml points at it.
    /// </summary>
    public abstract class World
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(World).Assembly.Location);
        /// <summary>
        /// Static fields initialize in textual order, so Bin is already set when FindRepo reads it;
        /// moving Repo above Bin would pass null.
        /// </summary>
        public static readonly string Repo = FindRepo();
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "hrassist-tests");
        public static readonly string SchoolFolder = Path.Combine(Root, "school");
        public static readonly string SamFolder = Path.Combine(Root, "sam");
        public static readonly string LogFile = Path.Combine(Root, "log.txt");
        public const string SIMSUser = "hrsync";
        public const string SIMSPassword = "hrsync-pass";
        /// <summary>
        /// Static, so the server is started only on the first construction and then serves every
        /// later test.
        /// </summary>
        private static SamServer.Program server;
        protected string Bearer;

        protected World()
        {
            if (server == null)
            {
                // Binding to port 0 lets the system choose a free port; the probe is stopped so
                // the server can bind to that port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                string settings = Path.Combine(Bin, "Settings.xml");
                File.WriteAllText(settings, Regex.Replace(File.ReadAllText(settings), @"127\.0\.0\.1:\d+", "127.0.0.1:" + port));
                server = new SamServer.Program(SamFolder, port);
                server.Start();
            }
            Log.LogFile = LogFile;
            // This runs before Root is deleted, so any log output it produces is removed along
            // with the previous test's files.
            ErrorFactory.Post();
            SuccessFactory.Post();
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
            Directory.CreateDirectory(SchoolFolder);
            File.Copy(Path.Combine(Repo, "stubs", "SIMS", "sample", "school.xml"), Path.Combine(SchoolFolder, "school.xml"));
            Directory.CreateDirectory(SamFolder);
            foreach (string file in Directory.GetFiles(Path.Combine(Repo, "stubs", "SamServer", "sample")))
            {
                File.Copy(file, Path.Combine(SamFolder, Path.GetFileName(file)));
            }
            JObject config = JObject.Parse(File.ReadAllText(Path.Combine(SamFolder, "config.json")));
            // Makes the server's config name the same school folder that the tests read and edit.
            config["SIMSServer"] = SchoolFolder;
            File.WriteAllText(Path.Combine(SamFolder, "config.json"), config.ToString());

            AlbeDex.WebCalls.SetSystem();
            // The steps run in order: set the system, store command-line credentials for task
            // "tests", fetch the bearer token, then log in and load staff.
            Settings.SetCommandLine("school-admin", "sam-pass", "tests");
            Bearer = AlbeDex.WebCalls.BearerToken();
            SIMSInterface.LoginHelper.SIMSlogin(SchoolFolder, "school", SIMSUser, SIMSPassword);
            SIMSInterface.NewSIMSStaff.SetUp(SchoolFolder, "school", SIMSUser, SIMSPassword);
            SIMSInterface.NewSIMSStaff.ReLoad();
        }

        private static string FindRepo()
        {
            string folder = Bin;
            // If no ancestor has "stubs", GetDirectoryName eventually returns null and
            // Path.Combine throws.
            while (!Directory.Exists(Path.Combine(folder, "stubs")))
            {
                folder = Path.GetDirectoryName(folder);
            }
            return folder;
        }

        /// <summary>
        /// The bodies the SAM stand-in received on a path, e.g. "employees-contracts", in order.
        /// </summary>
        protected static string[] Received(string name)
        {
            string folder = Path.Combine(SamFolder, "received");
            if (!Directory.Exists(folder))
            {
                return new string[0];
            }
            // Reads name-1.json, name-2.json and so on up to 100, stopping at the first missing
            // number; with ack-1 and ack-2 present but no ack-3, two bodies are returned.
            return Enumerable.Range(1, 100).Select(n => Path.Combine(folder, name + "-" + n + ".json"))
                .TakeWhile(File.Exists).Select(File.ReadAllText).ToArray();
        }

        protected static XDocument School()
        {
            return XDocument.Load(Path.Combine(SchoolFolder, "school.xml"));
        }

        protected static XElement Person(string niNumber)
        {
            // Loads school.xml afresh on each call; hyphens are removed before comparing, so
            // "AB-123456-C" matches "AB123456C". A missing NINumber counts as empty, and the
            // result is null when nothing matches.
            return School().Root.Element("Employees").Elements("Employee").FirstOrDefault(e => ((string)e.Element("NINumber") ?? "").Replace("-", "") == niNumber);
        }

        protected static void EditSchool(Action<XDocument> edit)
        {
            XDocument doc = School();
            edit(doc);
            doc.Save(Path.Combine(SchoolFolder, "school.xml"));
            // After saving, the staff data is reloaded so later calls see the edited file.
            SIMSInterface.NewSIMSStaff.ReLoad();
        }

        protected static void SamData(string file, string content)
        {
            File.WriteAllText(Path.Combine(SamFolder, file), content);
        }

        /// <summary>
        /// Posts both factories and answers the log written since the test began.
        /// </summary>
        protected static string Logged()
        {
            SuccessFactory.Post();
            ErrorFactory.Post();
            // Returns an empty string when nothing has created the log file.
            return File.Exists(LogFile) ? File.ReadAllText(LogFile) : "";
        }

        protected static void SaveCredentials(string task, string user, string password)
        {
            // Each save uses a new random encryption key.
            Credentials credentials = new Credentials(task) { username = user, password = password, encryptionKey = Guid.NewGuid() };
            credentials.Save();
        }

        /// <summary>
        /// Runs the command-line program as the scheduled task does; answers its exit code and what
        /// it added to its log.
        /// </summary>
        protected static int RunProgram(out string log, params string[] args)
        {
            // SetLog moves Log.LogFile to the program's own log; its path is kept, then the tests'
            // log is restored.
            Settings.SetLog();
            string programLog = Log.LogFile;
            Log.LogFile = LogFile;
            // The log's length before the run is the offset read from afterwards, so only the text
            // this run appended is returned.
            long before = File.Exists(programLog) ? new FileInfo(programLog).Length : 0;
            // Arguments are joined with spaces and not quoted, so an argument containing a space
            // reaches the program split in two.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "HRAssist-CommandLine.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                WorkingDirectory = Bin
            };
            // Mono's IOMAP setting makes file paths resolve regardless of case and backslashes.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(start))
            {
                program.WaitForExit();
                // FileShare.ReadWrite allows the read even if another handle still has the log
                // open; FileMode.Open throws if the log was never created.
                using (FileStream stream = new FileStream(programLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    stream.Seek(before, SeekOrigin.Begin);
                    log = new StreamReader(stream).ReadToEnd();
                }
                return program.ExitCode;
            }
        }
    }
}
