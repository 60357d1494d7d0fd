/*
 * Defines the RISK_LIST table, with one column per RiskListDataGridColumns member in enum order.
 * That order is the positional layout that RiskListDataSource relies on when it adds rows.
 */
using System;
using Base_Lib.DB;
using System.Data;
using Base_Lib;
using SpirolaDataTypes = Base_Lib.DB.NorvovikDataTypes;

namespace CYLADOR.RiskListForms
{
    public class RiskListDataTable : DataTable
    {
        #region CSharp Members

        #region Elementary Members

        protected System.Windows.Forms.Form _riskListReportForm;
        #endregion Elementary Members


        public RiskListDataTable()
        {
            TableName = "RISK_LIST";

            Array riskListDataGridColumns = Enum.GetValues(typeof(RiskListDataGridColumns));
            foreach (RiskListDataGridColumns c in riskListDataGridColumns)
            {
                // The column name is the enum identifier and the caption is its display form, so
                // renaming an enum member changes the column name.
                DataColumn dataColumn = new DataColumn(c.ToString());
                dataColumn.Caption = HelperFunctions.EnumToString(c);
                if (c == RiskListDataGridColumns.ID)
                {
                    // ID values longer than 30 characters break the column's MaxLength limit.
                    dataColumn.DataType = SpirolaDataTypes.StringType;
                    dataColumn.MaxLength = 30;
                }
                else
                    if (c == RiskListDataGridColumns.Last_Intervention_Summary)
                    {
                        dataColumn.DataType = SpirolaDataTypes.StringType;
                        dataColumn.MaxLength = 100;
                    }
                    else dataColumn.DataType = SpirolaDataTypes.ByteType;
                Columns.Add(dataColumn);
            }
        }


        #endregion CSharp Members
    }
}
