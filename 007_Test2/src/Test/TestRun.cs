/*
 * Runs the diagnostic checks from a form, one stage at a time. For each stage it colours that
 * stage's button, runs one Test2 check, logs the result and stops the run when a later stage
 * depends on it. Login stores the bearer token in TestBase statics. DataRequests then loads the
 * SIMS credentials and the import flags. SIMSLogin sets the login flag that the later SIMS checks
 * read, so this order must be kept. Status and CurrentButton carry state from TestSet to TestEnd,
 * so each TestEnd call must follow the TestSet call for the same button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonCore2;

namespace Test
{
  public class TestRun
  {
    
    public RichTextBox Info;
    /// <summary>
    /// Keyed by the TestButton_ strings below. TestSet indexes it directly, so a name with no entry
    /// throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, Button> ButtonList = null;
    Button CurrentButton = null;

    /// <summary>
    /// These strings are the keys that TestSet looks up in ButtonList. The log lines in TestEnd use
    /// the button's own Text, not these keys.
    /// </summary>
    public const string TestButton_SWC            = "SWC/SWAC";
    public const string TestButton_SAM_Login      = "SAM Login";
    public const string TestButton_SAM_Setup      = "SAM Setup";
    public const string TestButton_SIMS_Login     = "SIMS Login";
    public const string TestButton_Licence        = "Licence";
    public const string TestButton_Basics_2SIMS   = "Basics";
    public const string TestButton_Absence_2SIMS  = "Absences";
    public const string TestButton_Basics_2SAM    = "Basic";
    public const string TestButton_Absence_2SAM   = "Absence";
    public const string TestButton_Extended       = "Extended";
    public const string TestButton_Contracts      = "Contract";
    public const string TestButton_Quals          = "Qual's";
    public const string TestButton_Photo          = "Photo";
    public const string TestButton_Version        = "Version";

    /// <summary>
    /// Static, so each new TestRun overwrites the value for every instance; RunTests passes it to
    /// VersionCheck.
    /// </summary>
    public static string Version = "";

    /// <summary>
    /// Holds "Pending", "Skip", "Pass" or "Fail". TestSet and TestEnd write it, and RunTests reads
    /// it to decide whether to abort after the login stage.
    /// </summary>
    private string Status = "Pending"; 

    public TestRun(ref RichTextBox info, Dictionary<string, Button> buttonList, string version)
    {
      ButtonList = buttonList;
      Info = info;
      Version = version;
    }

    /// <summary>
    /// Resets every button to silver on white before a run. Refresh repaints each button at once
    /// rather than waiting for the next paint.
    /// </summary>
    void GreyTests()
    {
      foreach(Button b in ButtonList.Values)
      { 
        b.ForeColor = System.Drawing.Color.Silver;
        b.BackColor = System.Drawing.Color.White;
        b.Refresh();
      }
    }

    /// <summary>
    /// Only "Pending", "Pass" and "Skip" have their own colours; any other string, including
    /// "Fail", gives white on red.
    /// </summary>
    void SetColour(Button b, string state)
    {
      // Test States
      if (state == "Pending")
      {
        b.ForeColor = System.Drawing.Color.Silver;
        b.BackColor = System.Drawing.Color.LemonChiffon;
      }
      else if (state == "Pass")
      {
        b.ForeColor = System.Drawing.Color.Black;
        b.BackColor = System.Drawing.Color.LightGreen;
      }
      else if (state == "Skip")
      {
        b.ForeColor = System.Drawing.Color.Black;
        b.BackColor = System.Drawing.Color.LightBlue;
      }
      else
      {
        b.ForeColor = System.Drawing.Color.White;
        b.BackColor=System.Drawing.Color.Red;
      }
      b.Refresh();
    }

    void SetText()
    {
      Info.Text = "Testing will try to ensure that the data exchange with SAM works as intended.\r\nIt will make various calls to SIMS and SAM exactly the same way that the \r\nscheduled task will. It asks SAM what actions are required and can only \r\nperform the requests asked of it.\r\nThe lights will begin grey.\r\n    Tests turn yellow they start running.\r\n    Tests turn blue (black text) when not required by SAM.\r\n    Tests turn green (black text) if they succeed.\r\n    Tests turn red (white text) if they fail.\r\nSee the log for more details of errors and to help with discussions with\r\nyour Northbrook Schools Support team.\r\n";
    }

    /// <summary>
    /// Makes the named button current and colours it as pending or skipped. Returns true only when
    /// Skip is false, and callers use that to decide whether to run the test. For example,
    /// TestSet(name, true) turns the button light blue and returns false.
    /// </summary>
    bool TestSet(string ButtonName, bool Skip)
    {
      Status = "Pending";
      if (Skip)
        Status = "Skip";
      CurrentButton = ButtonList[ButtonName];
      SetColour(CurrentButton, Status);
      return Status == "Pending" ? true : false;
    }

    /// <summary>
    /// Turns the boolean into "Pass" or "Fail" and adds a line with the current button's text to
    /// the matching factory. It then recolours the button and calls Post on both factories after
    /// every test.
    /// </summary>
    public void TestEnd(bool rc)
    {
      Status = rc ? "Pass" : "Fail";
      if (rc)
        SuccessFactory.Add(CurrentButton.Text + " : " + Status);
      else
        ErrorFactory.Add(CurrentButton.Text + " : " + Status);
      SetColour(CurrentButton, Status);
      SuccessFactory.Post();
      ErrorFactory.Post();
    }

    public void RunTests(string SAM_User, string SAM_Password)
    {
     
      SetText();
      GreyTests();
      int TestNo = 1;
      // These statics are shared by every test object created below, so they must be set before
      // the first DoTest.
      Test2.TestBase.DumpOutputs = false;
      Test2.TestBase.SAMUser = SAM_User;
      Test2.TestBase.SAMPassword = SAM_Password;

      // Skip is true here, so the button first shows light blue; TestEnd then turns it green or
      // red.
      TestSet(TestButton_SAM_Login, true);
      Test2.Login L = new Test2.Login();
      bool rc = L.DoTest();
      LogTests(TestNo++, L.TestName, rc);
      TestEnd(rc);
      // TestEnd has just set Status from rc, so this is true exactly when the login returned
      // false.
      if (Status == "Fail")
      {
        ErrorFactory.Add("TEST ABORT - Won't have credentials for SIMS or SAM");
        return;
      }

      // Besides the credentials, this stage fills the static _DataRequests, whose import flags
      // decide the Basics and Absences steps at the end.
      TestSet(TestButton_SAM_Setup, false);
      Test2.DataRequests DR = new Test2.DataRequests();
      rc = DR.DoTest();
      LogTests(TestNo++, DR.TestName, rc);
      TestEnd(rc);
      if (! rc)
      {
        ErrorFactory.Add("TEST ABORT - Won't have credentials for SIMS");
        return;
      }
     
      TestSet(TestButton_SIMS_Login, false);
      Test2.SIMSLogin S = new Test2.SIMSLogin();
      rc = S.DoTest();
      LogTests(TestNo++, S.TestName, rc);
      TestEnd(rc);
      if(! rc)
      {
        ErrorFactory.Add("TEST ABORT - SIMS Login Failed.");
        return;
      }

      // Licence
      if (TestSet(TestButton_Licence, false))
      {
        Test2.LicenceGet LG = new Test2.LicenceGet();
        rc = LG.DoTest();
        LogTests(TestNo++, LG.TestName, rc);
        TestEnd(rc);
      }
      // rc is the licence result here. On failure, the help text in Info is replaced by the
      // unlicensed-product notice and the run ends.
      if (!rc)
      {
        Info.Text = "\r\nUnlicenced Product\r\n==================\r\nPlease contact your SIMS Sales Team to discuss licensing the product.  \r\n\r\nIf you already have a licence and see this message then please seek\r\nassistance.  Either the licence patch has not been applied or you are\r\nlicenced for the wrong HR provider.  As a Personnel Officer in SIMS \r\nClick on HR Assistant in the focus menu and check that (assuming that \r\nit's there at all) that the heading says SAMpeople. \r\n";
        Info.Refresh();
        ErrorFactory.Add("TEST ABORT - SIMS Licence check failed Failed.");
        return;
      }

      // A failed version check is logged and coloured red, but the run carries on.
      if (TestSet(TestButton_Version, false))
      {
        Test2.VersionCheck VER = new Test2.VersionCheck(Version);
        rc = VER.DoTest();
        LogTests(TestNo++, VER.TestName, rc);
        TestEnd(rc);
      }

      // Basics to SIMS
      if (TestSet(TestButton_Basics_2SIMS, Test2.DataRequests._DataRequests.importEmployees != true))
      {
        Test2.StaffPut SIMS = new Test2.StaffPut();
        rc = SIMS.DoTest();
        LogTests(TestNo++, SIMS.TestName, rc);
        TestEnd(rc);
      }

      // Absence to SIMS
      if (TestSet(TestButton_Absence_2SIMS, Test2.DataRequests._DataRequests.importAbsences != true))
      {
        Test2.AbsencePut AbsP = new Test2.AbsencePut();
        rc = AbsP.DoTest();
        LogTests(TestNo++, AbsP.TestName, rc);
        TestEnd(rc);
      }
    }

      /// <summary>
      /// Adds a per-test line with SUCCESS or FAILED, alongside the button-level line that TestEnd
      /// adds.
      /// </summary>
      private void LogTests(int testNo, string TestName, bool success)
      {
        if(success)
          SuccessFactory.Add(TestName + " : SUCCESS");
        else
          ErrorFactory.Add(TestName + " : FAILED");
      }

    }
}
