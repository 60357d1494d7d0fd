/*
 * Shows SpirolaDataProvider items in a grid with two read-only columns: a compatibility image and
 * the provider file name. InitializeDataGridView must be called first. It runs the base setup,
 * stores the SpirolaDataProviders whose SelectedDataProvider drives highlighting, and binds an
 * empty DataProvidersDataSource. The NumOfColumns and CreateDataGridViewColumn overrides supply
 * one column per ColumnNames value. On each invalidation, FormatRows recolours the rows so that
 * the provider held in SelectedDataProvider, and no other row, is painted in the selection
 * colours, whichever cell the grid itself has selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Base_Lib;
using Base_Lib.Styles;
using Base_Lib.UserControls;
using Base_Lib.UserControls.GridViews;
using Base_Lib.ExceptionHandling;

using CYLADOR.SpirolaSettings;
using SpirolaAdvancedDataGridView = Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;
using ControlStyles = Base_Lib.Styles.ControlStyles;

namespace CYLADOR.OpenDatasetForms
{
    public class DataProvidersGridView : SpirolaAdvancedDataGridView
    {
        /// <summary>
        /// The order of the values sets the column order: index 0 is the image column and index 1
        /// is the file name. Each value's name is also the property the column binds to.
        /// </summary>
        public enum ColumnNames
        {
            [Description("Compatible with Database")]
            IsCompatibleWithDBImage,
            [Description("Data Provider File")]
            ProviderFileName
        }

        protected SpirolaDataProviders _spirolaDataProviders;
        /// <summary>
        /// Becomes true once FormatRows has cached the grid's default row colours, so they are read
        /// from RowsDefaultCellStyle a single time and later per-row style changes never replace
        /// them.
        /// </summary>
        protected bool _cellFormattingDone = false;
        protected Color _rowsBackColor;
        protected Color _rowsForeColor;
        /// <summary>
        /// The cached selection colours are painted as the normal back and fore colours of the row
        /// whose item is the selected provider.
        /// </summary>
        protected Color _sellectedRowsBackColor;
        protected Color _sellectedRowsForeColor;

#region Construction and intialisation:

        public DataProvidersGridView()
        { }

        /// <summary>
        /// Must run before rows are bound, because FormatRows dereferences the stored
        /// SpirolaDataProviders as soon as the grid has rows matching the data source.
        /// </summary>
        public void InitializeDataGridView(SpirolaDataProviders spirolaDataProviders)
        {
            base.InitializeDataGridView(false, false, true, DataGridViewTriState.False, ControlStyles.DataGridViewStylesWithMediumFonts);
            _spirolaDataProviders = spirolaDataProviders;

            // Editing can start only from code, and every column is also created read-only, so
            // users cannot change cells.
            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            DataSource = new DataProvidersDataSource();
        }

        /// <summary>
        /// Hides the base DataSource with a typed version. The getter casts, so a null source comes
        /// back as null, and a source of any other type throws InvalidCastException.
        /// </summary>
        public DataProvidersDataSource DataSource
        {
            get { return (DataProvidersDataSource)base.DataSource; }
            set { base.DataSource = value; }
        }

        protected override int NumOfColumns
        {
            get { return Enum.GetValues(typeof(ColumnNames)).Length; }
        }

        public override IBindingList CreateBindingListDataSource()
        {
            return new DataProvidersDataSource();
        }

        protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
        {
            // Maps a grid position to an enum value by order, for example 1 to ProviderFileName.
            // An index past the last value makes GetValue throw.
            ColumnNames columnName = (ColumnNames)Enum.GetValues(typeof(ColumnNames)).GetValue(colInd);
            DataGridViewColumn newDataGridViewColumn = null;
            DataGridViewTextBoxColumn txtCol = null;
            DataGridViewImageColumn imgCol = null;
            // Width stays -1 in this grid, so sizing is decided by the AutoSizeMode branches
            // below.
            int width = -1;
            bool readOnly = true;
            string dataProp = columnName.ToString();

            if (columnName == ColumnNames.IsCompatibleWithDBImage)
            {
                // The false argument makes the column treat its values as Image objects rather
                // than Icons.
                imgCol = new DataGridViewImageColumn(false);
                newDataGridViewColumn = imgCol;
            }
            else if (columnName == ColumnNames.ProviderFileName) 
            {
                txtCol = new DataGridViewTextBoxColumn();
                newDataGridViewColumn = txtCol;
            }

            if (width > 0)
            {
                newDataGridViewColumn.Width = width;
                newDataGridViewColumn.MinimumWidth = newDataGridViewColumn.Width;
            }
            else if (columnName == ColumnNames.ProviderFileName)
            {
                // The file name column takes the width left over in the grid.
                newDataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else
			{
                // The image column shrinks or grows to fit the largest cell, header included.
                newDataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            // Binding is by the enum name, so each item in the data source needs public properties
            // named IsCompatibleWithDBImage and ProviderFileName.
            newDataGridViewColumn.DataPropertyName = dataProp;
            newDataGridViewColumn.ReadOnly = readOnly;
            newDataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            newDataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            newDataGridViewColumn.HeaderText = HelperFunctions.EnumToString(columnName);
            newDataGridViewColumn.Name = columnName.ToString();
            return newDataGridViewColumn;
        }

#endregion

        /// <summary>
        /// Every repaint request re-applies the row colours, so a change to SelectedDataProvider
        /// shows up on the next invalidation without an explicit call.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            FormatRows();
        }

        protected void FormatRows()
        {
            // Skips the pass while there is nothing to colour, or while the grid rows and the data
            // source count differ (for example mid-binding), because the loop below assumes
            // Rows[i] shows DataSource[i].
            if (DataSource == null || DataSource.Count != Rows.Count || DataSource.Count == 0)
            {
                return;
            }

            if (!_cellFormattingDone)
            {
                DataGridViewCellStyle style = RowsDefaultCellStyle;
                _rowsBackColor = style.BackColor;
                _rowsForeColor = style.ForeColor;
                _sellectedRowsBackColor = style.SelectionBackColor;
                _sellectedRowsForeColor = style.SelectionForeColor;
                _cellFormattingDone = true;
            }

            // The selected row is found by comparing each item with SelectedDataProvider using ==.
            for (int i = 0; i < DataSource.Count; i++)
            {
                DataGridViewRow row = Rows[i];
                if (DataSource[i] == _spirolaDataProviders.SelectedDataProvider)
                {
                    row.DefaultCellStyle.BackColor = _sellectedRowsBackColor;
                    row.DefaultCellStyle.ForeColor = _sellectedRowsForeColor;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = _rowsBackColor;
                    row.DefaultCellStyle.ForeColor = _rowsForeColor;
                }
                // Making the selection colours equal to the row's own colours hides the grid's
                // normal selection highlight. If the user clicks row 2 while the selected provider
                // sits in row 0, row 0 looks selected and row 2 looks plain.
                row.DefaultCellStyle.SelectionBackColor = row.DefaultCellStyle.BackColor;
                row.DefaultCellStyle.SelectionForeColor = row.DefaultCellStyle.ForeColor;
            }
        }
    }
}
