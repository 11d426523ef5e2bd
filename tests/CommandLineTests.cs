using System.Linq;
using WelteTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The scheduled task's starts, and the run up to the licence check.
    /// </summary>
    public class CommandLineTests : World
    {
        [Fact]
        public void WithoutATaskNameTheProgramLogsItAndExitsWithMinus4()
        {
            // With no arguments the program must log the missing task name. The exit code is
            // compared as -4 & 0xFF, which is 252, because a process status passed to the parent
            // keeps only its low eight bits.
            int code = RunProgram(out string log);
            Assert.Equal(-4 & 0xFF, code);
            Assert.Contains("Expect to have the Scheduled Task Name passed in", log);
        }

        [Fact]
        public void ATaskWithoutSavedCredentialsExitsWithMinus5()
        {
            // A task name with no stored credentials must stop the run with -5, which arrives as
            // -5 & 0xFF = 251.
            int code = RunProgram(out string log, "tests-no-such-task");
            Assert.Equal(-5 & 0xFF, code);
            Assert.Contains("Unable to find credentials", log);
        }

        [Fact]
        public void AFullRunSignsInChecksTheVersionAndStopsAtTheLicence()
        {
            // These credentials are the SAM account's, so the sign-in gives a token. The run still
            // exits 0 although it logs one error, and no staff reach SAM's employees path.
            SaveCredentials("tests-full-run", "school-admin", "sam-pass");
            int code = RunProgram(out string log, "tests-full-run");
            Assert.Equal(0, code);
            Assert.Contains("Expected version matches: v1.6", log);
            Assert.Contains("Error: Unlicenced Product - Terminating.", log);
            Assert.Contains("Completed with 1 error(s).", log);
            Assert.Empty(Received("employees"));
        }

        [Fact]
        public void TheLicenceCheckFindsNoLicenseeInTheSchool()
        {
            Assert.Equal("", SIMSInterface.GetLicence.GetLicencee(SchoolFolder, "school", SIMSUser, SIMSPassword, out string config));
        }

        [Fact]
        public void AWrongSamPasswordFailsToLogIn()
        {
            CommonCore2.Settings.SetCommandLine("school-admin", "wrong", "tests");
            new ExportCall().Export("1.6");
            Assert.Contains("Error: Failed to log in to SAM", Logged());
        }

        [Theory]
        [InlineData("1.6", "Expected version matches: v1.6")]
        [InlineData("1.5", "Please upgrade to the latest version: v1.6")]
        public void TheVersionCheckComparesTheProductVersionWithSams(string version, string expected)
        {
            // Both version strings run on to the licence check; only the version message differs.
            new ExportCall().Export(version);
            string log = Logged();
            Assert.Contains(expected, log);
            Assert.Contains("Unlicenced Product - Terminating.", log);
        }
    }
}
