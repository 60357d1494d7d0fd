/*
 * Shows every questionnaire of one survey in a paged grid and lets the user add a questionnaire
 * for a chosen participant, or remove or delete one or all of them. The static opener builds the
 * form and shows it modally. The constructor stores the survey, the shared participant list and
 * the participant-change callback, then fills the controls and loads the survey's questionnaires
 * into the grid's data source. Button and cell-click handlers first change the database and only
 * on success change that in-memory data source. The shared participant list is also handed to the
 * participant picker and returned through the options-owner interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Base_Lib.UserControls;
using Base_Lib.Printing;
using Base_Lib.ExceptionHandling;
using Base_Lib.DB;
using CYLADOR.SpirolaSettings;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Printing;
using Base_Lib.UserControls.GridViews;
using CYLADOR.Intervention.Forms.IntervQuestPlans;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.QuestionnaireLoading.DAL;
using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Intervention.Forms.Questionnaires;
using SPIROLA_Lib.Participant;
using CYLADOR.Participant.Forms;
using static CYLADOR.Participant.Forms.SearchForParticipantsControl;
using CYLADOR.Intervention.Questionnaires;
using SpirolaButton = Base_Lib.UserControls.NorvovikButton;
using SpirolaGroupBox = Base_Lib.UserControls.NorvovikGroupBox;
using SpirolaLabelValue_M = Base_Lib.UserControls.NorvovikLabelValue_M;
using SpirolaLabel_M = Base_Lib.UserControls.NorvovikLabel_M;

namespace CYLADOR.QuestionnaireLoading.Forms
{
    /// <summary>
    /// This form shows all questionnaires for specific survey, along with the ability to find participants with the specific form.
    /// </summary>
    public class SurveyQuestionnairesForm : FormBase, IntervPlanQuestFormsOptionsOwner
    {
        #region Member variables

        /// <summary>
        /// Survey info of the questionnaires.
        /// </summary>
        protected SurveyInfo _surveyInfo = null;

        /// <summary>
        /// Options for the grid's questionnaire actions, built in InitControlsAtRuntime from this
        /// form as owner, the administrative database type and the application's print manager.
        /// </summary>
        protected IntervPlanQuestFormsOptions _questFormsOptions = null;

        /// <summary>
        /// Filter used for loading: not the plans view, all questionnaire kinds, limited to this
        /// survey's id.
        /// </summary>
        protected IntervPlansQuestFilterControl.FilterControlOptions _questFilterControlOptions = new IntervPlansQuestFilterControl.FilterControlOptions();

        /// <summary>
        /// Participants shared with the caller and the participant picker; may start as null and is
        /// filled the first time the picker loads them.
        /// </summary>
        protected ParticipantInfosList<ParticipantInfoBasic> _allLoadedParticipants = null;

        /// <summary>
        /// Callback passed on unchanged to the participant selection form.
        /// </summary>
        protected ParticipantAddedUpdatedDeleted _participantAddedUpdatedDeleted = null;

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Constructor of the form.
        /// </summary>
        /// <param name="surveyInfo"></param>
        protected SurveyQuestionnairesForm(SurveyInfo surveyInfo, ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants, ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted)
        {
            // Must run before InitControlsAtRuntime, which reads and configures the
            // designer-created controls.
            InitializeComponent();

            _surveyInfo = surveyInfo;

            _allLoadedParticipants = allLoadedParticipants;

            _participantAddedUpdatedDeleted = participantAddedUpdatedDeleted;

            // Needs _surveyInfo already set, since it reads the survey name and id.
            InitControlsAtRuntime();
        }

        /// <summary>
        /// Shows the form  as dialog.
        /// </summary>
        public static SurveyQuestionnairesForm OpenSurveyQuestionnairesForm(SurveyInfo surveyInfo, ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants, ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted)
        {
            // Stays null if the constructor throws, so callers must handle a null result; after a
            // normal close the disposed-or-closed form is still returned.
            SurveyQuestionnairesForm form = null;

            try
            {
                form = new SurveyQuestionnairesForm(surveyInfo, allLoadedParticipants, participantAddedUpdatedDeleted);

                form.ShowDialog();
            }
            catch (Exception exc)
            {
                // Exceptions from construction or from the dialog are passed to the processor here
                // rather than thrown to the caller.
                ExceptionProcessor.ProcessException(exc, false);
            }

            return form;
        }

        /// <summary>
        /// Reports true to the FormBase base class for this form.
        /// </summary>
        protected override bool ShouldHideOpeningForm
        {
	        get { return true; }
        }

        #region Events

        private void button_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion //Events

        /// <summary>
        /// Init controls with values at runtime.
        /// </summary>
        protected void InitControlsAtRuntime()
        {
            // The designer shows "N/A" until this replaces it with the survey name.
            labelValue_SurveyName.Text = _surveyInfo.Name;

            _questFilterControlOptions.IsIntervPlansControl = false; // Shows the filter control options for Questionnaires grid.
            _questFilterControlOptions.IntervPlansQuestFilterOptions = IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect.AllQuestionnaires;
            _questFilterControlOptions.QuestionnaireSurveyId = _surveyInfo.Id;

            // The two trailing boolean flags are passed to QuestFormsOptions as they stand.
            _questFormsOptions = new QuestFormsOptions(this,
                                                                        SpirolaDBConnection.DatabaseType.SpirolaAdminDB,
                                                                        (SPIROLA_Lib.Printing.PrintManager)(SpirolaForm.GetInstance().PrintManager),
                                                                        true,
                                                                        true);

            // Loads the survey's questionnaires into the grid's data source before the grid is
            // given its columns and options.
            ReloadPlansQuest(_questFilterControlOptions);

            // Capacity 15 exceeds the eight columns added, so the list does not grow.
            List<IntervPlansQuestPagedGridView.ColumnNames> columnsToShow = new List<IntervPlansQuestPagedGridView.ColumnNames>(15);
            columnsToShow.AddRange(new IntervPlansQuestPagedGridView.ColumnNames[] { 
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.ParticipantId,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.FullPrincipalName_or_ContactEmail,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.Status_Finish,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.DateCreatedModified,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.DateToStart,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.DateTimeComplete,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.RemoveQuestFromSurvey,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.DeleteQuestFromDB
                                                                                  });

            // Overrides the 500 rows per page set in the designer.
            int numOfRowsPerPage = 200;

            questPagedGridView.InitPlansQuestPagedGridView(false,
                                                            columnsToShow,
                                                            false,
                                                            numOfRowsPerPage,
                                                            _questFormsOptions,
                                                            true,
                                                            ViewModifyParticipantOptions.View,
                                                            null);

            

            // Hooked after the grid is initialized so that GridView exists; it colours rows that
            // share a participant id.
            questPagedGridView.GridView.CellFormatting += new DataGridViewCellFormattingEventHandler(questPagedGridView_CellFormatting);

            // Loads the questionnaires again, now with the grid fully set up.
            ReloadPlansQuest(_questFilterControlOptions);
        }

        /// <summary>
        /// Paints a cell yellow when its participant's company id matches, ignoring case, the
        /// record directly before or after it in the whole data source, not only the visible page.
        /// Example: records at absolute indexes 7 and 8 with ids "P100" and "p100" are both yellow;
        /// a third "P100" at index 20 stays uncoloured unless a neighbour matches. Only neighbours
        /// are compared, so matching ids show only when they sit next to each other in the list
        /// order.
        /// </summary>
        protected void questPagedGridView_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips header cells, which have negative indexes, and formatting raised before a data
            // source exists.
            if (!questPagedGridView.GridViewDataSoureSet || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // The grid index is page-relative, so it is turned into an index into the full data
            // source.
            int absoluteRowIndex = questPagedGridView.GetAbsoluteRecornNum(e.RowIndex);

            ParticipantInfoBasic partInfo = questPagedGridView.DataSource[absoluteRowIndex].ParticipantInfo;

            int dataSourceMaxIndex = questPagedGridView.DataSource.Count - 1;

            // Bounds checks keep index 0 from looking back and the last record from looking
            // forward.
            if ((absoluteRowIndex > 0 && (String.Compare(partInfo.Id_Company, questPagedGridView.DataSource[absoluteRowIndex - 1].ParticipantInfo.Id_Company, true) == 0)) ||
                (absoluteRowIndex < dataSourceMaxIndex && (String.Compare(partInfo.Id_Company, questPagedGridView.DataSource[absoluteRowIndex + 1].ParticipantInfo.Id_Company, true) == 0)))
            {
                e.CellStyle.BackColor = Color.Yellow;
                return;
            }
        }

        #endregion //Construction and Initialization

        #region Filtering

        /// <summary>
        /// Passes the grid's data source by reference to the loader, which uses the shared
        /// participants and matches questionnaires to them by company id; a failed load throws an
        /// exception with no message to the user.
        /// </summary>
        protected void ReloadPlansQuest(IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions)
        {
            IntervPlanQuestDataSourceSorted dataSource = questPagedGridView.DataSource;

            if (!IntervPlansQuestListDAO.LoadIntervPlansQuest(filterControlOptions, _allLoadedParticipants, true, IntervPlansQuestListDAO.ParticipantsPlansQuestLoadMode.PlansQuestWithParticipantsCompanyId, ref dataSource))
                ExceptionProcessor.ThrowNoErrorMessageException();
        }

        /// <summary>
        /// Reloads with whatever options the filter control raised, which may differ from this
        /// form's survey filter.
        /// </summary>
        private void intervPlansQuestFilterControl_FilterButtonClickedEvent(object sender, IntervPlansQuestFilterControl.FilterControlEventArgs e)
        {
            ReloadPlansQuest(e.FilterControlOptions);
        }


        #endregion //Filtering

        #region Remove and Delete button events


        /// <summary>
        /// Returns true if user agreed to delete or remove the questionnaire(s), otherwise false.
        /// </summary>
        /// <param name="isDeleteQuestsOper"></param>
        /// <param name="questionnaire"></param>
        /// <returns></returns>
       private bool PromptIfQuestsShouldBeRemovedOrDeleted(bool isDeleteQuestsOper, IntervQuestionnaire questionnaire)
        {
            // Builds the confirmation text from two choices: delete or remove, and one
            // questionnaire or all. Example: remove with a questionnaire gives "...remove the
            // questionnaire from the survey?" then a line saying it will be removed from the
            // survey but not deleted from the administrative database, titled "Removing the
            // questionnaire..."; delete with null gives "...permanently delete all questionnaires
            // in the survey?" titled "Deleting the questionnaires...".
            StringBuilder messageToUser = new StringBuilder("Are you sure you want to ");
            
            if (isDeleteQuestsOper)
            {
                messageToUser.Append("permanently delete ");

                if (questionnaire != null) // Single questionnaire
                    messageToUser.Append("the questionnaire?");
                else // All questionnaires in survey
                    messageToUser.Append("all questionnaires in the survey?");
            }
            else
            {
                if (questionnaire != null) // Single questionnaire
                    messageToUser.Append("remove the questionnaire from the survey?");
                else // All questionnaires in survey
                    messageToUser.Append("remove all questionnaires from the survey?");

                // Only removal gets this second line, because only removal leaves the records in
                // the database.
                messageToUser.Append(Environment.NewLine);
                messageToUser.Append("If you click 'Yes' button, the questionnaire");
                if (questionnaire == null) // All questionnaires in survey
                    messageToUser.Append("s");
                messageToUser.Append(" will be removed from the survey, but ");
                if (questionnaire != null) // Single questionnaire
                    messageToUser.Append("it");
                else
                    messageToUser.Append("they");
                messageToUser.Append(" will not be deleted from the administrative database.");
            }

            // Any answer other than Yes, including closing the box, counts as refusal.
            return (CustomMessageBox.Show(messageToUser.ToString(),
                        String.Format("{0} the questionnaire{1}...", isDeleteQuestsOper ? "Deleting" : "Removing", questionnaire == null ? "s" : String.Empty),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes);
       }

        /// <summary>
        /// One handler serves both bulk buttons; the sender picks the operation, true for delete
        /// and false for remove.
        /// </summary>
        private void button_RemoveOrDeletedAll_Click(object sender, EventArgs e)
        {
            // Ignores any other sender.
            if ((sender != button_RemoveQuestionnaires) && (sender != button_DeleteQuestionnaires))
                return;

            if (!PromptIfQuestsShouldBeRemovedOrDeleted((sender == button_DeleteQuestionnaires), null))
                return;

            // Works on the survey id in the database, so it covers every questionnaire of the
            // survey, not only those loaded or shown.
            if (Questionnaires_DAL.DeleteOrRemoveAllQuestionnairesInSurvey(_surveyInfo.Id, sender == button_DeleteQuestionnaires))
            {
                // Clears the local list instead of reloading; when the call returns false the grid
                // and the user get no change or message here.
                questPagedGridView.DataSource.Clear();

                if (sender == button_DeleteQuestionnaires)
                    CustomMessageBox.Show("Questionnaires were deleted from the database!", "Questionnaires deleted...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    CustomMessageBox.Show("Questionnaires were removed from the survey!", "Questionnaires removed...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Handles clicks on the delete, remove and participant-id columns; other columns do
        /// nothing.
        /// </summary>
        private void questPagedGridView_PlanQuestDataGridViewCellClick(Object sender, PlanQuestPagedGridViewArgs e)
        {
            // The questionnaire comes from the current page by page-relative index, while the
            // removal below uses the absolute index into the full data source.
            IntervQuestionnaire questionnaire = questPagedGridView.DataSource_CurrPageRecords[e.RowIndex_CurrPage] as IntervQuestionnaire;

            // Remove or delete from DB
            if ((e.Column == IntervPlansQuestPagedGridView.ColumnNames.DeleteQuestFromDB) || 
                (e.Column == IntervPlansQuestPagedGridView.ColumnNames.RemoveQuestFromSurvey))
            {
                // Passing the questionnaire selects the single-questionnaire wording.
                if (!PromptIfQuestsShouldBeRemovedOrDeleted((e.Column == IntervPlansQuestPagedGridView.ColumnNames.DeleteQuestFromDB), questionnaire))
                    return;

                bool rowDeleted = false;

                // Delete removes the record from the administrative database; remove only detaches
                // it from the survey through the survey DAL.
                if (e.Column == IntervPlansQuestPagedGridView.ColumnNames.DeleteQuestFromDB)
                    rowDeleted = IntervPlanQuestDao.DeleteIntervPlanQuest(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, e.IntervPlanQuest.Id, false);
                else
                    rowDeleted = Questionnaires_DAL.RemoveQuestFromSurvey(e.IntervPlanQuest.Id);

                if (rowDeleted)
                {
                    // The row leaves the grid only after the database reports success.
                    questPagedGridView.DataSource.RemoveAt(e.RowIndex_Absolute);

                    if (e.Column == IntervPlansQuestPagedGridView.ColumnNames.DeleteQuestFromDB)
                        CustomMessageBox.Show("The questionnaire was deleted from the database!", "Questionnaire deleted...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        CustomMessageBox.Show("The questionnaire was removed from the survey!", "Questionnaire removed...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else // View participant info
                if (e.Column == IntervPlansQuestPagedGridView.ColumnNames.ParticipantId) // View participant info
                    IntervPlansQuestHelpers.On_ParticipantId_Clicked(sender, questPagedGridView.GridView, e);
        }

        #endregion //Remove and Delete buttons

        #region New Questionnaire button

        /// <summary>
        /// Lets the user pick a participant and creates a questionnaire for them in this survey,
        /// starting now, unless the survey already has one for that participant.
        /// </summary>
        private void button_NewQuest_Click(object sender, EventArgs e)
        {
            ParticipantInfoBasic selectedParticipant = null;

            // The picker receives the shared list, which may be null.
            ParticipantsForm partsForm = ParticipantsForm.OpenSelectParticipantForm(_allLoadedParticipants, null, _participantAddedUpdatedDeleted, out selectedParticipant);
            // Keeps the list the picker loaded so later pickers and GetParticipantsList reuse it
            // without loading again.
            if (_allLoadedParticipants == null)
                _allLoadedParticipants = partsForm.AllLoadedParticipants;

            // Null means the user picked no participant.
            if (selectedParticipant == null)
                return;

            // Adding zero months leaves the current date and time as the start.
            DateTime dateToStart = DateTime.Now.AddMonths(0); // Now, start today

            // Look if a questionnaire already exist for the participant.
            foreach (IntervQuestionnaire quest in questPagedGridView.DataSource)
            {
                // Checks all loaded records, not just the current page, comparing company ids
                // without regard to case, and stops before any database write on a match.
                if (String.Compare(quest.ParticipantInfo.Id_Company, selectedParticipant.Id_Company, true) == 0)
                {
                    CustomMessageBox.Show(String.Format("Questionnaire was not created, since the survey already contains questionnaire for participant with ID '{0}'!", 
                                                        selectedParticipant.Id_Company), 
                                            "Questionnaire was not created...", 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Information);
                    return;
                }
            }

            String pqStatus = null;
            
            // Writes the new record to the administrative database for this survey; pqStatus
            // receives a status text for the user.
            IntervQuestionnaire newQuest = CYLADOR.Intervention.DAL.IntervQuestPlans.IntervPlansQuestListDAO.CreateQuestionnaireRecordInDB(selectedParticipant,
                                                                                            SpirolaDBConnection.DatabaseType.SpirolaAdminDB,
                                                                                            SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions,
                                                                                            dateToStart,
                                                                                            _surveyInfo.Id,
                                                                                            out pqStatus); 

            // A null result adds nothing to the grid and shows no message here.
            if (newQuest != null)
            {
                questPagedGridView.DataSource.Add(newQuest);

                // The status message is shown only when the DAO supplied one.
                if (pqStatus != null)
                    CustomMessageBox.Show(pqStatus, "Questionnaire created...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion //New Questionnaire button


        #region IntervPlanQuestFormsOptionsOwner Members

        /// <summary>
        /// Ignores the filter options and returns the shared list as it stands, which may still be
        /// null.
        /// </summary>
        public SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> GetParticipantsList(SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions)
        {
            // There is no need to reload the participants.
            return _allLoadedParticipants;
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through
        /// IntervPlanQuestFormsOptionsOwner.
        /// </summary>
        SpirolaDataProviderBase.DB.DBConnectionOptions IntervPlanQuestFormsOptionsOwner.DbConnectionOptions
        {
            get
            {
                // Always returns the Administrative Database connection options.
                return Settings.CurrSettings.AdminDBConnectionOptions;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container; Dispose frees it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SpirolaGroupBox groupBox_Questionnaires;
        private SpirolaLabel_M label_SurveyName;
        private SpirolaLabelValue_M labelValue_SurveyName;
        private SpirolaButton button_Exit;
        private SpirolaButton button_NewQuestionnaire;
        private SpirolaButton button_DeleteQuestionnaires;
        private SpirolaButton button_RemoveQuestionnaires;
        private IntervPlansQuestPagedGridView questPagedGridView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; wires both bulk buttons to the same click handler and the grid's
        /// cell-click event to the row handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_Questionnaires = new SpirolaGroupBox();
            this.questPagedGridView = new IntervPlansQuestPagedGridView();
            this.button_DeleteQuestionnaires = new SpirolaButton();
            this.button_RemoveQuestionnaires = new SpirolaButton();
            this.button_NewQuestionnaire = new SpirolaButton();
            this.label_SurveyName = new SpirolaLabel_M();
            this.labelValue_SurveyName = new SpirolaLabelValue_M();
            this.button_Exit = new SpirolaButton();
            this.groupBox_Questionnaires.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Questionnaires
            // 
            this.groupBox_Questionnaires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Questionnaires.Controls.Add(this.questPagedGridView);
            this.groupBox_Questionnaires.Controls.Add(this.button_DeleteQuestionnaires);
            this.groupBox_Questionnaires.Controls.Add(this.button_RemoveQuestionnaires);
            this.groupBox_Questionnaires.Controls.Add(this.button_NewQuestionnaire);
            this.groupBox_Questionnaires.Location = new System.Drawing.Point(4, 29);
            this.groupBox_Questionnaires.Name = "groupBox_Questionnaires";
            this.groupBox_Questionnaires.Size = new System.Drawing.Size(883, 324);
            this.groupBox_Questionnaires.TabIndex = 0;
            this.groupBox_Questionnaires.TabStop = false;
            this.groupBox_Questionnaires.Text = "Survey Questionnaires";
            // 
            // questPagedGridView
            // 
            this.questPagedGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.questPagedGridView.DataSource = null;
            this.questPagedGridView.Location = new System.Drawing.Point(6, 61);
            this.questPagedGridView.Name = "questPagedGridView";
            this.questPagedGridView.NumOfRecordsPerPage = 500;
            this.questPagedGridView.Size = new System.Drawing.Size(869, 249);
            this.questPagedGridView.TabIndex = 29;
            this.questPagedGridView.PlanQuestDataGridViewCellClick += new IntervPlansQuestPagedGridView.PlanQuestDataGridViewCellEventHandler(this.questPagedGridView_PlanQuestDataGridViewCellClick);
            // 
            // button_DeleteQuestionnaires
            // 
            this.button_DeleteQuestionnaires.Location = new System.Drawing.Point(403, 25);
            this.button_DeleteQuestionnaires.Name = "button_DeleteQuestionnaires";
            this.button_DeleteQuestionnaires.Size = new System.Drawing.Size(235, 30);
            this.button_DeleteQuestionnaires.TabIndex = 28;
            this.button_DeleteQuestionnaires.Text = "Delete All Questionnaires in Survey";
            this.button_DeleteQuestionnaires.Click += new System.EventHandler(this.button_RemoveOrDeletedAll_Click);
            // 
            // button_RemoveQuestionnaires
            // 
            this.button_RemoveQuestionnaires.Location = new System.Drawing.Point(137, 25);
            this.button_RemoveQuestionnaires.Name = "button_RemoveQuestionnaires";
            this.button_RemoveQuestionnaires.Size = new System.Drawing.Size(263, 30);
            this.button_RemoveQuestionnaires.TabIndex = 27;
            this.button_RemoveQuestionnaires.Text = "Remove All Questionnaires from Survey";
            this.button_RemoveQuestionnaires.Click += new System.EventHandler(this.button_RemoveOrDeletedAll_Click);
            // 
            // button_NewQuestionnaire
            // 
            this.button_NewQuestionnaire.Location = new System.Drawing.Point(11, 25);
            this.button_NewQuestionnaire.Name = "button_NewQuestionnaire";
            this.button_NewQuestionnaire.Size = new System.Drawing.Size(123, 30);
            this.button_NewQuestionnaire.TabIndex = 26;
            this.button_NewQuestionnaire.Text = "New Questionnaire";
            this.button_NewQuestionnaire.Click += new System.EventHandler(this.button_NewQuest_Click);
            // 
            // label_SurveyName
            // 
            this.label_SurveyName.AutoSize = true;
            this.label_SurveyName.Location = new System.Drawing.Point(9, 9);
            this.label_SurveyName.Name = "label_SurveyName";
            this.label_SurveyName.Size = new System.Drawing.Size(57, 17);
            this.label_SurveyName.TabIndex = 1;
            this.label_SurveyName.Text = "Survey:";
            // 
            // labelValue_SurveyName
            // 
            this.labelValue_SurveyName.AutoSize = true;
            this.labelValue_SurveyName.Location = new System.Drawing.Point(72, 9);
            this.labelValue_SurveyName.Name = "labelValue_SurveyName";
            this.labelValue_SurveyName.Size = new System.Drawing.Size(31, 17);
            this.labelValue_SurveyName.TabIndex = 2;
            this.labelValue_SurveyName.Text = "N/A";
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(778, 359);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(109, 30);
            this.button_Exit.TabIndex = 5;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // SurveyQuestionnairesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 394);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.labelValue_SurveyName);
            this.Controls.Add(this.label_SurveyName);
            this.Controls.Add(this.groupBox_Questionnaires);
            this.MinimizeBox = false;
            this.Name = "SurveyQuestionnairesForm";
            this.Text = "Survey Details";
            this.groupBox_Questionnaires.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
