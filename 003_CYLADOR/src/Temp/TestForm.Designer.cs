namespace CYLADOR.Temp
{
    partial class TestForm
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
            this.numericTextbox1 = new CYLADOR.UserControls.SpirolaNumericTextbox();
            this.numericTextbox2 = new CYLADOR.UserControls.SpirolaNumericTextbox();
            this.SuspendLayout();
            // 
            // numericTextbox1
            // 
            this.numericTextbox1.Location = new System.Drawing.Point(60, 75);
            this.numericTextbox1.Name = "numericTextbox1";
            this.numericTextbox1.NumericValue = null;
            this.numericTextbox1.Size = new System.Drawing.Size(100, 23);
            this.numericTextbox1.TabIndex = 0;
            // 
            // numericTextbox2
            // 
            this.numericTextbox2.Location = new System.Drawing.Point(60, 136);
            this.numericTextbox2.Name = "numericTextbox2";
            this.numericTextbox2.NumericValue = null;
            this.numericTextbox2.Size = new System.Drawing.Size(100, 23);
            this.numericTextbox2.TabIndex = 1;
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.numericTextbox2);
            this.Controls.Add(this.numericTextbox1);
            this.Name = "TestForm";
            this.Text = "TestForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CYLADOR.UserControls.SpirolaNumericTextbox numericTextbox1;
        private CYLADOR.UserControls.SpirolaNumericTextbox numericTextbox2;
    }
}
