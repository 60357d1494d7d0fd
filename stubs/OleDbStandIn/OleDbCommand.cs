// Stand-in for the MS Access (Jet) OLE DB provider: a command. Its Access SQL is turned into
// SQLite SQL (AccessSql) and run through System.Data.Odbc; rows come back with Jet's .NET types.
using System.Data.Common;
using System.Data.Odbc;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand, ICloneable
    {
        string _commandText = string.Empty;
        OleDbConnection _connection;
        OleDbTransaction _transaction;
        readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText)
        {
            CommandText = commandText;
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            _connection = connection;
        }

        public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction)
            : this(commandText, connection)
        {
            _transaction = transaction;
        }

        public override string CommandText
        {
            get { return _commandText; }
            set { _commandText = value ?? string.Empty; }
        }

        /// <summary>
        /// This property defaults to 0 and is never passed to the ODBC command, unlike
        /// OleDbCommand, which defaults to 30 seconds and applies the timeout.
        /// </summary>
        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (OleDbConnection)value; }
        }

        public new OleDbParameterCollection Parameters { get { return _parameters; } }

        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        public new OleDbTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set { _transaction = (OleDbTransaction)value; }
        }

        /// <summary>
        /// Cancel does nothing in this stub, unlike OleDbCommand, which tries to cancel the running
        /// command.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// Prepare does nothing in this stub, unlike OleDbCommand, which prepares the command on
        /// the data source.
        /// </summary>
        public override void Prepare()
        {
        }

        public new OleDbParameter CreateParameter()
        {
            return new OleDbParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            if (_connection == null)
                throw new InvalidOperationException("ExecuteNonQuery: Connection property has not been initialized.");
            try
            {
                // Jet's ADD/DROP CONSTRAINT, which SQLite's ALTER TABLE lacks.
                if (AccessSql.TryAlterConstraint(_connection, _commandText))
                    return 0;
                using (OdbcCommand command = CreateOdbcCommand())
                    return command.ExecuteNonQuery();
            }
            catch (OdbcException exc)
            {
                throw OleDbException.From(exc);
            }
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public new OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            if (_connection == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            OdbcCommand command = CreateOdbcCommand();
            try
            {
                return new OleDbDataReader(command.ExecuteReader(behavior));
            }
            catch (OdbcException exc)
            {
                command.Dispose();
                throw OleDbException.From(exc);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        public object Clone()
        {
            // The clone copies only each parameter's name and value, unlike OleDbCommand.Clone,
            // which copies the parameters whole.
            OleDbCommand clone = new OleDbCommand(_commandText, _connection, _transaction);
            clone.CommandType = CommandType;
            foreach (OleDbParameter parameter in _parameters)
                clone.Parameters.Add(new OleDbParameter(parameter.ParameterName, parameter.Value));
            return clone;
        }

        OdbcCommand CreateOdbcCommand()
        {
            OdbcCommand command = _connection.OdbcConnection.CreateCommand();
            command.CommandText = CommandType == CommandType.TableDirect
                ? "SELECT * FROM [" + _commandText + "]"
                : AccessSql.ToSQLite(_commandText);
            // A command without a transaction of its own joins the connection's current one in
            // this stub, unlike OleDbCommand, which throws.
            OleDbTransaction transaction = _transaction ?? _connection.CurrentTransaction;
            if (transaction != null)
                command.Transaction = transaction.OdbcTransaction;
            foreach (OleDbParameter parameter in _parameters)
                command.Parameters.Add(new OdbcParameter { Value = AccessSql.ToOdbcValue(parameter.Value) });
            return command;
        }
    }
}
