// Stand-in for the MS Access (Jet) OLE DB provider: the exception and its list of errors, made from
// the stand-in's own checks or from the SQLite ODBC driver's errors.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;

namespace System.Data.OleDb
{
    [Serializable]
    public sealed class OleDbException : DbException
    {
        readonly OleDbErrorCollection _errors = new OleDbErrorCollection();

        internal OleDbException(string message, int nativeError)
            : base(message)
        {
            // Each error raised by this stub's own checks gets this same fixed source and SQL
            // state "3044", whatever nativeError is; the framework's provider reports the state
            // the engine gives for each error.
            _errors.Items.Add(new OleDbError(message, nativeError, "Microsoft JET Database Engine", "3044"));
            Source = "Microsoft JET Database Engine";
        }

        OleDbException(OdbcException exc)
            : base(exc.Message, exc)
        {
            // The codes and states copied here are those of the SQLite ODBC driver, not Jet's
            // native error numbers.
            foreach (OdbcError error in exc.Errors)
                _errors.Items.Add(new OleDbError(error.Message, error.NativeError, error.Source, error.SQLState));
            Source = exc.Source;
        }

        internal static OleDbException From(OdbcException exc)
        {
            return new OleDbException(exc);
        }

        public OleDbErrorCollection Errors { get { return _errors; } }
    }

    [Serializable]
    public sealed class OleDbError
    {
        internal OleDbError(string message, int nativeError, string source, string sqlState)
        {
            Message = message;
            NativeError = nativeError;
            Source = source;
            SQLState = sqlState;
        }

        public string Message { get; private set; }
        public int NativeError { get; private set; }
        public string Source { get; private set; }
        public string SQLState { get; private set; }

        public override string ToString()
        {
            return Message;
        }
    }

    [Serializable]
    public sealed class OleDbErrorCollection : ICollection
    {
        internal readonly List<OleDbError> Items = new List<OleDbError>();

        public int Count { get { return Items.Count; } }
        public OleDbError this[int index] { get { return Items[index]; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        public void CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}
