using System;
using System.Collections.Generic;
using System.Data.Common;

using Base_Lib.DB;
using Base_Lib.ExceptionHandling;

using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using LoadedQuestInfo = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader.LoadedQuestInfo;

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
        /// Transfers the read questionnaires into the survey: a new Quest row of the participant in the
        /// survey, or the survey's questionnaire it replaces (QuestIdUsedWhenTransferring), completed now,
        /// with its read answers (QuestCategory rows). Each questionnaire gets its transfer status;
        /// returns the number transferred.
        /// </summary>
        public static int TransferQuestionnairesToSurvey(SurveyInfo survey, List<LoadedQuestInfo> questionnaires)
        {
            int countTransferred = 0;
            foreach (LoadedQuestInfo loadedQuestInfo in questionnaires)
            {
                long questId = loadedQuestInfo.QuestIdUsedWhenTransferring;
                if (questId < 0)
                {
                    string createdMessage;
                    CYLADOR.Intervention.Questionnaires.IntervQuestionnaire createdQuest = IntervPlansQuestListDAO.CreateQuestionnaireRecordInDB(
                        loadedQuestInfo.LoadedParticipantInfo.ParticipantInfo, SpirolaDBConnection.DatabaseType.SpirolaAdminDB,
                        SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, DateTime.Today, survey.Id, out createdMessage);
                    questId = createdQuest == null ? -1 : createdQuest.Id;
                }
                DateTime now = DateTime.Now;
                bool transferred = questId >= 0 && ExecuteOnAdminDB(
                    "UPDATE Quest SET DateCompleted = ?, DateLastModified = ?, SurveyId = ? WHERE QuestId = ?",
                    now, now, survey.Id, questId) && SaveQuestAnswers(loadedQuestInfo.CreateIntervQuestionnaire(questId));
                CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema.DefaultIntervQuestSchema.ReleaseIntervPlanQuest();
                loadedQuestInfo.QuestTransferedToMainDB = transferred ?
                    LoadedQuestInfo.QuestTransferedToMainDB_Status.Transferred : LoadedQuestInfo.QuestTransferedToMainDB_Status.FailedToTransfer;
                if (transferred)
                {
                    countTransferred++;
                }
            }
            return countTransferred;
        }

        /// <summary>
        /// Replaces the questionnaire's answers: a QuestCategory row for every question of its
        /// schema (which it is mapped to) that has an answer. False, after the error is shown, when the database fails.
        /// </summary>
        protected static bool SaveQuestAnswers(CYLADOR.Intervention.Questionnaires.IntervQuestionnaire quest)
        {
            CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema schema =
                CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema.DefaultIntervQuestSchema;
            List<object[]> answers = new List<object[]>();
            schema.ProcessCategorySchemas_All((CYLADOR.Intervention.IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, object[] parameters) =>
            {
                CYLADOR.Intervention.IntervPlanQuestCategory answer = categorySchema.IntervPlanQuestCategoryValue;
                if (answer != null && answer.ListItemValue != null && !answer.ListItemValue.IsNull)
                {
                    answers.Add(new object[] { answer.CategoryID, quest.Id, categorySchema.CategorySchemaID, answer.ListItemValue.Id });
                }
            }, true, null);

            bool saved = ExecuteOnAdminDB("DELETE FROM QuestCategory WHERE QuestId = ?", quest.Id);
            foreach (object[] answer in answers)
            {
                saved = saved && ExecuteOnAdminDB("INSERT INTO QuestCategory (Id, QuestId, CategorySchemaId, ListItemId) VALUES (?, ?, ?, ?)", answer);
            }
            return saved;
        }

        /// <summary>
        /// The questionnaire form's Save: the answers the schema mapped to the questionnaire holds; it is
        /// modified now. False, after the error is shown, when the database fails.
        /// </summary>
        public static bool SaveQuestionnaire(CYLADOR.Intervention.Questionnaires.IntervQuestionnaire quest)
        {
            DateTime now = DateTime.Now;
            if (!ExecuteOnAdminDB("UPDATE Quest SET DateLastModified = ? WHERE QuestId = ?", now, quest.Id) || !SaveQuestAnswers(quest))
                return false;
            quest.DateLastModified = now;
            return true;
        }

        /// <summary>
        /// False, after the error is shown, when the statement fails.
        /// </summary>
        internal static bool ExecuteOnAdminDB(string sql, params object[] values)
        {
            SpirolaDBConnection adminDbConn = null;
            try
            {
                adminDbConn = SpirolaDBConnection.OpenSpirolaDBConnection(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions,
                    SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);
                DbCommand command = adminDbConn.Connection.CreateCommand();
                command.CommandText = sql;
                foreach (object value in values)
                {
                    DbParameter parameter = adminDbConn.CreateDBParameter();
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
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
