/*
 * Lists tag records in a read-only grid and lets the user narrow them by date range, tag type and
 * participant, delete single records, and send the listed ones to a print preview. The static
 * opener builds the form and shows it modally. The constructor lays out the designer controls,
 * then binds the grid columns to table fields by name. On load, the start mode decides which
 * participants are offered and which records are loaded. Both that load and the filter button go
 * through BindGrid, which also refreshes the count label and print button, while
 * OnInterventionModified lets other code push an edited comment back into the matching row.
 */
#region namespaces...

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using SPIROLA_Lib.Printing;
using Base_Lib.UserControls;
using Base_Lib.Styles;
using Base_Lib.ExceptionHandling;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.BOL;
using CYLADOR.Printing;
using CYLADOR.UserControls;
using SPIROLA_Lib.Settings;
using SPIROLA_Lib.Intervention.BOL;
using Base_Lib.UserControls.GridViews;
using System.Data;
using NorvovikForm = CYLADOR.SpirolaForm;
using NorvovikLabel_M = Base_Lib.UserControls.NorvovikLabel_M;

#endregion


namespace CYLADOR.Intervention.Forms
{
    /// <summary>
    /// Its constructor is protected, so code outside the class hierarchy gets an instance only
    /// through OpenTagHistoryForm.
    /// </summary>
    public class TagHistory : FormBase
    {
        #region fields...

        private System.ComponentModel.IContainer components;

        private NorvovikLabel_M label4;
        private NorvovikGroupBox groupBox_Filter;
        private NorvovikLabel_M label5;
        private Panel panel1;
        private NorvovikComboBox cboxParticipant;
        private NorvovikButton btnExit;
        private NorvovikButton btnFilter;
        private NorvovikDateTimePicker dtpThru;
        private NorvovikLabel_M label3;
        private NorvovikLabel_M label1;
        private NorvovikDateTimePicker dtpFrom;
        private NorvovikLabel_M label2;
        private NorvovikGroupBox groupBox_FilteredRecords;
        private DataGridViewStatisticsValueLabel lblTagCount;
        private TagTypesCombobox combobox_TagType;
        private NorvovikButton button_PrintIntervListDetailed;
        private NorvovikButton button_PrintIntervList;
        /// <summary>
        /// Its DataSource DataTable is the one record set that the count, delete, comment update
        /// and print steps all read.
        /// </summary>
        private NorvovikDataGridView_DEPRICATED datagridTagList;
        private DataGridViewTextBoxColumn ColumnInterventionID;
        private DataGridViewTextBoxColumn ColumnParticipantId;
        private DataGridViewTextBoxColumn ColumnFirstName;
        private DataGridViewTextBoxColumn ColumnLastName;
        private DataGridViewTextBoxColumn ColumnTagType;
        private DataGridViewTextBoxColumn ColumnComments;
        private DataGridViewTextBoxColumn ColumnDateCreated;

        #endregion

        //
        //Constructor
        //
        #region constructor...

        protected TagHistory()
        {
            // InitializeComponent has to run first, because InitControlsAtRuntime looks up the
            // designer columns by name and they exist only afterwards.
            InitializeComponent();
            InitControlsAtRuntime();
        }

        /// <summary>
        /// Returns only once the modal dialog has been dismissed, so the caller receives a form
        /// that is already closed.
        /// </summary>
        public static TagHistory OpenTagHistoryForm()
        {
            TagHistory tagHistoryForm = null;
            tagHistoryForm = new TagHistory();
            tagHistoryForm.ShowDialog();
            return tagHistoryForm;
        }

