namespace CYLADOR
{
    partial class WithinPersonVariationSettingsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WithinPersonVariationSettingsForm));
            this.buttonResetToDefaults = new Base_Lib.UserControls.NorvovikButton();
            this.comboBoxWithinPersonStandardDeviation = new Base_Lib.UserControls.NorvovikComboBox();
            this.buttonApply = new Base_Lib.UserControls.NorvovikButton();
            this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
            this.labelWithinPersonStandardDeviation = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBoxMain = new Base_Lib.UserControls.NorvovikGroupBox();
            this.labelLongitudinalLimit = new Base_Lib.UserControls.NorvovikLabel_M();
            this.comboBoxLongitudinalLimit = new Base_Lib.UserControls.NorvovikComboBox();
            this.groupBoxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonResetToDefaults
            // 
            this.buttonResetToDefaults.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonResetToDefaults.Location = new System.Drawing.Point(134, 86);
            this.buttonResetToDefaults.Name = "buttonResetToDefaults";
            this.buttonResetToDefaults.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonResetToDefaults.Size = new System.Drawing.Size(148, 30);
            this.buttonResetToDefaults.TabIndex = 31;
            this.buttonResetToDefaults.Text = "Reset to Defaults";
            this.buttonResetToDefaults.Click += new System.EventHandler(this.buttonResetToDefaults_Click);
            // 
            // comboBoxWithinPersonStandardDeviation
            // 
            this.comboBoxWithinPersonStandardDeviation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxWithinPersonStandardDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWithinPersonStandardDeviation.FormattingEnabled = true;
            this.comboBoxWithinPersonStandardDeviation.Location = new System.Drawing.Point(375, 14);
            this.comboBoxWithinPersonStandardDeviation.Name = "comboBoxWithinPersonStandardDeviation";
            this.comboBoxWithinPersonStandardDeviation.Size = new System.Drawing.Size(120, 25);
            this.comboBoxWithinPersonStandardDeviation.TabIndex = 0;
            this.comboBoxWithinPersonStandardDeviation.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonApply.Location = new System.Drawing.Point(285, 86);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonApply.Size = new System.Drawing.Size(109, 30);
            this.buttonApply.TabIndex = 30;
            this.buttonApply.Text = "Ok";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonExit.Location = new System.Drawing.Point(397, 86);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(109, 30);
            this.buttonExit.TabIndex = 29;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelWithinPersonStandardDeviation
            // 
            this.labelWithinPersonStandardDeviation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelWithinPersonStandardDeviation.AutoSize = true;
            this.labelWithinPersonStandardDeviation.Location = new System.Drawing.Point(3, 14);
            this.labelWithinPersonStandardDeviation.Name = "labelWithinPersonStandardDeviation";
            this.labelWithinPersonStandardDeviation.Size = new System.Drawing.Size(225, 17);
            this.labelWithinPersonStandardDeviation.TabIndex = 1;
            this.labelWithinPersonStandardDeviation.Text = "Within-person standard deviation:";
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMain.Controls.Add(this.labelLongitudinalLimit);
            this.groupBoxMain.Controls.Add(this.comboBoxLongitudinalLimit);
            this.groupBoxMain.Controls.Add(this.labelWithinPersonStandardDeviation);
            this.groupBoxMain.Controls.Add(this.comboBoxWithinPersonStandardDeviation);
            this.groupBoxMain.Location = new System.Drawing.Point(7, 1);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new System.Drawing.Size(500, 80);
            this.groupBoxMain.TabIndex = 28;
            this.groupBoxMain.TabStop = false;
            // 
            // labelLongitudinalLimit
            // 
            this.labelLongitudinalLimit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelLongitudinalLimit.AutoSize = true;
            this.labelLongitudinalLimit.Location = new System.Drawing.Point(3, 45);
            this.labelLongitudinalLimit.Name = "labelLongitudinalLimit";
            this.labelLongitudinalLimit.Size = new System.Drawing.Size(124, 17);
            this.labelLongitudinalLimit.TabIndex = 3;
            this.labelLongitudinalLimit.Text = "Longitudinal Limit:";
            // 
            // comboBoxLongitudinalLimit
            // 
            this.comboBoxLongitudinalLimit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxLongitudinalLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLongitudinalLimit.FormattingEnabled = true;
            this.comboBoxLongitudinalLimit.Location = new System.Drawing.Point(375, 45);
            this.comboBoxLongitudinalLimit.Name = "comboBoxLongitudinalLimit";
            this.comboBoxLongitudinalLimit.Size = new System.Drawing.Size(120, 25);
            this.comboBoxLongitudinalLimit.TabIndex = 2;
            this.comboBoxLongitudinalLimit.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // WithinPersonVariationSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 121);
            this.Controls.Add(this.buttonResetToDefaults);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBoxMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(530, 159);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(530, 159);
            this.Name = "WithinPersonVariationSettingsForm";
            this.Text = "Within Person Variation";
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikButton buttonResetToDefaults;
        private Base_Lib.UserControls.NorvovikComboBox comboBoxWithinPersonStandardDeviation;
        private Base_Lib.UserControls.NorvovikButton buttonApply;
        private Base_Lib.UserControls.NorvovikButton buttonExit;
        private Base_Lib.UserControls.NorvovikLabel_M labelWithinPersonStandardDeviation;
        private Base_Lib.UserControls.NorvovikGroupBox groupBoxMain;
        private Base_Lib.UserControls.NorvovikLabel_M labelLongitudinalLimit;
        private Base_Lib.UserControls.NorvovikComboBox comboBoxLongitudinalLimit;
    }
}
