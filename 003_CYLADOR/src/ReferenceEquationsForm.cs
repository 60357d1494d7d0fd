using System;
using System.Windows.Forms;
using System.Drawing;
using CYLADOR.SpirolaSettings;
using System.Data;
using CYLADOR.UserControls;
using System.Globalization;
using System.Collections.Generic;
using CYLADOR.ReferenceEq;
using CYLADOR.ReferenceEq.Custom;
using FormBase = Base_Lib.UserControls.FormBase;

namespace CYLADOR
{
    public partial class ReferenceEquationsForm : FormBase
    {
        #region Instance Variables

        private ReferenceEquations_Custom _customRefEquations;
        private List<ReferenceEquationParameters> _hankinsonRefEquations;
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
            // The grid shows the races the custom equations are used for; its race, sex and test
            // columns are read-only, the coefficients editable.
            _customRefEquations = new ReferenceEquations_Custom(null);
            _customRefEquations.CopyFrom(Settings.CurrSettings.ReferenceEquations.ReferenceEqs_Custom);
            dataGridViewCustomRefEquations.InitializeDataGridView(new List<RefEquationsForRace>(_customRefEquations.GetRefEquationsForRaces(true)).ToArray());
            DataGridViewColumn column = null;
            for (int i = 0; i < this.dataGridViewCustomRefEquations.Columns.Count; i++)
            {
                dataGridViewCustomRefEquations.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            //init the Hankinson equations data grid
            Settings.ControlStyles.ApplyGeneralStyleToDataGridView(this.dataGridViewHankinsonRefEquations, Settings.ControlStyles.DefaultDataGridViewStyles, DataGridViewTriState.False, true);

            dataGridViewHankinsonRefEquations.AutoGenerateColumns = true;
            dataGridViewHankinsonRefEquations.AllowUserToAddRows = false;
            dataGridViewHankinsonRefEquations.AllowUserToDeleteRows = false;
            // The user cannot edit the US population equations.
            dataGridViewHankinsonRefEquations.EditMode = DataGridViewEditMode.EditProgrammatically;
            _hankinsonRefEquations = new List<ReferenceEquationParameters>();
            foreach (RefEquationsForRace refEquationsForRace in Settings.CurrSettings.ReferenceEquations.ReferenceEqs_Hankinson.GetRefEquationsForRaces(true))
                _hankinsonRefEquations.AddRange(refEquationsForRace.Equations);
            // The grid makes its columns each time it binds the list; they are set up then.
            dataGridViewHankinsonRefEquations.DataBindingComplete += delegate { ConfigureHankinsonRefEquationsColumns(); };
            dataGridViewHankinsonRefEquations.DataSource = _hankinsonRefEquations;

            // Tab index 1 means the custom equations and 0 the US population ones; the Ok handler
            // maps the selected tab back to CustomLLN the same way, so the tab order must not
            // change.
            tabControlRefEquations.SelectedIndex = Settings.CurrSettings.ReferenceEquations.SelectedReferenceEquationType == ReferenceEquationsType.Custom ? 1 : 0;
        }
        #endregion

        private void ConfigureHankinsonRefEquationsColumns()
        {
            DataGridViewColumn column = null;
            for (int i = 0; i < this.dataGridViewHankinsonRefEquations.Columns.Count; i++)
            {
                column = dataGridViewHankinsonRefEquations.Columns[i];
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // race, sex, test and intercept are shown by their text forms, the first three first
                column.Visible = dataGridViewHankinsonRefEquations.Columns[column.DataPropertyName + "ToStr"] == null;
                column.HeaderText = column.DataPropertyName.Replace("ToStr", string.Empty);
            }
            foreach (string firstColumn in new string[] { "TestTypeToStr", "SexToStr", "RaceToStr" })
                dataGridViewHankinsonRefEquations.Columns[firstColumn].DisplayIndex = 0;
        }

        #region Event Handlers
        private void tabControlRefEquations_SelectedIndexChanged(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// save settings
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool customLLN = tabControlRefEquations.SelectedIndex == 1;
            Settings.CurrSettings.CYLADOR_LLN_Params.CustomLLN = customLLN;
            Settings.CurrSettings.ReferenceEquations.SelectedReferenceEquationType = customLLN ? ReferenceEquationsType.Custom : ReferenceEquationsType.USPopulation;
            // The edited values are copied into the settings before they are saved and the main
            // view is refreshed.
            Settings.CurrSettings.ReferenceEquations.ReferenceEqs_Custom.CopyFrom(_customRefEquations);
            Settings.CurrSettings.SaveSettingsToAppConfig();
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
                // Only the parameter columns (the editable ones) are checked.
                if (!grid.Columns[e.ColumnIndex].ReadOnly)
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
            _customRefEquations.PopulateWithEquations();
            dataGridViewCustomRefEquations.InitializeDataGridView(new List<RefEquationsForRace>(_customRefEquations.GetRefEquationsForRaces(true)).ToArray());
        }
        #endregion
    }
}
