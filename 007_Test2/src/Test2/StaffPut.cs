/*
 * Imports staff basics from SAM and writes them into SIMS. DoTest therefore runs SAMTest before
 * SIMSTest and requires the earlier SIMS login to have succeeded.
 */
using System;
using CommonCore2;
using Contracts;

namespace Test2
{
  public class StaffPut: TestBase
  {

    public StaffPut()
    {
      TestName = "Updating Staff Basics in SIMS from SAM";
      NeedSIMS = true;
      ErrorFactory.Commit();
    }

    public override void SIMSTest()
    {
      SIMSInterface.StaffPut W = new SIMSInterface.StaffPut(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
      // Uses SAMTestResult, so SAMTest must have filled it before this call.
      W.go(SAMTestResult, Bearer);
    }

    public override void SAMTest()
    {
      ErrorFactory.Commit();
      SAMTestResult = "";
      string SBAsic = "";
      AlbeDex.StaffBasic SB = new AlbeDex.StaffBasic(Bearer);
      string Lookups = SB.Import(ref SBAsic);
      // Any error raised during the import, or SAM's quoted "Not implemented" reply, means no
      // data. The errors are committed and the result set to null, so DoTest stops with a failure.
      if (ErrorFactory.Uncommitted() || SBAsic == "\"Not implemented\"")
      {
        ErrorFactory.Commit();
        SAMTestResult = null;
        return;
      }
      SAMTestResult = SBAsic;
    }

    public override bool DoTest()
    {
      bool Result = false;
      if (!SIMSLoginOK)
      {
        ErrorFactory.Add("Not Logged in to SIMS");
        return Result;
      }

      try
      {
        Result = false;
        SAMTest();
        // Both null and empty count as no staff, and SIMS is then not touched.
        if(String.IsNullOrEmpty(SAMTestResult))
        {
          ErrorFactory.Add(TestName + ": Failed to get Staff from SAM");
          return Result;
        }
        else
          SuccessFactory.Add(TestName + ": Got some staff from SAM");

        SIMSTest();
        if (SIMSTestResult == null)
        {
          ErrorFactory.Add(TestName + ": Failed to save Staff to SIMS");
          return Result;
        }
        else
          SuccessFactory.Add(TestName + ": Saved some staff to SIMS");
     
        // Done
        Result = true;
      }
      catch (Exception e)
      {
        ErrorFactory.Add(e.ToString());
      }

      return Result;
    }


  }
}
