/*
 * Writes result data into a Jet database: it copies a data set's first table into a newly created
 * table, appends risk records one row each, and fills a summary table. Every method opens its own
 * connection from the database path, uses positional "?" parameters and closes the connection in
 * finally. OleDb errors are written to the console and not rethrown, so the caller learns of no
 * such failure. InsertCommand serves CreateDirtyTable and FillDirtyTable, which do the same work:
 * create the table from the source columns, load its empty schema, add the source rows and let the
 * adapter insert them. UpdateSummaryTable calls CreateSummaryTable first to make or empty the
 * summary table.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace CYLADOR
{
	public class DeletedRecords
	{

		public DeletedRecords()
		{
		}
        /// <summary>
        /// Example: for columns A, B and C the text grows to "?, ?, ?, ", the last two characters
        /// are cut, and the command becomes INSERT INTO t VALUES( ?, ?, ?). OleDb binds "?" by
        /// position, so the parameters follow the source's column order, which must match the
        /// target table's order. With no columns, Substring gets a length of -2 and throws.
        /// </summary>
        private static OleDbCommand InsertCommand(string tableName, DataTable source, OleDbConnection conn)
        {
            // One "?" a column, each filled from the row's column of the same name.
            OleDbCommand cmd = new OleDbCommand("", conn);
            string values="";
            foreach (DataColumn dc in source.Columns)
            {
                values = values+"?, ";
                cmd.Parameters.Add(new OleDbParameter("@"+dc.ColumnName, null)).SourceColumn = dc.ColumnName;
            }
            cmd.CommandText = "INSERT INTO "+tableName+" VALUES( "+values.Substring(0,values.Length-2)+")";
            return cmd;
        }
		/// <summary>
		/// The target table must not exist yet; otherwise CREATE TABLE throws an OleDbException,
		/// the handler logs it and no rows are copied.
		/// </summary>
		public void CreateDirtyTable(string TableName,string DataBaseName, DataSet SourceDS)
        {
            // Builds a "name type, " pair for each source column, using the Jet type that matches
            // the column's .NET type.
            string schema="";
            foreach (DataColumn dc in SourceDS.Tables[0].Columns)
                schema = schema+Base_Lib.DB.HelperDBFunctions.GenerateColumnTypeInfoToTableCreateModifSQL(dc.ColumnName, dc.DataType, dc.MaxLength, true)+", ";
            // Cuts the trailing ", ". A source table with no columns makes the length negative,
            // and the throw happens before the connection opens and outside the handler.
            schema = schema.Substring(0,schema.Length-2);
            string connStr =
                "Provider=Microsoft.Jet.OLEDB.4.0;"+@"Data Source=" + DataBaseName;

            OleDbConnection conn = new OleDbConnection(connStr);
            DataSet dataSet = new DataSet();
            try
            {  
                conn.Open();
                string cmdStr = "CREATE TABLE "+TableName+ " ( "+schema+")";

                OleDbCommand cmd = new OleDbCommand(cmdStr, conn);
                cmd.ExecuteNonQuery();

                cmdStr = "SELECT * FROM "+TableName;
                cmd = new OleDbCommand(cmdStr,conn);
                OleDbDataAdapter da = new OleDbDataAdapter(cmdStr,conn);
                da.InsertCommand = InsertCommand(TableName, SourceDS.Tables[0], conn);
                // Filling the new, empty table yields a table with the created columns and no
                // rows, so afterwards it holds exactly the source rows.
                da.Fill(dataSet);
                // Update(DataSet) acts on the table mapped as "Table", which is the one Fill
                // created, so the source rows are added to it as new rows.
                foreach (DataRow row in SourceDS.Tables[0].Rows)
                    dataSet.Tables[0].Rows.Add(row.ItemArray);
                // ItemArray copies values by position, so this relies on the created table having
                // the source's columns in the same order. Each added row is in the Added state, so
                // Update runs the insert command once per row and fills each "?" from the row's
                // column of the same name.
                da.Update(dataSet);
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                Console.WriteLine("Error: {0}", e.Errors[0].Message);
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Same steps as CreateDirtyTable, except that the column list is built inside the try. A
        /// source with no columns therefore fails after the connection opens, and that error is not
        /// an OleDbException, so it passes the handler.
        /// </summary>
        public void FillDirtyTable(string tableName,string databaseName,DataSet SourceDS)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"+
                @"Data Source=" + databaseName;

            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {  
                conn.Open();
                DataSet DataSet = new DataSet();

                string schema="";
                foreach (DataColumn dc in SourceDS.Tables[0].Columns)
                    schema = schema+Base_Lib.DB.HelperDBFunctions.GenerateColumnTypeInfoToTableCreateModifSQL(dc.ColumnName, dc.DataType, dc.MaxLength, true)+", ";
                schema = schema.Substring(0,schema.Length-2);
                string sql = "CREATE TABLE "+tableName+ " ( "+schema+")";
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "SELECT * FROM "+tableName;
                cmd = new OleDbCommand(sql, conn);

                OleDbDataAdapter myDA = new OleDbDataAdapter(sql, conn);
                myDA.InsertCommand = InsertCommand(tableName, SourceDS.Tables[0], conn);
                myDA.Fill(DataSet);
                foreach (DataRow row in SourceDS.Tables[0].Rows)
                    DataSet.Tables[0].Rows.Add(row.ItemArray);
                myDA.Update(DataSet);
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                Console.WriteLine("Error: {0}", e.Errors[0].Message);
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Each element must be a Risker; any other type throws an invalid cast that the handler
        /// does not catch.
        /// </summary>
        public void UpdateRiskerTable(ArrayList RList, string tableName, string databaseName)
        {
            Risker Current = new Risker();
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"+
                @"Data Source=" + databaseName;
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {  
                conn.Open();
                // Each Risker gets its own command, and the six values are bound in the target
                // table's column order: ID, then the five below-limit values. An error on one row
                // ends the loop, and rows already inserted remain.
                for (int i=0;i < RList.Count;i++) 
                {
                    Current = (Risker)RList[i];
                    string sql = "INSERT INTO "+tableName+" VALUES( ?,?,?,?,?,?)";
                    OleDbCommand cmd = new OleDbCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@ID", Current.ID);
                    cmd.Parameters.AddWithValue("@belowCYLADOR", Current.belowCYLADOR);
                    cmd.Parameters.AddWithValue("@belowSlope", Current.belowSlope);
                    cmd.Parameters.AddWithValue("@belowLLN", Current.belowLLN);
                    cmd.Parameters.AddWithValue("@belowLLNFVC", Current.belowLLNFVC);
                    cmd.Parameters.AddWithValue("@belowLLNRatio", Current.belowLLNRatio);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                Console.WriteLine("Error: {0}", e.Errors[0].Message);
            }
            finally
            {
                conn.Close();
            }
        }
        public void CreateSummaryTable(string summaryTableName, string databaseName)
        {
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"+
                @"Data Source=" + databaseName;
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {  
                conn.Open();

                // Twelve columns: four text columns for date, database, table and execution time,
                // then eight integer counts, in the order UpdateSummaryTable binds them.
                string sql = "CREATE TABLE "+summaryTableName+ " ( Created_Date CHAR(32), DataBaseName CHAR(60),DataTable CHAR(50),ExecutionTime CHAR(50),Total_Individuals int,Total_IndividualsWith2obs int,Total_Risker int,Total_BelowCYLADOR int,Total_ExcessiveSlope int,Total_FEV1BelowLLN int,Total_FVCBelowLLN int,Total_RatioBelowLLN int)";
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                cmd.ExecuteNonQuery();

                cmd.Prepare();
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                Console.WriteLine("Error: {0}", e.Errors[0].Message);
                // The expected text names RiskList_Summary, so existing rows are cleared only for
                // that table name and only when the provider reports the error in this exact
                // wording; any other table that already exists keeps its rows.
                if(e.Errors[0].Message == "Table 'RiskList_Summary' already exists.")
                {
                    // Runs on the still-open connection, since finally has not closed it yet; an
                    // error here is not caught by this handler.
                    string sql = "Delete * From "+summaryTableName;//Clear all table
                    OleDbCommand cmd = new OleDbCommand(sql,conn);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
        }
        public void UpdateSummaryTable(RiskListSummary CurrentSummary,string summaryTableName,string databaseName)
        {
            // Creates the table, or clears it when it already exists under the expected name, so
            // the insert below leaves a single summary row in that case.
            CreateSummaryTable(summaryTableName,databaseName);
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"+
                @"Data Source=" + databaseName;
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {  
                conn.Open();
                string sql = "INSERT INTO "+summaryTableName+" VALUES( ?,?,?,?,?,?,?,?,?,?,?,?)";
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                // The first four values are converted to strings to fit the CHAR columns; a null
                // becomes an empty string.
                cmd.Parameters.AddWithValue("@Created_Date", Convert.ToString((object)CurrentSummary.Create_Date));
                cmd.Parameters.AddWithValue("@DataBaseName", Convert.ToString((object)CurrentSummary.DataBase));
                cmd.Parameters.AddWithValue("@DataTable", Convert.ToString((object)CurrentSummary.DataTable));
                cmd.Parameters.AddWithValue("@ExecutionTime", Convert.ToString((object)CurrentSummary.ExecutionTime));
                // The counts are bound unchanged, in the same order as the int columns created by
                // CreateSummaryTable.
                cmd.Parameters.AddWithValue("@Total_Individuals", CurrentSummary.Total_Individuals);
                cmd.Parameters.AddWithValue("@Total_IndividualsWith2obs", CurrentSummary.Total_IndividualsWith2obs);
                cmd.Parameters.AddWithValue("@Total_Risker", CurrentSummary.Total_Risker);
                cmd.Parameters.AddWithValue("@Total_BelowCYLADOR", CurrentSummary.Total_BelowCYLADOR);
                cmd.Parameters.AddWithValue("@Total_ExcessiveSlope", CurrentSummary.Total_ExcessiveSlope);
                cmd.Parameters.AddWithValue("@Total_FEV1BelowLLN", CurrentSummary.Total_FEV1BelowLLN);
                cmd.Parameters.AddWithValue("@Total_FVCBelowLLN", CurrentSummary.Total_FVCBelowLLN);
                cmd.Parameters.AddWithValue("@Total_RatioBelowLLN", CurrentSummary.Total_RatioBelowLLN);
                cmd.ExecuteNonQuery();
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                Console.WriteLine("Error: {0}", e.Errors[0].Message);
            }
            finally
            {
                conn.Close();
            }
        }
	}
}
