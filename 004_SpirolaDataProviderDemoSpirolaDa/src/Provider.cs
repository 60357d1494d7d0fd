using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using SpirolaDataProviderBase.DB;

using AssmReferencedInSpirolaDataProviderDemo;

namespace SpirolaDataProviderDemo.SpirolaDataProvider {
	public class Provider : SpirolaDataProviderBase.ISpirolaDataProvider {
		DbDataReader _dbDataReader;
		DataSet _requiredTables;
		DataColumnCollection _spirolaTableColumns;
		DataTable _loadedRecords;
		int _numOfTestResults;
		protected int _numOfReturnedRecords;

		public Provider() {
		}

		#region ISpirolaDataProvider Members

		public string ProviderName {
			get { return "Spirola Data Provider Demo"; }
		}

		public string ProviderDescription {
			get { return "Allows opening a demo database 'SpirolaDataProviderDemo.mdb' in SPIROLA installation folder, or databases, which have exactly the same structure."; }
		}

		public SpirolaDataProviderBase.RecordRetreiveFunctionType RecordRetreiveFunctionType {
			get { return SpirolaDataProviderBase.RecordRetreiveFunctionType.GetDataReader; }
		}

		public string SupportedConnectionTypesDetails {
			get { return "SQL Server, MS Access, and ODBC connection created for SQL Server or MS Access databases."; }
		}

		public bool AllowsConfiguringProvider {
			get {
				return false;
			}
		}

		public void InitializeConfiguringProviderForm(Form configuringProviderForm) {
		}

		public bool ConnectionTypeIsSupported(DBConnectionOptions dbConnectionOptions) {
			// Only the Access and SQL Server handlers are accepted, because the query syntax built
			// in OnInitForDataLoading, such as TOP and the date wrapper, depends on them.
			return dbConnectionOptions.DbmsQueryHandler != null && (
				dbConnectionOptions.DbmsQueryHandler is MSAccess_DBMSQueryHandler ||
				dbConnectionOptions.DbmsQueryHandler is MSSQLServer_DBMSQueryHandler
			);
		}

		/// <returns>DbDataReader created using ExecuteReader method of DbCommand class.</returns>
		public DbDataReader GetDataReader() {
			// Null until OnInitForDataLoading has run in reader mode.
			return _dbDataReader;
		}

		public object[] GetNextRecord() {
			// Rows are handed out only in one-record-per-call mode; in the current mode this
			// always returns null and records come through GetDataReader instead.
			if (RecordRetreiveFunctionType == SpirolaDataProviderBase.RecordRetreiveFunctionType.GetNextRecord) {
				// _numOfReturnedRecords is the cursor into _loadedRecords; after the last row,
				// null signals the end.
				if (_numOfReturnedRecords < _numOfTestResults) {
					return _loadedRecords.Rows[_numOfReturnedRecords++].ItemArray;
				}
				return null;
			} else {
				return null;
			}
		}

		public void GetRequiredDatabaseObjects(
			out DataSet requiredTables, out DataSet requiredQueriesAndViews, out List<string> requiredStoredProcedureNames
		) {
			// Null before Init has been called.
			requiredTables = _requiredTables;
			requiredQueriesAndViews = null;
			requiredStoredProcedureNames = null;
		}

		/// <summary>
		/// Builds the table layouts the application expects: Participants with 8 columns and
		/// TestResults with 9, in this exact order.
		/// </summary>
		public void Init(string dedicatedFolderName, string appConfigFilePath) {
			_requiredTables = new DataSet();

			DataTable dataTable = null;
			DataColumn dataColumn = null;
			for (int i = 0; i < 2; i++) {
				if (i == 0) {
					dataTable = new DataTable("Participants");
				} else {
					dataTable = new DataTable("TestResults");
				}
				_requiredTables.Tables.Add(dataTable);
				// The loop has no bound; the final else in each table branch breaks once the
				// column index runs past the last defined column.
				for (int j = 0; ; j++) {
					if (i == 0) {
						if (j == 0) {
							dataColumn = new DataColumn("Id", typeof(Int64));
						} else if (j == 1) {
							dataColumn = new DataColumn("First_Name", typeof(string));
						} else if (j == 2) {
							dataColumn = new DataColumn("Middle_Initial", typeof(string));
						} else if (j == 3) {
							dataColumn = new DataColumn("Last_Name", typeof(string));
						} else if (j == 4) {
							dataColumn = new DataColumn("Sex", typeof(string));
						} else if (j == 5) {
							dataColumn = new DataColumn("Race", typeof(string));
						} else if (j == 6) {
							dataColumn = new DataColumn("BirthDate", typeof(System.DateTime));
						} else if (j == 7) {
							dataColumn = new DataColumn("Height", typeof(Int16));
						} else {
							break;
						}
					} else if (i == 1) {
						if (j == 0) {
							dataColumn = new DataColumn("Id", typeof(Int64));
						} else if (j == 1) {
							dataColumn = new DataColumn("TestDate", typeof(System.DateTime));
						} else if (j == 2) {
							dataColumn = new DataColumn("FEV1", typeof(float));
						} else if (j == 3) {
							dataColumn = new DataColumn("FVC", typeof(float));
						} else if (j == 4) {
							dataColumn = new DataColumn("FEV12", typeof(float));
						} else if (j == 5) {
							dataColumn = new DataColumn("FVC2", typeof(float));
						} else if (j == 6) {
							dataColumn = new DataColumn("QFEV1", typeof(string));
						} else if (j == 7) {
							dataColumn = new DataColumn("QFVC", typeof(string));
						} else if (j == 8) {
							dataColumn = new DataColumn("Oper", typeof(string));
						} else {
							break;
						}
					}
					// dataColumn is always freshly created above, because the break leaves the
					// loop before an index without a column can reach this line.
					dataTable.Columns.Add(dataColumn);
				}
			}
		}//Init

