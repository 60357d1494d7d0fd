using System;
using System.Data.Common;

using Base_Lib.DB;
using Base_Lib.ExceptionHandling;

namespace CYLADOR.QuestionnaireLoading.DAL
{
    /// <summary>
    /// The questionnaires of a survey: a questionnaire (a Quest row of the administrative database)
    /// belongs to the survey its SurveyId names.
    /// </summary>
    public class Questionnaires_DAL
    {
        /// <summary>
        /// Takes the questionnaire out of its survey; the questionnaire stays in the database.
        /// </summary>
        public static bool RemoveQuestFromSurvey(long questId)
        {
            return ExecuteOnAdminDB("UPDATE Quest SET SurveyId = NULL WHERE QuestId = ?", questId);
        }

        /// <summary>
        /// Deletes every questionnaire of the survey from the database or, with
        /// deleteQuestionnaires false, takes them out of the survey.
        /// </summary>
        public static bool DeleteOrRemoveAllQuestionnairesInSurvey(long surveyId, bool deleteQuestionnaires)
        {
            return ExecuteOnAdminDB(deleteQuestionnaires ?
                "DELETE FROM Quest WHERE SurveyId = ?" : "UPDATE Quest SET SurveyId = NULL WHERE SurveyId = ?", surveyId);
        }

        /// <summary>
        /// False, after the error is shown, when the statement fails.
        /// </summary>
        protected static bool ExecuteOnAdminDB(string sql, long id)
        {
            SpirolaDBConnection adminDbConn = null;
            try
            {
                adminDbConn = SpirolaDBConnection.OpenSpirolaDBConnection(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions,
                    SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);
                DbCommand command = adminDbConn.Connection.CreateCommand();
                command.CommandText = sql;
                DbParameter parameter = adminDbConn.CreateDBParameter();
                parameter.Value = id;
                command.Parameters.Add(parameter);
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(adminDbConn, DatabaseOperationType.ModifyingDBGeneral, exc, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(adminDbConn);
            }
        }
    }
}
