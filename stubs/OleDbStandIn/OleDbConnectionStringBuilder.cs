// Stand-in for the MS Access (Jet) OLE DB provider: the connection string builder.
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// This stub lacks the real builder's Provider, DataSource and FileName properties.
    /// </summary>
    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OleDbConnectionStringBuilder()
        {
        }

        public OleDbConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public bool PersistSecurityInfo
        {
            get
            {
                object value;
                return TryGetValue("Persist Security Info", out value) && Convert.ToBoolean(value);
            }
            set { this["Persist Security Info"] = value; }
        }
    }
}
