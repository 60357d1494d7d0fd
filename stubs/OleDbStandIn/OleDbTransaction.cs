// Stand-in for the MS Access (Jet) OLE DB provider: a transaction of the SQLite ODBC connection.
using System.Data.Common;
using System.Data.Odbc;

namespace System.Data.OleDb
{
    /// <summary>
    /// Disposing without Commit does not roll back here, since no Dispose is overridden; the
    /// framework's OleDbTransaction rolls back on Dispose.
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        readonly OleDbConnection _connection;
        internal readonly OdbcTransaction OdbcTransaction;

        internal OleDbTransaction(OleDbConnection connection, OdbcTransaction odbcTransaction)
        {
            _connection = connection;
            OdbcTransaction = odbcTransaction;
        }

        public new OleDbConnection Connection { get { return _connection; } }
        protected override DbConnection DbConnection { get { return _connection; } }
        public override IsolationLevel IsolationLevel { get { return OdbcTransaction.IsolationLevel; } }

        public override void Commit()
        {
            try
            {
                OdbcTransaction.Commit();
            }
            catch (OdbcException exc)
            {
                throw OleDbException.From(exc);
            }
            _connection.CurrentTransaction = null;
        }

        public override void Rollback()
        {
            try
            {
                OdbcTransaction.Rollback();
            }
            catch (OdbcException exc)
            {
                throw OleDbException.From(exc);
            }
            _connection.CurrentTransaction = null;
        }
    }
}
