/*
 * Lets the user pick an Access .mdb file, choose one of its tables and optionally limit loading to
 * a last-test date range. The constructor seeds its fields from Settings, sets up the controls and
 * then opens the file dialog at once. SelectSpirometryDb fills the table list through GetTables.
 * On OK, buttonApply_Click validates the choice and writes it back to Settings, saving it for
 * later only when the checkbox is ticked. It then asks the SpirolaForm instance to load the data
 * with a selector from GetParticipantsSelector_LastTestDateRange, and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Data;
using System.Data.OleDb;
using CYLADOR.UserControls;
using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using CYLADOR.Library;

namespace CYLADOR
{
	/// <summary>
	/// Summary description for OpenSpirometryDBFileForm.
	/// </summary>
	public class OpenSpirometryDBFileForm : FormBase
	{
		#region Data Members
		/// <summary>
		/// Starts as the saved setting and is replaced whenever the user confirms a file in the
		/// dialog; Apply requires it to name an existing file.
		/// </summary>
		protected string _selectedSpirometryDBFilePath;

		/// <summary>
		/// Holds the saved table name until Apply overwrites it with the list box selection.
		/// </summary>
		protected string _selectedSpirometryDBTable;

		private System.ComponentModel.IContainer components;
        private CYLADOR.UserControls.SpirolaGroupBox groupBox_Main;
        private CYLADOR.UserControls.SpirolaLabel_M labelStartDate;
        private CYLADOR.UserControls.SpirolaDateTimePicker dateTimePicker_StartDate;
        private CYLADOR.UserControls.SpirolaRadioButton_LabelStylText radioButton_WholeDataSet;
        private CYLADOR.UserControls.SpirolaSingleLineTextBox textBoxselectedSpirometryDBFilePath;
        private CYLADOR.UserControls.SpirolaLabel_M labelSelectDBSectionTitle;
        private CYLADOR.UserControls.SpirolaButton buttonSelectSpirometryDBFilePath;
        public CYLADOR.UserControls.SpirolaListBox listBoxTables;
        private CYLADOR.UserControls.SpirolaLabel_M labelSelectTableTitle;
        private CYLADOR.UserControls.SpirolaRadioButton_LabelStylText radioButtonSubDataSet;
        private CYLADOR.UserControls.SpirolaDateTimePicker dateTimePicker_EndDate;
        private CYLADOR.UserControls.SpirolaLabel_M labelEndDate;
        private CYLADOR.UserControls.SpirolaButton buttonApply;
        private CYLADOR.UserControls.SpirolaButton buttonExit;
        private CYLADOR.UserControls.SpirolaCheckBox checkBoxSaveSettings;
        private CYLADOR.UserControls.SpirolaLabel_M labelSaveSettings;
		#endregion 

		#region Constructors

		public OpenSpirometryDBFileForm()
		{
			InitializeComponent();


			this._selectedSpirometryDBFilePath = Settings.SpirometryDbFilePath;
			this._selectedSpirometryDBTable = Settings.SpirometryDbTableName;

			// The saved path is copied to the text box only when a saved table name exists;
			// otherwise the box keeps the text set by the designer.
			if (this._selectedSpirometryDBTable != null)
			{
				this.textBoxselectedSpirometryDBFilePath.Text = this._selectedSpirometryDBFilePath;
			}

			// Must run after InitializeComponent so the controls exist, and before the dialog so
			// the date controls are ready even if the user cancels.
			this.InitControlsAtRuntime();

			// popup file selection menu
			this.SelectSpirometryDb();
		}

		/// <summary>
		/// Falls back to MIN_ALLOWED_TEST_DATE and MAX_ALLOWED_TEST_DATE when no range was saved
		/// (null), so the pickers always hold a value.
		/// </summary>
		private void InitControlsAtRuntime()
		{
			dateTimePicker_StartDate.Value = (Settings.LastTestRange_Start != null ?
				(DateTime)Settings.LastTestRange_Start	: Settings.MIN_ALLOWED_TEST_DATE);

			dateTimePicker_EndDate.Value = (Settings.LastTestRange_End != null ?
				(DateTime)Settings.LastTestRange_End	: Settings.MAX_ALLOWED_TEST_DATE);

			// Assigning the value a radio button already has raises no CheckedChanged event, so
			// the enable logic is called directly; otherwise the assignment fires
			// radioButton_CheckedChanged, which does the same work.
			if (radioButtonSubDataSet.Checked == Settings.UseLastTestRange)
			{
				OnSubDatasetRadioButtonCheckedChanged();
			}
			else
			{
				radioButtonSubDataSet.Checked = Settings.UseLastTestRange;
			}

			checkBoxSaveSettings.Checked = Settings.SpirometryDbPathSelectionSouldBeSaved;
		}

		#endregion 

		#region methods

		/// <summary>
		/// Cancelling the dialog leaves the previous path and table list untouched; only OK updates
		/// the path, the text box and the list.
		/// </summary>
		private void SelectSpirometryDb()
		{
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.InitialDirectory = GetInitialDirectory();
			fileDialog.Filter = "Access Files ( *.mdb )| *.mdb";
			fileDialog.FilterIndex = 1 ;

			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				this._selectedSpirometryDBFilePath = fileDialog.FileName;

				this.textBoxselectedSpirometryDBFilePath.Text = this._selectedSpirometryDBFilePath;

				// retreive the tables
				this.GetTables(fileDialog.FileName);
			}
		}

		/// <summary>
		/// Opens the dialog in the folder of the saved database when that file still exists, else
		/// in the application's startup folder.
		/// </summary>
		private string GetInitialDirectory()
		{
			if ((Settings.SpirometryDbFilePath != null) &&
				(File.Exists(Settings.SpirometryDbFilePath)))
			{
				FileInfo currentSpirometryDBFile = new FileInfo(Settings.SpirometryDbFilePath);

				return currentSpirometryDBFile.Directory.FullName;
			}
			else
			{
				return Application.StartupPath;
			}
		}

		/// <summary>
		/// The date pickers are editable only while the last-test option is selected.
		/// </summary>
		protected void OnSubDatasetRadioButtonCheckedChanged()
		{
			dateTimePicker_StartDate.Enabled = radioButtonSubDataSet.Checked;
			dateTimePicker_EndDate.Enabled = radioButtonSubDataSet.Checked;
		}
		#endregion 


		#region Properties

		public string SelectedSpirometryDBFilePath { get { return _selectedSpirometryDBFilePath; } }
		public string SelectedSpirometryDBTable { get { return _selectedSpirometryDBTable; } }
        public bool LoadSubdataSet
        {
            get
            {
                return radioButtonSubDataSet.Checked;
            }
        }
		public bool SaveSettings
		{
			get
			{
				return checkBoxSaveSettings.Checked;
			}
		}


		/// <summary>
		/// Keeps only the date part and formats it with the current culture's short date pattern.
		/// </summary>
		public string TestDateFrom
		{
			get
			{
				DateTime dateTime = dateTimePicker_StartDate.Value;
				return dateTime.Date.ToShortDateString();
			}
		}

		public string TestDateTo
		{
			get
			{
				DateTime dateTime = dateTimePicker_EndDate.Value;
				return dateTime.Date.ToShortDateString();
			}
		}
		#endregion
		
		#region Register User Events
		/// <summary>
		/// Both radio buttons share this handler, and it can run twice per toggle; it only re-reads
		/// radioButtonSubDataSet.Checked, so repeated calls give the same result.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton theRadioButton = (RadioButton)sender;
			
			this.OnSubDatasetRadioButtonCheckedChanged();
		}

		private void buttonSelectSpirometryDBFilePath_Click(object sender, System.EventArgs e)
		{
			// popup file selection menu
			this.SelectSpirometryDb();
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// A missing table selection or a missing or empty path shows a message and keeps the
			// form open.
			if ((this.listBoxTables.SelectedIndex < 0) || 
				(this._selectedSpirometryDBFilePath == null) ||
				(this._selectedSpirometryDBFilePath == "") ||
				(!File.Exists(_selectedSpirometryDBFilePath)))
			{
				MessageBox.Show("No spirometry database was selected!");

				return;
			}

			this._selectedSpirometryDBTable = this.listBoxTables.SelectedItem.ToString();

			// Stored first because each setter below takes this flag to decide whether the value
			// is persisted.
			Settings.SpirometryDbPathSelectionSouldBeSaved = checkBoxSaveSettings.Checked;

			Settings.SetSpirometryDbFilePath(this._selectedSpirometryDBFilePath, Settings.SpirometryDbPathSelectionSouldBeSaved);
			Settings.SetSpirometryDbTableName(this._selectedSpirometryDBTable, Settings.SpirometryDbPathSelectionSouldBeSaved);
			Settings.SetUseLastTestRange(this.radioButtonSubDataSet.Checked, Settings.SpirometryDbPathSelectionSouldBeSaved);
			
			// The range is written only for the last-test option; choosing the whole data set
			// leaves the previously saved range as it was.
			if (Settings.UseLastTestRange)
			{
				Settings.SetLastTestRange_Start(this.dateTimePicker_StartDate.Value, Settings.SpirometryDbPathSelectionSouldBeSaved);
				Settings.SetLastTestRange_End(this.dateTimePicker_EndDate.Value, Settings.SpirometryDbPathSelectionSouldBeSaved);
			}
	
			// process the spirometry db
			SpirolaForm spirolaForm = SpirolaForm.GetInstance();

			// Passes values read back from Settings rather than the local fields, so it relies on
			// the setters above having updated them.
			spirolaForm.LoadSpirometryData(Settings.SpirometryDbFilePath, Settings.SpirometryDbTableName, GetParticipantsSelector_LastTestDateRange());
			
			this.Close();
		}

		/// <summary>
		/// Returns null, meaning no filtering, when the whole data set is chosen or both bounds are
		/// null; otherwise it builds a selector in which one bound may still be null.
		/// </summary>
		public static ParticipantsSelectorOnDataLoad GetParticipantsSelector_LastTestDateRange()
		{
			ParticipantsSelectorOnDataLoad participantsSelector = null;
			
			if (Settings.UseLastTestRange)
			{
				if ((Settings.LastTestRange_Start != null) || (Settings.LastTestRange_End != null))
				{
					participantsSelector = new ParticipantsSelector_LastTestDateRange(Settings.LastTestRange_Start, Settings.LastTestRange_End);
				}
			}

			return participantsSelector;
		}


		#endregion

		#region Database functions

		private void GetTables(string spirometryDbFilePath)
		{
            // True when no path was saved or the chosen path differs, ignoring case; only an
            // unchanged file lets the saved table be preselected.
            bool dbFileChanged =
                (Settings.SpirometryDbFilePath == null) ||
                (Settings.SpirometryDbFilePath == "") ||
                (String.Compare(spirometryDbFilePath, Settings.SpirometryDbFilePath, true) != 0);
            
            // clear the review table string
			this.listBoxTables.Items.Clear();
			
			DataTable dbTables = HelperDBFunctions.GetListOfDatabaseTables(Settings.BuildDBConnectionString(spirometryDbFilePath));

			// A null or empty schema result leaves the list empty with nothing selected, which
			// Apply then rejects.
			if ((dbTables != null) && (dbTables.Rows.Count > 0))
			{
                int selectedTableFound = 0;
                for (int row = 0; row < dbTables.Rows.Count; row++)
				{
                    // index 3 = type
                    // index 2 = table name
                    string tableName = dbTables.Rows[row].ItemArray[2].ToString();
                    // IndexOf(...) != 0 drops names that start with either prefix, ignoring case;
                    // the prefix may still appear later in a name.
                    if ((tableName.ToUpper().IndexOf("~TMPCLP") != 0) && (tableName.ToUpper().IndexOf("$RL_") != 0))
                    {
                        this.listBoxTables.Items.Add(tableName);

                        if ((!dbFileChanged) &&
                            (Settings.SpirometryDbTableName != null) &&
                            (String.Compare(tableName, Settings.SpirometryDbTableName, true) == 0))
                        {
                            // Example: with tables A and B listed from the same file and B saved,
                            // this records index 1; if nothing matches, the first table (index 0)
                            // is selected.
                            selectedTableFound = this.listBoxTables.Items.Count - 1;
                        }
                    }
				}

                this.listBoxTables.SelectedIndex = selectedTableFound;
			}
        }
		#endregion

		#region Dispose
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
		#endregion

		#region Windows Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenSpirometryDBFileForm));
            this.groupBox_Main = new CYLADOR.UserControls.SpirolaGroupBox();
            this.checkBoxSaveSettings = new CYLADOR.UserControls.SpirolaCheckBox();
            this.labelSaveSettings = new CYLADOR.UserControls.SpirolaLabel_M();
            this.labelStartDate = new CYLADOR.UserControls.SpirolaLabel_M();
            this.dateTimePicker_StartDate = new CYLADOR.UserControls.SpirolaDateTimePicker();
            this.radioButton_WholeDataSet = new CYLADOR.UserControls.SpirolaRadioButton_LabelStylText();
            this.textBoxselectedSpirometryDBFilePath = new CYLADOR.UserControls.SpirolaSingleLineTextBox();
            this.labelSelectDBSectionTitle = new CYLADOR.UserControls.SpirolaLabel_M();
            this.buttonSelectSpirometryDBFilePath = new CYLADOR.UserControls.SpirolaButton();
            this.listBoxTables = new CYLADOR.UserControls.SpirolaListBox();
            this.labelSelectTableTitle = new CYLADOR.UserControls.SpirolaLabel_M();
            this.radioButtonSubDataSet = new CYLADOR.UserControls.SpirolaRadioButton_LabelStylText();
            this.dateTimePicker_EndDate = new CYLADOR.UserControls.SpirolaDateTimePicker();
            this.labelEndDate = new CYLADOR.UserControls.SpirolaLabel_M();
            this.buttonApply = new CYLADOR.UserControls.SpirolaButton();
            this.buttonExit = new CYLADOR.UserControls.SpirolaButton();
            this.groupBox_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Main
            // 
            this.groupBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Main.Controls.Add(this.checkBoxSaveSettings);
            this.groupBox_Main.Controls.Add(this.labelSaveSettings);
            this.groupBox_Main.Controls.Add(this.labelStartDate);
            this.groupBox_Main.Controls.Add(this.dateTimePicker_StartDate);
            this.groupBox_Main.Controls.Add(this.radioButton_WholeDataSet);
            this.groupBox_Main.Controls.Add(this.textBoxselectedSpirometryDBFilePath);
            this.groupBox_Main.Controls.Add(this.labelSelectDBSectionTitle);
            this.groupBox_Main.Controls.Add(this.buttonSelectSpirometryDBFilePath);
            this.groupBox_Main.Controls.Add(this.listBoxTables);
            this.groupBox_Main.Controls.Add(this.labelSelectTableTitle);
            this.groupBox_Main.Controls.Add(this.radioButtonSubDataSet);
            this.groupBox_Main.Controls.Add(this.dateTimePicker_EndDate);
            this.groupBox_Main.Controls.Add(this.labelEndDate);
            this.groupBox_Main.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Main.Location = new System.Drawing.Point(5, 5);
            this.groupBox_Main.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.groupBox_Main.Name = "groupBox_Main";
            this.groupBox_Main.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.groupBox_Main.Size = new System.Drawing.Size(469, 323);
            this.groupBox_Main.TabIndex = 12;
            this.groupBox_Main.TabStop = false;
            // 
            // checkBoxSaveSettings
            // 
            this.checkBoxSaveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSaveSettings.AutoSize = true;
            this.checkBoxSaveSettings.Location = new System.Drawing.Point(191, 293);
            this.checkBoxSaveSettings.Name = "checkBoxSaveSettings";
            this.checkBoxSaveSettings.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSaveSettings.TabIndex = 31;
            this.checkBoxSaveSettings.UseVisualStyleBackColor = true;
            // 
            // labelSaveSettings
            // 
            this.labelSaveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSaveSettings.AutoSize = true;
            this.labelSaveSettings.Location = new System.Drawing.Point(9, 290);
            this.labelSaveSettings.Name = "labelSaveSettings";
            this.labelSaveSettings.Size = new System.Drawing.Size(167, 19);
            this.labelSaveSettings.TabIndex = 30;
            this.labelSaveSettings.Text = "Remember Selection";
            // 
            // labelStartDate
            // 
            this.labelStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelStartDate.AutoSize = true;
            this.labelStartDate.Location = new System.Drawing.Point(133, 260);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(55, 19);
            this.labelStartDate.TabIndex = 29;
            this.labelStartDate.Text = "From:";
            this.labelStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePicker_StartDate
            // 
            this.dateTimePicker_StartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dateTimePicker_StartDate.CustomFormat = "MM/DD/YYYY";
            this.dateTimePicker_StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_StartDate.Location = new System.Drawing.Point(190, 260);
            this.dateTimePicker_StartDate.Name = "dateTimePicker_StartDate";
            this.dateTimePicker_StartDate.Size = new System.Drawing.Size(115, 26);
            this.dateTimePicker_StartDate.TabIndex = 26;
            this.dateTimePicker_StartDate.Value = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            // 
            // radioButton_WholeDataSet
            // 
            this.radioButton_WholeDataSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton_WholeDataSet.AutoSize = true;
            this.radioButton_WholeDataSet.Checked = true;
            this.radioButton_WholeDataSet.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_WholeDataSet.Location = new System.Drawing.Point(12, 233);
            this.radioButton_WholeDataSet.Name = "radioButton_WholeDataSet";
            this.radioButton_WholeDataSet.Size = new System.Drawing.Size(143, 23);
            this.radioButton_WholeDataSet.TabIndex = 24;
            this.radioButton_WholeDataSet.TabStop = true;
            this.radioButton_WholeDataSet.Text = "Whole Data Set";
            this.radioButton_WholeDataSet.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBoxselectedSpirometryDBFilePath
            // 
            this.textBoxselectedSpirometryDBFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxselectedSpirometryDBFilePath.Location = new System.Drawing.Point(12, 49);
            this.textBoxselectedSpirometryDBFilePath.Name = "textBoxselectedSpirometryDBFilePath";
            this.textBoxselectedSpirometryDBFilePath.ReadOnly = true;
            this.textBoxselectedSpirometryDBFilePath.Size = new System.Drawing.Size(409, 27);
            this.textBoxselectedSpirometryDBFilePath.TabIndex = 19;
            this.textBoxselectedSpirometryDBFilePath.Text = "C:\\Program Files\\Microsoft Visual Studio .NET 2003\\Common7\\IDE";
            // 
            // labelSelectDBSectionTitle
            // 
            this.labelSelectDBSectionTitle.AutoSize = true;
            this.labelSelectDBSectionTitle.Location = new System.Drawing.Point(9, 18);
            this.labelSelectDBSectionTitle.Name = "labelSelectDBSectionTitle";
            this.labelSelectDBSectionTitle.Size = new System.Drawing.Size(151, 19);
            this.labelSelectDBSectionTitle.TabIndex = 22;
            this.labelSelectDBSectionTitle.Text = "Select a Database:";
            // 
            // buttonSelectSpirometryDBFilePath
            // 
            this.buttonSelectSpirometryDBFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectSpirometryDBFilePath.Location = new System.Drawing.Point(427, 49);
            this.buttonSelectSpirometryDBFilePath.Name = "buttonSelectSpirometryDBFilePath";
            this.buttonSelectSpirometryDBFilePath.Size = new System.Drawing.Size(36, 27);
            this.buttonSelectSpirometryDBFilePath.TabIndex = 20;
            this.buttonSelectSpirometryDBFilePath.Text = "...";
            this.buttonSelectSpirometryDBFilePath.Click += new System.EventHandler(this.buttonSelectSpirometryDBFilePath_Click);
            // 
            // listBoxTables
            // 
            this.listBoxTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxTables.ItemHeight = 18;
            this.listBoxTables.Location = new System.Drawing.Point(12, 117);
            this.listBoxTables.Name = "listBoxTables";
            this.listBoxTables.Size = new System.Drawing.Size(451, 94);
            this.listBoxTables.TabIndex = 18;
            // 
            // labelSelectTableTitle
            // 
            this.labelSelectTableTitle.AutoSize = true;
            this.labelSelectTableTitle.Location = new System.Drawing.Point(9, 87);
            this.labelSelectTableTitle.Name = "labelSelectTableTitle";
            this.labelSelectTableTitle.Size = new System.Drawing.Size(298, 19);
            this.labelSelectTableTitle.TabIndex = 21;
            this.labelSelectTableTitle.Text = "Select a Table from Current Database:";
            // 
            // radioButtonSubDataSet
            // 
            this.radioButtonSubDataSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonSubDataSet.AutoSize = true;
            this.radioButtonSubDataSet.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSubDataSet.Location = new System.Drawing.Point(12, 260);
            this.radioButtonSubDataSet.Name = "radioButtonSubDataSet";
            this.radioButtonSubDataSet.Size = new System.Drawing.Size(105, 23);
            this.radioButtonSubDataSet.TabIndex = 25;
            this.radioButtonSubDataSet.Text = "Last Test  ";
            this.radioButtonSubDataSet.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // dateTimePicker_EndDate
            // 
            this.dateTimePicker_EndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dateTimePicker_EndDate.CustomFormat = "MM/DD/YYYY";
            this.dateTimePicker_EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_EndDate.Location = new System.Drawing.Point(346, 260);
            this.dateTimePicker_EndDate.Name = "dateTimePicker_EndDate";
            this.dateTimePicker_EndDate.Size = new System.Drawing.Size(115, 26);
            this.dateTimePicker_EndDate.TabIndex = 27;
            this.dateTimePicker_EndDate.Value = new System.DateTime(2008, 2, 12, 0, 0, 0, 0);
            // 
            // labelEndDate
            // 
            this.labelEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(308, 260);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(35, 19);
            this.labelEndDate.TabIndex = 28;
            this.labelEndDate.Text = "To:";
            this.labelEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(260, 334);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(104, 35);
            this.buttonApply.TabIndex = 10;
            this.buttonApply.Text = "OK";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(370, 334);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(104, 35);
            this.buttonExit.TabIndex = 11;
            this.buttonExit.Text = "Exit";
            // 
            // OpenSpirometryDBFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 376);
            this.Controls.Add(this.groupBox_Main);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(490, 410);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(490, 410);
            this.Name = "OpenSpirometryDBFileForm";
            this.Text = "Load Spirometry Database File";
            this.groupBox_Main.ResumeLayout(false);
            this.groupBox_Main.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
