// Stand-in for the MS Access (Jet) OLE DB provider, which Mono does not implement: the connection.
// The file named by the connection string's Data Source is an SQLite database file, opened
// through System.Data.Odbc and the SQLite3 ODBC driver.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.IO;
using System.Text;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        // The name under which unixodbc knows Debian's SQLite3 ODBC driver (libsqliteodbc).
        internal const string OdbcDriverName = "SQLite3";

        string _connectionString = string.Empty;
        internal readonly OdbcConnection OdbcConnection = new OdbcConnection();
        internal OleDbTransaction CurrentTransaction;

        static OleDbConnection()
        {
            OleDbFactory.Register();
        }

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value ?? string.Empty; }
        }

        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = _connectionString;
                object dataSource;
                return builder.TryGetValue("Data Source", out dataSource) ? dataSource.ToString() : string.Empty;
            }
        }

        public override string Database { get { return string.Empty; } }

        /// <summary>
        /// This gives the ODBC driver's version, not the version the Jet provider reports.
        /// </summary>
        public override string ServerVersion { get { return OdbcConnection.ServerVersion; } }

        public override ConnectionState State { get { return OdbcConnection.State; } }

        public override void Open()
        {
            string path = DataSource;
            if (Path.DirectorySeparatorChar == '/')
                path = path.Replace('\\', '/');
            // Jet opens existing files only; SQLite would create a missing one.
            if (path.Length == 0 || !File.Exists(path))
                throw new OleDbException(string.Format("Could not find file '{0}'.", DataSource), -1);

            OdbcConnection.ConnectionString = string.Format("Driver={0};Database={1};NoCreat=1;", OdbcDriverName, path);
            try
            {
                OdbcConnection.Open();
                using (OdbcCommand command = OdbcConnection.CreateCommand())
                {
                    // Jet keeps the relations between tables in force.
                    command.CommandText = "PRAGMA foreign_keys = ON";
                    command.ExecuteNonQuery();
                }
            }
            catch (OdbcException exc)
            {
                throw OleDbException.From(exc);
            }
        }

        public override void Close()
        {
            CurrentTransaction = null;
            OdbcConnection.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("An MS Access file holds one database.");
        }

        public new OleDbTransaction BeginTransaction()
        {
            return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return (OleDbTransaction)BeginDbTransaction(isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            try
            {
                // The isolation level is dropped in this stub, unlike OleDbConnection, which
                // passes it to the provider.
                CurrentTransaction = new OleDbTransaction(this, OdbcConnection.BeginTransaction());
                return CurrentTransaction;
            }
            catch (OdbcException exc)
            {
                throw OleDbException.From(exc);
            }
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                OdbcConnection.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The schema rows of the Tables, Indexes and Foreign_Keys kinds, with the columns their
        /// callers read. Restrictions follow the OLE DB order (catalog, schema, table name, type).
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema == OleDbSchemaGuid.Tables)
                return OleDbSchema.Tables(this, restrictions);
            if (schema == OleDbSchemaGuid.Indexes)
                return OleDbSchema.Indexes(this, restrictions);
            if (schema == OleDbSchemaGuid.Foreign_Keys)
                return OleDbSchema.ForeignKeys(this, restrictions);
            // This stub keeps only three schema kinds, unlike OleDbConnection, which serves many
            // more.
            throw new NotSupportedException(string.Format("Schema {0} is not kept by the MS Access stand-in.", schema));
        }

        /// <summary>Runs a statement of the stand-in's own on this connection and reads all its rows.</summary>
        internal List<object[]> ReadRows(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (OdbcCommand command = CreateOdbcCommand(sql, values))
            using (OdbcDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        internal void Execute(string sql, params object[] values)
        {
            using (OdbcCommand command = CreateOdbcCommand(sql, values))
                command.ExecuteNonQuery();
        }

        OdbcCommand CreateOdbcCommand(string sql, object[] values)
        {
            OdbcCommand command = OdbcConnection.CreateCommand();
            command.CommandText = sql;
            if (CurrentTransaction != null)
                command.Transaction = CurrentTransaction.OdbcTransaction;
            foreach (object value in values)
                command.Parameters.Add(new OdbcParameter { Value = value });
            return command;
        }
    }
}
