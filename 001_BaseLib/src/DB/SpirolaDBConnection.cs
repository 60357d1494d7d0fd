/*
 * Opens a database connection through one of three ADO.NET providers (OleDb, SqlClient or Odbc),
 * picked from the connection options, and keeps a static pool of DB_Info records keyed by the
 * connection string without user id. OpenSpirolaDBConnection is the entry point. It checks the
 * pool, builds the wrapper through the protected constructor and opens it. If the open fails it
 * shows a message or a connection form. For a fresh entry it reads the type and version from the
 * database's info table, picks a DBMS query handler and pools the result. It then rejects
 * databases that need newer software or fail the shared static validator.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;

using Base_Lib.ExceptionHandling;
using Base_Lib.DB.ConnectionForms;

using SpirolaDataProviderBase.DB;

using System.Reflection;
using Base_Lib.UserControls;
using System.Windows.Forms;

namespace Base_Lib.DB
{
    /// <summary>
    /// Wraps one open provider connection. Connection gives the generic DbConnection view, and
    /// exactly one of the three typed properties gives the same object typed to its provider.
    /// </summary>
    public class SpirolaDBConnection
    {
        #region Public consts

        #endregion Public consts

        #region Protected consts

        #endregion Protected consts

        #region Types and delegates

        #region Database version

        /// <summary>
        /// Per-database metadata that is cached in the pool and shared by every wrapper opened on
        /// the same key, so changing DbType or the version on one connection changes the pooled
        /// entry too.
        /// </summary>
        public abstract class DB_Info
        {
            #region Consts

            /// <summary>
            /// 24 * 60 = 1440 minutes, so a pooled entry stays usable for one day after it was
            /// created or last refreshed.
            /// </summary>
            protected const int EXPIRE_DURATION_MINUTES = 24 * 60;

            #endregion Consts

            #region Vars

            /// <summary>
            /// Compared with DateTime.Now in OpenSpirolaDBConnection; once it is in the past, the
            /// pooled entry is dropped and the info table is read again.
            /// </summary>
            protected DateTime _dbInfoExpireTime;
            protected DBConnectionOptions _dbConnectionOptions;
            protected DatabaseType _databaseType;

            /// <summary>
            /// Stored and copied by CopyFrom; the shown code reads and writes it only through the
            /// property.
            /// </summary>
            protected bool _dbValidationWasPerformed;

            #endregion Vars

            #region ctor(s)

            /// <summary>
            /// Starts with type Unknown, version -1 and subversion -1, the property defaults.
            /// </summary>
            public DB_Info(DBConnectionOptions dbConnectionOptions): 
                this(dbConnectionOptions, DatabaseType.Unknown, -1, -1) {}

            /// <summary>
            /// The field initializers of _db_Version and _db_Subversion run before this body, so
            /// the values passed here always win over their -1 defaults.
            /// </summary>
            public DB_Info(DBConnectionOptions dbConnectionOptions, DatabaseType databaseType,
                long db_Version, int db_Subversion)
            {
                _dbConnectionOptions = dbConnectionOptions;
                _databaseType = databaseType;
                _db_Version = db_Version;
                _db_Subversion = db_Subversion;
                // Starts the expiry clock at construction, so a new record is already valid for a
                // day before it is ever added to the pool.
                RefreshExpireTimeOnConnUsed();
            }

            #endregion ctor(s)

            #region Methods

            /// <summary>
            /// Sliding expiry: each pool hit in OpenSpirolaDBConnection calls this, so an entry
            /// that is used at least once a day never expires. It uses local time, matching the
            /// comparison made there.
            /// </summary>
            public void RefreshExpireTimeOnConnUsed()
            {
                _dbInfoExpireTime = DateTime.Now.AddMinutes(EXPIRE_DURATION_MINUTES);
            }

            #region CopyFrom

            /// <summary>
            /// Copies every base field, including the expiry time and the options, from dbInfo.
            /// OpenSpirolaDBConnection uses it twice: to seed a separate record for the validator,
            /// and to copy a validated result back into the pooled record. A null dbInfo raises
            /// NullReferenceException on the first line.
            /// </summary>
            public void CopyFrom(DB_Info dbInfo)
            {
                this.DbType = dbInfo.DbType;
                this.Db_Version = dbInfo.Db_Version;
                this.Db_Subversion = dbInfo.Db_Subversion;
                _dbInfoExpireTime = dbInfo.DbInfoExpireTime;
                _dbConnectionOptions = dbInfo.DBConnectionOptions;
                this.DbValidationWasPerformed = dbInfo.DbValidationWasPerformed;

                // Runs after the base fields are copied, so an override can rely on them already
                // holding the source's values.
                CopyFrom_Virtual(dbInfo);
            }

            /// <summary>
            /// Hook for derived records with extra state; the three provider subclasses here do not
            /// override it.
            /// </summary>
            protected virtual void CopyFrom_Virtual(DB_Info dbInfo)
            {
                //Empty in base class, implemented in derived classes, when needed
            }

            #endregion CopyFrom

            #endregion Methods

            #region Properties

            public DateTime DbInfoExpireTime
            {
                get { return _dbInfoExpireTime; }
            }

            public DBConnectionOptions DBConnectionOptions
            {
                get { return _dbConnectionOptions; }
            }

            /// <summary>
            /// Written by OpenSpirolaDBConnection after it maps DB_TYPE_ID to an enum value; stays
            /// Unknown if nothing matches.
            /// </summary>
            public DatabaseType DbType
            {
                get { return _databaseType; }
                set { _databaseType = value; }  
            }

            /// <summary>
            /// -1 means the version has not been read; it remains so when DB_VERSION_ID is missing
            /// or does not parse.
            /// </summary>
            protected long _db_Version = -1;
            public long Db_Version
            {
                get { return _db_Version; }
                set { _db_Version = value; }  
            }

            /// <summary>
            /// -1 means not read; only set when a DB_SUBVERSION column exists and parses as int.
            /// </summary>
            protected int _db_Subversion = -1;
            public int Db_Subversion
            {
                get { return _db_Subversion; }
                set { _db_Subversion = value; }  
            }

            public bool DbValidationWasPerformed
            {
                get { return _dbValidationWasPerformed; }
                set { _dbValidationWasPerformed = value; }
            }

            #endregion Properties
        }

        /// <summary>
        /// Chosen by CreateDBInfo for OleDb connections; adds no members beyond the base
        /// constructors.
        /// </summary>
        public class MSAccess_DB_Info : DB_Info
        {
            public MSAccess_DB_Info(DBConnectionOptions dbConnectionOptions)
                : base(dbConnectionOptions) {}

            public MSAccess_DB_Info(DBConnectionOptions dbConnectionOptions, 
                DatabaseType databaseType,
                long db_Version, int db_Subversion)
                : base(dbConnectionOptions, databaseType, db_Version, db_Subversion) { }
        }

        /// <summary>
        /// Chosen by CreateDBInfo for SqlClient connections.
        /// </summary>
        public class SQL_DB_Info : DB_Info
        {
            public SQL_DB_Info(DBConnectionOptions dbConnectionOptions)
                : base(dbConnectionOptions) { }

            public SQL_DB_Info(DBConnectionOptions dbConnectionOptions,
                DatabaseType databaseType,
                long db_Version, int db_Subversion)
                : base(dbConnectionOptions, databaseType, db_Version, db_Subversion) { }
        }

        /// <summary>
        /// Chosen by CreateDBInfo for ODBC connections.
        /// </summary>
        public class ODBC_DB_Info : DB_Info
        {
            public ODBC_DB_Info(DBConnectionOptions dbConnectionOptions)
                : base(dbConnectionOptions) { }

            public ODBC_DB_Info(DBConnectionOptions dbConnectionOptions,
                DatabaseType databaseType,
                long db_Version, int db_Subversion)
                : base(dbConnectionOptions, databaseType, db_Version, db_Subversion) { }
        }

        #endregion Database version

        /// <summary>
        /// Backed by long because the large values are compared numerically with the DB_TYPE_ID
        /// column, so they must match what is stored in existing databases. Among the large values,
        /// only VALIDATION_RDS7DB is not mapped when DB_TYPE_ID is read.
        /// </summary>
        public enum DatabaseType: long
        {
            Unknown = 0,
            SpirometryDB = 0x1,
            RiskListDB = 0x2,
            OtherAdminDB = 0x3,
            SpirolaAdminDB = 633832505370726405,
            IntervPlansDB = 633832505484317247,
            QuistionnairesDB = 633832505484317248,
            TempDBForScannedQuestionnaires = 633832505484317249,
            IntervPlanQuestSessionDB = 633832505484317250,
            VALIDATION_RDS7DB = 633832505484317251,

        }

        /// <summary>
        /// Signature of SpirolaDBConnectionSettingsChangedEvent: it receives the options of the
        /// replacement connection and the type the caller originally asked for.
        /// </summary>
        public delegate void SpirolaDBConnectionSettingsChangedDelegate(DBConnectionOptions dbConnectionOptions,
            DatabaseType expectedDatabaseType);

        #endregion Types and delegates

        #region Events

        /// <summary>
        /// Raised only when a failed open is recovered through DBConnectionForm, so subscribers
        /// learn the options the user picked instead.
        /// </summary>
        public static event SpirolaDBConnectionSettingsChangedDelegate SpirolaDBConnectionSettingsChangedEvent;

        #endregion Events

        #region Vars

        /// <summary>
        /// Keyed by ConnStringWithoutUserId, so logins with different user ids to the same database
        /// share one entry. The 20 is only the initial capacity. Add throws ArgumentException on an
        /// existing key.
        /// </summary>
        protected static SortedList<string, DB_Info> _poolOfQueriedDBInfos = new SortedList<string,DB_Info>(20);
        /// <summary>
        /// Filled lazily with a plain DatabaseValidatorBase by the constructor, unless
        /// InitDatabaseValidator has already installed another validator.
        /// </summary>
        protected static DatabaseValidatorBase _databaseValidator = null;

        /// <summary>
        /// Points to whichever typed field the constructor set; the other two typed fields stay
        /// null.
        /// </summary>
        protected DbConnection _connection;
        protected OleDbConnection _msAccess_Connection;
        protected SqlConnection _sqlServer_Connection;
        protected OdbcConnection _odbc_Connection;

        /// <summary>
        /// The type the caller asked for; it is not compared with DbType in the shown code.
        /// </summary>
        protected DatabaseType _expectedDatabaseType;

        protected DB_Info _dbInfo;

        /// <summary>
        /// Only stored here; exposed through DatabaseErrorIfAnyIsProcessed.
        /// </summary>
        protected bool _databaseErrorIfAnyIsProcessed;
        protected bool _suppressErrorMessages;

        #endregion Vars

        #region Constructor

        /// <summary>
        /// Creates the provider connection from the options' connection string but does not open
        /// it; OpenSpirolaDBConnection does that. Any other connection type goes to
        /// ThrowUnsupportedConnectionTypeException, and the connection fields then remain null.
        /// </summary>
        protected SpirolaDBConnection(DB_Info dbInfo,
            DatabaseType expectedDatabaseType, bool suppressErrorMessages)
        {
            // Makes sure the static validator exists and has had Init called before any connection
            // is opened.
            if (_databaseValidator == null) InitDatabaseValidator(new DatabaseValidatorBase());
            _expectedDatabaseType = expectedDatabaseType;

            _dbInfo = dbInfo;
            _suppressErrorMessages = suppressErrorMessages;

            // DatabaseInfo reads _dbInfo, so the assignment above must come before this check or
            // it would dereference null.
            if (DatabaseInfo.DBConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess)
            {
                _msAccess_Connection = new OleDbConnection(_dbInfo.DBConnectionOptions.ConnectionString);
                _connection = _msAccess_Connection;
            }
            else if (DatabaseInfo.DBConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.SQLServer)
            {
                _sqlServer_Connection = new SqlConnection(_dbInfo.DBConnectionOptions.ConnectionString);
                _connection = _sqlServer_Connection;
            }
            else if (DatabaseInfo.DBConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.ODBC)
            {
                _odbc_Connection = new OdbcConnection(_dbInfo.DBConnectionOptions.ConnectionString);
                _connection = _odbc_Connection;
            }
            else ThrowUnsupportedConnectionTypeException(DatabaseInfo.DBConnectionOptions.ConnectionType);
        }

        /// <summary>
        /// Builds a message from the enum's type and value, for example the type name followed by
        /// ":" and the value name, then hands it to ExceptionProcessor.
        /// </summary>
        public static void ThrowUnsupportedConnectionTypeException(DBConnectionOptions.Connection_Type connectionType)
        {
            ExceptionProcessor.ThrowSpirolsException(string.Format("Unhandled {0} value:{1}!",
                connectionType.GetType(), connectionType.ToString()));
        }

        /// <summary>
        /// The command must be of the provider's own type; passing, say, an OleDbCommand on a SQL
        /// Server connection raises InvalidCastException. The final return null is reached only if
        /// the throw helper returns.
        /// </summary>
        public DbDataAdapter CreateDBDataAdapter(DbCommand command)
        {
            DBConnectionOptions.Connection_Type connType = DatabaseInfo.DBConnectionOptions.ConnectionType;
            if (connType == DBConnectionOptions.Connection_Type.MSAccess)
            {
                return new OleDbDataAdapter((OleDbCommand)command);
            }
            if (connType == DBConnectionOptions.Connection_Type.SQLServer) 
            {
                return new SqlDataAdapter((SqlCommand)command);
            }

            if (connType == DBConnectionOptions.Connection_Type.ODBC) 
            {
                return new OdbcDataAdapter((OdbcCommand)command);
            }
            
            ThrowUnsupportedConnectionTypeException(connType);
            return null;
        }

        /// <summary>
        /// Returns an unattached parameter of the provider's type, so callers can fill it through
        /// the DbParameter base class.
        /// </summary>
        public DbParameter CreateDBParameter()
        {
            DBConnectionOptions.Connection_Type connType = DatabaseInfo.DBConnectionOptions.ConnectionType;
            if(connType == DBConnectionOptions.Connection_Type.MSAccess)
            {
                return new OleDbParameter();
            }
            if (connType == DBConnectionOptions.Connection_Type.SQLServer)
            {
                return new SqlParameter();
            }
            if (connType == DBConnectionOptions.Connection_Type.ODBC)
            {
                return new OdbcParameter();
            }

            ThrowUnsupportedConnectionTypeException(connType);
            return null;
        }

        /// <summary>
        /// Returns a fresh record with type Unknown and version and subversion -1, of the subclass
        /// matching the connection type.
        /// </summary>
        protected static DB_Info CreateDBInfo(DBConnectionOptions dbConnectionOptions)
        {
            DB_Info dbInfo = null;
            if(dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess)
            {
                dbInfo = new MSAccess_DB_Info(dbConnectionOptions);
            }
            else if(dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.SQLServer)
            {
                dbInfo = new SQL_DB_Info(dbConnectionOptions);
            }
            else if (dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.ODBC)
            {
                dbInfo = new ODBC_DB_Info(dbConnectionOptions);
            }
            else
            {
                ThrowUnsupportedConnectionTypeException(dbConnectionOptions.ConnectionType);
            }

            return dbInfo;
        }

        /// <summary>
        /// Shortcut that behaves as if called from outside the connection form and never prompts: a
        /// failed open goes straight to the outer error handling, which gets rethrowException.
        /// </summary>
        public static SpirolaDBConnection OpenSpirolaDBConnection(DBConnectionOptions dbConnectionOptions,
            DatabaseType expectedDatabaseType, bool rethrowException, bool suppressErrorMessages)
        {
            bool noPromptingForUserCredentialsIfConnFails = true;
            return OpenSpirolaDBConnection(dbConnectionOptions, expectedDatabaseType, rethrowException,
               suppressErrorMessages, false, noPromptingForUserCredentialsIfConnFails);
        }

        /// <summary>
        /// Connects to a database and optionally checks if the database is valid.
        /// The pool of queried database infos is updated with information about the validated DB.
        /// </summary>
        public static SpirolaDBConnection OpenSpirolaDBConnection(DBConnectionOptions dbConnectionOptions,
                DatabaseType expectedDatabaseType, 
                bool rethrowException, bool suppressErrorMessages, bool isCalledFromConnectToDBForm,
                bool noPromptingForUserCredentialsIfConnFails)
        {
            // After the pool lookup, holds either a live pooled record or null.
            DB_Info dbInfo;

            // True when DB_Info already holds read values (a pool hit, or a connection returned by
            // the form); it then skips reading the info table and adding to the pool. It does not
            // mean the connection is open yet.
            bool connIsEOpen = false;
            // Only these five types cause the info table to be read. OtherAdminDB is read here but
            // later excluded from CheckDBValidity.
            bool checkDatabaseValidity = expectedDatabaseType == DatabaseType.SpirolaAdminDB ||
                expectedDatabaseType == DatabaseType.IntervPlansDB ||
                expectedDatabaseType == DatabaseType.QuistionnairesDB ||
                expectedDatabaseType == DatabaseType.TempDBForScannedQuestionnaires ||
                expectedDatabaseType == DatabaseType.OtherAdminDB;

            //If database exists in list of pooled databases and the connection format is also valid, 
            //we just try to open it, without validating.
            if (_poolOfQueriedDBInfos.TryGetValue(dbConnectionOptions.ConnStringWithoutUserId, out dbInfo))
            {
                // A call from the connection form always discards the pooled entry, so settings
                // the user has just entered are read afresh, as is an expired entry.
                if (dbInfo.DbInfoExpireTime < DateTime.Now || isCalledFromConnectToDBForm)
                {
                    _poolOfQueriedDBInfos.Remove(dbConnectionOptions.ConnStringWithoutUserId);
                    dbInfo = null;
                }
                else
                {
                    // The pooled record is reused as is: same object, same type and version.
                    dbInfo.RefreshExpireTimeOnConnUsed();
                    connIsEOpen = true;
                }
            }

            // On a miss or a discarded entry, the record starts empty (Unknown, -1, -1) and is
            // filled below.
            if (dbInfo == null) dbInfo = CreateDBInfo(dbConnectionOptions);

            // With a pool hit, the wrapper shares the pooled DB_Info object rather than a copy.
            SpirolaDBConnection spirolaDBConn = new SpirolaDBConnection(dbInfo, 
                expectedDatabaseType, suppressErrorMessages);
            
            try
            {
                #region Try opening the connection

                //This could be a database that has been accessed earlier and needs just to be opened again 
                //(no specific exception handling needed) 
                try
                {
                    // Every failure here ends in a rethrow to the outer catch or a replacement
                    // connection from the form.
                    spirolaDBConn.Connection.Open();
                }
                catch (Exception ex)
                {
                    // From the form, the user is told why, unless messages are suppressed, and the
                    // exception then goes on to the outer catch.
                    if (isCalledFromConnectToDBForm)
                    {
                        if (!suppressErrorMessages)
                        {
                            ExceptionProcessor.MarkExceptionAsShown(ex);

                            // For MSAccess the text reads "The user id, password and database
                            // password are correct (... user id and passwords are required)"; for
                            // other types it reads "The user id and password are correct (... user
                            // id and password are required)".
                            StringBuilder errorMessageSB = new StringBuilder(1000);

                            errorMessageSB.Append("ERROR: Failed to connect to a database ");
                            errorMessageSB.Append(spirolaDBConn.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription());
                            errorMessageSB.Append("!");

                            errorMessageSB.Append(Environment.NewLine);
                            errorMessageSB.Append("Please make sure that:");
                            errorMessageSB.Append(Environment.NewLine);
                            errorMessageSB.Append(Environment.NewLine);

                            errorMessageSB.Append("   1) The user id");
                            if (dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess)
                                errorMessageSB.Append(", password and database password"); 
                            else errorMessageSB.Append(" and password");
                            errorMessageSB.Append(" are correct (consult database administrator to see if user id and password");
                            if (dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess) errorMessageSB.Append("s");
                            errorMessageSB.Append(" are required).");
                            errorMessageSB.Append(Environment.NewLine);

                            errorMessageSB.Append("   2) The datase exists and the connection " +
                                " settings are correct.");

                            CustomMessageBox.Show(errorMessageSB.ToString(), "Database connection failed...",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Goes to the outer catch, which drops any pool entry for this key, passes
                        // the error on and closes the connection.
                        throw ex;
                    }
                    else
                    {
                        // Only the full overload called with false reaches the form; the short
                        // overload always passes true.
                        if (noPromptingForUserCredentialsIfConnFails)
                        {
                            throw ex;
                        }
                        else
                        {
                            ExceptionProcessor.MarkExceptionAsShown(ex);

                            //If opening an existing SPIROMETRY DB fails, let the user try another connection
                            spirolaDBConn = DBConnectionForm.OpenDBConnectionForm(
                                false, spirolaDBConn.DatabaseInfo.DbType,
                                spirolaDBConn.DatabaseInfo.DBConnectionOptions);
                            // The form's connection replaces the one that failed. Because
                            // connIsEOpen is set, its info is neither read nor pooled here, but
                            // the newer-software and validity checks below still run on it.
                            if (spirolaDBConn != null)
                            {
                                connIsEOpen = true;

                                // Checked for null because the event has no subscribers until
                                // someone attaches one.
                                if (SpirolaDBConnectionSettingsChangedEvent != null)
                                {
                                    SpirolaDBConnectionSettingsChangedEvent(
                                        spirolaDBConn.DatabaseInfo.DBConnectionOptions, expectedDatabaseType);
                                }

                            }
                            else throw ex;
                        }
                    }
                }

                #endregion Try opening the connection

                // Reached only for a record just made by CreateDBInfo, so every value set below
                // starts from Unknown, -1, -1.
                if (!connIsEOpen)
                {
                    #region create/update the values for the db info

                    #region get the type 

                    if (checkDatabaseValidity)
                    {
                        bool dbInfotableExists = false;
                        // Both "DatabaseInfo" and "tblDatabaseInfo" are accepted; the name without
                        // the prefix is tried first.
                        string dbInfoTableOldName = "DatabaseInfo";
                        string dbInfoTableName = dbInfoTableOldName;

                        DatabaseTableInfosList tableInfo =
                            HelperDBFunctions.GetListOfDatabaseObjectsInOleDB(spirolaDBConn,
                            true, false, dbInfoTableName, false);

                        DatabaseTableInfo dbTableInfo;
                        // A null or empty result leaves dbInfotableExists false, so the type stays
                        // Unknown.
                        if ((tableInfo != null) && (tableInfo.Count >= 1))
                        {
                            if (tableInfo.TryGetValue(dbInfoTableName, out dbTableInfo)) dbInfotableExists = true;
                            else
                            {
                                string dbInfoTableNewName = "tbl" + dbInfoTableName;
                                if (tableInfo.TryGetValue(dbInfoTableNewName, out dbTableInfo))
                                {
                                    dbInfoTableName = dbInfoTableNewName;
                                    dbInfotableExists = true;
                                }
                            }
                        }

                        if (dbInfotableExists)
                        {
                            // The table name is one of the two fixed strings above. TOP 1 returns
                            // at most one row; the next check needs exactly one.
                            DataTable dt = HelperDBFunctions.GetDataTable(spirolaDBConn,
                                CommandType.Text, "SELECT TOP 1 * FROM " + dbInfoTableName);
                            if ((dt != null) && dt.Rows.Count == 1)
                            {
                                DataRow dataRow = dt.Rows[0];
                                long db_type = -1;
                                // If DB_TYPE_ID does not parse, type and version both stay unset.
                                // A parsed id that matches none of the five types below leaves
                                // DbType unchanged.
                                if (long.TryParse(dataRow["DB_TYPE_ID"].ToString(), out db_type))
                                {
                                    if(db_type == (long)DatabaseType.SpirolaAdminDB) spirolaDBConn.DatabaseInfo.DbType = 
                                         DatabaseType.SpirolaAdminDB;
                                    else if (db_type == (long)DatabaseType.IntervPlansDB) spirolaDBConn.DatabaseInfo.DbType =
                                        DatabaseType.IntervPlansDB;
                                    else if (db_type == (long)DatabaseType.QuistionnairesDB) spirolaDBConn.DatabaseInfo.DbType =
                                        DatabaseType.QuistionnairesDB;
                                    else if (db_type == (long)DatabaseType.TempDBForScannedQuestionnaires)
                                        spirolaDBConn.DatabaseInfo.DbType =
                                         DatabaseType.TempDBForScannedQuestionnaires;
                                    else if (db_type == (long)DatabaseType.IntervPlanQuestSessionDB) spirolaDBConn.DatabaseInfo.DbType =
                                        DatabaseType.IntervPlanQuestSessionDB;

                                    // Example: DB_VERSION_ID "12" with no DB_SUBVERSION column
                                    // gives Db_Version 12 and leaves Db_Subversion at -1.
                                    long db_version;
                                    if (long.TryParse(dataRow["DB_VERSION_ID"].ToString(), out db_version))
                                    {
                                        spirolaDBConn.DatabaseInfo.Db_Version = db_version;

                                        int db_subversion = -1;
                                        // Contains is checked first because older info tables may
                                        // lack the column, and indexing a missing column throws.
                                        if (dt.Columns.Contains("DB_SUBVERSION") &&
                                            int.TryParse(dataRow["DB_SUBVERSION"].ToString(), out db_subversion))
                                        {
                                            spirolaDBConn.DatabaseInfo.Db_Subversion = db_subversion;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion get the type 

                    #region DBMSQueryHandler

                    // Stays null for an ODBC driver that matches none of the names below, or when
                    // no driver info is available.
                    DBMSQueryHandler dbmsQueryHandler = null;

                    if (spirolaDBConn.DatabaseInfo.DBConnectionOptions.ConnectionType == 
                            DBConnectionOptions.Connection_Type.ODBC)
                    {
                        // Reads driver details from the open connection, so this must run after
                        // Open has succeeded.
                        spirolaDBConn.DatabaseInfo.DBConnectionOptions.
                            InitODBCDriverInfoOfCurrConnection(spirolaDBConn.Connection);


                        DBConnectionOptions.Odbc_Driver_Info odbcDriverInfo =
                            spirolaDBConn.DatabaseInfo.DBConnectionOptions.OdbcDriverInfo;

                        if (odbcDriverInfo != null)
                        {
                            // Lower-casing and padding with spaces make each test match whole
                            // words even at the ends. For example, "Microsoft Access Driver
                            // (*.mdb)" becomes " microsoft access driver (*.mdb) " and matches "
                            // microsoft access ". The first matching branch wins.
                            string driverName = odbcDriverInfo.DriverName.ToLower().Trim();
                            string extendedDriverName = string.Format(" {0} ", driverName);
                            if (extendedDriverName.Contains(" microsoft access "))
                            {
                                dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.MS_Access);
                            }
                            else if (extendedDriverName.Contains(" sql server "))
                            {
                                dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.MS_SQL_Server);
                            }
                            else if (extendedDriverName.Contains(" oracle "))
                            {
                                dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.ODBC_Oracle);
                            }
                            else if (extendedDriverName.Contains(" microsoft excel "))
                            {
                                dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.Excel);
                            }
                            else if (extendedDriverName.Contains(" microsoft text "))
                            {
                                dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.ODBC_Text);
                            }
                            else if (extendedDriverName.Contains(" sas "))
                            {
                                dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.ODBC_SAS);
                            }
                            else if (extendedDriverName.Contains(" intersystems "))
                            {
                                dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.ODBC_InterSystemsCache);
                            }
                        }
                    }
                    else if (spirolaDBConn.DatabaseInfo.DBConnectionOptions.ConnectionType == 
                            DBConnectionOptions.Connection_Type.MSAccess)
                    {
                        dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.MS_Access);
                    }
                    else if (spirolaDBConn.DatabaseInfo.DBConnectionOptions.ConnectionType == 
                            DBConnectionOptions.Connection_Type.SQLServer)
                    {
                        dbmsQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.MS_SQL_Server);
                    }

                    // Assigned even when null, replacing any handler the options already held.
                    spirolaDBConn.DatabaseInfo.DBConnectionOptions.DbmsQueryHandler = dbmsQueryHandler;

                    #endregion DBMSQueryHandler

                    // Stored under the caller's key. The record carries the type and version just
                    // read; CopyFrom may still update it after validation.
                    _poolOfQueriedDBInfos.Add(dbConnectionOptions.ConnStringWithoutUserId,
                        spirolaDBConn.DatabaseInfo);

                    #endregion create/update the values for the db info
                }

                #region check whether the DB was created with more recent softwrae version

                // Runs for pool hits and form connections as well, so every open checks again
                // whether the format is too new for this software.
                if (spirolaDBConn.DatabaseInfo.DbType == DatabaseType.SpirolaAdminDB ||
                     spirolaDBConn.DatabaseInfo.DbType == DatabaseType.IntervPlansDB ||
                     spirolaDBConn.DatabaseInfo.DbType == DatabaseType.QuistionnairesDB)
                {
                    if (DatabaseValidator.DatabaseIsCreatedWithMoreRecentSoftware(spirolaDBConn.DatabaseInfo))
                    {
                        StringBuilder errorMessageSB = new StringBuilder(5000);

                        errorMessageSB.Append("The datase ");
                        errorMessageSB.Append(spirolaDBConn.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription());
                        errorMessageSB.Append(" might have been upgraded to a newer format, not supported by '");
                        // The product text comes from the entry assembly's attributes, so it names
                        // the running program, not this library.
                        errorMessageSB.Append(HelperFunctions.GetAssemblyAttributeInfo(HelperFunctions.AssemblyInfoType.Product,
                            Assembly.GetEntryAssembly()));
                        errorMessageSB.Append("'!");
                        errorMessageSB.Append(Environment.NewLine);
                        errorMessageSB.Append("Please make sure that the most recent version of ");

                        string programFullName = HelperFunctions.GetAssemblyAttributeInfo(
                            HelperFunctions.AssemblyInfoType.ProductWithoutVersion,
                            Assembly.GetEntryAssembly());
                        // An empty product name falls back to the words "the software".
                        if (programFullName != string.Empty)
                        {
                            errorMessageSB.Append("'");
                            errorMessageSB.Append(programFullName);
                            errorMessageSB.Append("'");
                        }
                        else errorMessageSB.Append("the software");

                        errorMessageSB.Append(" is installed on the computer.");

                        // Shown even when suppressErrorMessages is true; the exception thrown next
                        // then carries no further message.
                        CustomMessageBox.Show(errorMessageSB.ToString(), "Not supported database format...",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ExceptionProcessor.ThrowNoErrorMessageException();
                    }
                }

                #endregion check whether the DB was created with more recent softwrae version
  
                #region Check database validity

                // OtherAdminDB is excluded here, so for it only the type and version are read.
                if (checkDatabaseValidity && expectedDatabaseType != DatabaseType.OtherAdminDB) 
                {
                    // The validator works on a separate copy, so the shared pooled record changes
                    // only when the database passes.
                    DB_Info validDBInfo = CreateDBInfo(dbConnectionOptions);
                    validDBInfo.CopyFrom(spirolaDBConn.DatabaseInfo);

                    bool dbIsValid = false;

                    dbIsValid = DatabaseValidator.CheckDBValidity(spirolaDBConn, expectedDatabaseType,
                        ref validDBInfo);

                    // Copies everything back into the shared record, including the copy's expiry
                    // time and options.
                    if (dbIsValid) spirolaDBConn.DatabaseInfo.CopyFrom(validDBInfo);
                    else
                    {
                        if (!suppressErrorMessages)
                        {
                            CustomMessageBox.Show(string.Format("Database {0} has wrong format!",
                                spirolaDBConn.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription()),
                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // Closed before throwing. The outer catch calls CloseConnection again,
                        // which skips connections that are already closed.
                        spirolaDBConn.Connection.Close();
                        ExceptionProcessor.ThrowNoErrorMessageException();
                    }
                }

                #endregion Check database validity                        

                return spirolaDBConn;
            }
            catch (Exception ex)
            {
                // Removing the entry makes the next open read and validate the database again
                // instead of trusting a failed record. On the form path the key comes from the
                // form's options.
                if ((spirolaDBConn != null) && (spirolaDBConn.DatabaseInfo != null) &&
                    _poolOfQueriedDBInfos.ContainsKey(spirolaDBConn.DatabaseInfo.DBConnectionOptions.
                    ConnStringWithoutUserId))
                {
                    _poolOfQueriedDBInfos.Remove(spirolaDBConn.DatabaseInfo.DBConnectionOptions.ConnStringWithoutUserId);
                }

                // rethrowException goes to the error handling; if that call throws, the
                // CloseConnection below is skipped.
                ExceptionProcessor.ProcessDBOperationError(spirolaDBConn, DatabaseOperationType.ConnectingToDB, ex,
                    rethrowException);

                // spirolaDBConn can be null here when the form was cancelled; CloseConnection
                // handles null.
                CloseConnection(spirolaDBConn);

                return null;
            }
        }

        #endregion Constructor

        #region Methods

        #region OpenSpirolaDBConnection

        #endregion OpenSpirolaDBConnection
      
        #region CloseConnection

        /// <summary>
        /// Does nothing for null or closed connections, and ignores any exception from Close so
        /// cleanup never adds a second error.
        /// </summary>
        public static void CloseConnection(SpirolaDBConnection spirolaDBConnection)
        {
            if ((spirolaDBConnection != null) && (spirolaDBConnection.Connection.State != ConnectionState.Closed))
            {
                try
                {
                    spirolaDBConnection.Connection.Close();
                }
                catch {}
            }
        }

        #endregion CloseConnection

        #endregion Methods

        #region Properties

        /// <summary>
        /// Shared by every connection; set by the constructor or by InitDatabaseValidator.
        /// </summary>
        public static DatabaseValidatorBase DatabaseValidator
        { get { return _databaseValidator; } }

        /// <summary>
        /// Set at construction from the suppressErrorMessages argument; changing it later has no
        /// effect on checks already made in OpenSpirolaDBConnection.
        /// </summary>
        public bool SuppressErrorMessages
        {
            get { return _suppressErrorMessages; }
            set { _suppressErrorMessages = value; }
        }

        public DbConnection Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Null unless the connection type was MSAccess; the same goes for the other two typed
        /// properties.
        /// </summary>
        public OleDbConnection MsAccess_Connection
        {
            get { return _msAccess_Connection; }
        }

        public SqlConnection SqlServer_Connection
        {
            get { return _sqlServer_Connection; }
        }

        public OdbcConnection Odbc_Connection
        {
            get { return _odbc_Connection; }
        }

        /// <summary>
        /// Replacing the record does not rebuild the connection, which keeps the connection string
        /// it was created with.
        /// </summary>
        public DB_Info DatabaseInfo
        {
            get { return _dbInfo; }
            set { _dbInfo = value; }
        }

        /// <summary>
        /// Set at construction; changing it does not re-run validation.
        /// </summary>
        public DatabaseType ExpectedDatabaseType 
        { 
            get { return _expectedDatabaseType; }
            set { _expectedDatabaseType = value; }
        }

        public bool DatabaseErrorIfAnyIsProcessed
        {
            get { return _databaseErrorIfAnyIsProcessed; }
            set { _databaseErrorIfAnyIsProcessed = value; } 
        }
    
        #endregion Properties

        #region PublicFunctions

        #endregion PublicFunctions

        #region PublicStaticFunctions

        /// <summary>
        /// Replaces the validator for all later connections and calls Init on it. A null argument
        /// first clears the field, then throws NullReferenceException, and the next constructor
        /// installs a default validator.
        /// </summary>
        public static void InitDatabaseValidator(DatabaseValidatorBase databaseValidator)
        {
            _databaseValidator = databaseValidator;
            databaseValidator.Init();
        }

        #endregion PublicStaticFunctions
    }
}
