/*
 * Exports SWC data from SIMS for the SWCStart to SWCEnd range set by DataRequests and posts it to
 * SAM. If either date is missing, SIMSTestResult is empty and TestBase.DoTest fails before
 * contacting SAM.
 */
using System;
using Contracts;
using AlbeDex;
using SIMSInterface;

namespace Test2
{
  public class SWCExport : TestBase
  {
    public SWCExport()
    {
      TestName = "SWC Export";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      if (SWCStart == null || SWCEnd == null)
      {
        SIMSTestResult = "";
        return;
      }
      SIMSInterface.SWC W = new SIMSInterface.SWC((DateTime)SWCStart, (DateTime)SWCEnd, SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
      SIMSTestResult = W.Export();

    }

    public override void SAMTest()
    {
      AlbeDex.SWC W = new AlbeDex.SWC(Bearer);
      SAMTestResult = W.export(SIMSTestResult);
    }


  }
}
