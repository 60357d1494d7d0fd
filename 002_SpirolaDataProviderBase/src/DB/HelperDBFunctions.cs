/*
 * Static helpers that map a live DbConnection to a DBConnectionOptions.Connection_Type and its
 * ADO.NET provider factory, run queries into readers, data sets and tables, and build SQL text
 * fragments. GetDataset and GetDataTable rely on GetConnectionType and GetDBProviderFactory, so
 * they only work with OleDb, Odbc and SqlClient connections and return null for any other. The
 * string builders take value wrappers, such as those of a DBMSQueryHandler, as plain arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;

namespace SpirolaDataProviderBase.DB
{
    public class HelperDBFunctions
    {
        #region Static methods

        /// <summary>
        /// Checks the concrete class, so every OleDbConnection is reported as MSAccess whatever its
        /// OLE DB provider; anything else, including null, gives None.
        /// </summary>
        public static DBConnectionOptions.Connection_Type GetConnectionType(DbConnection dbConnection)
        {
            if (dbConnection is OleDbConnection)
                return (DBConnectionOptions.Connection_Type.MSAccess);
            else if (dbConnection is OdbcConnection)
                return (DBConnectionOptions.Connection_Type.ODBC);
            else if (dbConnection is SqlConnection)
                return (DBConnectionOptions.Connection_Type.SQLServer);

            return (DBConnectionOptions.Connection_Type.None);
        }

        public static DbProviderFactory GetDBProviderFactory(DBConnectionOptions.Connection_Type connection_Type)
        {
            String providerName;
            if (connection_Type == DBConnectionOptions.Connection_Type.MSAccess)
                providerName = "System.Data.OleDb";
            else if (connection_Type == DBConnectionOptions.Connection_Type.ODBC)
                providerName = "System.Data.Odbc";
            else if (connection_Type == DBConnectionOptions.Connection_Type.SQLServer)
                providerName = "System.Data.SqlClient";
            else
                return (null);

            // Looks up the provider by its invariant name in DbProviderFactories, which throws if
            // that provider is not registered.
            return (DbProviderFactories.GetFactory(providerName));
        }

        /// <summary>
        /// ExecuteReader needs the connection to be open already; the caller owns the returned
        /// reader and must close it.
        /// </summary>
        public static DbDataReader GetDataReader(DbConnection dbConnection, CommandType commandType, String sqlQueryString)
        {
            DbDataReader drTestResults = null;
            DbCommand ocmdTestResults = dbConnection.CreateCommand();

            ocmdTestResults.CommandType = commandType;
            ocmdTestResults.CommandText = sqlQueryString;

            drTestResults = ocmdTestResults.ExecuteReader();

            return (drTestResults);
        }

        /// <summary>
        /// One command is reused for every query, and each result is filled into its own table
        /// named Table_0, Table_1 and so on, in iteration order. DbDataAdapter.Fill opens a closed
        /// connection and closes it again afterwards. An empty collection returns an empty DataSet.
        /// </summary>
        public static DataSet GetDataset(DbConnection dbConnection, CommandType commandType, ICollection<String> sqlQueryStrings)
        {
            DbProviderFactory dbProviderFactory = GetDBProviderFactory(GetConnectionType(dbConnection));
            if (dbProviderFactory == null)
                return (null);

            DataSet dataSet = new DataSet();
            DbCommand ocmdTestResults = dbConnection.CreateCommand();
            ocmdTestResults.CommandType = commandType;

            int i = 0;
            foreach (string sqlCommand in sqlQueryStrings)
            {
                ocmdTestResults.CommandText = sqlCommand;
                using (DbDataAdapter adapter = dbProviderFactory.CreateDataAdapter())
                {
                    adapter.SelectCommand = ocmdTestResults;
                    adapter.Fill(dataSet, String.Format("Table_{0}", i));
                }

                i++;
            }

            return (dataSet);
        }

        /// <summary>
        /// Returns the first table of a single-query GetDataset, or null when GetDataset returns
        /// null or produces no table.
        /// </summary>
        public static DataTable GetDataTable(DbConnection dbConnection, CommandType commandType, String sqlCommand)
        {
            DataSet ds = GetDataset(dbConnection, commandType, new String[] { sqlCommand});
            if ((ds != null) && (ds.Tables.Count >= 1))
                return (ds.Tables[0]);

            return (null);
        }

        /// <summary>
        /// Builds a bracketed WHERE fragment: an OR group of id matches, followed by a lower and an
        /// upper date bound joined with AND. It returns an empty string when no filter is given.
        /// For ids A1 and O'B in column PartId with wrapper "'", and only a start date on TestDate
        /// with wrapper "#", the result is ((PartId='A1' OR PartId='O''B') AND TestDate &gt;= #d#),
        /// where d is the culture-dependent short date.
        /// </summary>
        public static String GenerateFilterStrForSelectingTestResults(String idColumnName, String testDateColumnName, 
                    String idValuesWrapperInQuery, String testDateValuesWrapperInQuery,
                    IList<string> listOfPartIdsToLoad, 
                    DateTime? testResultsDate_Start, DateTime? testResultsDate_End)
        {
            if (((listOfPartIdsToLoad != null) && (listOfPartIdsToLoad.Count > 0))
                || (testResultsDate_Start.HasValue || testResultsDate_End.HasValue))
            {
                StringBuilder strBld = new StringBuilder(2000);
                int filterCount = 0;

                strBld.Append("(");
                    
                    if ((listOfPartIdsToLoad != null) && (listOfPartIdsToLoad.Count > 0))
                    {
                        strBld.Append("(");
                        foreach (string partId in listOfPartIdsToLoad)
                        {
                            if (filterCount > 0)
                                strBld.Append(" OR ");

                            strBld.Append(idColumnName);
                            strBld.Append("=");
                            strBld.Append(idValuesWrapperInQuery);
                            // Single quotes are doubled whatever the wrapper is, so the id text
                            // changes even with a null or non-quote wrapper.
                            strBld.Append(partId.Replace("'", "''"));
                            strBld.Append(idValuesWrapperInQuery);

                            filterCount++;
                        }

                        strBld.Append(")");
                    }

                    if (testResultsDate_Start.HasValue)
                    {
                        // filterCount also counts the ids, so a date bound is joined with AND
                        // after the id group, and needs no AND when only dates are given.
                        if (filterCount > 0)
                            strBld.Append(" AND ");

                        strBld.Append(testDateColumnName);
                        strBld.Append(" >= ");
                        strBld.Append(testDateValuesWrapperInQuery);
                        strBld.Append(testResultsDate_Start.Value.ToShortDateString());
                        strBld.Append(testDateValuesWrapperInQuery);

                        filterCount++;
                    }

                    if (testResultsDate_End.HasValue)
                    {
                        if (filterCount > 0)
                            strBld.Append(" AND ");

                        strBld.Append(testDateColumnName);
                        strBld.Append(" <= ");
                        strBld.Append(testDateValuesWrapperInQuery);
                        strBld.Append(testResultsDate_End.Value.ToShortDateString());
                        strBld.Append(testDateValuesWrapperInQuery);

                        filterCount++;
                    }

                strBld.Append(")");

                return (strBld.ToString());
            }
            else
            {
                return (String.Empty);
            }
        }

        /// <summary>
        /// Joins the item.ToString() values with separator, wrapping each one; a null wrapper means
        /// no wrapping. For 1, 2, 3 with ", " and "'", the result is '1', '2', '3'; no items give
        /// an empty string.
        /// </summary>
        public static String ListToString(IEnumerable items, String separator, String itemValueWrapper)
        {
            if (itemValueWrapper == null)
                itemValueWrapper = String.Empty;

            StringBuilder strBld = new StringBuilder();
            int i = 0;
            foreach (object item in items)
            {
                if (i > 0)
                    strBld.Append(separator);
                strBld.Append(itemValueWrapper);
                strBld.Append(item.ToString());
                strBld.Append(itemValueWrapper);

                i++;
            }

            return (strBld.ToString());
        }

        #endregion
    }
}
