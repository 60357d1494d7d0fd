/*
 * A Windows Forms control that lists intervention plans or questionnaires, with a filter panel
 * above a paged grid. After construction, InitIntervPlansQuesionnairesControl must run: it picks
 * the singular and plural text, fills the title placeholder, sets up the filter control with this
 * control as its user, builds the grid columns and forms options, and loads the first data. The
 * shared _participantInfos list is refilled by GetParticipantsList and passed to the DAO on every
 * plan or questionnaire reload, which the filter button also triggers. Grid clicks open a
 * participant link or delete a record after confirmation, and the new-record button creates a
 * questionnaire for the initial participant.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using Base_Lib.UserControls.GridViews;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using CYLADOR.Properties;
using CYLADOR.SpirolaSettings;
using SPIROLA_Lib.Intervention.BOL;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Intervention.Questionnaires;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using SPIROLA_Lib.Intervention.Forms.Questionnaires;
using SPIROLA_Lib.Participant;
using SPIROLA_Lib.Participant.BOL;
using SpirolaDataProviderBase.DB;
using Base_Lib;
using Base_Lib.DB;

namespace CYLADOR.Intervention.Forms.IntervQuestPlans
{
    public class IntervPlansQuestControl : UserControl, IntervPlansQuestFilterControl.IntervPlansQuestFilterControlUser, IntervPlanQuestFormsOptionsOwner
    {
        #region Members

        /// <summary>
        /// Participant list shared by both loaders: ReloadParticipantsList refills it by ref,
        /// ReloadPlansQuest hands it to the DAO, and Init looks up the initial participant in it.
        /// </summary>
        protected ParticipantInfosList<ParticipantInfoBasic> _participantInfos = new ParticipantInfosList<ParticipantInfoBasic>(true, 500, false);
        /// <summary>
        /// Null until Init runs, then either the plan or the questionnaire variant, chosen by
        /// IsIntervPlansControl; the grid and the owner interface both get this same instance.
        /// </summary>
        protected IntervPlanQuestFormsOptions _intervPlanQuestFormsOptions;

        #region Texts

        /// <summary>
        /// Singular noun set in Init and used to build the plural, the title and the new-button
        /// text.
        /// </summary>
        protected string _intervPlansQuestText;
        protected string _intervPlansQuestTextPlural;

        #endregion

        #region Initial ParticipantInfo

        /// <summary>
        /// The options given to Init; the new-button handler reads IsIntervPlansControl from here.
        /// Filter clicks reload with the event's options and never update this field.
        /// </summary>
        protected IntervPlansQuestFilterControl.FilterControlOptions _intervPlansQuestFilterControlOptions;
        /// <summary>
        /// Set only when the options carry a filtered participant id; it is the participant the new
        /// questionnaire is created for.
        /// </summary>
        protected ParticipantInfoBasic _initialParticipantInfo;

        #endregion


        #endregion


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are disposed through
            // the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_FilterCriteria = new Base_Lib.UserControls.NorvovikGroupBox();
            this.intervPlansQuestFilterControl = new SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestFilterControl();
            this.groupBox_PlansQuestionnaires = new Base_Lib.UserControls.NorvovikGroupBox();
            this.button_NewPlanQuest = new Base_Lib.UserControls.NorvovikButton();
            this.intervPlansQuestPagedGridView = new SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestPagedGridView();
            this.groupBox_FilterCriteria.SuspendLayout();
            this.groupBox_PlansQuestionnaires.SuspendLayout();
            this.SuspendLayout();

            //groupBox_FilterCriteria
            this.groupBox_FilterCriteria.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.groupBox_FilterCriteria.Controls.Add(this.intervPlansQuestFilterControl);
            this.groupBox_FilterCriteria.Location = new Point(3, 3);
            this.groupBox_FilterCriteria.Name = "groupBox_FilterCriteria";
            this.groupBox_FilterCriteria.Size = new Size(792, 150);
            this.groupBox_FilterCriteria.TabIndex = 19;
            this.groupBox_FilterCriteria.TabStop = false;
            this.groupBox_FilterCriteria.Text = "Selection Criteria";

            // intervPlansQuestFilterControl
            this.intervPlansQuestFilterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intervPlansQuestFilterControl.Location = new Point(3, 22);
            this.intervPlansQuestFilterControl.Margin = new Padding(0);
            this.intervPlansQuestFilterControl.Name = "intervPlansQuestFilterControl";
            this.intervPlansQuestFilterControl.Size = new Size(786, 125);
            this.intervPlansQuestFilterControl.TabIndex = 0;
            this.intervPlansQuestFilterControl.FilterButtonClickedEvent += new IntervPlansQuestFilterControl.FilterButtonClicked(this.intervPlansQuestFilterControl_FilterButtonClickedEvent);

            //groupBox_PlansQuestionnaires
            this.groupBox_PlansQuestionnaires.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox_PlansQuestionnaires.Controls.Add(this.button_NewPlanQuest);
            this.groupBox_PlansQuestionnaires.Controls.Add(this.intervPlansQuestPagedGridView);
            this.groupBox_PlansQuestionnaires.Location = new Point(3, 159);
            this.groupBox_PlansQuestionnaires.Name = "groupBox_PlansQuestionnaires";
            this.groupBox_PlansQuestionnaires.Size = new Size(792, 186);
            this.groupBox_PlansQuestionnaires.TabIndex = 2;
            this.groupBox_PlansQuestionnaires.TabStop = false;
            this.groupBox_PlansQuestionnaires.Text = "Selected [Replaced_Text]";

            // button_NewPlanQuest
            this.button_NewPlanQuest.Image = Resources.window_new;
            this.button_NewPlanQuest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_NewPlanQuest.Location = new Point(509, 25);
            this.button_NewPlanQuest.Name = "button_NewPlanQuest";
            this.button_NewPlanQuest.Size = new Size(277, 30);
            this.button_NewPlanQuest.TabIndex = 28;
            this.button_NewPlanQuest.Text = "New [Replaced_Text]";
            this.button_NewPlanQuest.Click += new EventHandler(this.button_NewPlanQuest_Click);

            //intervPlansQuestPagedGridView
            this.intervPlansQuestPagedGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.intervPlansQuestPagedGridView.DataSource = null;
            this.intervPlansQuestPagedGridView.Location = new Point(6, 22);
            this.intervPlansQuestPagedGridView.Name = "intervPlansQuestPagedGridView";
            this.intervPlansQuestPagedGridView.NumOfRecordsPerPage = 500;
            this.intervPlansQuestPagedGridView.Size = new Size(780, 155);
            this.intervPlansQuestPagedGridView.TabIndex = 1;
            this.intervPlansQuestPagedGridView.PlanQuestDataGridViewCellClick += new IntervPlansQuestPagedGridView.PlanQuestDataGridViewCellEventHandler(this.intervPlansQuestPagedGridView_CellClick);

            //IntervPlansQuestControl
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_FilterCriteria);
            this.Controls.Add(this.groupBox_PlansQuestionnaires);
            this.MinimumSize = new Size(700, 296);
            this.Name = "IntervPlansQuestControl";
            this.Size = new Size(800, 350);
            this.groupBox_FilterCriteria.ResumeLayout(false);
            this.groupBox_PlansQuestionnaires.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null here because the designer code never creates a container, so Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_PlansQuestionnaires;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_FilterCriteria;
        private SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestFilterControl intervPlansQuestFilterControl;
        private Base_Lib.UserControls.NorvovikButton button_NewPlanQuest;
        private SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestPagedGridView intervPlansQuestPagedGridView;

        #endregion

        /// <summary>
        /// Only builds the child controls; the grid has no columns, options or data until
        /// InitIntervPlansQuesionnairesControl is called.
        /// </summary>
        public IntervPlansQuestControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the whole control and loads data; showEditPlanQuestButton only decides whether
        /// the Edit column is shown.
        /// </summary>
        public void InitIntervPlansQuesionnairesControl(IntervPlansQuestFilterControl.FilterControlOptions intervPlansQuestFilterControlOptions, bool showEditPlanQuestButton)
        {
            // Set filter options
            this._intervPlansQuestFilterControlOptions = intervPlansQuestFilterControlOptions;

            // Get text for 'Plan' or 'Questionnaire'
            string textReplacementStr = "[Replaced_Text]";
            // Plans and questionnaires share this control; this flag picks the wording used in the
            // title and in the new button.
            if (intervPlansQuestFilterControlOptions.IsIntervPlansControl)
            {
                this._intervPlansQuestText = "intervention plan";
            }
            else
            {
                this._intervPlansQuestText = "questionnaire";
            }

            // Plural is the singular plus "s", e.g. "questionnaire" becomes "questionnaires".
            this._intervPlansQuestTextPlural = String.Format("{0}s", this._intervPlansQuestText);

            // Replaces the designer placeholder, e.g. "Selected [Replaced_Text]" becomes "Selected
            // " plus the title-cased plural; a second call finds no placeholder and leaves the
            // title as it is.
            this.groupBox_PlansQuestionnaires.Text = this.groupBox_PlansQuestionnaires.Text.Replace(textReplacementStr, HelperFunctions.FormatText(this._intervPlansQuestTextPlural, HelperFunctions.TextFormat.TitleCase));


            // Becomes true only for a questionnaire list opened for one participant; it decides
            // whether the new button is handed to the grid.
            bool fetchParticipantInfoPlanQuestOnly = false;

            // Initializa Intervention Plans/Questionnaires control
            this.intervPlansQuestFilterControl.InitIntervPlansQuesionnairesControl(this, intervPlansQuestFilterControlOptions);

            // Check if initial Participant was supplied
            if (intervPlansQuestFilterControlOptions.CurrFilteredParticipantId != null)
            {
                // The lookup uses the filtered participant id, while the button text below shows
                // InitialFilteredParticipant.Id_Company.
                _initialParticipantInfo = this._participantInfos.FindParticipantBySpirolaId(intervPlansQuestFilterControlOptions.CurrFilteredParticipantId.Value);

                // No need for _participantInfos fetching, options are to fetch participant plans/questionnaires of active participant only
                if (!intervPlansQuestFilterControlOptions.IsIntervPlansControl)
                {
                    fetchParticipantInfoPlanQuestOnly = true;

                    // E.g. "New Questionnaire for ID: " plus the company id; text of 100
                    // characters or more is cut to its first 100 and given "...", so a label can
                    // reach 103 characters.
                    string buttonText = String.Format("{0} for ID: {1}", this.button_NewPlanQuest.Text.Replace(textReplacementStr, HelperFunctions.FormatText(this._intervPlansQuestText, HelperFunctions.TextFormat.TitleCase)), intervPlansQuestFilterControlOptions.InitialFilteredParticipant.Id_Company);
                    if (buttonText.Length >= 100)
                    {
                        buttonText = String.Format("{0}...", buttonText.Substring(0, 100));
                    }
                    this.button_NewPlanQuest.Text = buttonText;
                }
            }

            // take the new plan/questionnaire button out of the group box
            this.button_NewPlanQuest.Parent.Controls.Remove(this.button_NewPlanQuest);


            // Column order follows this list: participant, id, parent id, print, edited date, an
            // optional Edit column, then Delete last.
            List<IntervPlansQuestPagedGridView.ColumnNames> visibleColumns = new List<IntervPlansQuestPagedGridView.ColumnNames>(15);

            visibleColumns.AddRange(new IntervPlansQuestPagedGridView.ColumnNames[]{IntervPlansQuestPagedGridView.ColumnNames.ParticipantId,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.PlanQuestId,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.PlanQuestParentId,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.PlanQuestPrint,
                                                                                    IntervPlansQuestPagedGridView.ColumnNames.PlanQuestEditedDate
                });

            // The Edit column appears only when the caller asks for it.
            if (showEditPlanQuestButton)
            {
                visibleColumns.Add(IntervPlansQuestPagedGridView.ColumnNames.PlanQuestEdit);
            }

            // Delete is always shown and is handled in intervPlansQuestPagedGridView_CellClick.
            visibleColumns.Add(IntervPlansQuestPagedGridView.ColumnNames.Delete);

            // Both variants get this control as owner, the default database type and the main
            // form's print manager.
            if (intervPlansQuestFilterControlOptions.IsIntervPlansControl)
            {
                this._intervPlanQuestFormsOptions = new IntervPlanFormsOptions(this, CYLADOR.Intervention.DAL.IntervQuestPlans.Defaults.DatabaseType, SpirolaForm.GetInstance().PrintManager, true, true, SessionRequestsType.None);
            }
            else
            {
                this._intervPlanQuestFormsOptions = new QuestFormsOptions(this, CYLADOR.Intervention.DAL.IntervQuestPlans.Defaults.DatabaseType, SpirolaForm.GetInstance().PrintManager, true, true);
            }

            // Passed to the grid as its minimum row count.
            int minimumRowsToShow = 200;

            #region Participant InfoControl Initialization

            //// passing the filter options
            IList<Control> addedControls = null;
            // The new button has already been removed from its group box, so it reaches the grid
            // through addedControls only in this case; otherwise it has no parent.
            if(fetchParticipantInfoPlanQuestOnly)
            {
                addedControls = new Control[] { this.button_NewPlanQuest };
            }

            // The grid must be set up before ReloadPlansQuest, which reads the grid's DataSource.
            this.intervPlansQuestPagedGridView.InitPlansQuestPagedGridView(
                    intervPlansQuestFilterControlOptions.IsIntervPlansControl,
                    visibleColumns,
                    false, //this is a new participant flag
                    minimumRowsToShow,
                    _intervPlanQuestFormsOptions,
                    true, // Used when deleting plan - continue deleting all children if plan has children.
                    ViewModifyParticipantOptions.View,
                    addedControls);

            #endregion


            // Reload Plans/Questionnaires
            ReloadPlansQuest(intervPlansQuestFilterControlOptions);
        }


        // Query loading data for 'intervPlansQuestPagedGridView'
        protected void ReloadPlansQuest(IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions)
        {
            // The grid's current source is passed by ref to the DAO together with the filter
            // options and the shared participant list.
            IntervPlanQuestDataSourceSorted questPlanDataSourceSorted = this.intervPlansQuestPagedGridView.DataSource;

            // A false load is not returned to the caller; it goes to
            // ExceptionProcessor.ThrowNoErrorMessageException.
            if (IntervPlansQuestListDAO.LoadIntervPlansQuest(filterControlOptions, this._participantInfos, false, IntervPlansQuestListDAO.ParticipantsPlansQuestLoadMode.PlansQuestWithParticipantsCompanyId, ref questPlanDataSourceSorted) == false)
            {
                ExceptionProcessor.ThrowNoErrorMessageException();
            }
        }

        // Query loading data for the participants list
        protected void ReloadParticipantsList(IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions)
        {
            // Passing the field by ref lets the DAO assign a new list straight to
            // _participantInfos.
            if (IntervPlansQuestListDAO.LoadParticipantsList(filterControlOptions, ref this._participantInfos) == false)
            {
                ExceptionProcessor.ThrowNoErrorMessageException();
            }
        }






        #region IntervPlanQuestFormsOptionsOwner Members

        /// <summary>
        /// Returns the grid's source each time rather than a copy held by this control.
        /// </summary>
        public IntervPlanQuestDataSourceSorted IntervPlansQuestDataSource
        {
            get { return this.intervPlansQuestPagedGridView.DataSource; }
        }

        public IntervPlanQuestFormsOptions IntervPlanQuestFormsOptions
        {
            get { return this._intervPlanQuestFormsOptions; }
        }

        public IntervPlansQuestFilterControl.FilterControlOptions IntervPlansQuestFilterControlOptions
        {
            get { return this._intervPlansQuestFilterControlOptions; }
        }


        /// <summary>
        /// Reloads with the options in the event, not the stored Init-time options.
        /// </summary>
        void intervPlansQuestFilterControl_FilterButtonClickedEvent(object sender, IntervPlansQuestFilterControl.FilterControlEventArgs e)
        {
            // Reload Plans/Questionnaires
            ReloadPlansQuest(e.FilterControlOptions);
        }

        /// <summary>
        /// Creates records only for questionnaire lists; for plan lists newPlanQuest stays null and
        /// the click does nothing.
        /// </summary>
        private void button_NewPlanQuest_Click(object sender, EventArgs e)
        {
            IntervPlanQuest newPlanQuest = null;
            string WarningText = null;

            if (!this._intervPlansQuestFilterControlOptions.IsIntervPlansControl)
            {
                
                // AddMonths(0) leaves the value unchanged, so this is the current local time.
                DateTime dateTimeNow = DateTime.Now.AddMonths(0);
                newPlanQuest = IntervPlansQuestListDAO.CreateQuestionnaireRecordInDB(_initialParticipantInfo, Defaults.DatabaseType, SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, dateTimeNow, null, out WarningText); // force current date & time for helper functions to work properly.
            }

            // The new record is added to the grid before any warning is shown, so a warning never
            // blocks the insert.
            if (newPlanQuest != null) // Intervention Plan / Questionnaire was created.
            {
                this.intervPlansQuestPagedGridView.DataSource.Add(newPlanQuest);

                //Show warning if supplied
                if (WarningText != null)
                {
                    CustomMessageBox.Show(WarningText, "Questionnaire created...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        #endregion


        #region IntervPlansQuestFilterControlUser Members

        /// <summary>
        /// Reloads the shared list from the database for the given filter, then returns that same
        /// field.
        /// </summary>
        public ParticipantInfosList<ParticipantInfoBasic> GetParticipantsList(IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions)
        {
            // Reload Participants list.
            ReloadParticipantsList(filterControlOptions);

            return this._participantInfos;
        }

        #endregion

        #region IntervPlanQuestFormsOptionsOwner Members


        /// <summary>
        /// Explicit interface member; it always returns the admin connection options from the
        /// current settings.
        /// </summary>
        DBConnectionOptions IntervPlanQuestFormsOptionsOwner.DbConnectionOptions
        {
            get { return SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions; }
        }

        /// <summary>
        /// RowIndex_Absolute indexes the grid's full data source; a record that casts to IntervPlan
        /// is treated as a plan, any other as a questionnaire.
        /// </summary>
        private void intervPlansQuestPagedGridView_CellClick(object sender, PlanQuestPagedGridViewArgs e)
        {
            IntervPlanQuest currentPlanQuest = this.intervPlansQuestPagedGridView.DataSource[e.RowIndex_Absolute];
            IntervPlan intervPlan = currentPlanQuest as IntervPlan;


            // &&& Participant Id link &&&
            if (e.Column == IntervPlansQuestPagedGridView.ColumnNames.ParticipantId)
            {
                // Participant links are handed to the shared helper, with null as its second
                // argument.
                IntervPlansQuestHelpers.On_ParticipantId_Clicked(this, null, e);
            }
            else if (e.Column == IntervPlansQuestPagedGridView.ColumnNames.Delete) // Delete Plan/Questionnaire
            {
                string planQuestText = (intervPlan != null) ? "intervention plan" : "questionnaire";

                DialogResult deletePlanDialogRes = CustomMessageBox.Show(String.Format("Are you sure you want to delete the {0}?", planQuestText), String.Format("Deleting the {0}...", planQuestText), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                // Any answer other than Yes, including closing the box, cancels without touching
                // the database.
                if (deletePlanDialogRes != DialogResult.Yes)
                {
                    return;
                }

                bool planDeleteSuccess = false;

                // Delete plan/questionnaire in database.
                planDeleteSuccess = IntervPlanQuestDao.DeleteIntervPlanQuest(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, currentPlanQuest.Id, intervPlan != null);

                // The row leaves the grid only after the database delete succeeds; on failure
                // nothing changes and no message is shown here.
                if (planDeleteSuccess)
                {
                    // remove record for respective row
                    this.intervPlansQuestPagedGridView.DataSource.Remove(currentPlanQuest);

                    // The caption keeps the noun in lower case, e.g. "questionnaire deleted".
                    CustomMessageBox.Show(String.Format("The {0} was deleted from the database!", planQuestText), String.Format("{0} deleted", planQuestText), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        #endregion
    }
}
