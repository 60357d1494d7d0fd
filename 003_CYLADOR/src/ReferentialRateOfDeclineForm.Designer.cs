namespace CYLADOR
{
    partial class ReferentialRateOfDeclineForm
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
            this.buttonResetToDefaults = new Base_Lib.UserControls.NorvovikButton();
            this.buttonApply = new Base_Lib.UserControls.NorvovikButton();
            this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
            this.groupBoxMain = new Base_Lib.UserControls.NorvovikGroupBox();
            this.labelRefRate = new Base_Lib.UserControls.NorvovikLabel_M();
            this.numericUpDownRefRate = new System.Windows.Forms.NumericUpDown();
            this.groupBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefRate)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonResetToDefaults
            // 
            this.buttonResetToDefaults.Location = new System.Drawing.Point(34, 62);
            this.buttonResetToDefaults.Name = "buttonResetToDefaults";
            this.buttonResetToDefaults.Size = new System.Drawing.Size(148, 30);
            this.buttonResetToDefaults.TabIndex = 1;
            this.buttonResetToDefaults.Text = "Reset to Defaults";
            this.buttonResetToDefaults.Click += new System.EventHandler(this.buttonResetToDefaults_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(185, 62);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(109, 30);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Ok";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(297, 62);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(109, 30);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.labelRefRate);
            this.groupBoxMain.Controls.Add(this.numericUpDownRefRate);
            this.groupBoxMain.Location = new System.Drawing.Point(7, 1);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new System.Drawing.Size(400, 55);
            this.groupBoxMain.TabIndex = 0;
            this.groupBoxMain.TabStop = false;
            // 
            // labelRefRate
            // 
            this.labelRefRate.AutoSize = true;
            this.labelRefRate.Location = new System.Drawing.Point(3, 22);
            this.labelRefRate.Name = "labelRefRate";
            this.labelRefRate.Text = "Referential rate of decline (mL/year):";
            // 
            // numericUpDownRefRate
            // 
            this.numericUpDownRefRate.Location = new System.Drawing.Point(290, 20);
            this.numericUpDownRefRate.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericUpDownRefRate.Name = "numericUpDownRefRate";
            this.numericUpDownRefRate.Size = new System.Drawing.Size(100, 25);
            this.numericUpDownRefRate.TabIndex = 0;
            // 
            // ReferentialRateOfDeclineForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(414, 98);
            this.Controls.Add(this.buttonResetToDefaults);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBoxMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReferentialRateOfDeclineForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Referential Rate of Decline";
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefRate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikButton buttonResetToDefaults;
        private Base_Lib.UserControls.NorvovikButton buttonApply;
        private Base_Lib.UserControls.NorvovikButton buttonExit;
        private Base_Lib.UserControls.NorvovikGroupBox groupBoxMain;
        private Base_Lib.UserControls.NorvovikLabel_M labelRefRate;
        private System.Windows.Forms.NumericUpDown numericUpDownRefRate;
    }
}
