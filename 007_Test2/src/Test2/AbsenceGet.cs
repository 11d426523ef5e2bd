/*
 * Sends SIMS absences to SAM: SIMSTest exports absences from AbsenceStart up to now, leaving out
 * AbsenceExcludes, and SAMTest posts that export, in the order set by TestBase.DoTest.
 */
using System;
using Contracts;
using AlbeDex;
using SIMSInterface;

namespace Test2
{
  public class AbsenceGet : TestBase
  {
    public AbsenceGet()
    {
      TestName = "Absence Test - Obtaining absences from SIMS and posting to SAM";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      SIMSTestResult = SIMSInterface.Absence.Export(AbsenceStart, DateTime.Now, AbsenceExcludes);

    }

    public override void SAMTest()
    {
      AlbeDex.Absence W = new AlbeDex.Absence(Bearer);
      SAMTestResult = W.export(SIMSTestResult);
    }


  }
}
