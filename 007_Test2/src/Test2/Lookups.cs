/*
 * Exports lookup data from SIMS, optionally dumps it to a file, and posts it to SAM with the
 * bearer token, in the order set by TestBase.DoTest.
 */
using Contracts;
using SIMSInterface;

namespace Test2
{
  public class Lookups : TestBase
  {

    public Lookups()
    {
      TestName = "Lookups Test";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      SIMSTestResult = ExportLookups.Export();
      TestBase.Dump(SIMSTestResult, "Lookups");
    }

      public override void SAMTest()
    {
      AlbeDex.Lookups W = new AlbeDex.Lookups(Bearer);
      SAMTestResult = W.export(SIMSTestResult);
    }

   
  }
}
