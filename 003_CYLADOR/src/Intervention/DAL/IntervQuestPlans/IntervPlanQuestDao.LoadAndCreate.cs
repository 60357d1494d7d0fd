using System;
using System.Data;
using System.Data.Common;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.SpirometryData;
using SPIROLA_Lib.Intervention.BOL.Session;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using SPIROLA_Lib.Participant.BOL;
using SpirolaDataProviderBase.DB;

namespace SPIROLA_Lib.Intervention.DAL
{
    /// <summary>
    /// The schema and single records of a plan or questionnaire, as the main window's Testing menu
    /// loads and creates them.
    /// </summary>
    public static partial class IntervPlanQuestDao
    {
        /// <summary>
        /// A plan uses the default plan template of the admin database; this version's questionnaire
        /// has one fixed schema, built in code.
        /// </summary>
        public static IntervPlanQuestSchema LoadIntervPlanQuestSchema(DBConnectionOptions dbConnOptions, SpirolaDBConnection.DatabaseType databaseType,
            SessionRequestsType sessionRequestsType, bool isIntervPlan)
        {
            if (isIntervPlan)
                return IntervPlanDao.LoadDefaultIntervPlanSchema(false);
            return IntervQuestionnaireSchema.DefaultIntervQuestSchema;
        }

        /// <summary>
        /// Reads the dates of the plan (IntervPlan) or questionnaire (Quest) whose Id the given object
        /// holds, and a questionnaire's answers: the questionnaire schema is mapped to it and takes them
        /// (release it when done); false when there is no such record or the database fails (the error is shown).
        /// </summary>
        public static bool LoadIntervPlanQuest(IntervPlanQuest planQuest, DBConnectionOptions dbConnOptions, SpirolaDBConnection.DatabaseType databaseType,
            SessionRequestsType sessionRequestsType)
        {
            SpirolaDBConnection dbConn = null;
            try
            {
                dbConn = SpirolaDBConnection.OpenSpirolaDBConnection(dbConnOptions, databaseType, true, false);
                DbCommand command = dbConn.Connection.CreateCommand();
                command.CommandText = planQuest is IntervPlan
                    ? "SELECT DateCreated, DateLastModified, DateCompleted, DateToBeCompleted FROM IntervPlan WHERE Id = ?"
                    : "SELECT DateCreated, DateLastModified, DateCompleted, DateToBeCompleted FROM Quest WHERE QuestId = ?";
                DbParameter parameter = dbConn.CreateDBParameter();
                parameter.Value = planQuest.Id;
                command.Parameters.Add(parameter);
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return false;
                    planQuest.DateCreated = ReadDate(reader, 0);
                    planQuest.DateLastModified = ReadDate(reader, 1);
                    planQuest.DateCompleted = ReadDate(reader, 2);
                    planQuest.DateToBeCompleted = ReadDate(reader, 3);
                }
                if (planQuest is IntervQuestionnaire)
                    LoadQuestAnswers((IntervQuestionnaire)planQuest, dbConn);
                return true;
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(dbConn, DatabaseOperationType.QueryingDB, exc, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(dbConn);
            }
        }

        /// <summary>
        /// The answers as the questionnaire's transfer writes them: a QuestCategory row a question, its list item.
        /// </summary>
        private static void LoadQuestAnswers(IntervQuestionnaire quest, SpirolaDBConnection dbConn)
        {
            IntervQuestionnaireSchema schema = IntervQuestionnaireSchema.DefaultIntervQuestSchema;
            schema.MapToIntervPlanQuest(quest, true);
            DbCommand command = dbConn.Connection.CreateCommand();
            command.CommandText = "SELECT Id, CategorySchemaId, ListItemId FROM QuestCategory WHERE QuestId = ?";
            DbParameter parameter = dbConn.CreateDBParameter();
            parameter.Value = quest.Id;
            command.Parameters.Add(parameter);
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    IntervPlanQuestCategorySchema categorySchema = schema.FindCategorySchema(Convert.ToInt64(reader.GetValue(1)), false);
                    categorySchema.IntervPlanQuestCategoryValue = quest.CreateCategory(Convert.ToInt64(reader.GetValue(0)), categorySchema);
                    categorySchema.IntervPlanQuestCategoryValue.ListItemValue = categorySchema.ValueDataType.GetCustomListItemById(Convert.ToInt64(reader.GetValue(2)));
                }
            }
        }

        private static DateTime? ReadDate(DbDataReader reader, int ind)
        {
            return reader.IsDBNull(ind) ? (DateTime?)null : Convert.ToDateTime(reader.GetValue(ind));
        }

        /// <summary>
        /// A new plan from the default template, under the participant's newest intervention (a plan
        /// belongs to an intervention in this version); for a participant without one its IntervId is
        /// -1 and the plan form or its category form gives the participant one (CreateIntervention)
        /// when it saves the plan, which is stored only then.
        /// </summary>
        public static IntervPlan CreateIntervPlan(ParticipantInfoBasic participantInfo, DBConnectionOptions dbConnOptions, SpirolaDBConnection.DatabaseType databaseType)
        {
            participantInfo.SynchParticipantInfoWithAdminDB(dbConnOptions, databaseType, true);
            DataTable interventions = InterventionDao.FilterRecords(null, null, participantInfo.Id_Company, 0, "Intervention.DateCreated", "DESC");
            return IntervPlanDao.CreateIntervPlan(dbConnOptions.ConnectionString, participantInfo as ParticipantInfo,
                interventions.Rows.Count == 0 ? -1 : Convert.ToInt64(interventions.Rows[0]["InterventionId"]));
        }

        /// <summary>
        /// Gives the participant a new intervention; its id.
        /// </summary>
        public static long CreateIntervention(ParticipantInfoBasic participantInfo)
        {
            InterventionDao.Insert(new CYLADOR.Intervention.BOL.Intervention { ParticipantInfo = participantInfo, DateCreated = DateTime.Now, DateLastModified = DateTime.Now });
            return Convert.ToInt64(InterventionDao.FilterRecords(null, null, participantInfo.Id_Company, 0, "Intervention.DateCreated", "DESC").Rows[0]["InterventionId"]);
        }

        /// <summary>
        /// A new questionnaire record of the participant, to be completed today.
        /// </summary>
        public static IntervQuestionnaire CreateQuestionnaire(ParticipantInfoBasic participantInfo, DBConnectionOptions dbConnOptions, SpirolaDBConnection.DatabaseType databaseType)
        {
            string successConfirmMessage;
            return IntervPlansQuestListDAO.CreateQuestionnaireRecordInDB(participantInfo, databaseType, dbConnOptions, DateTime.Today, null, out successConfirmMessage);
        }
    }
}
