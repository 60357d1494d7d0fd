/*
 * Shows one intervention for a participant and lets the user edit its comment and manage its
 * questionnaires and intervention plans. The constructor stores the intervention id, participant
 * and opening form, builds the controls, then loads the plan preferences that later decide the
 * template button caption and whether a new plan may be created. On Load the intervention record
 * fills the header labels and comment box, both grids get a hidden id column, short-date columns
 * and appended Edit and Delete link columns, and then both grids are filled. Grid link clicks and
 * the New buttons hide this form while a modal child form is open, then refresh from the database,
 * while deletions remove the bound row directly. Save writes the comment and a new modification
 * time to tblIntervention.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYLADOR;
using CYLADOR.Library;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using CYLADOR.UserControls;
using CYLADOR.Intervention.Forms.Questionnaires;
namespace CYLADOR.Intervention.Forms {
    /// <summary>
    ///      Presents summary of intervention plans
    /// </summary>
    public partial class Summary : FormBase {
        /// <summary>
        /// Index 0 is used when DEFAULT_INTERV_PLAN_SCHEMA_ID is negative and index 1 otherwise, so
        /// a value of -1 shows "Create Interv. Plan Template".
        /// </summary>
        private String[] intervPlanTemplateButtonCaptions = new String[] { "Create Interv. Plan Template", "Design Interv. Plan" };
        private Form _openingForm;
        private ParticipantInfo _participantInfo;
        /// <summary>
        /// Zero means not set; the InterventionId getter rejects it.
        /// </summary>
        int _interventionId = 0;

        // Constructors
        public Summary(int intervntionId, ParticipantInfo participantInfo, Form openingForm) {
            this._participantInfo = participantInfo;
            this.InterventionId = intervntionId;
            this._openingForm = openingForm;
            InitializeComponent();
            // Must come after InitializeComponent, because it configures the grids and the
            // template button that InitializeComponent creates.
            InitControlsAtRuntime();
        }

        protected override System.Windows.Forms.Form OpeningForm {
            // Returns the form passed to the constructor.
            get { return this._openingForm; }
        }

        public int InterventionId {
            get {
                // Any read fails while the id is zero or negative, so new Summary(0, ...)
                // constructs but Summary_Load throws on its first read; the setter accepts any
                // value.
                if (this._interventionId <= 0) { //Records Ids are at 1 and above
                    throw new Exception("Selected record Id not set.");
                }
                return _interventionId;
            }
            set { _interventionId = value; }
        }

        private void Summary_Load(object sender, EventArgs e) {
            // This instance is replaced by the DAO result on the next statement.
            Intervention selIntervention = new Intervention();

            // Get the current record,
            //      then initalize all control objects
            selIntervention = InterventionDao.SelectByParticipantAndInterventionId(
                InterventionId, _participantInfo.Id, (int)SpirometryData.Participant.TypeOfParticipantEnum.Intervention);
            // Later queries and the save statement use the id taken from the fetched record.
            InterventionId = selIntervention.InterventionId;

            lblParticipantId.Text = selIntervention.ParticipantId.ToString();
            lblPatientName.Text = SpirolaSettings.Settings.GenerateParticipantNameForInterForms(_participantInfo);
            lblDateCreated.Text = selIntervention.DateCreated.ToShortDateString();
            lblLastUpdated.Text = selIntervention.DateLastModified.ToShortDateString();
            txtComment.Text = selIntervention.Comments;

            // Initialize the questionnaires data grid view
            datagridQuesionnaireList.AutoGenerateColumns = false;

            // Set up the ID column
            datagridQuesionnaireList.Columns["ColumnID"].DataPropertyName = "QuestionnaireId";
            // Hidden, but the cell click handler still reads the questionnaire key from this
            // column.
            datagridQuesionnaireList.Columns["ColumnID"].Visible = false;

            // /Set up the date added column
            datagridQuesionnaireList.Columns["ColumnDateAdded"].DataPropertyName = "DateAdded";
            // "d" is the short date pattern of the current culture.
            datagridQuesionnaireList.Columns["ColumnDateAdded"].DefaultCellStyle.Format = "d";

            // /Set up the date Last Updated column
            datagridQuesionnaireList.Columns["ColumnLastUpdated"].DataPropertyName = "DateLastModified";
            datagridQuesionnaireList.Columns["ColumnLastUpdated"].DefaultCellStyle.Format = "d";

            // Edit column
            DataGridViewLinkColumn editCol = new DataGridViewLinkColumn();
            editCol.Name = "Edit";
            editCol.Text = "Edit";
            editCol.UseColumnTextForLinkValue = true;
            editCol.HeaderText = "";
            editCol.MinimumWidth = 70;
            // Inserting at Columns.Count appends after the three designer columns.
            // UseColumnTextForLinkValue shows "Edit" in every row, and the click handler matches
            // on the Name "Edit".
            datagridQuesionnaireList.Columns.Insert(datagridQuesionnaireList.Columns.Count, editCol);

            // Delete Column
            DataGridViewLinkColumn deleteCol = new DataGridViewLinkColumn();
            deleteCol.Name = "Delete";
            deleteCol.Text = "Delete";
            deleteCol.UseColumnTextForLinkValue = true;
            deleteCol.HeaderText = "";
            deleteCol.MinimumWidth = 70;
            datagridQuesionnaireList.Columns.Insert(datagridQuesionnaireList.Columns.Count, deleteCol);


            // Initialize intervention plan data grid view
            datagridPlanList.AutoGenerateColumns = false;

            // Set up the ID column
            datagridPlanList.Columns["PlanColumnID"].DataPropertyName = "IntervPlanId";
            // The plan key bound here, IntervPlanId, is what the plan click handler reads for edit
            // and delete.
            datagridPlanList.Columns["PlanColumnID"].Visible = false;

            // /Set up the date added column
            datagridPlanList.Columns["PlanColumnDateCreated"].DataPropertyName = "DateCreated";
            datagridPlanList.Columns["PlanColumnDateCreated"].DefaultCellStyle.Format = "d";

            // /Set up the date Last Updated column
            datagridPlanList.Columns["PlanColumnDateUpdated"].DataPropertyName = "DateLastModified";
            datagridPlanList.Columns["PlanColumnDateUpdated"].DefaultCellStyle.Format = "d";

            // Edit column
            editCol = new DataGridViewLinkColumn();
            editCol.Name = "Edit";
            editCol.Text = "Edit";
            editCol.UseColumnTextForLinkValue = true;
            editCol.HeaderText = "";
            editCol.MinimumWidth = 70;
            // A new column object is created for this grid, because a DataGridViewColumn can
            // belong to only one grid.
            datagridPlanList.Columns.Insert(datagridPlanList.Columns.Count, editCol);

            // Delete Column
            deleteCol = new DataGridViewLinkColumn();
            deleteCol.Name = "Delete";
            deleteCol.Text = "Delete";
            deleteCol.UseColumnTextForLinkValue = true;
            deleteCol.HeaderText = "";
            deleteCol.MinimumWidth = 70;
            datagridPlanList.Columns.Insert(datagridPlanList.Columns.Count, deleteCol);


            // Finally, populate the data grid
            LoadQuestionnairesAndIntervPlans(true, true);
        }

        /// <summary>
        ///      Loads the questionnaires and intervention plans of the intervention
        /// </summary>
        private void LoadQuestionnairesAndIntervPlans(bool loadQuestionnaires, bool loadIntervPlans) {
            //No need to put everything in try block since exception don't need to be user friendly
            //      and we already checked for ID not set in this page load

            // Populate existing questionnaires
            DataTable questionnaireTable = QuestionnaireDao.SelectByInterventionId(
                InterventionId, "DateAdded", "DESC");
            // Three rows give "3 record(s) found." and become the grid source; a null or empty
            // table only changes the label, and the grid keeps whatever DataSource it already had.
            if (questionnaireTable != null && questionnaireTable.Rows.Count > 0) {
                lblQuestionnaireCount.Text = questionnaireTable.Rows.Count.ToString() + " record(s) found.";
                datagridQuesionnaireList.DataSource = questionnaireTable;
            }
            else {
                lblQuestionnaireCount.Text = "No record found.";
            }

            // Populate existing intevention plans
            DataTable intervPlanTable = InterventionPlanDao.SelectByInterventionId(
                InterventionId, "tblIntervPlan.DateCreated", "DESC");
            // Rows are sorted newest first on the table-qualified DateCreated column.
            if (intervPlanTable != null && intervPlanTable.Rows.Count > 0) {
                lblPlanCount.Text = intervPlanTable.Rows.Count.ToString() + " record(s) found.";
                datagridPlanList.DataSource = intervPlanTable;
            }
            else {
                lblPlanCount.Text = "No record found.";
            }
        }

        private void btnNewQuestionnaire_Click(object sender, EventArgs e) {
            // ShowDialog blocks until the questionnaire form closes, so this form stays hidden
            // until then and the grid is refilled afterwards to show any new record.
            this.Visible = false;
            Questionnaires.Questionnaire questionnaire = new Questionnaire(
                _participantInfo, this.InterventionId);
            questionnaire.ShowDialog();
            this.Visible = true;
            LoadQuestionnairesAndIntervPlans(true, false);
        }

        private void datagridQuesionnaireList_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Index -1 means the header row or the row-header column, and such clicks are ignored.
            if (e.RowIndex > -1 && e.ColumnIndex > -1) {
                // The key is read from the hidden ID column before the column is checked, so
                // clicks on data columns read it and then do nothing.
                int id = Convert.ToInt32(this.datagridQuesionnaireList.Rows[e.RowIndex].Cells["ColumnID"].Value);
                if (datagridQuesionnaireList.Columns[e.ColumnIndex].Name == "Edit") {
                    this.Visible = false;
                    Questionnaires.QuestionnaireDetails questionnaireDetails = new Questionnaires.QuestionnaireDetails(
                        _participantInfo, InterventionId, id, true);
                    questionnaireDetails.ShowDialog();
                    // The grid is refilled before this form is shown again, so edits appear as
                    // soon as it reappears.
                    LoadQuestionnairesAndIntervPlans(true, false);
                    this.Visible = true;
                }
                else if (datagridQuesionnaireList.Columns[e.ColumnIndex].Name == "Delete") {
                    if (MessageBox.Show("Are you sure you want to delete the questionnaire?",
                            "Deleting the questionnaire...", MessageBoxButtons.YesNo) == DialogResult.Yes) {

                        // The bound row is removed only after the database delete succeeds; on
                        // failure the grid is left unchanged.
                        if (QuestionnaireDao.Delete(id)) {
                            MessageBox.Show("The record was deleted from the database!");

                            DataTable dTable = (DataTable)datagridQuesionnaireList.DataSource;
                            // Removes the row from the bound table so the grid updates without a
                            // new query. The table row is taken from the clicked grid row.
                            dTable.Rows.Remove(((DataRowView)datagridQuesionnaireList.Rows[e.RowIndex].DataBoundItem).Row);
                        }
                        else {
                            MessageBox.Show("Failed to delete the record from the database!");

                        }
                    }
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void btnSchedulePlan_Click(object sender, EventArgs e) {
            // A negative schema id, set by LoadIntervPlanPreferences in InitControlsAtRuntime,
            // means no template is loaded, and the method returns without opening a plan form.
            if (IntervPlanDao.DEFAULT_INTERV_PLAN_SCHEMA_ID < 0) {
                MessageBox.Show("No intervention plan template exists in database. Please " +
                    "create an intervention plan template using the form, that opens next!");
                return;
            }
            
            //Show new form for creating new intervention plan
            this.Visible = false;
            // A null result means no form was returned, so the plan grid is not refilled; this
            // form is made visible again in both cases.
            IntervPlanForm intervPlanForm = IntervPlanForm.OpenCreateIntervPlanForm(this, _participantInfo, InterventionId);
            if (intervPlanForm != null) {
                LoadQuestionnairesAndIntervPlans(false, true);
            }
            this.Visible = true;
        }

        private void datagridPlanList_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex > -1 && e.ColumnIndex > -1) {
                // Plan keys are handled as long, converted from the bound cell value through
                // ConvertDecimalToLong.
                long id = HelperFunctions.ConvertDecimalToLong(this.datagridPlanList.Rows[e.RowIndex].
                    Cells["PlanColumnID"].Value).Value;
                if (datagridPlanList.Columns[e.ColumnIndex].Name == "Edit") {
                    this.Visible = false;
                    // The same null check as for new plans decides whether the plan grid is
                    // refilled after editing.
                    IntervPlanForm intervPlanForm = IntervPlanForm.OpenLoadIntervPlanForm(this, _participantInfo, id);
                    if (intervPlanForm != null) {
                        LoadQuestionnairesAndIntervPlans(false, true);
                    }
                    this.Visible = true;
                }
                else if (datagridPlanList.Columns[e.ColumnIndex].Name == "Delete") {
                    if (MessageBox.Show("Are you sure you want to delete the intervention plan?",
                            "Deleting the intervention plan...", MessageBoxButtons.YesNo) == DialogResult.Yes) {

                        // Unlike questionnaire deletion, plan deletion passes the admin database
                        // connection string explicitly.
                        if (IntervPlanDao.DeleteIntervPlan(SpirolaSettings.Settings.ConnectionStrForAdminDb, id)) {
                            MessageBox.Show("The record was deleted from the database!");

                            DataTable dTable = (DataTable)datagridPlanList.DataSource;
                            // The clicked grid row's DataBoundItem gives the underlying DataRow,
                            // so the bound table and the grid stay in step without a new query.
                            dTable.Rows.Remove(((DataRowView)datagridPlanList.Rows[e.RowIndex].DataBoundItem).Row);
                        }
                        else {
                            MessageBox.Show("Failed to delete the record from the database!");
                        }
                    }
                }
            }
        }

        private void InitControlsAtRuntime() {
            datagridQuesionnaireList.InitializeDataGridView(true, true, true,
                SpirolaSettings.Settings.ControlStyles.DefaultDataGridViewStyles);
            datagridPlanList.InitializeDataGridView(true, true, true,
                SpirolaSettings.Settings.ControlStyles.DefaultDataGridViewStyles);

            //1. Load Interv Plan preferences/schema
            IntervPlanDao.LoadIntervPlanPreferences(SpirolaSettings.Settings.ConnectionStrForAdminDb);
            //2. Set Intervention Plan Template Button caption
            buttonCreateModifyIntervPlanTemplate.Text = this.intervPlanTemplateButtonCaptions[
                IntervPlanDao.DEFAULT_INTERV_PLAN_SCHEMA_ID < 0 ? 0 : 1];
        }

        private void buttonCreateModifyIntervPlanTemplate_Click(object sender, EventArgs e) {
        }

        private void btnQuestionnaireTemplateFile_Click(object sender, EventArgs e) {
        }

        private void btnIntervPlanTemplateFile_Click(object sender, EventArgs e) {
        }

        private void buttonSaveIntervention_Click(object sender, EventArgs e) {
            // Save the modifications
            String[] updateSql = new String[1];
            // One timestamp is captured so the value written to the database and the label shown
            // afterwards are the same.
            DateTime dateLastModified = DateTime.Now;
            // Date and comment pass through ToDBValue before being placed in the SQL text; the id
            // is formatted in directly, and reading InterventionId throws if it is not positive.
            updateSql[0] = String.Format("UPDATE tblIntervention SET DateLastModified={0}, Comments={1} WHERE InterventionId={2}",
                HelperDBFunctions.ToDBValue(dateLastModified, true), HelperDBFunctions.ToDBValue(txtComment.Text), InterventionId);
            if (HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.Settings.ConnectionStrForAdminDb, updateSql)) {
                // The label changes only when the update reports success; on failure it keeps the
                // earlier date.
                lblLastUpdated.Text = dateLastModified.ToShortDateString();
                MessageBox.Show("The modifications were successfully saved!");
            }
            else {
                MessageBox.Show("Failed to save the modifications!");
            }
        }
    }
}