		public void OnInitForDataLoading(
			DbConnection dbConnection, DBConnectionOptions dbConnectionOptions, IList<string> listOfPartIdsToLoad,
			DateTime? testResultsDate_Start, DateTime? testResultsDate_End,
			out DataColumnCollection spirolaTableColumns, out int numOfTestResults
		) {

			Test t = new Test();
			t.DoSomething();

			// Throws if dbConnectionOptions is null; ConnectionTypeIsSupported is expected to have
			// accepted these options first.
			DBMSQueryHandler dbmsQueryHandler = dbConnectionOptions.DbmsQueryHandler;
			string query = null;
			string queryGetRecordsOneByOne = null;
			//We'll create queries for getting the records into two different tables 
			//using the same database System.Data.DataTable object. In general, the table and column names, as well as the order of columns,
			//do NOT need to be the same for a third-party provider. For example, one could bring table 'xyz' (with three collumns) into 
			//Spirola 'TestResults' table, and Spirola would get records just fine :-)
			for (int i = 1; i >= 0; i--) {
				#region build query string
				StringBuilder sb = new StringBuilder(2000);
				if (i == 1) {
					sb.Append("SELECT TOP 1 ");
				} else {
					sb.Append("SELECT ");
				}
				//
				sb.Append("Participants.Id as ID, First_Name, Middle_Initial, Last_Name, Sex, Race,BirthDate, Height, ");
				//For a third-party provider, it may be very inportant to return the columns of 'SpirolaTable #1' **EXACTLY** in the 
				//order specified above. However, this is **NOT** the case for 'SpirolaTable #2 ('TestResults').
				//One could place the following columns in ANY order into Spirola 'TestResults' table, and Spirola would retreive the records
				//just fine :-) So, the following 'append' is in here just for demonstration purposes:
				sb.Append("TestDate, FEV1, FVC, FEV12, FVC2, QFEV1,QFVC, Oper FROM  ");
				//
				if (listOfPartIdsToLoad != null && listOfPartIdsToLoad.Count > 0) {
					sb.Append("Participants INNER JOIN TestResults ");
				} else {
					//If no participants specified, we can join the tables the other way and potentially get faster response:
					sb.Append("TestResults INNER JOIN Participants ");
				}
				sb.Append("ON Participants.Id=TestResults.Id ");
				// Only the data query gets the participant and date filter; the TOP 1 query needs
				// just the column layout, so filtering it would only risk returning no schema
				// rows.
				if (i == 0) {
					string dateTypeValuesWrapper = dbmsQueryHandler.DateTypeValuesWrapper;
					string whereStr = HelperDBFunctions.GenerateFilterStrForSelectingTestResults(
						"Participants.Id", "TestDate", string.Empty, dateTypeValuesWrapper,
						listOfPartIdsToLoad, testResultsDate_Start, testResultsDate_End
					);
					if (!string.IsNullOrEmpty(whereStr)) {
						sb.Append(" WHERE ");
						sb.Append(whereStr);
					}
					queryGetRecordsOneByOne = sb.ToString();
				} else {
					query = sb.ToString();
				}
				#endregion build query string
			}//for (int i = 1; i >= 0; i--)
			//We will get the database column names from the following data table:
			DataTable dataTable = HelperDBFunctions.GetDataTable(dbConnection, CommandType.Text, query);
			// Column order here follows the SELECT list, so participant columns come before
			// test-result columns in every record handed over.
			_spirolaTableColumns = dataTable.Columns;
			spirolaTableColumns = _spirolaTableColumns;
			//
			if (RecordRetreiveFunctionType == SpirolaDataProviderBase.RecordRetreiveFunctionType.GetDataReader) {
				//Open a DbDataReader by yourself:
				DbCommand dbCommand = dbConnection.CreateCommand();
				dbCommand.CommandText = queryGetRecordsOneByOne;
				// The reader stays open on the caller's connection until OnLoadingCompleted closes
				// it; the connection must not be closed or reused for another reader before then.
				_dbDataReader = dbCommand.ExecuteReader();
				// -1 tells the caller the count is unknown, because a forward-only reader cannot
				// report its row total up front.
				_numOfTestResults = -1;
			} else {
				_loadedRecords = HelperDBFunctions.GetDataTable(dbConnection, CommandType.Text, queryGetRecordsOneByOne);
				_numOfReturnedRecords = 0;
				// Guards both a null table and null Rows so an empty or failed load reports 0
				// instead of throwing.
				_numOfTestResults = _loadedRecords == null ? 0 : _loadedRecords.Rows == null ? 0 : _loadedRecords.Rows.Count;
			}
			numOfTestResults = _numOfTestResults;
		}//OnInitForDataLoading

		public void OnLoadingCompleted() {
			// Checked for null because reader mode may never have been entered, and for IsClosed
			// so a repeated call does no work.
			if (_dbDataReader != null && !_dbDataReader.IsClosed) {
				try {
					_dbDataReader.Close();
				} catch (Exception) {
				}
			}
		}

		#endregion
	}//class
}//namespace
