namespace CYLADOR.HelperForms
{
    partial class CreateEmptyExcelFile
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
            this.button_Ok = new Base_Lib.UserControls.NorvovikButton();
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.groupBoxMain = new Base_Lib.UserControls.NorvovikGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectLocation = new Base_Lib.UserControls.NorvovikButton();
            this.spirolaLabel_M2 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.spirolaLabel_M1 = new Base_Lib.UserControls.NorvovikLabel_M();
            this.txtDatabaseName = new Base_Lib.UserControls.NorvovikTextBoxes();
            this.txtDatabaseLocation = new Base_Lib.UserControls.NorvovikTextBoxes();
            this.groupBoxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Ok.Location = new System.Drawing.Point(456, 206);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(105, 30);
            this.button_Ok.TabIndex = 24;
            this.button_Ok.Text = "OK";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(565, 206);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(105, 30);
            this.button_Exit.TabIndex = 25;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMain.Controls.Add(this.label2);
            this.groupBoxMain.Controls.Add(this.label1);
            this.groupBoxMain.Controls.Add(this.btnSelectLocation);
            this.groupBoxMain.Controls.Add(this.spirolaLabel_M2);
            this.groupBoxMain.Controls.Add(this.spirolaLabel_M1);
            this.groupBoxMain.Controls.Add(this.txtDatabaseName);
            this.groupBoxMain.Controls.Add(this.txtDatabaseLocation);
            this.groupBoxMain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxMain.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new System.Drawing.Size(658, 188);
            this.groupBoxMain.TabIndex = 23;
            this.groupBoxMain.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Silver;
            this.label2.Location = new System.Drawing.Point(18, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(392, 16);
            this.label2.TabIndex = 22;
            this.label2.Text = "ex. C:\\Documents and Settings\\MyDocuments\\SPIROLA\\Data";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Silver;
            this.label1.Location = new System.Drawing.Point(18, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(284, 16);
            this.label1.TabIndex = 22;
            this.label1.Text = "ex. spiroladb or company-name-participants";
            // 
            // btnSelectLocation
            // 
            this.btnSelectLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectLocation.Location = new System.Drawing.Point(588, 132);
            this.btnSelectLocation.Name = "btnSelectLocation";
            this.btnSelectLocation.Size = new System.Drawing.Size(37, 27);
            this.btnSelectLocation.TabIndex = 21;
            this.btnSelectLocation.Text = "...";
            this.btnSelectLocation.Click += new System.EventHandler(this.btnSelectLocation_Click);
            // 
            // spirolaLabel_M2
            // 
            this.spirolaLabel_M2.AutoSize = true;
            this.spirolaLabel_M2.Location = new System.Drawing.Point(15, 26);
            this.spirolaLabel_M2.Name = "spirolaLabel_M2";
            this.spirolaLabel_M2.Size = new System.Drawing.Size(132, 17);
            this.spirolaLabel_M2.TabIndex = 1;
            this.spirolaLabel_M2.Text = "Name for excel file:";
            // 
            // spirolaLabel_M1
            // 
            this.spirolaLabel_M1.AutoSize = true;
            this.spirolaLabel_M1.Location = new System.Drawing.Point(14, 110);
            this.spirolaLabel_M1.Name = "spirolaLabel_M1";
            this.spirolaLabel_M1.Size = new System.Drawing.Size(148, 17);
            this.spirolaLabel_M1.TabIndex = 1;
            this.spirolaLabel_M1.Text = "Location for excel file:";
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDatabaseName.Location = new System.Drawing.Point(18, 52);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(564, 24);
            this.txtDatabaseName.TabIndex = 0;
            // 
            // txtDatabaseLocation
            // 
            this.txtDatabaseLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDatabaseLocation.Location = new System.Drawing.Point(17, 135);
            this.txtDatabaseLocation.Name = "txtDatabaseLocation";
            this.txtDatabaseLocation.Size = new System.Drawing.Size(565, 24);
            this.txtDatabaseLocation.TabIndex = 0;
            // 
            // CreateEmptyExcelFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(687, 260);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.groupBoxMain);
            this.Name = "CreateEmptyExcelFile";
            this.Text = "Create Empty Excel File";
            this.Load += new System.EventHandler(this.CreateEmptyExcelFile_Load);
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Base_Lib.UserControls.NorvovikButton button_Ok;
        private Base_Lib.UserControls.NorvovikButton button_Exit;
        private Base_Lib.UserControls.NorvovikGroupBox groupBoxMain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Base_Lib.UserControls.NorvovikButton btnSelectLocation;
        private Base_Lib.UserControls.NorvovikLabel_M spirolaLabel_M2;
        private Base_Lib.UserControls.NorvovikLabel_M spirolaLabel_M1;
        private Base_Lib.UserControls.NorvovikTextBoxes txtDatabaseName;
        private Base_Lib.UserControls.NorvovikTextBoxes txtDatabaseLocation;

    }
}
