/*
 * Reads the licensee name from SIMS and passes only when it is exactly "SAM People". Otherwise
 * SAMTest logs the actual licensee and sets both results to null, which makes TestBase.DoTest
 * report failure.
 */
using AlbeDex;
using SIMSInterface;

namespace Test2
{
  public class LicenceGet : TestBase
  {
    public LicenceGet()
    {
      TestName = "Licence Test - Obtaining HR Assistant Licence from SIMS";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      string L = "";
      SIMSTestResult = SIMSInterface.GetLicence.GetLicencee(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword, out L);
    }

    public override void SAMTest()
    {
      if (SIMSTestResult != "SAM People")
      {
        CommonCore2.ErrorFactory.Add("Unlicenced application");
        CommonCore2.ErrorFactory.Add("Licenced to: " + SIMSTestResult);
        SIMSTestResult = null;
        SAMTestResult = null;
      }
    }

  }
}
