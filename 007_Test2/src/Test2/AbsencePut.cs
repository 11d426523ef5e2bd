/*
 * Pulls absence changes from SAM and applies them to SIMS. Because the data flows this way, DoTest
 * is overridden to call SAMTest before SIMSTest and to need a prior SIMS login. New absences are
 * saved and deleted ones removed, then the batch is acknowledged to SAM. The test passes when no
 * error was added to ErrorFactory during the run.
 */
using System;
using System.IO;
using CommonCore2;
using Newtonsoft.Json;

namespace Test2
{
  public class AbsencePut : TestBase
  {
    public AbsencePut()
    {
      TestName = "Absence Test = Getting absences from SAM and updating SIMS";
      NeedSIMS = true;
    }

    public override void SIMSTest()
    {
      // Committing first means the Uncommitted check below only sees errors raised by the save and
      // delete calls.
      ErrorFactory.Commit();
      if (SAMTestResult != null)
      {
        Contracts.Absences.EmployeeAbsencesRoot AA = JsonConvert.DeserializeObject<Contracts.Absences.EmployeeAbsencesRoot>(SAMTestResult);
        if(AA != null && AA.EmployeesWithAbsences.Count > 0)
          SIMSInterface.Absence.Save(AA.EmployeesWithAbsences, SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
        else
          SuccessFactory.Add("No new absences to process from SAM.");
        if (AA.DeletedAbsences.Count > 0)
          SIMSInterface.Absence.Delete(AA.DeletedAbsences, SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
        else
          SuccessFactory.Add("No new deleted absences to process from SAM.");
        // The acknowledgement carries the LogBatchId from the same SAM payload that was just
        // applied.
        Contracts.AckModel AM = new Contracts.AckModel(AA.LogBatchId);
        AlbeDex.AckModel A = new AlbeDex.AckModel(Bearer);
        // The message is set before the acknowledgement is sent, so it reflects only the save and
        // delete steps.
        SIMSTestResult = ErrorFactory.Uncommitted() ? "Save of absences failed" : "Save of absences was OK";
        A.export(AM.ToString());
        ErrorFactory.Commit();
      }
      else
      {
        SuccessFactory.Add("No new absences data from from SAM.");
        SIMSTestResult = "Nothing to do!";
      }
    }

    public override void SAMTest()
    {
      ErrorFactory.Commit();
      // A null result tells SIMSTest that there is nothing to apply.
      SAMTestResult = null;
      string AB = "";
      AlbeDex.Absence AA = new AlbeDex.Absence(Bearer);
      string Lookups = AA.Import(ref AB);
      if (Lookups == null)
      {
        SAMTestResult = null;
        return;
      }
      // The comparison includes the JSON quote characters, so SAM's quoted "no absences to export"
      // reply counts as no data.
      if (AB != null && AB == "\"no absences to export\"")
      {
        SAMTestResult = null;
        return;
      }
      SAMTestResult = AB;
    }

    public override bool DoTest()
    {
      ErrorFactory.Commit();
      bool Result = false;
      if (!SIMSLoginOK)
      {
        ErrorFactory.Add("Not Logged in to SIMS");
        return Result;
      }

      try
      {
        SAMTest();

        SIMSTest();

        // Pass or fail comes only from whether errors were added since the Commit at the start;
        // SIMSTestResult's text is not consulted.
        Result = !ErrorFactory.Uncommitted();

        ErrorFactory.Commit();
      }
      catch (Exception e)
      {
        ErrorFactory.Add(e.ToString());
      }

      return Result;
    }

    /// <summary>
    /// Reads Absence-import.json from the current working directory on every get. A missing file
    /// throws FileNotFoundException.
    /// </summary>
    public static string TestAbsences
    {
      get
      {
        using (var outfile = new StreamReader(Path.Combine(Environment.CurrentDirectory, "Absence-import.json")))
        {
          return outfile.ReadToEnd();
        }
      }

    }
  }
}
