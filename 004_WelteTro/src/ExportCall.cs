/*
 * Runs one sync pass between a SIMS database, reached through SIMSInterface, and a remote service,
 * reached through AlbeDex classes with a bearer token. Export gets the token and fetches a
 * data-request record, whose connection details and flags drive everything else. It then checks
 * the version and licence, logs into SIMS, and calls each export or import helper whose flag is
 * set. Most helpers first commit ErrorFactory, so a later Uncommitted check reacts only to errors
 * raised during their own call. Messages collect in the static SuccessFactory and ErrorFactory and
 * are posted once, at the end of Export.
 */
using Contracts.AlbeDex;
using AlbeDex;
using SIMSInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using CommonCore2;
using Contracts.Absences;
using Contracts;
using Newtonsoft.Json;

namespace WelteTro
{
    public class ExportCall
    {
        /// <summary>
        /// VersionNo is the running build's version. If it does not match the version the service
        /// reports, the exports still run and only the two imports are skipped. Nothing is
        /// returned: every outcome goes to the message factories, which are posted after whichever
        /// branch was taken.
        /// </summary>
        public void Export(string VersionNo)
        {
            CommonCore2.ErrorFactory.Commit();

            WebCalls.SetSystem();

            //Get Bearer Token
            string bearerToken = WebCalls.BearerToken();
            // An empty token means the service login failed. The configured user name is logged to
            // show which account was tried, and no SIMS work is attempted.
            if (!string.IsNullOrEmpty(bearerToken))
            {
                Contracts.AlbeDex.DataRequests d = GetDataRequests(bearerToken);
                // GetDataRequests returns null when its request raised errors or returned an empty
                // body.
                if (d != null)
                {
                    //Check Version
                    bool isCurrent = VersionCheck(d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword, bearerToken, VersionNo);

                    //Check User name
                    if (d.SIMSUser == "" || d.SIMSUser.Contains("\\"))
                    {
                        d.SIMSUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                    }

                    //Check licence
                    if (!LicenceCheck(d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword))
                    {
                        ErrorFactory.Add("Unlicenced Product - Terminating.");
                    }
                    else
                    {
                        // Every step below needs this SIMS session. They run in a fixed order,
                        // with exports before the two imports, and each one runs only when its
                        // flag from the data request is set. An outdated version changes nothing
                        // in SIMS, so the imports also need the version check passed.
                        if (SIMSInterface.LoginHelper.SIMSlogin(d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword))
                        {
                            //Export Staff Basics
                            if (d.exportEmployees == true)
                            {
                                SuccessFactory.Add("Exporting Staff Basics.");
                                string result = BasicStaffExport(bearerToken, d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword);
                            }
                            //Export Staff Absences
                            if (d.exportAbsences == true)
                            {
                                SuccessFactory.Add("Exporting Staff Absences.");
                                string result = StaffAbsenceExport(bearerToken);
                            }
                            //Export Staff Contracts
                            if (d.exportEmployeePayrolls == true)
                            {
                                SuccessFactory.Add("Exporting Staff Contracts.");
                                string result = StaffContractExport(bearerToken);
                            }
                            //Export Lookups
                            if (d.exportLookups == true)
                            {
                                SuccessFactory.Add("Exporting Lookups.");
                                string result = StaffLookupExport(bearerToken);
                            }
                            //Export SWC/SWAC
                            if (d.exportSWC == true)
                            {
                                SuccessFactory.Add("Exporting SWC/SWAC.");
                                // The dates come straight from the data request; SWCExport itself
                                // rejects a missing start or end.
                                SWCExport(bearerToken, d.SWCStart, d.SWCEnd, d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword);
                            }
                            //Import Staff
                            if (isCurrent && d.importEmployees == true)
                            {
                                SuccessFactory.Add("Importing Staff Basics.");
                                ImportStaff(bearerToken, d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword);
                            }
                            //Import Absences
                            if (isCurrent && d.importAbsences == true)
                            {
                                SuccessFactory.Add("Importing Staff Absences.");
                                ImportAbsence(bearerToken, d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword);
                            }
                            //Export Staff Extended
                            if (d.exportEmployeesExtended == true)
                            {
                                SuccessFactory.Add("Exporting Staff Extended.");
                                ExtendedStaffExport(bearerToken, d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword);
                            }
                            //Export Staff Photos
                            if (d.exportEmployeesPhotos == true)
                            {
                                SuccessFactory.Add("Exporting Staff Photos.");
                                ExportPhotos(bearerToken, d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword);
                            }
                            //Export Staff Qualifications
                            if (d.exportEmployeesQualifications == true)
                            {
                                SuccessFactory.Add("Exporting Staff Qualifications.");
                                StaffQuals(bearerToken, d.SIMSServer, d.SIMSDatabase, d.SIMSUser, d.SIMSPassword);
                            }
                        }
                        else
                        {
                            ErrorFactory.Add("Failed to log in to SIMS");
                        }
                    }
                }
                else
                {
                    ErrorFactory.Add("Failed to log in to SAM");
                }
            }
            else
            {
                ErrorFactory.Add("Username :" + Settings.SAMPUser);
                ErrorFactory.Add("Failed to log in to SAM");
            }

            // Posting happens once for the whole run, so messages from every branch above appear
            // together.
            SuccessFactory.Post();
            ErrorFactory.Post();

        }

