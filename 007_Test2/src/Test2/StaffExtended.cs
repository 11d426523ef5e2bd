/*
 * Exports extended staff data from SIMS, optionally dumps it to a file, and posts it to SAM with
 * the bearer token, in the order set by TestBase.DoTest.
 */
using Contracts;
using SIMSInterface;

namespace Test2
{
  public class StaffExtended : TestBase
  {
    public StaffExtended()
    {
      TestName = "Staff Extended Post";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      SIMSTestResult = SIMSInterface.StaffExtended.Export(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
      TestBase.Dump(SIMSTestResult, "Staff Extended");
    }

    public override void SAMTest()
    {
      AlbeDex.StaffExtended W = new AlbeDex.StaffExtended(Bearer);
      SAMTestResult = W.export(SIMSTestResult);
    }

  }
}
