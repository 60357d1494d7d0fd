/*
 * Contract a data provider plug-in implements. It covers a name and description, an optional
 * configuration form, which connection options it supports, and the tables, queries, views and
 * stored procedures it requires. It also covers initialization and record loading.
 * RecordRetreiveFunctionType has values that match the two loading members, GetDataReader and
 * GetNextRecord.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;
using SpirolaDataProviderBase.DB;

namespace SpirolaDataProviderBase
{
    public interface ISpirolaDataProvider
    {
        #region General interface

        String ProviderName { get; }

        String ProviderDescription { get; }

        bool AllowsConfiguringProvider { get; }
        void InitializeConfiguringProviderForm(Form configuringProviderForm);

        #endregion

        #region Retreiving records interface

        RecordRetreiveFunctionType RecordRetreiveFunctionType { get; }

        #endregion

        #region Supported Connection Types methods/properties

        String SupportedConnectionTypesDetails { get; }

        bool ConnectionTypeIsSupported(DBConnectionOptions dbConnectionOptions);

        #endregion

        #region SPIROLA database methods

        void GetRequiredDatabaseObjects(out DataSet requiredTables, out DataSet requiredQueriesAndViews, 
                                        out List<string> requiredStoredProcedureNames);

        #endregion

        #region Initialization methods

        void Init(String dedicatedDirectoryPath, String appConfigFilePath);

        /// <summary>
        /// Takes the connection, its options and id and date filters of the same kind that
        /// GenerateFilterStrForSelectingTestResults accepts. It returns the columns of the data to
        /// load and the number of test results through out parameters.
        /// </summary>
        void OnInitForDataLoading(DbConnection dbConnection, DBConnectionOptions dbConnectionOptions, 
                                    IList<string> listOfPartIdsToLoad, 
                                    DateTime? testResultsDate_Start, DateTime? testResultsDate_End,
                                    out DataColumnCollection spirolaTableColumns,
                                    out int numOfTestResults);

        void OnLoadingCompleted();

        #endregion

        #region Data loading interface

        // DbDataReader:
        // -------------
        DbDataReader GetDataReader();

        // instead of having implementations invent specially crafted methods for accessing the columns' values,
        // we'll let read the entire record and hand it off to the caller udo work with it as it wishes.
        Object[] GetNextRecord();

        #endregion
    }

    public enum RecordRetreiveFunctionType
    {
        GetNextRecord, 
        GetDataReader, 
    }
}
