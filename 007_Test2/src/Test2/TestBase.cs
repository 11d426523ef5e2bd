/*
 * Base class for each Test2 check. Instance fields hold one test's name and results, while static
 * properties carry credentials, the token and SAM settings from one test object to the next. The
 * default DoTest runs SIMSTest and then SAMTest, which usually posts the SIMS output to SAM.
 * Subclasses whose data flows the other way override DoTest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonCore2;

namespace Test2
{
  public class TestBase
  {

    public string TestName = "";
    public string SIMSTestResult = "";
    /// <summary>
    /// The base DoTest treats null as failure; any other value, including the initial "", counts as
    /// success.
    /// </summary>
    public string SAMTestResult = "";
    public bool NeedSIMS;
    /// <summary>
    /// Dump writes files only when this is true; TestRun sets it to false before a run.
    /// </summary>
    public static bool DumpOutputs = false;
    public static DateTime AbsenceStart { get; set; }
    public static DateTime? SWCStart { get; set; }
    public static DateTime? SWCEnd { get; set; }
    public static List<string> AbsenceExcludes { get; set; }
    public static string Bearer { get; set; }
    public static string SIMSUser { get; set; }
    public static string SIMSServer { get; set; }
    public static string SIMSPassword { get; set; }
    public static string SIMSDatabase { get; set; }
    public static string SAMUser { get; set; }
    public static string SAMPassword { get; set; }
    public static bool SIMSLoginOK { get; set; }

    public virtual void SIMSTest()
    {

    }

    public virtual void SAMTest()
    {

    }

    /// <summary>
    /// Writes doc to c:\SAM_Test\&lt;name&gt;.json and expects that folder to exist already.
    /// </summary>
    public static void Dump(string doc, string name)
    {
      if (DumpOutputs)
      {
        using (StreamWriter outputFile = new StreamWriter(String.Format(@"c:\SAM_Test\{0}.json", name)))
        {
          outputFile.Write(doc);
          outputFile.Flush();
          outputFile.Close();
        }
      }
    }

    public virtual bool DoTest() 
    {
      ErrorFactory.Commit();
      // Checks with NeedSIMS true run only after a successful SIMS login; the others always run.
      bool Result = NeedSIMS ? SIMSLoginOK: true;
      if (Result) 
      {
        Result = false;
        try
        {
          SIMSTest();
          // Null or empty SIMS output ends the test as failed before SAMTest is called.
          if (String.IsNullOrEmpty(SIMSTestResult))
          {
            ErrorFactory.Add(TestName + ": Failed to get data from SIMS");
            return Result;
          }
          SuccessFactory.Add(TestName + ": Got some data from SIMS");

          SAMTest();
          if (SAMTestResult != null)
          {
            Result = true;
            SuccessFactory.Add(TestName + " : Success");
          }
        }
        catch (Exception e)
        {
          ErrorFactory.Add(e.ToString());
        }
      }
      else
        ErrorFactory.Add("Not Logged in to SIMS");
      return Result; 
    }
  }
}
