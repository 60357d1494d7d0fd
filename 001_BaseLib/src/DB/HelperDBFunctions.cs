/*
 * Builds and runs SQL text against a wrapped database connection to inspect, create, alter, fill
 * and drop tables, columns, indexes and foreign keys, mostly through the OLE DB schema tables of
 * the connection's MsAccess_Connection. Many public methods come in two forms. One takes
 * DBConnectionOptions, opens a connection, delegates to the form that takes an open
 * NorvovikDBConnection, reports any exception through ExceptionProcessor and closes the connection
 * in finally. Every data-changing statement ends in ExecSQLUpdateStatements, which wraps batches
 * of more than one statement in a transaction. Values become SQL literal text through ToDBValue,
 * and a DataSet's schema drives CreateDBObjectsInDBIfNeeded, which creates tables in one pass and
 * foreign keys in a second.
 */
#region Using directives ************************************************************************

using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Windows.Forms;

using SpirolaDataProviderBase.DB;
using CYLADOR.Library;
using NorvovikDBConnection = Base_Lib.DB.SpirolaDBConnection;
using System.Data.Common;
using System.IO.IsolatedStorage;
using System.Collections;
using System.Globalization;

using Base_Lib.ExceptionHandling;



#endregion Using directives


namespace Base_Lib.DB
{
    /// <summary>
    /// Holds no fields, so all state comes from the arguments of each call, apart from ToDBValue
    /// and its date parsing, which read Settings.Settings.CurrSettings; callers own connection
    /// lifetime except in the DBConnectionOptions overloads.
    /// </summary>
    public class HelperDBFunctions
    {
        /// <summary>
        /// Chooses whether CreateDBObjectsInDBIfNeeded copies a DataTable's rows into the database
        /// table; the choice is consulted only when the DataTable actually has rows.
        /// </summary>
        public enum InsertRecordsOptions
        {
            /// <summary>
            /// Rows are never written, whether or not the table had to be created.
            /// </summary>
            NoInsertingOfRecords = 0,
            /// <summary>
            /// Rows are written only into a table that this same call created; an existing table is
            /// left untouched. This is what the shorter CreateDBObjectsInDBIfNeeded overload
            /// passes.
            /// </summary>
            InsertRecordsOnlyIfTableWasCreated = 1,
            /// <summary>
            /// For a table that already existed, all its rows are deleted first and then the
            /// DataTable rows are inserted; a newly created table is simply filled.
            /// </summary>
            InsertRecordsWithDeletingCurrRecords = 2,
            /// <summary>
            /// Rows are inserted into new and existing tables alike without deleting anything
            /// first; each row becomes one INSERT statement.
            /// </summary>
            AppendRecordsToCurrRecords = 3
        }

        #region PrintTableInfo() ********************************************************************

        // PrintTableInfo() - diagnostic routine -------------------------

        // Prints the columns and, optionally, the rows of a table to the console.
        public static void PrintTableInfo(DataTable dataTable, bool printRows, bool printColTypes)
        {
            // Output shape, for columns Id (Int32) and Name (String) with printColTypes set: an
            // opening line, then "Id:0(Int32)| Name:1(String)| ", then one line per row with each
            // value tagged by its ordinal, such as "7:0|NULL:1|", then a closing line.
            System.Console.WriteLine("---<TABLE(" + dataTable.TableName + ")>---");
            foreach (DataColumn dataCol in dataTable.Columns)
            {
                System.Console.Write(dataCol.ColumnName + ":" + dataCol.Ordinal +
                  (printColTypes ? "(" + dataCol.DataType.Name + ")" : "") + "| ");
            }
            System.Console.Write(Environment.NewLine);

            String val;
            if (printRows)
                foreach (DataRow row in dataTable.Rows)
                {
                    foreach (DataColumn dataCol in dataTable.Columns)
                    {
                        // IsNull covers DBNull, so an empty cell prints as the word NULL, which
                        // keeps it apart from an empty string, printed as nothing before the
                        // colon.
                        val = row.IsNull(dataCol) ? "NULL" : row[dataCol].ToString();
                        System.Console.Write(val + ":" + dataCol.Ordinal + "|");
                    }
                    System.Console.Write(Environment.NewLine);
                }
            System.Console.WriteLine("---</TABLE(" + dataTable.TableName + ")>---");
        }
        #endregion PrintTableInfo()

