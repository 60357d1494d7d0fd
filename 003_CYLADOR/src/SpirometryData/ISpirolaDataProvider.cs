using System;
using System.Collections.Generic;
using System.Data;
using Base_Lib.DB;
using SPIROLA_Lib;

namespace CYLADOR.SpirometryData
{
    /// <summary>
    /// ISpirolaDataProvider - This interface is used to populate(load) spirometry data. 
    /// Spirometry data can be filtered by participant(s) and / or by date range.
    /// </summary>
    public interface ISpirolaDataProvider : SpirolaDataProviderBase.ISpirolaDataProvider
    {
        /// <summary>
        /// Called when the date needs to be filtered by the list of participants and date range. 
        /// </summary>
        /// <param name="spirolaDBConnection"></param>
        /// <param name="listOfSelectedPartIds">IList of selected participants (Id_Company) or null value if there is no participants filter.</param>
        /// <param name="testResultsDate_Start">Start date of test results to filter data or null if there is no such filter.</param>
        /// <param name="testResultsDate_End">End date of test results to filter data of null if there is no such filter.</param>
        /// <param name="spirolaTableColumns">Table columns.</param>
        /// <param name="numOfTestResults">The number of test results (number of rows in the SpirometryData table).</param>
        void OnInitForDataLoading(SpirolaDBConnection spirolaDBConnection, IList<string> listOfSelectedPartIds,
                                        DateTime? testResultsDate_Start, DateTime? testResultsDate_End, out DataColumnCollection spirolaTableColumns, out int numOfTestResults);

    }



}
