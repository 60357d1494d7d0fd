/*
 * Builds a read-only grid that selects one full row at a time, with columns taken in order from a
 * fixed array. The base grid reads NumOfColumns for the column count, calls
 * CreateDataGridViewColumn once for each index, and binds to the empty list that
 * CreateBindingListDataSource returns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Base_Lib;
using ControlStyles = Base_Lib.Styles.ControlStyles;
using SpirolaAdvancedDataGridView = Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;

namespace CYLADOR.RiskListForms
{
    /// <summary>
    /// Grid of one page of the risk list; each column is bound to the RiskListRecord property of
    /// the same name. The intervention column stands at index 7, which RiskListReportForm's cell
    /// click reads.
    /// </summary>
    public class RiskListGridView : SpirolaAdvancedDataGridView
    {
        /// <summary>
        /// The array order is the column order, so index 7 is Last_Intervention_Summary; inserting,
        /// removing or moving an entry before it shifts that index.
        /// </summary>
        protected static readonly RiskListDataGridColumns[] _diplayedColumns = new RiskListDataGridColumns[]
        {
            RiskListDataGridColumns.ID,
            RiskListDataGridColumns.FEV1_Below_CYLADOR,
            RiskListDataGridColumns.Excessive_Slope,
            RiskListDataGridColumns.FEV1_Below_LLN,
            RiskListDataGridColumns.FVC_Below_LLN,
            RiskListDataGridColumns.Ratio_Below_LLN,
            RiskListDataGridColumns.High_Within_Person_Variation,
            RiskListDataGridColumns.Last_Intervention_Summary,
            RiskListDataGridColumns.FVC_Below_CYLADOR,
            RiskListDataGridColumns.High_Within_Person_Variation_FVC,
            RiskListDataGridColumns.Excessive_FVC_Slope
        };

        public void InitializeRiskListGridView()
        {
            this.InitializeDataGridView(true, false, true, DataGridViewTriState.True, ControlStyles.DataGridViewStylesWithMediumFonts);

            // These are set after the base call, so they override anything that call sets.
            this.ReadOnly = true;
            this.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.AutoGenerateColumns = false;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.MultiSelect = false;
        }

        protected override int NumOfColumns
        {
            get { return _diplayedColumns.Length; }
        }

        protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
        {
            // colInd runs from 0 to NumOfColumns - 1; for example, 1 gives FEV1_Below_CYLADOR.
            RiskListDataGridColumns colName = _diplayedColumns[colInd];
            DataGridViewColumn column = new DataGridViewTextBoxColumn();

            column.DataPropertyName = colName.ToString();
            // The name matches the bound property, so a column can be looked up by the enum name.
            column.Name = colName.ToString();
            column.HeaderText = HelperFunctions.EnumToString(colName);
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // With sorting off, rows stay in the bound list's order.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;

            return column;
        }

        public override IBindingList CreateBindingListDataSource()
        {
            return new RiskListDataSource();
        }
    }
}