        /// <summary>
        /// Compares two tables by column set rather than column order: both column lists are sorted
        /// by name and walked in step, requiring equal names ignoring case, equal AllowDBNull and
        /// equal DataType. For example columns (B, A) and (A, B) match, while the same names with
        /// one AllowDBNull differing do not. MaxLength, defaults and table names are not compared.
        /// Primary keys must agree in being null or not, in length and in their sorted column
        /// names, so key column order does not matter.
        /// </summary>
        public static bool DataTablesHaveSimilarSchemas(DataTable dataTable1, DataTable dataTable2)
        {
            // A count mismatch returns at once, which also lets the later loops index both tables
            // and both sorted lists with the same k.
            if (dataTable1.Columns.Count != dataTable2.Columns.Count)
            {
                return false;
            }
            int columnsCount = dataTable1.Columns.Count;
            // The lists are keyed by ColumnName, and their Values are read back by index in key
            // order, which is what lines up same-named columns of the two tables.
            SortedList <string, DataColumn> table1Columns = new SortedList<string, DataColumn>(columnsCount);
            SortedList <string, DataColumn> table2Columns = new SortedList<string, DataColumn>(columnsCount);

            DataColumn col;
            int k;

            for (k = 0; k < columnsCount; k++)
            {
                col = dataTable1.Columns[k];
                table1Columns.Add(col.ColumnName, col);
                col = dataTable2.Columns[k];
                table2Columns.Add(col.ColumnName, col);
            }

            DataColumn table1Column, table2Column;
            for (k = 0; k < columnsCount; k++)
            {
                table1Column = table1Columns.Values[k];
                table2Column = table2Columns.Values[k];

                if (string.Compare(table1Column.ColumnName, table2Column.ColumnName, true) != 0
                    || table1Column.AllowDBNull != table2Column.AllowDBNull
                    || table1Column.DataType != table2Column.DataType)
                {
                    return false;
                }
            }
            DataColumn[] table1PrimaryKey = dataTable1.PrimaryKey;
            DataColumn[] table2PrimaryKey = dataTable2.PrimaryKey;
            // One table having a key array while the other has none means the schemas differ.
            if ((table1PrimaryKey == null) != (table2PrimaryKey == null))
            {
                return false;
            }
            if (table1PrimaryKey != null)
            {
                if (table1PrimaryKey.Length != table2PrimaryKey.Length)
                {
                    return false;
                }
                // The sorted lists are reused for key columns only, so this second round compares
                // key names; AllowDBNull and DataType were already checked above.
                table1Columns.Clear();
                table2Columns.Clear();
                for (k = 0; k < table1PrimaryKey.Length; k++)
                {
                    col = table1PrimaryKey[k];
                    table1Columns.Add(col.ColumnName, col);

                    col = table2PrimaryKey[k];
                    table2Columns.Add(col.ColumnName, col);
                }
                for (k = 0; k < table1PrimaryKey.Length; k++)
                {
                    if (string.Compare(table1Columns.Keys[k], table2Columns.Keys[k], true) != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Convenience overload: wraps a plain table name as a Table-type DatabaseTableInfo with a
        /// null third argument, so the name used for lookup and in SQL is whatever FullTableName
        /// builds from it.
        /// </summary>
        public static void RemoveOrRenameColumnsInTable(NorvovikDBConnection norvovikDBConnection, 
          string tableName, IList<string> columnNames_Curr, IList<string> columnNames_New)
        {
          DatabaseTableInfo dbTableInfo = new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, tableName, null);
          RemoveOrRenameColumnsInTable(norvovikDBConnection, dbTableInfo, columnNames_Curr, columnNames_New);
        }

        /// <summary>
        /// Drops or renames existing columns of one table. Current columns come from
        /// GetTablesSchemas, which fills a fresh DataSet with a table named after FullTableName;
        /// that name is used both to find it and in the ALTER TABLE text. When columnNames_New is
        /// null every listed column is dropped; otherwise columnNames_Curr[k] is renamed to
        /// columnNames_New[k], so the two lists are paired by index and the new list must be at
        /// least as long. Names absent from the table are skipped without error.
        /// </summary>
        public static void RemoveOrRenameColumnsInTable(NorvovikDBConnection norvovikDBConnection,
          DatabaseTableInfo dbTableNameInfo, IList<string> columnNames_Curr, IList<string> columnNames_New)
        {
          string tableName = dbTableNameInfo.FullTableName;

          DataSet dataSet = new DataSet();
          GetTablesSchemas(norvovikDBConnection, new DatabaseTableInfo[] { dbTableNameInfo }, null, ref dataSet);
          DataTable mainTable = dataSet.Tables[tableName];
          // A missing table leaves nothing to change, so the method returns without running any
          // statement.
          if (mainTable == null)
          {
            return; // No main table with that name
          }
          StringBuilder strBuilder;
          List<string> stmntsToBeExecuted = new List<string>(30);
          string colName;

          for(int k = 0; k < columnNames_Curr.Count; k++)
          {
            colName = columnNames_Curr[k];
            // The DataColumnCollection indexer returns null for an unknown name, which is how
            // listed columns that do not exist are filtered out.
            if (mainTable.Columns[colName] != null)
            {
              // Column exists
              strBuilder = new StringBuilder(1000);
              strBuilder.Append("ALTER TABLE ");
              strBuilder.Append(tableName);
              if (columnNames_New == null)
              {
                // The column has to be deleted
                strBuilder.Append(" DROP COLUMN ");
                strBuilder.Append(colName);
              }
              else
              {
                // The column has to be renamed
                string newColName = columnNames_New[k];
                // Example: renaming Qty to Amount in table Items gives ALTER TABLE Items RENAME
                // COLUMN Qty TO Amount; names go in without brackets.
                strBuilder.Append(" RENAME COLUMN ");
                strBuilder.Append(colName);
                strBuilder.Append(" TO ");
                strBuilder.Append(newColName);
              }
              stmntsToBeExecuted.Add(strBuilder.ToString());
            }
          }
          // All collected statements run in one call, so two or more share one transaction and
          // apply together or not at all; an empty list runs nothing and still reports success.
          ExecSQLUpdateStatements(norvovikDBConnection, stmntsToBeExecuted);
        }

        /// <summary>
        /// Opening wrapper around the connection-based overload: returns true when that call
        /// finishes without throwing and false after handing the exception to ExceptionProcessor
        /// with the QueryingDB operation type. The connection opened here is closed in finally,
        /// also on failure.
        /// </summary>
        public static bool CreateDBObjectsInDBIfNeeded(DBConnectionOptions dbConnectionOptions, 
          NorvovikDBConnection.DatabaseType norvovikDatabaseType, DataSet dataSet, 
          bool checkIfObjectsExtstInDB, DatabaseObjectType objectTypesToCreate, 
          InsertRecordsOptions insertRecordsOptions)
        {
          NorvovikDBConnection dbConnection = null;
          try
          {
            dbConnection = NorvovikDBConnection.OpenSpirolaDBConnection(
              dbConnectionOptions, norvovikDatabaseType, true, false);

            CreateDBObjectsInDBIfNeeded(dbConnection, dataSet, checkIfObjectsExtstInDB, 
              objectTypesToCreate, insertRecordsOptions);

            return true;
          }
          catch (Exception exc)
          {
            ExceptionProcessor.ProcessDBOperationError(dbConnection,
                DatabaseOperationType.QueryingDB, exc, false);
            return false;
          }
          finally
          {
            NorvovikDBConnection.CloseConnection(dbConnection);
          }
        }

        /// <summary>
        /// Shorter overload that fixes insertRecordsOptions to InsertRecordsOnlyIfTableWasCreated,
        /// so DataSet rows go only into tables this call creates.
        /// </summary>
        public static void CreateDBObjectsInDBIfNeeded(NorvovikDBConnection norvovikDBConnection,
            DataSet dataSet, bool checkIfObjectsExtstInDB, DatabaseObjectType objectTypesToCreate)
        {
          CreateDBObjectsInDBIfNeeded(norvovikDBConnection, dataSet, checkIfObjectsExtstInDB,
            objectTypesToCreate, InsertRecordsOptions.InsertRecordsOnlyIfTableWasCreated);
        }

        /// <summary>
        /// Makes the database follow a DataSet. Pass 0 creates missing tables or adds missing
        /// columns and may insert rows; pass 1 adds foreign keys for the NorvovikDataRelation
        /// objects in each table's ParentRelations. Each pass covers the whole DataSet before the
        /// next starts, so all tables exist before any constraint refers to them. With
        /// checkIfObjectsExtstInDB false nothing is looked up, and every table and relation gets a
        /// CREATE TABLE or ADD CONSTRAINT statement. Lookups read OLE DB schema tables through
        /// MsAccess_Connection.
        /// </summary>
        public static void CreateDBObjectsInDBIfNeeded(NorvovikDBConnection norvovikDBConnection,
            DataSet dataSet, bool checkIfObjectsExtstInDB, DatabaseObjectType objectTypesToCreate,
            InsertRecordsOptions insertRecordsOptions)
        {
            DataTable existingTables = null;
            DataTable existingRelations = null;
            
            // For performance reasons, we do the stuff in two passes. The first pass creates tables, the second 
            // one creates mutual relations between the tables by defining foreign keys based on the earlier defined 
            // relations in data sets.
            //
            StringBuilder strBuilder;
            int start = 0;
            int final = 1;
            // Pass range from the flags: Table alone gives 0..0, ForeignKey alone 1..1, both 0..1,
            // and neither gives start 1 with final 0, so the loop body never runs.
            if ((objectTypesToCreate & DatabaseObjectType.Table) != DatabaseObjectType.Table)
            {
                start = 1; // Skip the first pass, create only foreign keys
            }
            if ((objectTypesToCreate & DatabaseObjectType.ForeignKey) != DatabaseObjectType.ForeignKey)
            {
                final = 0; // Skip second pass; we either create tables or that stuff has been done before
            }

            DataRow[] tableRows;

            List<string> statementsList = new List<string>(10);

            for (int i = start; i <= final; i++)
            {
                DatabaseObjectType objectTypeToCreate;
                if (i == 0)
                {
                    objectTypeToCreate = DatabaseObjectType.Table;
                    // The table list is read once per call, restricted to entries of type TABLE,
                    // and then searched by name for each DataTable; tables created later in this
                    // loop are not added to it.
                    if (checkIfObjectsExtstInDB)
                    {
                        existingTables = norvovikDBConnection.MsAccess_Connection.GetOleDbSchemaTable(
                            OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
                    }
                }
                else
                {
                    objectTypeToCreate = DatabaseObjectType.ForeignKey;
                    // The foreign-key schema is read once for the whole pass and reused for every
                    // relation checked below.
                    if (checkIfObjectsExtstInDB)
                    {
                        existingRelations = GetAllForeingKeysSchemaTable(norvovikDBConnection);
                    }
                }
                foreach (DataTable dataTable in dataSet.Tables)
                {
                    if (objectTypeToCreate == DatabaseObjectType.Table)
                    {
                        bool tableNotExists = true;

                        StringBuilder primaryKeyStr = null;
                        // Find table for "TABLE_NAME" == 'tableName'
                        if (checkIfObjectsExtstInDB)
                        {
                            // DataTable.Select filters the schema rows by TABLE_NAME; exactly one
                            // match counts as existing, and any other count leads to a CREATE
                            // TABLE.
                            tableRows = existingTables.Select(
                                    string.Format("TABLE_NAME='{0}'", dataTable.TableName));
                            if (tableRows != null && tableRows.Length == 1)
                            {
                                // OK - table exists, no need to generate a creation statement
                                tableNotExists = false;
                            }
                        }
                        statementsList.Clear();
                        if (tableNotExists)
                        {
                            strBuilder = new StringBuilder(5000);
                            #region Primary key
                            if (dataTable.PrimaryKey != null && dataTable.PrimaryKey.Length > 0)
                            {
                                // Secondary, we generate things as a statement for those tables
                                // that have to be newly created, thus do not exist in the Base_Lib.DB.
                                //
                                // We have to generate the command separatelly; unfortunately, MS Access 
                                // doesn't allow creating a primary key with more columns with statements
                                // like Name VARCHAR(50) PRIMARY KEY, OtherCol LONG PRIMARY KEY. We could
                                // only generate and issue a command 
                                // PRIMARY KEY(PrimColName1, PrimColName2, ... )
                                //
                                primaryKeyStr = new StringBuilder(1000);
                                // The key goes into a table-level constraint named after the table
                                // with a _PK suffix, appended after all columns. Example: table
                                // Orders with key (Id, Line) yields ", CONSTRAINT Orders_PK
                                // PRIMARY KEY(Id, Line)".
                                primaryKeyStr.Append(", CONSTRAINT ");
                                primaryKeyStr.Append(dataTable.TableName);
                                primaryKeyStr.Append("_PK PRIMARY KEY(");
                                DataColumn col;
                                for (int k = 0; k < dataTable.PrimaryKey.Length; k++)
                                {
                                    col = dataTable.PrimaryKey[k];
                                    if (k > 0)
                                    {
                                        primaryKeyStr.Append(", ");
                                    }
                                    primaryKeyStr.Append(col.ColumnName);
                                }
                                primaryKeyStr.Append(")");
                            }
                            #endregion
                            // First we generate the command
                            strBuilder.Append("CREATE TABLE [");
                            strBuilder.Append(dataTable.TableName);
                            strBuilder.Append("] (");
                            DataColumn dataCol;
                            // Each column becomes the fragment from
                            // GenerateColumnTypeInfoToTableCreateModifSQL. For Orders with Id
                            // (IntType, not null), Note (string, MaxLength 300, nullable) and key
                            // Id the statement reads CREATE TABLE [Orders] ( [Id] LONG  NOT NULL ,
                            // [Note] MEMO , CONSTRAINT Orders_PK PRIMARY KEY(Id)).
                            for (int k = 0; k < dataTable.Columns.Count; k++)
                            {
                                dataCol = dataTable.Columns[k];
                                if (k > 0)
                                {
                                    strBuilder.Append(", ");
                                }
                                strBuilder.Append(GenerateColumnTypeInfoToTableCreateModifSQL(
                                    dataCol.ColumnName, dataCol.DataType, dataCol.MaxLength, 
                                    dataCol.AllowDBNull));
                            }
                            if (primaryKeyStr != null)
                            {
                                strBuilder.Append(primaryKeyStr.ToString());
                            }
                            strBuilder.Append(")");
                            statementsList.Add(strBuilder.ToString());

                            // The list of generated tables can be reset; we have already 
                            // generated the statement, thus don't need it...
                            // 
                            ExecSQLUpdateStatements(norvovikDBConnection, statementsList);
                        }
                        else
                        {
                            //
                            //  TABLE EXISTS - we have to alter it if it's needed
                            //
                            
                            // Must not use GetSchemaTable - it throws exceptions if certain file is absolutelly empty.
                            DataTable tab = GetDataTable(norvovikDBConnection, CommandType.Text, 
                              string.Format("SELECT TOP 1 * FROM {0}", dataTable.TableName));
                            // For an existing table the actual columns are read from a SELECT TOP
                            // 1 * result, and each DataTable column missing there gets ALTER TABLE
                            // ... ADD with the same type fragment CREATE TABLE would use. Columns
                            // found only in the database, or found with another type or length,
                            // are left as they are.
                            for (int k = 0; k < dataTable.Columns.Count; k++)
                            {
                                DataColumn dataCol = dataTable.Columns[k];
                                if (tab.Columns[dataCol.ColumnName] == null)
                                {
                                    // Column doesn't exists
                                    strBuilder = new StringBuilder(5000);
                                    strBuilder.Append("ALTER TABLE ");
                                    strBuilder.Append(dataTable.TableName);
                                    strBuilder.Append(" ADD ");
                                    strBuilder.Append(GenerateColumnTypeInfoToTableCreateModifSQL(
                                        dataCol.ColumnName, dataCol.DataType, dataCol.MaxLength, dataCol.AllowDBNull));

                                    statementsList.Add(strBuilder.ToString());
                                }
                            }
                            // Statements run only when a column is missing; two or more ADDs share
                            // one transaction.
                            if (statementsList.Count > 0)
                            {
                                ExecSQLUpdateStatements(norvovikDBConnection, statementsList);
                            }
                        }

                        // Insert matrix, checked only when the DataTable has rows:
                        // NoInsertingOfRecords never writes; InsertRecordsOnlyIfTableWasCreated
                        // writes only into a table created just now; the other two options always
                        // write. Deletion happens only for an existing table under
                        // InsertRecordsWithDeletingCurrRecords, since a new table starts empty.
                        // Example: existing table, AppendRecordsToCurrRecords, three rows gives
                        // three INSERTs and no DELETE.
                        if (dataTable.Rows.Count > 0 && 
                          insertRecordsOptions != InsertRecordsOptions.NoInsertingOfRecords)
                        {
                          if (tableNotExists || insertRecordsOptions != 
                            InsertRecordsOptions.InsertRecordsOnlyIfTableWasCreated)
                          {
                            // Now we insert the data

                            // Table was just created - delete all records and insert them as new
                            // Otherwise, just append records only those with unique keys

                            bool deleteDBTableRecords = false;
                            if (!tableNotExists && insertRecordsOptions ==
                              InsertRecordsOptions.InsertRecordsWithDeletingCurrRecords)
                            {
                              deleteDBTableRecords = true;
                            }

                            // Rows are inserted under the DataTable's own name, so that name must
                            // equal the database table name.
                            SaveTableRecordsToDB(norvovikDBConnection, dataTable, dataTable.TableName, deleteDBTableRecords);
                          }
                        }
                    }
                    else
                    {
                        //
                        // CREATE FOREIGN KEY - relations
                        //
                        NorvovikDataRelation relation;
                        // ParentRelations holds the relations in which this table is the child, so
                        // each foreign key is emitted once, from the referencing table. Plain
                        // DataRelation objects are skipped; only NorvovikDataRelation instances,
                        // such as those built by CreateRelationInForeignKeyTable, become
                        // constraints.
                        foreach (DataRelation dataRelation in dataTable.ParentRelations)
                        {
                            relation = dataRelation as NorvovikDataRelation;
                            if (relation == null)
                            {
                                continue;
                            }
                            bool createRelation = true;

                            DataTable childTable = relation.ChildTable;
                            DataTable parentTable = relation.ParentTable;
                            
                            DataColumn[] childClmn = relation.ChildColumns;
                            DataColumn[] parentClmn = relation.ParentColumns;
                            // The existence check matches child and parent table names and only
                            // the first column pair of the relation; any matching schema row
                            // suppresses the ALTER TABLE, whatever the existing constraint is
                            // named.
                            if (checkIfObjectsExtstInDB)
                            {
                                List<ForeignKeyInfo> forKeysInfo = FindForeingKeys(existingRelations, 
                                  childTable.TableName, parentTable.TableName,
                                  childClmn[0].ColumnName, parentClmn[0].ColumnName);
                                if (forKeysInfo != null && forKeysInfo.Count > 0)
                                {
                                    createRelation = false;
                                }
                            }
                            if (createRelation)
                            {
                                strBuilder = new StringBuilder(1000);
                                StringBuilder parentColums = new StringBuilder(2000);
                                StringBuilder childColumns = new StringBuilder(2000);
                                // Child and parent columns are paired by position, giving column
                                // lists such as (CustId, Region) and (Id, Region) for a two-column
                                // key.
                                for (int cnt = 0; cnt < childClmn.Length; cnt++)
                                {
                                    if (cnt > 0)
                                    {
                                        parentColums.Append(", ");
                                        childColumns.Append(", ");
                                    }
                                    parentColums.Append(parentClmn[cnt].ColumnName);
                                    childColumns.Append(childClmn[cnt].ColumnName);
                                }
                                strBuilder.Append("ALTER TABLE [");
                                strBuilder.Append(childTable.TableName);
                                strBuilder.Append("] ");
                                
                                strBuilder.Append(" ADD CONSTRAINT [");
                                strBuilder.Append(relation.RelationName);
                                strBuilder.Append("] FOREIGN KEY (");
                                strBuilder.Append(childColumns.ToString());
                                strBuilder.Append(") REFERENCES ");
                                strBuilder.Append("["); 
                                strBuilder.Append(parentTable.TableName); 
                                strBuilder.Append("] (");
                                strBuilder.Append(parentColums.ToString());
                                strBuilder.Append(")");

                                // Rule mapping: an UpdateRule of None becomes on update no action
                                // and every other rule becomes cascade; a DeleteRule of None
                                // becomes no action, SetNull becomes set null and every other rule
                                // becomes cascade. Example: update Cascade and delete SetNull end
                                // the statement with " on update cascade on delete  set null ".
                                strBuilder.Append(" on update");
                                if (relation.UpdateRule == Rule.None)
                                {
                                    strBuilder.Append(" no action ");
                                }
                                else
                                {
                                    strBuilder.Append(" cascade ");
                                }

                                strBuilder.Append("on delete ");
                                if (relation.DeleteRule == Rule.None)
                                {
                                    strBuilder.Append(" no action ");
                                }
                                else if (relation.DeleteRule == Rule.SetNull)
                                {
                                    strBuilder.Append(" set null ");
                                }
                                else
                                {
                                    strBuilder.Append(" cascade ");
                                }

                                // Each constraint runs as its own single-statement call, outside
                                // any transaction, so constraints are applied one by one, each
                                // independently of the others.
                                statementsList.Clear();
                                statementsList.Add(strBuilder.ToString());
                                ExecSQLUpdateStatements(norvovikDBConnection, statementsList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one column definition for CREATE TABLE or ALTER TABLE ADD: the bracketed name, an
        /// Access type keyword chosen by comparing columnDataType with the NorvovikDataTypes
        /// members, and NOT NULL when allowsNull is false. Example: a string column with maxLen 50
        /// that disallows nulls yields " [Name] CHAR(50) NOT NULL ". A type matching none of the
        /// branches returns null.
        /// </summary>
        public static string GenerateColumnTypeInfoToTableCreateModifSQL(string columnName,
            Type columnDataType, int maxLen, bool allowsNull)
        {
            StringBuilder strBuilder = new StringBuilder(200);
            strBuilder.Append(" [");
            strBuilder.Append(columnName);
            strBuilder.Append("]");
            if (columnDataType == NorvovikDataTypes.StringType)
            {
                // Only lengths 1 to 250 map to fixed CHAR(n); zero, a negative length such as
                // DataColumn's default MaxLength of -1, or anything above 250 becomes MEMO.
                // Example: 250 gives CHAR(250), 251 gives MEMO.
                if (maxLen > 0 && maxLen <= 250)
                {
                    strBuilder.Append(" CHAR(");
                    strBuilder.Append(maxLen);
                    strBuilder.Append(")");
                }
                else
                {
                    strBuilder.Append(" MEMO ");
                }
            }
            else if (columnDataType == NorvovikDataTypes.DecimalType)
            {
                // Decimals are declared with precision 20 and scale 0, so this column type holds
                // no fractional digits.
                strBuilder.Append(" DECIMAL(20,0) ");
            }
            else if (columnDataType == NorvovikDataTypes.IntType)
            {
                strBuilder.Append(" LONG ");
            }
            else if (columnDataType == NorvovikDataTypes.ShortIntType)
            {
                strBuilder.Append(" SHORT ");
            }
            else if (columnDataType == NorvovikDataTypes.ByteType)
            {
                strBuilder.Append(" BYTE ");
            }
            else if (columnDataType == NorvovikDataTypes.DoubleType)
            {
                strBuilder.Append(" DOUBLE ");
            }
            else if (columnDataType == NorvovikDataTypes.FloatType)
            {
                strBuilder.Append(" SINGLE ");
            }
            else if (columnDataType == NorvovikDataTypes.DateType)
            {
                strBuilder.Append(" DATETIME ");
            }
            else if (columnDataType == NorvovikDataTypes.BooleanType)
            {
                strBuilder.Append(" BIT ");
            }
            else if (columnDataType == NorvovikDataTypes.OleObject)
            {
                strBuilder.Append("OLEOBJECT");
            }
            else
            {
                return null; // Unsupported type of Access field
            }
            // NOT NULL follows whichever type keyword was chosen; the null return above leaves
            // this step out.
            if (!allowsNull)
            {
                strBuilder.Append(" NOT NULL ");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Overload with Cascade for both the update and the delete rule.
        /// </summary>
        public static NorvovikDataRelation CreateRelationInForeignKeyTable(DataTable foreignKeyTable, DataTable primaryKeyTable,
            string foreignKeyColumnName, string primaryKeyColumnName)
        {
            return CreateRelationInForeignKeyTable(foreignKeyTable, primaryKeyTable,
                foreignKeyColumnName, primaryKeyColumnName, Rule.Cascade, Rule.Cascade);
        }

        /// <summary>
        /// Creates a relation from primaryKeyTable.primaryKeyColumnName to
        /// foreignKeyTable.foreignKeyColumnName with a generated name, "FK_" plus
        /// HelperFunctions.GenerateID(), and adds it to the foreign-key table's ParentRelations.
        /// There CreateDBObjectsInDBIfNeeded later finds it and emits the matching FOREIGN KEY
        /// constraint with the given rules. A null primaryKeyTable returns null without adding
        /// anything.
        /// </summary>
        public static NorvovikDataRelation CreateRelationInForeignKeyTable(DataTable foreignKeyTable, DataTable primaryKeyTable, 
            string foreignKeyColumnName, string primaryKeyColumnName, Rule updateRecordRule, Rule deleteRecordRule)
        {
            if (primaryKeyTable == null)
            {
                return null;
            }
            DataColumn primaryKeyColumn = primaryKeyTable.Columns[primaryKeyColumnName];
            DataColumn foreignKeyColumn = foreignKeyTable.Columns[foreignKeyColumnName];
            NorvovikDataRelation relation = new NorvovikDataRelation("FK_" + HelperFunctions.GenerateID(),
                primaryKeyColumn, foreignKeyColumn, false, updateRecordRule, deleteRecordRule);

            foreignKeyTable.ParentRelations.Add(relation);
            return relation;
        }

        /// <summary>
        /// Lists OLE DB index rows as TableIndex objects, keeping rows whose TABLE_NAME and
        /// COLUMN_NAME match the filters ignoring case; a null filter accepts every value. The
        /// schema has one row per indexed column, so an index over two columns yields two entries
        /// with the same IndexName. Each flag is set only when its schema cell is not null;
        /// otherwise the TableIndex keeps what its constructor set. All indexes are fetched and
        /// then filtered here.
        /// </summary>
        public static List<TableIndex> GetTableIndexes(NorvovikDBConnection norvovikDBConnection, 
          string filteredTableName, string filteredColumnName)
        {
          List<TableIndex> tabIndexes = new List<TableIndex>(20);

          // Collect all indexes
          System.Data.DataTable oleDbTableIndexes = 
            norvovikDBConnection.MsAccess_Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, null);

          string tableName, columnName;
          TableIndex tabInd;
          foreach (DataRow row in oleDbTableIndexes.Rows)
          {
            tableName = row["TABLE_NAME"].ToString();
            columnName = row["COLUMN_NAME"].ToString();
            if (filteredTableName == null || string.Compare(tableName, filteredTableName, true) == 0)
            {
                if(filteredColumnName == null ||  string.Compare(columnName, filteredColumnName, true) == 0)
                {
                  tabInd = new TableIndex(row["INDEX_NAME"].ToString(), tableName, columnName);
                  tabIndexes.Add(tabInd);
                  if (!row.IsNull("UNIQUE"))
                  {
                      // bool.Parse reads the cell's text, such as True or False; FILL_FACTOR below
                      // goes through double.Parse with the current culture.
                      tabInd.IsUniqueIndex = bool.Parse(row["UNIQUE"].ToString());
                  }
                  if (!row.IsNull("PRIMARY_KEY"))
                  {
                      tabInd.IsPrimaryKey = bool.Parse(row["PRIMARY_KEY"].ToString());
                  }
                  if (!row.IsNull("CLUSTERED"))
                  {
                      tabInd.IsClustered = bool.Parse(row["CLUSTERED"].ToString());
                  }
                  if (!row.IsNull("FILL_FACTOR"))
                  {
                      tabInd.FillFactor = double.Parse(row["FILL_FACTOR"].ToString());
                  }
                }
            }
          }
          return tabIndexes;
        }

        /// <summary>
        /// Returns every foreign-key row of the OLE DB schema, with no restriction; FindForeingKeys
        /// filters it, and CreateDBObjectsInDBIfNeeded reads it once and reuses it for all
        /// relations.
        /// </summary>
        public static DataTable GetAllForeingKeysSchemaTable(NorvovikDBConnection norvovikDBConnection)
        {
            // Find if that foreign key exists in related tables
            return norvovikDBConnection.MsAccess_Connection.GetOleDbSchemaTable(
                OleDbSchemaGuid.Foreign_Keys, null);
        }

        /// <summary>
        /// Fetches the full foreign-key schema on every call before filtering; for repeated lookups
        /// the DataTable overload avoids fetching it again.
        /// </summary>
        public static List<ForeignKeyInfo> FindForeingKeys(NorvovikDBConnection norvovikDBConnection, string foreignKeyTableName,
            string primaryKeyTableName, string foreignKeyColumnName, string primaryKeyColumnName)
        {
            DataTable existingRelations = GetAllForeingKeysSchemaTable(norvovikDBConnection);

            return FindForeingKeys(existingRelations, foreignKeyTableName, primaryKeyTableName,
                                    foreignKeyColumnName, primaryKeyColumnName);
        }

        /// <summary>
        /// Filters a foreign-key schema table into ForeignKeyInfo objects. Each non-empty argument
        /// adds one equality to a DataTable.Select filter joined with AND, in the order
        /// PK_TABLE_NAME, FK_TABLE_NAME, PK_COLUMN_NAME, FK_COLUMN_NAME. Example: foreign table
        /// Orders and primary column Id give FK_TABLE_NAME='Orders' AND PK_COLUMN_NAME='Id'. With
        /// all four null or empty the filter is an empty string, which Select treats as no filter,
        /// so every row comes back. A null schema table gives an empty list, never null.
        /// </summary>
        public static List<ForeignKeyInfo> FindForeingKeys(DataTable allForeingKeysSchemaTable, string foreignKeyTableName,
            string primaryKeyTableName, string foreignKeyColumnName, string primaryKeyColumnName)
        {
            List<ForeignKeyInfo> foreignKeysList = null;
            
            if (allForeingKeysSchemaTable == null)
            {
                return new List<ForeignKeyInfo>(0);
            }

            StringBuilder filterStrBuilder = new StringBuilder(2000);
            int addedFiltersNum = 0;
            for (int k = 0; k < 4; k++)
            {
                string propertyName = null;
                string propertyValue = null;
                if (k == 0)
                {
                    if (primaryKeyTableName != null && primaryKeyTableName.Length > 0)
                    {
                        propertyName = "PK_TABLE_NAME";
                        propertyValue = primaryKeyTableName;
                    }
                }
                else if (k == 1)
                {
                    if (foreignKeyTableName != null && foreignKeyTableName.Length > 0)
                    {
                        propertyName = "FK_TABLE_NAME";
                        propertyValue = foreignKeyTableName;
                    }
                }
                else if (k == 2)
                {
                    if (primaryKeyColumnName != null && primaryKeyColumnName.Length > 0)
                    {
                        propertyName = "PK_COLUMN_NAME";
                        propertyValue = primaryKeyColumnName;
                    }
                }
                else if (k == 3)
                {
                    if (foreignKeyColumnName != null && foreignKeyColumnName.Length > 0)
                    {
                        propertyName = "FK_COLUMN_NAME";
                        propertyValue = foreignKeyColumnName;
                    }
                }
                if (propertyName != null)
                {
                    if (addedFiltersNum > 0)
                    {
                        filterStrBuilder.Append(" AND ");
                    }
                    filterStrBuilder.Append(propertyName);
                    filterStrBuilder.Append("='");
                    filterStrBuilder.Append(propertyValue);
                    filterStrBuilder.Append("'");
                    addedFiltersNum++;
                }
            }

            DataRow[] rows = allForeingKeysSchemaTable.Select(filterStrBuilder.ToString());
            foreignKeysList = new List<ForeignKeyInfo>(rows.Length);
            foreach (DataRow row in rows)
            {
                // Each schema row describes one column pair, so a multi-column key appears as
                // several entries sharing FK_NAME, each with one-element column arrays.
                foreignKeysList.Add(new ForeignKeyInfo(row["FK_NAME"].ToString(), row["PK_TABLE_NAME"].ToString(), 
                  row["FK_TABLE_NAME"].ToString(), new string[] { row["PK_COLUMN_NAME"].ToString() }, new string[] { row["FK_COLUMN_NAME"].ToString() }));
            }
            return foreignKeysList;
        }

        /// <summary>
        /// Drops one column together with what depends on it. Presence is checked on a SELECT TOP 1
        /// * result, and an absent column ends the call quietly. Foreign keys in which this table
        /// and column are the referenced, primary side are dropped first, then indexes on the
        /// column, then the column itself, so that the constraints referring to the column are gone
        /// before the DROP COLUMN runs.
        /// </summary>
        public static void DeleteColumn(NorvovikDBConnection norvovikDBConnection, string tableName, string columnName)
        {
            DataTable tab = GetDataTable(norvovikDBConnection, CommandType.Text,
                string.Format("SELECT TOP 1 * FROM {0} ", tableName));

            if (!tab.Columns.Contains(columnName))
            {
                // Column does not exists
                return;
            }
            // There can be both index and foreign key stuff on a column
            DeleteForeignKeys(norvovikDBConnection, null, tableName, null, columnName);
            DeleteIndexes(norvovikDBConnection, tableName, columnName);
            ExecSQLUpdateStatements(norvovikDBConnection, new string[] { 
              string.Format("ALTER TABLE [{0}] DROP COLUMN [{1}]", tableName, columnName) });
        }

        /// <summary>
        /// Drops every index GetTableIndexes finds for this table and column, using ALTER TABLE ...
        /// DROP CONSTRAINT with the bracketed index name. Both names are required; a null one is
        /// passed to ExceptionProcessor.ThrowSpirolsException. No matching index returns without
        /// running anything. All statements are built first and then run in one call, which wraps
        /// two or more in a transaction.
        /// </summary>
        public static void DeleteIndexes(NorvovikDBConnection norvovikDBConnection, 
          string tableName, string columnName)
        {
          if (tableName == null || columnName == null)
          {
            ExceptionProcessor.ThrowSpirolsException(
              "No tableName or columnName is passed in call to method Base_Lib.DB.HelperDBFunctions.DeleteIndexes" +
              "(NorvovikDBConnection norvovikDBConnection, string tableName, string columnName)");
          }
          // Inherited primary keys from another tables are not listed in this table
          List<TableIndex> indexesList = GetTableIndexes(norvovikDBConnection, tableName, columnName);
          if (indexesList == null || indexesList.Count == 0)
          {
            return;
          }
          // We have to drop a index not imediatelly, but we have to collect all commands and execute 
          // them after collection in order not to break the collection because one command renders 
          // some other invalid if executed before it is valid anymore.
          StringBuilder strBuilder;
          List<string> cmnds = new List<string>(indexesList.Count);
         
          foreach (TableIndex tabInd in indexesList)
          {
            strBuilder = new StringBuilder(2000);
            strBuilder.Append("ALTER TABLE ");
            strBuilder.Append(tabInd.TableName);
            strBuilder.Append(" DROP CONSTRAINT [");
            strBuilder.Append(tabInd.IndexName);
            strBuilder.Append("] ");
            cmnds.Add(strBuilder.ToString());
          }
          ExecSQLUpdateStatements(norvovikDBConnection, cmnds);
        } 

        /// <summary>
        /// Drops every foreign key FindForeingKeys matches with the same four filters, one ALTER
        /// TABLE &lt;foreign table&gt; DROP CONSTRAINT [name] per schema row. Null or empty filters
        /// match anything, so passing only primaryKeyTableName drops every constraint that
        /// references that table. Nothing runs when no key matches.
        /// </summary>
        public static void DeleteForeignKeys(NorvovikDBConnection norvovikDBConnection, 
          string foreignKeyTableName, string primaryKeyTableName, string foreignKeyColumnName, 
          string primaryKeyColumnName)
        {
            // Find if that foreign key exists in related tables
            List<ForeignKeyInfo> foreignKeysList = FindForeingKeys(norvovikDBConnection, 
              foreignKeyTableName, primaryKeyTableName, foreignKeyColumnName, primaryKeyColumnName);

            StringBuilder strBuilder;
            List<string> cmnds = null;

            cmnds = new List<string>(foreignKeysList.Count);

            foreach (ForeignKeyInfo fkInfo in foreignKeysList)
            {
                strBuilder = new StringBuilder(2000);
                strBuilder.Append("ALTER TABLE ");
                strBuilder.Append(fkInfo.ForeignKeyTableName);
                strBuilder.Append(" DROP CONSTRAINT [");
                strBuilder.Append(fkInfo.ForeignKeyName);
                strBuilder.Append("]");
                cmnds.Add(strBuilder.ToString());
            }
            if (cmnds.Count > 0)
            {
                ExecSQLUpdateStatements(norvovikDBConnection, cmnds);
            }
        }

        /// <summary>
        /// Writes each row of savedTable as its own INSERT. The column list and each column's
        /// DBDataType are built only while row 0 is processed and kept in preExecProtoType and
        /// dbColTypes for later rows. Example: columns Id and Name with rows (1, Ann) and (2, Bob)
        /// give INSERT INTO T( Id, Name) VALUES(1, &lt;Ann wrapped&gt;) and the same with 2 and
        /// Bob. With deleteDBTableRecords set, DELETE FROM [table] runs first, even when savedTable
        /// has no rows.
        /// </summary>
        public static void SaveTableRecordsToDB(NorvovikDBConnection norvovikDBConnection,
            DataTable savedTable, string tableNameInDB, bool deleteDBTableRecords)
        {
            string[] singleStatementArray = new string[1];
            DBDataType[] dbColTypes = new DBDataType[savedTable.Columns.Count];
            StringBuilder strBuilder = new StringBuilder(2000);
            string preExecProtoType = null;

            strBuilder.Append("INSERT INTO ");
            strBuilder.Append(tableNameInDB);
            strBuilder.Append("( ");

            if (deleteDBTableRecords)
            {
                // First, delete existing records
                singleStatementArray[0] = string.Format("DELETE FROM [{0}]", tableNameInDB);
                ExecSQLUpdateStatements(norvovikDBConnection, singleStatementArray);
            }

            // Each row's statement goes through ExecSQLUpdateStatements alone, so rows are
            // committed one by one rather than in a shared transaction.
            for (int row = 0; row < savedTable.Rows.Count; row++)
            {
                // first run puts in definition of column names
                StringBuilder preExecPrototype = new StringBuilder(2000);
                StringBuilder valuesBuilder = new StringBuilder(4000);

                DataRow dataRow = savedTable.Rows[row];

                preExecPrototype.Append(") VALUES(");
                for (int col = 0; col < savedTable.Columns.Count; col++)
                {
                    DataColumn column = savedTable.Columns[col];
                    if (row == 0)
                    {
                        // With these types, ToDBValue wraps strings and converts dates, writes
                        // booleans as their ToString text, and sends every other type through its
                        // invariant-culture numeric branch.
                        dbColTypes[col] = HelperDBFunctions.GetDBDataTypeFromDataTableColumn(column.DataType);
                        if (col > 0)
                        {
                            strBuilder.Append(", ");
                        }
                        strBuilder.Append(column.ColumnName);
                    }
                    if (col > 0)
                    {
                        preExecPrototype.Append(", ");
                    }
                    preExecPrototype.Append(ToDBValue(dataRow[col], dbColTypes[col]));
                }
                if (row == 0)
                {
                    preExecProtoType = strBuilder.ToString();
                    strBuilder = null; // Don't need it no more
                }
                preExecPrototype.Append(")");

                valuesBuilder.Append(preExecProtoType);
                valuesBuilder.Append(preExecPrototype.ToString());
                singleStatementArray[0] = valuesBuilder.ToString();

                ExecSQLUpdateStatements(norvovikDBConnection, singleStatementArray);
            }
        }

        /// <summary>
        /// Removes all user tables: the first round drops every foreign-key constraint in the OLE
        /// DB schema, the second drops every schema entry of type TABLE. Constraints go first so
        /// that no table is still referenced when it is dropped. Each statement runs alone and is
        /// committed on its own.
        /// </summary>
        public static void DeleteAllTables(NorvovikDBConnection norvovikDBConnection)
        {
            DataTable rows = null;
            Guid[] items = new Guid[] { OleDbSchemaGuid.Foreign_Keys, OleDbSchemaGuid.Tables };
            string[] cmnds;
            StringBuilder strBuilder;
            string tableName, relName;
            foreach (Guid item in items)
            {
                cmnds = new String[1];
                if (item == OleDbSchemaGuid.Foreign_Keys)
                {
                    rows = norvovikDBConnection.MsAccess_Connection.GetOleDbSchemaTable(item, null);
                }
                else if (item == OleDbSchemaGuid.Tables)
                {
                    // Restricting TABLE_TYPE to TABLE keeps views and other schema entries out of
                    // the DROP TABLE round.
                    rows = norvovikDBConnection.MsAccess_Connection.GetOleDbSchemaTable(item, new Object[] { null, null, null, "TABLE" });
                }
                foreach (DataRow row in rows.Rows)
                {
                    strBuilder = null;
                    if (item == OleDbSchemaGuid.Foreign_Keys)
                    {                        
                        strBuilder = new StringBuilder(1000);
                        tableName = (string)(row["FK_TABLE_NAME"]);
                        relName = (string)(row["FK_NAME"]);
                        strBuilder.Append("ALTER TABLE [");
                        strBuilder.Append(tableName);
                        strBuilder.Append("] DROP CONSTRAINT [");
                        strBuilder.Append(relName);
                        strBuilder.Append("]");
                    }
                    else
                    {
                        strBuilder = new StringBuilder(1000);
                        strBuilder.Append("DROP TABLE [");
                        strBuilder.Append((string)(row["TABLE_NAME"]));
                        strBuilder.Append("]");
                    }
                    if (strBuilder != null)
                    {
                        cmnds[0] = strBuilder.ToString();
                        ExecSQLUpdateStatements(norvovikDBConnection, cmnds);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a .NET column type to the DBDataType by which ToDBValue formats values: string to
        /// Text, bool or bool? to Boolean, DateTime or DateTime? to Date, and anything else,
        /// including decimal, double, Guid or byte[], to Numeric.
        /// </summary>
        public static DBDataType GetDBDataTypeFromDataTableColumn(System.Type dbColType)
        {
            if (dbColType == typeof(string))
            {
                return DBDataType.Text;
            }
            if (dbColType == typeof(bool) || dbColType == typeof(bool?))
            {
                return DBDataType.Boolean;
            }
            if (dbColType == typeof(DateTime) || dbColType == typeof(DateTime?))
            {
                return DBDataType.Date;
            }
            return DBDataType.Numeric;
        }
        
        /// <summary>
        /// Opens a connection, runs the queries through the connection-based overload and closes
        /// the connection in finally; returns null when any query throws, after the exception has
        /// gone to ExceptionProcessor.
        /// </summary>
        public static DataSet GetDataset(DBConnectionOptions dbConnectionOptions,
          NorvovikDBConnection.DatabaseType databaseType, CommandType commandType, ICollection<string> sqlCommands)
        {
          DataSet dataSet = null;
          NorvovikDBConnection norvovikDBConnection = null;
          try
          {
            norvovikDBConnection = NorvovikDBConnection.OpenSpirolaDBConnection(
              dbConnectionOptions, databaseType, true, false);

            dataSet = GetDataset(norvovikDBConnection, commandType, sqlCommands);
          }
          catch (Exception exc)
          {
            ExceptionProcessor.ProcessDBOperationError(norvovikDBConnection,
                DatabaseOperationType.QueryingDB, exc, false);
            return null;
          }
          finally
          {
            NorvovikDBConnection.CloseConnection(norvovikDBConnection);
          }
          return dataSet;
        }

        /// <summary>
        /// Runs each query with one reused command and a fresh data adapter, filling the results
        /// into one DataSet as Table_0, Table_1 and so on in enumeration order. Example: two
        /// SELECTs give Table_0 and Table_1. The adapter is disposed after each Fill even when Fill
        /// throws, and the exception then reaches the caller.
        /// </summary>
        public static DataSet GetDataset(NorvovikDBConnection norvovikDBConnection, CommandType commandType, 
            ICollection<string> sqlQueryStrings)
        {
            DbCommand dbCommant;
            DataSet dataSet = new DataSet();
            dbCommant = norvovikDBConnection.Connection.CreateCommand();
            dbCommant.CommandType = commandType;
            int k = 0;
            foreach (string sqlQuery in sqlQueryStrings)
            {
                dbCommant.CommandText = sqlQuery;
                DbDataAdapter dataAdapter = norvovikDBConnection.CreateDBDataAdapter(dbCommant);
                try
                {
                    dataAdapter.Fill(dataSet, String.Format("Table_{0}", k));
                }
                finally
                {
                    if (dataAdapter != null)
                    {
                        dataAdapter.Dispose();
                    }
                }
                k++;
            }
            return dataSet;
        }

        /// <summary>
        /// Returns the first result table, or null when the query produced no table or the options
        /// overload reported a failure.
        /// </summary>
        public static DataTable GetDataTable(DBConnectionOptions dbConnectionOptions,
          NorvovikDBConnection.DatabaseType databaseType, CommandType commandType, string sqlCommand)
        {
          DataSet dataSet = GetDataset(dbConnectionOptions, databaseType, commandType, new string[] { sqlCommand });
          if (dataSet != null && dataSet.Tables.Count >= 1)
          {
            return dataSet.Tables[0];
          }
          return null;
        }

        /// <summary>
        /// Same single-query helper on an already open connection; exceptions from the query reach
        /// the caller.
        /// </summary>
        public static DataTable GetDataTable(NorvovikDBConnection norvovikDBConnection,
          CommandType commandType, string sqlCommand)
        {
          DataSet dataSet = GetDataset(norvovikDBConnection, commandType, new string[] { sqlCommand });
          if (dataSet != null && dataSet.Tables.Count >= 1)
          {
            return dataSet.Tables[0];
          }
          return null;
        }

        /// <summary>
        /// Opens a connection for the column-list query overload, returns null on exception after
        /// reporting it with QueryingDB, and closes the connection in finally.
        /// </summary>
        public static DataTable GetDataTable(DBConnectionOptions dbConnectionOptions,
            NorvovikDBConnection.DatabaseType norvovikDatabaseType, string tableName,
            string columnsList, string filter, string orderingStatement)
        {
            DataTable dataTable = null;
            NorvovikDBConnection norvovikDBConnection = null;
            try
            {
                norvovikDBConnection = NorvovikDBConnection.OpenSpirolaDBConnection(
                    dbConnectionOptions, norvovikDatabaseType, true, false);

                dataTable = GetDataTable(norvovikDBConnection, tableName,
                    columnsList, filter, orderingStatement);

            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(norvovikDBConnection, 
                    DatabaseOperationType.QueryingDB, exc, false);
                return null;
            }
            finally
            {
                NorvovikDBConnection.CloseConnection(norvovikDBConnection);
            }
            return dataTable;
        }

        /// <summary>
        /// Composes SELECT &lt;columnsList or *&gt; FROM &lt;tableName&gt; [WHERE filter] [ORDER BY
        /// orderingStatement], each part used verbatim. Example: table Orders, columns "Id, Total",
        /// filter "Total &gt; 10", ordering "Id DESC" give SELECT Id, Total FROM Orders WHERE Total
        /// &gt; 10 ORDER BY Id DESC. This returns Tables[0] directly, without the null check of the
        /// string-query overload.
        /// </summary>
        public static DataTable GetDataTable(NorvovikDBConnection norvovikDBConnection, string tableName,
            string columnsList, string filter, string orderingStatement)
        {
            StringBuilder strBuilder = new StringBuilder(1000);

            strBuilder.Append("SELECT ");

            strBuilder.Append(columnsList != null ? columnsList : "*");
            strBuilder.Append(" FROM ");
            strBuilder.Append(tableName);
            if (filter != null)
            {
                strBuilder.Append(" WHERE ");
                strBuilder.Append(filter);
            }
            if (orderingStatement != null)
            {
                strBuilder.Append(" ORDER BY ");
                strBuilder.Append(orderingStatement);
            }
            DataSet dataSet = GetDataset(norvovikDBConnection, CommandType.Text,
                     new string[]{ strBuilder.ToString()});
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Opens a connection, fills the schemas through the connection-based overload and returns
        /// true, or false after reporting an exception; the connection is closed in finally.
        /// </summary>
        public static bool GetTablesSchemas(DBConnectionOptions dbConnectionOptions,
          NorvovikDBConnection.DatabaseType databaseType, IEnumerable<DatabaseTableInfo> dbTableNameInfos, 
          IEnumerable<string> columnsListInTables, ref DataSet dataSet)
        {
          NorvovikDBConnection norvovikDBConnection = null;
          try
          {
            norvovikDBConnection = NorvovikDBConnection.OpenSpirolaDBConnection(
                dbConnectionOptions, databaseType, true, false);

            GetTablesSchemas(norvovikDBConnection, dbTableNameInfos, columnsListInTables, ref dataSet);
            return true;
          }
          catch (Exception exc)
          {
            ExceptionProcessor.ProcessDBOperationError(norvovikDBConnection,
                DatabaseOperationType.QueryingDB, exc, false);
            return false;
          }
          finally
          {
            NorvovikDBConnection.CloseConnection(norvovikDBConnection);
          }
        }

        /// <summary>
        /// Wraps plain names as Table-type DatabaseTableInfo entries with a null third argument,
        /// keeping input order.
        /// </summary>
        public static List<DatabaseTableInfo> CreateDBTableNameInfos(IEnumerable<string> tableNames)
        {
          List<DatabaseTableInfo> dbTableNameInfos = new List<DatabaseTableInfo>(10);
          foreach (string tName in tableNames)
          {
            dbTableNameInfos.Add(new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, tName, null));
          }
          return dbTableNameInfos;
        }

        /// <summary>
        /// Name-based overload; converts the names through CreateDBTableNameInfos first.
        /// </summary>
        public static void GetTablesSchemas(NorvovikDBConnection norvovikDBConnection, IEnumerable<string> tableNames,
            IEnumerable<string> columnsListInTables, ref DataSet dataSet)
        {
          List<DatabaseTableInfo> dbTableNameInfos = CreateDBTableNameInfos(tableNames);
          GetTablesSchemas(norvovikDBConnection, dbTableNameInfos, columnsListInTables, ref dataSet);
        }

        /// <summary>
        /// Adds one schema-only table per requested database table to dataSet, read with SELECT TOP
        /// 1 and FillSchema so no rows are loaded, and names it after the entry's FullTableName.
        /// columnsListInTables is walked in step with the table list, so its i-th string selects
        /// columns for the i-th table; a null or empty entry means all columns. dataSet must
        /// already hold a DataSet, since FillSchema writes into it; the ref parameter is not
        /// reassigned here.
        /// </summary>
        public static void GetTablesSchemas(NorvovikDBConnection norvovikDBConnection, IEnumerable<DatabaseTableInfo> dbTableNameInfos, 
            IEnumerable<string> columnsListInTables, ref DataSet dataSet)
        {
          DbCommand dbCommand = norvovikDBConnection.Connection.CreateCommand();
          dbCommand.CommandType = CommandType.Text;
          int k = 0;
          IEnumerator<string> columnListEnum = null;

          if (columnsListInTables != null)
          {
              columnListEnum = columnsListInTables.GetEnumerator();
              columnListEnum.Reset();
          }
          if(dbTableNameInfos == null)
          {
            // Without an explicit list, every TABLE entry of the OLE DB schema is described; views
            // are excluded by the flags passed here.
            DatabaseTableInfosList databaseObjectsList =
                GetListOfDatabaseObjectsInOleDB(norvovikDBConnection, true, false, null, false);
            if (databaseObjectsList != null)
            {
              dbTableNameInfos = databaseObjectsList.Values;
            }
          }
          if (dbTableNameInfos != null)
          {
            string tableName, columnsListInTab;
            foreach (DatabaseTableInfo dbTableInfo in dbTableNameInfos)
            {
              // MoveNext is called once per table, which keeps the column lists aligned with the
              // tables by position.
              tableName = dbTableInfo.FullTableName;
              
              if(columnListEnum != null)
              {
                  columnListEnum.MoveNext();
              }
              columnsListInTab = columnListEnum == null ? "*" : columnListEnum.Current;
              if (columnsListInTab == null || columnsListInTab.Length == 0)
              {
                  columnsListInTab = "*";
              }
              StringBuilder strBuilder = new StringBuilder(1000);
              strBuilder.Append("SELECT TOP 1 ");
              strBuilder.Append(columnsListInTab);
              strBuilder.Append(" FROM ");
              strBuilder.Append(tableName);

              dbCommand.CommandText = strBuilder.ToString();
              DbDataAdapter dataAdapter = norvovikDBConnection.CreateDBDataAdapter(dbCommand);
              try
              {
                  // SchemaType.Mapped applies the adapter's table mappings, and FillSchema copies
                  // the result's columns with their types, lengths, nullability and primary key
                  // into the named table.
                  dataAdapter.FillSchema(dataSet, SchemaType.Mapped, tableName);
              }
              finally
              {
                  if (dataAdapter != null)
                  {
                      dataAdapter.Dispose();
                  }
              }
              k++;
            }
          }
        }

        /// <summary>
        /// Lists tables and queries of the connected database. An MSAccess connection delegates to
        /// GetListOfDatabaseObjectsInOleDB with no filter and returns its result, which can be
        /// null. SQLServer and ODBC connections read table and view metadata in two rounds, tables
        /// first, and add each row as a DatabaseTableInfo with a trimmed name and its schema name
        /// or null. Other connection types go to ThrowUnsupportedConnectionTypeException.
        /// getTablesList and getQueriesList are used only in the MSAccess branch.
        /// </summary>
        public static DatabaseTableInfosList GetListOfTablesInDb(NorvovikDBConnection norvovikDBConnection,
            bool getTablesList, bool getQueriesList)
        {
            DatabaseTableInfosList bases = new DatabaseTableInfosList(400);
            if (norvovikDBConnection.DatabaseInfo.DBConnectionOptions.ConnectionType == 
              DBConnectionOptions.Connection_Type.MSAccess)
            {
                bases = GetListOfDatabaseObjectsInOleDB(
                  norvovikDBConnection, getTablesList, getQueriesList, null, true);
            }
            else
            {
                DatabaseTableInfo.TableType tableType = DatabaseTableInfo.TableType.None;

                DataTable tableDescriptionsDataTable = null;

                string tableName = null;
                string tableSchemaName = null;
                string tableNameColumnPropName = null;

                string tableSchemaColumnPropName;

                bool isODBCMySQLConnection = false;
                if (norvovikDBConnection.DatabaseInfo.DBConnectionOptions.ConnectionType ==
                  DBConnectionOptions.Connection_Type.SQLServer)
                {
                    isODBCMySQLConnection = true;
                }
                else if (norvovikDBConnection.DatabaseInfo.DBConnectionOptions.ConnectionType ==
                  DBConnectionOptions.Connection_Type.ODBC)
                {
                    isODBCMySQLConnection = false;
                }
                else
                {
                    NorvovikDBConnection.ThrowUnsupportedConnectionTypeException(
                     norvovikDBConnection.DatabaseInfo.DBConnectionOptions.ConnectionType);
                }

                // Get information from all tables in the database
                // First, collect data regarding database tables, then database views
                // We process twice  - we need union rather than join, because some peculiarities of the ODBC.

                for (int i = 1; i >= 0; i--)
                {
                    // i is 1 for the base-table round and 0 for the view round; tableType follows
                    // it below and is given to every row of the round.
                    string restrictionPrototype = null;
                    string tableType_BaseTable = "U";
                    string tableType_View = "V";
                    StringBuilder strBuilder;
                    bool hasType = false; // MySQL4renders problems - it doesn't support type...

                    tableType = i == 1 ? DatabaseTableInfo.TableType.Table : DatabaseTableInfo.TableType.Query;
                    if (isODBCMySQLConnection)
                    {
                        // As we read the set of views and tables as they are returned by getListOfTablesInDB,
                        // we will assume that it delivers the TABLE_CATALOG followed by TABLE_NAME 
                        // and keep reading relevant columns alteratively after number of fixed columns.
                        tableNameColumnPropName = "TBL_NAME";
                        tableSchemaColumnPropName = "TBL_SCHEMA";

                        // Linked SQL Server contains much more sophisticated system objects, which may crash
                        // our linking of tables and queries. Thus ODBC - MySQL gets special treatment in order 
                        // no to mess things up. We let SQL Server to manage linking on it side, while we 
                        // linkk to it only.

                        strBuilder = new StringBuilder(500);

                        if (hasType)
                        {
                            strBuilder.Append("SELECT object_id, name AS TBL_NAME, SCHEMA_NAME(schema_id) AS TBL_SCHEMA, type ");
                            strBuilder.Append("FROM sys.all_objects WHERE type='");
                            strBuilder.Append(tableType_BaseTable);
                            strBuilder.Append("' OR type='");
                            strBuilder.Append(tableType_View);
                            strBuilder.Append("' AND object_id IN ");
                            strBuilder.Append("(SELECT id FROM sys.sysobjects WHERE type='");
                            strBuilder.Append(tableType_BaseTable);
                            strBuilder.Append("' OR type='");
                            strBuilder.Append(tableType_View);
                            strBuilder.Append("')");
                        }
                        else
                        {
                            // With hasType false, as set above, the query reads sys.tables when i
                            // is 1 and sys.views when i is 0, aliasing the columns to TBL_NAME and
                            // TBL_SCHEMA so the shared row loop below can read them by those
                            // names.
                            strBuilder.Append(" SELECT  name AS TBL_NAME, SCHEMA_NAME(schema_id) AS TBL_SCHEMA FROM ");
                            strBuilder.Append(i == 1 ? "sys.tables" : "sys.views");
                        }
                        tableDescriptionsDataTable = GetDataTable(norvovikDBConnection,
                          CommandType.Text, strBuilder.ToString());
                    }
                    else
                    {
                        // ODBC connection (MS Access 2000 or MS SQL Server)
                        tableNameColumnPropName = "TABLE_NAME";
                        // The ODBC branch uses the provider's Tables or Views metadata collection,
                        // whose columns are named TABLE_NAME and TABLE_SCHEM.
                        tableSchemaColumnPropName = "TABLE_SCHEM";

                        if (tableType == DatabaseTableInfo.TableType.Table)
                        {
                            restrictionPrototype = OdbcMetaDataCollectionNames.Tables;
                        }
                        else
                        {
                            restrictionPrototype = OdbcMetaDataCollectionNames.Views;
                        }
                        tableDescriptionsDataTable = norvovikDBConnection.Odbc_Connection.GetSchema(restrictionPrototype);
                    }
                    if (tableDescriptionsDataTable != null)
                    {
                        foreach (DataRow row in tableDescriptionsDataTable.Rows)
                        {
                            tableName = row[tableNameColumnPropName].ToString().Trim();
                            // A null schema cell becomes a null schema name rather than the empty
                            // text of DBNull.
                            if (!row.IsNull(tableSchemaColumnPropName))
                            {
                                tableSchemaName = row[tableSchemaColumnPropName].ToString();
                            }
                            else
                            {
                                tableSchemaName = null;
                            }
                            if (isODBCMySQLConnection)
                            {
                                if (hasType)
                                {
                                    string descrType = row["type"].ToString().Trim();
                                    if (string.Compare(descrType, tableType_BaseTable, true) == 0)
                                    {
                                        tableType = DatabaseTableInfo.TableType.Table;
                                    }
                                    else
                                    {
                                        tableType = DatabaseTableInfo.TableType.Query;
                                    }
                                }
                            }
                            // Rows are appended in the order returned, tables before views.
                            DatabaseTableInfo newDBTabInfo = new DatabaseTableInfo(tableType, tableName, tableSchemaName);
                            bases.Add(newDBTabInfo);
                        }
                    }
                    // Query info only in Access under MySQL-ODBC connection; ODBC returns all. But skip it
                    // because of linking to Access
                    if (isODBCMySQLConnection)
                    {
                        if (hasType)
                        {
                            break; // Don't need to find out about views...
                        }
                    }
                }
            }
            return bases;
        }

        /// <summary>
        /// Opens a connection, lists objects through the connection-based overload and closes it in
        /// finally; returns null when that throws, after reporting the exception.
        /// </summary>
        public static DatabaseTableInfosList GetListOfDatabaseObjectsInOleDB(DBConnectionOptions dbConnectionOptions,
            NorvovikDBConnection.DatabaseType norvovikDatabaseType, bool getTablesList, bool getQueriesList,
            string filteredObjectName, bool useExactFilterComparison)
        {
            DatabaseTableInfosList resultsList = null;
            NorvovikDBConnection norvovikDBConnection = null;
            try
            {
                norvovikDBConnection = NorvovikDBConnection.OpenSpirolaDBConnection(
                dbConnectionOptions, norvovikDatabaseType, true, false);

                resultsList = GetListOfDatabaseObjectsInOleDB(
                    norvovikDBConnection, getTablesList, getQueriesList, filteredObjectName,
                    useExactFilterComparison);

            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(norvovikDBConnection,
                    DatabaseOperationType.QueryingDB, exc, false);
                return null;
            }
            finally
            {
                NorvovikDBConnection.CloseConnection(norvovikDBConnection);
            }
            return resultsList;
        }

        /// <summary>
        /// Reads the OLE DB Tables schema without restrictions and keeps TABLE entries as Table and
        /// VIEW entries as Query, each only when the matching get flag is set; every other
        /// TABLE_TYPE is skipped. The result is null rather than empty both when the schema has no
        /// rows and when nothing passes, so callers test for null.
        /// </summary>
        public static DatabaseTableInfosList GetListOfDatabaseObjectsInOleDB(NorvovikDBConnection norvovikDBConnection,
            bool getTablesList, bool getQueriesList, string filteredObjectName, bool useExactFilterComparison)
        {
            DatabaseTableInfosList resultsList = null;
            
            DatabaseTableInfo tabInfo;

            DataTable oleDBTableSchema = norvovikDBConnection.MsAccess_Connection.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, null);

            if (oleDBTableSchema.Rows.Count == 0)
            {
                return null;
            }
            resultsList = new DatabaseTableInfosList(oleDBTableSchema.Rows.Count);

            // The filter is trimmed and lowercased once; null becomes the empty string, which
            // below means no filtering.
            if (filteredObjectName != null)
                filteredObjectName = filteredObjectName.Trim().ToLower();
            else
                filteredObjectName = string.Empty;

            for (int i = 0; i < oleDBTableSchema.Rows.Count; i++)
            {
                DataRow row = oleDBTableSchema.Rows[i];
                // Trim, because it may end up with some special characters
                string tableName = row["TABLE_NAME"].ToString().Trim();
                string tableType = row["TABLE_TYPE"].ToString().Trim();
                // We filter only tables and views
                DatabaseTableInfo.TableType tablInfType = DatabaseTableInfo.TableType.None;
                if (string.Compare(tableType, "TABLE", true) == 0)
                {
                    tablInfType = DatabaseTableInfo.TableType.Table;
                }
                else if (string.Compare(tableType, "VIEW", true) == 0)
                {
                    tablInfType = DatabaseTableInfo.TableType.Query;
                }
                else
                {
                    continue;
                }

                // 0 - doesn't pass filter
                // 1 - passes filter
                // 2 - passes filter and filter is used with exact comparison - we don't need to pass any later records
                int passestFilter = string.Empty.Equals(filteredObjectName) ? 1 :
                (useExactFilterComparison ?
                    (string.Compare(filteredObjectName, tableName, true) == 0 ? 2 : 0) :
                    (tableName.ToLower().Contains(filteredObjectName) ? 1 : 0));
                
                // passestFilter is 1 with no filter. With exact comparison it is 2 for a name
                // equal to the filter ignoring case and 0 otherwise; without it, it is 1 when the
                // lowercased name contains the filter. Example: filter " Ord " becomes "ord";
                // non-exact, it keeps Orders and OldOrders; exact, it keeps only an object named
                // ORD and stops scanning there.
                if ((tablInfType == DatabaseTableInfo.TableType.Table && getTablesList != false) ||
                     (tablInfType == DatabaseTableInfo.TableType.Query && getQueriesList != false))
                {
                    if (passestFilter == 0)
                    {
                        // Name doesn't pass the filter
                        continue;
                    }
                    tabInfo = new DatabaseTableInfo(tablInfType, tableName, null);
                    resultsList.Add(tabInfo);
                    if (passestFilter == 2)
                    {
                        break;
                    }
                }
                else
                {
                    // An exact hit stops the scan even when its type was not requested; since only
                    // exact hits pass, the list is then empty and null is returned.
                    if (passestFilter == 2)
                    {
                        break;
                    }
                }
            }
            if (resultsList.Count == 0)
            {
                return null;
            }
            return resultsList;
        }

        /// <summary>
        /// Opens a connection, runs the statements through the connection-based overload and closes
        /// it in finally; returns false after reporting an exception with ModifyingDBGeneral.
        /// </summary>
        public static bool ExecSQLUpdateStatements(DBConnectionOptions dbConnectionOptions, 
          NorvovikDBConnection.DatabaseType norvovikDatabaseType, ICollection<string> sqlStatements)
        {
          NorvovikDBConnection norvovikDBConnection = null;

          try
          {
            norvovikDBConnection = NorvovikDBConnection.OpenSpirolaDBConnection(
            dbConnectionOptions, norvovikDatabaseType, true, false);

            return ExecSQLUpdateStatements(norvovikDBConnection, sqlStatements);
          }
          catch (Exception exc)
          {
            ExceptionProcessor.ProcessDBOperationError(norvovikDBConnection,
                DatabaseOperationType.ModifyingDBGeneral, exc, false);
            return false;
          }
          finally
          {
            NorvovikDBConnection.CloseConnection(norvovikDBConnection);
          }
        }

        /// <summary>
        /// Writes one record as insert-or-update. The first numOfKeyColumns entries of columnNames
        /// form the key; columnNames, columnValues and columnDBTypes are parallel lists, and values
        /// are formatted by ToDBValue. The key clause, such as Id=5 AND Part=2, is built during
        /// pass 0 and reused by later passes. Passes alternate between INSERT and UPDATE starting
        /// with the requested one: an insert request runs INSERT then UPDATE, an update request
        /// UPDATE, INSERT, UPDATE.
        /// </summary>
        public static void InsUpdateRecordWithExistenceCheckAfterOperation(NorvovikDBConnection norvovikDBConnection,
          bool isInsertOper, string tableName, int numOfKeyColumns, IList<string> columnNames, IList<Object> columnValues, 
          IList<DBDataType> columnDBTypes)
        {
          StringBuilder keyValueStrBld = new StringBuilder(500);
          string keyValueStr = null;
          bool isInserOper = isInsertOper;
          // sectos is the pass count; the loop's iterator flips isInserOper after every pass,
          // giving insert, update for 2 and update, insert, update for 3.
          int sectos = isInsertOper ? 2 : 3;
          for (int pass = 0; pass < sectos; isInserOper = !isInserOper, pass++)
          {
            StringBuilder execStrBuilder = new StringBuilder(1000);

            StringBuilder insertAdditionalStrBuilder = null;
            if (isInserOper) // If insert operation, then different syntax must be created
            {
              insertAdditionalStrBuilder = new StringBuilder(1000);
              execStrBuilder.Append("INSERT INTO ");
              execStrBuilder.Append(tableName);
              execStrBuilder.Append(" (");

              insertAdditionalStrBuilder.Append(" VALUES( ");
            }
            else
            {
              execStrBuilder.Append("UPDATE ");
              execStrBuilder.Append(tableName);
              execStrBuilder.Append(" SET ");
            }
            int appendedColumns = 0;
            for (int i = 0; i < columnNames.Count; i++)
            {
              string currDBColValueStr = ToDBValue(columnValues[i], columnDBTypes[i]);
              if (appendedColumns > 0)
              {
                execStrBuilder.Append(", ");
                if (isInserOper)
                {
                  insertAdditionalStrBuilder.Append(", ");
                }
              }

              if (isInserOper)
              {
                execStrBuilder.Append(columnNames[i]);
                insertAdditionalStrBuilder.Append(currDBColValueStr);
              }
              else if (i >= numOfKeyColumns)
              {
                // In UPDATE the key columns stay out of SET. Example: names Id and Name, values 5
                // and Bob, one key column: INSERT gives INSERT INTO T (Id, Name) VALUES( 5, <Bob
                // wrapped>) and UPDATE gives UPDATE T SET Name=<Bob wrapped> WHERE Id=5.
                execStrBuilder.Append(columnNames[i]);
                execStrBuilder.Append("=");
                execStrBuilder.Append(currDBColValueStr);
              }
              if (i < numOfKeyColumns && pass == 0)
              {
                // After each presentation of key data, append AND delimiter
                if (i > 0)
                {
                  keyValueStrBld.Append(" AND ");
                }
                keyValueStrBld.Append(columnNames[i]);
                keyValueStrBld.Append("=");
                keyValueStrBld.Append(currDBColValueStr);
              }
              // appendedColumns counts only columns actually written, so the first SET entry gets
              // no leading comma even though key columns before it were skipped.
              if (isInserOper || i >= numOfKeyColumns)
              {
                // In UPDATE operation, key columns are presented only within WHERE part, 
                // and in SET part they have to be missing
                appendedColumns++;
              }
            }
            if (pass == 0)
            {
              keyValueStr = keyValueStrBld.ToString();
            }
            if (isInserOper)
            {
              execStrBuilder.Append(")");
              insertAdditionalStrBuilder.Append(")");
              // A successful INSERT ends the method, and so does a false return from
              // ExecSQLUpdateStatement that throws nothing. If it throws, the key is looked up:
              // with no row for that key the error goes to ThrowNorvovikException, otherwise the
              // row is taken as present and the next pass updates it.
              try
              {
                HelperDBFunctions.ExecSQLUpdateStatement(norvovikDBConnection,
                  string.Format(" {0} {1} ", execStrBuilder.ToString(), insertAdditionalStrBuilder.ToString()));
                return;
              }
              catch (Exception exc)
              {
                DataTable rows = GetDataTable(norvovikDBConnection, CommandType.Text,
                  string.Format("SELECT {0} FROM {1} WHERE {2}", columnNames[0], tableName, keyValueStr));
                if (rows == null || rows.Rows.Count == 0)
                {
                  ExceptionProcessor.ThrowNorvovikException(string.Empty, exc);
                }
              }
            }
            else
            {
              execStrBuilder.Append(" WHERE ");
              execStrBuilder.Append(keyValueStr);
              int numOfUpdatedRecords;
              HelperDBFunctions.ExecSQLUpdateStatement(norvovikDBConnection,
                 execStrBuilder.ToString(), out numOfUpdatedRecords); 
              // A positive count means the key row existed and was updated; zero leads to the next
              // pass, which inserts it, or ends the loop after the last pass. Example: an update
              // request for a missing row updates 0 rows, then the INSERT pass adds it and
              // returns.
              if (numOfUpdatedRecords > 0)
              {
                // Updated succesufully; everything's OK
                break;
              }
            }
          }
        }

        #region ExecSQLUpdateStatement(s)

        /// <summary>
        /// Wraps the text in a one-element array, so it runs without a transaction.
        /// </summary>
        public static bool ExecSQLUpdateStatement(NorvovikDBConnection norvovikDBConnection, string sqlStatement)
        {
            int numOfUpdatedRecords;
            return ExecSQLUpdateStatements(norvovikDBConnection, new string[] { sqlStatement }, out numOfUpdatedRecords);
        }

        /// <summary>
        /// Like the overload above, but also hands back the affected row count.
        /// </summary>
        public static bool ExecSQLUpdateStatement(NorvovikDBConnection norvovikDBConnection, string sqlStatement, out int numOfUpdatedRecords)
        {
            return ExecSQLUpdateStatements(norvovikDBConnection, new string[] { sqlStatement }, out numOfUpdatedRecords);
        }

        public static bool ExecSQLUpdateStatements(NorvovikDBConnection norvovikDBConnection, ICollection<string> sqlStatements)
        {
            int numOfUpdatedRecords;
            return ExecSQLUpdateStatements(norvovikDBConnection, sqlStatements, out numOfUpdatedRecords);
        }

        /// <summary>
        /// Runs the statements in enumeration order on one command. With two or more, a transaction
        /// is begun on the connection, attached to the command and committed after the last one; a
        /// single statement runs without one. On any exception a begun transaction is rolled back,
        /// the error goes to ProcessDBOperationError with ModifyingDBGeneral and true, and false is
        /// returned if that call comes back.
        /// </summary>
        public static bool ExecSQLUpdateStatements(NorvovikDBConnection norvovikDBConnection, ICollection<string> sqlStatements, out int numOfUpdatedRecords)
        {
            numOfUpdatedRecords = 0;
            DbTransaction transaction = null;
            try
            {
                DbCommand dbCommant = norvovikDBConnection.Connection.CreateCommand();
                dbCommant.CommandType = CommandType.Text;

                int recordsCnt = sqlStatements.Count;
                if (recordsCnt > 1)
                {
                    transaction = norvovikDBConnection.Connection.BeginTransaction();
                }

                foreach (string cmndStr in sqlStatements)
                {
                    if (recordsCnt > 1)
                    {
                        dbCommant.Transaction = transaction;
                    }
                    dbCommant.CommandText = cmndStr;
                    int tmpNumOfUpdatedRecords = dbCommant.ExecuteNonQuery();
                    // ExecuteNonQuery returns -1 for statements without a row count, such as most
                    // DDL, so only positive counts are summed: results 3, -1 and 2 give 5. On
                    // failure the out value keeps the sum reached so far.
                    if (tmpNumOfUpdatedRecords > 0)
                    {
                        numOfUpdatedRecords += tmpNumOfUpdatedRecords;
                    }
                }
                if (recordsCnt > 1)
                {
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception exc)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                ExceptionProcessor.ProcessDBOperationError(norvovikDBConnection,
                    DatabaseOperationType.ModifyingDBGeneral, exc, true);
                return false;
            }
        }

        #endregion ExecSQLUpdateStatement(s)

        /// <summary>
        /// Renames the tables oldTableNames[i] to newTableNames[i], all in one transaction as
        /// ExecSQLUpdateStatements runs them.
        /// </summary>
        public static bool RenameTables(NorvovikDBConnection norvovikDBConnection, string[] oldTableNames, string[] newTableNames)
        {
            // Pairs names by index, so newTableNames needs at least as many entries as
            // oldTableNames; a single rename runs without a transaction. Example: Old1 and New1
            // give ALTER TABLE Old1 RENAME TO New1.
            List<string> sqlStatements = new List<string>(oldTableNames.Length);
            for (int i = 0; i < oldTableNames.Length; i++)
            {
                sqlStatements.Add(String.Format("ALTER TABLE {0} RENAME TO {1}", oldTableNames[i], newTableNames[i]));
            }
            return ExecSQLUpdateStatements(norvovikDBConnection, sqlStatements);
        }

        /// <summary>
        /// Uses the AdminDBQueryHandler of the current settings for the null text, wrappers and
        /// date conversion.
        /// </summary>
        public static String ToDBValue(Object colValue, DBDataType dbDataType)
        {
            return ToDBValue(colValue, dbDataType, 
                      Base_Lib.Settings.Settings.CurrSettings.AdminDBQueryHandler);
        }

        /// <summary>
        /// Turns a value into SQL literal text using the handler's NullValue,
        /// StringTypeValuesWrapper and DateTypeValuesWrapper. A null reference gives NullValue.
        /// Text is wrapped with single quotes doubled, and empty text becomes an empty wrapped
        /// literal. For other types empty text becomes NullValue, so DBNull.Value, whose ToString
        /// is empty, maps to NullValue for non-text types but to an empty literal for Text.
        /// </summary>
        public static string ToDBValue(Object colValue, DBDataType dbDataType, DBMSQueryHandler dbmsQueryHandler)
        {
            if (colValue == null)
            {
                return dbmsQueryHandler.NullValue;
            }

            // TrimEnd with an empty array removes trailing white space, so "abc  " is written as
            // abc.
            String sourceStrValue = colValue.ToString().TrimEnd(new char[] { });

            if (dbDataType == DBDataType.Text)
            {
                if(sourceStrValue == String.Empty)
                {
                  return String.Format("{0}{0}", dbmsQueryHandler.StringTypeValuesWrapper);
                }
                else
                {
                  // Example: O'Brien becomes O''Brien between two StringTypeValuesWrapper strings.
                  return String.Format("{0}{1}{0}", dbmsQueryHandler.StringTypeValuesWrapper,
                      sourceStrValue.Replace("'", "''"));
                }
            }
            // This type expects a boxed YesNoValue, as the cast requires; Undefined becomes
            // NullValue, and any other value becomes its integer text.
            if (dbDataType == DBDataType.YesNoUndefNumericType)
            {
                YesNoValue yesNoValue = (YesNoValue)(colValue);
                if (yesNoValue == YesNoValue.Undefined)
                {
                    sourceStrValue = dbmsQueryHandler.NullValue;
                }
                else
                {
                    sourceStrValue = ((int)yesNoValue).ToString(); // In Access yesNoValue.ToString() is returning an int
                }                
            }

            if (sourceStrValue == String.Empty)
            {
                return dbmsQueryHandler.NullValue;
            }

            // Numeric values are converted again from the original object with the invariant
            // culture, so 2.5 is written as 2.5 even where the current culture uses a decimal
            // comma.
            if (dbDataType == DBDataType.Numeric)
            {
                return Convert.ToString(colValue, CultureInfo.InvariantCulture).TrimEnd(new char[] { });
            }
            if (dbDataType == DBDataType.Date)
            {
                DateTime transferredDate;
                int? year, month, day;
                // A boxed DateTime or DateTime? goes to ConvertDateTimeValueToDBValue; any other
                // value, such as a string, is parsed by HelperFunctions.TryParseDate with the
                // displayed date format, and the text it returns is wrapped in
                // DateTypeValuesWrapper.
                Nullable<DateTime> dateAsNullable = colValue as Nullable<DateTime>;
                if (dateAsNullable != null || colValue is DateTime)
                {
                    if (dateAsNullable == null)
                    {
                        dateAsNullable = (DateTime)colValue;
                    }
                    return dbmsQueryHandler.ConvertDateTimeValueToDBValue(dateAsNullable, true);
                }
                else
                {
                    HelperFunctions.TryParseDate(colValue.ToString(),
                                                Settings.Settings.CurrSettings.DisplayedDateFormat,
                                                US_European_DateFormat.EUROPEAN_YYYY_MM_DD, "-",
                                                out transferredDate, out sourceStrValue,
                                                out year, out month, out day);
                    return string.Format("{0}{1}{0}", dbmsQueryHandler.DateTypeValuesWrapper,
                      sourceStrValue);
                }
            }
            // Boolean and any other DBDataType without its own branch end here as the trimmed
            // ToString text, such as True.
            return sourceStrValue;
        }

        /// <summary>
        /// Reads a stored yes/no cell: after trimming, 1 gives Yes and 0 gives No; null, DBNull
        /// (whose text is empty) and any other text, such as True, give Undefined.
        /// </summary>
        public static YesNoValue GenerateFromDBStringValue(Object dbValue)
        {
            if (dbValue == null)
            {
                return YesNoValue.Undefined;
            }
            string dbValueAsString = dbValue.ToString().Trim();
            if (dbValueAsString == "1")
            {
                return YesNoValue.Yes;
            }
            if (dbValueAsString == "0")
            {
                return YesNoValue.No;
            }
            return YesNoValue.Undefined;
        }
    }
}
