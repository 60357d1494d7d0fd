namespace CYLADOR.Participant.Forms
{
    partial class SearchForParticipantsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox_SearchResults = new Base_Lib.UserControls.NorvovikGroupBox();
            this.pagedGridViewWrapper = new Base_Lib.UserControls.GridViews.NorvovikPagedGridViewWrapper();
            this.groupBox_SearchCriteria = new Base_Lib.UserControls.NorvovikGroupBox();
            this.label_ShowOnlyParticipantsWithDuplicateIds = new Base_Lib.UserControls.NorvovikLabel_M();
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds = new Base_Lib.UserControls.NorvovikCheckBox();
            this.button_CreateNewParticipant = new Base_Lib.UserControls.NorvovikButton();
            this.textBox_ID = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.labelID = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_FindParticipant = new Base_Lib.UserControls.NorvovikButton();
            this.label_MiddleName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBox_FirstName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.textBox_MiddleName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.textBox_LastName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.label_LastName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_FirstName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_SearchResults.SuspendLayout();
            this.groupBox_SearchCriteria.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_SearchResults
            // 
            this.groupBox_SearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_SearchResults.Controls.Add(this.pagedGridViewWrapper);
            this.groupBox_SearchResults.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_SearchResults.Location = new System.Drawing.Point(4, 123);
            this.groupBox_SearchResults.Name = "groupBox_SearchResults";
            this.groupBox_SearchResults.Size = new System.Drawing.Size(692, 260);
            this.groupBox_SearchResults.TabIndex = 1;
            this.groupBox_SearchResults.TabStop = false;
            // 
            // pagedGridViewWrapper
            // 
            this.pagedGridViewWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagedGridViewWrapper.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pagedGridViewWrapper.Location = new System.Drawing.Point(3, 22);
            this.pagedGridViewWrapper.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.pagedGridViewWrapper.Name = "pagedGridViewWrapper";
            this.pagedGridViewWrapper.NumOfRecordsPerPage = 500;
            this.pagedGridViewWrapper.Size = new System.Drawing.Size(686, 235);
            this.pagedGridViewWrapper.TabIndex = 0;
            // 
            // groupBox_SearchCriteria
            // 
            this.groupBox_SearchCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_SearchCriteria.Controls.Add(this.label_ShowOnlyParticipantsWithDuplicateIds);
            this.groupBox_SearchCriteria.Controls.Add(this.checkBox_ShowOnlyParticipantsWithDuplicateIds);
            this.groupBox_SearchCriteria.Controls.Add(this.button_CreateNewParticipant);
            this.groupBox_SearchCriteria.Controls.Add(this.textBox_ID);
            this.groupBox_SearchCriteria.Controls.Add(this.labelID);
            this.groupBox_SearchCriteria.Controls.Add(this.button_FindParticipant);
            this.groupBox_SearchCriteria.Controls.Add(this.label_MiddleName);
            this.groupBox_SearchCriteria.Controls.Add(this.textBox_FirstName);
            this.groupBox_SearchCriteria.Controls.Add(this.textBox_MiddleName);
            this.groupBox_SearchCriteria.Controls.Add(this.textBox_LastName);
            this.groupBox_SearchCriteria.Controls.Add(this.label_LastName);
            this.groupBox_SearchCriteria.Controls.Add(this.label_FirstName);
            this.groupBox_SearchCriteria.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_SearchCriteria.Location = new System.Drawing.Point(4, 4);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";
            this.groupBox_SearchCriteria.Size = new System.Drawing.Size(692, 113);
            this.groupBox_SearchCriteria.TabIndex = 0;
            this.groupBox_SearchCriteria.TabStop = false;
            this.groupBox_SearchCriteria.Text = "Participant";
            // 
            // label_ShowOnlyParticipantsWithDuplicateIds
            // 
            this.label_ShowOnlyParticipantsWithDuplicateIds.AutoSize = true;
            this.label_ShowOnlyParticipantsWithDuplicateIds.Location = new System.Drawing.Point(369, 83);
            this.label_ShowOnlyParticipantsWithDuplicateIds.Name = "label_ShowOnlyParticipantsWithDuplicateIds";
            this.label_ShowOnlyParticipantsWithDuplicateIds.Size = new System.Drawing.Size(244, 17);
            this.label_ShowOnlyParticipantsWithDuplicateIds.TabIndex = 38;
            this.label_ShowOnlyParticipantsWithDuplicateIds.Text = "Show Participants with Duplcate IDs";
            // 
            // checkBox_ShowOnlyParticipantsWithDuplicateIds
            // 
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds.AutoSize = true;
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds.Location = new System.Drawing.Point(348, 86);
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds.Name = "checkBox_ShowOnlyParticipantsWithDuplicateIds";
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds.Size = new System.Drawing.Size(15, 14);
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds.TabIndex = 6;
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds.UseVisualStyleBackColor = true;
            this.checkBox_ShowOnlyParticipantsWithDuplicateIds.CheckedChanged += new System.EventHandler(this.checkBox_ShowOnlyParticipantsWithDuplicateIds_CheckedChanged);
            // 
            // button_CreateNewParticipant
            // 
            this.button_CreateNewParticipant.Location = new System.Drawing.Point(176, 79);
            this.button_CreateNewParticipant.Name = "button_CreateNewParticipant";
            this.button_CreateNewParticipant.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.button_CreateNewParticipant.Size = new System.Drawing.Size(162, 30);
            this.button_CreateNewParticipant.TabIndex = 5;
            this.button_CreateNewParticipant.Text = "Create New Participant";
            this.button_CreateNewParticipant.Click += new System.EventHandler(this.button_CreateNewParticipant_Click);
            // 
            // textBox_ID
            // 
            this.textBox_ID.Location = new System.Drawing.Point(6, 48);
            this.textBox_ID.Name = "textBox_ID";
            this.textBox_ID.Size = new System.Drawing.Size(130, 24);
            this.textBox_ID.TabIndex = 0;
            this.textBox_ID.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(6, 23);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(22, 17);
            this.labelID.TabIndex = 34;
            this.labelID.Text = "ID";
            // 
            // button_FindParticipant
            // 
            this.button_FindParticipant.Location = new System.Drawing.Point(6, 79);
            this.button_FindParticipant.Name = "button_FindParticipant";
            this.button_FindParticipant.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.button_FindParticipant.Size = new System.Drawing.Size(166, 30);
            this.button_FindParticipant.TabIndex = 4;
            this.button_FindParticipant.Text = "Find Participant";
            this.button_FindParticipant.Click += new System.EventHandler(this.button_FindParticipant_Click);
            // 
            // label_MiddleName
            // 
            this.label_MiddleName.AutoSize = true;
            this.label_MiddleName.Location = new System.Drawing.Point(272, 23);
            this.label_MiddleName.Name = "label_MiddleName";
            this.label_MiddleName.Size = new System.Drawing.Size(92, 17);
            this.label_MiddleName.TabIndex = 18;
            this.label_MiddleName.Text = "Middle Name";
            // 
            // textBox_FirstName
            // 
            this.textBox_FirstName.Location = new System.Drawing.Point(139, 48);
            this.textBox_FirstName.Name = "textBox_FirstName";
            this.textBox_FirstName.Size = new System.Drawing.Size(130, 24);
            this.textBox_FirstName.TabIndex = 1;
            this.textBox_FirstName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_MiddleName
            // 
            this.textBox_MiddleName.Location = new System.Drawing.Point(272, 48);
            this.textBox_MiddleName.Name = "textBox_MiddleName";
            this.textBox_MiddleName.Size = new System.Drawing.Size(130, 24);
            this.textBox_MiddleName.TabIndex = 2;
            this.textBox_MiddleName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_LastName
            // 
            this.textBox_LastName.Location = new System.Drawing.Point(405, 48);
            this.textBox_LastName.Name = "textBox_LastName";
            this.textBox_LastName.Size = new System.Drawing.Size(130, 24);
            this.textBox_LastName.TabIndex = 3;
            this.textBox_LastName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label_LastName
            // 
            this.label_LastName.AutoSize = true;
            this.label_LastName.Location = new System.Drawing.Point(405, 23);
            this.label_LastName.Name = "label_LastName";
            this.label_LastName.Size = new System.Drawing.Size(79, 17);
            this.label_LastName.TabIndex = 14;
            this.label_LastName.Text = "Last Name";
            // 
            // label_FirstName
            // 
            this.label_FirstName.AutoSize = true;
            this.label_FirstName.Location = new System.Drawing.Point(139, 23);
            this.label_FirstName.Name = "label_FirstName";
            this.label_FirstName.Size = new System.Drawing.Size(80, 17);
            this.label_FirstName.TabIndex = 16;
            this.label_FirstName.Text = "First Name";
            // 
            // SearchForParticipantsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_SearchResults);
            this.Controls.Add(this.groupBox_SearchCriteria);
            this.Name = "SearchForParticipantsControl";
            this.Size = new System.Drawing.Size(700, 386);
            this.Load += new System.EventHandler(this.SearchForParticipantsControl_Load);
            this.groupBox_SearchResults.ResumeLayout(false);
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikGroupBox groupBox_SearchCriteria;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_ID;
        private Base_Lib.UserControls.NorvovikLabel_M labelID;
        private Base_Lib.UserControls.NorvovikButton button_FindParticipant;
        private Base_Lib.UserControls.NorvovikLabel_M label_MiddleName;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_FirstName;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_MiddleName;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_LastName;
        private Base_Lib.UserControls.NorvovikLabel_M label_LastName;
        private Base_Lib.UserControls.NorvovikLabel_M label_FirstName;
        private Base_Lib.UserControls.NorvovikButton button_CreateNewParticipant;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_SearchResults;
        private Base_Lib.UserControls.GridViews.NorvovikPagedGridViewWrapper pagedGridViewWrapper;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_ShowOnlyParticipantsWithDuplicateIds;
        private Base_Lib.UserControls.NorvovikLabel_M label_ShowOnlyParticipantsWithDuplicateIds;
    }
}
