/*
 * Provides a fixed-size modal dialog for editing one intervention plans or questionnaires session:
 * its status, description, worksite and the creation date range that selects its items. The
 * constructor binds the worksite list and copies the manager's SessionInfo into the controls
 * through RefreshControlValuesFromSessionInfo. Apply runs SaveChanges, which first snapshots the
 * old values and then writes the controls into the same SessionInfo. A changed date range is kept
 * only if the user confirms it, and it then reloads the session's items before saving. A
 * successful save notifies the listeners, while a failed save restores the snapshot and reloads
 * the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.DB;
using SPIROLA_Lib.Worksite;
using Base_Lib.UserControls;
using SPIROLA_Lib.Intervention.DAL.Session;
using SPIROLA_Lib.Intervention.Forms.Session;
using SpirolaButton = Base_Lib.UserControls.NorvovikButton;
using SpirolaDateTimePicker = Base_Lib.UserControls.NorvovikDateTimePicker;
using SpirolaGroupBox = Base_Lib.UserControls.NorvovikGroupBox;
using SpirolaLabel_M = Base_Lib.UserControls.NorvovikLabel_M;
using SpirolaSingleLineTextBox = Base_Lib.UserControls.NorvovikSingleLineTextBox;
using TextFormat = Base_Lib.HelperFunctions.TextFormat;

namespace CYLADOR.Intervention.Forms.IntervQuestPlans.Session
{
    /// <summary>
    /// This form allows editing the details of an intervention plans or questionnaires session
    /// </summary>
    public class IntervPlanQuestSessionDetailsForm : FormBase
	{
		#region "Controls"

		#region "COMPONENTS"

		/// <summary>
		/// Disposed together with the form in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private SpirolaButton button_ApplyChanges;
		private SpirolaButton button_Exit;

		private SpirolaGroupBox groupBox_Main;
        private Panel panel_Main;
        private WorksitesCombobox comboBox_SessionWorksite;
        private SpirolaLabel_M label_SessionWorksite;
        private SessionStatusesCombobox comboBox_SessionStatus;
        private SpirolaLabel_M label_Description;
        private SpirolaLabel_M label_SessionStatus;
        private SpirolaSingleLineTextBox textBox_plansQuestSessionDescription;
        private SpirolaGroupBox groupBox_SelectionCriteria;
        private SpirolaDateTimePicker dateTimePicker_PlanQuestCreateDateTo;
        private SpirolaLabel_M label_PlanCreateDateTo;
        private SpirolaDateTimePicker dateTimePicker_PlanQuestCreateDateFrom;
        private SpirolaLabel_M label_PlanCreateDateFrom;
        private SpirolaLabel_M label_PlansQuestSessionDescription;

		#endregion "COMPONENTS"

		#endregion "Controls"

        /// <summary>
        /// Shared session source: its SessionInfo is read into the controls and written back on
        /// Apply, and it is passed as a whole to the DAO calls.
        /// </summary>
        protected AbstrIntervPlanQuestSessionManager _intervPlansQuestSessionManager;
        /// <summary>
        /// Told after each successful save, with this form as the argument.
        /// </summary>
        protected SessionDetailsModifiedListeners _sessionDetailsModifiedListeners;
        /// <summary>
        /// Backs the worksite combobox and gives the item indexes that
        /// RefreshControlValuesFromSessionInfo selects, so both must use this same instance; index
        /// 0 is treated as the "no worksite" entry.
        /// </summary>
        protected WorksitesDataSource _worksitesComboboxDataSource = new WorksitesDataSource(true); //Used for Worksite combobox datasource!

        #region "Constructors"

        /// <summary>
        /// Protected, so callers outside the class hierarchy go through
        /// OpenIntervPlanQuestSessionDetailsForm.
        /// </summary>
        protected IntervPlanQuestSessionDetailsForm(SessionDetailsModifiedListeners sessionDetailsModifiedListeners, AbstrIntervPlanQuestSessionManager intervPlansQuestSessionManager)
        {
            // Must run before InitControlsAtRuntime, which edits the designer-created controls.
            InitializeComponent();
            // Both fields are assigned before InitControlsAtRuntime, because it reads the manager.
            _intervPlansQuestSessionManager = intervPlansQuestSessionManager;
            _sessionDetailsModifiedListeners = sessionDetailsModifiedListeners;

            InitControlsAtRuntime();
        }

		#endregion "Constructors"

        protected override bool ShouldHideOpeningForm
        {
            get
            {
                return false;
            }
        }

        #region "Static Methods"

        /// <summary>
        /// Builds the dialog for the given manager and shows it modally, returning only after it is
        /// closed.
        /// </summary>
        public static void OpenIntervPlanQuestSessionDetailsForm (SessionDetailsModifiedListeners sessionDetailsModifiedListeners,
                                                                  AbstrIntervPlanQuestSessionManager intervPlansQuestSessionManager)
        {
            IntervPlanQuestSessionDetailsForm form = new IntervPlanQuestSessionDetailsForm(sessionDetailsModifiedListeners, intervPlansQuestSessionManager);
            form.ShowDialog();
        }

		#endregion "Static Methods"

        #region "Public Methods"

        //This method is called in the constructor, right after InitializeComponent!
        public void InitControlsAtRuntime()
        {
            // The designer texts for the title and the date group box both contain this token.
            const string textToReplace = "[Replaced_Text]";
            // The title is filled even in design mode, with text chosen from the manager's request
            // type.
            this.Text = this.Text.Replace(textToReplace, SessionRequestsTexts.GetText(_intervPlansQuestSessionManager.SessionRequestsType, TextFormat.OnlyFirstLetterUppercase, true, true));
            if (!this.DesignMode)
            {
                if (_intervPlansQuestSessionManager.IsIntervPlansSessionManager)
                {
                    groupBox_SelectionCriteria.Text = groupBox_SelectionCriteria.Text.Replace(textToReplace, "Intervention Plans");
                }
                else
                {
                    groupBox_SelectionCriteria.Text = groupBox_SelectionCriteria.Text.Replace(textToReplace, "Quiestionnaires");
                }

                // The list must be bound before the refresh below, which selects an item by its
                // index in the same data source.
                comboBox_SessionWorksite.InitFromWorksitesDataSource(_worksitesComboboxDataSource);

                //Refresh all controls with data from _intervPlansQuestSessionManager object
                RefreshControlValuesFromSessionInfo();
            }
        }

		#endregion "Public Methods"

        #region "Event Handlers"

        /// <summary>
        /// Closes without saving. Changes that Apply has already written are kept.
        /// </summary>
        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The dialog stays open after Apply, so the user can apply several edits in a row.
        /// </summary>
        private void button_ApplyChanges_Click(object sender, EventArgs e)
        {
            SaveChanges();
        }

        #endregion "Event Handlers"

        #region "Private/Protected Methods"

        /// <summary>
        /// Copies SessionInfo into the controls. A worksite found at position 3 of the data source
        /// selects item 3, and a missing worksite selects the placeholder at item 0.
        /// </summary>
        protected void RefreshControlValuesFromSessionInfo()
        {
            IntervPlanQuestSessionInfo sessionInfo = _intervPlansQuestSessionManager.SessionInfo;

            SPIROLA_Lib.Worksite.Worksite worksite = sessionInfo.FindSessionWorksiteInWorksitesList();
            if (worksite != null)
            {
                comboBox_SessionWorksite.SelectedIndex = _worksitesComboboxDataSource.IndexOf(worksite);
            }
            else
            {
                comboBox_SessionWorksite.SelectedIndex = 0;
            }

            comboBox_SessionStatus.SelectedSessionStatus = sessionInfo.Status;
            textBox_plansQuestSessionDescription.Text = sessionInfo.Description;

            dateTimePicker_PlanQuestCreateDateFrom.Value = sessionInfo.IntervPlanQuestDateRangeStart.Value;
            dateTimePicker_PlanQuestCreateDateTo.Value = sessionInfo.IntervPlanQuestDateRangeEnd.Value;
        }

        /// <summary>
        /// Applies the control values to SessionInfo and saves only if at least one of the date
        /// range, description, status or worksite differs from the snapshot taken here.
        /// </summary>
        public void SaveChanges()
        {
            IntervPlanQuestSessionInfo sessionInfo = _intervPlansQuestSessionManager.SessionInfo;

            string oldDescription = sessionInfo.Description;
            SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus oldStatus = sessionInfo.Status;
            long? oldWorksiteId = sessionInfo.WorksiteId;
            DateTime oldPlanQuestDateRangeStart = sessionInfo.IntervPlanQuestDateRangeStart.Value;
            DateTime oldPlanQuestDateRangeEnd = sessionInfo.IntervPlanQuestDateRangeEnd.Value;
            // Stays false unless the user confirms a new date range. Together with the three
            // old-value comparisons, it decides whether anything is written.
            bool datesRangeChanged = false;

            //Gather entered data
            sessionInfo.Description = this.textBox_plansQuestSessionDescription.Text.TrimEnd().Replace(Environment.NewLine, " ");
            // The description text box is first trimmed at the end and each newline becomes a
            // space, so "Site A\r\nnorth  " is stored as "Site A north"; leading spaces are kept.
            this.textBox_plansQuestSessionDescription.Text = sessionInfo.Description; //Refresh the change

            sessionInfo.Status = comboBox_SessionStatus.SelectedSessionStatus;
            // Index 0 is the placeholder entry, so it maps to no worksite.
            if (comboBox_SessionWorksite.SelectedIndex == 0)
            {
				//If the selectedIndex is 0, then it is a dummy value. We should set WorksiteId to null
                sessionInfo.WorksiteId = null;
            }
            else
            {
                // SelectedValue must hold a boxed long here, otherwise the cast throws.
                sessionInfo.WorksiteId = (long)comboBox_SessionWorksite.SelectedValue;
            }

            bool isIntervPlanSession = _intervPlansQuestSessionManager.IsIntervPlansSessionManager;
            
            // The comparison uses the full DateTime values, so a change in the time of day alone
            // also asks for confirmation.
            if (oldPlanQuestDateRangeStart != dateTimePicker_PlanQuestCreateDateFrom.Value || oldPlanQuestDateRangeEnd != dateTimePicker_PlanQuestCreateDateTo.Value)
            {
                // Format arguments: {0} is the item kind, {1} the singular used in "{1}s", {2} a
                // line break, and {3} and {4} the chosen dates.
                DialogResult diagResult = CustomMessageBox.Show(string.Format("Do you want to change the dates range for {0} creation times?{2}" +
                        "Note, if you change these dates, the new {1}s set will include all the {1}s, " +
                        "which have been created between '{3}' and '{4}'. " +
                        "You can add or remove {1}s later, using the Remove and Add buttons.", 
                        (isIntervPlanSession ? "intervention plan" : "questionnaire"), 
                        (isIntervPlanSession ? "plan" : "questionnaire"), Environment.NewLine,
                        dateTimePicker_PlanQuestCreateDateFrom.Value.ToShortDateString(), dateTimePicker_PlanQuestCreateDateTo.Value.ToShortDateString()), "Confirmation", MessageBoxButtons.YesNo);

                // Declining resets only the pickers. SessionInfo still holds the old range because
                // it is written only on Yes, and the other edited fields are still saved below.
                if (diagResult == DialogResult.No)
                {
                    //Restore the old values
                    dateTimePicker_PlanQuestCreateDateFrom.Value = sessionInfo.IntervPlanQuestDateRangeStart.Value;
                    dateTimePicker_PlanQuestCreateDateTo.Value = sessionInfo.IntervPlanQuestDateRangeEnd.Value;
                    datesRangeChanged = false;
                }
                else
                {
                    sessionInfo.IntervPlanQuestDateRangeStart = dateTimePicker_PlanQuestCreateDateFrom.Value;
                    sessionInfo.IntervPlanQuestDateRangeEnd = dateTimePicker_PlanQuestCreateDateTo.Value;
                    // Dates are written before the reload below so that the reload uses the new
                    // range.
                    datesRangeChanged = true;
                }
            }

            //If something has changed, save changes to database
            if (datesRangeChanged || (oldDescription != sessionInfo.Description) || (oldStatus != sessionInfo.Status) || (oldWorksiteId != sessionInfo.WorksiteId))
            {
                //If date range changed, we should reload plans/quests in current session session first!
                if (datesRangeChanged)
                {
                    // Reloads all of the session's items for the new range before the state is
                    // saved, so the saved set matches the dates.
                    IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(_intervPlansQuestSessionManager, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.AllIntervPlansQuest);//Call DAO
                }

				//Save changes to database
                if (IntervPlanQuestSessionDao.SaveIntervPlansQuestSessionInfoState(_intervPlansQuestSessionManager)) //Call DAO
				{
                    // Listeners are notified only after the DAO reports success.
                    _sessionDetailsModifiedListeners.SessionDetailsHasBeenModified(this);

                    CustomMessageBox.Show(string.Format("The {0} set was successfully saved to a database {1}!", (isIntervPlanSession ? "intervention plans" : "questionnaires"), _intervPlansQuestSessionManager.SessionDBConnectionOptions.GetFriendlyDescription()), "Records saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else //Otherwise, we should restore the save values, shown in the form controls
				{
					// On failure, every field is reverted from the snapshot so that SessionInfo
					// again matches what was last stored, and the controls are redrawn from it.
					sessionInfo.Description = oldDescription;
					sessionInfo.Status = oldStatus;
                    sessionInfo.WorksiteId = oldWorksiteId;

                    sessionInfo.IntervPlanQuestDateRangeStart = oldPlanQuestDateRangeStart;
                    sessionInfo.IntervPlanQuestDateRangeEnd = oldPlanQuestDateRangeEnd;

                    this.RefreshControlValuesFromSessionInfo();
				}
            }
        }

		#endregion "Private/Protected Methods"

        #region "Controls Initialization"
		
		#region "INIT COMPONENTS"
		
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose. The base call then
            // releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method in charge of initialize the application controls
        /// </summary>
        private void InitializeComponent()
        {
            this.button_ApplyChanges = new Base_Lib.UserControls.NorvovikButton();
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Main = new Base_Lib.UserControls.NorvovikGroupBox();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.comboBox_SessionWorksite = new SPIROLA_Lib.Worksite.WorksitesCombobox();
            this.label_SessionWorksite = new Base_Lib.UserControls.NorvovikLabel_M();
            this.comboBox_SessionStatus = new SessionStatusesCombobox();
            this.label_Description = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_SessionStatus = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBox_plansQuestSessionDescription = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.groupBox_SelectionCriteria = new Base_Lib.UserControls.NorvovikGroupBox();
            this.dateTimePicker_PlanQuestCreateDateTo = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.label_PlanCreateDateTo = new Base_Lib.UserControls.NorvovikLabel_M();
            this.dateTimePicker_PlanQuestCreateDateFrom = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.label_PlanCreateDateFrom = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_PlansQuestSessionDescription = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_Main.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.groupBox_SelectionCriteria.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_ApplyChanges
            // 
            this.button_ApplyChanges.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.button_ApplyChanges.Location = new System.Drawing.Point(362, 208);
            this.button_ApplyChanges.Name = "button_ApplyChanges";
            this.button_ApplyChanges.Size = new System.Drawing.Size(96, 30);
            this.button_ApplyChanges.TabIndex = 1;
            this.button_ApplyChanges.Text = "Apply";
            this.button_ApplyChanges.Click += new System.EventHandler(this.button_ApplyChanges_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.button_Exit.Location = new System.Drawing.Point(461, 208);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(96, 30);
            this.button_Exit.TabIndex = 2;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // groupBox_Main
            // 
            this.groupBox_Main.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox_Main.Controls.Add(this.panel_Main);
            this.groupBox_Main.Controls.Add(this.label_PlansQuestSessionDescription);
            this.groupBox_Main.Location = new System.Drawing.Point(6, 4);
            this.groupBox_Main.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Main.Name = "groupBox_Main";
            this.groupBox_Main.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox_Main.Size = new System.Drawing.Size(552, 198);
            this.groupBox_Main.TabIndex = 26;
            this.groupBox_Main.TabStop = false;
            // 
            // panel_Main
            // 
            this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Main.Controls.Add(this.comboBox_SessionWorksite);
            this.panel_Main.Controls.Add(this.label_SessionWorksite);
            this.panel_Main.Controls.Add(this.comboBox_SessionStatus);
            this.panel_Main.Controls.Add(this.label_Description);
            this.panel_Main.Controls.Add(this.label_SessionStatus);
            this.panel_Main.Controls.Add(this.textBox_plansQuestSessionDescription);
            this.panel_Main.Controls.Add(this.groupBox_SelectionCriteria);
            this.panel_Main.Location = new System.Drawing.Point(6, 13);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(535, 178);
            this.panel_Main.TabIndex = 31;
            // 
            // comboBox_SessionWorksite
            // 
            this.comboBox_SessionWorksite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SessionWorksite.FormattingEnabled = true;
            this.comboBox_SessionWorksite.Location = new System.Drawing.Point(110, 83);
            this.comboBox_SessionWorksite.Name = "comboBox_SessionWorksite";
            this.comboBox_SessionWorksite.Size = new System.Drawing.Size(167, 25);
            this.comboBox_SessionWorksite.TabIndex = 37;
            // 
            // label_SessionWorksite
            // 
            this.label_SessionWorksite.AutoSize = true;
            this.label_SessionWorksite.Location = new System.Drawing.Point(3, 86);
            this.label_SessionWorksite.Name = "label_SessionWorksite";
            this.label_SessionWorksite.Size = new System.Drawing.Size(70, 17);
            this.label_SessionWorksite.TabIndex = 36;
            this.label_SessionWorksite.Text = "Worksite:";
            // 
            // comboBox_SessionStatus
            // 
            this.comboBox_SessionStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SessionStatus.FormattingEnabled = true;
            this.comboBox_SessionStatus.Location = new System.Drawing.Point(110, 3);
            this.comboBox_SessionStatus.Name = "comboBox_SessionStatus";
            this.comboBox_SessionStatus.Size = new System.Drawing.Size(167, 25);
            this.comboBox_SessionStatus.TabIndex = 35;
            // 
            // label_Description
            // 
            this.label_Description.AutoSize = true;
            this.label_Description.Location = new System.Drawing.Point(3, 35);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(86, 17);
            this.label_Description.TabIndex = 34;
            this.label_Description.Text = "Description:";
            // 
            // label_SessionStatus
            // 
            this.label_SessionStatus.AutoSize = true;
            this.label_SessionStatus.Location = new System.Drawing.Point(3, 6);
            this.label_SessionStatus.Name = "label_SessionStatus";
            this.label_SessionStatus.Size = new System.Drawing.Size(54, 17);
            this.label_SessionStatus.TabIndex = 32;
            this.label_SessionStatus.Text = "Status:";
            // 
            // textBox_plansQuestSessionDescription
            // 
            this.textBox_plansQuestSessionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_plansQuestSessionDescription.Location = new System.Drawing.Point(110, 32);
            this.textBox_plansQuestSessionDescription.MaxLength = 200;
            this.textBox_plansQuestSessionDescription.Name = "textBox_plansQuestSessionDescription";
            this.textBox_plansQuestSessionDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_plansQuestSessionDescription.Size = new System.Drawing.Size(422, 24);
            this.textBox_plansQuestSessionDescription.TabIndex = 31;
            // 
            // groupBox_SelectionCriteria
            // 
            this.groupBox_SelectionCriteria.Controls.Add(this.dateTimePicker_PlanQuestCreateDateTo);
            this.groupBox_SelectionCriteria.Controls.Add(this.label_PlanCreateDateTo);
            this.groupBox_SelectionCriteria.Controls.Add(this.dateTimePicker_PlanQuestCreateDateFrom);
            this.groupBox_SelectionCriteria.Controls.Add(this.label_PlanCreateDateFrom);
            this.groupBox_SelectionCriteria.Location = new System.Drawing.Point(3, 115);
            this.groupBox_SelectionCriteria.Name = "groupBox_SelectionCriteria";
            this.groupBox_SelectionCriteria.Size = new System.Drawing.Size(385, 57);
            this.groupBox_SelectionCriteria.TabIndex = 30;
            this.groupBox_SelectionCriteria.TabStop = false;
            this.groupBox_SelectionCriteria.Text = "[Replaced_Text] Created";
            // 
            // dateTimePicker_PlanQuestCreateDateTo
            // 
            this.dateTimePicker_PlanQuestCreateDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_PlanQuestCreateDateTo.Location = new System.Drawing.Point(245, 23);
            this.dateTimePicker_PlanQuestCreateDateTo.Name = "dateTimePicker_PlanQuestCreateDateTo";
            this.dateTimePicker_PlanQuestCreateDateTo.Size = new System.Drawing.Size(132, 24);
            this.dateTimePicker_PlanQuestCreateDateTo.TabIndex = 17;
            // 
            // label_PlanCreateDateTo
            // 
            this.label_PlanCreateDateTo.AutoSize = true;
            this.label_PlanCreateDateTo.Location = new System.Drawing.Point(206, 27);
            this.label_PlanCreateDateTo.Name = "label_PlanCreateDateTo";
            this.label_PlanCreateDateTo.Size = new System.Drawing.Size(27, 17);
            this.label_PlanCreateDateTo.TabIndex = 16;
            this.label_PlanCreateDateTo.Text = "To:";
            // 
            // dateTimePicker_PlanQuestCreateDateFrom
            // 
            this.dateTimePicker_PlanQuestCreateDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_PlanQuestCreateDateFrom.Location = new System.Drawing.Point(67, 23);
            this.dateTimePicker_PlanQuestCreateDateFrom.Name = "dateTimePicker_PlanQuestCreateDateFrom";
            this.dateTimePicker_PlanQuestCreateDateFrom.Size = new System.Drawing.Size(132, 24);
            this.dateTimePicker_PlanQuestCreateDateFrom.TabIndex = 15;
            // 
            // label_PlanCreateDateFrom
            // 
            this.label_PlanCreateDateFrom.AutoSize = true;
            this.label_PlanCreateDateFrom.Location = new System.Drawing.Point(6, 27);
            this.label_PlanCreateDateFrom.Name = "label_PlanCreateDateFrom";
            this.label_PlanCreateDateFrom.Size = new System.Drawing.Size(47, 17);
            this.label_PlanCreateDateFrom.TabIndex = 14;
            this.label_PlanCreateDateFrom.Text = "From:";
            // 
            // label_PlansQuestSessionDescription
            // 
            this.label_PlansQuestSessionDescription.AutoSize = true;
            this.label_PlansQuestSessionDescription.Location = new System.Drawing.Point(10, -22);
            this.label_PlansQuestSessionDescription.Name = "label_PlansQuestSessionDescription";
            this.label_PlansQuestSessionDescription.Size = new System.Drawing.Size(86, 17);
            this.label_PlansQuestSessionDescription.TabIndex = 27;
            this.label_PlansQuestSessionDescription.Text = "Description:";
            // 
            // IntervPlanQuestSessionDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 243);
            this.Controls.Add(this.groupBox_Main);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_ApplyChanges);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(582, 281);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(582, 281);
            this.Name = "IntervPlanQuestSessionDetailsForm";
            this.Text = "[Replaced_Text] Details";
            this.groupBox_Main.ResumeLayout(false);
            this.groupBox_Main.PerformLayout();
            this.panel_Main.ResumeLayout(false);
            this.panel_Main.PerformLayout();
            this.groupBox_SelectionCriteria.ResumeLayout(false);
            this.groupBox_SelectionCriteria.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion  INIT COMPONENTS

        #endregion "Controls Initialization"
    }
}
