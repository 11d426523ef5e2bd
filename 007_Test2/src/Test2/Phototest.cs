/*
 * Exports staff photos from SIMS but serialises only the first one to JSON and posts it to SAM.
 * With no photos, SIMSTestResult stays empty, so TestBase.DoTest fails before the SAM step.
 */
using Newtonsoft.Json;

namespace Test2
{
  public class Phototest : TestBase
  {
    public Phototest()
    {
      TestName = "Photo Test";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      SIMSInterface.Photo.Export(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
      if (SIMSInterface.Photo.Photos.Count > 0)
      {
        foreach (Contracts.StaffPhotos.Photos P in SIMSInterface.Photo.Photos)
        {
          SIMSTestResult = JsonConvert.SerializeObject(P);
          return;
        }
      }
    }

    public override void SAMTest()
    {
      AlbeDex.Photo W = new AlbeDex.Photo(Bearer);
      SAMTestResult = W.export(SIMSTestResult);
    }


  }
}