        private void InitControlsAtRuntime()
        {
            //initialize controls...
            combobox_TagType.InitTagTypesCombobox(true);
            datagridTagList.InitializeDataGridView(
                true,
                true,
                true,
                DataGridViewTriState.False,
                Base_Lib.Styles.ControlStyles.DefaultDataGridViewStyles);

            datagridTagList.AutoGenerateColumns = false;
            datagridTagList.Columns["ColumnInterventionID"].DataPropertyName = "InterventionId";
            // Hidden, but it still carries the id that the click handler reads from the row's
            // cells.
            datagridTagList.Columns["ColumnInterventionID"].Visible = false;
            datagridTagList.Columns["ColumnParticipantId"].DataPropertyName = "ParticipantId_Company";
            datagridTagList.Columns["ColumnTagType"].DataPropertyName = "TagTypeDescr";
            // At least its 150 px: the grid's AllCells sizing sizes it to its header before the rows are bound (under Mono).
            datagridTagList.Columns["ColumnTagType"].MinimumWidth = 150;
            datagridTagList.Columns["ColumnFirstName"].DataPropertyName = "ParticipantFirstName";
            datagridTagList.Columns["ColumnFirstName"].Visible = false;
            datagridTagList.Columns["ColumnLastName"].DataPropertyName = "ParticipantLastName";
            datagridTagList.Columns["ColumnLastName"].Visible = false;

            // The comments column takes whatever width the other columns leave and wraps long
            // reasons inside its cells.
            DataGridViewColumn commColumn = datagridTagList.Columns["ColumnComments"];
            commColumn.DataPropertyName = "Comments";
            commColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            commColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            commColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            datagridTagList.Columns["ColumnDateCreated"].DataPropertyName = "DateCreated";
            // The "d" format shows the current culture's short date, so the time of day is
            // dropped.
            datagridTagList.Columns["ColumnDateCreated"].DefaultCellStyle.Format = "d";

            // Guards against adding a second Delete column if this setup runs again on the same
            // grid.
            if (datagridTagList.Columns["Delete"] == null)
            {
                DataGridViewLinkColumn linkColumn = new DataGridViewLinkColumn();
                linkColumn.Name = "Delete";
                linkColumn.HeaderText = "";
                linkColumn.Width = 70;
                // Kept at that width: the grid's AllCells sizing would size it before it has its text (about 5 px under Mono).
                linkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // Inserting at Columns.Count appends the link as the last column, to the right of
                // Date Created.
                datagridTagList.Columns.Insert(datagridTagList.Columns.Count, linkColumn);
                // Set once the column is in the grid (Mono's setters of these two need the grid).
                linkColumn.Text = "Delete";
                linkColumn.UseColumnTextForLinkValue = true;
            }
        }

        #endregion

        //
        //Events
        //
        #region events...

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TagHistory_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = null;
                // The normal start lists "All" plus every distinct participant and loads all records.
                // Any other mode is limited to the start participant and its own records.
                if (Settings.StartMode == SpirolaStartMode.LoadDatabase)
                {
                    cboxParticipant.Items.Add("All");

                    // A null result goes to ThrowNoErrorMessageException, and the catch below
                    // turns that into Close(ex).
                    DataTable dtUniqueParticipantId = InterventionDao.SelectUniqueParticipantId();
                    if (dtUniqueParticipantId == null)
                    {
                        ExceptionProcessor.ThrowNoErrorMessageException();
                    }

                    foreach (DataRow dr in dtUniqueParticipantId.Rows)
                    {
                        cboxParticipant.Items.Add(dr["ParticipantId_Company"].ToString());
                    }

                    // Sorted by participant and then by creation date, both ascending.
                    dt = InterventionDao.SelectAll("ParticipantId_Company, DateCreated", "ASC");
                }
                else
                {
                    cboxParticipant.Items.Add(Settings.StartParameters.ParticipantId);
                    // Passes no dates, plus -1, the same value the designer assigns as the tag
                    // combobox's selected tag type.
                    dt = InterventionDao.FilterRecords(null, null, Settings.StartParameters.ParticipantId, -1, "DateCreated", "ASC");
                }

                // Index 0 is "All" in the normal start and the start participant otherwise, so the
                // filter button has a selected item to read.
                if (cboxParticipant.Items.Count > 0)
                {
                    cboxParticipant.SelectedIndex = 0;
                }

