namespace CYLADOR.RemovedClasses.QuestFixedSchema.Forms
{
    partial class YesNoUnknownRadioButtons
    {
        #region Component Designer generated code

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.panel_Main = new System.Windows.Forms.Panel();
            this.radioButton_Unknown = new System.Windows.Forms.RadioButton();
            this.radioButton_Yes = new System.Windows.Forms.RadioButton();
            this.radioButton_No = new System.Windows.Forms.RadioButton();
            this.panel_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.AutoSize = true;
            this.panel_Main.Controls.Add(this.radioButton_Unknown);
            this.panel_Main.Controls.Add(this.radioButton_Yes);
            this.panel_Main.Controls.Add(this.radioButton_No);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point( 0, 0 );
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size( 153, 29 );
            this.panel_Main.TabIndex = 0;
            // 
            // radioButton_Unknown
            // 
            this.radioButton_Unknown.AutoSize = true;
            this.radioButton_Unknown.Checked = true;
            this.radioButton_Unknown.Location = new System.Drawing.Point( 105 , 6 );
            this.radioButton_Unknown.Margin = new System.Windows.Forms.Padding( 0 );
            this.radioButton_Unknown.Name = "radioButton_Unknown";
            this.radioButton_Unknown.Size = new System.Drawing.Size( 48 , 17 );
            this.radioButton_Unknown.TabIndex = 6;
            this.radioButton_Unknown.TabStop = true;
            this.radioButton_Unknown.Text = "UKN";
            this.radioButton_Unknown.UseVisualStyleBackColor = true;
            this.radioButton_Unknown.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // radioButton_Yes
            // 
            this.radioButton_Yes.AutoSize = true;
            this.radioButton_Yes.Location = new System.Drawing.Point(  5 , 6 );
            this.radioButton_Yes.Margin = new System.Windows.Forms.Padding( 0 );
            this.radioButton_Yes.Name = "radioButton_Yes";
            this.radioButton_Yes.Size = new System.Drawing.Size( 43 , 17 );
            this.radioButton_Yes.TabIndex = 4;
            this.radioButton_Yes.Text = "Yes";
            this.radioButton_Yes.UseVisualStyleBackColor = true;
            this.radioButton_Yes.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // radioButton_No
            // 
            this.radioButton_No.AutoSize = true;
            this.radioButton_No.Location = new System.Drawing.Point( 55 , 6 );
            this.radioButton_No.Margin = new System.Windows.Forms.Padding( 0 );
            this.radioButton_No.Name = "radioButton_No";
            this.radioButton_No.Size = new System.Drawing.Size( 39 , 17 );
            this.radioButton_No.TabIndex = 5;
            this.radioButton_No.Text = "No";
            this.radioButton_No.UseVisualStyleBackColor = true;
            this.radioButton_No.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // YesNoUnknownRadioButtons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6.0F , 13.0F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add( this.panel_Main );
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Name = "YesNoUnknownRadioButtons";
            this.Size = new System.Drawing.Size( 153, 29 );
            this.panel_Main.ResumeLayout( false );
            this.panel_Main.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.RadioButton radioButton_Unknown;
        private System.Windows.Forms.RadioButton radioButton_Yes;
        private System.Windows.Forms.RadioButton radioButton_No;
        #endregion
    }
}
