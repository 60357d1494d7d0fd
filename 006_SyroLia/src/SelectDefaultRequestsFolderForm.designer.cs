namespace SyroLia
{
    partial class SelectDefaultRequestsFolderForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Base_Lib.UserControls.NorvovikButton button_Ok;
        private Base_Lib.UserControls.NorvovikButton button_Exit;
        private Base_Lib.UserControls.NorvovikLabel_M label_DefaultFolderForRequestsFiles;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_DefaultFolderForRequestsFiles;
        private Base_Lib.UserControls.NorvovikButton button_SelectDefaultFolderForRequestsFiles;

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
            this.button_Ok = new Base_Lib.UserControls.NorvovikButton();
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.label_DefaultFolderForRequestsFiles = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBox_DefaultFolderForRequestsFiles = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.button_SelectDefaultFolderForRequestsFiles = new Base_Lib.UserControls.NorvovikButton();
            this.SuspendLayout();
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.Location = new System.Drawing.Point(426, 63);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(92, 30);
            this.button_Ok.TabIndex = 0;
            this.button_Ok.Text = "Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(524, 63);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(121, 30);
            this.button_Exit.TabIndex = 1;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // label_DefaultFolderForRequestsFiles
            // 
            this.label_DefaultFolderForRequestsFiles.AutoSize = true;
            this.label_DefaultFolderForRequestsFiles.Location = new System.Drawing.Point(12, 9);
            this.label_DefaultFolderForRequestsFiles.Name = "label_DefaultFolderForRequestsFiles";
            this.label_DefaultFolderForRequestsFiles.Size = new System.Drawing.Size(303, 17);
            this.label_DefaultFolderForRequestsFiles.TabIndex = 2;
            this.label_DefaultFolderForRequestsFiles.Text = "Default Folder for Assessment Request Files:";
            // 
            // textBox_DefaultFolderForRequestsFiles
            // 
            this.textBox_DefaultFolderForRequestsFiles.BackColor = System.Drawing.Color.White;
            this.textBox_DefaultFolderForRequestsFiles.Location = new System.Drawing.Point(15, 30);
            this.textBox_DefaultFolderForRequestsFiles.Name = "textBox_DefaultFolderForRequestsFiles";
            this.textBox_DefaultFolderForRequestsFiles.ReadOnly = true;
            this.textBox_DefaultFolderForRequestsFiles.Size = new System.Drawing.Size(565, 24);
            this.textBox_DefaultFolderForRequestsFiles.TabIndex = 3;
            // 
            // button_SelectDefaultFolderForRequestsFiles
            // 
            this.button_SelectDefaultFolderForRequestsFiles.Location = new System.Drawing.Point(586, 29);
            this.button_SelectDefaultFolderForRequestsFiles.Name = "button_SelectDefaultFolderForRequestsFiles";
            this.button_SelectDefaultFolderForRequestsFiles.Size = new System.Drawing.Size(56, 26);
            this.button_SelectDefaultFolderForRequestsFiles.TabIndex = 4;
            this.button_SelectDefaultFolderForRequestsFiles.Text = "...";
            this.button_SelectDefaultFolderForRequestsFiles.Click += new System.EventHandler(this.button_SelectDefaultFolderForRequestsFiles_Click);
            // 
            // SelectDefaultRequestsFolderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 96);
            this.Controls.Add(this.button_SelectDefaultFolderForRequestsFiles);
            this.Controls.Add(this.textBox_DefaultFolderForRequestsFiles);
            this.Controls.Add(this.label_DefaultFolderForRequestsFiles);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_Ok);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(660, 134);
            this.MinimumSize = new System.Drawing.Size(660, 134);
            this.Name = "SelectDefaultRequestsFolderForm";
            this.Text = "Default Folder for Worksite Assessment Requests";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
