namespace CYLADOR.RiskListForms
{
    partial class RiskListReportForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RiskListReportForm));
            this.groupBox_Summary = new Base_Lib.UserControls.NorvovikGroupBox();
            this.spirolaGroupBox1 = new Base_Lib.UserControls.NorvovikGroupBox();
            this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.spirolaLabel_M1 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.lblFVCNumOfParticipantsWithExcessiveSlope_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.spirolaLabel_M2 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithFVC_Below_CYLADOR = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_SaveRiskListToDatabase = new Base_Lib.UserControls.NorvovikButton();
            this.button_PrintSummary = new Base_Lib.UserControls.NorvovikButton();
            this.label_NumOfParticipantsSelectedToRiskList_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsSelectedToRiskList = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_FE1_FVC_BelowLLNStats = new Base_Lib.UserControls.NorvovikGroupBox();
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfParticipantsWithFVC_Below_LLN_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithFVC_Below_LLN = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfParticipantsWithFEV1_Below_LLN_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithFEV1_Below_LLN = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_ExcessiveDeclineStats = new Base_Lib.UserControls.NorvovikGroupBox();
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfParticipantsWithExcessiveSlope_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithExcessiveSlope = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfParticipantsWithAtLeast2Obstructions_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsWithAtLeast2Observations = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfParticipantsScreened_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_NumOfParticipantsScreened = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_EvaluateRiskListParticipants = new Base_Lib.UserControls.NorvovikButton();
            this.button_PrintRiskList = new Base_Lib.UserControls.NorvovikButton();
            this.groupBoxFilterParticipants = new Base_Lib.UserControls.NorvovikGroupBox();
            this.pagedGridViewWrapper_ParticipantsInRiskList = new Base_Lib.UserControls.GridViews.NorvovikPagedGridViewWrapper();
            this.ckb_Excessive_FVC_Variation = new Base_Lib.UserControls.NorvovikCheckBox();
            this.checkBox_Excessive_FEV1_Variation = new Base_Lib.UserControls.NorvovikCheckBox();
            this.checkBox_FEV1_FVC_RatioBelowLLN = new Base_Lib.UserControls.NorvovikCheckBox();
            this.checkBox_FVC_BelowLLN = new Base_Lib.UserControls.NorvovikCheckBox();
            this.checkBox_FEV1_BelowLLN = new Base_Lib.UserControls.NorvovikCheckBox();
            this.checkBox_ExcessiveSlope = new Base_Lib.UserControls.NorvovikCheckBox();
            this.ckb_Excessive_FVC_Slope = new Base_Lib.UserControls.NorvovikCheckBox();
            this.ckb_FVC_BelowCYLADOR = new Base_Lib.UserControls.NorvovikCheckBox();
            this.checkBox_FEV1_BelowCYLADOR = new Base_Lib.UserControls.NorvovikCheckBox();
            this.buttonShowSelectedParticipant = new Base_Lib.UserControls.NorvovikButton();
            this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox_Summary.SuspendLayout();
            this.spirolaGroupBox1.SuspendLayout();
            this.groupBox_FE1_FVC_BelowLLNStats.SuspendLayout();
            this.groupBox_ExcessiveDeclineStats.SuspendLayout();
            this.groupBoxFilterParticipants.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Summary
            // 
            this.groupBox_Summary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Summary.Controls.Add(this.spirolaGroupBox1);
            this.groupBox_Summary.Controls.Add(this.button_SaveRiskListToDatabase);
            this.groupBox_Summary.Controls.Add(this.button_PrintSummary);
            this.groupBox_Summary.Controls.Add(this.label_NumOfParticipantsSelectedToRiskList_Value);
            this.groupBox_Summary.Controls.Add(this.label_NumOfParticipantsSelectedToRiskList);
            this.groupBox_Summary.Controls.Add(this.groupBox_FE1_FVC_BelowLLNStats);
            this.groupBox_Summary.Controls.Add(this.groupBox_ExcessiveDeclineStats);
            this.groupBox_Summary.Controls.Add(this.label_NumOfParticipantsWithAtLeast2Obstructions_Value);
            this.groupBox_Summary.Controls.Add(this.label_NumOfParticipantsWithAtLeast2Observations);
            this.groupBox_Summary.Controls.Add(this.label_NumOfParticipantsScreened_Value);
            this.groupBox_Summary.Controls.Add(this.label_NumOfParticipantsScreened);
            this.groupBox_Summary.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Summary.Location = new System.Drawing.Point(7, 5);
            this.groupBox_Summary.Name = "groupBox_Summary";
            this.groupBox_Summary.Size = new System.Drawing.Size(928, 250);
            this.groupBox_Summary.TabIndex = 45;
            this.groupBox_Summary.TabStop = false;
            this.groupBox_Summary.Text = "Summary";
            // 
            // spirolaGroupBox1
            // 
            this.spirolaGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spirolaGroupBox1.Controls.Add(this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value);
            this.spirolaGroupBox1.Controls.Add(this.spirolaLabel_M1);
            this.spirolaGroupBox1.Controls.Add(this.lblFVCNumOfParticipantsWithExcessiveSlope_Value);
            this.spirolaGroupBox1.Controls.Add(this.spirolaLabel_M2);
            this.spirolaGroupBox1.Controls.Add(this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value);
            this.spirolaGroupBox1.Controls.Add(this.label_NumOfParticipantsWithFVC_Below_CYLADOR);
            this.spirolaGroupBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spirolaGroupBox1.Location = new System.Drawing.Point(387, 107);
            this.spirolaGroupBox1.Name = "spirolaGroupBox1";
            this.spirolaGroupBox1.Size = new System.Drawing.Size(524, 99);
            this.spirolaGroupBox1.TabIndex = 46;
            this.spirolaGroupBox1.TabStop = false;
            this.spirolaGroupBox1.Text = "FVC Excessive Decline or Variation";
            // 
            // lblNumOfParticipantsWithExcessive_FVC_Variability_Value
            // 
            this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value.AutoSize = true;
            this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value.Location = new System.Drawing.Point(195, 71);
            this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value.Name = "lblNumOfParticipantsWithExcessive_FVC_Variability_Value";
            this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value.Size = new System.Drawing.Size(16, 17);
            this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value.TabIndex = 39;
            this.lblNumOfParticipantsWithExcessive_FVC_Variability_Value.Text = "0";
            // 
            // spirolaLabel_M1
            // 
            this.spirolaLabel_M1.AutoSize = true;
            this.spirolaLabel_M1.Location = new System.Drawing.Point(9, 70);
            this.spirolaLabel_M1.Name = "spirolaLabel_M1";
            this.spirolaLabel_M1.Size = new System.Drawing.Size(172, 17);
            this.spirolaLabel_M1.TabIndex = 38;
            this.spirolaLabel_M1.Text = "Excessive FVC Variation:";
            // 
            // lblFVCNumOfParticipantsWithExcessiveSlope_Value
            // 
            this.lblFVCNumOfParticipantsWithExcessiveSlope_Value.AutoSize = true;
            this.lblFVCNumOfParticipantsWithExcessiveSlope_Value.Location = new System.Drawing.Point(195, 45);
            this.lblFVCNumOfParticipantsWithExcessiveSlope_Value.Name = "lblFVCNumOfParticipantsWithExcessiveSlope_Value";
            this.lblFVCNumOfParticipantsWithExcessiveSlope_Value.Size = new System.Drawing.Size(16, 17);
            this.lblFVCNumOfParticipantsWithExcessiveSlope_Value.TabIndex = 37;
            this.lblFVCNumOfParticipantsWithExcessiveSlope_Value.Text = "0";
            // 
            // spirolaLabel_M2
            // 
            this.spirolaLabel_M2.AutoSize = true;
            this.spirolaLabel_M2.Location = new System.Drawing.Point(9, 45);
            this.spirolaLabel_M2.Name = "spirolaLabel_M2";
            this.spirolaLabel_M2.Size = new System.Drawing.Size(153, 17);
            this.spirolaLabel_M2.TabIndex = 36;
            this.spirolaLabel_M2.Text = "Excessive FVC Slope:";
            // 
            // lblNumOfParticipantsWithFVC_Below_CYLADOR_Value
            // 
            this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value.AutoSize = true;
            this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value.Location = new System.Drawing.Point(195, 23);
            this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value.Name = "lblNumOfParticipantsWithFVC_Below_CYLADOR_Value";
            this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value.Size = new System.Drawing.Size(16, 17);
            this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value.TabIndex = 35;
            this.lblNumOfParticipantsWithFVC_Below_CYLADOR_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithFVC_Below_CYLADOR
            // 
            this.label_NumOfParticipantsWithFVC_Below_CYLADOR.AutoSize = true;
            this.label_NumOfParticipantsWithFVC_Below_CYLADOR.Location = new System.Drawing.Point(9, 23);
            this.label_NumOfParticipantsWithFVC_Below_CYLADOR.Name = "label_NumOfParticipantsWithFVC_Below_CYLADOR";
            this.label_NumOfParticipantsWithFVC_Below_CYLADOR.Size = new System.Drawing.Size(120, 17);
            this.label_NumOfParticipantsWithFVC_Below_CYLADOR.TabIndex = 34;
            this.label_NumOfParticipantsWithFVC_Below_CYLADOR.Text = "FVC  Below CYLADOR:";
            // 
            // button_SaveRiskListToDatabase
            // 
            this.button_SaveRiskListToDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SaveRiskListToDatabase.Image = global::CYLADOR.Properties.Resources.save_16x16;
            this.button_SaveRiskListToDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_SaveRiskListToDatabase.Location = new System.Drawing.Point(766, 212);
            this.button_SaveRiskListToDatabase.Name = "button_SaveRiskListToDatabase";
            this.button_SaveRiskListToDatabase.Size = new System.Drawing.Size(145, 30);
            this.button_SaveRiskListToDatabase.TabIndex = 45;
            this.button_SaveRiskListToDatabase.Text = "Save to a Database";
            this.button_SaveRiskListToDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_SaveRiskListToDatabase.Click += new System.EventHandler(this.button_SaveRiskListToDatabase_Click);
            // 
            // button_PrintSummary
            // 
            this.button_PrintSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_PrintSummary.Image = global::CYLADOR.Properties.Resources.printer_blue;
            this.button_PrintSummary.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_PrintSummary.Location = new System.Drawing.Point(646, 212);
            this.button_PrintSummary.Name = "button_PrintSummary";
            this.button_PrintSummary.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.button_PrintSummary.Size = new System.Drawing.Size(116, 30);
            this.button_PrintSummary.TabIndex = 44;
            this.button_PrintSummary.Text = "Print Summary";
            this.button_PrintSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_PrintSummary.Click += new System.EventHandler(this.button_PrintSummary_Click);
            // 
            // label_NumOfParticipantsSelectedToRiskList_Value
            // 
            this.label_NumOfParticipantsSelectedToRiskList_Value.AutoSize = true;
            this.label_NumOfParticipantsSelectedToRiskList_Value.Location = new System.Drawing.Point(247, 71);
            this.label_NumOfParticipantsSelectedToRiskList_Value.Name = "label_NumOfParticipantsSelectedToRiskList_Value";
            this.label_NumOfParticipantsSelectedToRiskList_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsSelectedToRiskList_Value.TabIndex = 39;
            this.label_NumOfParticipantsSelectedToRiskList_Value.Text = "0";
            // 
            // label_NumOfParticipantsSelectedToRiskList
            // 
            this.label_NumOfParticipantsSelectedToRiskList.AutoSize = true;
            this.label_NumOfParticipantsSelectedToRiskList.Location = new System.Drawing.Point(10, 71);
            this.label_NumOfParticipantsSelectedToRiskList.Name = "label_NumOfParticipantsSelectedToRiskList";
            this.label_NumOfParticipantsSelectedToRiskList.Size = new System.Drawing.Size(156, 17);
            this.label_NumOfParticipantsSelectedToRiskList.TabIndex = 38;
            this.label_NumOfParticipantsSelectedToRiskList.Text = "Selected Into Risk List:";
            // 
            // groupBox_FE1_FVC_BelowLLNStats
            // 
            this.groupBox_FE1_FVC_BelowLLNStats.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_FE1_FVC_BelowLLNStats.Controls.Add(this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value);
            this.groupBox_FE1_FVC_BelowLLNStats.Controls.Add(this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN);
            this.groupBox_FE1_FVC_BelowLLNStats.Controls.Add(this.label_NumOfParticipantsWithFVC_Below_LLN_Value);
            this.groupBox_FE1_FVC_BelowLLNStats.Controls.Add(this.label_NumOfParticipantsWithFVC_Below_LLN);
            this.groupBox_FE1_FVC_BelowLLNStats.Controls.Add(this.label_NumOfParticipantsWithFEV1_Below_LLN_Value);
            this.groupBox_FE1_FVC_BelowLLNStats.Controls.Add(this.label_NumOfParticipantsWithFEV1_Below_LLN);
            this.groupBox_FE1_FVC_BelowLLNStats.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_FE1_FVC_BelowLLNStats.Location = new System.Drawing.Point(387, 13);
            this.groupBox_FE1_FVC_BelowLLNStats.Name = "groupBox_FE1_FVC_BelowLLNStats";
            this.groupBox_FE1_FVC_BelowLLNStats.Size = new System.Drawing.Size(524, 88);
            this.groupBox_FE1_FVC_BelowLLNStats.TabIndex = 37;
            this.groupBox_FE1_FVC_BelowLLNStats.TabStop = false;
            this.groupBox_FE1_FVC_BelowLLNStats.Text = "Last Observation Below LLN";
            // 
            // label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value
            // 
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value.AutoSize = true;
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value.Location = new System.Drawing.Point(168, 64);
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value.Name = "label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value";
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value.TabIndex = 41;
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN
            // 
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN.AutoSize = true;
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN.Location = new System.Drawing.Point(6, 64);
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN.Name = "label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN";
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN.Size = new System.Drawing.Size(159, 17);
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN.TabIndex = 40;
            this.label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN.Text = "FEV1/FVC  Below LLN:";
            // 
            // label_NumOfParticipantsWithFVC_Below_LLN_Value
            // 
            this.label_NumOfParticipantsWithFVC_Below_LLN_Value.AutoSize = true;
            this.label_NumOfParticipantsWithFVC_Below_LLN_Value.Location = new System.Drawing.Point(168, 42);
            this.label_NumOfParticipantsWithFVC_Below_LLN_Value.Name = "label_NumOfParticipantsWithFVC_Below_LLN_Value";
            this.label_NumOfParticipantsWithFVC_Below_LLN_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsWithFVC_Below_LLN_Value.TabIndex = 39;
            this.label_NumOfParticipantsWithFVC_Below_LLN_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithFVC_Below_LLN
            // 
            this.label_NumOfParticipantsWithFVC_Below_LLN.AutoSize = true;
            this.label_NumOfParticipantsWithFVC_Below_LLN.Location = new System.Drawing.Point(6, 42);
            this.label_NumOfParticipantsWithFVC_Below_LLN.Name = "label_NumOfParticipantsWithFVC_Below_LLN";
            this.label_NumOfParticipantsWithFVC_Below_LLN.Size = new System.Drawing.Size(119, 17);
            this.label_NumOfParticipantsWithFVC_Below_LLN.TabIndex = 38;
            this.label_NumOfParticipantsWithFVC_Below_LLN.Text = "FVC  Below LLN:";
            // 
            // label_NumOfParticipantsWithFEV1_Below_LLN_Value
            // 
            this.label_NumOfParticipantsWithFEV1_Below_LLN_Value.AutoSize = true;
            this.label_NumOfParticipantsWithFEV1_Below_LLN_Value.Location = new System.Drawing.Point(168, 21);
            this.label_NumOfParticipantsWithFEV1_Below_LLN_Value.Name = "label_NumOfParticipantsWithFEV1_Below_LLN_Value";
            this.label_NumOfParticipantsWithFEV1_Below_LLN_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsWithFEV1_Below_LLN_Value.TabIndex = 37;
            this.label_NumOfParticipantsWithFEV1_Below_LLN_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithFEV1_Below_LLN
            // 
            this.label_NumOfParticipantsWithFEV1_Below_LLN.AutoSize = true;
            this.label_NumOfParticipantsWithFEV1_Below_LLN.Location = new System.Drawing.Point(6, 21);
            this.label_NumOfParticipantsWithFEV1_Below_LLN.Name = "label_NumOfParticipantsWithFEV1_Below_LLN";
            this.label_NumOfParticipantsWithFEV1_Below_LLN.Size = new System.Drawing.Size(126, 17);
            this.label_NumOfParticipantsWithFEV1_Below_LLN.TabIndex = 36;
            this.label_NumOfParticipantsWithFEV1_Below_LLN.Text = "FEV1  Below LLN:";
            // 
            // groupBox_ExcessiveDeclineStats
            // 
            this.groupBox_ExcessiveDeclineStats.Controls.Add(this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value);
            this.groupBox_ExcessiveDeclineStats.Controls.Add(this.label_NumOfParticipantsWithExcessive_FEV1_Variability);
            this.groupBox_ExcessiveDeclineStats.Controls.Add(this.label_NumOfParticipantsWithExcessiveSlope_Value);
            this.groupBox_ExcessiveDeclineStats.Controls.Add(this.label_NumOfParticipantsWithExcessiveSlope);
            this.groupBox_ExcessiveDeclineStats.Controls.Add(this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value);
            this.groupBox_ExcessiveDeclineStats.Controls.Add(this.label_NumOfParticipantsWithFEV1_Below_CYLADOR);
            this.groupBox_ExcessiveDeclineStats.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_ExcessiveDeclineStats.Location = new System.Drawing.Point(8, 107);
            this.groupBox_ExcessiveDeclineStats.Name = "groupBox_ExcessiveDeclineStats";
            this.groupBox_ExcessiveDeclineStats.Size = new System.Drawing.Size(371, 97);
            this.groupBox_ExcessiveDeclineStats.TabIndex = 36;
            this.groupBox_ExcessiveDeclineStats.TabStop = false;
            this.groupBox_ExcessiveDeclineStats.Text = "FEV1 Excessive Decline or Variation";
            // 
            // label_NumOfParticipantsWithExcessive_FEV1_Variability_Value
            // 
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value.AutoSize = true;
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value.Location = new System.Drawing.Point(195, 71);
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value.Name = "label_NumOfParticipantsWithExcessive_FEV1_Variability_Value";
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value.TabIndex = 39;
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithExcessive_FEV1_Variability
            // 
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability.AutoSize = true;
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability.Location = new System.Drawing.Point(9, 70);
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability.Name = "label_NumOfParticipantsWithExcessive_FEV1_Variability";
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability.Size = new System.Drawing.Size(179, 17);
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability.TabIndex = 38;
            this.label_NumOfParticipantsWithExcessive_FEV1_Variability.Text = "Excessive FEV1 Variation:";
            // 
            // label_NumOfParticipantsWithExcessiveSlope_Value
            // 
            this.label_NumOfParticipantsWithExcessiveSlope_Value.AutoSize = true;
            this.label_NumOfParticipantsWithExcessiveSlope_Value.Location = new System.Drawing.Point(195, 45);
            this.label_NumOfParticipantsWithExcessiveSlope_Value.Name = "label_NumOfParticipantsWithExcessiveSlope_Value";
            this.label_NumOfParticipantsWithExcessiveSlope_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsWithExcessiveSlope_Value.TabIndex = 37;
            this.label_NumOfParticipantsWithExcessiveSlope_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithExcessiveSlope
            // 
            this.label_NumOfParticipantsWithExcessiveSlope.AutoSize = true;
            this.label_NumOfParticipantsWithExcessiveSlope.Location = new System.Drawing.Point(9, 45);
            this.label_NumOfParticipantsWithExcessiveSlope.Name = "label_NumOfParticipantsWithExcessiveSlope";
            this.label_NumOfParticipantsWithExcessiveSlope.Size = new System.Drawing.Size(160, 17);
            this.label_NumOfParticipantsWithExcessiveSlope.TabIndex = 36;
            this.label_NumOfParticipantsWithExcessiveSlope.Text = "Excessive FEV1 Slope:";
            // 
            // label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value
            // 
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value.AutoSize = true;
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value.Location = new System.Drawing.Point(195, 23);
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value.Name = "label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value";
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value.TabIndex = 35;
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithFEV1_Below_CYLADOR
            // 
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR.AutoSize = true;
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR.Location = new System.Drawing.Point(9, 23);
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR.Name = "label_NumOfParticipantsWithFEV1_Below_CYLADOR";
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR.Size = new System.Drawing.Size(127, 17);
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR.TabIndex = 34;
            this.label_NumOfParticipantsWithFEV1_Below_CYLADOR.Text = "FEV1  Below CYLADOR:";
            // 
            // label_NumOfParticipantsWithAtLeast2Obstructions_Value
            // 
            this.label_NumOfParticipantsWithAtLeast2Obstructions_Value.AutoSize = true;
            this.label_NumOfParticipantsWithAtLeast2Obstructions_Value.Location = new System.Drawing.Point(247, 49);
            this.label_NumOfParticipantsWithAtLeast2Obstructions_Value.Name = "label_NumOfParticipantsWithAtLeast2Obstructions_Value";
            this.label_NumOfParticipantsWithAtLeast2Obstructions_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsWithAtLeast2Obstructions_Value.TabIndex = 35;
            this.label_NumOfParticipantsWithAtLeast2Obstructions_Value.Text = "0";
            // 
            // label_NumOfParticipantsWithAtLeast2Observations
            // 
            this.label_NumOfParticipantsWithAtLeast2Observations.AutoSize = true;
            this.label_NumOfParticipantsWithAtLeast2Observations.Location = new System.Drawing.Point(10, 49);
            this.label_NumOfParticipantsWithAtLeast2Observations.Name = "label_NumOfParticipantsWithAtLeast2Observations";
            this.label_NumOfParticipantsWithAtLeast2Observations.Size = new System.Drawing.Size(230, 17);
            this.label_NumOfParticipantsWithAtLeast2Observations.TabIndex = 34;
            this.label_NumOfParticipantsWithAtLeast2Observations.Text = "Total with 2 or More Observations:";
            // 
            // label_NumOfParticipantsScreened_Value
            // 
            this.label_NumOfParticipantsScreened_Value.AutoSize = true;
            this.label_NumOfParticipantsScreened_Value.Location = new System.Drawing.Point(247, 27);
            this.label_NumOfParticipantsScreened_Value.Name = "label_NumOfParticipantsScreened_Value";
            this.label_NumOfParticipantsScreened_Value.Size = new System.Drawing.Size(16, 17);
            this.label_NumOfParticipantsScreened_Value.TabIndex = 33;
            this.label_NumOfParticipantsScreened_Value.Text = "0";
            // 
            // label_NumOfParticipantsScreened
            // 
            this.label_NumOfParticipantsScreened.AutoSize = true;
            this.label_NumOfParticipantsScreened.Location = new System.Drawing.Point(10, 27);
            this.label_NumOfParticipantsScreened.Name = "label_NumOfParticipantsScreened";
            this.label_NumOfParticipantsScreened.Size = new System.Drawing.Size(182, 17);
            this.label_NumOfParticipantsScreened.TabIndex = 14;
            this.label_NumOfParticipantsScreened.Text = "Total Individuals Screened:";
            // 
            // button_EvaluateRiskListParticipants
            // 
            this.button_EvaluateRiskListParticipants.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_EvaluateRiskListParticipants.Location = new System.Drawing.Point(435, 631);
            this.button_EvaluateRiskListParticipants.Name = "button_EvaluateRiskListParticipants";
            this.button_EvaluateRiskListParticipants.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.button_EvaluateRiskListParticipants.Size = new System.Drawing.Size(96, 30);
            this.button_EvaluateRiskListParticipants.TabIndex = 44;
            this.button_EvaluateRiskListParticipants.Text = "Evaluate";
            this.button_EvaluateRiskListParticipants.Click += new System.EventHandler(this.button_EvaluateRiskListParticipants_Click);
            // 
            // button_PrintRiskList
            // 
            this.button_PrintRiskList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_PrintRiskList.Image = global::CYLADOR.Properties.Resources.printer_green;
            this.button_PrintRiskList.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_PrintRiskList.Location = new System.Drawing.Point(762, 631);
            this.button_PrintRiskList.Name = "button_PrintRiskList";
            this.button_PrintRiskList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.button_PrintRiskList.Size = new System.Drawing.Size(96, 30);
            this.button_PrintRiskList.TabIndex = 41;
            this.button_PrintRiskList.Text = "Print List";
            this.button_PrintRiskList.Click += new System.EventHandler(this.button_PrintRiskList_Click);
            // 
            // groupBoxFilterParticipants
            // 
            this.groupBoxFilterParticipants.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFilterParticipants.Controls.Add(this.label2);
            this.groupBoxFilterParticipants.Controls.Add(this.label1);
            this.groupBoxFilterParticipants.Controls.Add(this.pagedGridViewWrapper_ParticipantsInRiskList);
            this.groupBoxFilterParticipants.Controls.Add(this.ckb_Excessive_FVC_Variation);
            this.groupBoxFilterParticipants.Controls.Add(this.checkBox_Excessive_FEV1_Variation);
            this.groupBoxFilterParticipants.Controls.Add(this.checkBox_FEV1_FVC_RatioBelowLLN);
            this.groupBoxFilterParticipants.Controls.Add(this.checkBox_FVC_BelowLLN);
            this.groupBoxFilterParticipants.Controls.Add(this.checkBox_FEV1_BelowLLN);
            this.groupBoxFilterParticipants.Controls.Add(this.checkBox_ExcessiveSlope);
            this.groupBoxFilterParticipants.Controls.Add(this.ckb_Excessive_FVC_Slope);
            this.groupBoxFilterParticipants.Controls.Add(this.ckb_FVC_BelowCYLADOR);
            this.groupBoxFilterParticipants.Controls.Add(this.checkBox_FEV1_BelowCYLADOR);
            this.groupBoxFilterParticipants.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxFilterParticipants.Location = new System.Drawing.Point(7, 261);
            this.groupBoxFilterParticipants.Name = "groupBoxFilterParticipants";
            this.groupBoxFilterParticipants.Size = new System.Drawing.Size(928, 366);
            this.groupBoxFilterParticipants.TabIndex = 28;
            this.groupBoxFilterParticipants.TabStop = false;
            this.groupBoxFilterParticipants.Text = "Select Participants With";
            // 
            // pagedGridViewWrapper_ParticipantsInRiskList
            // 
            this.pagedGridViewWrapper_ParticipantsInRiskList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pagedGridViewWrapper_ParticipantsInRiskList.Location = new System.Drawing.Point(3, 123);
            this.pagedGridViewWrapper_ParticipantsInRiskList.Margin = new System.Windows.Forms.Padding(0);
            this.pagedGridViewWrapper_ParticipantsInRiskList.Name = "pagedGridViewWrapper_ParticipantsInRiskList";
            this.pagedGridViewWrapper_ParticipantsInRiskList.NumOfRecordsPerPage = 500;
            this.pagedGridViewWrapper_ParticipantsInRiskList.Size = new System.Drawing.Size(922, 236);
            this.pagedGridViewWrapper_ParticipantsInRiskList.TabIndex = 41;
            // 
            // ckb_Excessive_FVC_Variation
            // 
            this.ckb_Excessive_FVC_Variation.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_Excessive_FVC_Variation.Location = new System.Drawing.Point(319, 89);
            this.ckb_Excessive_FVC_Variation.Name = "ckb_Excessive_FVC_Variation";
            this.ckb_Excessive_FVC_Variation.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckb_Excessive_FVC_Variation.Size = new System.Drawing.Size(200, 26);
            this.ckb_Excessive_FVC_Variation.TabIndex = 40;
            this.ckb_Excessive_FVC_Variation.Text = "Excessive FVC Variation";
            this.ckb_Excessive_FVC_Variation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckb_Excessive_FVC_Variation.UseVisualStyleBackColor = true;
            this.ckb_Excessive_FVC_Variation.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // checkBox_Excessive_FEV1_Variation
            // 
            this.checkBox_Excessive_FEV1_Variation.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_Excessive_FEV1_Variation.Location = new System.Drawing.Point(8, 89);
            this.checkBox_Excessive_FEV1_Variation.Name = "checkBox_Excessive_FEV1_Variation";
            this.checkBox_Excessive_FEV1_Variation.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_Excessive_FEV1_Variation.Size = new System.Drawing.Size(199, 26);
            this.checkBox_Excessive_FEV1_Variation.TabIndex = 40;
            this.checkBox_Excessive_FEV1_Variation.Text = "Excessive FEV1 Variation";
            this.checkBox_Excessive_FEV1_Variation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_Excessive_FEV1_Variation.UseVisualStyleBackColor = true;
            this.checkBox_Excessive_FEV1_Variation.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // checkBox_FEV1_FVC_RatioBelowLLN
            // 
            this.checkBox_FEV1_FVC_RatioBelowLLN.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_FEV1_FVC_RatioBelowLLN.Location = new System.Drawing.Point(712, 91);
            this.checkBox_FEV1_FVC_RatioBelowLLN.Name = "checkBox_FEV1_FVC_RatioBelowLLN";
            this.checkBox_FEV1_FVC_RatioBelowLLN.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_FEV1_FVC_RatioBelowLLN.Size = new System.Drawing.Size(199, 26);
            this.checkBox_FEV1_FVC_RatioBelowLLN.TabIndex = 23;
            this.checkBox_FEV1_FVC_RatioBelowLLN.Text = "FEV1/FVC  Below LLN";
            this.checkBox_FEV1_FVC_RatioBelowLLN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_FEV1_FVC_RatioBelowLLN.UseVisualStyleBackColor = true;
            this.checkBox_FEV1_FVC_RatioBelowLLN.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // checkBox_FVC_BelowLLN
            // 
            this.checkBox_FVC_BelowLLN.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_FVC_BelowLLN.Location = new System.Drawing.Point(319, 57);
            this.checkBox_FVC_BelowLLN.Name = "checkBox_FVC_BelowLLN";
            this.checkBox_FVC_BelowLLN.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_FVC_BelowLLN.Size = new System.Drawing.Size(200, 26);
            this.checkBox_FVC_BelowLLN.TabIndex = 22;
            this.checkBox_FVC_BelowLLN.Text = "FVC  Below LLN";
            this.checkBox_FVC_BelowLLN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_FVC_BelowLLN.UseVisualStyleBackColor = true;
            this.checkBox_FVC_BelowLLN.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // checkBox_FEV1_BelowLLN
            // 
            this.checkBox_FEV1_BelowLLN.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_FEV1_BelowLLN.Location = new System.Drawing.Point(8, 57);
            this.checkBox_FEV1_BelowLLN.Name = "checkBox_FEV1_BelowLLN";
            this.checkBox_FEV1_BelowLLN.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_FEV1_BelowLLN.Size = new System.Drawing.Size(199, 26);
            this.checkBox_FEV1_BelowLLN.TabIndex = 21;
            this.checkBox_FEV1_BelowLLN.Text = "FEV1  Below LLN";
            this.checkBox_FEV1_BelowLLN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_FEV1_BelowLLN.UseVisualStyleBackColor = true;
            this.checkBox_FEV1_BelowLLN.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // checkBox_ExcessiveSlope
            // 
            this.checkBox_ExcessiveSlope.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_ExcessiveSlope.Location = new System.Drawing.Point(712, 30);
            this.checkBox_ExcessiveSlope.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_ExcessiveSlope.Name = "checkBox_ExcessiveSlope";
            this.checkBox_ExcessiveSlope.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_ExcessiveSlope.Size = new System.Drawing.Size(199, 26);
            this.checkBox_ExcessiveSlope.TabIndex = 20;
            this.checkBox_ExcessiveSlope.Text = "Excessive FEV1 Slope";
            this.checkBox_ExcessiveSlope.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_ExcessiveSlope.UseVisualStyleBackColor = true;
            this.checkBox_ExcessiveSlope.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // ckb_Excessive_FVC_Slope
            // 
            this.ckb_Excessive_FVC_Slope.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_Excessive_FVC_Slope.Location = new System.Drawing.Point(712, 57);
            this.ckb_Excessive_FVC_Slope.Name = "ckb_Excessive_FVC_Slope";
            this.ckb_Excessive_FVC_Slope.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckb_Excessive_FVC_Slope.Size = new System.Drawing.Size(199, 26);
            this.ckb_Excessive_FVC_Slope.TabIndex = 19;
            this.ckb_Excessive_FVC_Slope.Text = "Excessive FVC Slope";
            this.ckb_Excessive_FVC_Slope.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckb_Excessive_FVC_Slope.UseVisualStyleBackColor = true;
            this.ckb_Excessive_FVC_Slope.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // ckb_FVC_BelowCYLADOR
            // 
            this.ckb_FVC_BelowCYLADOR.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_FVC_BelowCYLADOR.Location = new System.Drawing.Point(319, 30);
            this.ckb_FVC_BelowCYLADOR.Name = "ckb_FVC_BelowCYLADOR";
            this.ckb_FVC_BelowCYLADOR.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckb_FVC_BelowCYLADOR.Size = new System.Drawing.Size(200, 26);
            this.ckb_FVC_BelowCYLADOR.TabIndex = 19;
            this.ckb_FVC_BelowCYLADOR.Text = "FVC  Below CYLADOR";
            this.ckb_FVC_BelowCYLADOR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckb_FVC_BelowCYLADOR.UseVisualStyleBackColor = true;
            this.ckb_FVC_BelowCYLADOR.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // checkBox_FEV1_BelowCYLADOR
            // 
            this.checkBox_FEV1_BelowCYLADOR.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_FEV1_BelowCYLADOR.Location = new System.Drawing.Point(8, 30);
            this.checkBox_FEV1_BelowCYLADOR.Name = "checkBox_FEV1_BelowCYLADOR";
            this.checkBox_FEV1_BelowCYLADOR.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox_FEV1_BelowCYLADOR.Size = new System.Drawing.Size(199, 26);
            this.checkBox_FEV1_BelowCYLADOR.TabIndex = 19;
            this.checkBox_FEV1_BelowCYLADOR.Text = "FEV1  Below CYLADOR";
            this.checkBox_FEV1_BelowCYLADOR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_FEV1_BelowCYLADOR.UseVisualStyleBackColor = true;
            this.checkBox_FEV1_BelowCYLADOR.CheckStateChanged += new System.EventHandler(this.checkBox_RiskListFilter_CheckStateChanged);
            // 
            // buttonShowSelectedParticipant
            // 
            this.buttonShowSelectedParticipant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowSelectedParticipant.Image = global::CYLADOR.Properties.Resources.vote_user_green;
            this.buttonShowSelectedParticipant.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonShowSelectedParticipant.Location = new System.Drawing.Point(535, 631);
            this.buttonShowSelectedParticipant.Name = "buttonShowSelectedParticipant";
            this.buttonShowSelectedParticipant.Size = new System.Drawing.Size(223, 30);
            this.buttonShowSelectedParticipant.TabIndex = 25;
            this.buttonShowSelectedParticipant.Text = "Selected Participant Evaluation";
            this.buttonShowSelectedParticipant.Click += new System.EventHandler(this.buttonShowSelectedParticipant_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Image = global::CYLADOR.Properties.Resources.process_stop;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExit.Location = new System.Drawing.Point(862, 631);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(73, 30);
            this.buttonExit.TabIndex = 26;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Bell MT", 65F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Silver;
            this.label1.Location = new System.Drawing.Point(221, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 103);
            this.label1.TabIndex = 42;
            this.label1.Text = "|";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Bell MT", 65F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Silver;
            this.label2.Location = new System.Drawing.Point(591, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 103);
            this.label2.TabIndex = 42;
            this.label2.Text = "|";
            // 
            // RiskListReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 666);
            this.Controls.Add(this.groupBox_Summary);
            this.Controls.Add(this.button_EvaluateRiskListParticipants);
            this.Controls.Add(this.button_PrintRiskList);
            this.Controls.Add(this.groupBoxFilterParticipants);
            this.Controls.Add(this.buttonShowSelectedParticipant);
            this.Controls.Add(this.buttonExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(750, 550);
            this.Name = "RiskListReportForm";
            this.Text = "Risk List";
            this.Load += new System.EventHandler(this.RiskListReportForm_Load);
            this.groupBox_Summary.ResumeLayout(false);
            this.groupBox_Summary.PerformLayout();
            this.spirolaGroupBox1.ResumeLayout(false);
            this.spirolaGroupBox1.PerformLayout();
            this.groupBox_FE1_FVC_BelowLLNStats.ResumeLayout(false);
            this.groupBox_FE1_FVC_BelowLLNStats.PerformLayout();
            this.groupBox_ExcessiveDeclineStats.ResumeLayout(false);
            this.groupBox_ExcessiveDeclineStats.PerformLayout();
            this.groupBoxFilterParticipants.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikButton buttonShowSelectedParticipant;
        private Base_Lib.UserControls.NorvovikButton buttonExit;
        private Base_Lib.UserControls.NorvovikGroupBox groupBoxFilterParticipants;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_FEV1_BelowCYLADOR;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_FEV1_FVC_RatioBelowLLN;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_FVC_BelowLLN;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_FEV1_BelowLLN;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_ExcessiveSlope;
        private Base_Lib.UserControls.NorvovikButton button_PrintRiskList;
        private Base_Lib.UserControls.NorvovikButton button_EvaluateRiskListParticipants;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_Summary;
        private Base_Lib.UserControls.NorvovikButton button_PrintSummary;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsSelectedToRiskList_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsSelectedToRiskList;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_FE1_FVC_BelowLLNStats;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsWithFVC_Below_LLN_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithFVC_Below_LLN;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsWithFEV1_Below_LLN_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithFEV1_Below_LLN;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_ExcessiveDeclineStats;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsWithExcessiveSlope_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithExcessiveSlope;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithFEV1_Below_CYLADOR;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsWithAtLeast2Obstructions_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithAtLeast2Observations;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsScreened_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsScreened;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_Excessive_FEV1_Variation;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_NumOfParticipantsWithExcessive_FEV1_Variability_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithExcessive_FEV1_Variability;
        private Base_Lib.UserControls.NorvovikButton button_SaveRiskListToDatabase;
        private Base_Lib.UserControls.GridViews.NorvovikPagedGridViewWrapper pagedGridViewWrapper_ParticipantsInRiskList;
        private Base_Lib.UserControls.NorvovikGroupBox spirolaGroupBox1;
        private Base_Lib.UserControls.NorvovikLabelValue_M lblNumOfParticipantsWithExcessive_FVC_Variability_Value;
        private Base_Lib.UserControls.NorvovikLabel_M spirolaLabel_M1;
        private Base_Lib.UserControls.NorvovikLabelValue_M lblFVCNumOfParticipantsWithExcessiveSlope_Value;
        private Base_Lib.UserControls.NorvovikLabel_M spirolaLabel_M2;
        private Base_Lib.UserControls.NorvovikLabelValue_M lblNumOfParticipantsWithFVC_Below_CYLADOR_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_NumOfParticipantsWithFVC_Below_CYLADOR;
        private Base_Lib.UserControls.NorvovikCheckBox ckb_Excessive_FVC_Variation;
        private Base_Lib.UserControls.NorvovikCheckBox ckb_FVC_BelowCYLADOR;
        private Base_Lib.UserControls.NorvovikCheckBox ckb_Excessive_FVC_Slope;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
