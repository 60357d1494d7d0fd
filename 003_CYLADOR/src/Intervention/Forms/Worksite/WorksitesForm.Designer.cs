namespace CYLADOR.Intervention.Forms.Worksite
{
    partial class WorksitesForm
    {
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
            this.groupBox_Worksites = new Base_Lib.UserControls.NorvovikGroupBox();
            this.button_DeleteWorksite = new Base_Lib.UserControls.NorvovikButton();
            this.button_ModifyWorksite = new Base_Lib.UserControls.NorvovikButton();
            this.button_AddWorksite = new Base_Lib.UserControls.NorvovikButton();
            this.listBox_Worksites = new Base_Lib.UserControls.NorvovikListBox();
            this.button_Close = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Worksites.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Worksites
            // 
            this.groupBox_Worksites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Worksites.Controls.Add(this.button_DeleteWorksite);
            this.groupBox_Worksites.Controls.Add(this.button_ModifyWorksite);
            this.groupBox_Worksites.Controls.Add(this.button_AddWorksite);
            this.groupBox_Worksites.Controls.Add(this.listBox_Worksites);
            this.groupBox_Worksites.Location = new System.Drawing.Point(6, 5);
            this.groupBox_Worksites.Name = "groupBox_Worksites";
            this.groupBox_Worksites.Size = new System.Drawing.Size(491, 288);
            this.groupBox_Worksites.TabIndex = 18;
            this.groupBox_Worksites.TabStop = false;
            this.groupBox_Worksites.Text = "Worksites";
            // 
            // button_DeleteWorksite
            // 
            this.button_DeleteWorksite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_DeleteWorksite.Enabled = false;
            this.button_DeleteWorksite.Location = new System.Drawing.Point(413, 60);
            this.button_DeleteWorksite.Name = "button_DeleteWorksite";
            this.button_DeleteWorksite.Size = new System.Drawing.Size(70, 30);
            this.button_DeleteWorksite.TabIndex = 3;
            this.button_DeleteWorksite.Text = "Delete";
            this.button_DeleteWorksite.Click += new System.EventHandler(this.button_AddModifyDeleteWorksite_Click);
            // 
            // button_ModifyWorksite
            // 
            this.button_ModifyWorksite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ModifyWorksite.Enabled = false;
            this.button_ModifyWorksite.Location = new System.Drawing.Point(413, 95);
            this.button_ModifyWorksite.Name = "button_ModifyWorksite";
            this.button_ModifyWorksite.Size = new System.Drawing.Size(70, 30);
            this.button_ModifyWorksite.TabIndex = 2;
            this.button_ModifyWorksite.Text = "Edit";
            this.button_ModifyWorksite.Click += new System.EventHandler(this.button_AddModifyDeleteWorksite_Click);
            // 
            // button_AddWorksite
            // 
            this.button_AddWorksite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_AddWorksite.Location = new System.Drawing.Point(413, 24);
            this.button_AddWorksite.Name = "button_AddWorksite";
            this.button_AddWorksite.Size = new System.Drawing.Size(70, 30);
            this.button_AddWorksite.TabIndex = 1;
            this.button_AddWorksite.Text = "Add";
            this.button_AddWorksite.Click += new System.EventHandler(this.button_AddModifyDeleteWorksite_Click);
            // 
            // listBox_Worksites
            // 
            this.listBox_Worksites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_Worksites.FormattingEnabled = true;
            this.listBox_Worksites.ItemHeight = 17;
            this.listBox_Worksites.Location = new System.Drawing.Point(5, 24);
            this.listBox_Worksites.Name = "listBox_Worksites";
            this.listBox_Worksites.Size = new System.Drawing.Size(405, 242);
            this.listBox_Worksites.TabIndex = 0;
            this.listBox_Worksites.SelectedIndexChanged += new System.EventHandler(this.listBox_Worksites_SelectedIndexChanged);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.Location = new System.Drawing.Point(405, 297);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(91, 30);
            this.button_Close.TabIndex = 19;
            this.button_Close.Text = "Exit";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // WorksitesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 332);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.groupBox_Worksites);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "WorksitesForm";
            this.Text = "Worksites";
            this.groupBox_Worksites.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_Worksites;
        private Base_Lib.UserControls.NorvovikButton button_DeleteWorksite;
        private Base_Lib.UserControls.NorvovikButton button_ModifyWorksite;
        private Base_Lib.UserControls.NorvovikButton button_AddWorksite;
        private Base_Lib.UserControls.NorvovikListBox listBox_Worksites;
        private Base_Lib.UserControls.NorvovikButton button_Close;
    }
}
