using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.DB;
using SpirolaDataProviderBase.DB;
using Base_Lib.UserControls;

namespace Base_Lib.DB.ConnectionForms
{
	/// <summary>
	/// Read-only dialog that lists connection details and caller-supplied pairs in two aligned
	/// columns, then fixes its size to fit them.
	/// </summary>
	public class DatabaseInfoForm : FormBase
	{
		private System.ComponentModel.IContainer components;

		private NorvovikButton buttonOk;

		private NorvovikGroupBox groupBox_Main;

        protected string _mainGroupBoxText;
        protected IList<KeyValuePair<string, string>> _additionalKeyValuePairs;
        protected DBConnectionOptions _dbConnectionOptions;



		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
            {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOk = new NorvovikButton();
			this.groupBox_Main = new NorvovikGroupBox();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOk.Location = new System.Drawing.Point(489, 323);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(105, 30);
			this.buttonOk.TabIndex = 19;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// groupBox_Main
			// 
			this.groupBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_Main.Location = new System.Drawing.Point(6, 8);
			this.groupBox_Main.Name = "groupBox_Main";
			this.groupBox_Main.Size = new System.Drawing.Size(588, 309);
			this.groupBox_Main.TabIndex = 20;
			this.groupBox_Main.TabStop = false;
			// 
			// DatabaseInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(601, 358);
			this.Controls.Add(this.groupBox_Main);
			this.Controls.Add(this.buttonOk);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseInfoForm";
			this.Text = "Database Info";
			this.ResumeLayout(false);
		}


        protected string _formCaption = "Database Info";
        protected DatabaseInfoForm(DBConnectionOptions dbConnectionOptions)
            : this(dbConnectionOptions, null, null, null)
        {
        }

        protected DatabaseInfoForm(DBConnectionOptions dbConnectionOptions, string formCaption, string mainGroupBoxText, IList<KeyValuePair<string, string>> additionalKeyValuePairs)
        {
            this.InitializeComponent();

            this._dbConnectionOptions = dbConnectionOptions;

            // A null, empty or whitespace-only caption keeps the default "Database Info". The same
            // applies to the group box text below, which then keeps its designer value.
            if (formCaption != null)
            {
                formCaption = formCaption.TrimEnd();
                if (!string.IsNullOrEmpty(formCaption))
                {
                    this._formCaption = formCaption;
                }
            }
            if (mainGroupBoxText != null)
            {
                mainGroupBoxText = mainGroupBoxText.TrimEnd();
                if (!string.IsNullOrEmpty(mainGroupBoxText))
                {
                    this._mainGroupBoxText = mainGroupBoxText;
                }
            }
            this._additionalKeyValuePairs = additionalKeyValuePairs;

            // Must run after the fields above are set, because it reads all of them.
            InitControlsAtRuntime();
        }

        protected override bool ShouldHideOpeningForm
        {
            get { return false; }
        }



        public static void OpenDatabaseInfoForm(DBConnectionOptions dbConnectionOptions)
        {
            DatabaseInfoForm.OpenDatabaseInfoForm(dbConnectionOptions, null, null, null);
        }

        public static void OpenDatabaseInfoForm(DBConnectionOptions dbConnectionOptions, string formCaption, string mainGroupBoxText, IList<KeyValuePair<string, string>> additionalKeyValuePairs)
        {
            DatabaseInfoForm idf = new DatabaseInfoForm(dbConnectionOptions, formCaption, mainGroupBoxText, additionalKeyValuePairs);
            idf.ShowDialog();
        }



