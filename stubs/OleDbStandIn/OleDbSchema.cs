// Stand-in for the MS Access (Jet) OLE DB provider: the rows of GetOleDbSchemaTable, read from the
// SQLite file's schema (sqlite_master and the index and foreign key pragmas).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class OleDbSchema
    {
        /// <summary>
        /// Tables whose names start with sqlite_ are left out, so no system tables are listed,
        /// whereas Jet also lists its own as SYSTEM TABLE or ACCESS TABLE rows.
        /// </summary>
        const string UserTables = "SELECT name, type, sql FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite^_%' ESCAPE '^' ORDER BY name";

        internal static DataTable Tables(OleDbConnection connection, object[] restrictions)
        {
            // Only four columns are built; the provider's Tables rowset also has TABLE_GUID,
            // DESCRIPTION, TABLE_PROPID, DATE_CREATED and DATE_MODIFIED.
            DataTable table = NewTable("Tables", "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE");
            foreach (object[] row in connection.ReadRows(UserTables))
                table.Rows.Add(DBNull.Value, DBNull.Value, row[0], string.Compare((string)row[1], "view", true) == 0 ? "VIEW" : "TABLE");
            return Restrict(table, restrictions, "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE");
        }

        internal static DataTable Indexes(OleDbConnection connection, object[] restrictions)
        {
            // Only these eight columns are built, fewer than the provider's Indexes rowset, which
            // also has TABLE_CATALOG, TYPE, NULLS and COLLATION among others; CLUSTERED and
            // FILL_FACTOR are always false and 100 here.
            DataTable table = NewTable("Indexes", "TABLE_NAME", "INDEX_NAME", "PRIMARY_KEY", "UNIQUE", "CLUSTERED", "FILL_FACTOR", "ORDINAL_POSITION", "COLUMN_NAME");
            foreach (object[] tableRow in connection.ReadRows(UserTables))
            {
                if ((string)tableRow[1] != "table")
                    continue;
                string tableName = (string)tableRow[0];
                string prefix, suffix;
                Match primaryKey = null;
                foreach (string part in AccessSql.SplitDefinitions((string)tableRow[2], out prefix, out suffix))
                    if (AccessSql.PrimaryKeyClause.IsMatch(part))
                        primaryKey = AccessSql.PrimaryKeyClause.Match(part);
                string primaryKeyName = primaryKey != null ? AccessSql.Unquote(primaryKey.Groups[1].Value) : "PrimaryKey";
                bool primaryKeyListed = false;
                foreach (object[] row in connection.ReadRows(
                    "SELECT il.name, il.\"unique\", il.origin, ii.seqno, ii.name FROM pragma_index_list(?) il JOIN pragma_index_info(il.name) ii ORDER BY il.name, ii.seqno", tableName))
                {
                    bool isPrimaryKey = (string)row[2] == "pk";
                    primaryKeyListed |= isPrimaryKey;
                    table.Rows.Add(tableName, isPrimaryKey ? primaryKeyName : row[0], isPrimaryKey, Convert.ToInt32(row[1]) != 0, false, 100,
                        Convert.ToInt32(row[3]) + 1, row[4]);
                }
                if (!primaryKeyListed)
                {
                    // An INTEGER primary key is SQLite's row id and has no index of its own.
                    foreach (object[] row in connection.ReadRows("SELECT pk, name FROM pragma_table_info(?) WHERE pk > 0 ORDER BY pk", tableName))
                        table.Rows.Add(tableName, primaryKeyName, true, true, false, 100, Convert.ToInt32(row[0]), row[1]);
                }
            }
            return Restrict(table, restrictions, null, null, "INDEX_NAME", null, "TABLE_NAME");
        }

        internal static DataTable ForeignKeys(OleDbConnection connection, object[] restrictions)
        {
            DataTable table = NewTable("Foreign_Keys", "PK_TABLE_NAME", "PK_COLUMN_NAME", "FK_TABLE_NAME", "FK_COLUMN_NAME", "ORDINAL", "UPDATE_RULE", "DELETE_RULE", "FK_NAME");
            foreach (object[] tableRow in connection.ReadRows(UserTables))
            {
                if ((string)tableRow[1] != "table")
                    continue;
                string tableName = (string)tableRow[0];
                string prefix, suffix;
                List<Match> clauses = new List<Match>();
                foreach (string part in AccessSql.SplitDefinitions((string)tableRow[2], out prefix, out suffix))
                    if (AccessSql.ForeignKeyClause.IsMatch(part))
                        clauses.Add(AccessSql.ForeignKeyClause.Match(part));
                List<object[]> rows = connection.ReadRows(
                    "SELECT id, seq, \"table\", \"from\", \"to\", on_update, on_delete FROM pragma_foreign_key_list(?) ORDER BY id, seq", tableName);
                foreach (object[] row in rows)
                {
                    // The pragma keeps no constraint names: the name is the one of the clause in the
                    // table's definition with the same columns and referenced table.
                    string columns = string.Join(",", rows.FindAll(r => Convert.ToInt32(r[0]) == Convert.ToInt32(row[0])).ConvertAll(r => ((string)r[3]).ToLowerInvariant()).ToArray());
                    Match clause = clauses.Find(m => string.Compare(AccessSql.Unquote(m.Groups[2].Value), (string)row[2], true) == 0
                        && Regex.Replace(m.Groups["cols"].Value, @"[\s\[\]""]", "").ToLowerInvariant() == columns);
                    table.Rows.Add(row[2], row[4], tableName, row[3], Convert.ToInt32(row[1]) + 1, row[5], row[6],
                        clause != null ? AccessSql.Unquote(clause.Groups[1].Value) : string.Empty);
                }
            }
            return Restrict(table, restrictions, null, null, "PK_TABLE_NAME", null, null, "FK_TABLE_NAME");
        }

        static DataTable NewTable(string name, params string[] columns)
        {
            DataTable table = new DataTable(name);
            foreach (string column in columns)
                table.Columns.Add(column, column == "PRIMARY_KEY" || column == "UNIQUE" || column == "CLUSTERED" ? typeof(bool)
                    : column == "FILL_FACTOR" || column == "ORDINAL_POSITION" || column == "ORDINAL" ? typeof(int) : typeof(string));
            return table;
        }

        /// <summary>Keeps the rows that match each non-null restriction, in the OLE DB restriction order.</summary>
        static DataTable Restrict(DataTable table, object[] restrictions, params string[] restrictedColumns)
        {
            if (restrictions == null)
                return table;
            for (int i = 0; i < restrictions.Length && i < restrictedColumns.Length; i++)
            {
                if (restrictions[i] == null || restrictedColumns[i] == null)
                    continue;
                for (int r = table.Rows.Count - 1; r >= 0; r--)
                    if (string.Compare(table.Rows[r][restrictedColumns[i]].ToString(), restrictions[i].ToString(), true) != 0)
                        table.Rows.RemoveAt(r);
            }
            return table;
        }
    }
}
