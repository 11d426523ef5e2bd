/*
 * Runs the SIMS qualifications export. SAMTest does nothing and SAMTestResult stays "", not null,
 * so the base DoTest passes whenever SIMS returns non-empty data.
 */
using Contracts;
using SIMSInterface;

namespace Test2
{
  public class StaffQuals : TestBase
  {

    public StaffQuals()
    {
      TestName = "Staff Quals - Getting qualifications from SIMS";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
        SIMSInterface.StaffQuals SQ = new SIMSInterface.StaffQuals(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
        SIMSTestResult = SQ.Go();
    }

      public override void SAMTest()
    {

    }

   
  }
}
