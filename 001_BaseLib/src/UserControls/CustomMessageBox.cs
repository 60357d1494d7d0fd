/*
 * Builds a modal message dialog whose size follows its text, icon and buttons. A static Show
 * overload constructs the form, whose constructor stores the arguments and lays everything out at
 * once in InitControlsAtRuntime; Show then opens it modally and reads the result back after it
 * closes. Standard button sets report a DialogResult, while a list of custom captions yields a
 * CustomDialogResultInfo carrying the clicked button's index and caption. Text within the height
 * limit is painted directly in OnPaint; taller text goes into a scrolling read-only text box
 * instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.Drawing;

namespace Base_Lib.UserControls
{
	public class CustomMessageBox : FormBase
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Icon and text position fields are filled by InitControlsAtRuntime and read by OnPaint on
		/// every repaint.
		/// </summary>
		protected Icon _icon;
		protected int _icon_X;
		protected int _icon_Y;
		protected Font _textFont;
		/// <summary>
		/// Stays null unless the measured text is taller than _textMaxHeight; OnPaint checks it to
		/// decide whether to draw the text itself.
		/// </summary>
		protected NorvovikMultiLineTextBox _textBox;
		protected string _text;
		protected string _caption;
		protected MessageBoxButtons _buttons;
		protected IList<string> _customButtonCaptions;
		protected MessageBoxIcon _iconType;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.SuspendLayout();
			// 
			// CustomMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(148, 36);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(150, 50);
			this.Name = "CustomMessageBox";
			this.Load += new System.EventHandler(this.CustomMessageBox_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Meaningful only in custom-caption mode; until a custom button is clicked it keeps the
		/// default index -1.
		/// </summary>
		public CustomDialogResultInfo CustomDialogResultInfo
		{
			get { return _customDialogResultInfo; }
		}

		protected CustomMessageBox(string text, string caption,
			MessageBoxButtons buttons, IList<string> customButtonCaptions, MessageBoxIcon icon)
			: this(text, caption, buttons, customButtonCaptions, icon, null)
		{
		}

		#region Custom Vars

		/// <summary>
		/// Limits for the text area: text is wrapped at 600 pixels, and anything measuring taller
		/// than 500 pixels switches to a scrolling text box of exactly 600 by 500.
		/// </summary>
		protected int _textMaxWidth = 600;
		protected int _textMaxHeight = 500;

		protected RectangleF _textBounds = new RectangleF();

		/// <summary>
		/// Default returned when the dialog closes without a custom button click, so callers can
		/// test for index -1.
		/// </summary>
		protected CustomDialogResultInfo _customDialogResultInfo = new CustomDialogResultInfo(-1, DialogResult.None.ToString());

		#endregion

		/// <summary>
		/// Layout depends on every stored field, so InitControlsAtRuntime must stay the last step.
		/// </summary>
		protected CustomMessageBox(string text, string caption,
			MessageBoxButtons buttons, IList<string> customButtonCaptions, MessageBoxIcon icon, NorvovikPoint predefinedLocation)
		{
			InitializeComponent();

			this.DialogResult = DialogResult.None;

			_text = text;
			_caption = caption;
			_buttons = buttons;
			_customButtonCaptions = customButtonCaptions;
			_iconType = icon;
			_textFont = Base_Lib.ObjectPools.Fonts.GetFont(10, FontStyle.Regular);
			_predefinedLocation = predefinedLocation;

			InitControlsAtRuntime();
		}

		protected override bool ShouldHideOpeningForm
		{
			get { return false; }
		}

		/// <summary>
		/// The icon and the plain text are drawn by hand rather than hosted in controls; the text
		/// is drawn only when no text box holds it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (_icon != null)
				e.Graphics.DrawIcon(_icon, _icon_X, _icon_Y);

			if (_textBox == null)
				e.Graphics.DrawString(_text, _textFont, Brushes.Black, _textBounds);
		}

		/// <summary>
		/// Sizes and places the icon, the text and the buttons, then grows the form to fit and
		/// locks its size. The layout works top-down: the text area starts at a 10-pixel border,
		/// shifts right past any icon, and the button row is centred below whichever is taller of
		/// icon and text.
		/// </summary>
		protected void InitControlsAtRuntime()
		{
			SuspendLayout();

			Icon icon = null;
			int icon_wh = 0;
			int y_max = 0;
			int border = 10;

			Graphics g = null;
			;

			if (!string.IsNullOrEmpty(_caption))
			{
				Text = _caption;
			}

			// Both the text and any icon start at the 10-pixel border in the top-left corner.
			_textBounds.Location = new PointF(border, border);
			// MessageBoxIcon.None matches no branch, leaving icon null, so no space is reserved
			// for it.
			if (_iconType == MessageBoxIcon.Asterisk)
				icon = SystemIcons.Asterisk;
			else if (_iconType == MessageBoxIcon.Error)
				icon = SystemIcons.Error;
			else if (_iconType == MessageBoxIcon.Exclamation)
				icon = SystemIcons.Exclamation;
			else if (_iconType == MessageBoxIcon.Hand)
				icon = SystemIcons.Hand;
			else if (_iconType == MessageBoxIcon.Information)
				icon = SystemIcons.Information;
			else if (_iconType == MessageBoxIcon.Question)
				icon = SystemIcons.Question;
			else if (_iconType == MessageBoxIcon.Stop)
				icon = SystemIcons.Shield;
			else if (_iconType == MessageBoxIcon.Warning)
				icon = SystemIcons.Warning;

			// With a 32-pixel icon: icon at (10,10), text moved to X = 10 + 32 + 10 = 52, and
			// icon_wh = 10 + 32 + 10 = 52 reserved for the icon band.
			if (icon != null)
			{
				_icon_X = (int) _textBounds.Location.X;
				_icon_Y = (int) (_textBounds.Location.Y + 0.5);

				_textBounds.X = _icon_X + icon.Width + _icon_X;

				icon_wh = _icon_Y + icon.Height + _icon_Y;
			}

			// This Graphics is also reused in the button pass to measure captions.
			g = CreateGraphics();

			SizeF sz = g.MeasureString(_text, _textFont, _textMaxWidth);
			_textBounds.Width = sz.Width;
			_textBounds.Height = sz.Height;

			// Tall text is not clipped; the text box takes over and its bounds replace the
			// measured ones, so later layout uses 600 by 500.
			if (_textBounds.Height > _textMaxHeight)
			{
				_textBox = new NorvovikMultiLineTextBox();
				_textBox.Location = new Point((int) _textBounds.X, (int) _textBounds.Y);
				_textBox.Size = new Size(_textMaxWidth, _textMaxHeight);
				_textBox.ReadOnly = true;
				_textBox.BackColor = this.BackColor;
				_textBox.ScrollBars = ScrollBars.Vertical;
				_textBox.WordWrap = true;

				_textBox.Text = _text;

				this.Controls.Add(_textBox);
				_textBounds = _textBox.Bounds;
			}

			// Despite its name, y_max holds the right edge of the text, used below as a width
			// requirement.
			y_max = (int) (_textBounds.Right + 1);
			// icon_wh ends up as the bottom of whichever is lower, icon band or text, plus one
			// spacer pixel: the top of the button area.
			if (icon_wh < (int) _textBounds.Bottom)
				icon_wh = (int) _textBounds.Bottom;

			icon_wh++; // spacer

			this._icon = icon;

			#region Buttons

			int button_hSpace = 5;
			int button_area_h = 0;
			int button_h_max = 0;

			//
			// step 1 = measure buttons
			// step 2 = layout buttons
			//

			DialogResultButton[] buttons = null;
			Object[] dialogResults = null;
			int i;


			// Custom captions take precedence: when a list is given, _buttons is ignored entirely.
			if (_customButtonCaptions == null)
			{
				switch (_buttons)
				{
					case MessageBoxButtons.AbortRetryIgnore:
						dialogResults = new Object[] {DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore};
						break;

					case MessageBoxButtons.OK:
						dialogResults = new Object[] {DialogResult.OK};
						break;

					case MessageBoxButtons.OKCancel:
						dialogResults = new Object[] {DialogResult.OK, DialogResult.Cancel};
						break;

					case MessageBoxButtons.RetryCancel:
						dialogResults = new Object[] {DialogResult.Retry, DialogResult.Cancel};
						break;

					case MessageBoxButtons.YesNo:
						dialogResults = new Object[] {DialogResult.Yes, DialogResult.No};
						break;

					case MessageBoxButtons.YesNoCancel:
						dialogResults = new Object[] {DialogResult.Yes, DialogResult.No, DialogResult.Cancel};
						break;
				}
			}
			else
			{
				// Each custom button gets its position in the list as its index, so the returned
				// index maps back to the caller's caption list.
				dialogResults = new Object[_customButtonCaptions.Count];
				for (i = 0; i < dialogResults.Length; i++)
					dialogResults[i] = new CustomDialogResultInfo(i, _customButtonCaptions[i]);
			}

			// measure buttons
			buttons = new DialogResultButton[dialogResults.Length];

			int x_start = 0;
			int y_start = 0;

			DialogResultButton btn;
			int button_w_max = 0;
			DialogResult result; 
			int w_all, w_req, h_req;
			Rectangle rect;

			// Two passes over the same buttons: pass 1 (phi == 1) creates and measures them, pass
			// 0 places them, since placement needs the common button size and the form width.
			for (int phi = 1; phi >= 0; phi--)
			{
				for (int j = 0; j < dialogResults.Length; j++)
				{
					if (phi == 1)
					{
						if (_customButtonCaptions == null)
						{
							result = (DialogResult) dialogResults[j];
							btn = new DialogResultButton(result);
						}
						else
							btn = new DialogResultButton((CustomDialogResultInfo) dialogResults[j]);

						btn.Anchor = AnchorStyles.Bottom;
						buttons[j] = btn;

						if (g == null)
							g = btn.CreateGraphics();

						sz = g.MeasureString(btn.Text, btn.Font);

						// Every button gets the widest caption's width plus 30 pixels of padding;
						// height is taken from the first caption only, at least 25 pixels.
						if (button_w_max < (int) (sz.Width + 30))
							button_w_max = (int) (sz.Width + 30);
						if (button_h_max == 0)
							button_h_max = Math.Max(25, (int) (sz.Height + 4));
					}
					else
					{
						// Buttons run left to right, each 5 pixels after the previous one's right
						// edge, all with the same size.
						btn = buttons[j]; // 1 loop for every button (by position index instead of foreach loop)

						btn.SuspendLayout();

						btn.Click += button_Click;

						if (j == 0)
							btn.Location = new Point(x_start, y_start);
						else
							btn.Location = new Point(buttons[j - 1].Right + button_hSpace, y_start);
						btn.Size = new Size(button_w_max, button_h_max);

						this.Controls.Add(btn);

						btn.ResumeLayout();
					}
				}

				// need to enlarge / resize form here
				if (phi == 1)
				{
					// Button area height is the button height plus a 10-pixel border above and
					// below, e.g. 25 + 20 = 45.
					button_area_h = button_h_max + (border << 1);

					// calc minimum size for the form, and resize

					// first, get total buttons width
					w_all = (((buttons.Length - 1)*(button_w_max + button_hSpace)) + button_w_max);

					// Example: two buttons 80 wide give w_all = 1 * (80 + 5) + 80 = 165, so the
					// form needs at least 215, or the text's right edge plus 10 if wider. The form
					// only grows here, never shrinks below its current client size.
					w_req = Math.Max(w_all + 50, y_max + border);
					h_req = icon_wh + button_area_h;

					rect = this.ClientRectangle;
					if (rect.Width < w_req || rect.Height < h_req)
						ClientSize = new Size(w_req, h_req);

					// x_start centres the button row horizontally; y_start centres the buttons
					// vertically within the bottom band, e.g. height - 45 + 10.
					rect = this.ClientRectangle;
						// need to reload client rect after resizing form
					x_start = (rect.Width - w_all) >> 1; // start painting buttons here
						// use this.ClientRectangle.Width instead of ClientSize.Width
					y_start = this.ClientRectangle.Height - button_area_h + ((button_area_h - button_h_max) >> 1);
				}
			}

			// Runs after all size calculation, so it changes only the rectangle OnPaint draws
			// into, not the form size.
			_textBounds.Height *= 2; // for self-added textbox only

			#endregion

			MaximizeBox = false;
			MinimizeBox = false;

			// Pinning minimum and maximum to the computed size stops the user from resizing the
			// dialog.
			MaximumSize = Size;
			MinimumSize = Size;

			ResumeLayout();
		}

		/// <summary>
		/// Raises the dialog above other windows once it has loaded.
		/// </summary>
		private void CustomMessageBox_Load(object sender, EventArgs e)
		{
			BringToFront();
		}

		/// <summary>
		/// Standard-button entry point; the other DialogResult overloads fill in defaults and
		/// delegate here.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, NorvovikPoint predefinedLocation)
		{
			CustomMessageBox msgBox = new CustomMessageBox(text, caption, buttons, null, icon, predefinedLocation);
			msgBox.ShowDialog();
			return msgBox.DialogResult;
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return CustomMessageBox.Show(text, caption, buttons, icon, null);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return CustomMessageBox.Show(text, caption, buttons, MessageBoxIcon.None, null);
		}

		public static DialogResult Show(string text, string caption)
		{
			return CustomMessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, null);
		}

		public static DialogResult Show(string text, string caption, NorvovikPoint predefinedLocation)
		{
			return CustomMessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, predefinedLocation);
		}

		public static CustomDialogResultInfo Show(string text, string caption, IList<string> customButtonCaptions,
			MessageBoxIcon icon, NorvovikPoint predefinedLocation)
		{
			// A null or empty caption list becomes a single OK caption, so the dialog always has
			// at least one button to close it.
			if (customButtonCaptions == null || customButtonCaptions.Count == 0)
				customButtonCaptions = new string[] {DialogResult.OK.ToString()};

			CustomMessageBox msgBox = new CustomMessageBox(text, caption,
				MessageBoxButtons.OK, customButtonCaptions, icon,
				predefinedLocation);
			msgBox.ShowDialog();
			// Read after the modal call returns, once button_Click has stored the choice.
			return msgBox.CustomDialogResultInfo;
		}

		public static CustomDialogResultInfo Show(string text, string caption, IList<string> customButtonCaptions,
			MessageBoxIcon icon)
		{
			return CustomMessageBox.Show(text, caption, customButtonCaptions,
				icon, null);
		}

		public static CustomDialogResultInfo Show(string text, string caption, IList<string> customButtonCaptions)
		{
			return CustomMessageBox.Show(text, caption, customButtonCaptions,
				MessageBoxIcon.None, null);
		}

		/// <summary>
		/// Records which button was pressed: the DialogResult in standard mode, the custom info in
		/// custom mode, then closes the dialog.
		/// </summary>
		private void button_Click(object sender, EventArgs e)
		{
			DialogResultButton btn = sender as DialogResultButton;
			if (btn == null) return;

			if (_customButtonCaptions == null)
				DialogResult = btn.ButtonsDialogResult;
			else
				_customDialogResultInfo = btn.CustomDialogResultInfo;

			Close();
		}

		#region Button class

		/// <summary>
		/// A button bound to one result; assigning either result through its setter also sets the
		/// visible caption.
		/// </summary>
		private class DialogResultButton : NorvovikButton
		{
			protected DialogResult _buttonsDialogResult;
			protected CustomDialogResultInfo _customDialogResultInfo;

			public DialogResultButton(CustomDialogResultInfo customDialogResultInfo)
			{
				CustomDialogResultInfo = customDialogResultInfo;
			}

			public DialogResultButton(DialogResult buttonsDialogResult)
			{
				ButtonsDialogResult = buttonsDialogResult;
			}

			public DialogResult ButtonsDialogResult
			{
				get { return _buttonsDialogResult; }
				protected set
				{
					_buttonsDialogResult = value;
					// The caption comes from HelperFunctions.EnumToString applied to the result.
					Text = HelperFunctions.EnumToString(_buttonsDialogResult);
				}
			}

			public CustomDialogResultInfo CustomDialogResultInfo
			{
				get { return _customDialogResultInfo; }
				protected set
				{
					_customDialogResultInfo = value;
					Text = _customDialogResultInfo.SelectedButtonCaption;
				}
			}
		}

		#endregion Button Class
	}
}
