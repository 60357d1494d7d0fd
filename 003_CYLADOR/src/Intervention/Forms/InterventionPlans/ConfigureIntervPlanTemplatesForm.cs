/*
 * Shows every intervention plan template from the admin database in a grid and lets the user
 * create, open, delete or set the default template. The constructor builds the controls, then
 * InitControlsAtRuntime defines the grid columns and the backing DataTable, then
 * LoadIntervPlanSchemas fills that table. The grid is bound to _intervPlanSchemasDataTable, and
 * all three code paths share it. Each action that changes templates clears its rows and calls
 * LoadIntervPlanSchemas again, because that method only appends rows. The click handler finds the
 * action by the grid column index, which InitControlsAtRuntime keeps equal to the ColumnNames
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using CYLADOR.Library;
using CYLADOR.Intervention.DAL;
using Base_Lib;

namespace CYLADOR.Intervention.Forms.InterventionPlans
{
    public partial class ConfigureIntervPlanTemplatesForm : Form
    {
        #region Constructor

        public ConfigureIntervPlanTemplatesForm()
        {
            InitializeComponent();
            // Must run before loading: the DataTable columns it adds are what the positional row
            // arrays in LoadIntervPlanSchemas fill, and without them Rows.Add would fail.
            InitControlsAtRuntime();
            LoadIntervPlanSchemas();
        }

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Reads all rows of tblIntervPlanSchema over a connection opened here and closed in the
        /// finally block. For each row it appends one DataTable row and updates the two header
        /// labels. Errors are shown in a message box and never rethrown. It appends rather than
        /// replaces, so callers clear the table first.
        /// </summary>
        private void LoadIntervPlanSchemas()
        {
            OleDbConnection dbConn = null;

            try
            {
                dbConn = new OleDbConnection(SpirolaSettings.Settings.ConnectionStrForAdminDb);
                dbConn.Open();

                IntervPlanDao.LoadIntervPlanPreferences(dbConn);
                // The helper takes an array of command texts; the result table is then fetched by
                // the name "Table_0" rather than by index.
                DataSet dset = HelperDBFunctions.GetDataset(dbConn, CommandType.Text, new string[] { "SELECT * FROM tblIntervPlanSchema" });


                if (dset != null)
                {
                    DataTable dset0 = dset.Tables["Table_0"];
                    // On success this count is 0 or more, which later keeps the form open. It is
                    // never reset to -1 before a reload, so only a failure on the first load,
                    // while it still holds its initial -1, closes the form.
                    _numOfIntervPlaSchemas = dset0.Rows.Count;
                    labelNumOfIntervPlanTemplatesValue.Text = _numOfIntervPlaSchemas.ToString();

                    foreach (DataRow drow in dset0.Rows)
                    {
                        // Id is read through a decimal-to-long conversion and .Value is taken at
                        // once, so a row whose conversion yields null throws here and the catch
                        // shows the message.
                        long intervPlanSchemaId = HelperFunctions.ConvertDecimalToLong(drow["Id"]).Value;
                        string intervPlanSchemaName = (string)drow["Name"];

                        // Seven slots, one per DataTable column, placed by ColumnNames value. For
                        // example, the id lands at index 5 and the plan-count placeholder at 6;
                        // neither has a grid column, so both stay hidden.
                        object[] rowElements = new object[7];
                        rowElements[(int)ColumnNames.InterPlanTemplateName] = drow["Name"];
                        // Only the row matching DEFAULT_INTERV_PLAN_SCHEMA_ID sets the default
                        // label. If no row matches, the label keeps its previous text ("None" on
                        // first load).
                        if (intervPlanSchemaId == IntervPlanDao.DEFAULT_INTERV_PLAN_SCHEMA_ID)
                        {
                            _defaultIntervPlanSchemaName = intervPlanSchemaName;
                            rowElements[(int)ColumnNames.IsDefaultPlanTemplate] = "Yes";
                            labelDefaultIntervPlanTemplateValue.Text = _defaultIntervPlanSchemaName;
                        }
                        else
                            rowElements[(int)ColumnNames.IsDefaultPlanTemplate] = "No";

                        rowElements[(int)ColumnNames.SetAsDefaultPlanTemplate] = "Set";
                        rowElements[(int)ColumnNames.ModifyPlanTemplate] = "View/Modify";
                        rowElements[(int)ColumnNames.DeletePlanTemplate] = "Delete";
                        rowElements[(int)ColumnNames.InterPlanTemplateId] = intervPlanSchemaId;
                        // Placeholder only: the delete handler asks the database for the real
                        // count rather than reading this column.
                        rowElements[(int)ColumnNames.NumOfPlansUsingSchema] = -1;

                        _intervPlanSchemasDataTable.Rows.Add(rowElements);
                    }


                }
                else
                    throw new Exception(string.Format("Failed to load the intervantion plan templates from the database: {0}", dbConn.Database));

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                // Close errors are swallowed so they cannot replace the message of an earlier
                // failure.
                if (dbConn != null && dbConn.State != ConnectionState.Closed)
                {
                    try
                    {
                        dbConn.Close();
                    }
                    catch { }
                }
            }

            // Reached after the catch too, so a failed first load closes the form. From the
            // constructor the window handle does not exist yet, so closing is deferred to the
            // Shown event.
            if (_numOfIntervPlaSchemas < 0)
            {
                if (IsHandleCreated)
                    Close();
                else
                    Shown += (sender, e) => Close();
            }
        }

        private void buttonCloseForm_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonCreateNewIntervPlanTemplate_Click(object sender, EventArgs e)
        {
            // -1 is the id passed when no template exists yet, so the designer form opens to
            // create a new one.
            modifyCreateIntervPlanSchema(-1);
        }

        /// <summary>
        /// Opens the designer for the given id, then rebuilds the grid. Clearing first is required;
        /// without it every template would be listed twice after the reload.
        /// </summary>
        private void modifyCreateIntervPlanSchema(long intervPlanSchemaId)
        {
            IntervPlanTemplateDesignerForm.OpenLoadIntervPlanTemplateDesignerForm(this, intervPlanSchemaId);
            _intervPlanSchemasDataTable.Rows.Clear();
            LoadIntervPlanSchemas();
        }

        /// <summary>
        /// The row's View/Modify opens its template, Set makes it the default template, Delete deletes
        /// it after a confirmation, unless it is the default template or plans use it.
        /// </summary>
        private void dataGridViewIntervPlanSchemas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header row was clicked, which has no bound template.
            if (e.RowIndex < 0)
                return;
            // The id comes from the bound DataRowView, not from a grid cell, because the id column
            // has no grid column. The cast to long matches the long type of that DataTable column.
            long intervPlanSchemaId = (long)((DataRowView)dataGridViewIntervPlanSchemas.Rows[e.RowIndex].DataBoundItem)[(int)ColumnNames.InterPlanTemplateId];
            // Grid columns 2, 3 and 4 are the Set, View/Modify and Delete buttons. Clicks on
            // columns 0 and 1 match none of the branches and do nothing.
            if (e.ColumnIndex == (int)ColumnNames.ModifyPlanTemplate)
                modifyCreateIntervPlanSchema(intervPlanSchemaId);
            else if (e.ColumnIndex == (int)ColumnNames.SetAsDefaultPlanTemplate)
            {
                // The template is loaded and saved straight back, with an empty list and the last
                // argument true; the grid is then rebuilt to show the new default.
                IntervPlanDao.SaveIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb, IntervPlanDao.LoadIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb, intervPlanSchemaId, true),
                                                   new List<List<long>>(), true);
                _intervPlanSchemasDataTable.Rows.Clear();
                LoadIntervPlanSchemas();
            }
            else if (e.ColumnIndex == (int)ColumnNames.DeletePlanTemplate)
            {
                // The checks run in order: default template first, then plans using it, and only
                // then the Yes/No prompt. The plan count needs a full schema load from the
                // database.
                if (intervPlanSchemaId == IntervPlanDao.DEFAULT_INTERV_PLAN_SCHEMA_ID)
                    MessageBox.Show("The default intervention plan template cannot be deleted. Set another template as the default first.");
                else if (IntervPlanDao.LoadIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb, intervPlanSchemaId, true).SchemaStatistics.NumOfPlansUsingThePlanSchema > 0)
                    MessageBox.Show("This intervention plan template cannot be deleted: there are intervention plans that use it.");
                else if (MessageBox.Show(string.Format("Do you want to delete the intervention plan template '{0}'?", dataGridViewIntervPlanSchemas.Rows[e.RowIndex].Cells[(int)ColumnNames.InterPlanTemplateName].Value),
                                         "Deleting the intervention plan template...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    IntervPlanDao.DeleteIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb, intervPlanSchemaId);
                    _intervPlanSchemasDataTable.Rows.Clear();
                    LoadIntervPlanSchemas();
                }
            }
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Applies shared style settings to the form, its buttons and labels, and the grid. It then
        /// defines the DataTable schema and the five visible grid columns. It runs once, from the
        /// constructor, before any data is loaded.
        /// </summary>
        private void InitControlsAtRuntime()
        {
            BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;
            groupBoxTop.BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;
            groupBoxCenter.BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;
            dataGridViewIntervPlanSchemas.BackgroundColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;

            // Indices 0–1 pick the two buttons and 2–5 the four labels; each control gets the
            // button style or the large label style.
            for (int controlColumnIndex = 0; controlColumnIndex < 6; controlColumnIndex++)
            {
                Control ctrl = null;
                Label label = null;
                TextBoxBase textbox = null;

                switch (controlColumnIndex)
                {
                    case 0: ctrl = buttonCreateNewIntervPlanTemplate; break;
                    case 1: ctrl = buttonCloseForm; break;
                    case 2: label = labelNumOfIntervPlanTemplatesValue; break;
                    case 3: label = labelDefaultIntervPlanTemplateValue; break;
                    case 4: label = labelNumOfIntervPlanTemplates; break;
                    case 5: label = labelDefaultIntervPlanTemplate; break;
                }

                if (ctrl != null)
                {
                    ctrl.BackColor = Base_Lib.Styles.ControlStyles.ButtonsStyle.BackgroundColor;
                    ctrl.ForeColor = Base_Lib.Styles.ControlStyles.ButtonsStyle.ForegroundColor;
                    ctrl.Font = Base_Lib.Styles.ControlStyles.ButtonsStyle.Font;
                }
                else if (label != null)
                {
                    label.ForeColor = Base_Lib.Styles.ControlStyles.LabelsStyleBig.ForegroundColor;
                    label.Font = Base_Lib.Styles.ControlStyles.LabelsStyleBig.Font;
                }
                else if (textbox != null)
                {
                    textbox.BackColor = Color.White;
                    textbox.ForeColor = Base_Lib.Styles.ControlStyles.ControlsStyleBig.ForegroundColor;
                    textbox.Font = Base_Lib.Styles.ControlStyles.ControlsStyleBig.Font;
                }
            }

            // Cells can only be edited from code, so clicks on button cells raise CellContentClick
            // without opening an editor.
            dataGridViewIntervPlanSchemas.EditMode = DataGridViewEditMode.EditProgrammatically;

            dataGridViewIntervPlanSchemas.ColumnHeadersDefaultCellStyle.Font = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.ColumnHeadersStyle.Font;
            dataGridViewIntervPlanSchemas.ColumnHeadersDefaultCellStyle.ForeColor = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.ColumnHeadersStyle.ForegroundColor;
            dataGridViewIntervPlanSchemas.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewIntervPlanSchemas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            //For data row cells styles
            dataGridViewIntervPlanSchemas.RowsDefaultCellStyle.Font = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.CellsStyle.Font;
            dataGridViewIntervPlanSchemas.RowsDefaultCellStyle.ForeColor = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.CellsStyle.ForegroundColor;
            dataGridViewIntervPlanSchemas.RowsDefaultCellStyle.BackColor = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.CellsStyle.BackgroundColor;

            //For alternating data row cells styles
            dataGridViewIntervPlanSchemas.AlternatingRowsDefaultCellStyle.Font = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.AlternativeCellsStyle.Font;
            dataGridViewIntervPlanSchemas.AlternatingRowsDefaultCellStyle.ForeColor = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.AlternativeCellsStyle.ForegroundColor;
            dataGridViewIntervPlanSchemas.AlternatingRowsDefaultCellStyle.BackColor = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.AlternativeCellsStyle.BackgroundColor;
            dataGridViewIntervPlanSchemas.RowTemplate.Height = 35;
            // Must be false before DataSource is set. Otherwise the grid would make a column for
            // every DataTable column, showing the id and count and shifting the button indices.
            dataGridViewIntervPlanSchemas.AutoGenerateColumns = false;
            dataGridViewIntervPlanSchemas.AllowUserToAddRows = false;
            dataGridViewIntervPlanSchemas.AllowUserToDeleteRows = false;
            // Creates the two unbound text columns at indices 0 and 1. They are later tied to the
            // name and is-default DataTable columns by DataPropertyName.
            dataGridViewIntervPlanSchemas.ColumnCount = 2;

            // The order these columns are added must match the ColumnNames values, because
            // LoadIntervPlanSchemas fills rows by position.
            _intervPlanSchemasDataTable.Columns.Add(new DataColumn(ColumnNames.InterPlanTemplateName.ToString(), typeof(string)));
            _intervPlanSchemasDataTable.Columns.Add(new DataColumn(ColumnNames.IsDefaultPlanTemplate.ToString(), typeof(string)));
            _intervPlanSchemasDataTable.Columns.Add(new DataColumn(ColumnNames.SetAsDefaultPlanTemplate.ToString(), typeof(string)));
            _intervPlanSchemasDataTable.Columns.Add(new DataColumn(ColumnNames.ModifyPlanTemplate.ToString(), typeof(string)));
            _intervPlanSchemasDataTable.Columns.Add(new DataColumn(ColumnNames.DeletePlanTemplate.ToString(), typeof(string)));
            _intervPlanSchemasDataTable.Columns.Add(new DataColumn(ColumnNames.InterPlanTemplateId.ToString(), typeof(long)));
            _intervPlanSchemasDataTable.Columns.Add(new DataColumn(ColumnNames.NumOfPlansUsingSchema.ToString(), typeof(int)));
            dataGridViewIntervPlanSchemas.DataSource = _intervPlanSchemasDataTable;

            // Builds grid columns 0 to 4. Columns 0 and 1 already exist and only get a
            // DataPropertyName. Columns 2–4 are appended as button columns, so each grid index
            // equals its ColumnNames value.
            for (long dgvColumnIndex = 0; dgvColumnIndex < 5; dgvColumnIndex++)
            {
                Boolean isReadOnly = true;
                DataGridViewColumn dgvcol = null;

                if (dgvColumnIndex == 0)
                {
                    dataGridViewIntervPlanSchemas.Columns[(int)dgvColumnIndex].DataPropertyName = ColumnNames.InterPlanTemplateName.ToString();
                }
                else if (dgvColumnIndex == 1)
                {
                    dataGridViewIntervPlanSchemas.Columns[(int)dgvColumnIndex].DataPropertyName = ColumnNames.IsDefaultPlanTemplate.ToString();
                }
                else
                {
                    DataGridViewButtonColumn dgvBtnCol = new DataGridViewButtonColumn();
                    if (dgvColumnIndex == 2)
                    {
                        dgvBtnCol.Text = "Set";
                    }
                    else if (dgvColumnIndex == 3)
                    {
                        dgvBtnCol.Text = "View/Modify";
                    }
                    else if (dgvColumnIndex == 4)
                    {
                        dgvBtnCol.Text = "Delete";
                    }
                    dgvBtnCol.Name = "";
                    // Each button shows the column's Text ("Set", "View/Modify", "Delete") instead
                    // of the string stored in the matching DataTable column, which has no
                    // DataPropertyName link here.
                    dgvBtnCol.UseColumnTextForButtonValue = true;
                    dgvBtnCol.HeaderText = "";

                    dataGridViewIntervPlanSchemas.Columns.Add(dgvBtnCol);
                }
                dgvcol = dataGridViewIntervPlanSchemas.Columns[(int)dgvColumnIndex];

                // colDisplayNames and colWidths each hold five entries, indexed 0–4 to match this
                // loop.
                dgvcol.HeaderText = colDisplayNames[(int)dgvColumnIndex];
                dgvcol.Width = colWidths[(int)dgvColumnIndex];

                // Empty names fall back to the data property name. The button columns have no
                // DataPropertyName, so their names stay empty.
                if (dgvcol.Name == null || dgvcol.Name == "")
                {
                    dgvcol.Name = dgvcol.DataPropertyName;
                }
                dgvcol.ReadOnly = isReadOnly;

                // Change the Font and ForegroundColor of this column to the same as Cells' style
                dgvcol.DefaultCellStyle.Font = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.CellsStyle.Font;
                dgvcol.DefaultCellStyle.ForeColor = Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles.CellsStyle.ForegroundColor;

                // Change the HeaderCell Alignment
                if (dgvColumnIndex == (int)ColumnNames.InterPlanTemplateName)
                {
                    dgvcol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    // The name column fills whatever width the fixed-width columns 1–4 leave, so
                    // the width of 100 set above does not bind it.
                    dgvcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    dgvcol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }
        }
        #endregion
    }
}