        protected void InitControlsAtRuntime()
        {
            this.Text = this._formCaption;

            if (!string.IsNullOrEmpty(_mainGroupBoxText))
            {
                this.groupBox_Main.Text = this._mainGroupBoxText;
            }


            string keyString = null;
            string valueString = null;

            SuspendLayout();
            this.groupBox_Main.SuspendLayout();
            // The group box is rebuilt from scratch on each call.
            this.groupBox_Main.Controls.Clear();

            IList<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>(20);
            keyValuePairs.Add(new KeyValuePair<string, string>("Database Type:", Base_Lib.HelperFunctions.EnumToString(this._dbConnectionOptions.ConnectionType)));

            if (this._dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess)
            {
                keyString = "Database File:";
            }
            else if (this._dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.SQLServer)
            {
                keyString = "SQL Server Name:";
            }
            else if (this._dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.ODBC)
            {
                keyString = "Data Source Name:";
            }
            valueString = this._dbConnectionOptions.DataSource;
            keyValuePairs.Add(new KeyValuePair<string, string>(keyString, valueString));

            if (this._dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.SQLServer)
            {
                keyValuePairs.Add(new KeyValuePair<string, string>("Database:", this._dbConnectionOptions.DatabaseName));
            }

            if (this._additionalKeyValuePairs != null)
            {
                foreach (KeyValuePair<string, string> kvp in this._additionalKeyValuePairs)
                {
                    keyString = kvp.Key.Trim();
                    // Keys must have at least one non-space character, because the last character
                    // is read directly. A colon is appended only when one is not already there.
                    if (keyString[keyString.Length - 1] != ':')
                    {
                        keyString = string.Format("{0}:", keyString);
                    }

                    if (kvp.Value != null)
                    {
                        valueString = kvp.Value.Trim();
                    }
                    else
                    {
                        valueString = String.Empty;
                    }

                    keyValuePairs.Add(new KeyValuePair<string, string>(keyString, valueString));
                }
            }

            int initialTopCoord = 30;
            int initialLeftCoord = 10;
            int probeIndividualLabelTopCoord = -1;
            int probeIndividualLabel_KeyRightCoord = -1;
            int probeIndividualLabel_ValueRightCoord = -1;
            int probeIndividualLabelBottomCoord = -1;

            // We are going to layout the controls in the groupbox in two passes.  In the first 
            // pass, we will lay out the labels displaying the keys.  The second pass will loop
            // through the list a second time and layout the individual values.

            NorvovikLabel_M[] labelKeys = new NorvovikLabel_M[keyValuePairs.Count];

            // Remember we're looping backwards here, so Pass == 1 means the FIRST pass and
            // Pass == 0 means the SECOND pass.
            for (int Pass = 1; Pass >= 0; Pass--)
            {
                NorvovikLabel_M keyLabel = null;
                NorvovikLabelValue_M valueLabel = null;

                probeIndividualLabelBottomCoord = 0;

                // Loop through all of the key/value pairs
                for (int i = 0; i < keyValuePairs.Count; i++)
                {
                    // define some shortcut names for items we'll be using below
                    KeyValuePair<string, string> kvp = keyValuePairs[i];

                    probeIndividualLabelBottomCoord += i > 0 ? 5 : initialTopCoord;


                    if (Pass == 1)
                    {
                        // First pass - we're going to define and layout the labels for the keys.

                        keyLabel = new NorvovikLabel_M();
                        keyLabel.AutoSize = true;
                        keyLabel.MaximumSize = new Size(this.groupBox_Main.Width >> 1, this.groupBox_Main.Height);   // Each key's label will be a maximum of one-half the width of the group box
                        keyLabel.Text = kvp.Key;
                        keyLabel.Location = new Point(initialLeftCoord, probeIndividualLabelBottomCoord);
                        this.groupBox_Main.Controls.Add(keyLabel);
                        // Kept so the value pass can move each key label onto its value's row.
                        labelKeys[i] = keyLabel;

                        // remember the rightmost coordinate of the key labels
                        if (keyLabel.Right > probeIndividualLabel_KeyRightCoord)
                        {
                            probeIndividualLabel_KeyRightCoord = keyLabel.Right;
                        }

                        // Record the bottom coordinate of this key so we can use it on the *next* key/value pair
                        probeIndividualLabelBottomCoord = keyLabel.Bottom;
                    }
                    else
                    {
                        // Second pass - we're going to define and layout the labels for the values.

                        keyLabel = labelKeys[i];   // get a handle to the key label we layed out in the first pass

                        valueLabel = new NorvovikLabelValue_M();
                        valueLabel.AutoSize = true;
                        // Value width is capped at what is left to the right of the value column,
                        // minus the 10 pixel left margin, so long values wrap instead of running
                        // past the group box.
                        valueLabel.MaximumSize = new Size(this.groupBox_Main.Width - probeIndividualLabelTopCoord - initialLeftCoord, this.groupBox_Main.Height);   // Each values's label will be all the room remaining to the right of the widest key label
                        // Null or empty values show as "N/A". Null additional values reach this
                        // point as empty strings.
                        valueLabel.Text = !string.IsNullOrEmpty(kvp.Value) ? kvp.Value : "N/A"; ;
                        valueLabel.Location = new Point(probeIndividualLabelTopCoord, probeIndividualLabelBottomCoord);
                        this.groupBox_Main.Controls.Add(valueLabel);

                        // remember the rightmost coordinate of the values labels
                        if (probeIndividualLabel_ValueRightCoord < valueLabel.Right)
                        {
                            probeIndividualLabel_ValueRightCoord = valueLabel.Right;
                        }

                        // We know this key label's top coordinate... now that we've layed out the value label,
                        // we know the value label's top coordinate.  So we'll simply set the key label's top coordinate
                        // to be at the value's top coordinate, to keep them "centered" on the same line.
                        if (probeIndividualLabelBottomCoord != keyLabel.Top)
                        {

                            // Value labels can wrap onto several lines, so in the value pass each
                            // row's top comes from the previous value's bottom. Moving the key
                            // label keeps it level with its value after taller values above it
                            // have pushed the row down.
                            keyLabel.Top = probeIndividualLabelBottomCoord;
                        }

                        // Record the bottom coordinate of this key so we can use it on the *next* key/value pair
                        probeIndividualLabelBottomCoord = valueLabel.Bottom;
                    }
                }


                // After the key pass this becomes the x of the value column: the widest key's
                // right edge plus a 10 pixel gap. For example, a widest key ending at 130 puts
                // every value at x = 140. It stays -1 until then, and only the value pass reads
                // it.
                probeIndividualLabelTopCoord = probeIndividualLabel_KeyRightCoord + 10; // here's where we define a gap of 10 pixels between the key and the value
            }

            // Adds a 30 pixel bottom margin to match the 30 pixel top offset.
            probeIndividualLabelBottomCoord += initialTopCoord;

            // The group box is anchored on all four sides, so resizing the form by these deltas
            // resizes the box too. For example, a value right edge of 420 gives 420 + 10 - 588 =
            // -158, and the form shrinks by 158 pixels.
            int widthDelta = probeIndividualLabel_ValueRightCoord + initialLeftCoord - this.groupBox_Main.Width;
            int heightDelta = probeIndividualLabelBottomCoord - this.groupBox_Main.Height;

            // Let's make our dialog the appropriate portion bigger, and resize it
            this.Width += widthDelta;
            this.Height += heightDelta;

            // Setting both limits to the computed size stops the user from resizing the dialog.
            this.MinimumSize = this.Size;
            this.MaximumSize = this.Size;

            this.groupBox_Main.ResumeLayout();
            ResumeLayout();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
