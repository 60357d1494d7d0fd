using System;
using System.Windows.Forms;
using System.Drawing;
using CYLADOR.SpirolaSettings;
using System.Data;
using CYLADOR.UserControls;
using System.Globalization;

namespace CYLADOR
{
    public partial class ReferenceEquationsForm : FormBase
    {
        #region Instance Variables

        private DataTable _customRefEquationsDataTable;
        private DataTable _hankinsonRefEquationsDataTable;
        #endregion
        #region Constructors

        /// <summary>
        /// define a reference equations form for the currently active application
        /// </summary>
        public ReferenceEquationsForm()
        {
            InitializeComponent();
            InitControlsAtRuntime();
        }

        /// <summary>
        /// Create controls and initialize various members of this class with settings for the currently active application.
        /// </summary>
        private void InitControlsAtRuntime()
        {
            //init the custom equations data grid
            Settings.ControlStyles.ApplyGeneralStyleToDataGridView(this.dataGridViewCustomRefEquations, Settings.ControlStyles.DefaultDataGridViewStyles, DataGridViewTriState.False, true);

            dataGridViewCustomRefEquations.AutoGenerateColumns = true;
            dataGridViewCustomRefEquations.AllowUserToAddRows = false;
            dataGridViewCustomRefEquations.AllowUserToDeleteRows = false;
            dataGridViewCustomRefEquations.EditMode = DataGridViewEditMode.EditOnEnter;
            // Edits go to a copy, so the stored equations change only when Ok is pressed; Exit
            // leaves them untouched.
            _customRefEquationsDataTable = Settings.CUSTOM_REF_EQUATIONS.CloneDataTableWithRows();
            dataGridViewCustomRefEquations.DataSource = _customRefEquationsDataTable;
            DataGridViewColumn column = null;
            for (int i = 0; i < this.dataGridViewCustomRefEquations.Columns.Count; i++)
            {
                bool readOnly = false;
                dataGridViewCustomRefEquations.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // The first two columns are fixed and read-only; the rest are editable
                // coefficients.
                if (i == 0 || i == 1)
                {
                    readOnly = true;
                }
                else
                {
                    readOnly = false;
                }
                column = dataGridViewCustomRefEquations.Columns[i];
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.ReadOnly = readOnly;
            }

            //init the Hankinson equations data grid
            Settings.ControlStyles.ApplyGeneralStyleToDataGridView(this.dataGridViewHankinsonRefEquations, Settings.ControlStyles.DefaultDataGridViewStyles, DataGridViewTriState.False, true);

            dataGridViewHankinsonRefEquations.AutoGenerateColumns = true;
            dataGridViewHankinsonRefEquations.AllowUserToAddRows = false;
            dataGridViewHankinsonRefEquations.AllowUserToDeleteRows = false;
            // The user cannot edit the US population equations.
            dataGridViewHankinsonRefEquations.EditMode = DataGridViewEditMode.EditProgrammatically;
            _hankinsonRefEquationsDataTable = Settings.HANKINSON_REF_EQUATIONS.CloneDataTableWithRows();
            dataGridViewHankinsonRefEquations.DataSource = _hankinsonRefEquationsDataTable;
            for (int i = 0; i < this.dataGridViewHankinsonRefEquations.Columns.Count; i++)
            {
                column = dataGridViewHankinsonRefEquations.Columns[i];
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Tab index 1 means the custom equations and 0 the US population ones; the Ok handler
            // maps the selected tab back to CustomLLN the same way, so the tab order must not
            // change.
            tabControlRefEquations.SelectedIndex = Settings.CYLADOR_LLN_PARAMS.CustomLLN ? 1 : 0;
        }
        #endregion

        #region Event Handlers
        private void tabControlRefEquations_SelectedIndexChanged(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// save settings
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Settings.CYLADOR_LLN_PARAMS.CustomLLN = tabControlRefEquations.SelectedIndex == 1;
            DataTable data = (DataTable)dataGridViewCustomRefEquations.DataSource;
            // The edited values are copied into the settings before they are saved and the main
            // view is refreshed.
            Settings.CUSTOM_REF_EQUATIONS.LoadValuesFromDataTable(data);
            Settings.AddCustomReferenceEquationSettingsToXml();
            //could have changed!
            SpirolaForm.GetInstance().RefreshSpirola(true);

            Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region grid events

        /// <summary>
        /// Validation of the custom equations parameters in the dataGrid to make sure they have a numeric value.
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid == this.dataGridViewCustomRefEquations)
            {
                // Only parameter columns are checked. With a start column of 2 and 7 parameters,
                // columns 2 through 8 are validated.
                if (e.ColumnIndex >= Settings.CUSTOM_REF_EQUATIONS.ParametersStartCol && e.ColumnIndex < Settings.CUSTOM_REF_EQUATIONS.ParametersStartCol + Settings.CUSTOM_REF_EQUATIONS.NumOfParameters)
                {
                    double val = -1;
                    // A blank cell fails to parse and is rejected. Parsing follows the current
                    // culture's number format.
                    if (e.FormattedValue == null || !double.TryParse(e.FormattedValue.ToString(), out val))
                    {
                        MessageBox.Show("The value of parameter should numeric value. Please change the entered value, or press the 'escape' button to reset the cell value!");
                        // Cancelling keeps focus in the cell until a number is entered or Escape
                        // restores the old value.
                        e.Cancel = true;
                    }
                }

            }
        }

        /// <summary>
        /// Draw row numbers in the first unnamed row header cell.
        /// </summary>
        private void dataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // This handler serves both grids but always takes the custom grid's header colour.
            using (SolidBrush b = new SolidBrush(this.dataGridViewCustomRefEquations.RowHeadersDefaultCellStyle.ForeColor))
            {
                // The text sits about 10 pixels above the row's middle. With a top of 100 and a
                // bottom of 122, it is drawn at y = 101.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture), Settings.ControlStyles.DefaultDataGridViewStyles.CellsStyle.Font,
                    b, e.RowBounds.Left + 10, ((float)e.RowBounds.Top + e.RowBounds.Bottom) * 0.5f - 10);
            }
        }

        #endregion

        private void buttonResetCustomRefEqsToDefaults_Click(object sender, EventArgs e)
        {
            // This acts on the grid's own bound table; nothing is saved until Ok.
            Settings.CUSTOM_REF_EQUATIONS.ResetToDefaultValues(_customRefEquationsDataTable);
        }
        #endregion
    }
}
