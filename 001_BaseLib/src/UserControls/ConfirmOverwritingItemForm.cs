/*
 * Asks whether an existing item should be overwritten, offering Yes, No, Yes to All, No to All and
 * Cancel. The static ShowConfirmOverwritingItemSialog builds the dialog, blocks in ShowDialog, and
 * returns the enum value that a button click stored. The constructor puts the caller's texts into
 * the labels and then lays them out again, so long texts wrap and the form height follows. A close
 * request is refused until a button has set the result.
 */
#define TRACE

#region using statements

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Base_Lib.UserControls
{
	/// <summary>
	/// Summary description for ConfirmOverwritingItemForm.
	/// </summary>
	/// 
	public class ConfirmOverwritingItemForm : FormBase
	{
		#region Nested definitions
		/// <summary>
		/// Value handed back to the caller; Undefined is the starting value and is what OnClosing
		/// checks before allowing a close.
		/// </summary>
		public enum YesNoDialogResult
		{
			Undefined = 0,	// this is reserved for cases when form is closed (e.g. when closing the program) so this variable is not accessed - use the default case
			Cancel = 1,
			Yes = 2, 
			No = 3, 
			YesToAll = 4,
			NoToAll = 5
		}
		#endregion Nested definitions

		#region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

		private NorvovikLabelValue_M label_ItemExistsMessage;
		private NorvovikLabelValue_M label_OverwriteItemConfirmMessage;
		private NorvovikButton button_Yes;
		private NorvovikButton button_No;
		private NorvovikButton button_YesToAll;
		private NorvovikButton button_NoToAll;
		private System.Windows.Forms.PictureBox pictureBox_Warning;
		private NorvovikButton button_Cancel;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label_ItemExistsMessage = new Base_Lib.UserControls.NorvovikLabelValue_M();
			this.label_OverwriteItemConfirmMessage = new Base_Lib.UserControls.NorvovikLabelValue_M();
			this.button_Yes = new Base_Lib.UserControls.NorvovikButton();
			this.button_No = new Base_Lib.UserControls.NorvovikButton();
			this.button_YesToAll = new Base_Lib.UserControls.NorvovikButton();
			this.button_NoToAll = new Base_Lib.UserControls.NorvovikButton();
			this.pictureBox_Warning = new System.Windows.Forms.PictureBox();
			this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Warning)).BeginInit();
			this.SuspendLayout();
			// 
			// label_ItemExistsMessage
			// 
			this.label_ItemExistsMessage.AutoSize = true;
			this.label_ItemExistsMessage.Location = new System.Drawing.Point(68, 9);
			this.label_ItemExistsMessage.Name = "label_ItemExistsMessage";
			this.label_ItemExistsMessage.Size = new System.Drawing.Size(143, 17);
			this.label_ItemExistsMessage.TabIndex = 12;
			this.label_ItemExistsMessage.Text = "Item exists message";
			// 
			// label_OverwriteItemConfirmMessage
			// 
			this.label_OverwriteItemConfirmMessage.AutoSize = true;
			this.label_OverwriteItemConfirmMessage.Location = new System.Drawing.Point(68, 36);
			this.label_OverwriteItemConfirmMessage.Name = "label_OverwriteItemConfirmMessage";
			this.label_OverwriteItemConfirmMessage.Size = new System.Drawing.Size(252, 17);
			this.label_OverwriteItemConfirmMessage.TabIndex = 13;
			this.label_OverwriteItemConfirmMessage.Text = "Overwrite item confirmation message";
			// 
			// button_Yes
			// 
			this.button_Yes.Location = new System.Drawing.Point(70, 68);
			this.button_Yes.Name = "button_Yes";
			this.button_Yes.Size = new System.Drawing.Size(88, 25);
			this.button_Yes.TabIndex = 14;
			this.button_Yes.Text = "Yes";
			this.button_Yes.Click += new System.EventHandler(this.button_Button_Click);
			// 
			// button_No
			// 
			this.button_No.Location = new System.Drawing.Point(162, 68);
			this.button_No.Name = "button_No";
			this.button_No.Size = new System.Drawing.Size(88, 25);
			this.button_No.TabIndex = 15;
			this.button_No.Text = "No";
			this.button_No.Click += new System.EventHandler(this.button_Button_Click);
			// 
			// button_YesToAll
			// 
			this.button_YesToAll.Location = new System.Drawing.Point(254, 68);
			this.button_YesToAll.Name = "button_YesToAll";
			this.button_YesToAll.Size = new System.Drawing.Size(118, 25);
			this.button_YesToAll.TabIndex = 16;
			this.button_YesToAll.Text = "Yes to All";
			this.button_YesToAll.Click += new System.EventHandler(this.button_Button_Click);
			// 
			// button_NoToAll
			// 
			this.button_NoToAll.Location = new System.Drawing.Point(376, 68);
			this.button_NoToAll.Name = "button_NoToAll";
			this.button_NoToAll.Size = new System.Drawing.Size(118, 25);
			this.button_NoToAll.TabIndex = 17;
			this.button_NoToAll.Text = "No to All";
			this.button_NoToAll.Click += new System.EventHandler(this.button_Button_Click);
			// 
			// pictureBox_Warning
			// 
			this.pictureBox_Warning.Location = new System.Drawing.Point(12, 12);
			this.pictureBox_Warning.Name = "pictureBox_Warning";
			this.pictureBox_Warning.Size = new System.Drawing.Size(50, 50);
			this.pictureBox_Warning.TabIndex = 18;
			this.pictureBox_Warning.TabStop = false;
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(498, 68);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(106, 25);
			this.button_Cancel.TabIndex = 19;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.Click += new System.EventHandler(this.button_Button_Click);
			// 
			// ConfirmOverwritingItemForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(617, 98);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.pictureBox_Warning);
			this.Controls.Add(this.button_NoToAll);
			this.Controls.Add(this.button_YesToAll);
			this.Controls.Add(this.button_No);
			this.Controls.Add(this.button_Yes);
			this.Controls.Add(this.label_OverwriteItemConfirmMessage);
			this.Controls.Add(this.label_ItemExistsMessage);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfirmOverwritingItemForm";
			this.Text = "Confirm Replace";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Warning)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion

		#region Data members
		/// <summary>
		/// Stays Undefined until button_Button_Click sets it.
		/// </summary>
		protected YesNoDialogResult _yesNoResult = YesNoDialogResult.Undefined;

		/// <summary>
		/// The result of the dialog form: Yes or No or ..
		/// </summary>
		protected YesNoDialogResult YesNoResult
		{
			get { return _yesNoResult; }
		}

		#endregion Data members

		#region Constructors, Initializations, Destructors

		#region Replace delegate and form methods
		/// <summary>
		/// A constructo, displays the message and lets choose Yes or No answer.
		/// </summary>
		/// <param name="itemExistsText">Message telling that the item exists</param>
		/// <param name="overwriteItemConfirmMessage">Message asking to confirm overwriting</param>
		/// <param name="title">Dialog title</param>
        protected ConfirmOverwritingItemForm(string itemExistsText, string overwriteItemConfirmMessage, string title): base()
		{
			InitializeComponent();
			this.Text = title;

			this.label_ItemExistsMessage.Text = itemExistsText;
			this.label_OverwriteItemConfirmMessage.Text = overwriteItemConfirmMessage;

			InitControlsAtRuntime();
		}

        /// <summary>
        /// Keeps the vertical gaps found in the designer layout. With the designer values, the gaps
        /// are 36 - 26 = 10 between the labels, 68 - 53 = 15 above the buttons and 98 - 93 = 5
        /// below them. Labels are capped at 617 - 68 - 10 = 539 px wide, so longer text wraps and
        /// the controls below move down by the extra height.
        /// </summary>
        protected void InitControlsAtRuntime()
		{
			///////////////////
			// remove the size limits before the controls are re-aligned
			this.MinimumSize = new Size(0, 0);
			// The limits are cleared first so the ClientSize change below is not clamped by
			// earlier limits.
			this.MaximumSize = new Size(0, 0);

			///////////////////
			// layout the controls
			
			// controls - vertical space between controls
			int interval_ItemExistsMessage_OverwriteItemConfirmMessage = label_OverwriteItemConfirmMessage.Top - label_ItemExistsMessage.Bottom;
			int interval_OverwriteItemConfirmMessage_ButtonRow = button_Yes.Top - label_OverwriteItemConfirmMessage.Bottom;
			int interval_ButtonRow_Form = this.ClientRectangle.Bottom - button_Yes.Bottom;

			////////////
			// shrink controls - calculate maximum width of text labels 
			label_ItemExistsMessage.MaximumSize = new Size(this.ClientSize.Width - label_ItemExistsMessage.Left - 10, 0);
			label_OverwriteItemConfirmMessage.MaximumSize = new Size(this.ClientSize.Width - label_OverwriteItemConfirmMessage.Left - 10, 0);

			////////////
			// re-align controls 

			// first control - overwrite confirmation message
			int nextControlTop = label_ItemExistsMessage.Bottom + interval_ItemExistsMessage_OverwriteItemConfirmMessage; 
			label_OverwriteItemConfirmMessage.Top = nextControlTop;
			
			// second control - the button row
			nextControlTop = label_OverwriteItemConfirmMessage.Bottom + interval_OverwriteItemConfirmMessage_ButtonRow; 
			// All five buttons share the row top of button_Yes; their x positions stay as
			// designed.
			button_Yes.Top = nextControlTop;
			button_No.Top = button_Yes.Top;
			button_YesToAll.Top = button_Yes.Top;
			button_NoToAll.Top = button_Yes.Top;
			button_Cancel.Top = button_Yes.Top;

			////////////
			// adjust the form size

			// add the form margins
			nextControlTop = button_Yes.Bottom + interval_ButtonRow_Form;
			this.ClientSize = new Size(this.ClientSize.Width, nextControlTop);

			// store the form size - it should be fixed during execution
			this.MinimumSize = this.Size;
			// Minimum and maximum both equal the final size, so the form cannot be resized.
			this.MaximumSize = this.Size;
		}

		public static YesNoDialogResult ShowConfirmOverwritingItemSialog(
			string itemExistsText,
			string overwriteItemConfirmMessage,
			string title
		)
		{
			ConfirmOverwritingItemForm form = new ConfirmOverwritingItemForm(
                itemExistsText, overwriteItemConfirmMessage, title
			);
			// Blocks until the form closes, which OnClosing allows only once a button has set the
			// result.
			form.ShowDialog();

			return form.YesNoResult;
		}
		#endregion Replace delegate and form methods

		#endregion Constructors, Initializations, Destructors

		#region Event handlers

		protected override bool ShouldHideOpeningForm
		{
			get { return false; }
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Any close with no result yet, for example from the title bar, is cancelled and the
			// dialog stays open.
			if (_yesNoResult == YesNoDialogResult.Undefined)
			{
				// the form is closed - cancel the message and all further harm
				e.Cancel = true;
				return;
			}

			// process this event - close the form
			base.OnClosing(e);
		}

		private void button_Button_Click(object sender, System.EventArgs e)
		{
			// All five buttons share this handler; any sender other than the four named buttons
			// maps to Cancel.
			if (sender == this.button_Yes)
                _yesNoResult = YesNoDialogResult.Yes;
			else if (sender == this.button_No)
                _yesNoResult = YesNoDialogResult.No;
			else if (sender == this.button_YesToAll)
                _yesNoResult = YesNoDialogResult.YesToAll;
			else if (sender == this.button_NoToAll)
                _yesNoResult = YesNoDialogResult.NoToAll;
			else 
				_yesNoResult = YesNoDialogResult.Cancel;

			// Passes OnClosing because the result is no longer Undefined.
			this.Close();
		}
		#endregion Event handlers
	}
}
