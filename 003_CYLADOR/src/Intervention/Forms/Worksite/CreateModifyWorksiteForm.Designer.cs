namespace CYLADOR.Intervention.Forms.Worksite
{
    partial class CreateModifyWorksiteForm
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
            this.groupBox_CreateModifyWorksite = new Base_Lib.UserControls.NorvovikGroupBox();
            this.textBox_WorksiteDescription = new Base_Lib.UserControls.NorvovikMultiLineTextBox();
            this.textBox_WorksiteName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.label_WorksiteDescription = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_WorksiteName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_Ok = new Base_Lib.UserControls.NorvovikButton();
            this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_CreateModifyWorksite.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_CreateModifyWorksite
            // 
            this.groupBox_CreateModifyWorksite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_CreateModifyWorksite.Controls.Add(this.textBox_WorksiteDescription);
            this.groupBox_CreateModifyWorksite.Controls.Add(this.textBox_WorksiteName);
            this.groupBox_CreateModifyWorksite.Controls.Add(this.label_WorksiteDescription);
            this.groupBox_CreateModifyWorksite.Controls.Add(this.label_WorksiteName);
            this.groupBox_CreateModifyWorksite.Location = new System.Drawing.Point(7, 2);
            this.groupBox_CreateModifyWorksite.Name = "groupBox_CreateModifyWorksite";
            this.groupBox_CreateModifyWorksite.Size = new System.Drawing.Size(421, 134);
            this.groupBox_CreateModifyWorksite.TabIndex = 1;
            this.groupBox_CreateModifyWorksite.TabStop = false;
            this.groupBox_CreateModifyWorksite.Text = "New Worksite";
            // 
            // textBox_WorksiteDescription
            // 
            this.textBox_WorksiteDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_WorksiteDescription.Location = new System.Drawing.Point(180, 54);
            this.textBox_WorksiteDescription.MaxLength = 100;
            this.textBox_WorksiteDescription.Name = "textBox_WorksiteDescription";
            this.textBox_WorksiteDescription.Size = new System.Drawing.Size(235, 74);
            this.textBox_WorksiteDescription.TabIndex = 3;
            // 
            // textBox_WorksiteName
            // 
            this.textBox_WorksiteName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_WorksiteName.Location = new System.Drawing.Point(180, 20);
            this.textBox_WorksiteName.MaxLength = 15;
            this.textBox_WorksiteName.Name = "textBox_WorksiteName";
            this.textBox_WorksiteName.Size = new System.Drawing.Size(235, 24);
            this.textBox_WorksiteName.TabIndex = 2;
            // 
            // label_WorksiteDescription
            // 
            this.label_WorksiteDescription.AutoSize = true;
            this.label_WorksiteDescription.Location = new System.Drawing.Point(7, 54);
            this.label_WorksiteDescription.Name = "label_WorksiteDescription";
            this.label_WorksiteDescription.Size = new System.Drawing.Size(148, 17);
            this.label_WorksiteDescription.TabIndex = 1;
            this.label_WorksiteDescription.Text = "Worksite Description:";
            // 
            // label_WorksiteName
            // 
            this.label_WorksiteName.AutoSize = true;
            this.label_WorksiteName.Location = new System.Drawing.Point(7, 22);
            this.label_WorksiteName.Name = "label_WorksiteName";
            this.label_WorksiteName.Size = new System.Drawing.Size(113, 17);
            this.label_WorksiteName.TabIndex = 0;
            this.label_WorksiteName.Text = "Worksite Name:";
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.Location = new System.Drawing.Point(236, 140);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(94, 30);
            this.button_Ok.TabIndex = 2;
            this.button_Ok.Text = "Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(334, 140);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(94, 30);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // CreateModifyWorksiteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 172);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.groupBox_CreateModifyWorksite);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(451, 210);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(451, 210);
            this.Name = "CreateModifyWorksiteForm";
            this.Text = "Worksite";
            this.groupBox_CreateModifyWorksite.ResumeLayout(false);
            this.groupBox_CreateModifyWorksite.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikGroupBox groupBox_CreateModifyWorksite;
        private Base_Lib.UserControls.NorvovikMultiLineTextBox textBox_WorksiteDescription;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_WorksiteName;
        private Base_Lib.UserControls.NorvovikLabel_M label_WorksiteDescription;
        private Base_Lib.UserControls.NorvovikLabel_M label_WorksiteName;
        private Base_Lib.UserControls.NorvovikButton button_Ok;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;
    }
}
