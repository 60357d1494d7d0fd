/*
 * Shows an error in a modal dialog with an upper general message box, a lower details panel that
 * can be shown or hidden, and a button that saves the error as XML. The static Show builds the
 * form from a NorvovikErrorInfo. The constructor runs designer setup, decides whether a details
 * section exists, and fills the text boxes. On Load the form records its designed height as the
 * expanded height, derives a collapsed height, and collapses. After that the Details button
 * switches between the two heights by comparing its caption with the stored "show" caption.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Base_Lib.UserControls;

namespace Base_Lib.ExceptionHandling
{
	public class ErrorsDetailsForm : FormBase
	{
        /// <summary>
        /// True only when the detailed message is neither null nor empty. It permits the expanded
        /// height and decides whether the Details button stays visible.
        /// </summary>
        private bool _hasDetailsSection;

        #region private data members

        private string _buttonTextIfShowDetails;
        private string _buttonTextIfHideDetails;
        /// <summary>
        /// Both heights stay zero until the Load handler measures them, so ShowHideDetails must not
        /// run before Load.
        /// </summary>
        private int _formsHeight_NoDetails;
        private int _formsHeight_WithDetails;
        private NorvovikErrorInfo _norvovikError;

        private IContainer components = null;
		private NorvovikButtonErrorMessages button_Details;
		private NorvovikButtonErrorMessages button_SaveErrors;
		private Panel panel_GeneralErrors;
		private NorvovikErrorMessageTextBox textBox_GeneralErrorMessage;
		private Panel panel_DetailedErrors;
		private NorvovikErrorMessageTextBox textBox_DetailedErrorMessage;
        #endregion

        #region NorvovikErrorInfo nested class

        public class NorvovikErrorInfo
        {
            protected Exception _thrownException;
            protected System.Data.OleDb.OleDbException _dbException;
            protected bool _isDatabaseError;
            protected string _detailedErrorMessage;
            protected string _generalErrorMessage;
            protected DateTime _errorTime;

            /// <summary>
            /// Passing null as the general message makes errorMessage the general message and
            /// leaves the detailed message null, so the form shows no details section.
            /// </summary>
            public NorvovikErrorInfo(
                    Exception thrownException,
                    string errorMessage,
                    DateTime errorTime)
                : this(thrownException, null, errorMessage, errorTime)
            { }

            public NorvovikErrorInfo(
                    Exception thrownException,
                    string generalErrorMessage,
                    string detailedErrorMessage,
                    DateTime errorTime)
            {
                _thrownException = thrownException;
                // The as-cast yields null for a null exception or any exception that is not an
                // OleDbException.
                _dbException = _thrownException as System.Data.OleDb.OleDbException;

                // the following logic "forces" the objet to have a general error message.
                // the general error message translates into a message that is displayed in
                // the "general section" (above the "detailed section").
                if (generalErrorMessage == null)
                {
                    // The detailed field stays null here, so a message given only as detailed
                    // moves up to the general section.
                    _generalErrorMessage = detailedErrorMessage;
                }
                else
                {
                    _generalErrorMessage = generalErrorMessage;
                    _detailedErrorMessage = detailedErrorMessage;
                }

                _errorTime = errorTime;
            }

            public Exception ThrownException
            { get { return _thrownException; } }


            public System.Data.OleDb.OleDbException DBException
            { get { return _dbException; } }
            public string DetailedErrorMessage
            { get { return _detailedErrorMessage; } }
            public string GeneralErrorMessage
            { get { return _generalErrorMessage; } }
            public DateTime ErrorTime
            { get { return _errorTime; } }


            /// <summary>
            /// An OleDbException makes this true whatever was assigned.
            /// </summary>
            public bool IsDatabaseError
            {
                get 
                { 
                    // first, check if the thrown exception is a DB exception:
                    if (_dbException != null)
                        return true;

                    // second, return what has been set explicitly
                    return _isDatabaseError;
                }
                // Once the getter returns true, assigning false has no effect: set true, then
                // false, and it still reads true.
                set 
                {
                    // never undo a DB error...
                    if (IsDatabaseError)
                        _isDatabaseError = true;
                    else
                        _isDatabaseError = value;
                }
            }
        } // class NorvovikErrorInfo

        #endregion NorvovikErrorInfo nested class
        
            
        /// <summary>
        /// Construction order matters: InitializeComponent creates the controls that
        /// InitControlsAtRuntime fills, and _hasDetailsSection must be set before it is read there.
        /// A null norvovikError throws at the next line.
        /// </summary>
        protected ErrorsDetailsForm(NorvovikErrorInfo norvovikError)
        {
            InitializeComponent();
            
            _norvovikError = norvovikError;
            _hasDetailsSection = (_norvovikError.DetailedErrorMessage != null &&_norvovikError.DetailedErrorMessage != string.Empty);
            
            InitControlsAtRuntime();
        }

        #region properties

        /// <summary>
        /// If the base opening form is hidden, the form reports that form's own OpeningForm
        /// instead, stepping up one level through the hidden form.
        /// </summary>
        public override FormBase OpeningForm
        {
            get
            {
                FormBase bogusOpeningForm = base.OpeningForm;

                if (bogusOpeningForm == null)
                    return null;

                if (bogusOpeningForm.Visible == false)
                {
                    return bogusOpeningForm.OpeningForm;
                }

                return bogusOpeningForm;
            }
        }

        protected override bool ShouldHideOpeningForm { get { return false; } }

        #endregion properties

        #region public methods

        /// <summary>
        /// ShowDialog blocks the caller until the dialog is closed.
        /// </summary>
        public static void Show(NorvovikErrorInfo norvovikError)
        {
            ErrorsDetailsForm frmView = new ErrorsDetailsForm(norvovikError);

            frmView.ShowDialog();
        }

        #endregion public methods

        #region private & protected methods

        private void InitControlsAtRuntime()
        {
            this.Text = (_norvovikError.IsDatabaseError ? "Database Operation Error" : "Error");
            _buttonTextIfShowDetails = "Show Details";
            _buttonTextIfHideDetails = "Hide Details";

            // This replaces the designer caption "View details". The toggle compares the caption
            // against _buttonTextIfShowDetails, so both captions must come from these fields.
            button_Details.Text = _buttonTextIfShowDetails;
            textBox_GeneralErrorMessage.Text = _norvovikError.GeneralErrorMessage;
            textBox_DetailedErrorMessage.Text = _norvovikError.DetailedErrorMessage;

            // if there is no message to display in the "details" section, then hide the "details"
            // button and make the "save error to a file" button take its place on the screen:
            if (!_hasDetailsSection)
            {
                button_Details.Visible = false;
                // With no details, the save button moves from x=124 to the hidden button's spot at
                // x=6, so no gap is left.
                button_SaveErrors.Location = button_Details.Location;
            }

        }

        private void button_Details_Click(object sender, System.EventArgs e)
        {
            // A caption reading "Show Details" means the panel is collapsed, so the click asks to
            // expand it. Any other caption collapses it.
            ShowHideDetails((button_Details.Text == _buttonTextIfShowDetails));
        }

        protected void ShowHideDetails(bool showDetails)
        {
            int newHeight;

            // Without a details section the collapsed height is used even when showDetails is
            // true.
            if (showDetails && _hasDetailsSection)
            {
                button_Details.Text = _buttonTextIfHideDetails;
                newHeight = _formsHeight_WithDetails;
            }
            else
            {
                button_Details.Text = _buttonTextIfShowDetails;
                newHeight = _formsHeight_NoDetails;
            }

            panel_DetailedErrors.Visible = showDetails;

            Size newSize = new Size(this.Size.Width, newHeight);
            this.Size = newSize;

            // Setting minimum and maximum to the same size stops the user from resizing the
            // window.
            this.MinimumSize = newSize;
            this.MaximumSize = newSize;
        }

        private void DBErrorsDetailsForm_Load(object sender, EventArgs e)
        {
            _formsHeight_WithDetails = Height;
            // With the designer values, ClientSize height is 424 and the panel top is 284, so the
            // collapsed height is 140 pixels less than the full height, ending just above the
            // details panel.
            _formsHeight_NoDetails = Height - (ClientSize.Height - panel_DetailedErrors.Top);

            // This must follow the two measurements, because ShowHideDetails reads them.
            ShowHideDetails(false);
        }

        private void button_SaveErrors_Click(object sender, EventArgs e)
        {
            XmlDocument xmlFile = new XmlDocument();

            // The declaration carries "unicode" as its encoding label.
            XmlDeclaration xmlDcl = xmlFile.CreateXmlDeclaration("1.0", "unicode", null);
            xmlFile.InsertBefore(xmlDcl, xmlFile.DocumentElement);

            XmlElement xmlElem, xmlRoot;
            XmlAttribute xmlAttr;

            // The root is named DBError for every error, including ones that are not database
            // errors.
            xmlElem = xmlFile.CreateElement(@"DBError");
            xmlFile.AppendChild(xmlElem);
            xmlRoot = xmlElem;

            xmlAttr = xmlFile.CreateAttribute("ErrorTime");
            // ToString() uses the current culture's date format, so the text differs between
            // machines.
            xmlAttr.Value = _norvovikError.ErrorTime.ToString();
            xmlRoot.Attributes.Append(xmlAttr);

            xmlElem = null;
            if (_norvovikError.GeneralErrorMessage != null)
            {
                xmlElem = xmlFile.CreateElement("GeneralErrorDescription");
                // The message is framed by newlines: "Timeout" is stored as NewLine + "Timeout" +
                // NewLine.
                xmlElem.InnerText = string.Format("{0}{1}{0}", Environment.NewLine, _norvovikError.GeneralErrorMessage);

                xmlRoot.AppendChild(xmlElem);
            }

            // A null message writes no element, but an empty string still writes an element
            // holding only two newlines.
            if (_norvovikError.DetailedErrorMessage != null)
            {
                xmlElem = xmlFile.CreateElement("DetailedErrorDescription");
                xmlElem.InnerText = string.Format("{0}{1}{0}", Environment.NewLine, _norvovikError.DetailedErrorMessage);

                xmlRoot.AppendChild(xmlElem);
            }
            
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "XML Files ( *.xml )| *.xml";
            sfd.FilterIndex = 1;
            sfd.OverwritePrompt = true;

            string filename;

            // If the user cancels, nothing is written. The document built above is simply
            // discarded.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                filename = sfd.FileName;

                // Save failures such as access denied are shown in a message box and not rethrown.
                try
                {
                    xmlFile.Save(filename);
                    CustomMessageBox.Show("The file was saved!", "File saved...");
                }
                catch (Exception exception)
                {
                    CustomMessageBox.Show(exception.Message, "Error details...");
                }
            }
        }

        #endregion private & protected methods

        #region Windows designer generated code

        /// <summary>
        /// Disposes the designer container before letting the base class release the form.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel_DetailedErrors = new System.Windows.Forms.Panel();
			this.panel_GeneralErrors = new System.Windows.Forms.Panel();
			this.button_SaveErrors = new Base_Lib.UserControls.NorvovikButtonErrorMessages();
			this.button_Details = new Base_Lib.UserControls.NorvovikButtonErrorMessages();
			this.textBox_DetailedErrorMessage = new Base_Lib.UserControls.NorvovikErrorMessageTextBox();
			this.textBox_GeneralErrorMessage = new Base_Lib.UserControls.NorvovikErrorMessageTextBox();
			this.panel_GeneralErrors.SuspendLayout();
			this.panel_DetailedErrors.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Details
			// 
			this.button_Details.Location = new System.Drawing.Point(6, 248);
			this.button_Details.Name = "button_Details";
			this.button_Details.Size = new System.Drawing.Size(112, 30);
			this.button_Details.TabIndex = 2;
			this.button_Details.Tag = "";
			this.button_Details.Text = "View details";
			this.button_Details.Click += new System.EventHandler(this.button_Details_Click);
			// 
			// button_SaveErrors
			// 
			this.button_SaveErrors.Location = new System.Drawing.Point(124, 248);
			this.button_SaveErrors.Name = "button_SaveErrors";
			this.button_SaveErrors.Size = new System.Drawing.Size(112, 30);
			this.button_SaveErrors.TabIndex = 3;
			this.button_SaveErrors.Text = "Save to a file";
			this.button_SaveErrors.Click += new System.EventHandler(this.button_SaveErrors_Click);
			// 
			// panel_GeneralErrors
			// 
			this.panel_GeneralErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel_GeneralErrors.Controls.Add(this.textBox_GeneralErrorMessage);
			this.panel_GeneralErrors.Location = new System.Drawing.Point(6, 12);
			this.panel_GeneralErrors.Name = "panel_GeneralErrors";
			this.panel_GeneralErrors.Size = new System.Drawing.Size(737, 230);
			this.panel_GeneralErrors.TabIndex = 4;
			// 
			// textBox_GeneralErrorMessage
			// 
			this.textBox_GeneralErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_GeneralErrorMessage.Location = new System.Drawing.Point(0, 0);
			this.textBox_GeneralErrorMessage.Name = "textBox_GeneralErrorMessage";
			this.textBox_GeneralErrorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox_GeneralErrorMessage.Size = new System.Drawing.Size(737, 230);
			this.textBox_GeneralErrorMessage.TabIndex = 1;
			// 
			// panel_DetailedErrors
			// 
			this.panel_DetailedErrors.Controls.Add(this.textBox_DetailedErrorMessage);
			this.panel_DetailedErrors.Location = new System.Drawing.Point(6, 284);
			this.panel_DetailedErrors.Name = "panel_DetailedErrors";
			this.panel_DetailedErrors.Size = new System.Drawing.Size(737, 135);
			this.panel_DetailedErrors.TabIndex = 5;
			// 
			// textBox_DetailedErrorMessage
			// 
			this.textBox_DetailedErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_DetailedErrorMessage.Location = new System.Drawing.Point(0, 0);
			this.textBox_DetailedErrorMessage.Name = "textBox_DetailedErrorMessage";
			this.textBox_DetailedErrorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox_DetailedErrorMessage.Size = new System.Drawing.Size(737, 135);
			this.textBox_DetailedErrorMessage.TabIndex = 2;
			// 
			// ErrorsDetailsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(748, 424);
			this.Controls.Add(this.panel_DetailedErrors);
			this.Controls.Add(this.panel_GeneralErrors);
			this.Controls.Add(this.button_SaveErrors);
			this.Controls.Add(this.button_Details);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorsDetailsForm";
			this.Text = "Error";
			this.TopMost = false;
			this.Load += new System.EventHandler(this.DBErrorsDetailsForm_Load);
			this.panel_GeneralErrors.ResumeLayout(false);
			this.panel_GeneralErrors.PerformLayout();
			this.panel_DetailedErrors.ResumeLayout(false);
			this.panel_DetailedErrors.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
