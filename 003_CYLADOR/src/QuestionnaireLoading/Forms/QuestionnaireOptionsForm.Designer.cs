namespace CYLADOR.QuestionnaireLoading.Forms
{
    partial class QuestionnaireOptionsForm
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
            this.groupBox_Main = new Base_Lib.UserControls.NorvovikGroupBox();
            this.comboBox_QuestCirclesCheckMode = new Base_Lib.UserControls.EnumComboBox();
            this.label_QuestCirclesCheckMode = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_Ok = new Base_Lib.UserControls.NorvovikButton();
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.panel_CirclesCheckModeDescription = new System.Windows.Forms.Panel();
            this.label_CirclesCheckModeDescription = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_Main.SuspendLayout();
            this.panel_CirclesCheckModeDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Main
            // 
            this.groupBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Main.Controls.Add(this.panel_CirclesCheckModeDescription);
            this.groupBox_Main.Controls.Add(this.comboBox_QuestCirclesCheckMode);
            this.groupBox_Main.Controls.Add(this.label_QuestCirclesCheckMode);
            this.groupBox_Main.Location = new System.Drawing.Point(7, 6);
            this.groupBox_Main.Name = "groupBox_Main";
            this.groupBox_Main.Size = new System.Drawing.Size(514, 221);
            this.groupBox_Main.TabIndex = 0;
            this.groupBox_Main.TabStop = false;
            this.groupBox_Main.Text = "Questionnaire Loading Options";
            // 
            // comboBox_QuestCirclesCheckMode
            // 
            this.comboBox_QuestCirclesCheckMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_QuestCirclesCheckMode.FormattingEnabled = true;
            this.comboBox_QuestCirclesCheckMode.Location = new System.Drawing.Point(253, 22);
            this.comboBox_QuestCirclesCheckMode.Name = "comboBox_QuestCirclesCheckMode";
            this.comboBox_QuestCirclesCheckMode.Size = new System.Drawing.Size(255, 25);
            this.comboBox_QuestCirclesCheckMode.TabIndex = 3;
            this.comboBox_QuestCirclesCheckMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_QuestCirclesCheckMode_SelectedIndexChanged);
            // 
            // label_QuestCirclesCheckMode
            // 
            this.label_QuestCirclesCheckMode.AutoSize = true;
            this.label_QuestCirclesCheckMode.Location = new System.Drawing.Point(9, 25);
            this.label_QuestCirclesCheckMode.Name = "label_QuestCirclesCheckMode";
            this.label_QuestCirclesCheckMode.Size = new System.Drawing.Size(238, 17);
            this.label_QuestCirclesCheckMode.TabIndex = 1;
            this.label_QuestCirclesCheckMode.Text = "Questionnaire Circles Check Mode:";
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.Location = new System.Drawing.Point(318, 232);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.button_Ok.Size = new System.Drawing.Size(100, 30);
            this.button_Ok.TabIndex = 28;
            this.button_Ok.Text = "Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(421, 232);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(100, 30);
            this.button_Exit.TabIndex = 27;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // panel_CirclesCheckModeDescription
            // 
            this.panel_CirclesCheckModeDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_CirclesCheckModeDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_CirclesCheckModeDescription.Controls.Add(this.label_CirclesCheckModeDescription);
            this.panel_CirclesCheckModeDescription.Location = new System.Drawing.Point(6, 53);
            this.panel_CirclesCheckModeDescription.Name = "panel_CirclesCheckModeDescription";
            this.panel_CirclesCheckModeDescription.Size = new System.Drawing.Size(502, 162);
            this.panel_CirclesCheckModeDescription.TabIndex = 5;
            // 
            // label_CirclesCheckModeDescription
            // 
            this.label_CirclesCheckModeDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CirclesCheckModeDescription.Location = new System.Drawing.Point(0, 0);
            this.label_CirclesCheckModeDescription.Name = "label_CirclesCheckModeDescription";
            this.label_CirclesCheckModeDescription.Size = new System.Drawing.Size(498, 158);
            this.label_CirclesCheckModeDescription.TabIndex = 5;
            this.label_CirclesCheckModeDescription.Text = "N/A";
            // 
            // QuestionnaireOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 266);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.groupBox_Main);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 500);
            this.MinimumSize = new System.Drawing.Size(543, 304);
            this.Name = "QuestionnaireOptionsForm";
            this.Text = "Questionnaire Loading Options";
            this.Load += new System.EventHandler(this.QuestionnaireOptionsForm_Load);
            this.groupBox_Main.ResumeLayout(false);
            this.groupBox_Main.PerformLayout();
            this.panel_CirclesCheckModeDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikGroupBox groupBox_Main;
        private Base_Lib.UserControls.NorvovikButton button_Ok;
        private Base_Lib.UserControls.NorvovikButton button_Exit;
        private Base_Lib.UserControls.NorvovikLabel_M label_QuestCirclesCheckMode;
        private Base_Lib.UserControls.EnumComboBox comboBox_QuestCirclesCheckMode;
        private System.Windows.Forms.Panel panel_CirclesCheckModeDescription;
        private Base_Lib.UserControls.NorvovikLabel_M label_CirclesCheckModeDescription;
    }
}