        /// <summary>
        /// Passes only when the string returned by GetLicencee equals one fixed licensee name.
        /// </summary>
        private bool LicenceCheck(string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword)
        {
            string licencee = "";
            return SIMSInterface.GetLicence.GetLicencee(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword, out licencee) == "SAM People";
        }

        /// <summary>
        /// Reads the latest version from AlbeDex.Version and compares it with VersionNo by exact
        /// string equality, so "1.2.0" against "1.2" counts as outdated. Any exception, such as a
        /// body that is not valid JSON, is caught and reported, and the result stays false.
        /// </summary>
        private bool VersionCheck(string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword, string BearerToken, string VersionNo)
        {
            // Committing here makes only errors raised from this point count toward the version
            // step.
            ErrorFactory.Commit();
            bool isTrue = false;
            try
            {
                string licencee = "";
                SIMSInterface.GetLicence.GetLicencee(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword, out licencee);

                string CurrentVersion = "";
                BaseImportExport v = new AlbeDex.Version(BearerToken, VersionNo);
                v.Import(ref CurrentVersion);
                // The body is JSON: {"latestVersion": "..."}.
                CurrentVersion = (string)Newtonsoft.Json.Linq.JObject.Parse(CurrentVersion)["latestVersion"];
                if (CurrentVersion != VersionNo)
                {
                    ErrorFactory.Add("Please upgrade to the latest version: v" + CurrentVersion);
                }
                else
                {
                    SuccessFactory.Add("Expected version matches: v" + VersionNo);
                    isTrue = true;
                }
            }
            catch
            {
                ErrorFactory.Add("Unable to get version number from SAM");
            }
            
            return isTrue;
        }

        /// <summary>
        /// Returns null when errors were recorded during the request or the body is empty.
        /// Otherwise the JSON body becomes the record whose flags steer Export. A malformed body
        /// throws from DeserializeObject, is not caught here, and ends up in Main2's handler.
        /// </summary>
        public Contracts.AlbeDex.DataRequests GetDataRequests(string BearerToken)
        {
            ErrorFactory.Commit();
            //Get Data Requests
            string DataRequestResponse = "";
            AlbeDex.BaseImportExport DR = new AlbeDex.DataRequests(BearerToken);

            DR.Import(ref DataRequestResponse);

            // Errors raised during Import are committed so they don't trip later Uncommitted
            // checks, and null makes Export report a failed login.
            if (ErrorFactory.Uncommitted())
            {
                ErrorFactory.Commit();
                return null;
            }

            Contracts.AlbeDex.DataRequests d = null;

            if (!string.IsNullOrEmpty(DataRequestResponse))
            {
                //DataRequests
                d = JsonConvert.DeserializeObject<Contracts.AlbeDex.DataRequests>(DataRequestResponse);
            }
            return d;
        }
        
