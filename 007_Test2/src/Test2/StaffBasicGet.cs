/*
 * Exports basic staff data from SIMS, optionally dumps it to a file, and posts it to SAM with the
 * bearer token, in the order set by TestBase.DoTest.
 */
using Contracts;
using SIMSInterface;

namespace Test2
{
  public class StaffBasicGet: TestBase
  {

    public StaffBasicGet()
    {
      TestName = "Staff Basic Get";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      SIMSTestResult = StaffBasic.Export(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
      TestBase.Dump(SIMSTestResult, "StaffBasic");
    }

      public override void SAMTest()
    {
      AlbeDex.StaffBasic W = new AlbeDex.StaffBasic(Bearer);
      SAMTestResult = W.export(SIMSTestResult);
    }

  }
}
