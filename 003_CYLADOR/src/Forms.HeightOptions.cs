/*
 * Shows a small tool-window dialog where the user chooses whether the current settings use the
 * mean height or the most recent height. The constructor loads the stored height type into the two
 * radio buttons. Ok writes the choice back to the settings, refreshes the spirola form and closes
 * the dialog. Exit closes without saving anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYLADOR
{
	public class HeightOptions : Base_Lib.UserControls.FormBase
	{
		private System.ComponentModel.IContainer components;
		private Base_Lib.UserControls.NorvovikButton buttonResetToDefaults;
		private Base_Lib.UserControls.NorvovikButton buttonApply;
		private Base_Lib.UserControls.NorvovikButton buttonExit;
		private Base_Lib.UserControls.NorvovikGroupBox groupBoxMain;
        private Base_Lib.UserControls.NorvovikRadioButton rbtnMeanHeight;
        private Base_Lib.UserControls.NorvovikRadioButton rbtnMostRecentHeight;

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.buttonResetToDefaults = new Base_Lib.UserControls.NorvovikButton();
			this.buttonApply = new Base_Lib.UserControls.NorvovikButton();
			this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
			this.groupBoxMain = new Base_Lib.UserControls.NorvovikGroupBox();
			this.rbtnMeanHeight = new Base_Lib.UserControls.NorvovikRadioButton();
			this.rbtnMostRecentHeight = new Base_Lib.UserControls.NorvovikRadioButton();
			this.groupBoxMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonResetToDefaults
			// 
			this.buttonResetToDefaults.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonResetToDefaults.Location = new System.Drawing.Point( 72, 139 );
			this.buttonResetToDefaults.Name = "buttonResetToDefaults";
			this.buttonResetToDefaults.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.buttonResetToDefaults.Size = new System.Drawing.Size( 148, 30 );
			this.buttonResetToDefaults.TabIndex = 35;
			this.buttonResetToDefaults.Text = "Reset to Defaults";
			this.buttonResetToDefaults.Click += new System.EventHandler( this.buttonResetToDefaults_Click );
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonApply.Location = new System.Drawing.Point( 226, 139 );
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.buttonApply.Size = new System.Drawing.Size( 109, 30 );
			this.buttonApply.TabIndex = 34;
			this.buttonApply.Text = "Ok";
			this.buttonApply.Click += new System.EventHandler( this.buttonApply_Click );
			// 
			// buttonExit
			// 
			this.buttonExit.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonExit.Location = new System.Drawing.Point( 341, 139 );
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size( 109, 30 );
			this.buttonExit.TabIndex = 33;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler( this.buttonExit_Click );
			// 
			// groupBoxMain
			// 
            this.groupBoxMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMain.Controls.Add(this.rbtnMostRecentHeight);
            this.groupBoxMain.Controls.Add(this.rbtnMeanHeight);
			this.groupBoxMain.Location = new System.Drawing.Point( 12, 12 );
			this.groupBoxMain.Name = "groupBoxMain";
			this.groupBoxMain.Size = new System.Drawing.Size( 438, 122 );
			this.groupBoxMain.TabIndex = 32;
			this.groupBoxMain.TabStop = false;
			// 
			// rbtnMeanHeight
			// 
			this.rbtnMeanHeight.AutoSize = true;
            this.rbtnMeanHeight.Location = new System.Drawing.Point(18, 25);
			this.rbtnMeanHeight.Name = "rbtnMeanHeight";
			this.rbtnMeanHeight.Size = new System.Drawing.Size( 106, 21 );
			this.rbtnMeanHeight.TabIndex = 6;
			this.rbtnMeanHeight.TabStop = true;
			this.rbtnMeanHeight.Text = "Mean Height";
			this.rbtnMeanHeight.UseVisualStyleBackColor = true;
			// 
			// rbtnMostRecentHeight
			// 
			this.rbtnMostRecentHeight.AutoSize = true;
			this.rbtnMostRecentHeight.Location = new System.Drawing.Point(18, 63);
			this.rbtnMostRecentHeight.Name = "rbtnMostRecentHeight";
			this.rbtnMostRecentHeight.Size = new System.Drawing.Size(153, 21);
			this.rbtnMostRecentHeight.TabIndex = 6;
			this.rbtnMostRecentHeight.TabStop = true;
			this.rbtnMostRecentHeight.Text = "Most Recent Height";
			this.rbtnMostRecentHeight.UseVisualStyleBackColor = true;
			// 
            // HeightOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 462, 181 );
			this.Controls.Add( this.buttonResetToDefaults );
			this.Controls.Add( this.buttonApply );
			this.Controls.Add( this.buttonExit );
			this.Controls.Add( this.groupBoxMain );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "HeightOptions";
			this.ShowInTaskbar = false;
			this.Text = "Height in use";
			this.Load += new System.EventHandler( this.HeightOptions_Load );
			this.groupBoxMain.ResumeLayout( false );
			this.groupBoxMain.PerformLayout();
			this.ResumeLayout( false );

		}

		public HeightOptions()
		{
			this.InitializeComponent();

            // Any stored value other than MEAN_HEIGHT selects the most-recent option, so one of
            // the two buttons is checked when the dialog opens.
            if (CYLADOR.SpirolaSettings.Settings.CurrSettings.HeightTypeInUse == Base_Lib.Settings.Settings.HeightType.MEAN_HEIGHT)
            {
                rbtnMeanHeight.Checked = true;
            }
            else
            {
                rbtnMostRecentHeight.Checked = true;
            }
		}

		private void HeightOptions_Load( object sender, EventArgs e )
		{
            
        }

		/// <summary>
		/// This only changes the selection; nothing is saved until Ok is clicked.
		/// </summary>
		private void buttonResetToDefaults_Click( object sender, EventArgs e )
		{
			rbtnMeanHeight.Checked = true;
		}

		private void buttonApply_Click( object sender, EventArgs e )
		{
            // The two radio buttons share one group box and so exclude each other; if the mean
            // option is not checked, most recent is saved.
            if (rbtnMeanHeight.Checked)
            {
                CYLADOR.SpirolaSettings.Settings.CurrSettings.HeightTypeInUse = Base_Lib.Settings.Settings.HeightType.MEAN_HEIGHT;
            }
            else
            {
                CYLADOR.SpirolaSettings.Settings.CurrSettings.HeightTypeInUse = Base_Lib.Settings.Settings.HeightType.MOST_RECENT_HEIGHT;
            }
            
            SpirolaForm.GetInstance();
            // The refresh comes after the settings write so the spirola form redraws using the
            // newly chosen height type.
            SpirolaForm.GetInstance().RefreshSpirola(true);
			this.Close();
		}

		private void buttonExit_Click( object sender, EventArgs e )
		{            
			this.Close();
		}
    }
}
