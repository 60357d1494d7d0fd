/*
 * Runs a dialog that edits one IntervPlanCategorySchema in place: its title, its distance from the
 * category above, four flags, the order of its subcategories and its value data type. The
 * constructor builds the grid's backing table and columns, and InitFromCategorySchema must then be
 * called to load a schema into the controls before the form is used. The value type is picked by
 * ticking a row in a checkbox grid: CellValueChanged keeps at most one row ticked, records the
 * choice in _selectedCategoryValueDataType, and CategoryValueDataTypeChanged shows or hides the
 * controls that depend on it. OK validates the input, writes it back, appends a new schema to its
 * parent, notifies the IntervPlanDetailsContainer and closes; Cancel only notifies the container
 * and closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Library;

namespace CYLADOR.Intervention.Forms.InterventionPlans
{
    public class CategorySchemaDesignerForm : Base_Lib.UserControls.FormBase
    {
        #region Fields
        #region Controls
        private System.ComponentModel.IContainer components;
        private Base_Lib.UserControls.NorvovikGroupBox groupBoxSubcategories;
        private Base_Lib.UserControls.NorvovikButton buttonMoveSubcategoryDown;
        private Base_Lib.UserControls.NorvovikButton buttonMoveSubcategoryUp;
        private Base_Lib.UserControls.NorvovikLabel_M labelCategoyTitle;
        private Base_Lib.UserControls.NorvovikMultiLineTextBox textBoxCategoyTitle;
        private Base_Lib.UserControls.NorvovikGroupBox groupBoxCategoryValueDatatype;
        private Base_Lib.UserControls.GridViews.DataGridViewStatisticsTitleLabel labelSelectedValueType;
        private CYLADOR.UserControls.NorvovikDataGridView dataGridViewCategoryValueDataType;
        private Base_Lib.UserControls.NorvovikButton buttonNewCustomDataType;
        private Base_Lib.UserControls.NorvovikButton buttonOk;
        private Base_Lib.UserControls.NorvovikButton buttonCancel;
        private Base_Lib.UserControls.GridViews.DataGridViewStatisticsValueLabel labelSelectedValueType_Value;
        private Base_Lib.UserControls.NorvovikListBox listBoxSubcategories;
        private System.Windows.Forms.Panel panelCategoryControls;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBoxDistFromCategoryAbove;
        private Base_Lib.UserControls.NorvovikLabel_M labelValueIsRequired;
        private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBoxValueIsRequired;
        private Base_Lib.UserControls.NorvovikLabel_M labelDistFromCategoryAbove;
        private Base_Lib.UserControls.NorvovikLabel_M labelHideSubcategoriesIfNo;
        private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBoxHideSubcategoriesIfNo;
        private Base_Lib.UserControls.NorvovikLabel_M labelCategoryHasPlanSuccessful;
        private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBoxCategoryHasPlanSuccessful;
        private Base_Lib.UserControls.NorvovikLabel_M labelCategoryHasAdhereneceLevel;
        private Base_Lib.UserControls.NorvovikCheckBox_LabelStylText checkBoxCategoryHasAdhereneceLevel;
        #endregion // Controls

        /// <summary>
        /// Receives the outcome of the dialog: OnCategorySchemasModified after OK,
        /// OnCategorySchemaModifCanceled after Cancel.
        /// </summary>
        private IntervPlanDetailsContainer _intervPlanDetailsContainer;
        /// <summary>
        /// The schema being edited, set by InitFromCategorySchema; OK writes straight into this
        /// object, so it must be set before OK can be clicked.
        /// </summary>
        protected IntervPlanCategorySchema _categorySchema = null;
        protected string _categorySchemaTitle = "";
        protected int _distanceFromCategoryAbove = 0;
        protected bool _hideSubcategoryIfValueIsNo = false;
        protected bool _categoryHasAdherenceLevel = false;
        protected bool _categoryHasPlanWasSuccessful = false;

        /// <summary>
        /// Backs the value-type grid with one row per offered data type; its columns are created in
        /// InitControlsAtRuntime in ColumnNames order.
        /// </summary>
        protected DataTable _valueDataTypesDataTable = new DataTable("ValueDataTypes");
        /// <summary>
        /// Widths indexed by grid column: 30 for the checkbox column and 100 for the name column,
        /// which then fills the remaining width.
        /// </summary>
        protected int[] colWidths = { 30, 100 };
        /// <summary>
        /// The value type currently ticked in the grid, or null when none is ticked, which the form
        /// shows as "None".
        /// </summary>
        protected CustomDataType _selectedCategoryValueDataType = null;

        /// <summary>
        /// Set while CellValueChanged rewrites the table's checkbox cells, so the change events
        /// those writes raise are ignored.
        /// </summary>
        protected bool _temporarilyDisableEvents = false;
        protected bool _isNewCategorySchema = false;

        #endregion // Fields

        #region Ctor
        /// <summary>
        /// InitializeComponent must run first because InitControlsAtRuntime configures the grid it
        /// creates; the controls stay empty until InitFromCategorySchema is called.
        /// </summary>
        public CategorySchemaDesignerForm(IntervPlanDetailsContainer intervPlanDetailsContainer)
        {
            InitializeComponent();
            _intervPlanDetailsContainer = intervPlanDetailsContainer;

            InitControlsAtRuntime();
        }
        #endregion // Ctor

        #region Properties
        /// <summary>
        /// True when the schema loaded by InitFromCategorySchema was not yet among its parent's
        /// subcategories; OK then appends it to the parent.
        /// </summary>
        public bool IsNewCategorySchema
        {
            get
            {
                return _isNewCategorySchema;
            }
        }

        #endregion // Properties

        #region Methods

        #region Public
        /// <summary>
        /// Loads the schema into every control and rebuilds the value-type grid; it can be called
        /// again to reload, since it clears the list box and the table first.
        /// </summary>
        public void InitFromCategorySchema(IntervPlanCategorySchema categorySchema)
        {
            _categorySchema = categorySchema;
            // A schema is new when its parent does not yet list it (index below zero), so
            // ParentCategorySchema must not be null here.
            _isNewCategorySchema = _categorySchema.ParentCategorySchema.IndexOfSubcategory(categorySchema) < 0;
            //if category is visit_category, everything is disabled
            if (_categorySchema.Level == (int)IntervPlanQuestCategorySchema.SuperLevels.VisitCategory)
            {
                // A visit-level category is shown read-only: title, flag panel and type grid are
                // disabled, while the subcategory list and OK stay usable.
                textBoxCategoyTitle.Enabled =
                panelCategoryControls.Enabled =
                dataGridViewCategoryValueDataType.Enabled = false;
            }
            else
            {
                textBoxCategoyTitle.Enabled =
                panelCategoryControls.Enabled =
                dataGridViewCategoryValueDataType.Enabled = true;
            }
            // A new schema takes the spacing of its parent's current last subcategory, e.g. a last
            // sibling at 20 makes the new one start at 20; with no siblings its own value is kept.
            if (_isNewCategorySchema && _categorySchema.ParentCategorySchema.NumOfSubcategories > 0)
            {
                int previousDist = 
                    _categorySchema.ParentCategorySchema[_categorySchema.ParentCategorySchema.NumOfSubcategories - 1].
                    DistanceFromCategoyAbove;
                if (_categorySchema.DistanceFromCategoyAbove != previousDist)
                {
                    _categorySchema.DistanceFromCategoyAbove = previousDist;
                }
            }
            textBoxCategoyTitle.Text = _categorySchema.Title;

            textBoxDistFromCategoryAbove.Text = _categorySchema.DistanceFromCategoyAbove.ToString();
            checkBoxValueIsRequired.Checked = _categorySchema.ValueRequired;
            checkBoxHideSubcategoriesIfNo.Checked = _categorySchema.HideSubcategoriesIfNo;
            checkBoxCategoryHasPlanSuccessful.Checked = _categorySchema.HasPlanWasSuccessful;
            checkBoxCategoryHasAdhereneceLevel.Checked = _categorySchema.HasAdherenceToPlan;

            // The reorder group appears only when the schema has subcategories of its own.
            groupBoxSubcategories.Visible = (_categorySchema.NumOfSubcategories > 0);

            // Both move buttons stay disabled until a list item is selected;
            // listBoxSubcategories_SelectedIndexChanged then enables the valid ones.
            buttonMoveSubcategoryDown.Enabled = false;
            buttonMoveSubcategoryUp.Enabled = false;
            listBoxSubcategories.Items.Clear();
            // The list box holds the subcategory objects themselves, so OK can write the reordered
            // objects back by index.
            foreach (IntervPlanCategorySchema subcategory in _categorySchema)
            {
                listBoxSubcategories.Items.Add(subcategory);
            }

            _selectedCategoryValueDataType = null;
            // The selection is reset before the rows are rebuilt, so a type missing from the list
            // below leaves the grid showing "None".
            _valueDataTypesDataTable.Clear();
            int numOfDataTypes = CustomDataTypes.Count;
            for (int i = 0; i < numOfDataTypes; i++)
            {
                CustomDataType cdt = CustomDataTypes.GetCustomDataTypeAt(i);
                bool dataTypeIsSelected = false;

                // These six built-in types are never offered in the grid, so a schema whose type
                // is one of them is loaded with no row ticked.
                if (cdt == CustomDataTypes.ADHERENCE_LEVEL_DATATYPE ||
                    cdt == CustomDataTypes.PLAN_SUCCESSFUL_STATUS_DATATYPE ||
                    cdt == CustomDataTypes.YES_NO_CHECKBOX_DATATYPE ||
                        cdt == CustomDataTypes.DATE_DATATYPE ||
                        cdt == CustomDataTypes.FRACTIONAL_NUM_DATATYPE ||
                        cdt == CustomDataTypes.WHOLE_NUM_DATATYPE)
                {
                    continue;
                }

                // The row matching the schema's current type starts ticked and becomes the
                // recorded selection.
                if (cdt == categorySchema.ValueDataType)
                {
                    _selectedCategoryValueDataType = cdt;
                    dataTypeIsSelected = true;
                }
                // Values follow ColumnNames order: checkbox state, display name, id; the id is
                // kept in the table but never shown as a grid column.
                object[] rowValues =
                {
                    dataTypeIsSelected,
                    cdt.DisplayName,
                    cdt.Id
                };
                _valueDataTypesDataTable.Rows.Add(rowValues);
            }
            // Updates the selected-type label and the dependent checkboxes for the type just
            // loaded.
            CategoryValueDataTypeChanged();
        }
        #endregion //Public
        #endregion // Methods

        #region Protected
        /// <summary>
        /// Initializes the controls that couldn't be designed at design time.
        /// </summary>
        protected void InitControlsAtRuntime()
        {
            // Table column names come from ColumnNames, so the enum order is also the table's
            // column order.
            _valueDataTypesDataTable.Columns.Add(new DataColumn(ColumnNames.IsSelected.ToString(), typeof(bool)));
            _valueDataTypesDataTable.Columns.Add(new DataColumn(ColumnNames.DataTypeName.ToString(), typeof(string)));
            _valueDataTypesDataTable.Columns.Add(new DataColumn(ColumnNames.DataTypeId.ToString(), typeof(long)));

            Base_Lib.Styles.ControlStyles.ApplyGeneralStyleToDataGridView(
                dataGridViewCategoryValueDataType,
                Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles,
                DataGridViewTriState.False,
                true);
            dataGridViewCategoryValueDataType.EditMode = DataGridViewEditMode.EditOnEnter; 
            dataGridViewCategoryValueDataType.AutoGenerateColumns = false;
            dataGridViewCategoryValueDataType.AllowUserToAddRows = false;
            dataGridViewCategoryValueDataType.AllowUserToDeleteRows = false;
            // Creates one plain text column before binding; with AutoGenerateColumns off, binding
            // adds no columns of its own.
            dataGridViewCategoryValueDataType.ColumnCount = 1;
            dataGridViewCategoryValueDataType.DataSource = _valueDataTypesDataTable;

            // Two passes build the two visible columns: pass 0 inserts the checkbox column at
            // index 0, which pushes the plain column to index 1, and pass 1 binds that plain
            // column to the name.
            for (int colIndex = 0; colIndex < 2; colIndex++)
            {
                DataGridViewColumn col = null;

                // Only the checkbox column is editable; the name column is read-only.
                bool colIsReadOnly = true;
                if (colIndex == (int)ColumnNames.IsSelected)
                {
                    colIsReadOnly = false;
                    DataGridViewCheckBoxColumn colChk =
                        new DataGridViewCheckBoxColumn(false);
                    colChk.HeaderText = "";
                    colChk.DataPropertyName = ColumnNames.IsSelected.ToString();
                    dataGridViewCategoryValueDataType.Columns.Insert(
                        colIndex, colChk);
                }
                else
                {
                    if (colIndex == (int)ColumnNames.DataTypeName)
                    {
                        dataGridViewCategoryValueDataType.Columns[colIndex].HeaderText = "Data Type Name";
                        dataGridViewCategoryValueDataType.Columns[colIndex].DataPropertyName = ColumnNames.DataTypeName.ToString();
                    }
                }

                col = dataGridViewCategoryValueDataType.Columns[colIndex];
                col.Width = colWidths[colIndex];
                // Columns without a name are given their data property name.
                if (col.Name == null || col.Name == "")
                {
                    col.Name = col.DataPropertyName;
                }
                col.ReadOnly = colIsReadOnly;
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                if (colIndex == (int)ColumnNames.DataTypeName)
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.Width = colWidths[colIndex];
                }
            }

        }
        #endregion // Protected

        #region Private
        /// <summary>
        /// Reports the open IntervPlanTemplateDesignerForm as this dialog's opener, or null when
        /// the lookup does not yield a FormBase.
        /// </summary>
        public override Base_Lib.UserControls.FormBase OpeningForm
        {
            get
            {
                return OpenForms.GetOpenForm(
                    typeof(IntervPlanTemplateDesignerForm)) as Base_Lib.UserControls.FormBase;
            }
        }
        #endregion // Private

        #region Util

        #endregion // Util

        #region Events

        /// <summary>
        /// Validates, then copies every control into the schema; a failed check shows a message,
        /// focuses the field and returns without closing.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Only trailing whitespace is removed, so a title of blanks alone counts as empty and
            // is rejected.
            string title = textBoxCategoyTitle.Text.TrimEnd();
            string distFromCategoryAbove_Str;
            bool distFromCategoryAbove_Ok = true;

            if (title == "")
            {
                MessageBox.Show(String.Format(
                    "The value of the fileld '{0}' is requred!", labelCategoyTitle.Text));
                textBoxCategoyTitle.Focus();
                return;
            }
            _categorySchema.Title = title;

            distFromCategoryAbove_Str = textBoxDistFromCategoryAbove.Text.Trim();
            // An empty distance field is stored as -1.
            if (distFromCategoryAbove_Str == "")
            {
                _categorySchema.DistanceFromCategoyAbove = -1;
            }
            else
            {
                int distFromCategoryAbove = -1;
                // Text that does not parse leaves the value at 0, which the positive check also
                // rejects: "abc" and "0" are refused, "15" is stored as 15.
                distFromCategoryAbove_Ok =
                    int.TryParse(distFromCategoryAbove_Str, out distFromCategoryAbove);
                if (distFromCategoryAbove <= 0)
                {
                    distFromCategoryAbove_Ok = false;
                }
                if (!distFromCategoryAbove_Ok)
                {
                    MessageBox.Show(String.Format(
                        "The value of the fileld '{0}' should be either empty, " +
                        "or should be a positive numeric value!",
                        labelDistFromCategoryAbove.Text));
                    textBoxDistFromCategoryAbove.Focus();
                    return;
                }
                if (distFromCategoryAbove != _categorySchema.DistanceFromCategoyAbove)
                {
                    _categorySchema.DistanceFromCategoyAbove = distFromCategoryAbove;
                }
            }

            // The four flags are copied as shown even when their controls are hidden.
            _categorySchema.ValueRequired = checkBoxValueIsRequired.Checked;
            _categorySchema.HideSubcategoriesIfNo = checkBoxHideSubcategoriesIfNo.Checked;
            _categorySchema.HasPlanWasSuccessful = checkBoxCategoryHasPlanSuccessful.Checked;
            _categorySchema.HasAdherenceToPlan = checkBoxCategoryHasAdhereneceLevel.Checked;

            // The list box only reorders items, so its count matches NumOfSubcategories and each
            // slot gets the object now shown at that position.
            for (int i = 0; i < _categorySchema.NumOfSubcategories; i++)
            {
                _categorySchema[i] = (IntervPlanQuestCategorySchema)listBoxSubcategories.Items[i];
            }
            // Null here stores no value type on the schema.
            _categorySchema.ValueDataType = _selectedCategoryValueDataType;

            // A new schema joins its parent only at this point, so cancelling a new one leaves the
            // parent's list unchanged.
            if (_isNewCategorySchema)
            {
                _categorySchema.ParentCategorySchema.AddSubcategory(_categorySchema);
            }

            _intervPlanDetailsContainer.OnCategorySchemasModified(_categorySchema);

            Close();
        }
        #region Subcategoies
        /// <summary>
        /// Shared by both move buttons: the sender decides the direction, and the selected item
        /// swaps places with its neighbour. E.g. with four items and index 2 selected, Down swaps
        /// items 2 and 3 and selects 3, which then disables Down as the last position.
        /// </summary>
        private void buttonMoveSubcategoryUpDown_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            int selIndex = listBoxSubcategories.SelectedIndex;
            int newSelIndex;
            // No range check is made here; the neighbour exists because SelectedIndexChanged
            // enables a button only when there is an item on that side.
            object tmp = listBoxSubcategories.Items[selIndex];
            if (btn == buttonMoveSubcategoryDown)
            {
                newSelIndex = selIndex + 1;
            }
            else
            {
                newSelIndex = selIndex - 1;
            }
            listBoxSubcategories.Items[selIndex] = listBoxSubcategories.Items[newSelIndex];
            listBoxSubcategories.Items[newSelIndex] = tmp;
            listBoxSubcategories.SelectedIndex = newSelIndex;
        }

        #endregion // Subcategoies

        #region DataGridViewCategoryValueDataType
        private void dataGridViewCategoryValueDataType_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the row numbers using the shared grid style.
            Base_Lib.HelperFunctions.DrawRowNumOnDataGridViewRowPostPaint(dataGridViewCategoryValueDataType,
                Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles, e);
        }

        /// <summary>
        /// Up is enabled only above index 0 and Down only below the last index, so a single item
        /// leaves both disabled.
        /// </summary>
        private void listBoxSubcategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxSubcategories.SelectedIndex == -1)
            {
                buttonMoveSubcategoryUp.Enabled = false;
                buttonMoveSubcategoryDown.Enabled = false;
                return;
            }
            if (listBoxSubcategories.SelectedIndex > 0)
            {
                buttonMoveSubcategoryUp.Enabled = true;
            }
            else
            {
                buttonMoveSubcategoryUp.Enabled = false;
            }
            if (listBoxSubcategories.SelectedIndex < listBoxSubcategories.Items.Count - 1)
            {
                buttonMoveSubcategoryDown.Enabled = true;
            }
            else
            {
                buttonMoveSubcategoryDown.Enabled = false;
            }
        }
        #endregion // DataGridViewCategoryValueDataType

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // None of the control values are written back; the container is only told that editing
            // was cancelled.
            _intervPlanDetailsContainer.OnCategorySchemaModifCanceled();
            Close();
        }

        private void dataGridViewCategoryValueDataType_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
                 
        }

        /// <summary>
        /// Recomputes the selected-type label and which dependent controls are visible from
        /// _selectedCategoryValueDataType.
        /// </summary>
        protected void CategoryValueDataTypeChanged()
        {
            bool valueIsRequiredControlsVisible = false;
            bool subcategoriesHiddenControlsvisible = false;

            if (_selectedCategoryValueDataType == null)
            {
                labelSelectedValueType_Value.Text = "None";
            }
            else
            {
                // Only list types show "Value is required", and only list types that are also
                // yes/no types show "Hide subcategories if No"; a non-list type shows neither.
                if (_selectedCategoryValueDataType.IsListType)
                {
                    valueIsRequiredControlsVisible = true;
                    if (_selectedCategoryValueDataType.IsYesNoType)
                    {
                        subcategoriesHiddenControlsvisible = true;
                    }
                }
                labelSelectedValueType_Value.Text = _selectedCategoryValueDataType.DisplayName;
            }
            labelValueIsRequired.Visible = valueIsRequiredControlsVisible;
            checkBoxValueIsRequired.Visible = valueIsRequiredControlsVisible;

            labelHideSubcategoriesIfNo.Visible = subcategoriesHiddenControlsvisible;
            checkBoxHideSubcategoriesIfNo.Visible = subcategoriesHiddenControlsvisible;

        }
        #endregion // Events

        private void dataGridViewCategoryValueDataType_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells (index -1) and the writes made by this handler itself are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _temporarilyDisableEvents)
            {
                return;
            }
            // Prevents the row rewrites below from running this handler again.
            _temporarilyDisableEvents = true;
            // The table row is taken from the grid row, which differs once the grid is sorted.
            DataRow dataRow = ((DataRowView)dataGridViewCategoryValueDataType.Rows[e.RowIndex].DataBoundItem).Row;
            DataGridViewColumn col = dataGridViewCategoryValueDataType.Columns[e.ColumnIndex];
            // Only the checkbox column drives the selection; the other columns are read-only.
            if (e.ColumnIndex == (int)ColumnNames.IsSelected)
            {
                DataGridViewCheckBoxColumn colChk = (DataGridViewCheckBoxColumn)col;
                int idColIndex = (int)ColumnNames.DataTypeId;
                long dataTypeId = (long)dataRow[idColIndex];
                // The selected type follows the box as it now stands: Mono raises this event at the
                // commit in CurrentCellDirtyStateChanged, before the box has changed, and again when
                // the cell is left. A ticked box selects its type, an unticked one clears it if it was
                // the selected type. The rewrite below keeps at most one row checked.
                if (true.Equals(dataRow[e.ColumnIndex]))
                {
                    _selectedCategoryValueDataType = CustomDataTypes.GetCustomDataTypeById(dataTypeId);
                }
                else if (_selectedCategoryValueDataType != null && dataTypeId == _selectedCategoryValueDataType.Id)
                {
                    _selectedCategoryValueDataType = null;
                }
                // Rewrites every row from the recorded selection, so exactly the selected type's
                // row is ticked, or none when nothing is selected.
                for (int i = 0; i < _valueDataTypesDataTable.Rows.Count; i++)
                {
                    DataRow dRow = _valueDataTypesDataTable.Rows[i];
                    dataTypeId = (long)dRow[idColIndex];
                    if (_selectedCategoryValueDataType != null && dataTypeId == _selectedCategoryValueDataType.Id)
                    {
                        dRow[e.ColumnIndex] = true;
                    }
                    else
                    {
                        dRow[e.ColumnIndex] = false;
                    }
                }
                // Commits the grid's current edit so the cell shows the rewritten value.
                dataGridViewCategoryValueDataType.EndEdit();
                CategoryValueDataTypeChanged();
            }
            _temporarilyDisableEvents = false;
        }

        private void dataGridViewCategoryValueDataType_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Small trick so that the CellValueChanged event is raised
            // right away, rather that after the control loses focus.
            dataGridViewCategoryValueDataType.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        #region Component Designer generated code

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Indices shared by the table columns and the grid columns; the grid shows only the first
        /// two.
        /// </summary>
        private enum ColumnNames
        {
            IsSelected,
            DataTypeName,
            DataTypeId
        }

        /// <summary>
        /// Builds and lays out the controls and wires the handlers: list selection, both move
        /// buttons to one click handler, the grid's value-change, dirty-state and row-paint events,
        /// OK and Cancel. The new-data-type button is created hidden and is given no click handler.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CategorySchemaDesignerForm));
            this.groupBoxSubcategories = new Base_Lib.UserControls.NorvovikGroupBox();
            this.listBoxSubcategories = new Base_Lib.UserControls.NorvovikListBox();
            this.buttonMoveSubcategoryDown = new Base_Lib.UserControls.NorvovikButton();
            this.buttonMoveSubcategoryUp = new Base_Lib.UserControls.NorvovikButton();
            this.labelCategoyTitle = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBoxCategoyTitle = new Base_Lib.UserControls.NorvovikMultiLineTextBox();
            this.groupBoxCategoryValueDatatype = new Base_Lib.UserControls.NorvovikGroupBox();
            this.labelSelectedValueType_Value = new Base_Lib.UserControls.GridViews.DataGridViewStatisticsValueLabel();
            this.buttonNewCustomDataType = new Base_Lib.UserControls.NorvovikButton();
            this.dataGridViewCategoryValueDataType = new CYLADOR.UserControls.NorvovikDataGridView();
            this.labelSelectedValueType = new Base_Lib.UserControls.GridViews.DataGridViewStatisticsTitleLabel();
            this.buttonOk = new Base_Lib.UserControls.NorvovikButton();
            this.buttonCancel = new Base_Lib.UserControls.NorvovikButton();
            this.panelCategoryControls = new System.Windows.Forms.Panel();
            this.textBoxDistFromCategoryAbove = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.labelValueIsRequired = new Base_Lib.UserControls.NorvovikLabel_M();
            this.checkBoxValueIsRequired = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
            this.labelDistFromCategoryAbove = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelHideSubcategoriesIfNo = new Base_Lib.UserControls.NorvovikLabel_M();
            this.checkBoxHideSubcategoriesIfNo = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
            this.labelCategoryHasPlanSuccessful = new Base_Lib.UserControls.NorvovikLabel_M();
            this.checkBoxCategoryHasPlanSuccessful = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
            this.labelCategoryHasAdhereneceLevel = new Base_Lib.UserControls.NorvovikLabel_M();
            this.checkBoxCategoryHasAdhereneceLevel = new Base_Lib.UserControls.NorvovikCheckBox_LabelStylText();
            this.groupBoxSubcategories.SuspendLayout();
            this.groupBoxCategoryValueDatatype.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCategoryValueDataType)).BeginInit();
            this.panelCategoryControls.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBoxSubcategories
            //
            this.groupBoxSubcategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSubcategories.Controls.Add(this.listBoxSubcategories);
            this.groupBoxSubcategories.Controls.Add(this.buttonMoveSubcategoryDown);
            this.groupBoxSubcategories.Controls.Add(this.buttonMoveSubcategoryUp);
            this.groupBoxSubcategories.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSubcategories.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(78)))), ((int)(((byte)(152)))));
            this.groupBoxSubcategories.Location = new System.Drawing.Point(457, 78);
            this.groupBoxSubcategories.Name = "groupBoxSubcategories";
            this.groupBoxSubcategories.Size = new System.Drawing.Size(423, 182);
            this.groupBoxSubcategories.TabIndex = 12;
            this.groupBoxSubcategories.TabStop = false;
            this.groupBoxSubcategories.Text = "Subcategories";
            //
            // listBoxSubcategories
            //
            this.listBoxSubcategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxSubcategories.FormattingEnabled = true;
            this.listBoxSubcategories.ItemHeight = 18;
            this.listBoxSubcategories.Location = new System.Drawing.Point(6, 27);
            this.listBoxSubcategories.Name = "listBoxSubcategories";
            this.listBoxSubcategories.ScrollAlwaysVisible = true;
            this.listBoxSubcategories.Size = new System.Drawing.Size(375, 130);
            this.listBoxSubcategories.TabIndex = 3;
            this.listBoxSubcategories.SelectedIndexChanged += new System.EventHandler(this.listBoxSubcategories_SelectedIndexChanged);
            //
            // buttonMoveSubcategoryDown
            //
            this.buttonMoveSubcategoryDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveSubcategoryDown.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonMoveSubcategoryDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveSubcategoryDown.Image")));
            this.buttonMoveSubcategoryDown.Location = new System.Drawing.Point(386, 73);
            this.buttonMoveSubcategoryDown.Name = "buttonMoveSubcategoryDown";
            this.buttonMoveSubcategoryDown.Size = new System.Drawing.Size(32, 41);
            this.buttonMoveSubcategoryDown.TabIndex = 2;
            this.buttonMoveSubcategoryDown.Click += new System.EventHandler(this.buttonMoveSubcategoryUpDown_Click);
            //
            // buttonMoveSubcategoryUp
            //
            this.buttonMoveSubcategoryUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveSubcategoryUp.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonMoveSubcategoryUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveSubcategoryUp.Image")));
            this.buttonMoveSubcategoryUp.Location = new System.Drawing.Point(386, 29);
            this.buttonMoveSubcategoryUp.Name = "buttonMoveSubcategoryUp";
            this.buttonMoveSubcategoryUp.Size = new System.Drawing.Size(32, 41);
            this.buttonMoveSubcategoryUp.TabIndex = 1;
            this.buttonMoveSubcategoryUp.Click += new System.EventHandler(this.buttonMoveSubcategoryUpDown_Click);
            //
            // labelCategoyTitle
            //
            this.labelCategoyTitle.AutoSize = true;
            this.labelCategoyTitle.Location = new System.Drawing.Point(17, 9);
            this.labelCategoyTitle.Name = "labelCategoyTitle";
            this.labelCategoyTitle.Size = new System.Drawing.Size(115, 19);
            this.labelCategoyTitle.TabIndex = 14;
            this.labelCategoyTitle.Text = "Category Title";
            //
            // textBoxCategoyTitle
            //
            this.textBoxCategoyTitle.Location = new System.Drawing.Point(9, 34);
            this.textBoxCategoyTitle.MinimumSize = new System.Drawing.Size(400, 50);
            this.textBoxCategoyTitle.Name = "textBoxCategoyTitle";
            this.textBoxCategoyTitle.Size = new System.Drawing.Size(434, 50);
            this.textBoxCategoyTitle.TabIndex = 13;
            //
            // groupBoxCategoryValueDatatype
            //
            this.groupBoxCategoryValueDatatype.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCategoryValueDatatype.Controls.Add(this.labelSelectedValueType_Value);
            this.groupBoxCategoryValueDatatype.Controls.Add(this.buttonNewCustomDataType);
            this.groupBoxCategoryValueDatatype.Controls.Add(this.dataGridViewCategoryValueDataType);
            this.groupBoxCategoryValueDatatype.Controls.Add(this.labelSelectedValueType);
            this.groupBoxCategoryValueDatatype.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxCategoryValueDatatype.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(78)))), ((int)(((byte)(152)))));
            this.groupBoxCategoryValueDatatype.Location = new System.Drawing.Point(12, 264);
            this.groupBoxCategoryValueDatatype.Name = "groupBoxCategoryValueDatatype";
            this.groupBoxCategoryValueDatatype.Size = new System.Drawing.Size(868, 263);
            this.groupBoxCategoryValueDatatype.TabIndex = 25;
            this.groupBoxCategoryValueDatatype.TabStop = false;
            this.groupBoxCategoryValueDatatype.Text = "Category value data type";
            //
            // labelSelectedValueType_Value
            //
            this.labelSelectedValueType_Value.AutoSize = true;
            this.labelSelectedValueType_Value.Location = new System.Drawing.Point(271, 24);
            this.labelSelectedValueType_Value.Name = "labelSelectedValueType_Value";
            this.labelSelectedValueType_Value.Size = new System.Drawing.Size(45, 18);
            this.labelSelectedValueType_Value.TabIndex = 27;
            this.labelSelectedValueType_Value.Text = "None";
            //
            // buttonNewCustomDataType
            //
            this.buttonNewCustomDataType.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonNewCustomDataType.Location = new System.Drawing.Point(395, 13);
            this.buttonNewCustomDataType.Name = "buttonNewCustomDataType";
            this.buttonNewCustomDataType.Size = new System.Drawing.Size(148, 33);
            this.buttonNewCustomDataType.TabIndex = 26;
            this.buttonNewCustomDataType.Text = "New custom data type";
            this.buttonNewCustomDataType.Visible = false;
            //
            // dataGridViewCategoryValueDataType
            //
            this.dataGridViewCategoryValueDataType.AllowUserToAddRows = false;
            this.dataGridViewCategoryValueDataType.AllowUserToDeleteRows = false;
            this.dataGridViewCategoryValueDataType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewCategoryValueDataType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCategoryValueDataType.Location = new System.Drawing.Point(6, 51);
            this.dataGridViewCategoryValueDataType.Name = "dataGridViewCategoryValueDataType";
            this.dataGridViewCategoryValueDataType.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewCategoryValueDataType.ShowRowNumbers = true;
            this.dataGridViewCategoryValueDataType.Size = new System.Drawing.Size(857, 206);
            this.dataGridViewCategoryValueDataType.TabIndex = 24;
            this.dataGridViewCategoryValueDataType.UseAlternateRows = false;
            this.dataGridViewCategoryValueDataType.WrapColTitles = true;
            this.dataGridViewCategoryValueDataType.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCategoryValueDataType_CellValueChanged);
            this.dataGridViewCategoryValueDataType.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridViewCategoryValueDataType_RowPostPaint);
            this.dataGridViewCategoryValueDataType.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewCategoryValueDataType_CurrentCellDirtyStateChanged);
            //
            // labelSelectedValueType
            //
            this.labelSelectedValueType.AutoSize = true;
            this.labelSelectedValueType.Location = new System.Drawing.Point(6, 24);
            this.labelSelectedValueType.Name = "labelSelectedValueType";
            this.labelSelectedValueType.Size = new System.Drawing.Size(250, 19);
            this.labelSelectedValueType.TabIndex = 21;
            this.labelSelectedValueType.Text = "Value data type of the category:";
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOk.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonOk.Location = new System.Drawing.Point(349, 534);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(98, 35);
            this.buttonOk.TabIndex = 27;
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonCancel.Location = new System.Drawing.Point(457, 534);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(98, 35);
            this.buttonCancel.TabIndex = 28;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // panelCategoryControls
            //
            this.panelCategoryControls.Controls.Add(this.textBoxDistFromCategoryAbove);
            this.panelCategoryControls.Controls.Add(this.labelValueIsRequired);
            this.panelCategoryControls.Controls.Add(this.checkBoxValueIsRequired);
            this.panelCategoryControls.Controls.Add(this.labelDistFromCategoryAbove);
            this.panelCategoryControls.Controls.Add(this.labelHideSubcategoriesIfNo);
            this.panelCategoryControls.Controls.Add(this.checkBoxHideSubcategoriesIfNo);
            this.panelCategoryControls.Controls.Add(this.labelCategoryHasPlanSuccessful);
            this.panelCategoryControls.Controls.Add(this.checkBoxCategoryHasPlanSuccessful);
            this.panelCategoryControls.Controls.Add(this.labelCategoryHasAdhereneceLevel);
            this.panelCategoryControls.Controls.Add(this.checkBoxCategoryHasAdhereneceLevel);
            this.panelCategoryControls.Location = new System.Drawing.Point(9, 88);
            this.panelCategoryControls.Name = "panelCategoryControls";
            this.panelCategoryControls.Size = new System.Drawing.Size(434, 172);
            this.panelCategoryControls.TabIndex = 30;
            //
            // textBoxDistFromCategoryAbove
            //
            this.textBoxDistFromCategoryAbove.Location = new System.Drawing.Point(345, 7);
            this.textBoxDistFromCategoryAbove.Name = "textBoxDistFromCategoryAbove";
            this.textBoxDistFromCategoryAbove.Size = new System.Drawing.Size(85, 26);
            this.textBoxDistFromCategoryAbove.TabIndex = 39;
            //
            // labelValueIsRequired
            //
            this.labelValueIsRequired.AutoSize = true;
            this.labelValueIsRequired.Location = new System.Drawing.Point(7, 103);
            this.labelValueIsRequired.Name = "labelValueIsRequired";
            this.labelValueIsRequired.Size = new System.Drawing.Size(143, 19);
            this.labelValueIsRequired.TabIndex = 38;
            this.labelValueIsRequired.Text = "Value is required:";
            //
            // checkBoxValueIsRequired
            //
            this.checkBoxValueIsRequired.AutoSize = true;
            this.checkBoxValueIsRequired.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxValueIsRequired.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxValueIsRequired.Location = new System.Drawing.Point(345, 107);
            this.checkBoxValueIsRequired.Name = "checkBoxValueIsRequired";
            this.checkBoxValueIsRequired.Size = new System.Drawing.Size(15, 14);
            this.checkBoxValueIsRequired.TabIndex = 37;
            this.checkBoxValueIsRequired.UseVisualStyleBackColor = true;
            //
            // labelDistFromCategoryAbove
            //
            this.labelDistFromCategoryAbove.AutoSize = true;
            this.labelDistFromCategoryAbove.Location = new System.Drawing.Point(7, 9);
            this.labelDistFromCategoryAbove.Name = "labelDistFromCategoryAbove";
            this.labelDistFromCategoryAbove.Size = new System.Drawing.Size(302, 19);
            this.labelDistFromCategoryAbove.TabIndex = 36;
            this.labelDistFromCategoryAbove.Text = "Distance from category above (pixels):";
            //
            // labelHideSubcategoriesIfNo
            //
            this.labelHideSubcategoriesIfNo.AutoSize = true;
            this.labelHideSubcategoriesIfNo.Location = new System.Drawing.Point(7, 134);
            this.labelHideSubcategoriesIfNo.Name = "labelHideSubcategoriesIfNo";
            this.labelHideSubcategoriesIfNo.Size = new System.Drawing.Size(308, 19);
            this.labelHideSubcategoriesIfNo.TabIndex = 35;
            this.labelHideSubcategoriesIfNo.Text = "Hide subcategories if the value is \"No\":";
            //
            // checkBoxHideSubcategoriesIfNo
            //
            this.checkBoxHideSubcategoriesIfNo.AutoSize = true;
            this.checkBoxHideSubcategoriesIfNo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxHideSubcategoriesIfNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxHideSubcategoriesIfNo.Location = new System.Drawing.Point(345, 138);
            this.checkBoxHideSubcategoriesIfNo.Name = "checkBoxHideSubcategoriesIfNo";
            this.checkBoxHideSubcategoriesIfNo.Size = new System.Drawing.Size(15, 14);
            this.checkBoxHideSubcategoriesIfNo.TabIndex = 34;
            this.checkBoxHideSubcategoriesIfNo.UseVisualStyleBackColor = true;
            //
            // labelCategoryHasPlanSuccessful
            //
            this.labelCategoryHasPlanSuccessful.AutoSize = true;
            this.labelCategoryHasPlanSuccessful.Location = new System.Drawing.Point(7, 72);
            this.labelCategoryHasPlanSuccessful.Name = "labelCategoryHasPlanSuccessful";
            this.labelCategoryHasPlanSuccessful.Size = new System.Drawing.Size(329, 19);
            this.labelCategoryHasPlanSuccessful.TabIndex = 33;
            this.labelCategoryHasPlanSuccessful.Text = "Category has \"Plan was successful\" field:";
            //
            // checkBoxCategoryHasPlanSuccessful
            //
            this.checkBoxCategoryHasPlanSuccessful.AutoSize = true;
            this.checkBoxCategoryHasPlanSuccessful.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxCategoryHasPlanSuccessful.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCategoryHasPlanSuccessful.Location = new System.Drawing.Point(345, 76);
            this.checkBoxCategoryHasPlanSuccessful.Name = "checkBoxCategoryHasPlanSuccessful";
            this.checkBoxCategoryHasPlanSuccessful.Size = new System.Drawing.Size(15, 14);
            this.checkBoxCategoryHasPlanSuccessful.TabIndex = 32;
            this.checkBoxCategoryHasPlanSuccessful.UseVisualStyleBackColor = true;
            //
            // labelCategoryHasAdhereneceLevel
            //
            this.labelCategoryHasAdhereneceLevel.AutoSize = true;
            this.labelCategoryHasAdhereneceLevel.Location = new System.Drawing.Point(7, 41);
            this.labelCategoryHasAdhereneceLevel.Name = "labelCategoryHasAdhereneceLevel";
            this.labelCategoryHasAdhereneceLevel.Size = new System.Drawing.Size(304, 19);
            this.labelCategoryHasAdhereneceLevel.TabIndex = 31;
            this.labelCategoryHasAdhereneceLevel.Text = "Category has \"Adherenece level\" field:";
            //
            // checkBoxCategoryHasAdhereneceLevel
            //
            this.checkBoxCategoryHasAdhereneceLevel.AutoSize = true;
            this.checkBoxCategoryHasAdhereneceLevel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxCategoryHasAdhereneceLevel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCategoryHasAdhereneceLevel.Location = new System.Drawing.Point(345, 45);
            this.checkBoxCategoryHasAdhereneceLevel.Name = "checkBoxCategoryHasAdhereneceLevel";
            this.checkBoxCategoryHasAdhereneceLevel.Size = new System.Drawing.Size(15, 14);
            this.checkBoxCategoryHasAdhereneceLevel.TabIndex = 30;
            this.checkBoxCategoryHasAdhereneceLevel.UseVisualStyleBackColor = true;
            //
            // CategorySchemaDesignerForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(887, 572);
            this.Controls.Add(this.panelCategoryControls);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxCategoryValueDatatype);
            this.Controls.Add(this.labelCategoyTitle);
            this.Controls.Add(this.textBoxCategoyTitle);
            this.Controls.Add(this.groupBoxSubcategories);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "CategorySchemaDesignerForm";
            this.Text = "Category Schema Designer";
            this.groupBoxSubcategories.ResumeLayout(false);
            this.groupBoxCategoryValueDatatype.ResumeLayout(false);
            this.groupBoxCategoryValueDatatype.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCategoryValueDataType)).EndInit();
            this.panelCategoryControls.ResumeLayout(false);
            this.panelCategoryControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
}
        #endregion // Component Designer generated code
    }


}
