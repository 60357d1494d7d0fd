/*
 * Inspects a Jet database given as a folder and a file name, joined with "/". GetTables and
 * GetTagTable check the user-table list for fixed table names. GetAction looks for a value
 * anywhere in the column schema of one table.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace CYLADOR
{
	public class DetermineTables
	{
        public DetermineTables()
        {
        }
        /// <summary>
        /// Returns true only when both Risk_List and RiskList_Summary exist; a failed connection or
        /// schema read is logged and gives false.
        /// </summary>
        public static bool GetTables(string databaseName,string databasePath)
        {
            bool flag = false;
            bool flagR = false;
            DataTable dtSchema;

            string connectionString = 
                @"Provider=Microsoft.Jet.OLEDB.4.0;" +
                @"Data Source="+databasePath+"/"+databaseName;

            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {  
                conn.Open();
                // The fourth restriction limits the rows to type TABLE, which leaves out views and
                // system tables; column 2 of each row is the table name.
                dtSchema = conn.GetOleDbSchemaTable(
                    System.Data.OleDb.OleDbSchemaGuid.Tables,
                    new Object[] {null, null, null, "TABLE"});
                for(int i = 0; i < dtSchema.Rows.Count ; i++)
                {
                    if(dtSchema.Rows[i].ItemArray[2].ToString()=="Risk_List")flag = true;
                    if(dtSchema.Rows[i].ItemArray[2].ToString()=="RiskList_Summary")flagR = true;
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
            return (flag&flagR);
        }
        /// <summary>
        /// Same check, for the single table Tag_List.
        /// </summary>
        public static bool GetTagTable(string databaseName,string databasePath)
        {
            bool flag = false;
            DataTable dtSchema;

            string connectionString = 
                @"Provider=Microsoft.Jet.OLEDB.4.0;" +
                @"Data Source="+databasePath+"/"+databaseName;

            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {  
                conn.Open();
                dtSchema = conn.GetOleDbSchemaTable(
                    System.Data.OleDb.OleDbSchemaGuid.Tables,
                    new Object[] {null, null, null, "TABLE"});
                for(int i = 0; i < dtSchema.Rows.Count ; i++)
                {
                    if(dtSchema.Rows[i].ItemArray[2].ToString()=="Tag_List")flag = true;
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
            return (flag);
        }
        /// <summary>
        /// Unlike the other two methods, this one catches nothing: an open or query error reaches
        /// the caller.
        /// </summary>
        public static bool GetAction(string Act, string tableName,string databaseName, string databasePath)
        {
            bool flag = false;
            OleDbConnection Con = new OleDbConnection();
            OleDbCommand Cmd = new OleDbCommand();
            Con.ConnectionString =@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + databasePath+"/"+databaseName;
            Con.Open();
            Cmd.Connection=Con;
            Cmd.CommandText="SELECT * FROM "+tableName;

            DataTable dt;
            // KeyInfo adds key and base-table details to the schema. Each schema row describes one
            // column of the table, and every cell of it, such as the name, size or type, is
            // compared as text with Act. Every cell read before a match is printed to the console.
            OleDbDataReader Reader = Cmd.ExecuteReader(CommandBehavior.KeyInfo);
            dt=Reader.GetSchemaTable();
            foreach(DataRow row in dt.Rows)
            {
                foreach(DataColumn col in dt.Columns)
                {
                    Console.WriteLine(col.ColumnName+" = " + row[col].ToString());
                    if(row[col].ToString()==Act)
                    { flag =true;
                        Reader.Close();
                        Con.Close();
                        return flag;}
                }
            } 
            Reader.Close();
            Con.Close();
            return flag;
        }
	}
}
