/*
 * Holds one run's metadata and totals; RiskListTable.UpdateSummaryTable stores these fields as a
 * single summary row, with null strings stored empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CYLADOR
{
	public class RiskListSummary
	{
		public DateTime Create_Date;
		public string DataBase;
		public string DataTable;
		public Int32 Total_Individuals, Total_IndividualsWith2obs, Total_Risker;
		public Int32 Total_BelowCYLADOR, Total_ExcessiveSlope;
		public Int32 Total_FEV1BelowLLN, Total_FVCBelowLLN, Total_RatioBelowLLN;
		public string ExecutionTime;
	}
}
