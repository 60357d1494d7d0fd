/*
 * Writes risk results and a run summary into a Jet database through OLE DB. Each Update method
 * first calls its matching Create method, which either creates the table or, when the provider
 * reports that it already exists, deletes all its rows. As a result, every update replaces the
 * table's earlier contents. Each method builds its own connection string from the folder and file
 * name, opens it, and closes it in finally. OLE DB errors are written to the console and not
 * rethrown.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CYLADOR
{
	public class RiskListTable
	{
		public RiskListTable()
		{
		}

		/// <summary>
		/// The Data Source joins the folder and file with "/", so "C:/data" and "risk.mdb" give
		/// "C:/data/risk.mdb".
		/// </summary>
		public void CreatRiskerTable(string tableName, string databaseName, string databasePath)
		{
			string conString = 
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
				databasePath +"/"+
				databaseName;

			OleDbConnection dbCon = new OleDbConnection(conString);

			try
			{
				dbCon.Open(); 
	
				// The column order here must match the value order of the INSERT in
				// UpdateRiskerTable: the ID, then five single-character flags.
				string cmdString = "CREATE TABLE " + tableName + 
					" ( ID CHAR(20), FEV1_below_CYLADOR CHAR(1),Excessive_Slope CHAR(1)," + 
					"FEV1_below_LLN CHAR(1),FVC_below_LLN CHAR(1),Ratio_below_LLN CHAR(1))";
	
				OleDbCommand dbCommand=new OleDbCommand(cmdString,dbCon); 
	
				dbCommand.ExecuteNonQuery();
				
			}
			catch (OleDbException exc) 
			{
				// Only the provider's "already exists" message for this table is treated as
				// "table exists", so the table is emptied instead of recreated; other message text
				// falls through to the console log.
				if (exc.Errors[0].Message == "Table '" + tableName + "' already exists.")
				{
					string cmdString = "Delete * From "+ tableName;
					OleDbCommand dbCommand=new OleDbCommand(cmdString,dbCon); 
	
					dbCommand.ExecuteNonQuery();
				}
				else Console.WriteLine("Error: {0}", exc.Errors[0].Message);
			}
			finally
			{
				dbCon.Close();
			}	

		}

		public void UpdateRiskerTable(ArrayList RList, string tableName, string databaseName, string databasePath)
		{
			// Runs first so the table exists and is empty before the inserts; rows from a previous
			// run are discarded.
			CreatRiskerTable(tableName, databaseName, databasePath);
			Risker cRisker=new Risker();

			string conString = 
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
				databasePath +"/"+
				databaseName;

			OleDbConnection dbCon = new OleDbConnection(conString);

			try
			{
				dbCon.Open(); 
				
				// Every element must be a Risker, because the cast otherwise throws an
				// InvalidCastException that the OleDbException handler does not catch. An empty
				// list leaves the table empty.
				for (int i=0; i<RList.Count; i++)
				{
					cRisker=(Risker)RList[i];

					// The five flags are written into the SQL text in their string form; only the
					// ID is bound through the positional ? placeholder.
					string cmdString = "INSERT INTO " + 
						tableName + " VALUES( ?,"+
						cRisker.belowCYLADOR+","+
						cRisker.belowSlope+","+
						cRisker.belowLLN+","+
						cRisker.belowLLNFVC+","+
						cRisker.belowLLNRatio+")";
	
					OleDbCommand dbCommand=new OleDbCommand(cmdString,dbCon); 
					// OLE DB binds parameters by position, not by name. A null ID is stored as an
					// empty string.
					dbCommand.Parameters.AddWithValue("?", cRisker.ID == null ? "" : cRisker.ID.ToString());
		
					dbCommand.ExecuteNonQuery();
				}
			}
			catch (OleDbException exc) 
			{
				// A failed insert ends the loop, and rows inserted before it stay in the table
				// because no transaction wraps them.
				Console.WriteLine("Error: {0}", exc.Errors[0].Message);
			}
			finally
			{
				dbCon.Close();
			}	
				
		}

		public void CreateSummaryTable(string summaryTableName, string databaseName, string databasePath)
		{
			string conString = 
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
				databasePath +"/"+
				databaseName;

			OleDbConnection dbCon = new OleDbConnection(conString);

			try
			{
				dbCon.Open(); 
	
				// The four text columns come first, followed by eight int columns. This order must
				// match the VALUES list in UpdateSummaryTable.
				string cmdString = "CREATE TABLE " + summaryTableName + 
					" ( Created_Date CHAR(32), DataBaseName CHAR(60)," + 
					"DataTable CHAR(50),ExecutionTime CHAR(50),Total_Individuals int," + 
					"Total_IndividualsWith2obs int,Total_Risker int,Total_BelowCYLADOR int," +
					"Total_ExcessiveSlope int,Total_FEV1BelowLLN int,Total_FVCBelowLLN int,"+
					"Total_RatioBelowLLN int)";
	
				OleDbCommand dbCommand=new OleDbCommand(cmdString,dbCon); 
	
				dbCommand.ExecuteNonQuery();
				
				dbCommand.Prepare(); 
				
			}
			catch (OleDbException exc) 
			{
				if (exc.Errors[0].Message == "Table '" + summaryTableName + "' already exists.")
				{
					string cmdString = "Delete * From "+ summaryTableName;
					OleDbCommand dbCommand=new OleDbCommand(cmdString,dbCon); 
	
					dbCommand.ExecuteNonQuery();
				}
				else Console.WriteLine("Error: {0}", exc.Errors[0].Message);
			}
			finally
			{
				dbCon.Close();
			}	
		}

		public void UpdateSummaryTable(RiskListSummary CurrentSummary, string summaryTableName, string databaseName, string databasePath)
		{
			// Empties or creates the table first, so after this call it holds only the current
			// summary row.
			CreateSummaryTable(summaryTableName, databaseName, databasePath);

			string conString = 
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
				databasePath +"/"+
				databaseName;

			OleDbConnection dbCon = new OleDbConnection(conString);

			try
			{
				dbCon.Open(); 

				// The four ? placeholders fill Created_Date, DataBaseName, DataTable and
				// ExecutionTime in that order. The eight totals are written into the SQL text as
				// integers.
				string cmdString = "INSERT INTO " + 
					summaryTableName + " VALUES( ?,?,?,?," +
					CurrentSummary.Total_Individuals + " ," +
					CurrentSummary.Total_IndividualsWith2obs + "," +
					CurrentSummary.Total_Risker + "," +
					CurrentSummary.Total_BelowCYLADOR + "," +
					CurrentSummary.Total_ExcessiveSlope + "," +
					CurrentSummary.Total_FEV1BelowLLN + "," +
					CurrentSummary.Total_FVCBelowLLN + "," +
					CurrentSummary.Total_RatioBelowLLN + ")";
	
				OleDbCommand dbCommand=new OleDbCommand(cmdString,dbCon); 
				// DateTime.ToString uses the current culture's format, and the result is stored as
				// text in a CHAR(32) column.
				dbCommand.Parameters.AddWithValue("?", CurrentSummary.Create_Date.ToString());
				dbCommand.Parameters.AddWithValue("?", CurrentSummary.DataBase ?? "");
				dbCommand.Parameters.AddWithValue("?", CurrentSummary.DataTable ?? "");
				dbCommand.Parameters.AddWithValue("?", CurrentSummary.ExecutionTime ?? "");
		
				dbCommand.ExecuteNonQuery();
			}
			catch (OleDbException exc) 
			{
				Console.WriteLine("Error: {0}", exc.Errors[0].Message);
			}
			finally
			{
				dbCon.Close();
			}	
		}

	}
}
