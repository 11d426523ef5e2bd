/*
 * Fetches SAM's configuration for this site and copies it into TestBase statics: SIMS credentials,
 * SWC dates, absence exclusions and the absence start date. The deserialised object is also kept
 * in _DataRequests so TestRun can read the import flags. DoTest is overridden because no SIMS step
 * is involved.
 */
using System;
using CommonCore2;
using System.Collections.Generic;
using AlbeDex;
using Contracts;

namespace Test2
{
  public class DataRequests : TestBase
  {

    /// <summary>
    /// Stays null until DoTest has deserialised a reply; TestRun reads its import flags.
    /// </summary>
    public static Contracts.AlbeDex.DataRequests _DataRequests;

    public DataRequests()
    {
      TestName = "Data Request - Get from SAM Test";
      NeedSIMS = false;
    }

    public override void SIMSTest()
    {
    }

    public override void SAMTest()
    {
      string ImportResult = "";
      AlbeDex.DataRequests R = new AlbeDex.DataRequests(Bearer);
      R.Import(ref ImportResult);
      SAMTestResult = ImportResult;
    }

    public override bool DoTest()
    {
      bool Result = false;
      try
      {
        SAMTest();
        // A null or empty reply counts as failure, and none of the statics are changed in that
        // case.
        if (!String.IsNullOrEmpty(SAMTestResult))
        {
          Contracts.AlbeDex.DataRequests DR = null;
          DR = Newtonsoft.Json.JsonConvert.DeserializeObject<Contracts.AlbeDex.DataRequests>(SAMTestResult);
          _DataRequests = DR;

          // Credentials
          SIMSServer = DR.SIMSServer;
          SIMSPassword = DR.SIMSPassword;
          SIMSUser = DR.SIMSUser;
          SIMSDatabase = DR.SIMSDatabase;

          // SWC
          SWCStart = DR.SWCStart;
          SWCEnd = DR.SWCEnd;

          // Absences
          AbsenceExcludes = new List<string>();
          if (!String.IsNullOrEmpty(DR.exportAbsencesExcludeTypes))
          {
            string[] Codes = DR.exportAbsencesExcludeTypes.Split(new Char[] { ',' });
            foreach(string Code in Codes)
              AbsenceExcludes.Add(Code);
          }
          // When SAM sends no date, absences are taken from 366 days before today.
          if (DR.exportAbsencesAfter == null)
            AbsenceStart = DateTime.Today.AddDays(-366);
          else
            AbsenceStart = (DateTime)DR.exportAbsencesAfter;

          // Done
          SuccessFactory.Add(TestName + ": Got the configuration data back from SAM");
          Result = true;
        }
        else
          ErrorFactory.Add(TestName + ": Failed to get the configuration data back from SAM");
      }
      catch (Exception e)
      {
        ErrorFactory.Add(e.ToString());
      }
      return Result;
    }

  }

}
