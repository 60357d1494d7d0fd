namespace SyroLia
{
    partial class SaveAssessmentRequestsToDefaultFolderMessageBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Base_Lib.UserControls.NorvovikLabel_M label_MessageBoxText;
        private System.Windows.Forms.Panel panel_Buttons;
        private Base_Lib.UserControls.NorvovikButton button_OpenFromCurrentFolder;
        private Base_Lib.UserControls.NorvovikButton button_SaveToSpirolaRequestsFolder;
        private Base_Lib.UserControls.NorvovikButton button_SaveToSpirolaFolder;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;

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
            this.label_MessageBoxText = new Base_Lib.UserControls.NorvovikLabel_M();
            this.panel_Buttons = new System.Windows.Forms.Panel();
            this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            this.button_OpenFromCurrentFolder = new Base_Lib.UserControls.NorvovikButton();
            this.button_SaveToSpirolaRequestsFolder = new Base_Lib.UserControls.NorvovikButton();
            this.button_SaveToSpirolaFolder = new Base_Lib.UserControls.NorvovikButton();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_MessageBoxText
            // 
            this.label_MessageBoxText.AutoSize = true;
            this.label_MessageBoxText.Location = new System.Drawing.Point(16, 9);
            this.label_MessageBoxText.Name = "label_MessageBoxText";
            this.label_MessageBoxText.Size = new System.Drawing.Size(121, 17);
            this.label_MessageBoxText.TabIndex = 0;
            this.label_MessageBoxText.Text = "Message box text";
            // 
            // panel_Buttons
            // 
            this.panel_Buttons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Buttons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.panel_Buttons.Controls.Add(this.button_Cancel);
            this.panel_Buttons.Controls.Add(this.button_OpenFromCurrentFolder);
            this.panel_Buttons.Controls.Add(this.button_SaveToSpirolaRequestsFolder);
            this.panel_Buttons.Controls.Add(this.button_SaveToSpirolaFolder);
            this.panel_Buttons.Location = new System.Drawing.Point(5, 46);
            this.panel_Buttons.Name = "panel_Buttons";
            this.panel_Buttons.Size = new System.Drawing.Size(735, 38);
            this.panel_Buttons.TabIndex = 4;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(636, 4);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(93, 30);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Button_Click);
            // 
            // button_OpenFromCurrentFolder
            // 
            this.button_OpenFromCurrentFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OpenFromCurrentFolder.Location = new System.Drawing.Point(451, 4);
            this.button_OpenFromCurrentFolder.Name = "button_OpenFromCurrentFolder";
            this.button_OpenFromCurrentFolder.Size = new System.Drawing.Size(182, 30);
            this.button_OpenFromCurrentFolder.TabIndex = 6;
            this.button_OpenFromCurrentFolder.Text = "Open from Current Folder";
            this.button_OpenFromCurrentFolder.Click += new System.EventHandler(this.button_Button_Click);
            // 
            // button_SaveToSpirolaRequestsFolder
            // 
            this.button_SaveToSpirolaRequestsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SaveToSpirolaRequestsFolder.Location = new System.Drawing.Point(255, 4);
            this.button_SaveToSpirolaRequestsFolder.Name = "button_SaveToSpirolaRequestsFolder";
            this.button_SaveToSpirolaRequestsFolder.Size = new System.Drawing.Size(192, 30);
            this.button_SaveToSpirolaRequestsFolder.TabIndex = 5;
            this.button_SaveToSpirolaRequestsFolder.Text = "Save into Default Folder";
            this.button_SaveToSpirolaRequestsFolder.Click += new System.EventHandler(this.button_Button_Click);
            // 
            // button_SaveToSpirolaFolder
            // 
            this.button_SaveToSpirolaFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SaveToSpirolaFolder.Location = new System.Drawing.Point(75, 4);
            this.button_SaveToSpirolaFolder.Name = "button_SaveToSpirolaFolder";
            this.button_SaveToSpirolaFolder.Size = new System.Drawing.Size(176, 30);
            this.button_SaveToSpirolaFolder.TabIndex = 4;
            this.button_SaveToSpirolaFolder.Text = "Save into Meridian Folder";
            this.button_SaveToSpirolaFolder.Click += new System.EventHandler(this.button_Button_Click);
            // 
            // SaveAssessmentRequestsToDefaultFolderMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 88);
            this.Controls.Add(this.panel_Buttons);
            this.Controls.Add(this.label_MessageBoxText);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(585, 112);
            this.Name = "SaveAssessmentRequestsToDefaultFolderMessageBox";
            this.Text = "Save Request into Default Folder...";
            this.panel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
