/*
 * Compares the version given by TestRun with the latest version that SAM reports. Any difference,
 * not only an older version, fails the test. NeedSIMS is false and SIMSTest only echoes the
 * version, so the base DoTest moves on to SAMTest.
 */
using System;
using Contracts;
using Newtonsoft.Json;
using CommonCore2;

namespace Test2
{
  public class VersionCheck: TestBase
  {

    public string Version = "";

    public VersionCheck()
    {
      TestName = "Version Test - Obtaining HR Assistant Version Check from SIMS";
      NeedSIMS = false;
    }

    public VersionCheck(string version)
    {
      TestName = "Version Test - Obtaining HR Assistant Version Check from SIMS";
      NeedSIMS = false;
      Version = version;
    }

    public override void SIMSTest()
    {
      SIMSTestResult = Version;
    }

    public override void SAMTest()
    {
      if (SIMSTestResult != "")
      {
        AlbeDex.Version W = new AlbeDex.Version(Bearer, Version);
        string ImportResult = "";
        SAMTestResult = W.Import(ref ImportResult);
        LatestVersion N = JsonConvert.DeserializeObject<LatestVersion>(ImportResult);
        // A plain string comparison, so for example "1.2" and "1.2.0" count as different versions.
        if(SIMSTestResult != N.latestVersion)
        {
          ErrorFactory.Add("A newer version of this application is available - please upgrade");
          SAMTestResult = null;
        }
      }
      else
        ErrorFactory.Add(TestName + " - failed to get a version");
    }

    /// <summary>
    /// Shape of SAM's version reply; JSON.NET matches the latestVersion property by name.
    /// </summary>
    public class LatestVersion
    {
      public string latestVersion { get; set; }
    }

  }
}
