// Stand-in for the MS Access (Jet) OLE DB provider: its provider factory. DbProviderFactories lists
// the framework's own System.Data.OleDb factory ahead of any config file entry (one with the same
// invariant name is dropped), so the stand-in puts its factory in that entry's place itself, when
// its first connection is made.
using System.Data.Common;
using System.Reflection;

namespace System.Data.OleDb
{
    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();

        public override DbCommand CreateCommand() { return new OleDbCommand(); }
        public override DbConnection CreateConnection() { return new OleDbConnection(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new OleDbConnectionStringBuilder(); }
        public override DbDataAdapter CreateDataAdapter() { return new OleDbDataAdapter(); }
        public override DbParameter CreateParameter() { return new OleDbParameter(); }

        /// <summary>Points the System.Data.OleDb row of the factories table (kept in Mono's System.Data) at this factory.</summary>
        internal static void Register()
        {
            DbProviderFactories.GetFactoryClasses();
            FieldInfo providerTableField = typeof(DbProviderFactories).GetField("_providerTable", BindingFlags.NonPublic | BindingFlags.Static);
            DataTable providerTable = providerTableField == null ? null : providerTableField.GetValue(null) as DataTable;
            if (providerTable == null)
                return;
            DataColumn typeColumn = providerTable.Columns["AssemblyQualifiedName"];
            typeColumn.ReadOnly = false;
            foreach (DataRow row in providerTable.Rows)
                if ((string)row["InvariantName"] == "System.Data.OleDb")
                    row[typeColumn] = typeof(OleDbFactory).AssemblyQualifiedName;
            typeColumn.ReadOnly = true;
        }
    }
}
