/*
 * Checks that the credentials loaded from SAM can log in to SIMS and stores the outcome in the
 * static SIMSLoginOK, which the later SIMS checks test first. NeedSIMS is false, so the base
 * DoTest runs this check before the flag is set.
 */
using System;
using CommonCore2;

namespace Test2
{
  public class SIMSLogin : TestBase
  {
    public SIMSLogin()
    {
      TestName = "SIMS Login Test";
      NeedSIMS = false;
    }

    public override void SIMSTest()
    {
      ErrorFactory.Commit(); 
      // Reset first, so a failed login or an exception leaves the flag false even after an earlier
      // success.
      SIMSLoginOK = false;
      try
      {
        // Missing values are only logged; the login is still attempted. The password is not
        // checked here.
        if (String.IsNullOrEmpty(SIMSDatabase))
          ErrorFactory.Add("Must add a SIMS Database");
        if (String.IsNullOrEmpty(SIMSServer))
          ErrorFactory.Add("Must add a SIMS Server");
        if (String.IsNullOrEmpty(SIMSUser))
          ErrorFactory.Add("Must add a SIMS User");
        if (SIMSInterface.LoginHelper.SIMSlogin(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword) == false)
        {
          // The password itself is not written to the log.
          ErrorFactory.Add("FAILED: SIMS Login " + SIMSServer + "|" + SIMSDatabase + "|" + SIMSUser + "|" + "**Password**");
        }
        else
        {
          SIMSTestResult = "Logged in to SIMS";
          SuccessFactory.Add(SIMSTestResult);
          SIMSLoginOK = true;
        }
      }
      catch (Exception e)
      {
        ErrorFactory.Add(e.ToString());
      }
    }

    public override void SAMTest()
    {
      SAMTestResult = "Not Required";
    }



  }
}