        /// <summary>
        /// Reads qualifications through StaffQuals.Go and sends that string unchanged to the
        /// service.
        /// </summary>
        public void StaffQuals(string BearerToken, string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword)
        {
            SIMSInterface.StaffQuals sq = new SIMSInterface.StaffQuals(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
            string Response = sq.Go();                        //Get Staff Quals from SIMS
            AlbeDex.StaffQualifications ss = new AlbeDex.StaffQualifications(BearerToken);
            ss.export(Response);

        }
        /// <summary>
        /// Sends the extended staff export string to the service unchanged.
        /// </summary>
        public void ExtendedStaffExport(string BearerToken, string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword)
        {
            string x = SIMSInterface.StaffExtended.Export(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
            AlbeDex.StaffExtended s = new AlbeDex.StaffExtended(BearerToken);
            s.export(x);
        }
        /// <summary>
        /// Photo.Export fills the static Photo.Photos collection, which is read here. Each photo is
        /// serialized on its own and sent through a new AlbeDex.Photo, so the service gets one
        /// request per photo.
        /// </summary>
        public void ExportPhotos(string BearerToken, string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword)
        {
            SIMSInterface.Photo.Export(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);

            if (SIMSInterface.Photo.Photos.Count > 0)
            {
                foreach (var p in SIMSInterface.Photo.Photos)
                {
                    string result = JsonConvert.SerializeObject(p);
                    AlbeDex.Photo s = new AlbeDex.Photo(BearerToken);
                    s.export(result);
                }
            }
        }
        /// <summary>
        /// Pulls absences from the service, saves them into SIMS, deletes those listed as deleted,
        /// then acknowledges the batch by its LogBatchId. The acknowledgement is sent only if Save
        /// and Delete return without throwing. Any exception skips it and logs both Import's return
        /// value and the exception.
        /// </summary>
        public void ImportAbsence(string BearerToken, string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword )
        {
            ErrorFactory.Commit();
            AlbeDex.Absence imp = new AlbeDex.Absence(BearerToken);
            string result = "";
            string Response = imp.Import(ref result);

            // Errors raised by the fetch are committed and the import stops before touching SIMS.
            if (CommonCore2.ErrorFactory.Uncommitted())
            {
                CommonCore2.ErrorFactory.Commit();
                return;
            }

            if (String.IsNullOrEmpty(result)) {
                ErrorFactory.Add("Failed to get Absences from SAM");
                return;
            }
            // "[]" is an empty JSON array, not the root object expected below, so it is treated as
            // no new data rather than deserialized.
            if (result == "[]" )
            {
                SuccessFactory.Add("SAM returned no additional absences");
                return;
            }

            try
            {
                Contracts.Absences.EmployeeAbsencesRoot ImportAbsences = JsonConvert.DeserializeObject<Contracts.Absences.EmployeeAbsencesRoot>(result);

                SIMSInterface.Absence.Save(ImportAbsences.EmployeesWithAbsences, SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
                if(ImportAbsences.DeletedAbsences.Count > 0)
                {
                    SIMSInterface.Absence.Delete(ImportAbsences.DeletedAbsences, SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
                }
                Contracts.AckModel ack = new Contracts.AckModel(ImportAbsences.LogBatchId);
                BaseExport e = new AlbeDex.AckModel(BearerToken);
                e.export(ack.ToString());
            }
            catch (Exception ex)
            {
                ErrorFactory.Add(Response);
                ErrorFactory.Add(ex.ToString());
            }


        }
        /// <summary>
        /// The fetched body is passed as is, even if empty, to StaffPut.go, which also receives the
        /// token. Errors raised during the fetch stop the import before SIMS is touched.
        /// </summary>
        public void ImportStaff(string BearerToken, string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword)
        {
            ErrorFactory.Commit();
            AlbeDex.StaffBasic sb = new AlbeDex.StaffBasic(BearerToken);
            string Response = "";
            
            sb.Import(ref Response);
            if (CommonCore2.ErrorFactory.Uncommitted())
            {
                CommonCore2.ErrorFactory.Commit();
                return;
            }           
            SIMSInterface.StaffPut si = new SIMSInterface.StaffPut(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
            si.go(Response, BearerToken);
        }        
        /// <summary>
        /// Both dates are required. A start with no end, or no start at all, records an error and
        /// exports nothing. With both present, the SIMS SWC export for that range is sent to the
        /// service.
        /// </summary>
        public void SWCExport(string BearerToken, DateTime? SWCStart, DateTime? SWCEnd, string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword)
        {
            ErrorFactory.Commit();
            if (SWCStart.HasValue)
            {
                if (!SWCEnd.HasValue)
                {
                    ErrorFactory.Add("Can't request SWC without an end date");
                    return;
                }
                SIMSInterface.SWC s = new SIMSInterface.SWC(SWCStart.Value, SWCEnd.Value, SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
                string Answer = s.Export();
                AlbeDex.SWC sm = new AlbeDex.SWC(BearerToken);
                sm.export(Answer);
            }
            else
            {
                ErrorFactory.Add("Can't request SWC without a start date");
                return;
            }
        }
        /// <summary>
        /// Like StaffContractExport, this passes no connection details, so it depends on the SIMS
        /// session that Export opens before calling it.
        /// </summary>
        public string StaffLookupExport(string BearerToken)
        {
            ErrorFactory.Commit();
            string Answer = SIMSInterface.ExportLookups.Export();
            AlbeDex.Lookups samImport = new AlbeDex.Lookups(BearerToken);
            return samImport.export(Answer);
        }
        public string StaffContractExport(string BearerToken)
        {
            ErrorFactory.Commit();

            string Answer = SIMSInterface.ContractExport.Export();
            AlbeDex.ContractExport sex = new AlbeDex.ContractExport(BearerToken);
            return sex.export(Answer);
        }
        public string BasicStaffExport(string BearerToken, string SIMSServer, string SIMSDatabase, string SIMSUser, string SIMSPassword)
        {
            ErrorFactory.Commit();

            string Answer = SIMSInterface.StaffBasic.Export(SIMSServer, SIMSDatabase, SIMSUser, SIMSPassword);
            AlbeDex.StaffBasic samImport = new AlbeDex.StaffBasic(BearerToken);
            return samImport.export(Answer);
        }
        /// <summary>
        /// The window runs from 366 days before now up to now, enough to span a full leap year. The
        /// SIMS export receives an empty employee ID list.
        /// </summary>
        public string StaffAbsenceExport(string BearerToken)
        {
            ErrorFactory.Commit();
            DateTime start = DateTime.Now.AddDays(-366);
            DateTime end = DateTime.Now;
            List<string> EmployeeIDs = new List<string>();
            string x = SIMSInterface.Absence.Export(start, end, EmployeeIDs);
            AlbeDex.Absence sms = new AlbeDex.Absence(BearerToken);
            return sms.export(x);
        }
        private Contracts.AlbeDex.DataRequests GetConfiguration(string SAMUser, string SAMPassword)
        {
            CommonCore2.ErrorFactory.Commit();
            Contracts.AlbeDex.DataRequests d = null;
            try
            {
                string Answer = "";
                if (Answer != "")
                {
                    d = JsonConvert.DeserializeObject<Contracts.AlbeDex.DataRequests>(Answer);

                }
                else
                {
                    ErrorFactory.Add("Blank response to login request.");
                }
            }
            catch (Exception ex)
            {
                ErrorFactory.Add("Login Reques Failed: " + ex.ToString());
            }
            return d;

        }
    }
}
