/*
 * Exports contract data from SIMS, optionally dumps it to a file, and posts it to SAM with the
 * bearer token, in the order set by TestBase.DoTest.
 */
using SIMSInterface;

namespace Test2
{
  public class ContractExport : TestBase
  {
    public ContractExport()
    {
      TestName = "Contract Export";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      SIMSTestResult = SIMSInterface.ContractExport.Export();
      TestBase.Dump(SIMSTestResult, "Contracts");
    }

    public override void SAMTest()
    {
      AlbeDex.ContractExport A = new AlbeDex.ContractExport(Bearer);
      SAMTestResult = A.export(SIMSTestResult);
    }
  }
}
