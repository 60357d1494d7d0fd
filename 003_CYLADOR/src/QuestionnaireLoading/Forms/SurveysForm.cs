/*
 * Shows the questionnaire surveys from the admin database in a grid, as either a browse dialog
 * with an Exit button or a picker with Select and Cancel buttons. The constructor stores the mode
 * and the starting survey, then InitControlsAtRuntime arranges the buttons, loads worksites and
 * surveys, and sets the Select button state. Grid cell clicks check a survey, open its
 * questionnaires, or modify or delete it. Creating or deleting a survey goes through
 * OnSurveyAddedRemoved, which drops any selection pointing at a removed survey and then runs
 * OnSurveysModified. The checked survey lives in the static SurveyInfosGridView.SelectedSurvey,
 * and callers read the outcome from SelectedSurveyInfo once the modal dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Base_Lib.UserControls;
using Base_Lib.ExceptionHandling;

using CYLADOR.SpirolaSettings;
using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.QuestionnaireLoading.DAL;

using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant.DAL;
using CYLADOR.Participant.Forms;
using static CYLADOR.Participant.Forms.SearchForParticipantsControl;
using SPIROLA_Lib.Worksite;
using SpirolaButton = Base_Lib.UserControls.NorvovikButton;
using SpirolaGroupBox = Base_Lib.UserControls.NorvovikGroupBox;

namespace CYLADOR.QuestionnaireLoading.Forms
{
    public class SurveysForm : FormBase
    {
        /// <summary>
        /// True puts the form in picker mode: Select and Cancel are shown and deleted surveys are
        /// cleared from the selection fields.
        /// </summary>
        protected bool _usedForSelectingSurvey = false;

        /// <summary>
        /// Set only by the Select button, so it stays null when the dialog is closed with Cancel or
        /// the window's close box.
        /// </summary>
        protected SurveyInfo _selectedSurvey = null;
        /// <summary>
        /// The survey passed in by the caller; it is nulled if that survey is deleted while the
        /// dialog is open.
        /// </summary>
        protected SurveyInfo _selectedSurvey_Initial = null;

        /// <summary>
        /// Not used by this form; it is passed on to SurveyQuestionnairesForm along with the
        /// callback below.
        /// </summary>
        protected ParticipantInfosList<ParticipantInfoBasic> _allLoadedParticipants = null;

        protected ParticipantAddedUpdatedDeleted _participantAddedUpdatedDeleted = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated

        private System.ComponentModel.IContainer components;

        private SpirolaGroupBox groupBox_Surveys;
        private SpirolaButton button_Exit;
        private SpirolaButton button_CreateNewSurvey;
        private SurveyInfosGridView gridView_QuestSurveys;
        private Base_Lib.UserControls.NorvovikButton button_SelectSurvey;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_Surveys = new Base_Lib.UserControls.NorvovikGroupBox();
            this.button_CreateNewSurvey = new Base_Lib.UserControls.NorvovikButton();
            this.gridView_QuestSurveys = new CYLADOR.QuestionnaireLoading.Forms.SurveyInfosGridView();
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.button_SelectSurvey = new Base_Lib.UserControls.NorvovikButton();
            this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Surveys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_QuestSurveys)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Surveys
            // 
            this.groupBox_Surveys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Surveys.Controls.Add(this.button_CreateNewSurvey);
            this.groupBox_Surveys.Controls.Add(this.gridView_QuestSurveys);
            this.groupBox_Surveys.Location = new System.Drawing.Point(1, 5);
            this.groupBox_Surveys.Name = "groupBox_Surveys";
            this.groupBox_Surveys.Size = new System.Drawing.Size(735, 241);
            this.groupBox_Surveys.TabIndex = 0;
            this.groupBox_Surveys.TabStop = false;
            this.groupBox_Surveys.Text = "Questionnaire Surveys";
            // 
            // button_CreateNewSurvey
            // 
            this.button_CreateNewSurvey.Location = new System.Drawing.Point(6, 25);
            this.button_CreateNewSurvey.Name = "button_CreateNewSurvey";
            this.button_CreateNewSurvey.Size = new System.Drawing.Size(109, 30);
            this.button_CreateNewSurvey.TabIndex = 5;
            this.button_CreateNewSurvey.Text = "New Survey";
            this.button_CreateNewSurvey.Click += new System.EventHandler(this.button_CreateNewSurvey_Click);
            // 
            // gridView_QuestSurveys
            // 
            this.gridView_QuestSurveys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridView_QuestSurveys.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridView_QuestSurveys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_QuestSurveys.Location = new System.Drawing.Point(6, 59);
            this.gridView_QuestSurveys.Name = "gridView_QuestSurveys";
            this.gridView_QuestSurveys.Size = new System.Drawing.Size(726, 176);
            this.gridView_QuestSurveys.TabIndex = 0;
            this.gridView_QuestSurveys.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_QuestSurveys_CellClick);
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(624, 249);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(109, 30);
            this.button_Exit.TabIndex = 4;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Visible = false;
            this.button_Exit.Click += new System.EventHandler(this.button_CloseForm_Click);
            // 
            // button_SelectSurvey
            // 
            this.button_SelectSurvey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SelectSurvey.Location = new System.Drawing.Point(398, 249);
            this.button_SelectSurvey.Name = "button_SelectSurvey";
            this.button_SelectSurvey.Size = new System.Drawing.Size(109, 30);
            this.button_SelectSurvey.TabIndex = 5;
            this.button_SelectSurvey.Text = "Select";
            this.button_SelectSurvey.Visible = false;
            this.button_SelectSurvey.Click += new System.EventHandler(this.button_SelectSurvey_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(511, 249);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(109, 30);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Visible = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_CloseForm_Click);
            // 
            // SurveysForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 282);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SelectSurvey);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.groupBox_Surveys);
            this.MinimizeBox = false;
            this.Name = "SurveysForm";
            this.Text = "Questionnaire Surveys";
            this.groupBox_Surveys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView_QuestSurveys)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run before InitControlsAtRuntime, because the latter moves,
        /// removes and fills the designer-created controls.
        /// </summary>
        protected SurveysForm(bool usedForSelectingSurvey, SurveyInfo selectedSurvey, 
            ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants,
            ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted)
        {
            InitializeComponent();

            this._usedForSelectingSurvey = usedForSelectingSurvey;
            // This writes the static value the grid reads, so the passed survey starts out
            // checked.
            SurveyInfosGridView.SelectedSurvey = selectedSurvey;
            this._selectedSurvey_Initial = selectedSurvey;
            this._allLoadedParticipants = allLoadedParticipants;
            this._participantAddedUpdatedDeleted = participantAddedUpdatedDeleted;

            this.InitControlsAtRuntime();
        }

        /// <summary>
        /// An added survey (surveyIsRemoved false) only re-evaluates the Select button. A removed
        /// one is matched by Id against all three selection slots in picker mode.
        /// </summary>
        protected void OnSurveyAddedRemoved(SurveyInfo surveyInfo, bool surveyIsRemoved)
        {
            if (this._usedForSelectingSurvey)
            {
                if(surveyIsRemoved)
                {
                    if(this._selectedSurvey_Initial != null && this._selectedSurvey_Initial.Id == surveyInfo.Id)
                        this._selectedSurvey_Initial = null;

                    if (this._selectedSurvey != null && this._selectedSurvey.Id == surveyInfo.Id)
                        this._selectedSurvey = null;

                    if (SurveyInfosGridView.SelectedSurvey != null && SurveyInfosGridView.SelectedSurvey.Id == surveyInfo.Id)
                        SurveyInfosGridView.SelectedSurvey = null;
                }
            }

            this.OnSurveysModified();
        }

        /// <summary>
        /// Select is enabled only when the grid has at least one row and a survey is checked. In
        /// browse mode the hidden button is left untouched.
        /// </summary>
        public void OnSurveysModified()
        {
            if (this._usedForSelectingSurvey)
            {
                if (this.gridView_QuestSurveys.DataSource == null || this.gridView_QuestSurveys.DataSource.Count == 0 ||
                    SurveyInfosGridView.SelectedSurvey == null)
                {
                    this.button_SelectSurvey.Enabled = false;
                    return;
                }

                this.button_SelectSurvey.Enabled = true;
            }
        }

        #region Public helper methods

        /// <summary>
        /// Example: the dialog opens with survey A, and the user checks B and clicks Select, giving
        /// B. If the user checks B and then cancels, the result is A. If A was deleted before
        /// cancelling, the result is null.
        /// </summary>
        public SurveyInfo SelectedSurveyInfo
        {
            get
            {
                if (this._selectedSurvey != null)
                    return this._selectedSurvey;

                return this._selectedSurvey_Initial;
            }
        }

        /// <summary>
        /// Exceptions from construction or display go to ExceptionProcessor. The returned form is
        /// null if the constructor threw, so callers must check it before reading
        /// SelectedSurveyInfo.
        /// </summary>
        public static SurveysForm OpenSurveysForm(bool usedForSelectingSurvey, SurveyInfo selectedSurvey,
            ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants,
            ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted)
        {
            SurveysForm surveysForm = null;

            try
            {
                surveysForm = new SurveysForm(usedForSelectingSurvey, selectedSurvey, allLoadedParticipants, participantAddedUpdatedDeleted);
                surveysForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionProcessor.ProcessException(ex, false);
            }

            return surveysForm;
        }

        #endregion Public helper methods

        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }

        #region Runtime-related stuff

        /// <summary>
        /// Loading surveys before OnSurveysModified lets the Select button state reflect the rows
        /// actually loaded.
        /// </summary>
        protected void InitControlsAtRuntime()
        {
            this.gridView_QuestSurveys.InitializeDataGridView(this._usedForSelectingSurvey);

            if(this._usedForSelectingSurvey)
            {
                // Example with the designer sizes: Exit's right edge is 624+109=733, and the gap
                // is 511-(398+109)=4. Cancel then moves to 733-109=624, and Select to
                // 624-4-109=511.
                int rightButtonPosition = this.button_Exit.Right;
                this.Controls.Remove(this.button_Exit);

                // The gap is measured before Cancel moves, because moving it would change the
                // result.
                int distanceBetweenSelectAndCancelButtons = this.button_Cancel.Left - this.button_SelectSurvey.Right;

                this.button_Cancel.Location = new System.Drawing.Point(
                    rightButtonPosition - this.button_Cancel.Width,
                    this.button_Cancel.Location.Y);

                this.button_SelectSurvey.Location = new System.Drawing.Point(
                    this.button_Cancel.Left - distanceBetweenSelectAndCancelButtons - this.button_SelectSurvey.Width,
                    this.button_SelectSurvey.Location.Y);

                this.button_Cancel.Visible = true;
                this.button_SelectSurvey.Visible = true;
            }
            else
            {
                this.button_Exit.Visible = true;
            }

            this.ReloadSurveyInfos();
            this.OnSurveysModified();
        }

        /// <summary>
        /// A failed worksite load throws here, which aborts the constructor; OpenSurveysForm
        /// catches that exception.
        /// </summary>
        protected void ReloadSurveyInfos()
        {
            bool dbResult = WorksitesDAO.LoadWorksites(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions);
            if (!dbResult)
                ExceptionProcessor.ThrowNoErrorMessageException();

            // The grid is cleared first, so a failed survey load leaves it empty rather than
            // showing stale rows, and Select stays disabled.
            this.gridView_QuestSurveys.DataSource = null;
            SurveyInfoDataSource surveyInfoDataSource = new SurveyInfoDataSource();

            dbResult = SurveyInfo_DAO.LoadQuestSurveys(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, surveyInfoDataSource);
            if (dbResult)
                this.gridView_QuestSurveys.DataSource = surveyInfoDataSource;

            this.gridView_QuestSurveys.Sort();
        }

        private void button_CloseForm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The button is enabled only while a survey is checked, so this copies a non-null value in
        /// normal use.
        /// </summary>
        private void button_SelectSurvey_Click(object sender, EventArgs e)
        {
            this._selectedSurvey = SurveyInfosGridView.SelectedSurvey;

            this.Close();
        }

        private void gridView_QuestSurveys_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header row and header column clicks report -1 indexes and carry no survey.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            SurveyInfosGridView.ColumnNames columnName = this.gridView_QuestSurveys.GetColumnName(e.ColumnIndex);
            // The clicked row index is used directly as an index into the DataSource list.
            SurveyInfo selectedSurveyInfo = this.gridView_QuestSurveys.DataSource[e.RowIndex];

            switch (columnName)
            {
                case SurveyInfosGridView.ColumnNames.Checked:
                    
                    SurveyInfosGridView.SelectedSurvey = selectedSurveyInfo;
                    // Redraws the grid so the check mark moves from the old row to the new one.
                    this.gridView_QuestSurveys.Invalidate();

                    this.OnSurveysModified();

                    break;

                case SurveyInfosGridView.ColumnNames.QuestionnairesButton:
                    
                    SurveyQuestionnairesForm.OpenSurveyQuestionnairesForm(selectedSurveyInfo, this._allLoadedParticipants, this._participantAddedUpdatedDeleted);
                   
                    break;

                case SurveyInfosGridView.ColumnNames.ModifySurveyButton:
                case SurveyInfosGridView.ColumnNames.DeleteSurveyButton:
                    
                    bool refresh = false;

                    if (columnName == SurveyInfosGridView.ColumnNames.ModifySurveyButton)
                    {
                        // The modify dialog's return value decides whether the grid is refreshed
                        // and the confirmation is shown.
                        refresh = CreateModifySurveyForm.OpenModifySurveyForm(selectedSurveyInfo);
                    }
                    else
                    {
                        DialogResult dr = CustomMessageBox.Show("Are you sure you want to delete the selected survey?", "Deleting the survey...",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            bool dbResult = SurveyInfo_DAO.InsertModifyDeleteSurvey(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions,
                                selectedSurveyInfo, SurveyInfo_DAO.OperationType.Delete);
                            if (dbResult)
                            {
                                // The row is removed locally only after the database delete
                                // succeeds, so a failed delete keeps the survey visible.
                                this.gridView_QuestSurveys.DataSource.Remove(selectedSurveyInfo);
                                refresh = true;

                                // Called after the removal, so OnSurveysModified sees the reduced
                                // row count and any cleared selection.
                                this.OnSurveyAddedRemoved(selectedSurveyInfo, true);
                            }
                        }
                    }

                    if (refresh)
                    {
                        this.gridView_QuestSurveys.OnInvalidateRequired();

                        if (columnName == SurveyInfosGridView.ColumnNames.ModifySurveyButton)
                            CustomMessageBox.Show("Survey was modified!", "Survey modified...");
                        else
                            CustomMessageBox.Show("Survey was deleted!", "Survey deleted...");
                    }

                    break;
            }
        }

        private void button_CreateNewSurvey_Click(object sender, EventArgs e)
        {
            SurveyInfo newSurveyInfo;

            // newSurveyInfo comes back null when the create dialog is cancelled or saves nothing.
            CreateModifySurveyForm.OpenCreateSurveyForm(out newSurveyInfo);
            if (newSurveyInfo != null)
            {
                // DataSource can still be null here if the initial survey load failed.
                if (this.gridView_QuestSurveys.DataSource == null)
                    this.gridView_QuestSurveys.DataSource = new SurveyInfoDataSource();

                this.gridView_QuestSurveys.DataSource.Add(newSurveyInfo);

                this.gridView_QuestSurveys.OnInvalidateRequired();

                CustomMessageBox.Show("Survey was created!", "Survey created");

                // The new survey is not checked automatically; the call only re-evaluates the
                // Select button.
                this.OnSurveyAddedRemoved(newSurveyInfo, false);
            }
        }

        #endregion Runtime-related stuff
    }
}
