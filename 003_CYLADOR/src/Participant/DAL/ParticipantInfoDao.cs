/*
 * Reads and writes participant rows of an administrative database through ADO.NET commands with
 * named parameters, and merges them with participants of a spirometry database held in memory. A
 * search reads the Participants rows (all of them, or one by key) and keeps those that pass an
 * in-memory filter of prefix or exact matches that ignore case; a row belonging to a listed
 * spirometry participant lends it its key instead of adding a second entry. Insert, update and
 * delete go through RunOnAdminDB, which uses a given connection or opens and closes its own and
 * reports any failure. Synchronizing one participant combines the search with an update of the
 * company ID or an insert.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Base_Lib;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using CYLADOR.SpirolaSettings;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Participant.BOL;

namespace SPIROLA_Lib.Participant.DAL
{
    /// <summary>
    /// The columns of the administrative database's Participants table that an update writes.
    /// </summary>
    [Flags]
    public enum ParticipantsTableColumns
    {
        /// <summary>
        /// One bit per column, so columns combine with |, e.g. FirstName | LastName = 10; None
        /// makes an update write nothing.
        /// </summary>
        None = 0,
        Id_Company = 1,
        FirstName = 2,
        MiddleName = 4,
        LastName = 8,
        DateOfBirth = 16,
        Sex = 32,
        Race = 64
    }

    /// <summary>
    /// The participants of the administrative database (table Participants, keyed by
    /// ParticipantId_Spirola): finding them together with the participants of the opened
    /// spirometry database, inserting, updating and deleting them.
    /// </summary>
    public class ParticipantInfoDao
    {
        public const string PARTICIPANTS_TABLE = "Participants";

        /// <summary>
        /// The tables whose records belong to a participant through their ParticipantId column.
        /// </summary>
        protected static readonly string[] TablesWithParticipantRecords = { "Intervention", "IntervPlan", "Quest" };

        /// <summary>
        /// What a search asks for. An empty value does not filter. A value matches a column that
        /// starts with it (ignoring case), or only an equal one with GetOnlyExactMaches; an empty
        /// column matches only with IncludeRecordsWithMissingColValues.
        /// </summary>
        public class ParticipantInfoFilter
        {
            public string IdCompany { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string MiddleName { get; set; }
            public DateTime? DateOfBirth { get; set; }
            public bool IncludeRecordsWithMissingColValues { get; set; }
            public bool GetOnlyExactMaches { get; set; }
        }

        /// <summary>
        /// A birth date is compared by day only, and a record without one passes a date filter only
        /// with IncludeRecordsWithMissingColValues; then every text filter must match as well.
        /// </summary>
        public static bool ParticipantShouldBeSelected(ParticipantInfoFilter filter, ParticipantInfoBasic participantInfo)
        {
            if (filter.DateOfBirth != null && participantInfo.DateOfBirth != null && participantInfo.DateOfBirth.Value.Date != filter.DateOfBirth.Value.Date)
                return false;
            if (filter.DateOfBirth != null && participantInfo.DateOfBirth == null && !filter.IncludeRecordsWithMissingColValues)
                return false;

            return ValueMatches(filter, filter.IdCompany, participantInfo.Id_Company)
                && ValueMatches(filter, filter.FirstName, participantInfo.FirstName)
                && ValueMatches(filter, filter.LastName, participantInfo.LastName)
                && ValueMatches(filter, filter.MiddleName, participantInfo.MiddleName);
        }

        protected static bool ValueMatches(ParticipantInfoFilter filter, string filterValue, string columnValue)
        {
            // An empty filter value means no condition on this column, even when the column is
            // empty.
            if (String.IsNullOrEmpty(filterValue))
                return true;

            // A null column counts as empty, and blanks around the value are ignored, e.g. column
            // " Smith " becomes "Smith".
            columnValue = (columnValue ?? String.Empty).Trim();
            if (columnValue.Length == 0)
                return filter.IncludeRecordsWithMissingColValues;

            filterValue = filterValue.Trim();
            // The filter value is trimmed too, so "smi " matches "Smith" as a prefix, and only
            // "smith" matches it in exact mode.
            if (filter.GetOnlyExactMaches)
                return String.Compare(columnValue, filterValue, StringComparison.OrdinalIgnoreCase) == 0;

            return columnValue.StartsWith(filterValue, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Fills foundParticipants, sorted by company ID, with the participants of the spirometry
        /// database (participantsInSpirometryDB, may be null; they are flagged ExistsInSpirometryDB)
        /// and, when searchAdminDB, of the administrative database that pass the filter values
        /// (null for none). An administrative record of a listed spirometry participant (same
        /// company ID and person) gives that participant its Id_Spirola instead of a second row.
        /// id_Spirola, when given, asks for that administrative record alone. adminDBConnection is
        /// an open connection to use; null opens one from the options. False when the
        /// administrative database fails (the error is shown).
        /// </summary>
        public static bool FindParticipantInfosInAdminDB(DBConnectionOptions adminDBConnectionOptions, SpirolaDBConnection.DatabaseType adminDBType,
            long? id_Spirola, string idCompany, string firstName, string lastName, string middleName, DateTime? dateOfBirth,
            bool searchAdminDB, bool getOnlyExactMatches, bool includeRecordsWithMissingColValues,
            IParticipantInfosCollection participantsInSpirometryDB, ParticipantInfosList<ParticipantInfoBasic> foundParticipants,
            SpirolaDBConnection adminDBConnection)
        {
            // The same filter is applied to the spirometry participants and to the administrative
            // rows, so both sides are selected by the same rules.
            ParticipantInfoFilter filter = new ParticipantInfoFilter();
            filter.IdCompany = idCompany;
            filter.FirstName = firstName;
            filter.LastName = lastName;
            filter.MiddleName = middleName;
            filter.DateOfBirth = dateOfBirth;
            filter.GetOnlyExactMaches = getOnlyExactMatches;
            filter.IncludeRecordsWithMissingColValues = includeRecordsWithMissingColValues;

            // A search by key skips the spirometry list, so the result holds only administrative
            // rows.
            if (participantsInSpirometryDB != null && id_Spirola == null)
            {
                // The collection is enumerated through the non-generic IEnumerable, so its
                // concrete type must implement it, as ParticipantInfosList does.
                foreach (ParticipantInfoBasic participantInfo in (IEnumerable)participantsInSpirometryDB)
                {
                    // Every spirometry participant is flagged, including those the filter rejects;
                    // FindSpirometryParticipantOf later relies on this flag.
                    participantInfo.ExistsInSpirometryDB = true;
                    if (ParticipantShouldBeSelected(filter, participantInfo))
                        foundParticipants.AddSorted(participantInfo);
                }
            }

            if (!searchAdminDB)
                return true;

            SpirolaDBConnection conn = adminDBConnection;
            try
            {
                // With no connection given, one is opened here and closed in finally; a failure to
                // open lands in the catch like any query error.
                if (conn == null)
                    conn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnectionOptions, adminDBType, true, false);

                DbCommand command = conn.Connection.CreateCommand();
                // Without a key every row is read and filtered in memory, since the filter values
                // never reach the SQL; the column order here fixes the ordinals that
                // ReadParticipantInfo reads.
                command.CommandText = "SELECT ParticipantId_Spirola, ParticipantId_Company, FirstName, MiddleName, LastName, DateOfBirth, Sex, Race FROM "
                    + PARTICIPANTS_TABLE;
                if (id_Spirola != null)
                {
                    command.CommandText += " WHERE ParticipantId_Spirola = @ParticipantId_Spirola";
                    AddParameter(command, "@ParticipantId_Spirola", id_Spirola.Value);
                }

                // All rows are read and the reader disposed before any matching starts.
                List<ParticipantInfoBasic> adminParticipants = new List<ParticipantInfoBasic>();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        adminParticipants.Add(ReadParticipantInfo(reader));
                }

                foreach (ParticipantInfoBasic adminParticipant in adminParticipants)
                {
                    if (!ParticipantShouldBeSelected(filter, adminParticipant))
                        continue;

                    // Matching is against foundParticipants, so only spirometry participants that
                    // passed the filter can take over an administrative row.
                    ParticipantInfoBasic spirometryParticipant = FindSpirometryParticipantOf(foundParticipants, adminParticipant);
                    // Once a participant holds the key, any later row with the same key also finds
                    // it by key instead of by person.
                    if (spirometryParticipant != null)
                        spirometryParticipant.Id_Spirola = adminParticipant.Id_Spirola;
                    else
                        foundParticipants.AddSorted(adminParticipant);
                }

                return true;
            }
            catch (Exception e)
            {
                // The error is reported as a query failure, and false tells the caller the result
                // may be incomplete; the spirometry participants already added stay in the list.
                ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.QueryingDB, e, false);
                return false;
            }
            finally
            {
                // Only a connection opened in this method is closed; a connection given by the
                // caller stays open.
                if (adminDBConnection == null)
                    SpirolaDBConnection.CloseConnection(conn);
            }
        }

        /// <summary>
        /// The listed spirometry participant that already holds the administrative record's key, or
        /// else an unsynchronized one with its company ID that relates to the same person.
        /// </summary>
        protected static ParticipantInfoBasic FindSpirometryParticipantOf(ParticipantInfosList<ParticipantInfoBasic> participants, ParticipantInfoBasic adminParticipant)
        {
            int indOfFirst;
            bool allDetailsEqual, companyIdsDiffer;
            // Only entries with the same company ID under the list's ordering are candidates, so a
            // record of the same person under another company ID is not matched.
            foreach (ParticipantInfoBasic participantInfo in participants.FindParticipantInfosWithId(adminParticipant.Id_Company, out indOfFirst))
            {
                // A participant already synchronized is matched only by its own key, so one row
                // cannot take a participant already linked to another row; an unsynchronized one
                // is matched when the person relates, company IDs compared ignoring case.
                if (participantInfo.ExistsInSpirometryDB && (participantInfo.Id_Spirola == adminParticipant.Id_Spirola || (!participantInfo.IsSynchronizedWithAdminDB
                    && ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(participantInfo, adminParticipant, false, out allDetailsEqual, out companyIdsDiffer))))
                    return participantInfo;
            }
            return null;
        }

        protected static ParticipantInfoBasic ReadParticipantInfo(DbDataReader reader)
        {
            // A long second argument picks the constructor that stores it as Id_Spirola;
            // Id_Company_Numeric stays -1.
            ParticipantInfoBasic participantInfo = new ParticipantInfoBasic(reader["ParticipantId_Company"].ToString().Trim(),
                Convert.ToInt64(reader["ParticipantId_Spirola"]));
            // Ordinals 2, 3 and 4 are FirstName, MiddleName and LastName in the SELECT's column
            // order; a NULL becomes an empty name.
            participantInfo.FirstName = reader.IsDBNull(2) ? String.Empty : reader.GetString(2).Trim();
            participantInfo.MiddleName = reader.IsDBNull(3) ? String.Empty : reader.GetString(3).Trim();
            participantInfo.LastName = reader.IsDBNull(4) ? String.Empty : reader.GetString(4).Trim();
            // A NULL birth date leaves DateOfBirth null, which later matches any birth year in
            // ParticipantInfosRelateToSamePerson.
            if (!reader.IsDBNull(5))
                participantInfo.DateOfBirth = Convert.ToDateTime(reader[5]);

            // Sex and Race are stored as enum names; a name that matches no member leaves Unknown.
            object enumVal = reader.IsDBNull(6) ? null : HelperFunctions.GetEnumValueByName(reader.GetString(6).Trim(), typeof(Sex));
            if (enumVal != null)
                participantInfo.ParticipantSex = (Sex)enumVal;
            enumVal = reader.IsDBNull(7) ? null : HelperFunctions.GetEnumValueByName(reader.GetString(7).Trim(), typeof(Race));
            if (enumVal != null)
                participantInfo.ParticipantRace = (Race)enumVal;

            return participantInfo;
        }

        /// <summary>
        /// A null value is sent as DBNull, so a missing birth date is written as NULL.
        /// </summary>
        protected static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Any value other than the first six single columns, including None or a combination,
        /// yields the race, so callers pass exactly one flag.
        /// </summary>
        protected static object ColumnValue(ParticipantInfoBasic participantInfo, ParticipantsTableColumns column)
        {
            switch (column)
            {
                case ParticipantsTableColumns.Id_Company: return participantInfo.Id_Company;
                case ParticipantsTableColumns.FirstName: return participantInfo.FirstName;
                case ParticipantsTableColumns.MiddleName: return participantInfo.MiddleName;
                case ParticipantsTableColumns.LastName: return participantInfo.LastName;
                case ParticipantsTableColumns.DateOfBirth: return participantInfo.DateOfBirth;
                // Sex and race are written as enum names, the form ReadParticipantInfo parses
                // back.
                case ParticipantsTableColumns.Sex: return participantInfo.ParticipantSex.ToString();
                default: return participantInfo.ParticipantRace.ToString();
            }
        }

        /// <summary>
        /// Every column but the company ID has the name of its flag, e.g. FirstName gives
        /// "FirstName", while Id_Company gives "ParticipantId_Company".
        /// </summary>
        protected static string ColumnName(ParticipantsTableColumns column)
        {
            return column == ParticipantsTableColumns.Id_Company ? "ParticipantId_Company" : column.ToString();
        }

        /// <summary>
        /// This order fixes the column order of the INSERT and of the SET list;
        /// ParticipantId_Spirola is absent, so the database itself supplies the key on insert.
        /// </summary>
        protected static readonly ParticipantsTableColumns[] AllColumns = { ParticipantsTableColumns.Id_Company, ParticipantsTableColumns.FirstName,
            ParticipantsTableColumns.MiddleName, ParticipantsTableColumns.LastName, ParticipantsTableColumns.DateOfBirth,
            ParticipantsTableColumns.Sex, ParticipantsTableColumns.Race };

        /// <summary>
        /// Runs the work on the given open connection, or on one opened from the options and closed
        /// afterwards. False when the database fails (the error is shown).
        /// </summary>
        protected static bool RunOnAdminDB(DBConnectionOptions adminDBConnectionOptions, SpirolaDBConnection.DatabaseType adminDBType,
            SpirolaDBConnection adminDBConnection, Action<SpirolaDBConnection> work)
        {
            // Only the connection opened here is closed in finally; a given connection belongs to
            // the caller.
            SpirolaDBConnection conn = adminDBConnection;
            try
            {
                if (conn == null)
                    conn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnectionOptions, adminDBType, true, false);
                work(conn);
                return true;
            }
            catch (Exception e)
            {
                // Every failure is reported as an update failure, also when the work only reads,
                // and the caller sees just false.
                ExceptionProcessor.ProcessDBOperationError(conn, DatabaseOperationType.UpdatingDatabase, e, false);
                return false;
            }
            finally
            {
                if (adminDBConnection == null)
                    SpirolaDBConnection.CloseConnection(conn);
            }
        }

        /// <summary>
        /// Inserts the participant and gives it the new ParticipantId_Spirola.
        /// </summary>
        public static bool InsertParticipant(DBConnectionOptions adminDBConnectionOptions, SpirolaDBConnection.DatabaseType adminDBType,
            ParticipantInfoBasic participantInfo)
        {
            // Passing null as the connection makes RunOnAdminDB open its own connection and close
            // it after the insert.
            return RunOnAdminDB(adminDBConnectionOptions, adminDBType, null, delegate(SpirolaDBConnection conn)
            {
                InsertParticipant(conn, participantInfo);
            });
        }

        protected static void InsertParticipant(SpirolaDBConnection conn, ParticipantInfoBasic participantInfo)
        {
            DbCommand command = conn.Connection.CreateCommand();
            List<string> columnNames = new List<string>(), parameterNames = new List<string>();
            foreach (ParticipantsTableColumns column in AllColumns)
            {
                columnNames.Add(ColumnName(column));
                parameterNames.Add("@" + ColumnName(column));
                AddParameter(command, "@" + ColumnName(column), ColumnValue(participantInfo, column));
            }
            // Builds e.g. "INSERT INTO Participants (ParticipantId_Company, FirstName, MiddleName,
            // LastName, DateOfBirth, Sex, Race) VALUES (@ParticipantId_Company, @FirstName, ...)"
            // with one parameter per column.
            command.CommandText = "INSERT INTO " + PARTICIPANTS_TABLE + " (" + String.Join(", ", columnNames.ToArray())
                + ") VALUES (" + String.Join(", ", parameterNames.ToArray()) + ")";
            command.ExecuteNonQuery();

            // The participant takes the highest key in the table as its own key right after the
            // insert.
            command = conn.Connection.CreateCommand();
            command.CommandText = "SELECT MAX(ParticipantId_Spirola) FROM " + PARTICIPANTS_TABLE;
            participantInfo.Id_Spirola = Convert.ToInt64(command.ExecuteScalar());
        }

        /// <summary>
        /// Writes the given columns of the participant's record (found by its Id_Spirola).
        /// </summary>
        public static bool UpdateParticipant(DBConnectionOptions adminDBConnectionOptions, SpirolaDBConnection.DatabaseType adminDBType,
            ParticipantInfoBasic participantInfo, ParticipantsTableColumns columnsToModify)
        {
            return RunOnAdminDB(adminDBConnectionOptions, adminDBType, null, delegate(SpirolaDBConnection conn)
            {
                UpdateParticipant(conn, participantInfo, columnsToModify);
            });
        }

        protected static void UpdateParticipant(SpirolaDBConnection conn, ParticipantInfoBasic participantInfo, ParticipantsTableColumns columnsToModify)
        {
            DbCommand command = conn.Connection.CreateCommand();
            List<string> assignments = new List<string>();
            foreach (ParticipantsTableColumns column in AllColumns)
            {
                // Each column is one bit, so the test keeps the columns named in the mask; e.g.
                // mask 10 yields "FirstName = @FirstName, LastName = @LastName".
                if ((columnsToModify & column) == column)
                {
                    assignments.Add(ColumnName(column) + " = @" + ColumnName(column));
                    AddParameter(command, "@" + ColumnName(column), ColumnValue(participantInfo, column));
                }
            }
            // With no column selected no command is run and the record is left as it is.
            if (assignments.Count == 0)
                return;

            command.CommandText = "UPDATE " + PARTICIPANTS_TABLE + " SET " + String.Join(", ", assignments.ToArray())
                + " WHERE ParticipantId_Spirola = @ParticipantId_Spirola";
            // The row is found by the participant's key, so the participant must be synchronized
            // before it is updated.
            AddParameter(command, "@ParticipantId_Spirola", participantInfo.Id_Spirola);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the participant. The records that belong to it (interventions, plans,
        /// questionnaires) pass to participantToMergeWith when given, else they are deleted too.
        /// </summary>
        public static bool DeleteParticipant(DBConnectionOptions adminDBConnectionOptions, SpirolaDBConnection.DatabaseType adminDBType,
            long id_Spirola, ParticipantInfoBasic participantToMergeWith)
        {
            return RunOnAdminDB(adminDBConnectionOptions, adminDBType, null, delegate(SpirolaDBConnection conn)
            {
                // Only tables that exist in the database are touched, so a database lacking some
                // of them still loses or moves the records that exist.
                DatabaseTableInfosList tablesInDb = Base_Lib.DB.HelperDBFunctions.GetListOfTablesInDb(conn, true, false);
                DatabaseTableInfo tableInfo;
                foreach (string table in TablesWithParticipantRecords)
                {
                    if (!tablesInDb.TryGetValue(table, out tableInfo))
                        continue;

                    DbCommand command = conn.Connection.CreateCommand();
                    // When merging, the records point to the other participant's key; otherwise
                    // they are deleted with the participant.
                    if (participantToMergeWith != null)
                    {
                        command.CommandText = "UPDATE " + table + " SET ParticipantId = @NewParticipantId WHERE ParticipantId = @ParticipantId";
                        AddParameter(command, "@NewParticipantId", participantToMergeWith.Id_Spirola);
                    }
                    else
                    {
                        command.CommandText = "DELETE FROM " + table + " WHERE ParticipantId = @ParticipantId";
                    }
                    AddParameter(command, "@ParticipantId", id_Spirola);
                    command.ExecuteNonQuery();
                }

                // The participant row goes last, after its records have been moved or removed, so
                // no record is left pointing at a deleted participant.
                DbCommand deleteCommand = conn.Connection.CreateCommand();
                deleteCommand.CommandText = "DELETE FROM " + PARTICIPANTS_TABLE + " WHERE ParticipantId_Spirola = @ParticipantId_Spirola";
                AddParameter(deleteCommand, "@ParticipantId_Spirola", id_Spirola);
                deleteCommand.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// Gives the participant the key of its administrative record: the one with its
        /// Id_Spirola, else the first with its company ID that relates to the same person (whose
        /// company ID is rewritten when it is written differently). With insertIfNotFound a
        /// participant without a record is inserted.
        /// </summary>
        public static void SynchParticipantInfoWithAdminDB(SpirolaDBConnection adminDBConnection, ParticipantInfoBasic participantInfo, bool insertIfNotFound)
        {
            // Duplicates are allowed, and IDs are compared as text ignoring case.
            ParticipantInfosList<ParticipantInfoBasic> found = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);
            bool byKey = participantInfo.IsSynchronizedWithAdminDB;
            // Synchronized participants are looked up by key alone; others by an exact company ID
            // that ignores case, with empty columns excluded and no spirometry list to merge with.
            // On failure the participant's key is left as it was.
            if (!FindParticipantInfosInAdminDB(null, SpirolaDBConnection.DatabaseType.SpirolaAdminDB,
                    byKey ? (long?)participantInfo.Id_Spirola : null, byKey ? null : participantInfo.Id_Company, null, null, null, null,
                    true, true, false, null, found, adminDBConnection))
                return;

            bool allDetailsEqual, companyIdsDiffer;
            foreach (ParticipantInfoBasic adminParticipant in found)
            {
                // A search by key returns at most the one row, which is taken without comparing
                // persons; otherwise the first row that relates to the same person wins.
                if (byKey || ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(participantInfo, adminParticipant, false, out allDetailsEqual, out companyIdsDiffer))
                {
                    participantInfo.Id_Spirola = adminParticipant.Id_Spirola;
                    // The company IDs matched ignoring case, so they can still differ in writing,
                    // e.g. "a12" against "A12"; the row is rewritten to the participant's form.
                    if (String.CompareOrdinal(adminParticipant.Id_Company, participantInfo.Id_Company) != 0)
                        RunOnAdminDB(null, SpirolaDBConnection.DatabaseType.SpirolaAdminDB, adminDBConnection, delegate(SpirolaDBConnection conn)
                        {
                            // UpdateParticipant finds the row by Id_Spirola, so the key must be
                            // set before this call.
                            UpdateParticipant(conn, participantInfo, ParticipantsTableColumns.Id_Company);
                        });
                    return;
                }
            }

            // A key the database no longer holds is dropped, so the participant counts as
            // unsynchronized.
            participantInfo.Id_Spirola = -1L;
            if (insertIfNotFound)
                RunOnAdminDB(null, SpirolaDBConnection.DatabaseType.SpirolaAdminDB, adminDBConnection, delegate(SpirolaDBConnection conn)
                {
                    // The insert gives the participant its new key, so after this it counts as
                    // synchronized.
                    InsertParticipant(conn, participantInfo);
                });
        }
    }
}
