/*
 * Hosts the main setup window, linking the designer-built controls to the shared
 * CommonCore2.Settings, the Credentials store and the ScheduledTasks helper. The constructor loads
 * command-line settings into the text boxes, and each later edit to the user, password or task
 * name is written back to Settings through GUIChanges. Scheduling reads the credentials from
 * Settings, not from the boxes, so the two stay in step only through those change handlers. The
 * report buttons depend on state in Test2.TestBase that is filled only after a test run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security;
using System.Security.Principal;
using System.Diagnostics;
using System.IO;
using AlbeDex;
using CommonCore2;

namespace Setup
{
    /// <summary>
    /// Main interface to configure and run SIMS setup
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Help texts join (char)13 and (char)10 to break lines, so each piece shows on its own
        /// line in the rich text box.
        /// </summary>
        private string richTextBoxSAMText = 
            "Please provide your GarviVel web login credentials for the SAM People" + (char)13 + (char)10 +
            "data exchange.  " + (char)13 + (char)10 +
            "In case of problems, please contact your GarviVel support desk.";
            private string richTextBoxTaskUserText = 
            "(Optional) " + (char)13 + (char)10 + 
            "Please provide the details of a user which has:" + (char)13 + (char)10 +
            "  a.  Access to SIMS Dlls,  " + (char)13 + (char)10 +
            "  b.  Access to web e.g. https:\\\\www.garvivel.example;" + (char)13 + (char)10 +
            "  c.  Access to port 433 (or alternative for secure http." + (char)13 + (char)10 +
            "  d.  Permission to run scheduled tasks." + (char)13 + (char)10 + 
            "It is assumed that the administrator setting up this" +
            " application also has the above rights." + (char)13 + (char)10 + 
            "In case of problems, please contact your SIMS support desk.";
        private string upgradeText =
            "This version of the application has upgraded security which requires that" +
            " you remove and re-instate the scheduled task.because the data passed in the" +
            " call has been changed.  Simply press the red 'Cancel' button, top right and then add " +
            "credentials if needed before pressing the" +
            "'Schedule' button top right in green. Once set then press the green 'Run' button to test the task." +
            "  Use the 'View' (Log) button in light blue to check that it is working correctly.";
        private string HelpActions = 
            "Please check that the data above is correct and then:" + (char)13 + (char)10 +
            "  a.  Press Schedule to set the scheduled task" + (char)13 + (char)10 + 
            "  b.  Press Cancel to remove a scheduled task called Task Name." + (char)13 + (char)10 + 
            "  c.  Press Test to check that the data exchange is working." + (char)13 + (char)10 +
            "  d.  Press Help to see this information." + (char)13 + (char)10 +
            "  e.  Press exit to leave the application." + (char)13 + (char)10 + 
            "Please note that these applications access sensitive staff data: Please use appropriately." + (char)13 + (char)10 +
            "In case of problems please check the Windows task scheduler.";
        /// <summary>
        /// Keyed by each button's caption, so two buttons with the same Text would make
        /// Dictionary.Add throw during construction; "Basic"/"Basics" and "Absence"/"Absences"
        /// differ only by a final letter.
        /// </summary>
        public Dictionary<string,Button> TestButtons = new Dictionary<string,Button>();
        public MainForm(string[] args)
        {
            // Must run first: every later line touches controls that exist only after
            // InitializeComponent.
            InitializeComponent();
            // Settings have to be loaded from the arguments before the three reads below, or the
            // boxes would show values that were never loaded.
            CommonCore2.Settings.LoadGUICommandLine(args);
            // The TextChanged handlers are already attached, so these assignments also call
            // GUIChanges with the same values they just read.
            textBoxSAMUser.Text = CommonCore2.Settings.SAMPUser;
            textBoxSAMPassword.Text = CommonCore2.Settings.SAMPServerPassword;
            textBoxTaskName.Text = CommonCore2.Settings.ScheduledTaskName;
            string resultMessage = CommonCore2.Settings.SetLog();
            if (resultMessage != null)
            {
                richTextBoxInfo.Text += resultMessage;
            }
            LoadTestButtonDictionary();
            AlbeDex.WebCalls.SetSystem();
            textBoxBaseURL.Text = AlbeDex.WebCalls.Name;
            // Built from the task name shown in the box, so it reflects the name just loaded from
            // Settings.
            CommonCore2.Credentials check = new Credentials(textBoxTaskName.Text);
            if (!check.Exist)
            {
                // Shown when no stored credentials exist for this task name, asking the user to
                // re-create the scheduled task.
                richTextBoxInfo.Text += upgradeText;
                richTextBoxInfo.Refresh();
            }
            // Hidden here even though the designer makes it visible; its Click handler is
            // buttonVersion_Click.
            buttonUpdate.Visible = false;
        }

        public void LoadTestButtonDictionary()
        {
            TestButtons.Add(buttonSAMLogin.Text, buttonSAMLogin);
            TestButtons.Add(buttonSIMSLogin.Text, buttonSIMSLogin);
            TestButtons.Add(buttonSAMRequests.Text, buttonSAMRequests);
            TestButtons.Add(buttonBasicExport.Text, buttonBasicExport);
            TestButtons.Add(buttonVersion.Text, buttonVersion);
            TestButtons.Add(buttonAbsenceExport.Text, buttonAbsenceExport);
            TestButtons.Add(buttonImportAbsence.Text, buttonImportAbsence);
            TestButtons.Add(buttonExportExtended.Text, buttonExportExtended);
            TestButtons.Add(buttonPhotoExport.Text, buttonPhotoExport);
            TestButtons.Add(buttonQualsExport.Text, buttonQualsExport);
            TestButtons.Add(buttonSIMSLicence.Text, buttonSIMSLicence);
            TestButtons.Add(buttonBasicImport.Text, buttonBasicImport);
            TestButtons.Add(buttonSWCExport.Text, buttonSWCExport);
            TestButtons.Add(buttonContractExport.Text, buttonContractExport);
        }

        public string User
        {
            get { return textBoxTaskUser.Text; }
        }

        public string Password
        {
            get { return textBoxTaskPassword.Text; }
        }

        public string TaskName
        {
            get { return textBoxTaskName.Text; }
        }

        public string TaskApplication
        {
            get { return "HRAssist-CommandLine.exe "; }
        }

        private void buttonSetup_Click(object sender, EventArgs e)
        {
            
            // The interval is clamped to 6..1440 minutes: empty stays 6, "3" becomes 6, "2000"
            // becomes 1440, and "12" stays 12.
            int interval = 6;
            if (!string.IsNullOrEmpty(textBoxInterval.Text))
            {
                if (int.TryParse(textBoxInterval.Text, out interval))
                {
                    if (interval < 6)
                    {
                        interval = 6; ;
                    }
                    if (interval > 1440)
                    {
                        interval = 1440;
                    }
                }
                else
                {
                    // TryParse sets interval to 0 on failure, so it has to be reset here; pasted
                    // text such as "ab" can get past the CheckDigit filter.
                    interval = 6;
                }
            }
            // Writes the clamped value back so the box shows what was actually scheduled.
            textBoxInterval.Text = interval.ToString();
            Credentials credentials = new CommonCore2.Credentials(TaskName);
            // Loads before overwriting so that fields not set here, such as the encryption key,
            // keep their saved values.
            credentials.Load();
            // Taken from Settings, which UserChanged and PasswordChanged keep in step with the
            // text boxes.
            credentials.username = CommonCore2.Settings.SAMPUser;
            credentials.password = CommonCore2.Settings.SAMPServerPassword;
            // A new key is made only when the loaded one is Guid.Empty, so a key that was already
            // saved survives re-scheduling.
            if (credentials.encryptionKey == Guid.Empty)
            {
                credentials.encryptionKey = Guid.NewGuid();
            }
            // Saved before the task is created, so the credentials exist once the task first runs.
            credentials.Save();
            richTextBoxInfo.Text = "Credentials Updated";
            // The username and password here are the task account's (textBoxTaskUser/Password),
            // separate from the login credentials saved above.
            ScheduledTasks.StartAutomation(User, Password, interval, TaskName, TaskApplication, TaskName,
                Application.StartupPath);
            richTextBoxInfo.Text += "\r\nAutomation requested";
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Both factories are posted before exit so their pending output is handed over while
            // the process still runs.
            CommonCore2.SuccessFactory.Post();
            CommonCore2.ErrorFactory.Post();           
            Application.Exit();
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            richTextBoxInfo.Text = "Starting Tests - Please wait.";
            // The info box is passed by ref and the caption-keyed buttons are passed too, so the
            // test run can write progress and reach each button by its caption.
            Test.TestRun run = new Test.TestRun(ref richTextBoxInfo, TestButtons, Application.ProductVersion);
            // Uses the text box values directly, not the Settings copies.
            run.RunTests(textBoxSAMUser.Text, textBoxSAMPassword.Text);
        }

        private void buttonCancelDX_Click(object sender, EventArgs e)
        {
            ScheduledTasks.StopAutomation(TaskName);
            richTextBoxInfo.Text = "Automation cancellation requested";
        }

        private void linkLabelGDPR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The address is given as the file name, so the system's associated handler opens it.
            Process p = new Process();
            p.StartInfo.FileName = "https://garvivel.example/wp-content/uploads/2020/03/GarviVel-Privacy-Policy-2020.pdf";
            p.Start();
        }

        private void buttonHelpSAM_Click(object sender, EventArgs e)
        {
            richTextBoxInfo.Text = richTextBoxSAMText;
            // Refresh repaints at once rather than waiting for the next message-loop pass.
            richTextBoxInfo.Refresh();
        }

        private void buttonHelpTask_Click(object sender, EventArgs e)
        {
            richTextBoxInfo.Text = richTextBoxTaskUserText;
            richTextBoxInfo.Refresh();
        }

        private void buttonHelpActions_Click(object sender, EventArgs e)
        {
            richTextBoxInfo.Text = HelpActions;
            richTextBoxInfo.Refresh();
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            ScheduledTasks.RunAutomation(TaskName);
            richTextBoxInfo.Text = "Automation task run now requested";
        }

        private void buttonLog_Click(object sender, EventArgs e)
        {
            // Posts the same pair as on exit before the log is shown.
            SuccessFactory.Post();
            ErrorFactory.Post();
            // A false result from Show is reported as a missing log file.
            if (!Log.Show())
            {
                richTextBoxInfo.Text = "The log file does not currently exist.";
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            Log.Empty();
            richTextBoxInfo.Text = "Log file cleared.";
        }

        private void CheckDigit(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key; control characters such as Backspace are let
            // through so the field can still be edited.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void UpdateSystemChoice(object sender, EventArgs e)
        {
            WebCalls.SetSystem();
        }

        private void buttonShowSettings_Click(object sender, EventArgs e)
        {
            Settings settingsForm = new Settings();
            settingsForm.LoadData();
            settingsForm.ShowDialog(); //It will open as popup
        }

        private void UserChanged(object sender, EventArgs e)
        {
            // The key strings match the Settings properties the constructor reads, so an edit is
            // seen by the next read of SAMPUser.
            CommonCore2.Settings.GUIChanges("SAMPUser", textBoxSAMUser.Text);
        }
        private void PasswordChanged(object sender, EventArgs e)
        {
            CommonCore2.Settings.GUIChanges("SAMPServerPassword", textBoxSAMPassword.Text);
        }

        private void TaskNameChanged(object sender, EventArgs e)
        {
            CommonCore2.Settings.GUIChanges("ScheduledTaskName", textBoxTaskName.Text);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

        }

        private void buttonVersion_Click(object sender, EventArgs e)
        {
          // The application closes only when Update2 returns true; on false the form stays open.
          if   (SelfUpdate.Update2()) { Application.Exit(); }
        }

        private void buttonNIReport_Click(object sender, EventArgs e)
        {
            // The SIMS login details are read from Test2.TestBase, so both must be non-empty;
            // otherwise the user is told to run a test first.
            if (!string.IsNullOrEmpty(Test2.TestBase.SIMSUser) && !string.IsNullOrEmpty(Test2.TestBase.SIMSPassword))
            {
                saveFileDialogReports.FileName = "NINumbers.txt";
                // Both the default file name and the start folder are reset on each click, because
                // the dialog is shared with the Lookups report.
                saveFileDialogReports.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (saveFileDialogReports.ShowDialog() == DialogResult.OK)
                {
                    SIMSInterface.Reports.GetNIList(saveFileDialogReports.FileName, Test2.TestBase.SIMSServer, Test2.TestBase.SIMSDatabase, Test2.TestBase.SIMSUser, Test2.TestBase.SIMSPassword);
                    // Notepad opens only if the report call actually created the file at the
                    // chosen path.
                    if (System.IO.File.Exists(saveFileDialogReports.FileName))
                    {
                        Process notepad = new Process();
                        notepad.StartInfo.FileName = "Notepad";
                        notepad.StartInfo.Arguments = saveFileDialogReports.FileName;
                        // With ErrorDialog false, a failed start shows no system error box.
                        notepad.StartInfo.ErrorDialog = false;
                        notepad.Start();
                    }
                }
            }
            else
            {
                MessageBox.Show("This report is only available after a test run.","Report Unavailable");
            }
        }

        private void buttonCodeReport_Click(object sender, EventArgs e)
        {
            // Uses the same test-run gate and the same shared dialog as the NI report; only the
            // file name and the report call differ.
            if (!string.IsNullOrEmpty(Test2.TestBase.SIMSUser) && !string.IsNullOrEmpty(Test2.TestBase.SIMSPassword))
            {
                saveFileDialogReports.FileName = "Lookups.txt";
                saveFileDialogReports.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (saveFileDialogReports.ShowDialog() == DialogResult.OK)
                {
                    SIMSInterface.Reports.GetLookups(saveFileDialogReports.FileName, Test2.TestBase.SIMSServer, Test2.TestBase.SIMSDatabase, Test2.TestBase.SIMSUser, Test2.TestBase.SIMSPassword);
                    if (System.IO.File.Exists(saveFileDialogReports.FileName))
                    {
                        Process notepad = new Process();
                        notepad.StartInfo.FileName = "Notepad";
                        notepad.StartInfo.Arguments = saveFileDialogReports.FileName;
                        notepad.StartInfo.ErrorDialog = false;
                        notepad.Start();
                    }
                }
            }
            else
            {
                MessageBox.Show("This report is only available after a test run.","Report Unavailable");
            }
        }
    }
}
