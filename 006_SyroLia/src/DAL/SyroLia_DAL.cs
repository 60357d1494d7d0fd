/*
 * Finds worksite assessment request databases and loads a session description from each. A
 * caller-supplied MS Access connection names one file; otherwise every file in the configured
 * requests folder is scanned. Files ending in .spreq are opened and kept only when their database
 * type is a session or validation database. Each kept file goes to IntervPlanQuestSessionDao along
 * with a factory that builds a SyroLia.BOL.SessionManager. A failure on one file is reported and
 * the scan moves on, and if nothing loads the user gets a message box, except in one single-file
 * case left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL.Session;

using SpirolaDataProviderBase.DB;

using Base_Lib;
using Base_Lib.DB;
using System.IO;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using SpirolaException_NoErrorMessage = Base_Lib.ExceptionHandling.NorvovikException_NoErrorMessage;

namespace SyroLia.DAL
{
    /// <summary>
    /// Static entry points only; both convenience overloads delegate to the list loader that takes
    /// connection options.
    /// </summary>
    public class SyroLia_DAL
    {
        //*************************************************************
        //*************************************************************

        public static List<IntervPlanQuestSessionInfo> LoadSpirolaRequestsSessionInfos(out AbstrIntervPlanQuestSessionManager sessionManager)
        {
            // Null options select the folder scan rather than a single file.
            return LoadSpirolaRequestsSessionInfos(null, out sessionManager);
        }

        //*************************************************************
        //*************************************************************

        public static IntervPlanQuestSessionInfo LoadSpirolaRequestsSessionInfo(DBConnectionOptions sessionDBConnOptions, 
                                                                                  out AbstrIntervPlanQuestSessionManager sessionManager)
        {
            // Returns the first loaded session, or null when the list is null or empty.
            List<IntervPlanQuestSessionInfo> sessionInfos = LoadSpirolaRequestsSessionInfos(sessionDBConnOptions, out sessionManager);
            if (sessionInfos == null || sessionInfos.Count == 0) return null;

            return sessionInfos[0];
        }

        //*************************************************************
        //*************************************************************

        public static List<IntervPlanQuestSessionInfo> LoadSpirolaRequestsSessionInfos(DBConnectionOptions sessionDBConnOptions, 
                                                                                         out AbstrIntervPlanQuestSessionManager sessionManager)
        {
            // Cleared first so that callers see null when the options are rejected or no database
            // sets a manager.
            sessionManager = null;

            // Options, when given, must be MS Access; null options skip this check because the
            // folder scan always builds MS Access options itself.
            if (sessionDBConnOptions != null && sessionDBConnOptions.ConnectionType != DBConnectionOptions.Connection_Type.MSAccess)
            {
                ExceptionProcessor.ThrowSpirolsException(string.Format("Only '{0}' connection type is supported for Syrolia request databases",
                                                                        DBConnectionOptions.Connection_Type.MSAccess));
                return null;
            }

            List<IntervPlanQuestSessionInfo> sessionInfos = new List<IntervPlanQuestSessionInfo>();

            Exception caughtException = null;
            try
            {
                string[] allFiles;
                if (sessionDBConnOptions == null)
                {
                    allFiles = System.IO.Directory.GetFiles(SyroLia.Settings.CurrSettings.RequestsDatabaseFolderPath);
                }
                else
                {
                    // A given source becomes a one-element file list, so its name must still end
                    // in the request extension to be read.
                    allFiles = new string[] { sessionDBConnOptions.DataSource };
                }

                // EndsWith matching is case-sensitive, so a file named REQ.SPREQ is skipped.
                string reqsExt = string.Format(".{0}", "spreq");

                foreach (string file in allFiles)
                {
                    if (file.EndsWith(reqsExt))
                    {
                        SpirolaDBConnection dbConn = null;
                        try
                        {
                            DBConnectionOptions dbConnOpts = DBConnectionOptions.CreateMSAccessDBConnOptions(file);
                            if (sessionDBConnOptions == null) dbConnOpts = DBConnectionOptions.CreateMSAccessDBConnOptions(file);
                            else dbConnOpts = sessionDBConnOptions;

                            // Opened as OtherAdminDB so that opening does not reject the file by
                            // its type; the real type is checked just below.
                            dbConn = SpirolaDBConnection.OpenSpirolaDBConnection(dbConnOpts,
                                                                                 SpirolaDBConnection.DatabaseType.OtherAdminDB, //do not check DB type
                                                                                 true, false);

                            var databaseInfo = dbConn.DatabaseInfo;

                            if (dbConn.DatabaseInfo.DbType == SpirolaDBConnection.DatabaseType.IntervPlanQuestSessionDB ||
                                dbConn.DatabaseInfo.DbType == SpirolaDBConnection.DatabaseType.VALIDATION_RDS7DB)
                            {
                                // Once the type is known to be accepted, the connection is told to
                                // expect that exact type for the load that follows.
                                dbConn.ExpectedDatabaseType = dbConn.DatabaseInfo.DbType;

                                // The lambda lets the DAO choose the requests type and connection
                                // options while this program supplies its own SessionManager
                                // class. Each accepted file overwrites sessionManager, so the
                                // caller receives the one from the last file processed.
                                IntervPlanQuestSessionInfo sessionInfo = IntervPlanQuestSessionDao.LoadSessionInfoFromRequestsDB(
                                                                                                dbConn,
                                                                                                (SessionRequestsType sessReqsType,
                                                                                                    DBConnectionOptions sessionDBConnOpts) =>
                                                                                                {
                                                                                                    return new SyroLia.BOL.SessionManager(sessReqsType,
                                                                                                            sessionDBConnOpts);
                                                                                                }, 
                                                                                                out sessionManager);
                                sessionManager.SessionDBConnectionOptions = dbConnOpts;
                                if (sessionInfo != null) sessionInfos.Add(sessionInfo);
                            }
                        }
                        catch(Exception ex)
                        {
                            // Only the first failure is kept; it matters only when a single file
                            // was requested.
                            if (caughtException == null)
                            {
                                caughtException = ex;
                            }

                            // Each failure is reported here, and the loop continues with the next
                            // file instead of ending the scan.
                            Base_Lib.ExceptionHandling.ExceptionProcessor.ProcessDBOperationError(dbConn, 
                                                                     Base_Lib.DB.DatabaseOperationType.QueryingDB, ex, false);
                        }
                        finally
                        {
                            // Runs for skipped, loaded and failed files alike, so no connection
                            // stays open into the next iteration.
                            SpirolaDBConnection.CloseConnection(dbConn);
                        }
                    }
                }

                if (sessionInfos.Count == 0)
                {
                    StringBuilder sb = new StringBuilder(200);
                    if (sessionDBConnOptions == null)
                    {
                        sb.Append("No valid database with worksite assessment request was found in folder ");
                        sb.Append(SyroLia.Settings.CurrSettings.RequestsDatabaseFolderPath);
                        sb.Append("!");
                    }
                    else
                    {
                        // Returning null rather than the empty list signals this case to the
                        // caller.
                        if (caughtException != null && caughtException is SpirolaException_NoErrorMessage) return null;  //caller of this static function takes care of displaying an error
                        										
                        sb.Append("The file '");
                        sb.Append(sessionDBConnOptions.DataSource);
                        sb.Append(  "' has invalid format!");
                    }

                    CustomMessageBox.Show(sb.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-file loop, such as Directory.GetFiles on a missing
                // folder, end up here, and the method still returns the list gathered so far,
                // possibly empty.
                Base_Lib.ExceptionHandling.ExceptionProcessor.ProcessException(ex, false);
            }

          	return sessionInfos;
        }
    }
}
