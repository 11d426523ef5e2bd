using System.Diagnostics;
using System.Windows.Forms;
using AlbeDex;
using Newtonsoft.Json;

namespace Setup
{
    public class SelfUpdate
    {
        /// <summary>
        /// Asks SAM for the latest version. When it differs from this one the download opens in the
        /// browser and the answer is true, so the window closes.
        /// </summary>
        public static bool Update2()
        {
            WebCalls.SetSystem();
            string bearer = WebCalls.BearerToken();
            if (string.IsNullOrEmpty(bearer))
            {
                MessageBox.Show("Failed to log in to SAM", "Version");
                return false;
            }
            string answer = "";
            new AlbeDex.Version(bearer, Application.ProductVersion).Import(ref answer);
            Test2.VersionCheck.LatestVersion latest = JsonConvert.DeserializeObject<Test2.VersionCheck.LatestVersion>(answer);
            if (latest == null)
            {
                MessageBox.Show("Unable to get version number from SAM", "Version");
                return false;
            }
            if (latest.latestVersion != Application.ProductVersion)
            {
                Process.Start(WebCalls.RootURL);
                return true;
            }
            MessageBox.Show("This is the latest version: v" + Application.ProductVersion, "Version");
            return false;
        }
    }
}
