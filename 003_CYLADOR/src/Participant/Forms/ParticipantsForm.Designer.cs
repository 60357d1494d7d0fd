namespace CYLADOR.Participant.Forms
{
    partial class ParticipantsForm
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
            this.searchForParticipantsControl = new CYLADOR.Participant.Forms.SearchForParticipantsControl();
            this.button_SelectParticipant = new Base_Lib.UserControls.NorvovikButton();
            this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            this.SuspendLayout();
            // 
            // searchForParticipantsControl
            // 
            this.searchForParticipantsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchForParticipantsControl.Location = new System.Drawing.Point(4, 4);
            this.searchForParticipantsControl.Name = "searchForParticipantsControl";
            this.searchForParticipantsControl.Size = new System.Drawing.Size(756, 370);
            this.searchForParticipantsControl.TabIndex = 0;
            this.searchForParticipantsControl.SelectedParticipantsChangedEvent += new CYLADOR.Participant.Forms.SearchForParticipantsControl.SelectedParticipantsChangedDelegate(this.searchForParticipantsControl_SelectedParticipantsChangedEvent);
            // 
            // button_SelectParticipant
            // 
            this.button_SelectParticipant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SelectParticipant.Enabled = false;
            this.button_SelectParticipant.Location = new System.Drawing.Point(544, 378);
            this.button_SelectParticipant.Name = "button_SelectParticipant";
            this.button_SelectParticipant.Size = new System.Drawing.Size(103, 30);
            this.button_SelectParticipant.TabIndex = 1;
            this.button_SelectParticipant.Text = "Select";
            this.button_SelectParticipant.Click += new System.EventHandler(this.button_SelectParticipant_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(651, 378);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(103, 30);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // ParticipantsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 413);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SelectParticipant);
            this.Controls.Add(this.searchForParticipantsControl);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(772, 447);
            this.Name = "ParticipantsForm";
            this.ShowIcon = false;
            this.Text = "Select Participant";
            this.ResumeLayout(false);

        }

        #endregion

        private SearchForParticipantsControl searchForParticipantsControl;
        private Base_Lib.UserControls.NorvovikButton button_SelectParticipant;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;
    }
}
