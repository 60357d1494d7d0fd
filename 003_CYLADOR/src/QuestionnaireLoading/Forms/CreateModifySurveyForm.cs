/*
 * Dialog for creating a new survey or editing an existing one, opened through the static
 * OpenCreateSurveyForm or OpenModifySurveyForm. The form edits a working SurveyInfo: a shallow
 * clone of the survey passed in, or a new one when none is given, which also switches the titles
 * and OK caption to create mode. Pressing OK checks the name, copies the controls into the working
 * copy, and inserts or modifies it through SurveyInfo_DAO. Only a successful save keeps the
 * working copy, because OnClosing nulls it otherwise; the static openers read that result after
 * ShowDialog returns. The worksite combobox is rebuilt whenever the Worksites dialog reports
 * changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Base_Lib.Collections;
using Base_Lib.UserControls;
using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.QuestionnaireLoading.DAL;
using Base_Lib.ExceptionHandling;
using SPIROLA_Lib.Worksite;
using Base_Lib;
using CYLADOR.Intervention.Forms.Worksite;

namespace CYLADOR.QuestionnaireLoading.Forms
{
	/// <summary>
	/// Summary description for CreateModifySurveyForm.
	/// </summary>
    public class CreateModifySurveyForm : Base_Lib.UserControls.FormBase,
                                          WorksitesForm.IWorksitesListUser
	{
        private System.ComponentModel.IContainer components;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_SurveyInfo;
        private Base_Lib.UserControls.NorvovikButton button_Worksites;
        private Base_Lib.UserControls.NorvovikButton button_Ok;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;
        private Base_Lib.UserControls.NorvovikLabel_M label_Worksite;
        private Base_Lib.UserControls.NorvovikLabel_M label_Description;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_Name;
        private Base_Lib.UserControls.NorvovikLabel_M label_Name;
        private Base_Lib.UserControls.NorvovikMultiLineTextBox textBox_Description;
        private SPIROLA_Lib.Worksite.WorksitesCombobox combobox_Worksite;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_DateCreated;
        private Base_Lib.UserControls.NorvovikLabel_M label_DateCreated;

		/// <summary>
		/// Survey passed in for editing; null means the form creates a new survey.
		/// </summary>
		protected SurveyInfo _surveyInfoOnOpen;
        /// <summary>
        /// Working copy that the controls are written into; it is set to null on close unless
        /// saved, which is how callers detect a cancel or a failure.
        /// </summary>
        protected SurveyInfo _surveyInfo;
        protected SurveyInfoDataSource _surveyInfoDataSource;
        protected bool _surveyWasSaved = false;
        /// <summary>
        /// Indexed with the combobox's SelectedIndex; index 0 maps to no worksite in both
        /// InitWorksitesCombobox and the OK handler.
        /// </summary>
        protected WorksitesDataSource _worksitesComboboxDataSource;

        /// <summary>
        /// this method is automatically called by the system when this form is being disposed
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox_SurveyInfo = new Base_Lib.UserControls.NorvovikGroupBox();
            labelValue_DateCreated = new Base_Lib.UserControls.NorvovikLabelValue_M();
            label_DateCreated = new Base_Lib.UserControls.NorvovikLabel_M();
            textBox_Description = new Base_Lib.UserControls.NorvovikMultiLineTextBox();
            combobox_Worksite = new SPIROLA_Lib.Worksite.WorksitesCombobox();
            label_Worksite = new Base_Lib.UserControls.NorvovikLabel_M();
            label_Description = new Base_Lib.UserControls.NorvovikLabel_M();
            textBox_Name = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            label_Name = new Base_Lib.UserControls.NorvovikLabel_M();
            button_Worksites = new Base_Lib.UserControls.NorvovikButton();
            button_Ok = new Base_Lib.UserControls.NorvovikButton();
            button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            groupBox_SurveyInfo.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox_SurveyInfo
            // 
            groupBox_SurveyInfo.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            groupBox_SurveyInfo.Controls.Add(labelValue_DateCreated);
            groupBox_SurveyInfo.Controls.Add(label_DateCreated);
            groupBox_SurveyInfo.Controls.Add(textBox_Description);
            groupBox_SurveyInfo.Controls.Add(combobox_Worksite);
            groupBox_SurveyInfo.Controls.Add(label_Worksite);
            groupBox_SurveyInfo.Controls.Add(label_Description);
            groupBox_SurveyInfo.Controls.Add(textBox_Name);
            groupBox_SurveyInfo.Controls.Add(label_Name);
            groupBox_SurveyInfo.Controls.Add(button_Worksites);
            groupBox_SurveyInfo.Location = new System.Drawing.Point(3, 3);
            groupBox_SurveyInfo.Name = "groupBox_SurveyInfo";
            groupBox_SurveyInfo.Size = new System.Drawing.Size(439, 200);
            groupBox_SurveyInfo.TabIndex = 4;
            groupBox_SurveyInfo.TabStop = false;
            groupBox_SurveyInfo.Text = "Survey Info";
            // 
            // labelValue_DateCreated
            // 
            labelValue_DateCreated.AutoSize = true;
            labelValue_DateCreated.Location = new System.Drawing.Point(114, 170);
            labelValue_DateCreated.Name = "labelValue_DateCreated";
            labelValue_DateCreated.Size = new System.Drawing.Size(31, 17);
            labelValue_DateCreated.TabIndex = 13;
            labelValue_DateCreated.Text = "N/A";
            // 
            // label_DateCreated
            // 
            label_DateCreated.AutoSize = true;
            label_DateCreated.Location = new System.Drawing.Point(9, 170);
            label_DateCreated.Name = "label_DateCreated";
            label_DateCreated.Size = new System.Drawing.Size(99, 17);
            label_DateCreated.TabIndex = 12;
            label_DateCreated.Text = "Date Created:";
            // 
            // textBox_Description
            // 
            textBox_Description.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            textBox_Description.Location = new System.Drawing.Point(117, 86);
            textBox_Description.Name = "textBox_Description";
            textBox_Description.ScrollBars = ScrollBars.Both;
            textBox_Description.Size = new System.Drawing.Size(316, 75);
            textBox_Description.TabIndex = 11;
            // 
            // combobox_Worksite
            // 
            combobox_Worksite.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            combobox_Worksite.DropDownStyle = ComboBoxStyle.DropDownList;
            combobox_Worksite.FormattingEnabled = true;
            combobox_Worksite.Location = new System.Drawing.Point(117, 53);
            combobox_Worksite.Name = "combobox_Worksite";
            combobox_Worksite.Size = new System.Drawing.Size(214, 25);
            combobox_Worksite.TabIndex = 10;
            // 
            // label_Worksite
            // 
            label_Worksite.AutoSize = true;
            label_Worksite.Location = new System.Drawing.Point(9, 54);
            label_Worksite.Name = "label_Worksite";
            label_Worksite.Size = new System.Drawing.Size(70, 17);
            label_Worksite.TabIndex = 9;
            label_Worksite.Text = "Worksite:";
            // 
            // label_Description
            // 
            label_Description.AutoSize = true;
            label_Description.Location = new System.Drawing.Point(9, 87);
            label_Description.Name = "label_Description";
            label_Description.Size = new System.Drawing.Size(86, 17);
            label_Description.TabIndex = 7;
            label_Description.Text = "Description:";
            // 
            // textBox_Name
            // 
            textBox_Name.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            textBox_Name.Location = new System.Drawing.Point(117, 23);
            textBox_Name.Name = "textBox_Name";
            textBox_Name.Size = new System.Drawing.Size(214, 24);
            textBox_Name.TabIndex = 6;
            // 
            // label_Name
            // 
            label_Name.AutoSize = true;
            label_Name.Location = new System.Drawing.Point(9, 24);
            label_Name.Name = "label_Name";
            label_Name.Size = new System.Drawing.Size(51, 17);
            label_Name.TabIndex = 5;
            label_Name.Text = "Name:";
            // 
            // button_Worksites
            // 
            button_Worksites.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            button_Worksites.Location = new System.Drawing.Point(337, 52);
            button_Worksites.Name = "button_Worksites";
            button_Worksites.Size = new System.Drawing.Size(96, 28);
            button_Worksites.TabIndex = 4;
            button_Worksites.Text = "Worksites";
            button_Worksites.Click += button_Worksites_Click;
            // 
            // button_Ok
            // 
            button_Ok.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            button_Ok.Location = new System.Drawing.Point(231, 210);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new System.Drawing.Size(111, 30);
            button_Ok.TabIndex = 5;
            button_Ok.Text = "Create Survey";
            button_Ok.Click += button_Ok_Click;
            // 
            // button_Cancel
            // 
            button_Cancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            button_Cancel.Location = new System.Drawing.Point(348, 210);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(94, 30);
            button_Cancel.TabIndex = 6;
            button_Cancel.Text = "Cancel";
            button_Cancel.Click += button_Cancel_Click;
            // 
            // CreateModifySurveyForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(446, 245);
            Controls.Add(button_Cancel);
            Controls.Add(button_Ok);
            Controls.Add(groupBox_SurveyInfo);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(454, 279);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(454, 279);
            Name = "CreateModifySurveyForm";
            Text = "New/Edit Survey";
            groupBox_SurveyInfo.ResumeLayout(false);
            groupBox_SurveyInfo.PerformLayout();
            ResumeLayout(false);
        }
		#endregion

        #region constructor
		protected CreateModifySurveyForm( SurveyInfo modifiedSurveyInfo )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            _surveyInfoOnOpen = modifiedSurveyInfo;
            if( _surveyInfoOnOpen != null )
            {
                // Editing happens on a clone, so a cancelled or failed save leaves the caller's
                // survey untouched.
                _surveyInfo = ((ICloneable)_surveyInfoOnOpen).Clone() as SurveyInfo;
            }
            else
            {
                // A new survey gets a generated id and an empty name and description.
                _surveyInfo = new SurveyInfo( string.Empty, string.Empty,
                                              null );
            }

            InitControlsAtRuntime();
		}
        #endregion

        #region public properties
        protected SurveyInfo SurveyInfo
        {
            get { return _surveyInfo; }
        }

        protected bool IsCreateSurveyForm
        {
            get { return ( _surveyInfoOnOpen == null ); }
        }

        #region Create New Survey form
        /// <summary>
        /// this function does not return whether operation was successful,
        /// caller must verify that createdSurveyInfo value is not null
        /// </summary>
        public static void OpenCreateSurveyForm(out SurveyInfo createdSurveyInfo)
        {
            // Starts as null so that every early exit, such as an exception while opening or a
            // cancel, reports no survey.
            createdSurveyInfo = null;

            CreateModifySurveyForm createModifySurveyForm = null;

            createModifySurveyForm = OpenCreateModifySurveyForm(null);

            if( createModifySurveyForm != null )
            {
                // Non-null only when the survey was inserted, since OnClosing cleared it
                // otherwise.
                createdSurveyInfo = createModifySurveyForm.SurveyInfo;
            }
        }
        #endregion

        #region Modify Existing Survey form
        /// <summary>
        /// return value indicates whether original surveyInfo was modified. If success, it is updated.
        /// if failed or user pressed cancel, the original surveyInfo is unchanged.
        /// </summary>
        public static bool OpenModifySurveyForm(SurveyInfo modifiedSurveyInfo)
        {
            CreateModifySurveyForm createModifySurveyForm;
            createModifySurveyForm = OpenCreateModifySurveyForm(modifiedSurveyInfo);

            if (createModifySurveyForm != null)
            {
                if (createModifySurveyForm.SurveyInfo != null)
                {
                    // The saved working copy is written back into the caller's object, so any
                    // references the caller holds see the new values.
                    modifiedSurveyInfo.CopyFrom(createModifySurveyForm.SurveyInfo);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        #endregion

        // modifiedSurveyInfo == null for new survey form
        protected static CreateModifySurveyForm OpenCreateModifySurveyForm(SurveyInfo modifiedSurveyInfo)
        {
            CreateModifySurveyForm createModifySurveyForm = null;
            try
            {
                // An exception in the constructor, for example from loading worksites, leaves the
                // form variable null, so both openers report nothing created or modified.
                createModifySurveyForm = new CreateModifySurveyForm(modifiedSurveyInfo);
                createModifySurveyForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionProcessor.ProcessException(ex, false);
            }
            return createModifySurveyForm;
        }

        protected override bool ShouldHideOpeningForm
        {
            get { return true; }
        }

        #endregion

        #region protected member functions

        /// <summary>
        /// Clears the working copy unless OK saved it; Cancel, the window's close box, and closing
        /// after a failed save all end here without the flag set.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if( _surveyWasSaved == false )
            {
                _surveyInfo = null;
            }
        }

        protected void InitControlsAtRuntime()
        {
            // Worksites must load before the combobox data source is built. A failed load goes to
            // ExceptionProcessor, and any exception raised here escapes the constructor to the
            // catch in OpenCreateModifySurveyForm.
            bool operationSuccessful = WorksitesDAO.LoadWorksites(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions);
            if( operationSuccessful == false )
            {
                ExceptionProcessor.ThrowNoErrorMessageException();
            }

            _worksitesComboboxDataSource = new WorksitesDataSource(true);

            // Limits typed names to 50 characters.
            textBox_Name.MaxLength = 50;

            textBox_Name.Text = _surveyInfo.Name;
            textBox_Description.Text = _surveyInfo.Description;
            InitWorksitesCombobox();

            if( this.IsCreateSurveyForm )
            {
                this.Text = "New Survey";
                button_Ok.Text = "Create";
            }
            else
            {
                this.Text = "Edit Survey";
                button_Ok.Text = "Modify";
                // Only edit mode shows the creation date; create mode keeps the designer's N/A
                // text.
                labelValue_DateCreated.Text = _surveyInfoOnOpen.DateCreatedShort;
            }
        }

        private void button_Worksites_Click(object sender, EventArgs e)
        {
            // Passing this form as a list user lets WorksitesForm call back WorksitesModified
            // after changes.
            WorksitesForm.OpenWorksitesForm(true, new WorksitesForm.IWorksitesListUser[] { this });
        }
        #endregion

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // Each pass picks a field label, its control and the trimmed value. An empty value
            // shows a message, focuses the control and returns without saving. For example, a name
            // of three spaces trims to empty and shows "Survey name is required!".
            for (int i = 0; i < 1; i++)
            {
                string fieldName;
                Control ctrl = null;
                string str = null;
                switch (i)
                {
                    case 0:
                        fieldName = "Survey name";
                        ctrl = textBox_Name;
                        str = ctrl.Text.Trim();
                        break;

                    case 1:
                        fieldName = "Worksite";
                        ctrl = combobox_Worksite;
                        str = combobox_Worksite.SelectedIndex <= 0 ? string.Empty : _worksitesComboboxDataSource[combobox_Worksite.SelectedIndex].WorksiteName;
                        break;

                    default:
                        continue;
                }

                if (str == string.Empty)
                {
                    CustomMessageBox.Show(string.Format("{0} is required!", fieldName), "Value missing...");
                    ctrl.Focus();
                    return;
                }
            }

            // The setters trim the text, so leading and trailing spaces are not stored.
            _surveyInfo.Name = textBox_Name.Text;
            _surveyInfo.Description = textBox_Description.Text;
            // Index 0, or no selection (-1), means no worksite; otherwise the data source entry at
            // the same index is stored.
            if (combobox_Worksite.SelectedIndex <= 0)
            {
                _surveyInfo.Worksite = null;
            }
            else
            {
                _surveyInfo.Worksite = _worksitesComboboxDataSource[combobox_Worksite.SelectedIndex];
            }

            SurveyInfo_DAO.OperationType operationType =
                            IsCreateSurveyForm ? SurveyInfo_DAO.OperationType.Insert
                                                     : SurveyInfo_DAO.OperationType.Modify;

            // The flag must be set before Close, because OnClosing runs inside Close and would
            // otherwise discard the working copy. On a failed save the form stays open.
            if (SurveyInfo_DAO.InsertModifyDeleteSurvey(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions,
                _surveyInfo, operationType) == true)
            {
                _surveyWasSaved = true;
                this.Close();
            }
        }

        #region WorksitesForm.IWorksitesListUser support methods

        /// <summary>
        /// Rebuilds the worksite list and reselects the survey's stored worksite, offset by one
        /// because combobox index 0 maps to no worksite; with no worksite, index 0 is selected.
        /// </summary>
        public void InitWorksitesCombobox()
        {
            combobox_Worksite.InitFromWorksitesDataSource(_worksitesComboboxDataSource);
            // Clearing DataSource before assigning the same object again makes the combobox rebind
            // and show the refreshed list.
            combobox_Worksite.DataSource = null;
            combobox_Worksite.DataSource = _worksitesComboboxDataSource;
            int index = 0;
            if( _surveyInfo.Worksite != null )
            {
                index = Worksite.Worksites.IndexOf(_surveyInfo.Worksite.WorksiteId);
                ++index;
            }
            combobox_Worksite.SelectedIndex = index;
        }

        /// <summary>
        /// The selection is restored from the survey's stored worksite, so a combobox choice not
        /// yet confirmed with OK is replaced.
        /// </summary>
        void WorksitesForm.IWorksitesListUser.WorksitesModified()
        {
            InitWorksitesCombobox();
        }

        #endregion
    }
}