                BindGrid(dt);
            }
            catch (Exception ex)
            {
                // Any failure while loading, including the null-result exception above, is handed
                // to Close(ex) instead of leaving the form open.
                this.Close(ex);
            }
        }

        /// <summary>
        /// Every rebind passes through here, so the Delete link texts and the count label are reset
        /// each time. A null table throws to the caller.
        /// </summary>
        private void BindGrid(DataTable dt)
        {
            if (dt == null)
            {
                ExceptionProcessor.ThrowNoErrorMessageException();
            }
            int count = dt.Rows.Count;
            datagridTagList.DataSource = dt;
            // Mono's link cells don't keep the column's UseColumnTextForLinkValue, so each row's link gets its text.
            foreach (DataGridViewRow row in datagridTagList.Rows)
                row.Cells["Delete"].Value = "Delete";
            // Updates the count label and the print button for the rows just bound.
            OnDatagridTagListModified();
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            //get tagType...
            TagType tagType = combobox_TagType.SelectedTagType;


            //get participantId...
            string participantId = "";

            //get dateFrom and dateThru...
            DateTime? dateFrom = dtpFrom.Value;
            // The pickers always hold a value, so a filter always carries both dates, unlike the
            // load in the other start modes, which passes null.
            DateTime? dateThru = dtpThru.Value;

            // "All" is sent as an empty participant id. Any other entry is sent as the id text
            // itself.
            if (cboxParticipant.SelectedItem.ToString() != "All")
            {
                participantId = cboxParticipant.SelectedItem.ToString();
            }

            // If the query or BindGrid throws, nothing is shown and the grid keeps the rows it had
            // before.
            try
            {
                DataTable dataTable = InterventionDao.FilterRecords(dateFrom, dateThru, participantId, (int)tagType, "ParticipantId_Company", "ASC");
                BindGrid(dataTable);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Counts the rows of the bound DataTable. For example, a null source or zero rows gives a
        /// count of 0 and disables Print List, while 12 rows enables it. Only the visible print
        /// button is toggled.
        /// </summary>
        public void OnDatagridTagListModified()
        {
            DataTable dtSrc = datagridTagList.DataSource as DataTable;
            int rowCount = 0;
            if (dtSrc == null || dtSrc.Rows.Count == 0)
            {
                rowCount = 0;
                button_PrintIntervList.Enabled = false;
            }
            else
            {
                rowCount = dtSrc.Rows.Count;
                button_PrintIntervList.Enabled = true;
            }
            lblTagCount.Text = Base_Lib.HelperFunctions.GenerateNumOfRecordsFoundTextForTables(rowCount);
        }


        /// <summary>
        /// Finds the row through a DataTable.Select expression such as "InterventionId=42". Only an
        /// exact single match is updated. No match, or several matches, leaves the table as it is.
        /// </summary>
        public void OnInterventionModified(BOL.Intervention intervention)
        {
            DataTable dtSrc = datagridTagList.DataSource as DataTable;
            if (dtSrc != null)
            {
                DataRow[] drArr = dtSrc.Select(string.Format("InterventionId={0}", intervention.InterventionId));
                if (drArr.Length == 1)
                {
                    DataRow drToUpdate = drArr[0];
                    // Writing to the bound row refreshes the grid's Reason cell without a rebind.
                    drToUpdate["Comments"] = intervention.Comments;
                }
            }
        }


        /// <summary>
        /// Wired to CellContentClick, so it runs when cell content such as the Delete link is
        /// clicked. Header clicks report index -1 and are ignored.
        /// </summary>
        private void datagridTagList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1
                && e.ColumnIndex > -1)
            {
                DataTable dt = (DataTable)datagridTagList.DataSource;
                // The row behind the grid line is read through its DataRowView, because TagTypeId
                // has no grid column.
                DataRow dr = ((DataRowView)datagridTagList.Rows[e.RowIndex].DataBoundItem).Row;

                int interventionId = Convert.ToInt32(datagridTagList.Rows[e.RowIndex].Cells["ColumnInterventionID"].Value);
                int iTagTypeId = 0;
                TagType tagType = (TagType)(-1);
                if (int.TryParse(dr["TagTypeId"].ToString(), out iTagTypeId))
                {
                    tagType = TagTypeFunctions.FindTagTypeById(iTagTypeId);
                }
                // A row whose TagTypeId fails to parse, or maps to no tag type, stops here, so it
                // cannot be deleted from the grid.
                if (tagType == (TagType)(-1)) return;

                // A click on any other column ends after the lookup above without changing
                // anything.
                if (datagridTagList.Columns[e.ColumnIndex].Name == "Delete")
                {
                    StringBuilder msg = new StringBuilder(500);
                    msg.Append(System.Environment.NewLine);
                    msg.Append("Are you sure you want to delete the record?");
                    if (CustomMessageBox.Show(msg.ToString(), "Deleting a record",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The row is removed from the table only when the database delete reports
                        // success, which keeps the grid in step with the stored records.
                        if (InterventionDao.DeleteIntervention(interventionId))
                        {
                            dt.Rows.Remove(dr);
                            // The count and the print button are refreshed by hand because this
                            // path does not go through BindGrid.
                            this.OnDatagridTagListModified();
                            CustomMessageBox.Show("The record was deleted from the database!", "Record deleted...");
                        }
                    }
                }
            }
        }


        private void norvovikButton_Test_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Both print buttons share this handler. It collects the ids of rows whose tag type
        /// resolves, using the same test as delete. For example, three rows where one has a null
        /// TagTypeId give two ids.
        /// </summary>
        private void button_PrintInterventions_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)datagridTagList.DataSource;
            // The row count is an upper bound on the ids collected, so it is used as the list's
            // capacity.
            List<long> interventionIds = new List<long>(dt.Rows.Count);
            foreach (DataRow dr in dt.Rows)
            {
                int iTagTypeId = 0;
                TagType tagType = (TagType)(-1);
                // A DBNull value is skipped early by the IsNull check. Its empty ToString would
                // fail the parse anyway.
                if (!dr.IsNull("TagTypeId") && int.TryParse(dr["TagTypeId"].ToString(), out iTagTypeId))
                {
                    tagType = TagTypeFunctions.FindTagTypeById(iTagTypeId);
                    if (tagType != (TagType)(-1))
                    {
                        long interventionId = 0;
                        if (long.TryParse(dr["InterventionId"].ToString(), out interventionId))
                        {
                            interventionIds.Add(interventionId);
                        }
                    }
                }
            }

            NorvovikForm norvovikForm = NorvovikForm.GetInstance();
            PrintDocument_Interventions printDoc = norvovikForm.PrintManager.CreatePrintDocument(PrintManager.PrintedDocumentTypes.Interventions) as PrintDocument_Interventions;
            // The date range printed with the list is whatever the two pickers show when the
            // button is pressed.
            printDoc.InitBeforePrinting(
                interventionIds,
                dtpFrom.Value,
                dtpThru.Value);
            // The preview is opened with this form as its owner.
            norvovikForm.PrintManager.PrintPreviewDocument(printDoc, this);
        }


        private void norvovikGroupBox_FilteredRecords_Enter(object sender, EventArgs e)
        {

        }

        #endregion

        //
        //Methods
        //
        #region methods...
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing &&
                (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        //
        //Windows Forms Designer generated code
        //
        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagHistory));
            this.label4 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_Filter = new Base_Lib.UserControls.NorvovikGroupBox();
            this.combobox_TagType = new CYLADOR.UserControls.TagTypesCombobox();
            this.btnFilter = new Base_Lib.UserControls.NorvovikButton();
            this.cboxParticipant = new Base_Lib.UserControls.NorvovikComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dtpThru = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.label3 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label1 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.dtpFrom = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.label2 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label5 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.btnExit = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_FilteredRecords = new Base_Lib.UserControls.NorvovikGroupBox();
            this.lblTagCount = new Base_Lib.UserControls.GridViews.DataGridViewStatisticsValueLabel();
            this.datagridTagList = new Base_Lib.UserControls.GridViews.NorvovikDataGridView_DEPRICATED();
            this.ColumnInterventionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParticipantId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTagType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDateCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_PrintIntervListDetailed = new Base_Lib.UserControls.NorvovikButton();
            this.button_PrintIntervList = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Filter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox_FilteredRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridTagList)).BeginInit();
            this.SuspendLayout();
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(357, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 17);
            this.label4.TabIndex = 16;
            this.label4.Text = "Tag Type:";
            //
            // groupBox_Filter
            //
            this.groupBox_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Filter.Controls.Add(this.combobox_TagType);
            this.groupBox_Filter.Controls.Add(this.btnFilter);
            this.groupBox_Filter.Controls.Add(this.cboxParticipant);
            this.groupBox_Filter.Controls.Add(this.panel1);
            this.groupBox_Filter.Controls.Add(this.label5);
            this.groupBox_Filter.Controls.Add(this.label4);
            this.groupBox_Filter.Location = new System.Drawing.Point(8, 3);
            this.groupBox_Filter.Name = "groupBox_Filter";
            this.groupBox_Filter.Size = new System.Drawing.Size(767, 138);
            this.groupBox_Filter.TabIndex = 18;
            this.groupBox_Filter.TabStop = false;
            this.groupBox_Filter.Text = "Selection Criteria";
            //
            // combobox_TagType
            //
            this.combobox_TagType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_TagType.FormattingEnabled = true;
            this.combobox_TagType.Location = new System.Drawing.Point(463, 29);
            this.combobox_TagType.Name = "combobox_TagType";
            this.combobox_TagType.SelectedTagType = ((CYLADOR.Intervention.TagType)(-1));
            this.combobox_TagType.Size = new System.Drawing.Size(172, 25);
            this.combobox_TagType.TabIndex = 23;
            //
            // btnFilter
            //
            this.btnFilter.Image = global::CYLADOR.Properties.Resources.view_refresh;
            this.btnFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilter.Location = new System.Drawing.Point(548, 97);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(87, 30);
            this.btnFilter.TabIndex = 22;
            this.btnFilter.Text = "Select";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            //
            // cboxParticipant
            //
            this.cboxParticipant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxParticipant.FormattingEnabled = true;
            this.cboxParticipant.Location = new System.Drawing.Point(463, 60);
            this.cboxParticipant.Name = "cboxParticipant";
            this.cboxParticipant.Size = new System.Drawing.Size(172, 25);
            this.cboxParticipant.TabIndex = 21;
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.panel1.Controls.Add(this.dtpThru);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(6, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 74);
            this.panel1.TabIndex = 19;
            //
            // dtpThru
            //
            this.dtpThru.CalendarMonthBackground = System.Drawing.Color.NavajoWhite;
            this.dtpThru.CalendarTitleBackColor = System.Drawing.Color.DarkOliveGreen;
            this.dtpThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpThru.Location = new System.Drawing.Point(163, 37);
            this.dtpThru.Name = "dtpThru";
            this.dtpThru.Size = new System.Drawing.Size(120, 24);
            this.dtpThru.TabIndex = 24;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(107, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 17);
            this.label3.TabIndex = 22;
            this.label3.Text = "To:";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(107, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 17);
            this.label1.TabIndex = 21;
            this.label1.Text = "From:";
            //
            // dtpFrom
            //
            this.dtpFrom.CalendarMonthBackground = System.Drawing.Color.NavajoWhite;
            this.dtpFrom.CalendarTitleBackColor = System.Drawing.Color.DarkOliveGreen;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(163, 6);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(120, 24);
            this.dtpFrom.TabIndex = 23;
            this.dtpFrom.Value = new System.DateTime(1974, 1, 1, 9, 39, 0, 0);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 17);
            this.label2.TabIndex = 20;
            this.label2.Text = "Date Range:";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(357, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 17);
            this.label5.TabIndex = 17;
            this.label5.Text = "Participant:";
            //
            // btnExit
            //
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Image = global::CYLADOR.Properties.Resources.process_stop;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.Location = new System.Drawing.Point(701, 516);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 30);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            //
            // groupBox_FilteredRecords
            //
            this.groupBox_FilteredRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_FilteredRecords.Controls.Add(this.lblTagCount);
            this.groupBox_FilteredRecords.Controls.Add(this.datagridTagList);
            this.groupBox_FilteredRecords.Location = new System.Drawing.Point(8, 147);
            this.groupBox_FilteredRecords.Name = "groupBox_FilteredRecords";
            this.groupBox_FilteredRecords.Size = new System.Drawing.Size(767, 366);
            this.groupBox_FilteredRecords.TabIndex = 23;
            this.groupBox_FilteredRecords.TabStop = false;
            this.groupBox_FilteredRecords.Text = "Selected Records";
            this.groupBox_FilteredRecords.Enter += new System.EventHandler(this.norvovikGroupBox_FilteredRecords_Enter);
            //
            // lblTagCount
            //
            this.lblTagCount.AutoSize = true;
            this.lblTagCount.Location = new System.Drawing.Point(9, 22);
            this.lblTagCount.Name = "lblTagCount";
            this.lblTagCount.Size = new System.Drawing.Size(130, 17);
            this.lblTagCount.TabIndex = 23;
            this.lblTagCount.Text = "No record(s) found";
            //
            // datagridTagList
            //
            this.datagridTagList.AllowUserToAddRows = false;
            this.datagridTagList.AllowUserToDeleteRows = false;
            this.datagridTagList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.datagridTagList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.datagridTagList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridTagList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnInterventionID,
            this.ColumnParticipantId,
            this.ColumnFirstName,
            this.ColumnLastName,
            this.ColumnTagType,
            this.ColumnComments,
            this.ColumnDateCreated});
            this.datagridTagList.Location = new System.Drawing.Point(6, 49);
            this.datagridTagList.Name = "datagridTagList";
            this.datagridTagList.ReadOnly = true;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datagridTagList.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.datagridTagList.Size = new System.Drawing.Size(755, 311);
            this.datagridTagList.TabIndex = 20;
            this.datagridTagList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridTagList_CellClick);
            //
            // ColumnInterventionID
            //
            this.ColumnInterventionID.FillWeight = 10F;
            this.ColumnInterventionID.HeaderText = "Intervention ID";
            this.ColumnInterventionID.Name = "ColumnInterventionID";
            this.ColumnInterventionID.ReadOnly = true;
            this.ColumnInterventionID.Width = 80;
            //
            // ColumnParticipantId
            //
            this.ColumnParticipantId.HeaderText = "Participant";
            this.ColumnParticipantId.Name = "ColumnParticipantId";
            this.ColumnParticipantId.ReadOnly = true;
            //
            // ColumnFirstName
            //
            this.ColumnFirstName.HeaderText = "First Name";
            this.ColumnFirstName.Name = "ColumnFirstName";
            this.ColumnFirstName.ReadOnly = true;
            this.ColumnFirstName.Visible = false;
            //
            // ColumnLastName
            //
            this.ColumnLastName.HeaderText = "Last Name";
            this.ColumnLastName.Name = "ColumnLastName";
            this.ColumnLastName.ReadOnly = true;
            this.ColumnLastName.Visible = false;
            //
            // ColumnTagType
            //
            this.ColumnTagType.FillWeight = 10F;
            this.ColumnTagType.HeaderText = "Tag";
            this.ColumnTagType.Name = "ColumnTagType";
            this.ColumnTagType.ReadOnly = true;
            this.ColumnTagType.Width = 150;
            //
            // ColumnComments
            //
            this.ColumnComments.HeaderText = "Reason";
            this.ColumnComments.Name = "ColumnComments";
            this.ColumnComments.ReadOnly = true;
            this.ColumnComments.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnComments.Width = 88;
            //
            // ColumnDateCreated
            //
            this.ColumnDateCreated.FillWeight = 20F;
            this.ColumnDateCreated.HeaderText = "Date Created";
            this.ColumnDateCreated.Name = "ColumnDateCreated";
            this.ColumnDateCreated.ReadOnly = true;
            this.ColumnDateCreated.Width = 118;
            //
            // button_PrintIntervListDetailed
            //
            this.button_PrintIntervListDetailed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_PrintIntervListDetailed.Location = new System.Drawing.Point(475, 516);
            this.button_PrintIntervListDetailed.Name = "button_PrintIntervListDetailed";
            this.button_PrintIntervListDetailed.Size = new System.Drawing.Size(119, 30);
            this.button_PrintIntervListDetailed.TabIndex = 26;
            this.button_PrintIntervListDetailed.Text = "Print Detailed List";
            this.button_PrintIntervListDetailed.Click += new System.EventHandler(this.button_PrintInterventions_Click);
            this.button_PrintIntervListDetailed.Visible = false;
            //
            // button_PrintIntervList
            //
            this.button_PrintIntervList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_PrintIntervList.Image = global::CYLADOR.Properties.Resources.printer_green;
            this.button_PrintIntervList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_PrintIntervList.Location = new System.Drawing.Point(599, 516);
            this.button_PrintIntervList.Name = "button_PrintIntervList";
            this.button_PrintIntervList.Size = new System.Drawing.Size(98, 30);
            this.button_PrintIntervList.TabIndex = 25;
            this.button_PrintIntervList.Text = "Print List";
            this.button_PrintIntervList.Click += new System.EventHandler(this.button_PrintInterventions_Click);
            //
            // TagHistory
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 552);
            this.Controls.Add(this.button_PrintIntervListDetailed);
            this.Controls.Add(this.button_PrintIntervList);
            this.Controls.Add(this.groupBox_FilteredRecords);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.groupBox_Filter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 490);
            this.Name = "TagHistory";
            this.Text = "Tag History";
            this.Load += new System.EventHandler(this.TagHistory_Load);
            this.groupBox_Filter.ResumeLayout(false);
            this.groupBox_Filter.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox_FilteredRecords.ResumeLayout(false);
            this.groupBox_FilteredRecords.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridTagList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
