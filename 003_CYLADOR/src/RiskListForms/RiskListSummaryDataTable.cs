/*
 * Defines the RISK_LIST_SUMMARY table, with one integer column per member of its nested enum. The
 * columns are created in the enum's declaration order.
 */
using System;
using System.ComponentModel;
using Base_Lib.DB;
using Base_Lib;
using System.Data;
using System.Runtime.CompilerServices;
using SpirolaDataTypes = Base_Lib.DB.NorvovikDataTypes;

namespace CYLADOR.RiskListForms
{
    public class RiskListSummaryDataTable : DataTable
    {
        /// <summary>
        /// Adding a member here adds a column, and its position follows the declaration order.
        /// </summary>
        public enum RiskListSummaryDataGridColumns
        {
            [Description("ID")]
            ID = 0,
            [Description("Total Individuals Scanned")]
            Total_Individuals_Scanned,
            [Description("Total_Individuals_2_Or_More_Observs")]
            Total_Individuals_2_Or_More_Observs,
        }

        public RiskListSummaryDataTable()
        {
            TableName = "RISK_LIST_SUMMARY";

            Array riskListSummaryDataGridColumns = Enum.GetValues(typeof(RiskListSummaryDataGridColumns));
            foreach (RiskListSummaryDataGridColumns c in riskListSummaryDataGridColumns)
            {
                // The enum identifier becomes the column name, and the helper's display string
                // becomes the caption.
                DataColumn dataColumn = new DataColumn(c.ToString());
                dataColumn.Caption = HelperFunctions.EnumToString(c);
                // All summary values, including ID, are stored as integers.
                dataColumn.DataType = SpirolaDataTypes.IntType;
                Columns.Add(dataColumn);
            }
        }
    }
}
