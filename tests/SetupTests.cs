/*
 * Drives the MainForm window in-process and checks what its buttons leave behind. The constructor
 * puts stubs/bin first on PATH, points SCHTASKS_DIR at a per-run folder and deletes any saved
 * credentials, then opens the form with a user, password and task name. Because the World base
 * constructor runs before this constructor body, each test also starts with freshly copied data
 * and a logged-in session. Tests find controls by name, click them with PerformClick, then read
 * the info box, button colours or the files written under Tasks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonCore2;
using Setup;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Setup window, as Setup.exe opens it, with the Windows program stand-ins of stubs/bin first
    /// on PATH. Needs a display (xvfb-run).
    /// </summary>
    public class SetupTests : World, IDisposable
    {
        /// <summary>
        /// Lives under Root, which World wipes before every test, so no .task or .out file survives
        /// from an earlier test.
        /// </summary>
        private static readonly string Tasks = Path.Combine(Root, "schtasks");
        /// <summary>
        /// Sits outside Root, so World's cleanup does not remove it; the constructor deletes it
        /// instead, and the scheduling test reads it back after a save.
        /// </summary>
        private static readonly string SavedCredentials = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SAM", "Tasks", "tests-window.enc");
        private readonly MainForm form;

        public SetupTests()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            string bin = Path.Combine(Repo, "stubs", "bin");
            // PATH is process-wide and this constructor runs once per test, so the prefix check
            // stops stubs/bin being added again each time; ":" is the Unix path separator.
            if (!path.StartsWith(bin))
            {
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            }
            // The scheduling tests read task files back from this same folder.
            Environment.SetEnvironmentVariable("SCHTASKS_DIR", Tasks);
            // File.Delete does not throw when the file is absent, so this also works for the first
            // test.
            File.Delete(SavedCredentials);
            // Arguments are user, password and task name; the first test confirms that the user
            // and task name text boxes are filled from them.
            form = new MainForm(new[] { "school-admin", "sam-pass", "tests-window" });
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
        }

        private T Control<T>(string name) where T : Control
        {
            // Searches nested containers too; Single throws if no control or more than one has the
            // name, and the cast throws if the type differs.
            return (T)form.Controls.Find(name, true).Single();
        }

        private string Info => Control<RichTextBox>("richTextBoxInfo").Text;

        [Fact]
        public void TheWindowOpensFilledFromItsArguments()
        {
            Assert.Equal("school-admin", Control<TextBox>("textBoxSAMUser").Text);
            Assert.Equal("tests-window", Control<TextBox>("textBoxTaskName").Text);
            Assert.Equal("Local", Control<TextBox>("textBoxBaseURL").Text);
            Assert.Contains("upgraded security", Info);
        }

        /// <summary>
        /// Each case types a value and expects the one written back to the box and the task file:
        /// "3" rises to 6, "2000" falls to 1440, "x" and "" fall back to 6, and "60" is kept.
        /// </summary>
        [Theory]
        [InlineData("3", "6")]
        [InlineData("2000", "1440")]
        [InlineData("x", "6")]
        [InlineData("", "6")]
        [InlineData("60", "60")]
        public void ScheduleClampsTheInterval(string typed, string used)
        {
            Control<TextBox>("textBoxInterval").Text = typed;
            Control<Button>("buttonSetup").PerformClick();
            Assert.Equal(used, Control<TextBox>("textBoxInterval").Text);
            Assert.Contains("Schedule: every " + used + " MINUTE", File.ReadAllText(Path.Combine(Tasks, "tests-window.task")));
        }

        [Fact]
        public void ScheduleSavesTheCredentialsAndCreatesTheTaskThatRunTaskRunsAndCancelRemoves()
        {
            Control<TextBox>("textBoxSAMPassword").Text = "sam-pass";
            Control<Button>("buttonSetup").PerformClick();
            // A fresh Credentials for the same task name reads back what the click saved; the next
            // check shows the password is not stored as plain text in the file.
            Credentials saved = new Credentials("tests-window");
            saved.Load();
            Assert.Equal(new[] { "school-admin", "sam-pass" }, new[] { saved.username, saved.password });
            Assert.DoesNotContain("sam-pass", File.ReadAllText(SavedCredentials));
            string task = File.ReadAllText(Path.Combine(Tasks, "tests-window.task"));
            // The task command is the quoted program path under Application.StartupPath followed
            // by the task name as its only argument.
            Assert.Contains("\"" + Path.Combine(Application.StartupPath, "HRAssist-CommandLine.exe") + "\" tests-window", task);

            Control<Button>("buttonRun").PerformClick();
            Assert.True(File.Exists(Path.Combine(Tasks, "tests-window.out")));

            Control<Button>("buttonCancelDX").PerformClick();
            Assert.False(File.Exists(Path.Combine(Tasks, "tests-window.task")));
            Assert.Equal("Automation cancellation requested", Info);
        }

        private Color Colour(string step)
        {
            return form.TestButtons[step].BackColor;
        }

        [Fact]
        public void RunNowTestColoursTheStepsAndStopsAtTheLicence()
        {
            // The first three steps pass, Licence fails, and Version stays white because nothing
            // runs after the failed step.
            Control<Button>("buttonTest").PerformClick();
            Assert.Equal(new[] { Color.LightGreen, Color.LightGreen, Color.LightGreen, Color.Red, Color.White },
                new[] { "SAM Login", "SAM Setup", "SIMS Login", "Licence", "Version" }.Select(Colour));
            Assert.Contains("Unlicenced Product", Info);
        }

        [Fact]
        public void RunNowTestStopsAtAFailedSamLogin()
        {
            Control<TextBox>("textBoxSAMPassword").Text = "wrong";
            Control<Button>("buttonTest").PerformClick();
            Assert.Equal(new[] { Color.Red, Color.White }, new[] { "SAM Login", "SAM Setup" }.Select(Colour));
        }

        [Fact]
        public void TheStepsBehindTheLicenceRunWhenCalled()
        {
            // No form click sets the user here, so the static is set directly; this runs the steps
            // the licence failure otherwise stops, then checks their effects on the school data
            // and the received bodies.
            Test2.TestBase.SAMUser = "school-admin";
            Assert.True(new Test2.Login().DoTest());
            Assert.True(new Test2.DataRequests().DoTest());
            Assert.True(new Test2.SIMSLogin().DoTest());
            Assert.True(new Test2.VersionCheck("1.6").DoTest());
            Assert.False(new Test2.VersionCheck("1.5").DoTest());
            Assert.True(new Test2.StaffPut().DoTest());
            Assert.True(new Test2.AbsencePut().DoTest());
            Assert.Equal("Smith-Jones", (string)Person("AB123456C").Element("Surname"));
            Assert.Equal(3, Person("AB123456C").Descendants("Absence").Count());
            Assert.Equal(2, Received("ack").Length);
        }

        [Fact]
        public void ViewShowsTheLogAndClearEmptiesIt()
        {
            // World pointed Log.LogFile at Root/log.txt, so this file is the one that View shows
            // and Clear deletes.
            Log.Write("a line to show");
            Control<Button>("buttonLog").PerformClick();
            Assert.DoesNotContain("does not currently exist", Info);
            Control<Button>("buttonCLearLog").PerformClick();
            Assert.False(File.Exists(Log.LogFile));
            Assert.Equal("Log file cleared.", Info);
            Control<Button>("buttonLog").PerformClick();
            Assert.Equal("The log file does not currently exist.", Info);
        }

        [Fact]
        public void TheHelpButtonsShowTheirTexts()
        {
            Control<Button>("buttonHelpSAM").PerformClick();
            Assert.StartsWith("Please provide your GarviVel web login credentials", Info);
            Control<Button>("buttonHelpTask").PerformClick();
            Assert.StartsWith("(Optional)", Info);
            Control<Button>("buttonHelpActions").PerformClick();
            Assert.StartsWith("Please check that the data above is correct", Info);
        }

        [Fact]
        public void TheReportsWriteTheirFiles()
        {
            string ni = Path.Combine(Root, "NINumbers.txt");
            string lookups = Path.Combine(Root, "Lookups.txt");
            SIMSInterface.Reports.GetNIList(ni, SchoolFolder, "school", SIMSUser, SIMSPassword);
            SIMSInterface.Reports.GetLookups(lookups, SchoolFolder, "school", SIMSUser, SIMSPassword);
            // Assert.Contains on the array of lines needs a whole line to match exactly, pipes
            // included.
            Assert.Contains("|AB123456C|1|", File.ReadAllLines(ni));
            Assert.Contains("|SICK|Sickness|", File.ReadAllLines(lookups));
            Assert.Contains("|BACK|Back Problems|", File.ReadAllLines(lookups));
        }
    }
}
