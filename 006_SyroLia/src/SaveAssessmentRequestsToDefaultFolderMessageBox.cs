/*
 * Shows a modal dialog saying that an assessment request file is not in the default requests
 * folder, and returns which of up to four choices the user clicked. The static Show method builds
 * the form, and its constructor picks the buttons from the mode, the temp-folder flag and the
 * extra-folder flag. It then lays those buttons out right to left and sizes the form around the
 * wrapped message. A shared click handler records the choice and closes the form, so
 * SelectedButton is read after ShowDialog returns.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace SyroLia
{
    public partial class SaveAssessmentRequestsToDefaultFolderMessageBox : Base_Lib.UserControls.FormBase
    {
        //***********************************************************************
        [Flags]
        public enum Buttons
        {
            /// <summary>
            /// The values are powers of two so _buttonsToDisplay can hold several at once; None is
            /// also the result when the dialog closes without a button click.
            /// </summary>
            None = 0,
            SaveToSpriolaFolderForRequests = 0x01,
            SaveToSpriolaRequestsDefaultFolder = 0x02,
            LeaveFileInCurrentFolder = 0x04,
            Cancel = 0x08
        };

        public enum Mode
        {
            ApplicationStarts,
            ApplicationCloses
        };

        protected Buttons _buttonsToDisplay = Buttons.None;
        protected Mode _mode = Mode.ApplicationStarts;
        protected bool _isFileInTempFolder = false;
        protected string _openedFileName = null;
        protected Buttons _selectedButton = Buttons.None;

        public Buttons SelectedButton
        {
            get { return _selectedButton; }
        }

        //***********************************************************************
        protected SaveAssessmentRequestsToDefaultFolderMessageBox(Mode mode, bool displaySaveToSpirolaFolderButton, bool isFileInTempFolder, string openedFileName)
        {
            InitializeComponent();

            _mode = mode;
            _isFileInTempFolder = isFileInTempFolder;
            _openedFileName = openedFileName;

            _buttonsToDisplay = Buttons.None;
            // Cancel and LeaveFileInCurrentFolder never appear together. A temp-folder file at
            // start-up gets Cancel, matching the message that it must be saved before opening, and
            // every other case offers leaving the file where it is.
            if ((_mode == Mode.ApplicationStarts) && _isFileInTempFolder)
                _buttonsToDisplay |= Buttons.Cancel;
            else
                _buttonsToDisplay |= Buttons.LeaveFileInCurrentFolder;

            _buttonsToDisplay |= Buttons.SaveToSpriolaRequestsDefaultFolder;

            if (displaySaveToSpirolaFolderButton)
                _buttonsToDisplay |= Buttons.SaveToSpriolaFolderForRequests;

            // Layout runs last because it reads the finished _buttonsToDisplay and _mode.
            InitControlsAtRuntime();
        }

        //***********************************************************************
        public static Buttons ShowSaveRequestsToDefaultFolderMessageBox(Mode mode, bool displaySaveToSpirolaFolderButton, bool isFileInTempFolder, string openedFileName)
        {
            SaveAssessmentRequestsToDefaultFolderMessageBox messageBox = new SaveAssessmentRequestsToDefaultFolderMessageBox(mode, displaySaveToSpirolaFolderButton, isFileInTempFolder, openedFileName);
            messageBox.ShowDialog();
            // SelectedButton stays None if the form is closed without one of the buttons, for
            // example from the title bar.
            return messageBox.SelectedButton;
        }

        //***********************************************************************
        public new void InitControlsAtRuntime()
        {
            //
            // Get a list of all buttons described in Buttons enumeration
            //
            Array buttonValues = Enum.GetValues(typeof(Buttons));

            //
            // Clear controls from panel i.e. from bottom buttons
            //
            panel_Buttons.Controls.Clear();

            //
            // Remember the right edge of 'Cancel' button and initialize the 'prevButton_Left'
            //
            int panelButtons_RightEdge = button_Cancel.Right;
            // With the designer values, Cancel.Right is 636+93 = 729, the gap is 636-(451+182) =
            // 3, and the first button's right edge is 729-50 = 679.
            int button_gap = button_Cancel.Left - button_OpenFromCurrentFolder.Right;
            int prevButton_Left = panelButtons_RightEdge - 50;

            //
            // Loop through all buttons and add them into 'panel_Buttons' if enabled in '_buttonsToDisplay'
            //
            Buttons currButton;
            Button button;
            string buttonText;
            // Enum.GetValues orders members by value (None, 1, 2, 4, 8), so walking backwards puts
            // Cancel or the leave button rightmost, then the default-folder button, then the
            // extra-folder button; None never passes the mask test.
            for (int i = buttonValues.Length - 1; i >= 0; i--)
            {
                currButton = (Buttons)buttonValues.GetValue(i);

                if ((_buttonsToDisplay & currButton) > 0)
                {
                    buttonText = null;

                    if (currButton == Buttons.Cancel)
                    {
                        button = this.button_Cancel;
                    }
                    else if (currButton == Buttons.LeaveFileInCurrentFolder)
                    {
                        button = this.button_OpenFromCurrentFolder;
                        // Only on closing does this button get the leave wording; at start-up it
                        // keeps the designer text about opening from the current folder.
                        if (_mode == Mode.ApplicationCloses)
                            buttonText = "Leave File in Current Folder";
                    }
                    else if (currButton == Buttons.SaveToSpriolaFolderForRequests)
                    {
                        button = this.button_SaveToSpirolaFolder;
                    }
                    else
                    {
                        button = this.button_SaveToSpirolaRequestsFolder;
                    }

                    if (buttonText != null)
                    {
                        button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        button.Text = buttonText;
                    }
                    // The button's right edge is placed at prevButton_Left. As a trace with
                    // designer sizes, at temp-folder start-up with both save buttons, Cancel goes
                    // to 679-93 = 586, the default-folder button to 583-192 = 391 and the
                    // extra-folder button to 388-176 = 212, leaving prevButton_Left at 209.
                    button.Location = new System.Drawing.Point(prevButton_Left - button.Size.Width, button.Location.Y);
                    panel_Buttons.Controls.Add(button);
                    prevButton_Left = button.Location.X - button_gap;
                }
            }
            // The width is the used span plus a 50-pixel margin, at least 600: the trace above
            // gives 729-209+50 = 570, so the width becomes 600.
            this.Width = Math.Max(panelButtons_RightEdge - prevButton_Left + 50, 600);


            //
            // Change form's size any location of controls
            //
            StringBuilder message = new StringBuilder(2000);
            // This is the same condition that chose Cancel, so the text matches the buttons shown.
            if ((_mode == Mode.ApplicationStarts) && _isFileInTempFolder)
            {
                message.Append("Before the assessment request is opened, you have to save the file into a default folder!");
            }
            else
            {
                message.Append("File '");
                // A null file name appends nothing, leaving empty quotes.
                message.Append(_openedFileName);
                message.Append("' is not in default folder for assessment requests.");
                message.Append(Environment.NewLine);

                if (_mode == Mode.ApplicationStarts)
                    message.Append("You can either open the file from current location, or you can save the file into a default folder for assessment requests (recommended), after which the file will open!");
                else
                    message.Append("You can either leave the file in current location, or you can save the file into a default folder for assessment requests (recommended), before the application is closed!");
            }

            // The width is pinned and the height range opened to 0–3000, replacing the designer
            // minimum of 585x112 so the client height set below is not clamped.
            this.MinimumSize = new Size(this.Width, 0);
            this.MaximumSize = new Size(this.Width, 3000);
            this.label_MessageBoxText.AutoSize = false;
            this.label_MessageBoxText.MaximumSize = new Size(this.Width-this.label_MessageBoxText.Left-50, 3000);
            this.label_MessageBoxText.Text = message.ToString();
            // The label takes the height of its wrapped text (an auto-sized label under Mono keeps one line a paragraph).
            this.label_MessageBoxText.Size = TextRenderer.MeasureText(message.ToString(), this.label_MessageBoxText.Font,
                                                     new Size(this.label_MessageBoxText.MaximumSize.Width, 0), TextFormatFlags.WordBreak);
            // The client height is the label bottom plus 10 pixels plus the button panel, which is
            // anchored to the bottom and follows the new height.
            this.SetClientSizeCore(this.ClientSize.Width, this.label_MessageBoxText.Bottom+10+this.panel_Buttons.Height);
            // Pinning minimum and maximum to the final size makes the dialog non-resizable.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }

        //***********************************************************************
        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }

        //***********************************************************************
        private void button_Button_Click(object sender, EventArgs e)
        {
            // All four buttons share this handler, and the sender decides which Buttons value is
            // reported.
            if (sender == this.button_Cancel)
                _selectedButton = Buttons.Cancel;
            else if (sender == this.button_OpenFromCurrentFolder)
                _selectedButton = Buttons.LeaveFileInCurrentFolder;
            else if (sender == this.button_SaveToSpirolaFolder)
                _selectedButton = Buttons.SaveToSpriolaFolderForRequests;
            else if (sender ==this.button_SaveToSpirolaRequestsFolder)
                _selectedButton = Buttons.SaveToSpriolaRequestsDefaultFolder;
            else
                return;

            // Closing ends ShowDialog in the static Show method, which then reads SelectedButton;
            // an unrecognised sender returns above without closing.
            this.Close();
        }
    }
}
