namespace CYLADOR.Intervention.Forms.IntervQuestPlans.Session
{
    partial class ConfigureIntervPlansQuestInSessionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.button_SaveSessionForSending = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_SessionDetails = new Base_Lib.UserControls.NorvovikGroupBox();
            this.labelValue_SessionWorksite = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_SessionWorksite = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_ModifySessionDetails = new Base_Lib.UserControls.NorvovikButton();
            this.label_IncludedPlansQuestToDate = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelValue_IncludedPlansQuestToDate = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.labelValue_IncludedPlansQuestFromDate = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_IncludedPlansQuestFromDate = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_IncludedPlansQuestCriteria = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelValue_SessionDescription = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_SessionDescription = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelValue_SessionStatus = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_SessionStatus = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_SelectedPlansQuest = new Base_Lib.UserControls.NorvovikGroupBox();
            this.sessionPlansQuestControl = new SPIROLA_Lib.Intervention.Forms.Session.SessionPlansQuestControl();
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB = new Base_Lib.UserControls.NorvovikButton();
            this.button_OpenDefaultFolder = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_SessionDetails.SuspendLayout();
            this.groupBox_SelectedPlansQuest.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.button_Exit.Location = new System.Drawing.Point(793, 530);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(94, 30);
            this.button_Exit.TabIndex = 12;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            //
            // button_SaveSessionForSending
            //
            this.button_SaveSessionForSending.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.button_SaveSessionForSending.Location = new System.Drawing.Point(296, 530); 
            this.button_SaveSessionForSending.Name = "button_SaveSessionForSending";
            this.button_SaveSessionForSending.Size = new System.Drawing.Size(174, 30);
            this.button_SaveSessionForSending.TabIndex = 11;
            this.button_SaveSessionForSending.Text = "Send Request";
            this.button_SaveSessionForSending.Click += new System.EventHandler(this.button_SaveSessionForSending_Click);
            // 
            // groupBox_SessionDetails
            // 
            this.groupBox_SessionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))); 
            this.groupBox_SessionDetails.Controls.Add(this.labelValue_SessionWorksite);
            this.groupBox_SessionDetails.Controls.Add(this.label_SessionWorksite);
            this.groupBox_SessionDetails.Controls.Add(this.button_ModifySessionDetails);
            this.groupBox_SessionDetails.Controls.Add(this.label_IncludedPlansQuestToDate);
            this.groupBox_SessionDetails.Controls.Add(this.labelValue_IncludedPlansQuestToDate);
            this.groupBox_SessionDetails.Controls.Add(this.labelValue_IncludedPlansQuestFromDate);
            this.groupBox_SessionDetails.Controls.Add(this.label_IncludedPlansQuestFromDate);
            this.groupBox_SessionDetails.Controls.Add(this.label_IncludedPlansQuestCriteria);
            this.groupBox_SessionDetails.Controls.Add(this.labelValue_SessionDescription);
            this.groupBox_SessionDetails.Controls.Add(this.label_SessionDescription);
            this.groupBox_SessionDetails.Controls.Add(this.labelValue_SessionStatus);
            this.groupBox_SessionDetails.Controls.Add(this.label_SessionStatus);
            this.groupBox_SessionDetails.Location = new System.Drawing.Point(7, 3);
            this.groupBox_SessionDetails.Name = "groupBox_SessionDetails";
            this.groupBox_SessionDetails.Size = new System.Drawing.Size(876, 194);
            this.groupBox_SessionDetails.TabIndex = 14;
            this.groupBox_SessionDetails.TabStop = false;
            this.groupBox_SessionDetails.Text = "[Replaced_Text] Details";
            // 
            // labelValue_SessionWorksite
            // 
            this.labelValue_SessionWorksite.AutoSize = true;
            this.labelValue_SessionWorksite.Location = new System.Drawing.Point(106, 47);
            this.labelValue_SessionWorksite.Name = "labelValue_SessionWorksite";
            this.labelValue_SessionWorksite.Size = new System.Drawing.Size(27, 17);
            this.labelValue_SessionWorksite.TabIndex = 12;
            this.labelValue_SessionWorksite.Text = "NA"; 
            // 
            // label_SessionWorksite
            // 
            this.label_SessionWorksite.AutoSize = true;
            this.label_SessionWorksite.Location = new System.Drawing.Point(6, 47);
            this.label_SessionWorksite.Name = "label_SessionWorksite";
            this.label_SessionWorksite.Size = new System.Drawing.Size(70, 17);
            this.label_SessionWorksite.TabIndex = 11;
            this.label_SessionWorksite.Text = "Worksite:";
            // 
            // button_ModifySessionDetails
            // 
            this.button_ModifySessionDetails.Location = new System.Drawing.Point(10, 156);
            this.button_ModifySessionDetails.Name = "button_ModifySessionDetails";
            this.button_ModifySessionDetails.Size = new System.Drawing.Size(89, 30);
            this.button_ModifySessionDetails.TabIndex = 10;
            this.button_ModifySessionDetails.Text = "Modify";
            this.button_ModifySessionDetails.Click += new System.EventHandler(this.button_ModifySessionDetails_Click);
            // 
            // label_IncludedPlansQuestToDate
            // 
            this.label_IncludedPlansQuestToDate.AutoSize = true;
            this.label_IncludedPlansQuestToDate.Location = new System.Drawing.Point(193, 98);
            this.label_IncludedPlansQuestToDate.Name = "label_IncludedPlansQuestToDate";
            this.label_IncludedPlansQuestToDate.Size = new System.Drawing.Size(27, 17);
            this.label_IncludedPlansQuestToDate.TabIndex = 9;
            this.label_IncludedPlansQuestToDate.Text = "To:";
            // 
            // labelValue_IncludedPlansQuestToDate
            // 
            this.labelValue_IncludedPlansQuestToDate.AutoSize = true;
            this.labelValue_IncludedPlansQuestToDate.Location = new System.Drawing.Point(232, 98);
            this.labelValue_IncludedPlansQuestToDate.Name = "labelValue_IncludedPlansQuestToDate";
            this.labelValue_IncludedPlansQuestToDate.Size = new System.Drawing.Size(80, 17);
            this.labelValue_IncludedPlansQuestToDate.TabIndex = 8;
            this.labelValue_IncludedPlansQuestToDate.Text = "09/09/9999"; 
            // 
            // labelValue_IncludedPlansQuestFromDate
            // 
            this.labelValue_IncludedPlansQuestFromDate.AutoSize = true;
            this.labelValue_IncludedPlansQuestFromDate.Location = new System.Drawing.Point(105, 98);
            this.labelValue_IncludedPlansQuestFromDate.Name = "labelValue_IncludedPlansQuestFromDate";
            this.labelValue_IncludedPlansQuestFromDate.Size = new System.Drawing.Size(80, 17);
            this.labelValue_IncludedPlansQuestFromDate.TabIndex = 7;
            this.labelValue_IncludedPlansQuestFromDate.Text = "09/09/9999"; 
            // 
            // label_IncludedPlansQuestFromDate
            // 
            this.label_IncludedPlansQuestFromDate.AutoSize = true;
            this.label_IncludedPlansQuestFromDate.Location = new System.Drawing.Point(49, 98);
            this.label_IncludedPlansQuestFromDate.Name = "label_IncludedPlansQuestFromDate";
            this.label_IncludedPlansQuestFromDate.Size = new System.Drawing.Size(47, 17);
            this.label_IncludedPlansQuestFromDate.TabIndex = 6;
            this.label_IncludedPlansQuestFromDate.Text = "From:";
            // 
            // label_IncludedPlansQuestCriteria
            // 
            this.label_IncludedPlansQuestCriteria.AutoSize = true;
            this.label_IncludedPlansQuestCriteria.Location = new System.Drawing.Point(6, 72);
            this.label_IncludedPlansQuestCriteria.Name = "label_IncludedPlansQuestCriteria";
            this.label_IncludedPlansQuestCriteria.Size = new System.Drawing.Size(172, 17);
            this.label_IncludedPlansQuestCriteria.TabIndex = 5;
            this.label_IncludedPlansQuestCriteria.Text = "[Replaced_Text] Created:";
            // 
            // labelValue_SessionDescription
            // 
            this.labelValue_SessionDescription.AutoSize = true;
            this.labelValue_SessionDescription.Location = new System.Drawing.Point(106, 124);
            this.labelValue_SessionDescription.MaximumSize = new System.Drawing.Size(300, 70);
            this.labelValue_SessionDescription.Name = "labelValue_SessionDescription";
            this.labelValue_SessionDescription.Size = new System.Drawing.Size(82, 17);
            this.labelValue_SessionDescription.TabIndex = 4;
            this.labelValue_SessionDescription.Text = "Description";
            // 
            // label_SessionDescription
            // 
            this.label_SessionDescription.AutoSize = true;
            this.label_SessionDescription.Location = new System.Drawing.Point(6, 124);
            this.label_SessionDescription.Name = "label_SessionDescription";
            this.label_SessionDescription.Size = new System.Drawing.Size(86, 17);
            this.label_SessionDescription.TabIndex = 3;
            this.label_SessionDescription.Text = "Description:";
            // 
            // labelValue_SessionStatus
            // 
            this.labelValue_SessionStatus.AutoSize = true;
            this.labelValue_SessionStatus.Location = new System.Drawing.Point(106, 24);
            this.labelValue_SessionStatus.Name = "labelValue_SessionStatus";
            this.labelValue_SessionStatus.Size = new System.Drawing.Size(50, 17);
            this.labelValue_SessionStatus.TabIndex = 2;
            this.labelValue_SessionStatus.Text = "Status";
            // 
            // label_SessionStatus
            // 
            this.label_SessionStatus.AutoSize = true;
            this.label_SessionStatus.Location = new System.Drawing.Point(6, 24);
            this.label_SessionStatus.Name = "label_SessionStatus";
            this.label_SessionStatus.Size = new System.Drawing.Size(54, 17);
            this.label_SessionStatus.TabIndex = 1;
            this.label_SessionStatus.Text = "Status:";
            // 
            // groupBox_SelectedPlansQuest
            // 
            this.groupBox_SelectedPlansQuest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))); 
            this.groupBox_SelectedPlansQuest.Controls.Add(this.sessionPlansQuestControl);
            this.groupBox_SelectedPlansQuest.Location = new System.Drawing.Point(7, 200);
            this.groupBox_SelectedPlansQuest.Name = "groupBox_SelectedPlansQuest";
            this.groupBox_SelectedPlansQuest.Size = new System.Drawing.Size(876, 324);
            this.groupBox_SelectedPlansQuest.TabIndex = 15;
            this.groupBox_SelectedPlansQuest.TabStop = false;
            this.groupBox_SelectedPlansQuest.Text = "[Replaced_Text] List";
            // 
            // sessionPlansQuestControl
            // 
            this.sessionPlansQuestControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))); 
            this.sessionPlansQuestControl.Location = new System.Drawing.Point(4, 22);
            this.sessionPlansQuestControl.Name = "sessionPlansQuestControl";
            this.sessionPlansQuestControl.Size = new System.Drawing.Size(867, 296);
            this.sessionPlansQuestControl.TabIndex = 0;
            // 
            // button_SaveReceivedIntervPlansQuestToMainAdminDB
            // 
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB.Location = new System.Drawing.Point(473, 530);
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB.Name = "button_SaveReceivedIntervPlansQuestToMainAdminDB";
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB.Size = new System.Drawing.Size(317, 30);
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB.TabIndex = 16;
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB.Text = "Load Received Request to Administrative Database";
            this.button_SaveReceivedIntervPlansQuestToMainAdminDB.Click += new System.EventHandler(this.button_SaveReceivedIntervPlansQuestToMainAdminDB_Click);
            // 
            // button_OpenDefaultFolder
            // 
            this.button_OpenDefaultFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.button_OpenDefaultFolder.Location = new System.Drawing.Point(134, 530);
            this.button_OpenDefaultFolder.Name = "button_OpenDefaultFolder";
            this.button_OpenDefaultFolder.Size = new System.Drawing.Size(159, 30);
            this.button_OpenDefaultFolder.TabIndex = 17;
            this.button_OpenDefaultFolder.Text = "Open Default Folder";
            this.button_OpenDefaultFolder.Click += new System.EventHandler(this.button_OpenDefaultFolder_Click);
            // 
            // ConfigureIntervPlansQuestInSessionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 566);
            this.Controls.Add(this.button_OpenDefaultFolder);
            this.Controls.Add(this.button_SaveReceivedIntervPlansQuestToMainAdminDB);
            this.Controls.Add(this.groupBox_SelectedPlansQuest);
            this.Controls.Add(this.groupBox_SessionDetails);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_SaveSessionForSending);
            this.MinimumSize = new System.Drawing.Size(713, 500);
            this.Name = "ConfigureIntervPlansQuestInSessionForm";
            this.Text = "[Replaced_Text]";
            this.groupBox_SessionDetails.ResumeLayout(false);
            this.groupBox_SessionDetails.PerformLayout();
            this.groupBox_SelectedPlansQuest.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikButton button_Exit;
        private Base_Lib.UserControls.NorvovikButton button_SaveSessionForSending;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_SessionDetails;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_SelectedPlansQuest;
        private SPIROLA_Lib.Intervention.Forms.Session.SessionPlansQuestControl sessionPlansQuestControl;
        private Base_Lib.UserControls.NorvovikButton button_SaveReceivedIntervPlansQuestToMainAdminDB; 
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_SessionDescription;
        private Base_Lib.UserControls.NorvovikLabel_M label_SessionDescription;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_SessionStatus;
        private Base_Lib.UserControls.NorvovikLabel_M label_SessionStatus;
        private Base_Lib.UserControls.NorvovikLabel_M label_IncludedPlansQuestCriteria;
        private Base_Lib.UserControls.NorvovikLabel_M label_IncludedPlansQuestToDate;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_IncludedPlansQuestToDate;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_IncludedPlansQuestFromDate;
        private Base_Lib.UserControls.NorvovikLabel_M label_IncludedPlansQuestFromDate;
        private Base_Lib.UserControls.NorvovikButton button_ModifySessionDetails;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_SessionWorksite;
        private Base_Lib.UserControls.NorvovikLabel_M label_SessionWorksite;
        private Base_Lib.UserControls.NorvovikButton button_OpenDefaultFolder;

    }
}
