/*
 * Reads participants and their intervention plans or questionnaires from the admin database and
 * turns the rows into participant and plan/questionnaire objects for the filter grids, and also
 * inserts new questionnaire records. Each public method opens its own connection, builds SQL text
 * with a StringBuilder, reads a DataTable through HelperDBFunctions and closes the connection in a
 * finally block. Errors are passed to ExceptionProcessor and reported to the caller through a
 * false, null or empty-string return rather than an exception. The two plan/questionnaire loaders
 * must call PlansQuestTablesInfo.SetTableAndColumnNames before building SQL, because the query
 * text reads its table and column names from PlansQuestTablesInfo.PlanQuestTable. Loaded
 * participants are matched against in-memory collections (the spirometry participant list or a
 * caller-supplied store), so one person is represented by one shared object wherever possible.
 */
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Participant.BOL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Base_Lib;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using Base_Lib.Settings;
using System.Data;
using System.Windows.Forms;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.Intervention.DAL.IntervQuestPlans
{
    /// <summary>
    /// Holds only static methods and a nested enum and keeps no state, so every call depends only
    /// on its arguments, the current settings and the database contents.
    /// </summary>
    public class IntervPlansQuestListDAO
    {

        #region Methods to laod list of Interventions or Questionnaires for a participant(s)

        /// <summary>
        /// Fills participantInfos with the participants that appear in the filter list: either
        /// those who own a plan or questionnaire row, or those sharing the filtered participant's
        /// company ID. Rows matching a tracked spirometry participant are replaced by that
        /// spirometry object. Returns true on success; on any error it reports the error and
        /// returns false, possibly leaving the list partly filled because it was cleared first.
        /// </summary>
        public static bool LoadParticipantsList(IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions,
                                                  ref ParticipantInfosList<ParticipantInfoBasic> participantInfos)
        {
            // Declared outside the try block so the finally block can close whatever connection
            // was opened.
            SpirolaDBConnection DBConnection = null;
            try
            {
                int foundPlansQuestsParticipIndex;
                ParticipantInfosList<CYLADOR.SpirometryData.ParticipantInfo> spirometryParticipInfosList = null;
                // The spirometry participant list is taken before the database is opened; every
                // loaded row is later looked up in it by company ID.
                CYLADOR.SpirometryData.SpirometryDBInfo spirDBInfo = SpirolaForm.GetInstance().SpirometryDBInfo;
                // Only the list selected by AllLoadedParticipantsList is searched, so spirometry
                // participants outside that list are not matched.
                spirometryParticipInfosList = spirDBInfo.GetParticipantsList(CYLADOR.SpirometryData.SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList);

                DBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, true, false);

                // A null reference from the caller is replaced with a new list, which is why the
                // parameter is passed by ref.
                if (participantInfos == null)
                {
                    participantInfos = new ParticipantInfosList<ParticipantInfoBasic>(/*trackPropertyChanged =*/false, 500, false);
                }
                // Clearing means each call replaces the previous contents rather than adding to
                // them, including for a list the caller supplied.
                participantInfos.Clear();

                StringBuilder sb = new StringBuilder(2000);
                // These columns are read back by name below, so their order in the SELECT does not
                // matter, but each name read below must be listed here.
                string serlectedFields = " ParticipantId_Spirola, ParticipantId_Company,FirstName, LastName, MiddleName, DateOfBirth ";
                sb.Append("SELECT ");
                sb.Append(serlectedFields);
                sb.Append(" FROM ");

                // The outer query returns Participants rows whose company ID is in the subquery
                // result, so every row sharing a company ID is returned. Example: in
                // single-participant mode with ID 42 the text becomes SELECT ... FROM Participants
                // WHERE ParticipantId_Company IN ( SELECT ParticipantId_Company FROM Participants
                // WHERE ParticipantId_Spirola=42), which returns every Participants row with the
                // same company ID as participant 42.
                sb.Append(" Participants WHERE ParticipantId_Company IN (");
                if (filterControlOptions.IsSingleParticipantMode)
                {
                    // Only interventions/questionnaires for this single participant should be loaded in the grid (Filtered mode)
                    sb.Append(" SELECT ParticipantId_Company FROM Participants WHERE ");
                    sb.Append("  ParticipantId_Spirola=");
                    // The filtered ID is appended as its plain string form, so the resulting
                    // condition is numeric.
                    sb.Append(filterControlOptions.CurrFilteredParticipantId);
                }
                else
                {
                    // Load all partcipants that have interventions/questionnaires, to be able to filter further in the grid
                    string tableName = filterControlOptions.IsIntervPlansControl ? "IntervPlan" : "Quest";
                    // Because the join runs inside the IN subquery, a participant with many plans
                    // or questionnaires still produces one outer row per Participants record.
                    sb.Append(" SELECT ParticipantId_Company FROM ");
                    sb.Append(tableName);
                    sb.Append(" INNER JOIN Participants");
                    sb.Append(" ON ");
                    sb.Append(tableName);
                    // Plan and questionnaire tables link to participants through the Spirola ID,
                    // while the outer query matches on the company ID.
                    sb.Append(".ParticipantId=Participants.ParticipantId_Spirola");
                }
                // Closes the IN parenthesis opened above, which both branches need.
                sb.Append(")");
                DataTable dataTable = HelperDBFunctions.GetDataTable(DBConnection, CommandType.Text,
                                                      sb.ToString());
                ParticipantInfoBasic loadedParticipantInfo = null;
                ParticipantInfoBasic spirometryParticInfo = null;
                // A null table leaves the list empty, but the method still goes on to add the
                // initial participant and returns true.
                if (dataTable != null)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow row = dataTable.Rows[i];
                        // A DBNull company ID makes this cast throw, which ends in the catch block
                        // and a false return.
                        string participantCompanyId = ((string)row["ParticipantId_Company"]).Trim();
                        loadedParticipantInfo = new ParticipantInfoBasic(participantCompanyId);
                        // The value is parsed from its string form, so the column may be of any
                        // numeric type that prints as an integer.
                        loadedParticipantInfo.Id_Spirola = Int64.Parse(row["ParticipantId_Spirola"].ToString());
                        // Optional name and birth-date columns are copied only when not DBNull,
                        // leaving the object's own values in place otherwise.
                        if (!row.IsNull("FirstName"))
                        {
                            loadedParticipantInfo.FirstName = (((string)row["FirstName"]).Trim());
                        }
                        if (!row.IsNull("MiddleName"))
                        {
                            loadedParticipantInfo.MiddleName = (((string)row["MiddleName"]).Trim());
                        }
                        if (!row.IsNull("LastName"))
                        {
                            loadedParticipantInfo.LastName = (((string)row["LastName"]).Trim());
                        }
                        if (!row.IsNull("DateOfBirth"))
                        {
                            loadedParticipantInfo.DateOfBirth = (DateTime)row["DateOfBirth"];
                        }

                        // See if same participant exists in spirometry records, if so use the Spirometry participant with the same company ID
                        spirometryParticInfo = spirometryParticipInfosList.FindFirstParticipantInfoWithId(loadedParticipantInfo.Id_Company, out foundPlansQuestsParticipIndex);
                        bool participantMatch, sameParticipantDiffCompanyIds;
                        // A spirometry participant with the same company ID is used only when
                        // ParticipantInfosRelateToSamePerson also accepts the pair.
                        if (spirometryParticInfo != null && ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(loadedParticipantInfo, spirometryParticInfo, true, out participantMatch, out sameParticipantDiffCompanyIds))
                        {
                            if (sameParticipantDiffCompanyIds)
                            {
                                // Change company ID of the record in Admin DB so that it matches the ID of the tracked spirometry participant
                                spirometryParticInfo.SynchParticipantInfoWithAdminDB(DBConnection, true);
                            }
                            // Replacing the row object with the spirometry object means the grid
                            // and the spirometry data share one instance for this person.
                            loadedParticipantInfo = spirometryParticInfo;
                        }
                        // AddSorted inserts at the list's sort position, so row order from the
                        // query does not decide display order.
                        participantInfos.AddSorted(loadedParticipantInfo);
                    }
                }

                // The initially filtered participant is added even when it has no plan or
                // questionnaire, so it can still be shown and selected.
                if (filterControlOptions.InitialFilteredParticipant != null)
                {
                    // The check is by Spirola ID, so a participant already loaded from the query
                    // is not added a second time.
                    if (participantInfos.FindParticipantBySpirolaId(filterControlOptions.InitialFilteredParticipant.Id_Spirola) == null)
                    {
                        participantInfos.AddSorted(filterControlOptions.InitialFilteredParticipant);
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                // The error is reported with the connection it occurred on, and false tells the
                // caller that the list may be incomplete.
                ExceptionProcessor.ProcessDBOperationError(DBConnection, DatabaseOperationType.QueryingDB, exc, false);
                return false;
            }
            finally
            {
                // Errors while closing are swallowed so they cannot replace the method's true or
                // false result.
                try
                {
                    if (DBConnection != null)
                        SpirolaDBConnection.CloseConnection(DBConnection);
                }
                catch (Exception) { }
            }
        }
        #endregion


        #region Methods to create intervention or questionnaire object and corresponding record in DB

        /// <summary>
        /// Creates a new Intervention or Questionnaire object and its record in DB
        /// </summary>
        public static IntervQuestionnaire CreateQuestionnaireRecordInDB(ParticipantInfoBasic participantInfo,
                                                                       SpirolaDBConnection.DatabaseType databaseType,
                                                                       SpirolaDataProviderBase.DB.DBConnectionOptions dbConnOptions,
                                                                       DateTime dateQuestShouldBeCompleted,
                                                                       long? questSurveyId,
                                                                       out string successConfirmMessage)
        {
            // Set before the try block so the out parameter is null on every failure path.
            successConfirmMessage = null;
            SpirolaDBConnection DBConnection = null;
            try
            {
                IntervQuestionnaire
                quest = null;

                // Unlike the loaders, this method uses the connection options and database type
                // passed in rather than the current settings.
                DBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(dbConnOptions, databaseType, true, false);

                // Synch ParticipantInfo with data in DB (also update PersonIdSpirola, if null, with record in DB)
                participantInfo.SynchParticipantInfoWithAdminDB(DBConnection, true);

                // The name is generated after synchronisation, so it reflects the participant data
                // as stored in the database.
                string participName = participantInfo.GenerateParticipantName();

                // Create new visit object corresponding to a record in the DB
                quest = new IntervQuestionnaire(-1, participantInfo);
                // The due date is stored as given; only the creation and modification times are
                // taken from the clock.
                quest.DateToBeCompleted = dateQuestShouldBeCompleted; ;
                quest.DateCreated = DateTime.Now;
                // At creation both timestamps hold the same value, copied from DateCreated rather
                // than read from the clock twice.
                quest.DateLastModified = quest.DateCreated;

                DataTable dataTable;

                // Takes the schema row with the lowest Id; String.Format with no arguments returns
                // the text unchanged.
                string sql = String.Format("SELECT TOP 1 Id FROM QuestSchema ORDER BY Id");
                dataTable = HelperDBFunctions.GetDataTable(DBConnection, CommandType.Text, sql);
                // With no schema row the method ends in the catch block and returns null, whether
                // through this raised error or a failed row access.
                if (dataTable == null || dataTable.Rows.Count != 1)
                    ExceptionProcessor.ThrowSpirolsException("Error: There is no record in QuestSchema table!");
                long QuestSchemaId = Int64.Parse(dataTable.Rows[0]["Id"].ToString());

                // Insert new Visit record
                StringBuilder sb = new StringBuilder(2000);
                // Column order here must match the value order appended below: QuestId, schema,
                // participant, the three dates, then survey.
                sb.Append("INSERT INTO Quest(QuestId, QuestSchemaId, ParticipantId, DateCreated, DateLastModified, DateToBeCompleted, SurveyId) VALUES( ");
                // Whatever Id the questionnaire object holds after construction with -1 is written
                // into QuestId.
                sb.Append(quest.Id);
                sb.Append(",");
                sb.Append(QuestSchemaId);
                sb.Append(",");
                // Uses the Spirola ID that the earlier synchronisation call may have filled in.
                sb.Append(participantInfo.Id_Spirola);
                sb.Append(",");
                // Dates are formatted by the admin-DB query handler from the settings rather than
                // by ToString, so the literal follows that handler's format.
                sb.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.ConvertDateTimeValueToDBValue(quest.DateCreated, false));
                sb.Append(",");
                sb.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.ConvertDateTimeValueToDBValue(quest.DateLastModified, false));
                sb.Append(",");
                sb.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.ConvertDateTimeValueToDBValue(quest.DateToBeCompleted, true));
                sb.Append(",");
                // The nullable survey ID goes through ToDBValue instead of being appended
                // directly, so a null value is handled by that helper.
                sb.Append(HelperDBFunctions.ToDBValue(questSurveyId, DBDataType.Numeric));
                sb.Append(")");

                // The INSERT is passed as a one-element array of statements.
                HelperDBFunctions.ExecSQLUpdateStatements(DBConnection, new string[] { sb.ToString() });

                // Indicate record is in DB
                quest.RecordExistsInDB = true;

                // Create message to be returned
                StringBuilder confirmMessage= new StringBuilder(2000);
                confirmMessage.Append("Questionnaire was successfully created for participant ");
                // Example with company ID A12: a participant named N gives "Questionnaire was
                // successfully created for participant N (Participant ID=A12)!", and a participant
                // with no name gives "Questionnaire was successfully created for participant with
                // Id=A12!".
                if (participName != null && participName.Length > 0)
                {
                    confirmMessage.Append(participName);
                    confirmMessage.Append(" (Participant ID=");
                    confirmMessage.Append(participantInfo.Id_Company);
                    confirmMessage.Append(")");
                }
                else
                {
                    confirmMessage.Append("with Id=");
                    confirmMessage.Append(participantInfo.Id_Company);
                }
                confirmMessage.Append("!");
                successConfirmMessage = confirmMessage.ToString();

                return quest;
            }
            catch (Exception exc)
            {
                // On failure the caller gets null and successConfirmMessage stays null.
                ExceptionProcessor.ProcessDBOperationError(DBConnection, DatabaseOperationType.QueryingDB, exc, false);
                return null;
            }
            finally
            {
                // The connection is closed on every path, including after a failed insert.
                SpirolaDBConnection.CloseConnection(DBConnection);
            }
        }

        #endregion


        /// <summary>
        /// Chooses how a filtered participant's records are matched when LoadIntervPlansQuest
        /// builds its WHERE clause.
        /// </summary>
        public enum ParticipantsPlansQuestLoadMode
        {
            /// <summary>
            /// Matches records to the filtered participant through its Spirola ID only.
            /// </summary>
            PlansQuestWithParticipantsSpirolaId = 0,
            PlansQuestWithParticipantsCompanyId = 1 // load Plan/Quest records using participant's Company ID - useful for Plans/Quest import from other sites
        }



        /// <summary>
        /// Loads plan or questionnaire records matching the filter options into
        /// intervPlanQuestDataSource, creating the data source if it is null. Each row is linked to
        /// a participant from participansStore, from a per-call cache, or, unless
        /// loadOnlyPlansQuestsInParticipansStore is true, to a new participant built from the row.
        /// Rows without a resolved participant are dropped. Returns true on success, or false after
        /// reporting an error.
        /// </summary>
        public static bool LoadIntervPlansQuest(IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions,
                                                      IParticipantInfosCollection participansStore,
                                                      bool loadOnlyPlansQuestsInParticipansStore,
                                                      ParticipantsPlansQuestLoadMode participantsPlansQuestLoadMode,
                                                      ref IntervPlanQuestDataSourceSorted intervPlanQuestDataSource)
        {
            SpirolaDBConnection DBConnection = null;
            try
            {
                // The connection uses the current admin database settings, so these must be loaded
                // before the call.
                DBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, true, false);

                // Must run before any SQL is built, because every PlanQuestTable name used below
                // depends on this choice between plans and questionnaires.
                PlansQuestTablesInfo.SetTableAndColumnNames(filterControlOptions.IsIntervPlansControl);

                if (intervPlanQuestDataSource == null)
                {
                    // The comparer is supplied only when the data source is created here; an
                    // existing source keeps whatever comparer it already has.
                    intervPlanQuestDataSource = new IntervPlanQuestDataSourceSorted(filterControlOptions.IsIntervPlansControl, new PlanQuestComparer());
                }

                StringBuilder sb = new StringBuilder(2000);
                // Load Participant info and then PlanQuest info
                sb.Append("SELECT Participants.ParticipantId_Spirola, Participants.ParticipantId_Company, FirstName, LastName, MiddleName, DateOfBirth, Sex, Race, DateCompleted, DateToBeCompleted ");
                sb.Append(",");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.PlanQuestId_ColName);
                sb.Append(",");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.DateCreated_ColName);
                sb.Append(",");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.DateLastModified_ColName);
                // The extra ID column is chosen by control type: SurveyId for questionnaires,
                // InterventionId for plans, which is later read into IntervId.
                if (filterControlOptions.IsIntervPlansControl == false)
                    sb.Append(", SurveyId");
                else
                    sb.Append(", InterventionId");
                // For table name T the FROM part reads FROM ((T INNER JOIN Participants ON
                // Participants.ParticipantId_Spirola=T.ParticipantId)).
                sb.Append("  FROM ((");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.TableName);
                sb.Append(" INNER JOIN Participants ON Participants.ParticipantId_Spirola=");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.TableName);
                sb.Append(".ParticipantId)");
                sb.Append(")");

                StringBuilder filterCriteria = null;
                // Three passes each build an optional condition: pass 0 the participant, pass 1
                // the survey, pass 2 the dates. Non-empty parts are joined with AND, and the first
                // is prefixed with WHERE. Example: survey 7 with no participant or date filter
                // gives " WHERE SurveyId=7".
                for(int i = 0; i < 3; i++)
                {
                    StringBuilder filterCriteriaPart = null;
                    if (i == 0)
                    {
                        if (filterControlOptions.CurrFilteredParticipantId != null)
                        {
                            filterCriteriaPart = new StringBuilder(2000);
                            string participantCompanyId = string.Empty;
                            // In company-ID mode the filtered participant is looked up in the
                            // store, so participansStore must not be null in this mode.
                            if (participantsPlansQuestLoadMode == ParticipantsPlansQuestLoadMode.PlansQuestWithParticipantsCompanyId)
                            {
                                ParticipantInfoBasic participInfo = participansStore.FindParticipantBySpirolaId((long)filterControlOptions.CurrFilteredParticipantId);
                                if (participInfo != null)
                                {
                                    participantCompanyId = participInfo.Id_Company;
                                }
                            }
                            // Falls back to the Spirola ID when the mode is Spirola-ID, when the
                            // store lacks the participant, or when its company ID is empty.
                            if (String.IsNullOrEmpty(participantCompanyId))
                            {
                                filterCriteriaPart.Append("Participants.ParticipantId_Spirola=");
                                filterCriteriaPart.Append(HelperDBFunctions.ToDBValue(filterControlOptions.CurrFilteredParticipantId, DBDataType.Numeric));
                            }
                            else
                            {
                                // Matching on the company ID returns records of every Participants
                                // row sharing that ID, not only those of the filtered Spirola ID.
                                filterCriteriaPart.Append("Participants.ParticipantId_Company=");
                                filterCriteriaPart.Append(HelperDBFunctions.ToDBValue(participantCompanyId, DBDataType.Text));
                            }
                        }
                    }
                    else if (i == 1)
                    {
                        // The survey condition applies only to questionnaires; for plans pass 1
                        // adds nothing.
                        if (!filterControlOptions.IsIntervPlansControl)
                        {
                            if (filterControlOptions.QuestionnaireSurveyId != null)
                            {
                                filterCriteriaPart = new StringBuilder(2000);
                                filterCriteriaPart.Append("SurveyId=");
                                filterCriteriaPart.Append(((long)filterControlOptions.QuestionnaireSurveyId));
                            }
                        }                        
                    }
                    else if (i == 2)
                    { 
                        // Only these three options add a date condition; any other option leaves
                        // pass 2 empty.
                        if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompleted
                            || filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansCompleted
                            || filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate)
                        {
                            filterCriteriaPart = new StringBuilder(2000);
                            DateTime? dateFilterValFrom = null;
                            DateTime? dateFilterValTo = null;
                            string dateFilterColName = null;
                            // Each option picks its own column and bounds: creation date for not
                            // completed, completion date for completed, and due date for not
                            // completed by date.
                            if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompleted)
                            {// Not completed plans, but not necesserally those with due date before current date (date to be completed)
                                dateFilterColName = PlansQuestTablesInfo.PlanQuestTable.DateCreated_ColName;
                                dateFilterValFrom = filterControlOptions.PlansQuestDateCreatedFrom;
                                dateFilterValTo = filterControlOptions.PlansQuestDateCreatedTo;
                            }
                            else if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansCompleted)
                            {
                                dateFilterColName = "DateCompleted";
                                dateFilterValFrom = filterControlOptions.PlansQuestCompletedDateFrom;
                                dateFilterValTo = filterControlOptions.PlansQuestCompletedDateTo;
                            }
                            else if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate)
                            {
                                dateFilterColName = "DateToBeCompleted";
                                // Not-completed-by-date has only an upper bound, so its condition
                                // never has a >= part.
                                dateFilterValTo = filterControlOptions.UncompletedPlansQuestToBeCompletedByDate;
                            }

                            // The lower bound is inclusive.
                            if (dateFilterValFrom != null)
                            {
                                filterCriteriaPart.Append(dateFilterColName);
                                filterCriteriaPart.Append(">=");
                                filterCriteriaPart.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.
                                                                ConvertDateTimeValueToDBValue(dateFilterValFrom, true));
                            }
                            // The upper bound is moved to the start of the next day and compared
                            // with <, so the whole "to" day is included. Example: To = day D at
                            // 00:00 gives column < D+1 at 00:00, so a record at D 18:30 matches.
                            if (dateFilterValTo != null)
                            {
                                if (filterCriteriaPart.Length > 0)
                                {
                                    filterCriteriaPart.Append(" AND ");
                                }
                                filterCriteriaPart.Append(dateFilterColName);
                                filterCriteriaPart.Append("<");
                                filterCriteriaPart.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.
                                                                ConvertDateTimeValueToDBValue(((DateTime)dateFilterValTo).AddDays(1), true));
                            }
                            // Not-completed-by-date also requires an empty completion date, so
                            // completed records due before the bound are excluded.
                            if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate)
                            {
                                if (filterCriteriaPart.Length > 0)
                                {
                                    filterCriteriaPart.Append(" AND ");
                                }
                                filterCriteriaPart.Append(" DateCompleted Is Null ");
                            }
                        }
                    }
                    // A part left empty, such as a chosen date option with both bounds null, is
                    // skipped, so no stray WHERE or AND is emitted.
                    if (filterCriteriaPart != null && filterCriteriaPart.Length > 0)
                    {
                        if (filterCriteria == null)
                        {
                                filterCriteria = new StringBuilder(2000);
                                filterCriteria.Append(" WHERE ");
                        }
                        else
                        {
                            filterCriteria.Append(" AND ");
                        }
                        filterCriteria.Append(filterCriteriaPart.ToString());
                    }
                }

                if (filterCriteria != null && filterCriteria.Length > 0)
                {
                    sb.Append(filterCriteria.ToString());
                }

                CYLADOR.SpirometryData.SpirometryDBInfo spirometryDBInfo = SpirolaForm.GetInstance().SpirometryDBInfo;

                DataTable dataTable = HelperDBFunctions.GetDataTable(DBConnection, CommandType.Text,
                                                      sb.ToString());
                ParticipantInfoBasic loadedParticipantInfo = null;
                // Caches participants built from rows by Spirola ID, so all records of one
                // participant not in the store share a single object.
                SortedList<Int64, ParticipantInfoBasic> loadedParticipants_SPIROLAID = new SortedList<Int64, ParticipantInfoBasic>(100);
                if (dataTable != null)
                {
                    List<IntervPlanQuest> intervPlanQuestList = new List<IntervPlanQuest>(dataTable.Rows.Count);
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow row = dataTable.Rows[i];
                        Int64 participationSpirolaID = Int64.Parse(row["ParticipantId_Spirola"].ToString());                        
                        string participationCompanyID = ((string)row["ParticipantId_Company"]).Trim();
                        // Resolution order is the store first, then the per-call cache, and only
                        // then a new object built from the row.
                        loadedParticipantInfo = participansStore.FindParticipantBySpirolaId(participationSpirolaID);
                        // When loadOnlyPlansQuestsInParticipansStore is true the cache and
                        // row-built objects are never used, so records of participants missing
                        // from the store are dropped.
                        if (loadedParticipantInfo == null && loadOnlyPlansQuestsInParticipansStore == false)
                        {
                            loadedParticipants_SPIROLAID.TryGetValue(participationSpirolaID, out loadedParticipantInfo);
                        }
                        if (loadedParticipantInfo == null && loadOnlyPlansQuestsInParticipansStore == false)
                        {
                            // Try to load participant the ParticipantInfo store from DB (even if ParticipantInfo store does not contain the ParticipantInfo, it could still exist in DB).
                            loadedParticipantInfo = new ParticipantInfoBasic(participationCompanyID);
                            loadedParticipantInfo.Id_Spirola = participationSpirolaID;
                            if (!row.IsNull("FirstName"))
                            {
                                loadedParticipantInfo.FirstName = (((string)row["FirstName"]).Trim());
                            }
                            if (!row.IsNull("MiddleName"))
                            {
                                loadedParticipantInfo.MiddleName = (((string)row["MiddleName"]).Trim());
                            }
                            if (!row.IsNull("LastName"))
                            {
                                loadedParticipantInfo.LastName = (((string)row["LastName"]).Trim());
                            }
                            if (!row.IsNull("DateOfBirth"))
                            {
                                loadedParticipantInfo.DateOfBirth = (DateTime)row["DateOfBirth"];
                            }
                            if (!row.IsNull("Sex"))
                            {
                                // Sex and race are matched by enum name; when GetEnumValueByName
                                // returns null the property keeps its default.
                                object enumVal = HelperFunctions.GetEnumValueByName(row["Sex"].ToString().Trim(), typeof(Sex));
                                if (enumVal != null)
                                    loadedParticipantInfo.ParticipantSex = (Sex)enumVal;
                            }
                            if (!row.IsNull("Race"))
                            {
                                object enumVal = HelperFunctions.GetEnumValueByName(row["Race"].ToString().Trim(), typeof(Race));
                                if (enumVal != null)
                                    loadedParticipantInfo.ParticipantRace = (Race)enumVal;
                            }
                            // Add cannot hit a duplicate key here, because TryGetValue above
                            // already returned nothing for this ID.
                            loadedParticipants_SPIROLAID.Add(participationSpirolaID, loadedParticipantInfo);
                        }
                        // Rows whose participant could not be resolved produce no record.
                        if (loadedParticipantInfo != null)
                        {
                            // The record ID column name comes from PlansQuestTablesInfo and
                            // differs between plans and questionnaires.
                            Int64 intervPlanId = Int64.Parse(row[PlansQuestTablesInfo.PlanQuestTable.PlanQuestId_ColName].ToString());
                            IntervPlanQuest intervPlanQuest = null;
                            if (filterControlOptions.IsIntervPlansControl)
                            {
                                intervPlanQuest = new IntervPlan(intervPlanId, loadedParticipantInfo);
                                // A DBNull InterventionId becomes an empty string that Int64.Parse
                                // rejects, which ends in the catch block and a false return.
                                intervPlanQuest.IntervId = Int64.Parse(row["InterventionId"].ToString());
                            }
                            else
                            {
                                intervPlanQuest = new IntervQuestionnaire( intervPlanId, loadedParticipantInfo);
                            }
                            // The as casts give null for DBNull values, so missing dates stay null
                            // instead of throwing.
                            intervPlanQuest.DateCreated = row[PlansQuestTablesInfo.PlanQuestTable.DateCreated_ColName] as DateTime?;
                            intervPlanQuest.DateLastModified = row[PlansQuestTablesInfo.PlanQuestTable.DateLastModified_ColName] as DateTime?;
                            intervPlanQuest.DateCompleted = row["DateCompleted"] as DateTime?;
                            intervPlanQuest.DateToBeCompleted = row["DateToBeCompleted"] as DateTime?;

                            intervPlanQuestList.Add(intervPlanQuest);
                        }
                    }
                    // The SQL has no ORDER BY, so any ordering is left to the data source, which
                    // was given a PlanQuestComparer when created here.
                    intervPlanQuestDataSource.PopulateFrom(intervPlanQuestList);
                }
                else
                {
                    // A null table still populates the data source, with an empty list.
                    List<IntervPlanQuest> intervPlanQuestList = new List<IntervPlanQuest>(1);
                    intervPlanQuestDataSource.PopulateFrom(intervPlanQuestList);
                }

                return true;
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(DBConnection, DatabaseOperationType.QueryingDB, exc, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(DBConnection);
            }
        }



        /// <summary>
        /// Prior version of loading plans/questionnaires into an unsorted data source
        /// </summary>
        public static bool LoadIntervPlansQuest_OLD(IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions,
                                                      IParticipantInfosCollection participansStore,
                                                      bool loadOnlyPlansQuestsInParticipansStore,
                                                      ref IntervPlanQuestDataSource_OLD intervPlanQuestGridViewDataSource)
        {
            // Same flow as LoadIntervPlansQuest, but it fills an IntervPlanQuestDataSource_OLD one
            // item at a time and always filters the participant by Spirola ID.
            SpirolaDBConnection DBConnection = null;
            try
            {
                DBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, true, false);

                // Must precede the SQL building below, for the same reason as in
                // LoadIntervPlansQuest.
                PlansQuestTablesInfo.SetTableAndColumnNames(filterControlOptions.IsIntervPlansControl);

                if (intervPlanQuestGridViewDataSource == null)
                {
                    intervPlanQuestGridViewDataSource = new IntervPlanQuestDataSource_OLD(filterControlOptions.IsIntervPlansControl);
                }
                // Cleared first because rows are added one by one below; without it results would
                // pile up across calls.
                intervPlanQuestGridViewDataSource.Clear();

                StringBuilder sb = new StringBuilder(2000);
                // Load Participant info and then PlanQuest info
                sb.Append("SELECT Participants.ParticipantId_Spirola, Participants.ParticipantId_Company, FirstName, LastName, MiddleName, DateOfBirth, Sex, Race, DateCompleted, DateToBeCompleted ");
                sb.Append(",");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.PlanQuestId_ColName);
                sb.Append(",");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.DateCreated_ColName);
                sb.Append(",");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.DateLastModified_ColName);
                // Only questionnaires get an extra column here; plans are built without reading
                // InterventionId, so their IntervId is not set.
                if (filterControlOptions.IsIntervPlansControl == false)
                    sb.Append(", SurveyId");
                sb.Append("  FROM ((");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.TableName);
                sb.Append(" INNER JOIN Participants ON Participants.ParticipantId_Spirola=");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.TableName);
                sb.Append(".ParticipantId)");
                sb.Append(")");
                StringBuilder filterCriteria = null;
                for(int i = 0; i < 3; i++)
                {
                    StringBuilder filterCriteriaPart = null;
                    if (i == 0)
                    {
                        // There is no company-ID mode here; the participant condition always uses
                        // the Spirola ID.
                        if (filterControlOptions.CurrFilteredParticipantId != null)
                        {
                            filterCriteriaPart = new StringBuilder(2000);
                            filterCriteriaPart.Append("Participants.ParticipantId_Spirola=");
                            filterCriteriaPart.Append(HelperDBFunctions.ToDBValue(filterControlOptions.CurrFilteredParticipantId, DBDataType.Numeric));
                        }
                    }
                    else if (i == 1)
                    {
                        if (!filterControlOptions.IsIntervPlansControl)
                        {
                            if (filterControlOptions.QuestionnaireSurveyId != null)
                            {
                                filterCriteriaPart = new StringBuilder(2000);
                                filterCriteriaPart.Append("SurveyId=");
                                filterCriteriaPart.Append(((long)filterControlOptions.QuestionnaireSurveyId));
                            }
                        }                        
                    }
                    else if (i == 2)
                    { 
                        if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompleted
                            || filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansCompleted
                            || filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate)
                        {
                            filterCriteriaPart = new StringBuilder(2000);
                            DateTime? dateFilterValFrom = null;
                            DateTime? dateFilterValTo = null;
                            string dateFilterColName = null;
                            if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompleted)
                            {// Not completed plans, but not necesserally those with due date before current date (date to be completed)
                                dateFilterColName = PlansQuestTablesInfo.PlanQuestTable.DateCreated_ColName;
                                dateFilterValFrom = filterControlOptions.PlansQuestDateCreatedFrom;
                                dateFilterValTo = filterControlOptions.PlansQuestDateCreatedTo;
                            }
                            else if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansCompleted)
                            {
                                dateFilterColName = "DateCompleted";
                                dateFilterValFrom = filterControlOptions.PlansQuestCompletedDateFrom;
                                dateFilterValTo = filterControlOptions.PlansQuestCompletedDateTo;
                            }
                            else if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate)
                            {
                                dateFilterColName = "DateToBeCompleted";
                                dateFilterValTo = filterControlOptions.UncompletedPlansQuestToBeCompletedByDate;
                            }

                            if (dateFilterValFrom != null)
                            {
                                filterCriteriaPart.Append(dateFilterColName);
                                filterCriteriaPart.Append(">=");
                                filterCriteriaPart.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.
                                                                ConvertDateTimeValueToDBValue(dateFilterValFrom, true));
                            }
                            if (dateFilterValTo != null)
                            {
                                if (filterCriteriaPart.Length > 0)
                                {
                                    filterCriteriaPart.Append(" AND ");
                                }
                                filterCriteriaPart.Append(dateFilterColName);
                                filterCriteriaPart.Append("<");
                                filterCriteriaPart.Append(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBQueryHandler.
                                                                ConvertDateTimeValueToDBValue(((DateTime)dateFilterValTo).AddDays(1), true));
                            }
                            if (filterControlOptions.IntervPlansQuestFilterOptions == IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate)
                            {
                                if (filterCriteriaPart.Length > 0)
                                {
                                    filterCriteriaPart.Append(" AND ");
                                }
                                filterCriteriaPart.Append(" DateCompleted Is Null ");
                            }
                        }
                    }
                    if (filterCriteriaPart != null && filterCriteriaPart.Length > 0)
                    {
                        if (filterCriteria == null)
                        {
                                filterCriteria = new StringBuilder(2000);
                                filterCriteria.Append(" WHERE ");
                        }
                        else
                        {
                            filterCriteria.Append(" AND ");
                        }
                        filterCriteria.Append(filterCriteriaPart.ToString());
                    }
                }

                if (filterCriteria != null && filterCriteria.Length > 0)
                {
                    sb.Append(filterCriteria.ToString());
                }

                // Sorting by company ID, Spirola ID and creation date means items are added
                // grouped by participant, oldest first within each participant.
                sb.Append(" ORDER BY Participants.ParticipantId_Company, Participants.ParticipantId_Spirola, ");
                sb.Append(PlansQuestTablesInfo.PlanQuestTable.DateCreated_ColName);

                CYLADOR.SpirometryData.SpirometryDBInfo mSpirometryDBInfo = SpirolaForm.GetInstance().SpirometryDBInfo;

                DataTable dataTable = HelperDBFunctions.GetDataTable(DBConnection, CommandType.Text,
                                                      sb.ToString());
                ParticipantInfoBasic loadedParticipantInfo = null;
                SortedList<Int64, ParticipantInfoBasic> loadedParticipants_SPIROLAID = new SortedList<Int64, ParticipantInfoBasic>(100);
                if (dataTable != null)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow row = dataTable.Rows[i];
                        Int64 participationSpirolaID = Int64.Parse(row["ParticipantId_Spirola"].ToString());                        
                        string participationCompanyID = ((string)row["ParticipantId_Company"]).Trim();
                        // Participant resolution follows the same store, cache, new-object order
                        // as in LoadIntervPlansQuest.
                        loadedParticipantInfo = participansStore.FindParticipantBySpirolaId(participationSpirolaID);
                        if (loadedParticipantInfo == null && loadOnlyPlansQuestsInParticipansStore == false)
                        {
                            loadedParticipants_SPIROLAID.TryGetValue(participationSpirolaID, out loadedParticipantInfo);
                        }
                        if (loadedParticipantInfo == null && loadOnlyPlansQuestsInParticipansStore == false)
                        {
                            // Try to load participant the ParticipantInfo store from DB (even if ParticipantInfo store does not contain the ParticipantInfo, it could still exist in DB).
                            loadedParticipantInfo = new ParticipantInfoBasic(participationCompanyID);
                            loadedParticipantInfo.Id_Spirola = participationSpirolaID;
                            if (!row.IsNull("FirstName"))
                            {
                                loadedParticipantInfo.FirstName = (((string)row["FirstName"]).Trim());
                            }
                            if (!row.IsNull("MiddleName"))
                            {
                                loadedParticipantInfo.MiddleName = (((string)row["MiddleName"]).Trim());
                            }
                            if (!row.IsNull("LastName"))
                            {
                                loadedParticipantInfo.LastName = (((string)row["LastName"]).Trim());
                            }
                            if (!row.IsNull("DateOfBirth"))
                            {
                                loadedParticipantInfo.DateOfBirth = (DateTime)row["DateOfBirth"];
                            }
                            if (!row.IsNull("Sex"))
                            {
                                object enumVal = HelperFunctions.GetEnumValueByName(row["Sex"].ToString().Trim(), typeof(Sex));
                                if (enumVal != null)
                                    loadedParticipantInfo.ParticipantSex = (Sex)enumVal;
                            }
                            if (!row.IsNull("Race"))
                            {
                                object enumVal = HelperFunctions.GetEnumValueByName(row["Race"].ToString().Trim(), typeof(Race));
                                if (enumVal != null)
                                    loadedParticipantInfo.ParticipantRace = (Race)enumVal;
                            }
                            loadedParticipants_SPIROLAID.Add(participationSpirolaID, loadedParticipantInfo);
                        }
                        if (loadedParticipantInfo != null)
                        {
                            Int64 intervPlanId = Int64.Parse(row[PlansQuestTablesInfo.PlanQuestTable.PlanQuestId_ColName].ToString());
                            IntervPlanQuest intervPlanQuest = null;
                            if (filterControlOptions.IsIntervPlansControl)
                            {
                                intervPlanQuest = new IntervPlan(intervPlanId, loadedParticipantInfo);
                            }
                            else
                            {
                                intervPlanQuest = new IntervQuestionnaire( intervPlanId, loadedParticipantInfo);
                            }
                            intervPlanQuest.DateCreated = row[PlansQuestTablesInfo.PlanQuestTable.DateCreated_ColName] as DateTime?;
                            intervPlanQuest.DateLastModified = row[PlansQuestTablesInfo.PlanQuestTable.DateLastModified_ColName] as DateTime?;
                            intervPlanQuest.DateCompleted = row["DateCompleted"] as DateTime?;
                            intervPlanQuest.DateToBeCompleted = row["DateToBeCompleted"] as DateTime?;

                            // Items are added in query order, which the ORDER BY above decides.
                            intervPlanQuestGridViewDataSource.Add(intervPlanQuest);
                        }
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(DBConnection, DatabaseOperationType.QueryingDB, exc, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(DBConnection);
            }
        }

        // Load summary for participant's date 
        public static string LoadLastInterventionSummary(string ParticipantId)
        {
            // Returns the creation date of the newest intervention plan for the given company ID
            // as a string, "--" when there is none, and an empty string on a null table or an
            // error.
            SpirolaDBConnection DBConnection = null;
            try
            {
                DBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, true, false);

                //Select last intervention for a participan

                StringBuilder sb = new StringBuilder();
                // A null ID is treated as empty, and single quotes are doubled so an ID containing
                // an apostrophe stays inside the SQL string literal. TOP 1 with DateCreated DESC
                // picks the newest plan.
                sb.Append(@"SELECT TOP 1 IntervPlan.*
                                FROM Participants INNER JOIN IntervPlan 
                                ON Participants.ParticipantId_Spirola = IntervPlan.ParticipantId
                                WHERE (Participants.[ParticipantId_Company])='"+ (ParticipantId ?? string.Empty).Replace("'", "''") + "' ORDER BY IntervPlan.DateCreated DESC");
                DataTable dataTable = HelperDBFunctions.GetDataTable(DBConnection, CommandType.Text,
                                                      sb.ToString());

                // A null table and an error both give an empty string, so callers cannot tell them
                // apart.
                if (dataTable == null)
                    return String.Empty;

                // "--" marks a participant with no intervention plan.
                if (dataTable.Rows.Count <= 0)
                    return "--";
                            
                // ToString formats the date with the current culture and turns a DBNull value into
                // an empty string.
                return dataTable.Rows[0]["DateCreated"].ToString();
                           
            }
            catch(Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(DBConnection, DatabaseOperationType.QueryingDB, exc, false);
                return String.Empty;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(DBConnection);
            }           
        }


        // For allrecordsreport - load last record
        public static DataTable LoadLastInterventionSummary()
        {
            // Returns every intervention plan joined with its participant's company ID, newest
            // first, or null after reporting an error.
            SpirolaDBConnection DBConnection = null;
            try
            {
                DBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, true, false);

                //Select last intervention for a participan

                StringBuilder sb = new StringBuilder();
                // Every joined row is returned, newest first, so the first row seen for a given
                // company ID is that participant's latest plan.
                sb.Append(@"SELECT IntervPlan.*, Participants.ParticipantId_Company
                                FROM Participants INNER JOIN IntervPlan 
                                ON Participants.ParticipantId_Spirola = IntervPlan.ParticipantId
                                ORDER BY IntervPlan.DateCreated DESC");
                DataTable dataTable = HelperDBFunctions.GetDataTable(DBConnection, CommandType.Text,
                                                      sb.ToString());

                // The table is returned as read; a null table from the helper reaches the caller
                // unchanged.
                return dataTable;
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(DBConnection, DatabaseOperationType.QueryingDB, exc, false);
                return null;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(DBConnection);
            }
        }

    }
}
