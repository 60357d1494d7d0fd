using System.Drawing;
using System.Windows.Forms;

namespace CYLADOR.Intervention.Forms.Questionnaires.UserControls {

    partial class YesNoUnknownRadioButtons {

        private System.ComponentModel.IContainer components = null;

        private Panel panel_Main;
        private RadioButton radioButton_Unknown;
        private RadioButton radioButton_Yes;
        private RadioButton radioButton_No;


        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        private void InitializeComponent()
        {
            this.panel_Main = new Panel();
            this.radioButton_Unknown = new RadioButton();
            this.radioButton_Yes = new RadioButton();
            this.radioButton_No = new RadioButton();
            this.panel_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.AutoSize = true;
            this.panel_Main.Controls.Add( this.radioButton_Unknown );
            this.panel_Main.Controls.Add( this.radioButton_Yes );
            this.panel_Main.Controls.Add( this.radioButton_No );
            this.panel_Main.Dock = DockStyle.Fill;
            this.panel_Main.Location = new Point( 0, 0 );
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new Size( 153, 29 );
            this.panel_Main.TabIndex = 0;
            // 
            // radioButton_Unknown
            // 
            this.radioButton_Unknown.AutoSize = true;
            this.radioButton_Unknown.Checked = true;
            this.radioButton_Unknown.Location = new Point( 105, 6 );
            this.radioButton_Unknown.Margin = new Padding( 0 );
            this.radioButton_Unknown.Name = "radioButton_Unknown";
            this.radioButton_Unknown.Size = new Size( 48, 17 );
            this.radioButton_Unknown.TabIndex = 6;
            this.radioButton_Unknown.TabStop = true;
            this.radioButton_Unknown.Text = "UKN";
            this.radioButton_Unknown.UseVisualStyleBackColor = true;
            this.radioButton_Unknown.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // radioButton_Yes
            // 
            this.radioButton_Yes.AutoSize = true;
            this.radioButton_Yes.Location = new Point( 5, 6 );
            this.radioButton_Yes.Margin = new Padding( 0 );
            this.radioButton_Yes.Name = "radioButton_Yes";
            this.radioButton_Yes.Size = new Size( 43, 17 );
            this.radioButton_Yes.TabIndex = 4;
            this.radioButton_Yes.Text = "Yes";
            this.radioButton_Yes.UseVisualStyleBackColor = true;
            this.radioButton_Yes.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // radioButton_No
            // 
            this.radioButton_No.AutoSize = true;
            this.radioButton_No.Location = new Point( 55, 6 );
            this.radioButton_No.Margin = new Padding( 0 );
            this.radioButton_No.Name = "radioButton_No";
            this.radioButton_No.Size = new Size( 39, 17 );
            this.radioButton_No.TabIndex = 5;
            this.radioButton_No.Text = "No";
            this.radioButton_No.UseVisualStyleBackColor = true;
            this.radioButton_No.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // YesNoUnknownRadioButtons
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add( this.panel_Main );
            this.ImeMode = ImeMode.NoControl;
            this.Name = "YesNoUnknownRadioButtons";
            this.Size = new Size( 153, 29 );
            this.panel_Main.ResumeLayout( false );
            this.panel_Main.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

    }
}
