namespace CYLADOR
{
    partial class SearchForParticipantForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForParticipantForm));
            this.groupBoxSearchCriteria = new CYLADOR.UserControls.SpirolaGroupBox();
            this.textBoxID = new CYLADOR.UserControls.SpirolaSingleLineTextBox();
            this.labelID = new CYLADOR.UserControls.SpirolaLabel_M();
            this.buttonFindParticipant = new CYLADOR.UserControls.SpirolaButton();
            this.labelMiddleName = new CYLADOR.UserControls.SpirolaLabel_M();
            this.textBoxFirstName = new CYLADOR.UserControls.SpirolaSingleLineTextBox();
            this.textBoxMiddleName = new CYLADOR.UserControls.SpirolaSingleLineTextBox();
            this.textBoxLastName = new CYLADOR.UserControls.SpirolaSingleLineTextBox();
            this.labelLastName = new CYLADOR.UserControls.SpirolaLabel_M();
            this.labelFirstName = new CYLADOR.UserControls.SpirolaLabel_M();
            this.buttonApply = new CYLADOR.UserControls.SpirolaButton();
            this.buttonExit = new CYLADOR.UserControls.SpirolaButton();
            this.dataGridViewParticipants = new CYLADOR.UserControls.SpirolaDataGridView();
            this.groupBoxSearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParticipants)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSearchCriteria
            // 
            this.groupBoxSearchCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSearchCriteria.Controls.Add(this.textBoxID);
            this.groupBoxSearchCriteria.Controls.Add(this.labelID);
            this.groupBoxSearchCriteria.Controls.Add(this.buttonFindParticipant);
            this.groupBoxSearchCriteria.Controls.Add(this.labelMiddleName);
            this.groupBoxSearchCriteria.Controls.Add(this.textBoxFirstName);
            this.groupBoxSearchCriteria.Controls.Add(this.textBoxMiddleName);
            this.groupBoxSearchCriteria.Controls.Add(this.textBoxLastName);
            this.groupBoxSearchCriteria.Controls.Add(this.labelLastName);
            this.groupBoxSearchCriteria.Controls.Add(this.labelFirstName);
            this.groupBoxSearchCriteria.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSearchCriteria.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSearchCriteria.Name = "groupBoxSearchCriteria";
            this.groupBoxSearchCriteria.Size = new System.Drawing.Size(620, 121);
            this.groupBoxSearchCriteria.TabIndex = 23;
            this.groupBoxSearchCriteria.TabStop = false;
            this.groupBoxSearchCriteria.Text = "Participant";
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(6, 54);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(130, 27);
            this.textBoxID.TabIndex = 0;
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(6, 27);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(25, 19);
            this.labelID.TabIndex = 34;
            this.labelID.Text = "ID";
            // 
            // buttonFindParticipant
            // 
            this.buttonFindParticipant.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFindParticipant.Location = new System.Drawing.Point(6, 84);
            this.buttonFindParticipant.Name = "buttonFindParticipant";
            this.buttonFindParticipant.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonFindParticipant.Size = new System.Drawing.Size(166, 35);
            this.buttonFindParticipant.TabIndex = 4;
            this.buttonFindParticipant.Text = "Find Participant";
            this.buttonFindParticipant.Click += new System.EventHandler(this.buttonFindParticipant_Click);
            // 
            // labelMiddleName
            // 
            this.labelMiddleName.AutoSize = true;
            this.labelMiddleName.Location = new System.Drawing.Point(272, 27);
            this.labelMiddleName.Name = "labelMiddleName";
            this.labelMiddleName.Size = new System.Drawing.Size(107, 19);
            this.labelMiddleName.TabIndex = 18;
            this.labelMiddleName.Text = "Middle Name";
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new System.Drawing.Point(405, 54);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new System.Drawing.Size(130, 27);
            this.textBoxFirstName.TabIndex = 3;
            // 
            // textBoxMiddleName
            // 
            this.textBoxMiddleName.Location = new System.Drawing.Point(272, 54);
            this.textBoxMiddleName.Name = "textBoxMiddleName";
            this.textBoxMiddleName.Size = new System.Drawing.Size(130, 27);
            this.textBoxMiddleName.TabIndex = 2;
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new System.Drawing.Point(139, 54);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new System.Drawing.Size(130, 27);
            this.textBoxLastName.TabIndex = 1;
            // 
            // labelLastName
            // 
            this.labelLastName.AutoSize = true;
            this.labelLastName.Location = new System.Drawing.Point(139, 27);
            this.labelLastName.Name = "labelLastName";
            this.labelLastName.Size = new System.Drawing.Size(90, 19);
            this.labelLastName.TabIndex = 14;
            this.labelLastName.Text = "Last Name";
            // 
            // labelFirstName
            // 
            this.labelFirstName.AutoSize = true;
            this.labelFirstName.Location = new System.Drawing.Point(405, 27);
            this.labelFirstName.Name = "labelFirstName";
            this.labelFirstName.Size = new System.Drawing.Size(91, 19);
            this.labelFirstName.TabIndex = 16;
            this.labelFirstName.Text = "First Name";
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(418, 400);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(104, 35);
            this.buttonApply.TabIndex = 25;
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(528, 400);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(104, 35);
            this.buttonExit.TabIndex = 26;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // dataGridViewParticipants
            // 
            this.dataGridViewParticipants.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewParticipants.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParticipants.Location = new System.Drawing.Point(12, 139);
            this.dataGridViewParticipants.MultiSelect = false;
            this.dataGridViewParticipants.Name = "dataGridViewParticipants";
            this.dataGridViewParticipants.RowHeadersWidth = 65;
            this.dataGridViewParticipants.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewParticipants.Size = new System.Drawing.Size(620, 255);
            this.dataGridViewParticipants.TabIndex = 5;
            this.dataGridViewParticipants.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewParticipants_RowEnter);
            this.dataGridViewParticipants.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridViewParticipants_RowPostPaint);
            // 
            // SearchForParticipantForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 440);
            this.Controls.Add(this.dataGridViewParticipants);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBoxSearchCriteria);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(656, 300);
            this.Name = "SearchForParticipantForm";
            this.Text = "Search for a Participant";
            this.groupBoxSearchCriteria.ResumeLayout(false);
            this.groupBoxSearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParticipants)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYLADOR.UserControls.SpirolaGroupBox groupBoxSearchCriteria;
        private CYLADOR.UserControls.SpirolaLabel_M labelMiddleName;
        private CYLADOR.UserControls.SpirolaSingleLineTextBox textBoxFirstName;
        private CYLADOR.UserControls.SpirolaSingleLineTextBox textBoxMiddleName;
        private CYLADOR.UserControls.SpirolaSingleLineTextBox textBoxLastName;
        private CYLADOR.UserControls.SpirolaLabel_M labelLastName;
        private CYLADOR.UserControls.SpirolaLabel_M labelFirstName;
        private CYLADOR.UserControls.SpirolaButton buttonFindParticipant;
        private CYLADOR.UserControls.SpirolaButton buttonApply;
        private CYLADOR.UserControls.SpirolaButton buttonExit;
        private CYLADOR.UserControls.SpirolaDataGridView dataGridViewParticipants;
        private CYLADOR.UserControls.SpirolaSingleLineTextBox textBoxID;
        private CYLADOR.UserControls.SpirolaLabel_M labelID;
    }
}
