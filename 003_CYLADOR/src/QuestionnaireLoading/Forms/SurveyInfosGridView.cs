/*
 * Lists SurveyInfo items in a grid with four text columns (name, description, worksite, creation
 * date), three button columns, and an optional leading checkbox column.
 * InitializeDataGridView(showCheckbox) records whether the checkbox column exists. NumOfColumns,
 * GetColumnName and GetColumnIndex all use that flag to convert between ColumnNames values and
 * grid positions, shifting by one when the checkbox is hidden. CreateDataGridViewColumn uses
 * GetColumnName to decide the kind, width and header of each column. The selected survey is kept
 * in a static field, so every instance of this grid shares it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Base_Lib;
using Base_Lib.Styles;
using Base_Lib.UserControls;
using Base_Lib.UserControls.GridViews;
using Base_Lib.ExceptionHandling;

using CYLADOR.QuestionnaireLoading.BOL;
using SpirolaAdvancedDataGridView = Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;

namespace CYLADOR.QuestionnaireLoading.Forms
{
    public class SurveyInfosGridView : SpirolaAdvancedDataGridView
    {
        /// <summary>
        /// The declaration order gives each column's position when the checkbox is shown. Checked
        /// must stay first, because the index mapping drops only the first value when the checkbox
        /// is hidden.
        /// </summary>
        public enum ColumnNames
        {
            [Description("")]
            Checked,
            [Description("Survey Name")]
            Name,
            [Description("Description")]
            Description,
            [Description("Worksite")]
            WorksiteName,
            [Description("Date Created")]
            DateCreatedShort,
            [Description("Modify")]
            ModifySurveyButton,
            [Description("Delete")]
            DeleteSurveyButton,
            [Description("Questionnaires")]
            QuestionnairesButton
        }

        /// <summary>
        /// Static, so one selected survey is shared across all SurveyInfosGridView instances.
        /// </summary>
        protected static SurveyInfo _selectedSurvey;
        protected bool _showCheckbox;
        
        #region Constructors and Intializers:

        public SurveyInfosGridView() : base()
        {
        }

        public static SurveyInfo SelectedSurvey
        {
            get { return _selectedSurvey; }
            set { _selectedSurvey = value; }
        }

        public void InitializeDataGridView(bool showCheckbox)
        {
            // Set before the base call so that NumOfColumns and GetColumnName already see the
            // right value when the columns are built.
            _showCheckbox = showCheckbox;
            // Unlike DataProvidersGridView, this passes true as the first argument and
            // DataGridViewTriState.True to the base initialisation.
            base.InitializeDataGridView(true, false, true, DataGridViewTriState.True, Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts);
            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
        #endregion

        public CYLADOR.QuestionnaireLoading.BOL.SurveyInfoDataSource DataSource
        {
            get { return (CYLADOR.QuestionnaireLoading.BOL.SurveyInfoDataSource)base.DataSource; }
            set { base.DataSource = value; }
        }

        protected override int NumOfColumns
        {
            get 
            {
                // Eight enum values give eight columns with the checkbox, or seven without it.
                int numOfColumns = Enum.GetValues(typeof(ColumnNames)).Length;
                if (!_showCheckbox)
                {
                    numOfColumns--;
                }
                return numOfColumns;
            }
        }

        public override IBindingList CreateBindingListDataSource()
        {
            return new SurveyInfoDataSource();
        }

        /// <summary>
        /// Converts a column enum value to its grid position. For example, DeleteSurveyButton (6)
        /// is at position 6 with the checkbox and at 5 without it. Checked returns -1 when the
        /// checkbox is hidden, meaning there is no such column.
        /// </summary>
        public int GetColumnIndex(ColumnNames columnName)
        {
            int colInd_ = (int)columnName;
            if (_showCheckbox)
            {
                return colInd_;
            }
            else
            {
                if (columnName != ColumnNames.Checked)
                {
                    return colInd_ - 1;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// The inverse of GetColumnIndex: without the checkbox, grid position 0 becomes enum index
        /// 1, which is Name. A position beyond the enum range makes GetValue throw.
        /// </summary>
        public ColumnNames GetColumnName(int colInd)
        {
            if (!_showCheckbox)
            {
                colInd++;
            }
            return (ColumnNames)Enum.GetValues(typeof(ColumnNames)).GetValue(colInd);
        }

        /// <summary>
        /// Creates new grid view column which will be added to the grid
        /// </summary>
        /// <param name="colInd">Index of the column </param>
        /// <returns>Created new grid view column which will be added to the grid</returns>
        protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
        {
            ColumnNames columnName = GetColumnName(colInd);
            DataGridViewColumn newDataGridViewColumn = null;
            DataGridViewTextBoxColumn txtCol = null;
            DataGridViewButtonColumn btnCol = null;
            DataGridViewCheckBoxColumn chkCol = null;
            int width = -1;
            bool readOnly = true;
            string dataProp = null;

            // Survey data fields become text columns, and everything else becomes a checkbox or a
            // button column.
            if (columnName == ColumnNames.Name || columnName == ColumnNames.Description || columnName == ColumnNames.WorksiteName
                || columnName == ColumnNames.DateCreatedShort)
            {
                txtCol = new DataGridViewTextBoxColumn();
                newDataGridViewColumn = txtCol;
                // Name, Description and Worksite get a fixed width of 100 with an equal minimum.
                // DateCreatedShort keeps -1 and is sized to its cells further down.
                if (columnName == ColumnNames.Name)
                {
                    width = 100;
                }
                else if (columnName == ColumnNames.Description)
                {
                    width = 100;
                }
                else if (columnName == ColumnNames.WorksiteName)
                {
                    width = 100;
                }
                // Here dataProp holds the header caption, which is later assigned to HeaderText.
                dataProp = HelperFunctions.EnumToString(columnName);
            }
            else 
            {
                if (columnName == ColumnNames.Checked)
                {
                    chkCol = new DataGridViewCheckBoxColumn();
                    newDataGridViewColumn = chkCol;
                }
                else
                {
                    // Modify, Delete and Questionnaires all become button columns.
                    btnCol = new DataGridViewButtonColumn();
                    newDataGridViewColumn = btnCol;
                }
                // Checkbox and button columns get an empty header.
                dataProp = string.Empty;
            }

            if (width > 0)
            {
                newDataGridViewColumn.Width = width;
                newDataGridViewColumn.MinimumWidth = newDataGridViewColumn.Width;
            }
            else
            {
                newDataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            // Every column, buttons and checkbox included, binds to the property named like its
            // enum value. Button cells therefore show the bound value as their text.
            newDataGridViewColumn.DataPropertyName = columnName.ToString();
            // readOnly is never changed from true, so even the checkbox column cannot be toggled
            // by the user and must be set from code.
            newDataGridViewColumn.ReadOnly = readOnly;
            newDataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            newDataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            newDataGridViewColumn.HeaderText = dataProp;
            newDataGridViewColumn.Name = columnName.ToString();
            return newDataGridViewColumn;
        }
    }
}
