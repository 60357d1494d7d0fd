/*
 * Holds the settings for one database connection of a fixed kind (an Access file through OLE DB,
 * SQL Server, or an ODBC DSN) and turns them into provider connection strings on demand. Instances
 * come from the static factory methods, which call the protected constructor and then set the
 * options that only apply to their kind. Any setter that changes a value marks the cached strings
 * dirty. The ConnectionString and ConnStringWithoutUserId getters rebuild both strings in
 * RefreshConnectionString, but only when that flag is set. A rebuild also clears OdbcDriverInfo,
 * so InitODBCDriverInfoOfCurrConnection has to run again after settings change and a string is
 * read.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Data.Odbc;
using Microsoft.Win32;

namespace SpirolaDataProviderBase.DB
{
    public class DBConnectionOptions : ICloneable
    {
        #region Public Enumerations

        /// <summary>
        /// None is never produced by the factory methods; GetFriendlyDescription and
        /// RefreshConnectionString throw for it through ThrowUnsupportedConnectionTypeException.
        /// </summary>
        public enum Connection_Type
        {
            None = -1, 
            [System.ComponentModel.Description("MS Access Database File")]
            MSAccess = 0, 
            [System.ComponentModel.Description("MS SQL Server Database")]
            SQLServer = 1, 
            [System.ComponentModel.Description("ODBC Data Source")]
            ODBC = 2, 
        }

        public enum NetworkProtocol
        {
            TCP_IP = 0, 
        }

        /// <summary>
        /// Chooses the registry hive that InitODBCDriverInfoOfCurrConnection searches: CurrentUser
        /// for UserDatasource, LocalMachine for SystemDatasource.
        /// </summary>
        public enum ODBC_DatasourceType
        {
            [System.ComponentModel.Description("User Datasource")]
            UserDatasource = 0, 
            [System.ComponentModel.Description("System Datasource")]
            SystemDatasource = 1, 
        }

        #endregion

        #region Odbc_Driver_Info class

        /// <summary>
        /// Details of the ODBC driver behind a DSN, filled by InitODBCDriverInfoOfCurrConnection
        /// from the registry and the connection. The setters ignore null, so a null argument leaves
        /// the field at its empty default, and TrimEnd(null) strips only trailing whitespace.
        /// </summary>
        public class Odbc_Driver_Info
        {
            public Odbc_Driver_Info(String driverFilePath, String driverName, String server, String database, string serverVersion)
            {
                DriverFilePath = driverFilePath;
                DriverName = driverName;
                Server = server;
                Database = database;
                ServerVersion = serverVersion;
            }

            public String DriverName
            {
                get { return (_driverName); }
                protected set 
                {
                    if (value == null)
                        return;
                    _driverName = value.TrimEnd(null);
                }
            }

            public String DriverFilePath
            {
                get { return (_driverFilePath); }
                protected set
                {
                    if (value == null)
                        return;
                    _driverFilePath = value.TrimEnd(null);
                }
            }

            public String Database
            {
                get { return (_database); }
                protected set
                {
                    if (value == null)
                        return;
                    _database = value.TrimEnd(null);
                }
            }

            public String Server
            {
                get { return (_server); }
                protected set
                {
                    if (value == null)
                        return;
                    _server = value.TrimEnd(null);
                }
            }

            public string ServerVersion
            {
                get { return (_serverVersion); }
                protected set
                {
                    if (value == null)
                        return;
                    _serverVersion = value.TrimEnd(null);
                }
            }

            protected String _driverName = String.Empty;
            protected String _driverFilePath = String.Empty;
            protected String _database = String.Empty;
            protected String _server = String.Empty;
            protected String _serverVersion = String.Empty;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Reading this may rebuild the string first; the result includes the credentials and, for
        /// Access, the database password when one is set.
        /// </summary>
        public string ConnectionString
        {
            get 
            {
                RefreshConnectionString();
                return (_connectionString); 
            }
        }

        /// <summary>
        /// Goes through the same rebuild as ConnectionString, but this value is captured before the
        /// user id, password, timeout, security and encryption settings are added, so it holds only
        /// the location part.
        /// </summary>
        public string ConnStringWithoutUserId
        {
            get 
            {
                RefreshConnectionString();
                return (_connStringWithoutUserId); 
            }
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Creates options for an Access file with no user credentials and no database password;
        /// all three are empty strings.
        /// </summary>
        public static DBConnectionOptions CreateMSAccessDBConnOptions(String dbFilePath)
        {
            return (CreateMSAccessDBConnOptions(String.Empty, String.Empty, dbFilePath, string.Empty));
        }

        /// <summary>
        /// DatabaseName is passed as null, which the setter stores as an empty string; a null
        /// accessDBPassword likewise becomes empty and so adds no database password key.
        /// </summary>
        public static DBConnectionOptions CreateMSAccessDBConnOptions(String userName, String password, String dbFilePath, String accessDBPassword)
        {
            DBConnectionOptions dBConnectionOptions = new DBConnectionOptions(Connection_Type.MSAccess, userName, password, dbFilePath, null);
            dBConnectionOptions.MSAccessDBPassword = accessDBPassword;

            return (dBConnectionOptions);
        }

        /// <summary>
        /// Access and ODBC need only DataSource; SQL Server also needs DatabaseName. The setters
        /// turn null and whitespace-only values into an empty string, so comparing with
        /// String.Empty covers all three cases.
        /// </summary>
        public bool HasRequiredParameters
        {
            get
            {
                if (DataSource == String.Empty)
                    return (false);
                else
                {
                    if (ConnectionType == Connection_Type.SQLServer)
                    {
                        if (DatabaseName == String.Empty)
                            return (false);
                    }
                }

                return (true);
            }
        }

        /// <summary>
        /// Both flags are set after the constructor because their setters accept changes only when
        /// ConnectionType is SQLServer; useSQLServerAuthentication false leads to integrated
        /// security in the built string.
        /// </summary>
        public static DBConnectionOptions CreateSQLServerDBConnOptions(String userName, String password, String sqlServerName, String sqlServerDatabaseName, 
                                                bool useSQLServerAuthentication, bool encryptSQLServerConnection)
        {
            DBConnectionOptions dBConnectionOptions = new DBConnectionOptions(Connection_Type.SQLServer, userName, password, sqlServerName, sqlServerDatabaseName);
            dBConnectionOptions.UseSQLServerAuthentication = useSQLServerAuthentication;
            dBConnectionOptions.EncryptSQLServerConnection = encryptSQLServerConnection;

            return (dBConnectionOptions);
        }

        /// <summary>
        /// OdbcDatasourceType is set after construction because its setter ignores values unless
        /// ConnectionType is ODBC; DatabaseName stays empty.
        /// </summary>
        public static DBConnectionOptions CreateOdbcDBConnOptions(String userName, String password, String odbcDataSourceName, 
                                                                    ODBC_DatasourceType odbcDatasourceType)
        {
            DBConnectionOptions dBConnectionOptions = new DBConnectionOptions(Connection_Type.ODBC, userName, password, odbcDataSourceName, null);
            dBConnectionOptions.OdbcDatasourceType = odbcDatasourceType;

            return (dBConnectionOptions);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Turns null into an empty string and trims both ends, then compares case-sensitively.
        /// Assigning " srv " over "srv" therefore leaves the cache clean, while "SRV" over "srv"
        /// marks it dirty.
        /// </summary>
        private void SetStrPropertyIfChanged(ref String propertyValue_Curr, String propertyValue_New)
        {
            propertyValue_New = ((propertyValue_New == null) ? (String.Empty) : (propertyValue_New.Trim()));
            if (String.Compare(propertyValue_Curr, propertyValue_New, false) != 0)
            {
                propertyValue_Curr = propertyValue_New;

                _connStringIsDirty = true;
            }
        }

        #endregion

        #region Public properties

        public Connection_Type ConnectionType
        {
            get { return (_connectionType); }
        }

        /// <summary>
        /// The field starts as an Unknown_DBMSQueryHandler and the setter replaces null with one,
        /// so this getter never returns null. The connection string does not depend on the handler,
        /// so changing it does not set the dirty flag.
        /// </summary>
        public DBMSQueryHandler DbmsQueryHandler
        {
            get { return (_dbmsQueryHandler); }
            set
            {
                if (value == null)
                    _dbmsQueryHandler = new Unknown_DBMSQueryHandler();
                else
                    _dbmsQueryHandler = value;
            }
        }

        /// <summary>
        /// Values are ignored when the options are not ODBC, so those objects keep the default
        /// UserDatasource.
        /// </summary>
        public ODBC_DatasourceType OdbcDatasourceType
        {
            get { return (_odbcDatasourceType); }
            set
            {
                if ((ConnectionType == Connection_Type.ODBC) && (OdbcDatasourceType != value))
                {
                    _odbcDatasourceType = value;
                    _connStringIsDirty = true;
                }
            }
        }

        public String UserName 
        { 
            get { return(_userName); }
            set 
            {
                SetStrPropertyIfChanged(ref _userName, value);
            }
        }

        /// <summary>
        /// Trimmed like the other string settings, so leading or trailing spaces in a password are
        /// not kept.
        /// </summary>
        public String Password 
        { 
            get { return(_password); }
            set 
            {
                SetStrPropertyIfChanged(ref _password, value);
            }
        }

        /// <summary>
        /// Used only for Access, where a non-empty value adds the Jet database password key.
        /// </summary>
        public String MSAccessDBPassword
        {
            get { return (_msAccessDBPassword); }
            set
            {
                SetStrPropertyIfChanged(ref _msAccessDBPassword, value);
            }
        }

        /// <summary>
        /// Holds the file path for Access, the server name for SQL Server and the DSN for ODBC.
        /// </summary>
        public String DataSource 
        { 
            get { return(_dataSource); }
            set 
            {
                SetStrPropertyIfChanged(ref _dataSource, value);
            }
        }

        public NetworkProtocol SqlConnNetworkProtocol
        {
            get { return (_sqlConnNetworkProtocol); }
            set
            {
                if (value != _sqlConnNetworkProtocol)
                {
                    _sqlConnNetworkProtocol = value;
                    _connStringIsDirty = true;
                }
            }
        }

        public String DatabaseName 
        { 
            get { return(_databaseName); }
            set 
            {
                SetStrPropertyIfChanged(ref _databaseName, value);
            }
        }

        /// <summary>
        /// Ignored unless ConnectionType is SQLServer; false results in IntegratedSecurity=true in
        /// the built string.
        /// </summary>
        public bool UseSQLServerAuthentication
        {
            get { return (_useSQLServerAuthentication); }
            set 
            {
                if ((ConnectionType == Connection_Type.SQLServer) && (UseSQLServerAuthentication != value))
                {
                    _useSQLServerAuthentication = value;
                    _connStringIsDirty = true;
                }
            }
        }

        public bool EncryptSQLServerConnection
        {
            get { return (_encryptSQLServerConnection); }
            set
            {
                if ((ConnectionType == Connection_Type.SQLServer) && (EncryptSQLServerConnection != value))
                {
                    _encryptSQLServerConnection = value;
                    _connStringIsDirty = true;
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Throws for None instead of returning, so a handled kind always gets a text. For example,
        /// SQL Server with DataSource "srv1" and DatabaseName "Lab" yields [MS SQL Server
        /// Name:srv1, Database Name:Lab].
        /// </summary>
        public String GetFriendlyDescription()
        {
            String desc = null;
            if (ConnectionType == Connection_Type.MSAccess)
                desc = String.Format("'{0}'", DataSource);
            else if (ConnectionType == Connection_Type.SQLServer)
                desc = String.Format("[MS SQL Server Name:{0}, Database Name:{1}]", DataSource, DatabaseName);
            else if (ConnectionType == Connection_Type.ODBC)
                desc = String.Format("[ODBC Data Source Name:{0}]", DataSource);
            else
                ThrowUnsupportedConnectionTypeException(ConnectionType);

            return (desc);
        }

        /// <summary>
        /// Builds both cached strings in one pass, using the builder that matches ConnectionType.
        /// The unsupported branch throws, so connectionStringBuilder is never null after the first
        /// if-chain.
        /// </summary>
        protected void RefreshConnectionString()
        {
            if (!_connStringIsDirty)
                return;

            // Driver details describe the connection the old string opened, so they are dropped
            // whenever the string is rebuilt.
            _odbcDriverInfo = null;

            DbConnectionStringBuilder connectionStringBuilder = null;
            OleDbConnectionStringBuilder oleDbConnectionStringBuilder = null;
            SqlConnectionStringBuilder sqlConnectionStringBuilder = null;
            OdbcConnectionStringBuilder odbcConnectionStringBuilder = null;
            if (ConnectionType == Connection_Type.MSAccess)
            {
                oleDbConnectionStringBuilder = new OleDbConnectionStringBuilder();
                connectionStringBuilder = oleDbConnectionStringBuilder;

                oleDbConnectionStringBuilder.Add("Provider", "Microsoft.Jet.OLEDB.4.0");
                oleDbConnectionStringBuilder.Add("Data Source", DataSource);
                oleDbConnectionStringBuilder.Add("OLE DB Services", "-4");
                oleDbConnectionStringBuilder.PersistSecurityInfo = true;
            }
            else if (ConnectionType == Connection_Type.SQLServer)
            {
                sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
                connectionStringBuilder = sqlConnectionStringBuilder;

                sqlConnectionStringBuilder.AsynchronousProcessing = false;
                // The "tcp:" prefix makes the SQL Server client use TCP/IP; for example,
                // DataSource "srv1" becomes "tcp:srv1".
                sqlConnectionStringBuilder.DataSource = String.Format("tcp:{0}", DataSource);
                sqlConnectionStringBuilder.InitialCatalog = DatabaseName;
                sqlConnectionStringBuilder.PersistSecurityInfo = true;
            }
            else if (ConnectionType == Connection_Type.ODBC)
            {
                odbcConnectionStringBuilder = new OdbcConnectionStringBuilder();
                connectionStringBuilder = odbcConnectionStringBuilder;

                odbcConnectionStringBuilder.Dsn = DataSource;
            }
            else
                ThrowUnsupportedConnectionTypeException(ConnectionType);

            // The snapshot is taken here, before credentials and security options are added; the
            // same builder then carries on to produce the full string.
            _connStringWithoutUserId = connectionStringBuilder.ConnectionString;
            if (ConnectionType == Connection_Type.MSAccess)
            {
                oleDbConnectionStringBuilder.Add("User Id", UserName);
                oleDbConnectionStringBuilder.Add("Password", Password);
                // An empty value means the file has no database password, so the key is left out.
                if (MSAccessDBPassword != String.Empty)
                    oleDbConnectionStringBuilder.Add("Jet OLEDB:Database Password", MSAccessDBPassword);
            }
            else if (ConnectionType == Connection_Type.SQLServer)
            {
                sqlConnectionStringBuilder.UserID = UserName;
                sqlConnectionStringBuilder.Password = Password;
                // Connection attempts give up after 30 seconds.
                sqlConnectionStringBuilder.ConnectTimeout = 30;

                // UserID and Password are still written when integrated security is on.
                sqlConnectionStringBuilder.IntegratedSecurity = !UseSQLServerAuthentication;
                sqlConnectionStringBuilder.Encrypt = EncryptSQLServerConnection;
            }
            else if (ConnectionType == Connection_Type.ODBC)
            {
                // OdbcConnectionStringBuilder has typed properties only for Driver and Dsn, so the
                // ODBC keys Uid and Pwd are added through the generic Add.
                connectionStringBuilder.Add("Uid", UserName);
                connectionStringBuilder.Add("Pwd", Password);
            }

            _connectionString = connectionStringBuilder.ConnectionString;

            // Cleared last, so an exception during the build leaves the flag set and the next read
            // tries again.
            _connStringIsDirty = false;
        }

        /// <summary>
        /// Two options match when they are the same object, or when they have the same kind and a
        /// DataSource equal ignoring case. SQL Server also needs an equal DatabaseName ignoring
        /// case, and ODBC an equal datasource type. Credentials are not compared: SQL Server
        /// options for "SRV1"/"Lab" and "srv1"/"LAB" with different users still match.
        /// </summary>
        public static bool DBConnOptionsRelateToSameDB(DBConnectionOptions dbConnectionOptions1, DBConnectionOptions dbConnectionOptions2)
        {
            if ((dbConnectionOptions1 == null) || (dbConnectionOptions2 == null))
                return (false);
            else if (dbConnectionOptions1 == dbConnectionOptions2)
                return (true);
            else if ((dbConnectionOptions1.ConnectionType == dbConnectionOptions2.ConnectionType) &&
                     (String.Compare(dbConnectionOptions1.DataSource, dbConnectionOptions2.DataSource, true) == 0))
            {
                // For kinds other than SQL Server this test passes without comparing DatabaseName;
                // the nested test does the same for OdbcDatasourceType on kinds other than ODBC.
                if ((dbConnectionOptions1.ConnectionType != Connection_Type.SQLServer) ||
                    (String.Compare(dbConnectionOptions1.DatabaseName, dbConnectionOptions2.DatabaseName, true) == 0))
                {
                    if ((dbConnectionOptions1.ConnectionType != Connection_Type.ODBC) || 
                        (dbConnectionOptions1.OdbcDatasourceType == dbConnectionOptions2.OdbcDatasourceType))
                    return (true);
                }
            }

            return (false);
        }

        public Odbc_Driver_Info OdbcDriverInfo
        {
            get { return (_odbcDriverInfo); }
            set { _odbcDriverInfo = value; }
        }

        /// <summary>
        /// Does nothing unless these are ODBC options and the connection is an OdbcConnection. It
        /// reads Software\ODBC\ODBC.INI in the chosen hive. The value named by the DSN under "ODBC
        /// Data Sources" gives the driver name, and the subkey named by the DSN gives Driver,
        /// Server and Database. Any missing key returns early and leaves OdbcDriverInfo as it was.
        /// </summary>
        public void InitODBCDriverInfoOfCurrConnection(DbConnection dbConnection)
        {
            OdbcConnection odbcConnection = dbConnection as OdbcConnection;

            if ((odbcConnection == null) || (ConnectionType != Connection_Type.ODBC))
                return;

            String driverName = String.Empty;
            String driverFilePath = String.Empty;
            String database = String.Empty;
            String server = String.Empty;

            String baseKeyPath = @"Software\ODBC";
            RegistryKey baseKey = null;
            if (OdbcDatasourceType == ODBC_DatasourceType.SystemDatasource)
                baseKey = Registry.LocalMachine.OpenSubKey(baseKeyPath);
            else if (OdbcDatasourceType == ODBC_DatasourceType.UserDatasource)
                baseKey = Registry.CurrentUser.OpenSubKey(baseKeyPath);
            else
                return;

            if (baseKey == null)
                return;

            RegistryKey softKey = baseKey.OpenSubKey("ODBC.INI");
            if (softKey == null)
                return;

            RegistryKey sourcesKey = softKey.OpenSubKey("ODBC Data Sources");
            if (sourcesKey == null)
                return;

            // A DSN not listed under "ODBC Data Sources" yields an empty driver name, which stops
            // driver info from being created at the end.
            driverName = sourcesKey.GetValue(DataSource, String.Empty).ToString().TrimEnd();

            RegistryKey theKey = softKey.OpenSubKey(DataSource);
            if (theKey != null)
            {
                driverFilePath = theKey.GetValue("Driver", String.Empty).ToString().TrimEnd();
                server = theKey.GetValue("Server", String.Empty).ToString().TrimEnd();
                database = theKey.GetValue("Database", String.Empty).ToString().TrimEnd();
            }

            // Server and database values missing from the registry fall back to what the
            // connection itself reports.
            if (server == String.Empty)
                server = odbcConnection.DataSource;
            if (database == String.Empty)
                database = odbcConnection.Database;

            if (driverName != String.Empty)
                OdbcDriverInfo = new Odbc_Driver_Info(driverFilePath, driverName, server, database, odbcConnection.ServerVersion);
        }

        #endregion

        #region ICloneable interface

        /// <summary>
        /// The constructor fixes ConnectionType, which CopyFrom cannot change; CopyFrom then fills
        /// in the rest. The setters guarded by type accept the SQL Server and ODBC settings because
        /// both objects share that type. OdbcDriverInfo and the cached strings are not copied, so
        /// the clone starts dirty and rebuilds on its first read.
        /// </summary>
        object ICloneable.Clone()
        {
            DBConnectionOptions dbConnectionOptions = new DBConnectionOptions(ConnectionType, UserName, Password, DataSource, DatabaseName);

            dbConnectionOptions.CopyFrom(this);

            return (dbConnectionOptions);
        }

        #endregion

        #region Protected constructor

        /// <summary>
        /// Protected, so instances come from the factory methods or from subclasses. Values go
        /// through the property setters, which trim them and turn null into empty.
        /// </summary>
        protected DBConnectionOptions(Connection_Type connectionType, String userName, String password, String dataSource, String sqlServerDatabaseName)
        {
            _connectionType = connectionType;

            UserName = userName;
            Password = password;
            DataSource = dataSource;
            DatabaseName = sqlServerDatabaseName;
        }

        #endregion

        #region Public virtual methods

        /// <summary>
        /// Copies every setting except ConnectionType and OdbcDriverInfo. When the source is of
        /// another kind, the setters guarded by ConnectionType keep this object's values; for
        /// example, copying SQL Server options into ODBC options leaves UseSQLServerAuthentication
        /// unchanged. A null argument throws NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(DBConnectionOptions dbConnectionOptions)
        {
            UserName = dbConnectionOptions.UserName;
            Password = dbConnectionOptions.Password;
            MSAccessDBPassword = dbConnectionOptions.MSAccessDBPassword;
            DataSource = dbConnectionOptions.DataSource;
            DatabaseName = dbConnectionOptions.DatabaseName;

            UseSQLServerAuthentication = dbConnectionOptions.UseSQLServerAuthentication;
            EncryptSQLServerConnection = dbConnectionOptions.EncryptSQLServerConnection;
            SqlConnNetworkProtocol = dbConnectionOptions.SqlConnNetworkProtocol;

            OdbcDatasourceType = dbConnectionOptions.OdbcDatasourceType;
            // Assigned to the field directly; the source getter never returns null, so this
            // object's handler stays non-null.
            _dbmsQueryHandler = dbConnectionOptions.DbmsQueryHandler;
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Always throws. The message names the enum type and the value, for example "Unhandled
        /// SpirolaDataProviderBase.DB.DBConnectionOptions+Connection_Type value:None!".
        /// </summary>
        public static void ThrowUnsupportedConnectionTypeException(Connection_Type connectionType)
        {
            String exceptionMsg;
            exceptionMsg = String.Format("Unhandled {0} value:{1}!", connectionType.GetType(), connectionType.ToString());

            throw (new Exception(exceptionMsg));
        }

        #endregion

        #region Private members

        private Connection_Type _connectionType;
        private DBMSQueryHandler _dbmsQueryHandler = new Unknown_DBMSQueryHandler();
        private String _userName = String.Empty;
        private String _password = String.Empty;
        private String _msAccessDBPassword = String.Empty;
        private String _dataSource = String.Empty;
        private String _databaseName = String.Empty;
        private bool _useSQLServerAuthentication = false;
        private bool _encryptSQLServerConnection = false;
        private NetworkProtocol _sqlConnNetworkProtocol = NetworkProtocol.TCP_IP;
        private ODBC_DatasourceType _odbcDatasourceType = ODBC_DatasourceType.UserDatasource;
        private Odbc_Driver_Info _odbcDriverInfo = null;
        private String _connectionString = String.Empty;
        private String _connStringWithoutUserId = String.Empty;
        /// <summary>
        /// Starts true so that the first read of either connection string builds it.
        /// </summary>
        private bool _connStringIsDirty = true;

        #endregion
    }
}
