/*
 * Helpers that run OLE DB queries into a DataSet, list a database's user tables, run write
 * statements in one transaction, compare two tables' columns, and format values as SQL literals.
 * Each connection-string overload opens its own connection, delegates to the overload taking a
 * connection, and closes the connection in a finally block through CloseConnection. Failures in
 * those overloads become null or false instead of exceptions. The overloads taking a connection
 * expect it to be open already and leave it open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace CYLADOR.Library
{
    internal class HelperDBFunctions
    {
        /// <summary>
        /// Close is skipped when the connection is already closed, and any exception from Close is
        /// swallowed so a caller's finally block cannot throw over the result it is returning.
        /// </summary>
        private static void CloseConnection(OleDbConnection dbConnection)
        {
            if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
            {
                try { dbConnection.Close(); }
                catch { }
            }
        }

        public static DataSet GetDataset(string connectionString,
            CommandType commandType, ICollection<string> sqlCommands)
        {
            OleDbConnection dbConnection = null;
            DataSet ret = null;
            try
            {
                dbConnection = new OleDbConnection(connectionString);
                dbConnection.Open();
                ret = GetDataset(dbConnection, commandType, sqlCommands);
            }
            catch (Exception)
            {
                // Any failure, whether opening the connection or running any one query, yields
                // null, so the caller never receives a partly filled DataSet.
                return null;
            }
            finally
            {
                CloseConnection(dbConnection);
            }
            return ret;
        }

        /// <summary>
        /// One command object is reused, and each query's rows go into their own table, named by
        /// position in enumeration order: two commands give Table_0 and Table_1. An empty
        /// collection returns an empty DataSet, and errors propagate to the caller.
        /// </summary>
        public static DataSet GetDataset(OleDbConnection dbConnection,
            CommandType commandType, ICollection<string> sqlCommands)
        {
            DataSet ret = null;
            ret = new DataSet();
            OleDbCommand sqlCommand = new OleDbCommand();
            sqlCommand.Connection = dbConnection;
            sqlCommand.CommandType = commandType;
            int i = 0;
            foreach (string sqlCommand1 in sqlCommands)
            {
                sqlCommand.CommandText = sqlCommand1;
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(sqlCommand))
                { dataAdapter.Fill(ret, string.Format(@"Table_{0}", i)); }
                i++;
            }
            return ret;
        }

        public static DataTable GetListOfDatabaseTables(string connectionString)
        {
            OleDbConnection dbConnection = null;
            DataTable ret = null;
            try
            {
                dbConnection = new OleDbConnection(connectionString);
                dbConnection.Open();
                ret = GetListOfDatabaseTables(dbConnection);
            }
            catch (Exception ex)
            {
                // Unlike the other connection-string overloads, this one shows the error text to
                // the user before returning null.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                CloseConnection(dbConnection);
            }
            return ret;
        }

        public static DataTable GetListOfDatabaseTables(OleDbConnection dbConnection)
        {
            OleDbConnection conn = dbConnection;
            // The restriction array is catalog, schema, table name and table type. The nulls match
            // any value, and "TABLE" keeps only user tables, leaving out views and system tables.
            return conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                new object[] { null, null, null, @"TABLE" });
        }

        public static bool ExecSQLUpdateStatements(string connectionString,
            ICollection<string> sqlStatements)
        {
            OleDbConnection dbConnection = null;
            try
            {
                dbConnection = new OleDbConnection(connectionString);
                dbConnection.Open();
                return ExecSQLUpdateStatements(dbConnection, sqlStatements);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CloseConnection(dbConnection);
            }
        }

        /// <summary>
        /// All statements share one transaction on the given connection, so the result is true when
        /// every statement ran and was committed. On the first failing statement the work is rolled
        /// back and the result is false. A failure to begin the transaction also returns false, and
        /// an empty collection commits nothing and returns true.
        /// </summary>
        public static bool ExecSQLUpdateStatements(OleDbConnection dbConnection,
            ICollection<string> sqlStatements)
        {
            OleDbTransaction transaction = null;
            try { transaction = dbConnection.BeginTransaction(); }
            catch { return false; }

            try
            {
                OleDbCommand command = null;
                foreach (string sqlStatement in sqlStatements)
                {
                    command = new OleDbCommand();
                    command.Connection = dbConnection;
                    command.Transaction = transaction;
                    command.CommandText = sqlStatement;
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The counts must be equal, and each column of the first table must match some column of
        /// the second by case-insensitive name and identical DataType, in any position. For
        /// example, (ID Int32, Name String) against (name String, id Int32) gives true. A column of
        /// the second table may match more than one column of the first.
        /// </summary>
        public static bool DataTablesHaveSimilarColumns(DataTable dataTable1,
            DataTable dataTable2)
        {
            if (dataTable1.Columns.Count != dataTable2.Columns.Count)
            {
                return false;
            }
            int count = dataTable1.Columns.Count;
            for (int i = 0; i < count; i++)
            {
                DataColumn column = dataTable1.Columns[i];
                DataColumn foundColumn = null;
                foreach (DataColumn column2 in dataTable2.Columns)
                {
                    if ((String.Compare(column.ColumnName, column2.ColumnName, true) == 0) &&
                        (column.DataType == column2.DataType))
                    {
                        foundColumn = column2;
                        break;
                    }
                }
                if (foundColumn == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Generates a literal DB value to be used in database queries.
        /// A missing value becomes the null literal.
        /// </summary>
        /// <param name="nullableIntValue">Optional integer to be encoded for DB.</param>
        public static string ToDBValue(int? nullableIntValue)
        {
            if (nullableIntValue != null && nullableIntValue.HasValue)
            {
                // A present value becomes its digits with no quotes: 42 gives 42, and a missing
                // value gives the unquoted word null.
                return nullableIntValue.Value.ToString();
            }
            return @"null";
        }

        /// <summary>
        /// Generates a literal DB value to be used in database queries.
        /// Texts are enclosed in their delimeters, and every instance of
        /// the delimeter in the text itself is replaced with a pair of them.
        /// </summary>
        /// <param name="text">Text to be encoded for DB.</param>
        public static string ToDBValue(string text)
        {
            if (text != null)
            {
                // Doubling the quote keeps the text a single literal: O'Brien becomes 'O''Brien'.
                return string.Format(@"'{0}'", text.Replace(@"'", @"''"));
            }
            return @"NULL"; // literal value that means empty/null for database.
        }

        public static string ToDBValue(DateTime date, bool useShortDateFormat)
        {
            // The text is a fixed month-first date wrapped in '#' delimiters; the non-short form
            // adds the time of day.
            return string.Format(@"#{0}#", date.ToString(useShortDateFormat ? "MM/dd/yyyy" : "MM/dd/yyyy HH:mm:ss",
                System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
