namespace CYLADOR.Intervention.Forms {
    partial class Summary {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Summary));
            this.label1 = new CYLADOR.UserControls.SpirolaLabel_M();
            this.lblPatientName = new CYLADOR.UserControls.SpirolaLabelValue_M();
            this.groupBoxQuestionnaireList = new CYLADOR.UserControls.SpirolaGroupBox();
            this.btnQuestionnaireTemplateFile = new CYLADOR.UserControls.SpirolaButton();
            this.btnNewQuestionnaire = new CYLADOR.UserControls.SpirolaButton();
            this.lblQuestionnaireCount = new CYLADOR.UserControls.DataGridViewStatisticsValueLabel();
            this.datagridQuesionnaireList = new CYLADOR.UserControls.SpirolaDataGridView();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDateAdded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastUpdated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new CYLADOR.UserControls.DataGridViewStatisticsTitleLabel();
            this.groupBoxPlans = new CYLADOR.UserControls.SpirolaGroupBox();
            this.btnIntervPlanTemplateFile = new CYLADOR.UserControls.SpirolaButton();
            this.lblPlanCount = new CYLADOR.UserControls.DataGridViewStatisticsValueLabel();
            this.buttonCreateModifyIntervPlanTemplate = new CYLADOR.UserControls.SpirolaButton();
            this.datagridPlanList = new CYLADOR.UserControls.SpirolaDataGridView();
            this.PlanColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlanColumnDateCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlanColumnDateUpdated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSchedulePlan = new CYLADOR.UserControls.SpirolaButton();
            this.label3 = new CYLADOR.UserControls.DataGridViewStatisticsTitleLabel();
            this.lblParticipantId = new CYLADOR.UserControls.SpirolaLabelValue_M();
            this.label5 = new CYLADOR.UserControls.SpirolaLabel_M();
            this.lblDateCreated = new CYLADOR.UserControls.SpirolaLabelValue_M();
            this.label7 = new CYLADOR.UserControls.SpirolaLabel_M();
            this.label9 = new CYLADOR.UserControls.SpirolaLabel_M();
            this.lblLastUpdated = new CYLADOR.UserControls.SpirolaLabelValue_M();
            this.label11 = new CYLADOR.UserControls.SpirolaLabel_M();
            this.txtComment = new CYLADOR.UserControls.SpirolaMultiLineTextBox();
            this.btnExit = new CYLADOR.UserControls.SpirolaButton();
            this.buttonSaveIntervention = new CYLADOR.UserControls.SpirolaButton();
            this.groupBoxQuestionnaireList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridQuesionnaireList)).BeginInit();
            this.groupBoxPlans.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridPlanList)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // lblPatientName
            // 
            this.lblPatientName.AutoSize = true;
            this.lblPatientName.Location = new System.Drawing.Point(165, 36);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Size = new System.Drawing.Size(91, 18);
            this.lblPatientName.TabIndex = 1;
            this.lblPatientName.Text = "Not Defined";
            // 
            // groupBoxQuestionnaireList
            // 
            this.groupBoxQuestionnaireList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxQuestionnaireList.Controls.Add(this.btnQuestionnaireTemplateFile);
            this.groupBoxQuestionnaireList.Controls.Add(this.btnNewQuestionnaire);
            this.groupBoxQuestionnaireList.Controls.Add(this.lblQuestionnaireCount);
            this.groupBoxQuestionnaireList.Controls.Add(this.datagridQuesionnaireList);
            this.groupBoxQuestionnaireList.Controls.Add(this.label2);
            this.groupBoxQuestionnaireList.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxQuestionnaireList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(78)))), ((int)(((byte)(152)))));
            this.groupBoxQuestionnaireList.Location = new System.Drawing.Point(5, 128);
            this.groupBoxQuestionnaireList.Name = "groupBoxQuestionnaireList";
            this.groupBoxQuestionnaireList.Size = new System.Drawing.Size(750, 191);
            this.groupBoxQuestionnaireList.TabIndex = 2;
            this.groupBoxQuestionnaireList.TabStop = false;
            this.groupBoxQuestionnaireList.Text = "Questionnaire";
            // 
            // btnQuestionnaireTemplateFile
            // 
            this.btnQuestionnaireTemplateFile.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuestionnaireTemplateFile.ForeColor = System.Drawing.Color.Black;
            this.btnQuestionnaireTemplateFile.Location = new System.Drawing.Point(636, 94);
            this.btnQuestionnaireTemplateFile.Name = "btnQuestionnaireTemplateFile";
            this.btnQuestionnaireTemplateFile.Size = new System.Drawing.Size(107, 44);
            this.btnQuestionnaireTemplateFile.TabIndex = 5;
            this.btnQuestionnaireTemplateFile.Text = "Questionnaire Template";
            this.btnQuestionnaireTemplateFile.Visible = false;
            this.btnQuestionnaireTemplateFile.Click += new System.EventHandler(this.btnQuestionnaireTemplateFile_Click);
            // 
            // btnNewQuestionnaire
            // 
            this.btnNewQuestionnaire.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewQuestionnaire.ForeColor = System.Drawing.Color.Black;
            this.btnNewQuestionnaire.Location = new System.Drawing.Point(636, 46);
            this.btnNewQuestionnaire.Name = "btnNewQuestionnaire";
            this.btnNewQuestionnaire.Size = new System.Drawing.Size(107, 44);
            this.btnNewQuestionnaire.TabIndex = 4;
            this.btnNewQuestionnaire.Text = "New Questionnaire";
            this.btnNewQuestionnaire.Click += new System.EventHandler(this.btnNewQuestionnaire_Click);
            // 
            // lblQuestionnaireCount
            // 
            this.lblQuestionnaireCount.AutoSize = true;
            this.lblQuestionnaireCount.Location = new System.Drawing.Point(57, 21);
            this.lblQuestionnaireCount.Name = "lblQuestionnaireCount";
            this.lblQuestionnaireCount.Size = new System.Drawing.Size(91, 18);
            this.lblQuestionnaireCount.TabIndex = 3;
            this.lblQuestionnaireCount.Text = "Not Defined";
            // 
            // datagridQuesionnaireList
            // 
            this.datagridQuesionnaireList.AllowUserToAddRows = false;
            this.datagridQuesionnaireList.AllowUserToDeleteRows = false;
            this.datagridQuesionnaireList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.datagridQuesionnaireList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.datagridQuesionnaireList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridQuesionnaireList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnDateAdded,
            this.ColumnLastUpdated});
            this.datagridQuesionnaireList.Location = new System.Drawing.Point(10, 46);
            this.datagridQuesionnaireList.Name = "datagridQuesionnaireList";
            this.datagridQuesionnaireList.ReadOnly = true;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datagridQuesionnaireList.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.datagridQuesionnaireList.ShowRowNumbers = true;
            this.datagridQuesionnaireList.Size = new System.Drawing.Size(614, 139);
            this.datagridQuesionnaireList.TabIndex = 0;
            this.datagridQuesionnaireList.UseAlternateRows = false;
            this.datagridQuesionnaireList.WrapColTitles = true;
            this.datagridQuesionnaireList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridQuesionnaireList_CellClick);
            // 
            // ColumnID
            // 
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.Width = 50;
            // 
            // ColumnDateAdded
            // 
            this.ColumnDateAdded.HeaderText = "Date Created";
            this.ColumnDateAdded.Name = "ColumnDateAdded";
            this.ColumnDateAdded.ReadOnly = true;
            this.ColumnDateAdded.Width = 133;
            // 
            // ColumnLastUpdated
            // 
            this.ColumnLastUpdated.HeaderText = "Last Updated";
            this.ColumnLastUpdated.Name = "ColumnLastUpdated";
            this.ColumnLastUpdated.ReadOnly = true;
            this.ColumnLastUpdated.Width = 136;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "List:";
            // 
            // groupBoxPlans
            // 
            this.groupBoxPlans.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPlans.Controls.Add(this.btnIntervPlanTemplateFile);
            this.groupBoxPlans.Controls.Add(this.lblPlanCount);
            this.groupBoxPlans.Controls.Add(this.buttonCreateModifyIntervPlanTemplate);
            this.groupBoxPlans.Controls.Add(this.datagridPlanList);
            this.groupBoxPlans.Controls.Add(this.btnSchedulePlan);
            this.groupBoxPlans.Controls.Add(this.label3);
            this.groupBoxPlans.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPlans.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(78)))), ((int)(((byte)(152)))));
            this.groupBoxPlans.Location = new System.Drawing.Point(5, 327);
            this.groupBoxPlans.Name = "groupBoxPlans";
            this.groupBoxPlans.Size = new System.Drawing.Size(750, 192);
            this.groupBoxPlans.TabIndex = 3;
            this.groupBoxPlans.TabStop = false;
            this.groupBoxPlans.Text = "Plan";
            // 
            // btnIntervPlanTemplateFile
            // 
            this.btnIntervPlanTemplateFile.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIntervPlanTemplateFile.ForeColor = System.Drawing.Color.Black;
            this.btnIntervPlanTemplateFile.Location = new System.Drawing.Point(636, 128);
            this.btnIntervPlanTemplateFile.Name = "btnIntervPlanTemplateFile";
            this.btnIntervPlanTemplateFile.Size = new System.Drawing.Size(107, 39);
            this.btnIntervPlanTemplateFile.TabIndex = 3;
            this.btnIntervPlanTemplateFile.Text = "Interv. Plan Template";
            this.btnIntervPlanTemplateFile.Visible = false;
            this.btnIntervPlanTemplateFile.Click += new System.EventHandler(this.btnIntervPlanTemplateFile_Click);
            // 
            // lblPlanCount
            // 
            this.lblPlanCount.AutoSize = true;
            this.lblPlanCount.Location = new System.Drawing.Point(56, 21);
            this.lblPlanCount.Name = "lblPlanCount";
            this.lblPlanCount.Size = new System.Drawing.Size(91, 18);
            this.lblPlanCount.TabIndex = 4;
            this.lblPlanCount.Text = "Not Defined";
            // 
            // buttonCreateModifyIntervPlanTemplate
            // 
            this.buttonCreateModifyIntervPlanTemplate.Location = new System.Drawing.Point(636, 84);
            this.buttonCreateModifyIntervPlanTemplate.Name = "buttonCreateModifyIntervPlanTemplate";
            this.buttonCreateModifyIntervPlanTemplate.Size = new System.Drawing.Size(107, 42);
            this.buttonCreateModifyIntervPlanTemplate.TabIndex = 2;
            this.buttonCreateModifyIntervPlanTemplate.Text = "Design Interv. Plan";
            this.buttonCreateModifyIntervPlanTemplate.Visible = false;
            this.buttonCreateModifyIntervPlanTemplate.Click += new System.EventHandler(this.buttonCreateModifyIntervPlanTemplate_Click);
            // 
            // datagridPlanList
            // 
            this.datagridPlanList.AllowUserToAddRows = false;
            this.datagridPlanList.AllowUserToDeleteRows = false;
            this.datagridPlanList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.datagridPlanList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.datagridPlanList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridPlanList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PlanColumnID,
            this.PlanColumnDateCreated,
            this.PlanColumnDateUpdated});
            this.datagridPlanList.Location = new System.Drawing.Point(10, 46);
            this.datagridPlanList.Name = "datagridPlanList";
            this.datagridPlanList.ReadOnly = true;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datagridPlanList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.datagridPlanList.ShowRowNumbers = true;
            this.datagridPlanList.Size = new System.Drawing.Size(614, 140);
            this.datagridPlanList.TabIndex = 3;
            this.datagridPlanList.UseAlternateRows = false;
            this.datagridPlanList.WrapColTitles = true;
            this.datagridPlanList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridPlanList_CellClick);
            // 
            // PlanColumnID
            // 
            this.PlanColumnID.HeaderText = "ID";
            this.PlanColumnID.Name = "PlanColumnID";
            this.PlanColumnID.ReadOnly = true;
            this.PlanColumnID.Width = 50;
            // 
            // PlanColumnDateCreated
            // 
            this.PlanColumnDateCreated.HeaderText = "Date Created";
            this.PlanColumnDateCreated.Name = "PlanColumnDateCreated";
            this.PlanColumnDateCreated.ReadOnly = true;
            this.PlanColumnDateCreated.Width = 133;
            // 
            // PlanColumnDateUpdated
            // 
            this.PlanColumnDateUpdated.HeaderText = "Last Updated";
            this.PlanColumnDateUpdated.Name = "PlanColumnDateUpdated";
            this.PlanColumnDateUpdated.ReadOnly = true;
            this.PlanColumnDateUpdated.Width = 136;
            // 
            // btnSchedulePlan
            // 
            this.btnSchedulePlan.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSchedulePlan.ForeColor = System.Drawing.Color.Black;
            this.btnSchedulePlan.Location = new System.Drawing.Point(636, 46);
            this.btnSchedulePlan.Name = "btnSchedulePlan";
            this.btnSchedulePlan.Size = new System.Drawing.Size(107, 35);
            this.btnSchedulePlan.TabIndex = 1;
            this.btnSchedulePlan.Text = "New Plan";
            this.btnSchedulePlan.Click += new System.EventHandler(this.btnSchedulePlan_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 19);
            this.label3.TabIndex = 2;
            this.label3.Text = "List:";
            // 
            // lblParticipantId
            // 
            this.lblParticipantId.AutoSize = true;
            this.lblParticipantId.Location = new System.Drawing.Point(165, 9);
            this.lblParticipantId.Name = "lblParticipantId";
            this.lblParticipantId.Size = new System.Drawing.Size(91, 18);
            this.lblParticipantId.TabIndex = 5;
            this.lblParticipantId.Text = "Not Defined";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 19);
            this.label5.TabIndex = 4;
            this.label5.Text = "Identification No.:";
            // 
            // lblDateCreated
            // 
            this.lblDateCreated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDateCreated.AutoSize = true;
            this.lblDateCreated.Location = new System.Drawing.Point(536, 9);
            this.lblDateCreated.Name = "lblDateCreated";
            this.lblDateCreated.Size = new System.Drawing.Size(91, 18);
            this.lblDateCreated.TabIndex = 7;
            this.lblDateCreated.Text = "Not Defined";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(382, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(114, 19);
            this.label7.TabIndex = 6;
            this.label7.Text = "Date Created:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 19);
            this.label9.TabIndex = 8;
            this.label9.Text = "Comment:";
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastUpdated.AutoSize = true;
            this.lblLastUpdated.Location = new System.Drawing.Point(536, 36);
            this.lblLastUpdated.Name = "lblLastUpdated";
            this.lblLastUpdated.Size = new System.Drawing.Size(91, 18);
            this.lblLastUpdated.TabIndex = 11;
            this.lblLastUpdated.Text = "Not Defined";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(382, 36);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(156, 19);
            this.label11.TabIndex = 10;
            this.label11.Text = "Date Last Updated:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.Location = new System.Drawing.Point(107, 65);
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(522, 52);
            this.txtComment.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(641, 525);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(114, 35);
            this.btnExit.TabIndex = 12;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // buttonSaveIntervention
            // 
            this.buttonSaveIntervention.Location = new System.Drawing.Point(641, 64);
            this.buttonSaveIntervention.Name = "buttonSaveIntervention";
            this.buttonSaveIntervention.Size = new System.Drawing.Size(107, 35);
            this.buttonSaveIntervention.TabIndex = 14;
            this.buttonSaveIntervention.Text = "Save";
            this.buttonSaveIntervention.Click += new System.EventHandler(this.buttonSaveIntervention_Click);
            // 
            // Summary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 566);
            this.Controls.Add(this.buttonSaveIntervention);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.lblLastUpdated);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblDateCreated);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblParticipantId);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBoxPlans);
            this.Controls.Add(this.groupBoxQuestionnaireList);
            this.Controls.Add(this.lblPatientName);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(770, 600);
            this.MinimumSize = new System.Drawing.Size(770, 600);
            this.Name = "Summary";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Intervention Summary";
            this.Load += new System.EventHandler(this.Summary_Load);
            this.groupBoxQuestionnaireList.ResumeLayout(false);
            this.groupBoxQuestionnaireList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridQuesionnaireList)).EndInit();
            this.groupBoxPlans.ResumeLayout(false);
            this.groupBoxPlans.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridPlanList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CYLADOR.UserControls.SpirolaLabel_M label1;
        private CYLADOR.UserControls.SpirolaLabelValue_M lblPatientName;
        private CYLADOR.UserControls.SpirolaGroupBox groupBoxQuestionnaireList;
        private CYLADOR.UserControls.SpirolaGroupBox groupBoxPlans;
        private CYLADOR.UserControls.SpirolaButton btnSchedulePlan;
        private CYLADOR.UserControls.DataGridViewStatisticsTitleLabel label2;
        private CYLADOR.UserControls.DataGridViewStatisticsTitleLabel label3;
        private CYLADOR.UserControls.SpirolaDataGridView datagridQuesionnaireList;
        private CYLADOR.UserControls.SpirolaLabelValue_M lblParticipantId;
        private CYLADOR.UserControls.SpirolaLabel_M label5;
        private CYLADOR.UserControls.SpirolaLabelValue_M lblDateCreated;
        private CYLADOR.UserControls.SpirolaLabel_M label7;
        private CYLADOR.UserControls.SpirolaLabel_M label9;
        private CYLADOR.UserControls.SpirolaLabelValue_M lblLastUpdated;
        private CYLADOR.UserControls.SpirolaLabel_M label11;
        private CYLADOR.UserControls.SpirolaMultiLineTextBox txtComment;
        private CYLADOR.UserControls.DataGridViewStatisticsValueLabel lblQuestionnaireCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDateAdded;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastUpdated;
        private CYLADOR.UserControls.SpirolaButton btnExit;
        private CYLADOR.UserControls.SpirolaDataGridView datagridPlanList;
        private CYLADOR.UserControls.DataGridViewStatisticsValueLabel lblPlanCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlanColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlanColumnDateCreated;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlanColumnDateUpdated;
        private CYLADOR.UserControls.SpirolaButton buttonCreateModifyIntervPlanTemplate;
        private CYLADOR.UserControls.SpirolaButton btnIntervPlanTemplateFile;
        private CYLADOR.UserControls.SpirolaButton btnQuestionnaireTemplateFile;
        private CYLADOR.UserControls.SpirolaButton btnNewQuestionnaire;
        private CYLADOR.UserControls.SpirolaButton buttonSaveIntervention;
    }
}
