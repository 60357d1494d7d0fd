/*
 * Reads and writes rows of the QuestionnaireSurveys table in the admin database. The first
 * LoadQuestSurveys overload opens its own connection and passes it to the second, which refills a
 * SurveyInfoDataSource. InsertModifyDeleteSurvey builds one SQL statement for the chosen operation
 * and runs it through HelperDBFunctions.ExecSQLUpdateStatements. Both entry points that open a
 * connection close it in finally and report exceptions to ExceptionProcessor instead of throwing.
 * Worksite references are resolved through the shared Worksite.Worksites collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;

using SpirolaDataProviderBase.DB;
using HelperDBFunctions = Base_Lib.DB.HelperDBFunctions;

using CYLADOR.QuestionnaireLoading.BOL;

using SPIROLA_Lib.Worksite;

namespace CYLADOR.QuestionnaireLoading.DAL
{
    public class SurveyInfo_DAO
    {
        /// <summary>
        /// Returns true only when the fill finishes without an exception; after a failure the data
        /// source may be partly filled, because the inner overload clears it before reading.
        /// </summary>
        public static bool LoadQuestSurveys(DBConnectionOptions adminDBConnOptions, SurveyInfoDataSource surveyInfoDataSource)
        {
            SpirolaDBConnection adminDbConn = null;
            bool ret = false;

            try
            {
                adminDbConn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);

                LoadQuestSurveys(adminDbConn, surveyInfoDataSource);

                ret = true;
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(adminDbConn, Base_Lib.DB.DatabaseOperationType.QueryingDB, exc, false);
            }
            finally
            {
                // Runs on every path; if the open call itself threw, CloseConnection receives
                // null.
                SpirolaDBConnection.CloseConnection(adminDbConn);
            }

            return ret;
        }

        /// <summary>
        /// Uses the caller's open connection and leaves it open. Clearing first means a null query
        /// result leaves the list empty rather than holding stale surveys.
        /// </summary>
        public static void LoadQuestSurveys(SpirolaDBConnection spirolaDBConnection, SurveyInfoDataSource surveyInfoDataSource)
        {
            surveyInfoDataSource.Clear();

            DataTable dtSurvey = HelperDBFunctions.GetDataTable(spirolaDBConnection, CommandType.Text, "SELECT SurveyId, Name, Description, DateCreated, WorksiteId FROM QuestionnaireSurveys");
            if (dtSurvey != null)
            {
                long? worksiteId;
                Worksite tmp_worksite;
                SurveyInfo surveyInfo;
                foreach (DataRow dr in dtSurvey.Rows)
                {
                    // Reset for each row, so a row without a worksite never inherits the previous
                    // row's worksite.
                    worksiteId = null;
                    tmp_worksite = null;
                    if (dr.IsNull("WorksiteId") == false)
                    {
                        // The id is parsed from its string form and looked up in
                        // Worksite.Worksites, which this overload does not load itself.
                        worksiteId = long.Parse(dr["WorksiteId"].ToString());
                        tmp_worksite = Worksite.Worksites.TryGetValue(worksiteId.Value);
                    }

                    // DateCreated is cast directly, so that column must hold a date value.
                    surveyInfo = new SurveyInfo(long.Parse(dr["SurveyId"].ToString()), dr["Name"].ToString(), dr["Description"].ToString(),
                        tmp_worksite, (DateTime)dr["DateCreated"]);
                    surveyInfoDataSource.Add(surveyInfo);
                }
            }
        }

        public enum OperationType
        {
            Insert,
            Modify,
            Delete,
        }

        /// <summary>
        /// Returns true only when the built statement executes; a duplicate name on insert or
        /// linked questionnaires on delete show a message and return false without writing.
        /// </summary>
        public static bool InsertModifyDeleteSurvey(DBConnectionOptions adminDBConnOptions, SurveyInfo surveyInfo, OperationType operationType)
        {
            SpirolaDBConnection adminDbConn = null;
            bool ret = false;
            List<string> update_stmt_list = new List<string>(4);
            DataTable dtSurvey = null;

            try
            {
                adminDbConn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);

                // Fills the shared worksite collection on this same connection when it is still
                // empty.
                if (Worksite.Worksites.Count == 0)
                    WorksitesDAO.LoadWorksites(adminDbConn);

                StringBuilder strb = new StringBuilder(2000);
                // Captured once, so the value written to the database and the value copied to
                // surveyInfo.DateCreated after success are identical.
                DateTime tmp_dateCreated = System.DateTime.Now;
                long? worksiteId = null;
                if (surveyInfo.Worksite != null)
                    worksiteId = surveyInfo.Worksite.WorksiteId;

                if (operationType == OperationType.Insert)
                {
                    // Blocks the insert when any survey already has this exact name.
                    dtSurvey = HelperDBFunctions.GetDataTable(adminDbConn, CommandType.Text, string.Format("SELECT TOP 1 * FROM QuestionnaireSurveys WHERE Name={0}", HelperDBFunctions.ToDBValue(surveyInfo.Name, DBDataType.Text)));
                    if (dtSurvey != null && dtSurvey.Rows.Count >= 1)
                    {
                        CustomMessageBox.Show(string.Format("There is already a survey with name:{0}!", surveyInfo.Name),
                            "Survey name exists...");
                        // Returning inside try still runs the finally block, so the connection is
                        // closed on this path too.
                        return false;
                    }
                    // The caller supplies SurveyId; for Id 7 the value list begins "(7," and
                    // continues with the converted name, description, worksite id and the creation
                    // time formatted by the admin database query handler.
                    strb.Append("INSERT INTO QuestionnaireSurveys(SurveyId, Name, Description, WorksiteId, DateCreated) VALUES(");
                    strb.Append(surveyInfo.Id); strb.Append(",");
                    strb.Append(HelperDBFunctions.ToDBValue(surveyInfo.Name, DBDataType.Text)); strb.Append(",");
                    strb.Append(HelperDBFunctions.ToDBValue(surveyInfo.Description, DBDataType.Text)); strb.Append(",");
                    strb.Append(HelperDBFunctions.ToDBValue(worksiteId, DBDataType.Numeric)); strb.Append(",");
                    strb.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.ConvertDateTimeValueToDBValue(tmp_dateCreated, false)); strb.Append(")");
                    update_stmt_list.Add(strb.ToString());
                }
                else if (operationType == OperationType.Modify)
                {
                    // Rewrites the name, description and worksite of the row with surveyInfo.Id;
                    // DateCreated stays as it is and no duplicate-name check is made.
                    strb.Append("UPDATE QuestionnaireSurveys SET ");
                    strb.Append("Name="); strb.Append(HelperDBFunctions.ToDBValue(surveyInfo.Name, DBDataType.Text)); strb.Append(",");
                    strb.Append("Description="); strb.Append(HelperDBFunctions.ToDBValue(surveyInfo.Description, DBDataType.Text)); strb.Append(",");
                    strb.Append("WorksiteId="); strb.Append(HelperDBFunctions.ToDBValue(worksiteId, DBDataType.Numeric));
                    strb.Append(" WHERE SurveyId="); strb.Append(surveyInfo.Id);
                    update_stmt_list.Add(strb.ToString());
                }
                else if (operationType == OperationType.Delete)
                {
                    // Any row in Quest still linked to this survey is enough to block the delete.
                    dtSurvey = HelperDBFunctions.GetDataTable(adminDbConn, CommandType.Text, string.Format("SELECT TOP 1 * FROM Quest WHERE SurveyId={0}", surveyInfo.Id));
                    if (dtSurvey != null && dtSurvey.Rows.Count >= 1)
                    {
                        CustomMessageBox.Show(string.Format("The survey cannot be deleted, since it contains questionnaires. " +
                            "{0}Please, first remove the questionnaires from the survey or move the questionnaires to other survey, and then try to delete the survey.", System.Environment.NewLine),
                            "Survey cannot be deleted...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    strb = new StringBuilder(1000);
                    strb.Append("DELETE FROM QuestionnaireSurveys WHERE SurveyId="); strb.Append(surveyInfo.Id);
                    update_stmt_list.Add(strb.ToString());
                }

                if (HelperDBFunctions.ExecSQLUpdateStatements(adminDbConn, update_stmt_list))
                {
                    // The object's DateCreated changes only after a successful insert, so a failed
                    // insert leaves surveyInfo untouched.
                    if (operationType == OperationType.Insert)
                    {
                        surveyInfo.DateCreated = tmp_dateCreated;
                    }

                    ret = true;
                }
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(adminDbConn, Base_Lib.DB.DatabaseOperationType.QueryingDB, exc, false);
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(adminDbConn);
            }

            return ret;
        }


    }
}
