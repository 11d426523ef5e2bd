using System.Windows.Forms;
using AlbeDex;

namespace Setup
{
    /// <summary>
    /// Shows the web settings read from Settings.xml. The client secret is not shown.
    /// </summary>
    public class Settings : Form
    {
        private TextBox textBoxSettings = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill };

        public Settings()
        {
            Text = "Settings";
            ClientSize = new System.Drawing.Size(460, 110);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(textBoxSettings);
        }

        public void LoadData()
        {
            textBoxSettings.Text =
                "Name: " + WebCalls.Name + "\r\n" +
                "Service root: " + WebCalls.RootURL + "\r\n" +
                "Sign-in server: " + WebCalls.STS + "\r\n" +
                "TLS: " + WebCalls.TLS + "\r\n" +
                "Client id: " + WebCalls.Client_ID + "\r\n" +
                "Scope: " + WebCalls.Scope;
        }
    }
}
