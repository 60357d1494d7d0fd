/*
 * Stores sessions of requests in the IntervPlanQuestSession table and moves a session's plans or
 * questionnaires between the administrative database and a request file. Each public method opens
 * its own connections through OpenSessionDB, runs SQL through the parameterised Select and Execute
 * helpers, and closes every connection in finally; on failure it shows the error (the loaders only
 * when asked) and returns false or null. Sending builds the file's tables from the template
 * schema, then copies the session, worksite, plan schema tables, listed items, interventions and
 * participants. Receiving replaces each listed item the file holds, then saves the session as
 * Received.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.DB;
using SPIROLA_Lib.Intervention.BOL.Session;
using HelperDBFunctions = Base_Lib.DB.HelperDBFunctions;
using PlanQuestSessionStatus = SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus;

namespace SPIROLA_Lib.Intervention.DAL.Session
{
    /// <summary>
    /// The sessions of requests (table IntervPlanQuestSession) and the request files. A session
    /// holds the intervention plans (tblIntervPlan) or questionnaires (tblQuestionnaire) created
    /// within its date range. A request file is a copy of the blank MS Access file that holds the
    /// administrative database's tables, a DatabaseInfo row of type IntervPlanQuestSessionDB, the
    /// session and its plans or questionnaires with the rows they hang on; the answered file is
    /// read back into the administrative database.
    /// </summary>
    public class IntervPlanQuestSessionDao
    {
        /// <summary>
        /// The same table name is used in a request file, since SaveSessionInfo writes the session
        /// there as well.
        /// </summary>
        public const string SESSIONS_TABLE = "IntervPlanQuestSession";

        /// <summary>
        /// Read only by SelectSessionIntervPlansQuest; the uncompleted-only filter applies just to
        /// plans, so questionnaires load the same with either value.
        /// </summary>
        public enum IntervPlansQuestToLoad
        {
            AllIntervPlansQuest,
            ActivePlanQuestsOnly
        }

        /// <summary>
        /// The tables a plan is shown and edited with; a request file for plans carries them whole.
        /// </summary>
        protected static readonly string[] IntervPlanSchemaTables = { "tblDataTypes", "tblListItems", "tblIntervPlanPreferences",
            "tblIntervPlanSchema", "tblIntervPlanCategory1_Schema", "tblIntervPlanCategory2_Schema" };

        /// <summary>
        /// The categories of a plan, tied to it by InterventionPlanId.
        /// </summary>
        protected static readonly string[] IntervPlanCategoryTables = { "tblIntervPlanCategory1", "tblIntervPlanCategory2" };

        #region Session info

        /// <summary>
        /// Reads the session of a request file and creates its session manager, for the file's
        /// database, through createSessionManager. Null when the file holds no session.
        /// </summary>
        public static IntervPlanQuestSessionInfo LoadSessionInfoFromRequestsDB(SpirolaDBConnection requestsDBConn,
            Func<SessionRequestsType, DBConnectionOptions, AbstrIntervPlanQuestSessionManager> createSessionManager,
            out AbstrIntervPlanQuestSessionManager sessionManager)
        {
            // Set first so the out value is null when the file holds no session.
            sessionManager = null;
            DataTable sessions = Select(requestsDBConn, "SELECT * FROM " + SESSIONS_TABLE);
            // Only the first row is read; any further session rows in the file are ignored.
            if (sessions.Rows.Count == 0)
                return null;

            DataRow row = sessions.Rows[0];
            // createSessionManager gets the stored request kind and the request file's own
            // connection options, not those of the administrative database.
            sessionManager = createSessionManager((SessionRequestsType)Convert.ToInt32(row["SessionRequestsType"]),
                                                  requestsDBConn.DatabaseInfo.DBConnectionOptions);
            // ReadSessionInfo ties the info to this new manager; the manager keeps it as its
            // SessionInfo and that same object is returned.
            sessionManager.SessionInfo = ReadSessionInfo(row, sessionManager);
            return sessionManager.SessionInfo;
        }

        /// <summary>
        /// The sessions of the manager's kind of requests in its database (only the one with
        /// sessionId when given), oldest first. Null when the database fails.
        /// </summary>
        public static IntervPlansQuestSessionsGridViewDataSource LoadSessionsInfos(bool showErrorMessage,
            AbstrIntervPlanQuestSessionManager sessionManager, long? sessionId)
        {
            SpirolaDBConnection conn = null;
            try
            {
                // Assigned before any query so that the catch can pass the open connection to the
                // error handler.
                conn = OpenSessionDB(sessionManager.SessionDBConnectionOptions);
                // The session forms show the session's worksite from the loaded worksites (loaded as for surveys).
                if (SPIROLA_Lib.Worksite.Worksite.Worksites.Count == 0)
                    SPIROLA_Lib.Worksite.WorksitesDAO.LoadWorksites(conn);
                // Only sessions of the manager's kind; with a sessionId a second placeholder is
                // appended, and the argument count must match the placeholders, hence the two
                // Select calls. Example: kind Questionnaires (3) and sessionId 7 bind 3 then 7.
                string sql = "SELECT * FROM " + SESSIONS_TABLE + " WHERE SessionRequestsType=?" + (sessionId != null ? " AND SessionId=?" : "") + " ORDER BY DateCreated";
                DataTable sessions = sessionId != null ? Select(conn, sql, (int)sessionManager.SessionRequestsType, sessionId.Value)
                                                       : Select(conn, sql, (int)sessionManager.SessionRequestsType);

                // Built even when no row matches, so an empty list, not null, means the kind has
                // no sessions.
                IntervPlansQuestSessionsGridViewDataSource sessionInfos = new IntervPlansQuestSessionsGridViewDataSource(sessionManager);
                foreach (DataRow row in sessions.Rows)
                    sessionInfos.Add(ReadSessionInfo(row, sessionManager));
                return sessionInfos;
            }
            catch (Exception e)
            {
                // With showErrorMessage false a failure is silent and only the null return reports
                // it.
                if (showErrorMessage)
                    ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.QueryingDB, e, false);
                return null;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(conn);
            }
        }

        /// <summary>
        /// Inserts the manager's session, or updates it when it is in the database already.
        /// </summary>
        public static bool SaveIntervPlansQuestSessionInfoState(AbstrIntervPlanQuestSessionManager sessionManager)
        {
            SpirolaDBConnection conn = null;
            try
            {
                conn = OpenSessionDB(sessionManager.SessionDBConnectionOptions);
                // SaveSessionInfo updates by SessionId and inserts only when no row changed, so
                // saving the same session twice does not add a second row.
                SaveSessionInfo(conn, sessionManager.SessionInfo, sessionManager.SessionRequestsType);
                // Set only after the write succeeded; a failure leaves the flag as it was.
                sessionManager.SessionInfo.SessionExistsInDB = true;
                return true;
            }
            catch (Exception e)
            {
                ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.UpdatingDatabase, e, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(conn);
            }
        }

        /// <summary>
        /// Deletes the session (its plans and questionnaires stay).
        /// </summary>
        public static bool DeleteIntervPlansQuestSession(IntervPlanQuestSessionInfo sessionInfo)
        {
            SpirolaDBConnection conn = null;
            try
            {
                conn = OpenSessionDB(sessionInfo.SessionManager.SessionDBConnectionOptions);
                // Only the session row goes; its plans and questionnaires stay because they are
                // tied to a session only through its date range.
                Execute(conn, "DELETE FROM " + SESSIONS_TABLE + " WHERE SessionId=?", sessionInfo.SessionId);
                return true;
            }
            catch (Exception e)
            {
                ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.UpdatingDatabase, e, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(conn);
            }
        }

        #endregion Session info

        #region Plans and questionnaires of a session

        /// <summary>
        /// Loads the session's plans or questionnaires (created within its date range; with
        /// ActivePlanQuestsOnly only the plans not completed yet) into the manager's
        /// IntervPlansQuestGridViewDataSource.
        /// </summary>
        public static bool LoadSessionIntervPlansQuest(AbstrIntervPlanQuestSessionManager sessionManager, bool showErrorMessage,
            IntervPlansQuestToLoad intervPlansQuestToLoad)
        {
            SpirolaDBConnection conn = null;
            try
            {
                conn = OpenSessionDB(sessionManager.SessionDBConnectionOptions);
                // The grid data source is replaced only when the select succeeds; on failure the
                // manager keeps its previous one.
                sessionManager.IntervPlansQuestGridViewDataSource = SelectSessionIntervPlansQuest(conn, sessionManager, intervPlansQuestToLoad);
                return true;
            }
            catch (Exception e)
            {
                if (showErrorMessage)
                    ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.QueryingDB, e, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(conn);
            }
        }

        /// <summary>
        /// Writes the manager's session with its plans or questionnaires (those loaded in its
        /// IntervPlansQuestGridViewDataSource) into the request file (a copy of the blank MS Access
        /// file) and marks the session Sent.
        /// </summary>
        public static bool TransferSessionIntervPlansQuestFromMainDBForSending(AbstrIntervPlanQuestSessionManager sessionManager, string requestsFilePath)
        {
            SpirolaDBConnection conn = null;
            SpirolaDBConnection adminDBConn = null;
            SpirolaDBConnection requestsDBConn = null;
            // Kept so catch can restore it, because Status is set to Sent on the shared session
            // info before the copies are known to succeed.
            PlanQuestSessionStatus status = sessionManager.SessionInfo.Status;
            try
            {
                // conn always names the connection most recently in use, so the error handler
                // reports against the right database: first the administrative one, then the file.
                conn = adminDBConn = OpenSessionDB(sessionManager.SessionDBConnectionOptions);
                conn = requestsDBConn = OpenSessionDB(DBConnectionOptions.CreateMSAccessDBConnOptions(requestsFilePath));

                List<AdminDBTables.TablesList> tables;
                // The template's table schemas; CreateDBObjectsInDBIfNeeded builds those tables in
                // the request file before any row is copied into it.
                DataSet adminDBSchema = AdminDBTables.FillAdminDBSchema(AdminDBTables.TypeOfAdminDB.TEMPLATE, DatabaseObjectType.Table, out tables);
                HelperDBFunctions.CreateDBObjectsInDBIfNeeded(requestsDBConn, adminDBSchema, false, DatabaseObjectType.Table);
                // The plans as the plans list reads them where the file is answered.
                HelperDBFunctions.ExecSQLUpdateStatements(requestsDBConn, new string[] { AdminDBTables.INTERV_PLAN_VIEW_SQL });
                // DatabaseInfo row with Id 1 marks the file as an IntervPlanQuestSessionDB of the
                // current version and subversion, which is how the file is recognised when it is
                // read back.
                Execute(requestsDBConn, "INSERT INTO DatabaseInfo (Id, DB_TYPE_ID, DB_VERSION_ID, DB_SUBVERSION) VALUES (1, ?, ?, ?)",
                        (long)SpirolaDBConnection.DatabaseType.IntervPlanQuestSessionDB, SpirolaDBConnection.DatabaseValidator.GetNorvovikDBVersionId(),
                        SpirolaDBConnection.DatabaseValidator.GetLastSubversionForCurVersionOfDB(SpirolaDBConnection.DatabaseType.IntervPlanQuestSessionDB));

                IntervPlanQuestSessionInfo sessionInfo = sessionManager.SessionInfo;
                // The file's copy of the session is saved as Sent first; the administrative
                // database gets the Sent status only at the end, after every copy succeeded.
                sessionInfo.Status = PlanQuestSessionStatus.Sent;
                SaveSessionInfo(requestsDBConn, sessionInfo, sessionManager.SessionRequestsType);
                // The worksite row is copied only when the session names one.
                if (sessionInfo.WorksiteId != null)
                    CopyRows(adminDBConn, requestsDBConn, "Worksites", "WorksiteId=?", sessionInfo.WorksiteId.Value);
                if (sessionManager.IsIntervPlansSessionManager)
                {
                    // A plans file gets these schema tables whole (no filter) so its plans can be
                    // shown and edited where the file is answered; a questionnaires file gets none
                    // of them.
                    foreach (string table in IntervPlanSchemaTables)
                        CopyRows(adminDBConn, requestsDBConn, table, null);
                }

                // From here errors are reported against the administrative database.
                conn = adminDBConn;
                DataTable intervPlansQuest = sessionManager.IntervPlansQuestGridViewDataSource;
                List<object> interventionIds = new List<object>();
                // Each listed item is copied with its categories, and each distinct InterventionId
                // is collected once. Example: plans with interventions 5, 5 and 8 copy
                // interventions 5 and 8 once each.
                foreach (DataRow row in intervPlansQuest.Rows)
                {
                    CopyIntervPlanQuest(adminDBConn, requestsDBConn, sessionManager, row[IdColumn(sessionManager)]);
                    if (!row.IsNull("InterventionId") && !interventionIds.Contains(row["InterventionId"]))
                        interventionIds.Add(row["InterventionId"]);
                }
                foreach (object interventionId in interventionIds)
                {
                    DataTable interventions = CopyRows(adminDBConn, requestsDBConn, "Intervention", "InterventionId=?", interventionId);
                    foreach (DataRow intervention in interventions.Rows)
                    {
                        // A participant is copied only when the file does not hold it yet, because
                        // several interventions can share one participant and a second insert
                        // would duplicate the row.
                        if (!intervention.IsNull("ParticipantId") &&
                            Select(requestsDBConn, "SELECT ParticipantId_Spirola FROM Participants WHERE ParticipantId_Spirola=?", intervention["ParticipantId"]).Rows.Count == 0)
                            CopyRows(adminDBConn, requestsDBConn, "Participants", "ParticipantId_Spirola=?", intervention["ParticipantId"]);
                    }
                }

                // Saved last, so a send that fails earlier leaves the stored status unchanged,
                // while catch resets the in-memory one.
                SaveSessionInfo(adminDBConn, sessionInfo, sessionManager.SessionRequestsType);
                sessionInfo.SessionExistsInDB = true;
                return true;
            }
            catch (Exception e)
            {
                // Undoes the Sent set on the shared session info, so the caller sees the status it
                // had before the attempt.
                sessionManager.SessionInfo.Status = status;
                ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.ModifyingDBGeneral, e, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(requestsDBConn);
                SpirolaDBConnection.CloseConnection(adminDBConn);
            }
        }

        /// <summary>
        /// Replaces the listed plans or questionnaires (and a plan's categories) in the manager's
        /// database with their answered copies in the received request file (those the file holds),
        /// and marks the session Received.
        /// </summary>
        public static bool TransferAllIntervPlansQuestToMainAdminDB(AbstrIntervPlanQuestSessionManager sessionManager, DataTable intervPlansQuest,
            string receivedRequestsFilePath, out int numOfIntervPlansQuestReceived)
        {
            // Set before the try; as the out value is written in place, a failure partway leaves
            // the caller with the count of items replaced so far.
            numOfIntervPlansQuestReceived = 0;
            SpirolaDBConnection conn = null;
            SpirolaDBConnection adminDBConn = null;
            SpirolaDBConnection requestsDBConn = null;
            try
            {
                conn = adminDBConn = OpenSessionDB(sessionManager.SessionDBConnectionOptions);
                conn = requestsDBConn = OpenSessionDB(DBConnectionOptions.CreateMSAccessDBConnOptions(receivedRequestsFilePath));

                // Errors from here on are reported against the administrative database.
                conn = adminDBConn;
                foreach (DataRow row in intervPlansQuest.Rows)
                {
                    object id = row[IdColumn(sessionManager)];
                    // Items the file does not hold are skipped and keep their administrative copy
                    // untouched.
                    if (Select(requestsDBConn, "SELECT " + IdColumn(sessionManager) + " FROM " + ItemsTable(sessionManager) + " WHERE " + IdColumn(sessionManager) + "=?", id).Rows.Count == 0)
                        continue;
                    if (sessionManager.IsIntervPlansSessionManager)
                    {
                        // Categories are deleted and copied back with the plan, so the plan ends
                        // with exactly the file's categories. Example: plan 12 with three
                        // categories stored and two in the file ends with those two.
                        foreach (string table in IntervPlanCategoryTables)
                            Execute(adminDBConn, "DELETE FROM " + table + " WHERE InterventionPlanId=?", id);
                    }
                    // Deleted before the copy because CopyRows inserts the file's rows with the
                    // same ids, so ids stay the same in both databases.
                    Execute(adminDBConn, "DELETE FROM " + ItemsTable(sessionManager) + " WHERE " + IdColumn(sessionManager) + "=?", id);
                    CopyIntervPlanQuest(requestsDBConn, adminDBConn, sessionManager, id);
                    numOfIntervPlansQuestReceived++;
                }

                // Received is set even when no listed item was found in the file.
                sessionManager.SessionInfo.Status = PlanQuestSessionStatus.Received;
                SaveSessionInfo(adminDBConn, sessionManager.SessionInfo, sessionManager.SessionRequestsType);
                sessionManager.SessionInfo.SessionExistsInDB = true;
                return true;
            }
            catch (Exception e)
            {
                ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.ModifyingDBGeneral, e, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(requestsDBConn);
                SpirolaDBConnection.CloseConnection(adminDBConn);
            }
        }

        #endregion Plans and questionnaires of a session

        #region Helpers

        /// <summary>
        /// The administrative database or a request file; its type is read, not checked.
        /// </summary>
        protected static SpirolaDBConnection OpenSessionDB(DBConnectionOptions dbConnOptions)
        {
            // Both the administrative database and request files are opened as OtherAdminDB
            // through this one call.
            return SpirolaDBConnection.OpenSpirolaDBConnection(dbConnOptions, SpirolaDBConnection.DatabaseType.OtherAdminDB, true, false);
        }

        protected static string ItemsTable(AbstrIntervPlanQuestSessionManager sessionManager)
        {
            // Paired with IdColumn: plans are sent from tblIntervPlan keyed by Id, questionnaires
            // from tblQuestionnaire keyed by QuestionnaireId.
            return sessionManager.IsIntervPlansSessionManager ? "tblIntervPlan" : "tblQuestionnaire";
        }

        protected static string IdColumn(AbstrIntervPlanQuestSessionManager sessionManager)
        {
            return sessionManager.IsIntervPlansSessionManager ? "Id" : "QuestionnaireId";
        }

        protected static DataTable SelectSessionIntervPlansQuest(SpirolaDBConnection conn, AbstrIntervPlanQuestSessionManager sessionManager,
            IntervPlansQuestToLoad intervPlansQuestToLoad)
        {
            IntervPlanQuestSessionInfo sessionInfo = sessionManager.SessionInfo;
            // Plans are placed in the date range by DateCreated, questionnaires by DateAdded.
            string dateCreatedColumn = sessionManager.IsIntervPlansSessionManager ? "DateCreated" : "DateAdded";
            // WHERE 1=1 lets every following filter start with AND, whichever of them are present.
            StringBuilder sql = new StringBuilder("SELECT * FROM " + ItemsTable(sessionManager) + " WHERE 1=1");
            List<object> values = new List<object>();
            if (sessionInfo.IntervPlanQuestDateRangeStart != null)
            {
                sql.Append(" AND " + dateCreatedColumn + ">=?");
                // The start is inclusive from midnight of its day; any time of day in the stored
                // start is dropped.
                values.Add(sessionInfo.IntervPlanQuestDateRangeStart.Value.Date);
            }
            if (sessionInfo.IntervPlanQuestDateRangeEnd != null)
            {
                sql.Append(" AND " + dateCreatedColumn + "<?");
                // The end day counts whole: the bound is midnight of the next day, compared with
                // <. Example: an end on day D at any time gives < D+1 at 00:00, so an item created
                // at 23:59 on D is included.
                values.Add(sessionInfo.IntervPlanQuestDateRangeEnd.Value.Date.AddDays(1));
            }
            // Only plans have this filter; for questionnaires ActivePlanQuestsOnly changes
            // nothing.
            if (intervPlansQuestToLoad == IntervPlansQuestToLoad.ActivePlanQuestsOnly && sessionManager.IsIntervPlansSessionManager)
                sql.Append(" AND DateCompleted IS NULL");
            sql.Append(" ORDER BY " + dateCreatedColumn);
            // values were appended in the same order as their ? placeholders, which is the order
            // they bind in.
            return Select(conn, sql.ToString(), values.ToArray());
        }

        protected static void CopyIntervPlanQuest(SpirolaDBConnection src, SpirolaDBConnection dest, AbstrIntervPlanQuestSessionManager sessionManager, object id)
        {
            // The item row first, then for a plan its category rows by InterventionPlanId; every
            // row keeps its id.
            CopyRows(src, dest, ItemsTable(sessionManager), IdColumn(sessionManager) + "=?", id);
            if (sessionManager.IsIntervPlansSessionManager)
            {
                foreach (string table in IntervPlanCategoryTables)
                    CopyRows(src, dest, table, "InterventionPlanId=?", id);
            }
        }

        /// <summary>
        /// Copies the rows as they are, with parameters, so dates keep their time of day.
        /// </summary>
        protected static DataTable CopyRows(SpirolaDBConnection src, SpirolaDBConnection dest, string table, string filter, params object[] values)
        {
            // A null filter copies the whole table; otherwise values must match the placeholders
            // in filter.
            DataTable rows = Select(src, "SELECT * FROM " + table + (filter != null ? " WHERE " + filter : ""), values);
            string[] columns = new string[rows.Columns.Count];
            for (int i = 0; i < columns.Length; i++)
                columns[i] = rows.Columns[i].ColumnName;
            // One INSERT with a ? for each column in the source's column order, so each row's
            // ItemArray lines up with it. Example: columns Id, Name give INSERT INTO t (Id, Name)
            // VALUES (?, ?).
            string insert = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", Array.ConvertAll(columns, column => "?")) + ")";
            foreach (DataRow row in rows.Rows)
                Execute(dest, insert, row.ItemArray);
            // The copied rows are returned so callers can follow them, as the send does with
            // interventions to reach their participants.
            return rows;
        }

        protected static IntervPlanQuestSessionInfo ReadSessionInfo(DataRow row, AbstrIntervPlanQuestSessionManager sessionManager)
        {
            IntervPlanQuestSessionInfo sessionInfo = new IntervPlanQuestSessionInfo(sessionManager);
            sessionInfo.SessionId = Convert.ToInt64(row["SessionId"]);
            // A null Description becomes an empty string and null nullable columns become null;
            // DateCreated and Status are cast directly, so a null in either throws.
            sessionInfo.Description = row.IsNull("Description") ? "" : (string)row["Description"];
            sessionInfo.WorksiteId = row.IsNull("WorksiteId") ? (long?)null : Convert.ToInt64(row["WorksiteId"]);
            sessionInfo.IntervPlanQuestDateRangeStart = row.IsNull("IntervPlanQuestDateRangeStart") ? (DateTime?)null : (DateTime)row["IntervPlanQuestDateRangeStart"];
            sessionInfo.IntervPlanQuestDateRangeEnd = row.IsNull("IntervPlanQuestDateRangeEnd") ? (DateTime?)null : (DateTime)row["IntervPlanQuestDateRangeEnd"];
            sessionInfo.DateCreated = (DateTime)row["DateCreated"];
            sessionInfo.Status = (PlanQuestSessionStatus)Convert.ToInt32(row["Status"]);
            // Set because the info was read from a stored row.
            sessionInfo.SessionExistsInDB = true;
            return sessionInfo;
        }

        protected static void SaveSessionInfo(SpirolaDBConnection conn, IntervPlanQuestSessionInfo sessionInfo, SessionRequestsType sessionRequestsType)
        {
            // SessionId is last so one array fits both statements: the WHERE of the UPDATE and the
            // last column of the INSERT.
            object[] values = { (int)sessionRequestsType, sessionInfo.Description, sessionInfo.WorksiteId, sessionInfo.IntervPlanQuestDateRangeStart,
                                sessionInfo.IntervPlanQuestDateRangeEnd, sessionInfo.DateCreated, (int)sessionInfo.Status, sessionInfo.SessionId };
            // Update first; zero rows changed means no row with this SessionId yet, so it is
            // inserted with the manager's own SessionId, which is how a session gets into a new
            // request file.
            if (Execute(conn, "UPDATE " + SESSIONS_TABLE + " SET SessionRequestsType=?, Description=?, WorksiteId=?, IntervPlanQuestDateRangeStart=?, " +
                              "IntervPlanQuestDateRangeEnd=?, DateCreated=?, Status=? WHERE SessionId=?", values) == 0)
                Execute(conn, "INSERT INTO " + SESSIONS_TABLE + " (SessionRequestsType, Description, WorksiteId, IntervPlanQuestDateRangeStart, " +
                              "IntervPlanQuestDateRangeEnd, DateCreated, Status, SessionId) VALUES (?, ?, ?, ?, ?, ?, ?, ?)", values);
        }

        protected static DbCommand CreateCommand(SpirolaDBConnection conn, string sql, object[] values)
        {
            DbCommand command = conn.Connection.CreateCommand();
            command.CommandText = sql;
            foreach (object value in values)
            {
                // Parameters are positional: the order of values must match the order of ? in sql,
                // as no names are given.
                DbParameter parameter = command.CreateParameter();
                // A null, such as an unset WorksiteId or date, becomes DBNull.Value so the column
                // is stored as SQL NULL.
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        protected static DataTable Select(SpirolaDBConnection conn, string sql, params object[] values)
        {
            DataTable dataTable = new DataTable();
            // Fill takes the columns from the result set, so the table's columns follow the
            // SELECT; the adapter is disposed afterwards.
            using (DbDataAdapter dataAdapter = conn.CreateDBDataAdapter(CreateCommand(conn, sql, values)))
                dataAdapter.Fill(dataTable);
            return dataTable;
        }

        protected static int Execute(SpirolaDBConnection conn, string sql, params object[] values)
        {
            // Returns the number of rows affected, which SaveSessionInfo uses to choose between
            // update and insert.
            using (DbCommand command = CreateCommand(conn, sql, values))
                return command.ExecuteNonQuery();
        }

        #endregion Helpers
    }
}
