namespace CYLADOR.Participant.Forms
{
    partial class SelectParticipantToMergeWithDeletedParticipantForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_Participants = new Base_Lib.UserControls.NorvovikGroupBox();
            this.participantsGridView = new CYLADOR.Participant.Forms.ParticipantsGridView();
            this.labelValue_Instructions = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.button_SelectParticpant = new Base_Lib.UserControls.NorvovikButton();
            this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Participants.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.participantsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Participants
            // 
            this.groupBox_Participants.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Participants.Controls.Add(this.participantsGridView);
            this.groupBox_Participants.Location = new System.Drawing.Point(12, 53);
            this.groupBox_Participants.Name = "groupBox_Participants";
            this.groupBox_Participants.Size = new System.Drawing.Size(679, 149);
            this.groupBox_Participants.TabIndex = 0;
            this.groupBox_Participants.TabStop = false;
            this.groupBox_Participants.Text = "Participants with Similar Id";
            // 
            // participantsGridView
            // 
            this.participantsGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.participantsGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.participantsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.participantsGridView.Location = new System.Drawing.Point(6, 23);
            this.participantsGridView.Name = "participantsGridView";
            this.participantsGridView.Size = new System.Drawing.Size(667, 120);
            this.participantsGridView.TabIndex = 0;
            this.participantsGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.participantsGridView_CellClick);
            this.participantsGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.participantsGridView_CellFormatting);
            this.participantsGridView.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.participantsGridView_RowStateChanged);
            // 
            // labelValue_Instructions
            // 
            this.labelValue_Instructions.AutoSize = true;
            this.labelValue_Instructions.Location = new System.Drawing.Point(12, 9);
            this.labelValue_Instructions.MaximumSize = new System.Drawing.Size(650, 0);
            this.labelValue_Instructions.Name = "labelValue_Instructions";
            this.labelValue_Instructions.Size = new System.Drawing.Size(645, 34);
            this.labelValue_Instructions.TabIndex = 1;
            this.labelValue_Instructions.Text = "In the list below select a participant, to which to transfer the records related" +
                " to the participant being deleted (e.g., interventions, questionnaires).";
            // 
            // button_SelectParticpant
            // 
            this.button_SelectParticpant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SelectParticpant.Location = new System.Drawing.Point(382, 208);
            this.button_SelectParticpant.Name = "button_SelectParticpant";
            this.button_SelectParticpant.Size = new System.Drawing.Size(120, 30);
            this.button_SelectParticpant.TabIndex = 2;
            this.button_SelectParticpant.Text = "Ok";
            this.button_SelectParticpant.Click += new System.EventHandler(this.button_SelectParticpant_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(506, 208);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(185, 30);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Cancel Deleting Participant";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // SelectParticipantToMergeWithDeletedParticipantForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 244);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SelectParticpant);
            this.Controls.Add(this.labelValue_Instructions);
            this.Controls.Add(this.groupBox_Participants);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectParticipantToMergeWithDeletedParticipantForm";
            this.Text = "Deleting Participant";
            this.Load += new System.EventHandler(this.SelectParticipantToMergeWithDeletedParticipantForm_Load);
            this.groupBox_Participants.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.participantsGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Base_Lib.UserControls.NorvovikGroupBox groupBox_Participants;
        private ParticipantsGridView participantsGridView;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_Instructions;
        private Base_Lib.UserControls.NorvovikButton button_SelectParticpant;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;
    }
}
