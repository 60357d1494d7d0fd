namespace CYLADOR
{
    partial class ReferenceEquationsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceEquationsForm));
            this.tabControlRefEquations = new System.Windows.Forms.TabControl();
            this.tabPageHankinsonRefEquations = new System.Windows.Forms.TabPage();
            this.dataGridViewHankinsonRefEquations = new CYLADOR.UserControls.NorvovikDataGridView();
            this.labelHankinsonRefEquationsDescr = new Base_Lib.UserControls.NorvovikLabel_M();
            this.tabPageCustomRefEquations = new System.Windows.Forms.TabPage();
            this.buttonResetCustomRefEqsToDefaults = new Base_Lib.UserControls.NorvovikButton();
            this.dataGridViewCustomRefEquations = new CYLADOR.ReferenceEq.Forms.DataGridView_ReferenceEquations_Custom();
            this.labelCustomRefEquationsDescr = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelSelectDataFormat = new Base_Lib.UserControls.NorvovikLabel_M();
            this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
            this.buttonOk = new Base_Lib.UserControls.NorvovikButton();
            this.tabControlRefEquations.SuspendLayout();
            this.tabPageHankinsonRefEquations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHankinsonRefEquations)).BeginInit();
            this.tabPageCustomRefEquations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomRefEquations)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlRefEquations
            // 
            this.tabControlRefEquations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlRefEquations.Controls.Add(this.tabPageHankinsonRefEquations);
            this.tabControlRefEquations.Controls.Add(this.tabPageCustomRefEquations);
            this.tabControlRefEquations.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlRefEquations.Location = new System.Drawing.Point(10, 40);
            this.tabControlRefEquations.Name = "tabControlRefEquations";
            this.tabControlRefEquations.SelectedIndex = 0;
            this.tabControlRefEquations.Size = new System.Drawing.Size(870, 430);
            this.tabControlRefEquations.TabIndex = 16;
            this.tabControlRefEquations.SelectedIndexChanged += new System.EventHandler(this.tabControlRefEquations_SelectedIndexChanged);
            // 
            // tabPageHankinsonRefEquations
            // 
            this.tabPageHankinsonRefEquations.Controls.Add(this.dataGridViewHankinsonRefEquations);
            this.tabPageHankinsonRefEquations.Controls.Add(this.labelHankinsonRefEquationsDescr);
            this.tabPageHankinsonRefEquations.Location = new System.Drawing.Point(4, 29);
            this.tabPageHankinsonRefEquations.Name = "tabPageHankinsonRefEquations";
            this.tabPageHankinsonRefEquations.Size = new System.Drawing.Size(862, 397);
            this.tabPageHankinsonRefEquations.TabIndex = 0;
            this.tabPageHankinsonRefEquations.Text = "US Population Reference Equations";
            // 
            // dataGridViewHankinsonRefEquations
            // 
            this.dataGridViewHankinsonRefEquations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewHankinsonRefEquations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHankinsonRefEquations.Location = new System.Drawing.Point(19, 72);
            this.dataGridViewHankinsonRefEquations.Name = "dataGridViewHankinsonRefEquations";
            this.dataGridViewHankinsonRefEquations.Size = new System.Drawing.Size(823, 310);
            this.dataGridViewHankinsonRefEquations.TabIndex = 16;
            this.dataGridViewHankinsonRefEquations.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            // 
            // labelHankinsonRefEquationsDescr
            // 
            this.labelHankinsonRefEquationsDescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHankinsonRefEquationsDescr.Location = new System.Drawing.Point(32, 16);
            this.labelHankinsonRefEquationsDescr.Name = "labelHankinsonRefEquationsDescr";
            this.labelHankinsonRefEquationsDescr.Size = new System.Drawing.Size(675, 41);
            this.labelHankinsonRefEquationsDescr.TabIndex = 13;
            this.labelHankinsonRefEquationsDescr.Text = "Lung function parameter=b0+b1*age+b2*age^2+b3*height^2";
            // 
            // tabPageCustomRefEquations
            // 
            this.tabPageCustomRefEquations.Controls.Add(this.buttonResetCustomRefEqsToDefaults);
            this.tabPageCustomRefEquations.Controls.Add(this.dataGridViewCustomRefEquations);
            this.tabPageCustomRefEquations.Controls.Add(this.labelCustomRefEquationsDescr);
            this.tabPageCustomRefEquations.Location = new System.Drawing.Point(4, 29);
            this.tabPageCustomRefEquations.Name = "tabPageCustomRefEquations";
            this.tabPageCustomRefEquations.Size = new System.Drawing.Size(862, 397);
            this.tabPageCustomRefEquations.TabIndex = 1;
            this.tabPageCustomRefEquations.Text = "Custom Reference  Equations";
            // 
            // buttonResetCustomRefEqsToDefaults
            // 
            this.buttonResetCustomRefEqsToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetCustomRefEqsToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonResetCustomRefEqsToDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonResetCustomRefEqsToDefaults.Location = new System.Drawing.Point(19, 70);
            this.buttonResetCustomRefEqsToDefaults.Name = "buttonResetCustomRefEqsToDefaults";
            this.buttonResetCustomRefEqsToDefaults.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonResetCustomRefEqsToDefaults.Size = new System.Drawing.Size(148, 35);
            this.buttonResetCustomRefEqsToDefaults.TabIndex = 26;
            this.buttonResetCustomRefEqsToDefaults.Text = "Reset to Defaults";
            this.buttonResetCustomRefEqsToDefaults.UseVisualStyleBackColor = false;
            this.buttonResetCustomRefEqsToDefaults.Click += new System.EventHandler(this.buttonResetCustomRefEqsToDefaults_Click);
            // 
            // dataGridViewCustomRefEquations
            // 
            this.dataGridViewCustomRefEquations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewCustomRefEquations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCustomRefEquations.Location = new System.Drawing.Point(19, 111);
            this.dataGridViewCustomRefEquations.Name = "dataGridViewCustomRefEquations";
            this.dataGridViewCustomRefEquations.Size = new System.Drawing.Size(823, 281);
            this.dataGridViewCustomRefEquations.TabIndex = 15;
            this.dataGridViewCustomRefEquations.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dataGridViewCustomRefEquations.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            // 
            // labelCustomRefEquationsDescr
            // 
            this.labelCustomRefEquationsDescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomRefEquationsDescr.Location = new System.Drawing.Point(32, 16);
            this.labelCustomRefEquationsDescr.Name = "labelCustomRefEquationsDescr";
            this.labelCustomRefEquationsDescr.Size = new System.Drawing.Size(813, 45);
            this.labelCustomRefEquationsDescr.TabIndex = 14;
            this.labelCustomRefEquationsDescr.Text = "Parameter = b0 + b1 * age + b2 * age^2 + b3 * age * height + b4 * height + b5 * he" +
    "ight^2 + b6 * height^3";
            // 
            // labelSelectDataFormat
            // 
            this.labelSelectDataFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSelectDataFormat.Location = new System.Drawing.Point(7, 6);
            this.labelSelectDataFormat.Name = "labelSelectDataFormat";
            this.labelSelectDataFormat.Size = new System.Drawing.Size(277, 22);
            this.labelSelectDataFormat.TabIndex = 17;
            this.labelSelectDataFormat.Text = "Select Data Format:";
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.Location = new System.Drawing.Point(707, 477);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(147, 35);
            this.buttonExit.TabIndex = 20;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new System.Drawing.Point(548, 477);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonOk.Size = new System.Drawing.Size(148, 35);
            this.buttonOk.TabIndex = 22;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // ReferenceEquationsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 515);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.tabControlRefEquations);
            this.Controls.Add(this.labelSelectDataFormat);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(900, 549);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "ReferenceEquationsForm";
            this.Text = "Reference Equations";
            this.tabControlRefEquations.ResumeLayout(false);
            this.tabPageHankinsonRefEquations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHankinsonRefEquations)).EndInit();
            this.tabPageCustomRefEquations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomRefEquations)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlRefEquations;
        private System.Windows.Forms.TabPage tabPageHankinsonRefEquations;
        private Base_Lib.UserControls.NorvovikLabel_M labelHankinsonRefEquationsDescr;
        private System.Windows.Forms.TabPage tabPageCustomRefEquations;
        private Base_Lib.UserControls.NorvovikLabel_M labelCustomRefEquationsDescr;
        private Base_Lib.UserControls.NorvovikLabel_M labelSelectDataFormat;
        private ReferenceEq.Forms.DataGridView_ReferenceEquations_Custom dataGridViewCustomRefEquations;
        private Base_Lib.UserControls.NorvovikButton buttonExit;
        private Base_Lib.UserControls.NorvovikButton buttonOk;
        private UserControls.NorvovikDataGridView dataGridViewHankinsonRefEquations;
        private Base_Lib.UserControls.NorvovikButton buttonResetCustomRefEqsToDefaults;
    }
}
