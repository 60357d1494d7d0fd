namespace CYLADOR.Participant.Forms
{
    partial class CreateModifyParticipantForm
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
            this.groupBox_ParticipantInfo = new Base_Lib.UserControls.NorvovikGroupBox();
            this.numericTextBox_YearOfBirth = new Base_Lib.UserControls.NorvovikMaskedNumericTextBox();
            this.comboBox_Race = new Base_Lib.UserControls.NorvovikComboBox();
            this.label_Race = new Base_Lib.UserControls.NorvovikLabel_M();
            this.comboBox_Sex = new Base_Lib.UserControls.NorvovikComboBox();
            this.label_Sex = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_YearOfBirth = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBox_LastName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.label_LastName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBox_MiddleName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.label_MiddleName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBox_FirstName = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.label_FirstName = new Base_Lib.UserControls.NorvovikLabel_M();
            this.textBox_Id = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
            this.label_Id = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_Save = new Base_Lib.UserControls.NorvovikButton();
            this.button_Close = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_ParticipantInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_ParticipantInfo
            // 
            this.groupBox_ParticipantInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ParticipantInfo.Controls.Add(this.numericTextBox_YearOfBirth);
            this.groupBox_ParticipantInfo.Controls.Add(this.comboBox_Race);
            this.groupBox_ParticipantInfo.Controls.Add(this.label_Race);
            this.groupBox_ParticipantInfo.Controls.Add(this.comboBox_Sex);
            this.groupBox_ParticipantInfo.Controls.Add(this.label_Sex);
            this.groupBox_ParticipantInfo.Controls.Add(this.label_YearOfBirth);
            this.groupBox_ParticipantInfo.Controls.Add(this.textBox_LastName);
            this.groupBox_ParticipantInfo.Controls.Add(this.label_LastName);
            this.groupBox_ParticipantInfo.Controls.Add(this.textBox_MiddleName);
            this.groupBox_ParticipantInfo.Controls.Add(this.label_MiddleName);
            this.groupBox_ParticipantInfo.Controls.Add(this.textBox_FirstName);
            this.groupBox_ParticipantInfo.Controls.Add(this.label_FirstName);
            this.groupBox_ParticipantInfo.Controls.Add(this.textBox_Id);
            this.groupBox_ParticipantInfo.Controls.Add(this.label_Id);
            this.groupBox_ParticipantInfo.Location = new System.Drawing.Point(8, 3);
            this.groupBox_ParticipantInfo.Name = "groupBox_ParticipantInfo";
            this.groupBox_ParticipantInfo.Size = new System.Drawing.Size(326, 238);
            this.groupBox_ParticipantInfo.TabIndex = 0;
            this.groupBox_ParticipantInfo.TabStop = false;
            this.groupBox_ParticipantInfo.Text = "Participant Information";
            // 
            // numericTextBox_YearOfBirth
            // 
            this.numericTextBox_YearOfBirth.AllowsEmptyValues = true;
            this.numericTextBox_YearOfBirth.DisplayErrorMessageIfNonNumericValue = true;
            this.numericTextBox_YearOfBirth.DisplayErrorMessageIfOutMinMaxRange = true;
            this.numericTextBox_YearOfBirth.Location = new System.Drawing.Point(121, 205);
            this.numericTextBox_YearOfBirth.MaxValue = 2200F;
            this.numericTextBox_YearOfBirth.MinValue = 1900F;
            this.numericTextBox_YearOfBirth.Name = "numericTextBox_YearOfBirth";
            this.numericTextBox_YearOfBirth.NumericValuesType = Base_Lib.UserControls.NorvovikMaskedNumericTextBox.NumericValueType.Long;
            this.numericTextBox_YearOfBirth.Size = new System.Drawing.Size(196, 24);
            this.numericTextBox_YearOfBirth.TabIndex = 15;
            // 
            // comboBox_Race
            // 
            this.comboBox_Race.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Race.FormattingEnabled = true;
            this.comboBox_Race.Location = new System.Drawing.Point(121, 172);
            this.comboBox_Race.Name = "comboBox_Race";
            this.comboBox_Race.Size = new System.Drawing.Size(196, 25);
            this.comboBox_Race.TabIndex = 13;
            // 
            // label_Race
            // 
            this.label_Race.AutoSize = true;
            this.label_Race.Location = new System.Drawing.Point(10, 175);
            this.label_Race.Name = "label_Race";
            this.label_Race.Size = new System.Drawing.Size(53, 17);
            this.label_Race.TabIndex = 12;
            this.label_Race.Text = "*Race:";
            // 
            // comboBox_Sex
            // 
            this.comboBox_Sex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Sex.FormattingEnabled = true;
            this.comboBox_Sex.Location = new System.Drawing.Point(121, 142);
            this.comboBox_Sex.Name = "comboBox_Sex";
            this.comboBox_Sex.Size = new System.Drawing.Size(196, 25);
            this.comboBox_Sex.TabIndex = 11;
            // 
            // label_Sex
            // 
            this.label_Sex.AutoSize = true;
            this.label_Sex.Location = new System.Drawing.Point(10, 145);
            this.label_Sex.Name = "label_Sex";
            this.label_Sex.Size = new System.Drawing.Size(43, 17);
            this.label_Sex.TabIndex = 10;
            this.label_Sex.Text = "*Sex:";
            // 
            // label_YearOfBirth
            // 
            this.label_YearOfBirth.AutoSize = true;
            this.label_YearOfBirth.Location = new System.Drawing.Point(9, 205);
            this.label_YearOfBirth.Name = "label_YearOfBirth";
            this.label_YearOfBirth.Size = new System.Drawing.Size(97, 17);
            this.label_YearOfBirth.TabIndex = 8;
            this.label_YearOfBirth.Text = "*Year of Birth:";
            // 
            // textBox_LastName
            // 
            this.textBox_LastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_LastName.Location = new System.Drawing.Point(121, 112);
            this.textBox_LastName.Name = "textBox_LastName";
            this.textBox_LastName.Size = new System.Drawing.Size(196, 24);
            this.textBox_LastName.TabIndex = 7;
            // 
            // label_LastName
            // 
            this.label_LastName.AutoSize = true;
            this.label_LastName.Location = new System.Drawing.Point(9, 115);
            this.label_LastName.Name = "label_LastName";
            this.label_LastName.Size = new System.Drawing.Size(89, 17);
            this.label_LastName.TabIndex = 6;
            this.label_LastName.Text = "*Last Name:";
            // 
            // textBox_MiddleName
            // 
            this.textBox_MiddleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MiddleName.Location = new System.Drawing.Point(121, 82);
            this.textBox_MiddleName.Name = "textBox_MiddleName";
            this.textBox_MiddleName.Size = new System.Drawing.Size(196, 24);
            this.textBox_MiddleName.TabIndex = 5;
            // 
            // label_MiddleName
            // 
            this.label_MiddleName.AutoSize = true;
            this.label_MiddleName.Location = new System.Drawing.Point(9, 85);
            this.label_MiddleName.Name = "label_MiddleName";
            this.label_MiddleName.Size = new System.Drawing.Size(100, 17);
            this.label_MiddleName.TabIndex = 4;
            this.label_MiddleName.Text = " Middle Name:";
            // 
            // textBox_FirstName
            // 
            this.textBox_FirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FirstName.Location = new System.Drawing.Point(121, 52);
            this.textBox_FirstName.Name = "textBox_FirstName";
            this.textBox_FirstName.Size = new System.Drawing.Size(196, 24);
            this.textBox_FirstName.TabIndex = 3;
            // 
            // label_FirstName
            // 
            this.label_FirstName.AutoSize = true;
            this.label_FirstName.Location = new System.Drawing.Point(9, 55);
            this.label_FirstName.Name = "label_FirstName";
            this.label_FirstName.Size = new System.Drawing.Size(90, 17);
            this.label_FirstName.TabIndex = 2;
            this.label_FirstName.Text = "*First Name:";
            // 
            // textBox_Id
            // 
            this.textBox_Id.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Id.Location = new System.Drawing.Point(121, 22);
            this.textBox_Id.Name = "textBox_Id";
            this.textBox_Id.Size = new System.Drawing.Size(196, 24);
            this.textBox_Id.TabIndex = 1;
            // 
            // label_Id
            // 
            this.label_Id.AutoSize = true;
            this.label_Id.Location = new System.Drawing.Point(9, 25);
            this.label_Id.Name = "label_Id";
            this.label_Id.Size = new System.Drawing.Size(32, 17);
            this.label_Id.TabIndex = 0;
            this.label_Id.Text = "*ID:";
            // 
            // button_Save
            // 
            this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Save.Image = global::CYLADOR.Properties.Resources.save_16x16;
            this.button_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Save.Location = new System.Drawing.Point(128, 247);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(100, 30);
            this.button_Save.TabIndex = 1;
            this.button_Save.Text = "Save";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.Image = global::CYLADOR.Properties.Resources.process_stop;
            this.button_Close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Close.Location = new System.Drawing.Point(232, 247);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(100, 30);
            this.button_Close.TabIndex = 2;
            this.button_Close.Text = "Exit";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // CreateModifyParticipantForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 280);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.groupBox_ParticipantInfo);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(357, 318);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(357, 318);
            this.Name = "CreateModifyParticipantForm";
            this.Text = "Participant Details";
            this.groupBox_ParticipantInfo.ResumeLayout(false);
            this.groupBox_ParticipantInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikGroupBox groupBox_ParticipantInfo;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_Id;
        private Base_Lib.UserControls.NorvovikLabel_M label_Id;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_MiddleName;
        private Base_Lib.UserControls.NorvovikLabel_M label_MiddleName;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_FirstName;
        private Base_Lib.UserControls.NorvovikLabel_M label_FirstName;
        private Base_Lib.UserControls.NorvovikLabel_M label_YearOfBirth;
        private Base_Lib.UserControls.NorvovikSingleLineTextBox textBox_LastName;
        private Base_Lib.UserControls.NorvovikLabel_M label_LastName;
        private Base_Lib.UserControls.NorvovikButton button_Save;
        private Base_Lib.UserControls.NorvovikButton button_Close;
        private Base_Lib.UserControls.NorvovikLabel_M label_Sex;
        private Base_Lib.UserControls.NorvovikComboBox comboBox_Race;
        private Base_Lib.UserControls.NorvovikLabel_M label_Race;
        private Base_Lib.UserControls.NorvovikComboBox comboBox_Sex;
        private Base_Lib.UserControls.NorvovikMaskedNumericTextBox numericTextBox_YearOfBirth;
    }

}
