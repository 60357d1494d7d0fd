/*
 * A modal dialog that edits a Settings.InputDataFormat object in place: the date format, height
 * units and lung-function units come from enum combo boxes, the codes for males and females from
 * text boxes, and per-race codes from a grid. ShowSelectInputDataFormatForm builds the form around
 * the caller's object, and the constructor fills the controls from it. The Close button writes the
 * combo and text values back only after both sex codes pass a non-empty check. Race codes, the
 * default race and the race format are written as soon as they are edited. Grid rows read and
 * write the code lists for Settings.CurrSettings.CurrRaceFormat, so changing that format and
 * invalidating the grid shows a different set of lists.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.Styles;
using Base_Lib.UserControls;
using Base_Lib.UserControls.GridViews;


using CYLADOR.SpirolaSettings;
using SpirolaAdvancedDataGridView = Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;
using SpirolaButton = Base_Lib.UserControls.NorvovikButton;
using SpirolaGroupBox = Base_Lib.UserControls.NorvovikGroupBox;
using SpirolaLabel_M = Base_Lib.UserControls.NorvovikLabel_M;
using SpirolaSingleLineTextBox = Base_Lib.UserControls.NorvovikSingleLineTextBox;

#endregion

namespace CYLADOR.OpenDatasetForms
  {
  /// <summary>
  /// Dialog over one InputDataFormat instance. The nested grid reaches that instance back through
  /// the form, so the form must outlive its rows.
  /// </summary>
  public class SelectInputDataFormatForm : FormBase
    {
    #region Private members

    /// <summary>
    /// The object being edited, supplied by the caller and mutated directly. Nested row objects
    /// read it through DataGridView_Races._selectInputDataFormatForm on every cell get and set.
    /// </summary>
    protected Settings.InputDataFormat _inputDataFormat;

    private IContainer components;

    #endregion  // Private members

    #region Constructor

    /// <summary>
    /// Protected, so outside code opens the dialog through ShowSelectInputDataFormatForm.
    /// InitializeComponent must run first because it creates the controls. _inputDataFormat must be
    /// set before InitControlsAtRuntime because that method reads it and binds grid rows that
    /// dereference it.
    /// </summary>
    protected SelectInputDataFormatForm(Settings.InputDataFormat inputDataFormat)
      {
      InitializeComponent();

      _inputDataFormat = inputDataFormat;
      InitControlsAtRuntime();
      }

    #endregion  // Constructor

    #region Public methods

    /// <summary>
    /// Blocks until the dialog closes and returns nothing. The caller sees the results by reading
    /// the same inputDataFormat object afterwards.
    /// </summary>
    public static void ShowSelectInputDataFormatForm(Settings.InputDataFormat inputDataFormat)
      {
			SelectInputDataFormatForm selectInputDataFormatForm = new SelectInputDataFormatForm(inputDataFormat);
			selectInputDataFormatForm.ShowDialog();
			}

		#endregion	// Public methods

    #region Private methods

    /// <summary>
    /// Loads every control from _inputDataFormat and the global race format. The grid is
    /// initialised last, with the form passed as the back-reference its rows need.
    /// </summary>
    private void InitControlsAtRuntime()
			{
      // Init combo-boxes
      combobox_DateFormat.InitItemsFromEnum(_inputDataFormat.DateFormat_US_European);
      comboBox_HeightUnits.InitItemsFromEnum(_inputDataFormat.HeightFormat);
      comboBox_LungFunctionUnits.InitItemsFromEnum(_inputDataFormat.LungFunctionUnits);

      // Sexes input data format
      textBox_SexValueForMales.Text   = _inputDataFormat.SexValueForMales;
      textBox_SexValueForFemales.Text = _inputDataFormat.SexValueForFemales;

      comboBox_CurrRacesFormat.InitItemsFromEnum(Settings.CurrSettings.CurrRaceFormat);

      // Hands this form to the grid so each row can reach _inputDataFormat when its cells are
      // read.
      dataGridView_Races.InitializeDataGridView(this);
      }

    /// <summary>
    /// Resets the global race format to US and the edited object to its defaults. It then pushes
    /// each restored value back into its control, so the UI matches the object without reopening
    /// the dialog.
    /// </summary>
    private void button_ResetToDefaults_Click(object sender, EventArgs e)
      {
      Settings.CurrSettings.CurrRaceFormat = Settings.RaceFormats.US;

      _inputDataFormat.SetToDefault();

      // Re-selects the race format first, so the race-dependent controls below are shown for US.
      comboBox_CurrRacesFormat.SetSelectedItemFromEnum(Settings.CurrSettings.CurrRaceFormat);
      combobox_DateFormat.SetSelectedItemFromEnum(_inputDataFormat.DateFormat_US_European);
      comboBox_HeightUnits.SetSelectedItemFromEnum(_inputDataFormat.HeightFormat);
      comboBox_LungFunctionUnits.SetSelectedItemFromEnum(_inputDataFormat.LungFunctionUnits);

      // Sexes input data format
      textBox_SexValueForMales.Text   = _inputDataFormat.SexValueForMales;
      textBox_SexValueForFemales.Text = _inputDataFormat.SexValueForFemales;

      comboBox_DefaultRaceIfNoRaceData.SetSelectedItemFromEnum(_inputDataFormat.DefaultRaceIfNoRaceDataAvailable);

      // Row objects hold no copies of the race codes, so repainting is enough for the grid to show
      // the reset lists.
      dataGridView_Races.Invalidate();
      }

    /// <summary>
    /// Answers false to the FormBase query for this dialog.
    /// </summary>
    protected override bool ShouldHideOpeningForm
      {
      get
        {
        return false;
        }
      } // ShouldHideOpeningForm

    /// <summary>
    /// Validates and commits the non-grid fields. Both sex codes are trimmed, so "  M " is stored
    /// as "M". If either is empty after trimming, a message names the males box first (or the
    /// females box if only that is empty), focus moves there and the form stays open with nothing
    /// written. Race codes and the default race are not handled here because their handlers already
    /// wrote them.
    /// </summary>
    private void button_Close_Click(object sender, EventArgs e)
      {
			// Sex input data format

			string sexValueForMales   = textBox_SexValueForMales.Text.Trim();
			string sexValueForFemales = textBox_SexValueForFemales.Text.Trim();

			if (string.IsNullOrEmpty(sexValueForMales) || string.IsNullOrEmpty(sexValueForFemales))
				{
				Control controlToFocus;
				string failingSex;
				if (string.IsNullOrEmpty(sexValueForMales))
					{
					controlToFocus		= textBox_SexValueForMales;
					failingSex				= "males";
					}
				else
					{
					controlToFocus		= textBox_SexValueForFemales;
					failingSex				= "females";
					}

				CustomMessageBox.Show(string.Format("The sex value for {0} cannot be empty!", failingSex), "Invalid input...");
				controlToFocus.Focus();
				return;
				}


			// Selected combo items are cast back to their enums and stored only after validation
			// has passed.
			_inputDataFormat.DateFormat_US_European		= (US_European_DateFormat)combobox_DateFormat.GetSelectedEnumValue();
			_inputDataFormat.HeightFormat							= (HeightFormat)comboBox_HeightUnits.GetSelectedEnumValue();
			_inputDataFormat.LungFunctionUnits				= (LungFunctionFormat)comboBox_LungFunctionUnits.GetSelectedEnumValue();
			_inputDataFormat.SexValueForMales					= sexValueForMales;
			_inputDataFormat.SexValueForFemales				= sexValueForFemales;


			Close();
			}

		/// <summary>
		/// Writes the chosen race format into the global Settings.CurrSettings, which the grid rows
		/// consult on every access. It rebuilds the default-race combo from the edited object's
		/// current default, then repaints the grid so each row fetches the code lists of the newly
		/// selected format.
		/// </summary>
		private void comboBox_CurrRacesFormat_SelectedIndexChanged(object sender, EventArgs e)
			{
			Settings.CurrSettings.CurrRaceFormat = (Settings.RaceFormats)comboBox_CurrRacesFormat.GetSelectedEnumValue();

			// Update the comboBox_DefaultRaceIfNoRaceData
			comboBox_DefaultRaceIfNoRaceData.InitItemsFromEnum(_inputDataFormat.DefaultRaceIfNoRaceDataAvailable, true, Race.Unknown, "None");

			dataGridView_Races.Invalidate();
			}

    /// <summary>
    /// Stores the chosen default race straight into the edited object, without waiting for Close.
    /// </summary>
    private void comboBox_DefaultRaceIfNoRaceData_SelectedIndexChanged(object sender, EventArgs e)
      {
			_inputDataFormat.DefaultRaceIfNoRaceDataAvailable = (Race)comboBox_DefaultRaceIfNoRaceData.GetSelectedEnumValue();
			}

    #endregion  // Private methods

		#region Protected methods

		/// <summary>
		/// Standard dispose: releases the designer component container when disposing, then defers
		/// to FormBase.
		/// </summary>
		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#endregion	// Protected methods

    #region Designer implementation

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.button_Close = new Base_Lib.UserControls.NorvovikButton();
			this.groupBox_InputDataFormat = new Base_Lib.UserControls.NorvovikGroupBox();
			this.groupBox_RacesInputDataFormat = new Base_Lib.UserControls.NorvovikGroupBox();
			this.comboBox_DefaultRaceIfNoRaceData = new Base_Lib.UserControls.EnumComboBox();
			this.label_DefaultRaceIfNoRaceData = new Base_Lib.UserControls.NorvovikLabel_M();
			this.dataGridView_Races = new CYLADOR.OpenDatasetForms.SelectInputDataFormatForm.DataGridView_Races();
			this.label_Races = new Base_Lib.UserControls.NorvovikLabel_M();
			this.comboBox_CurrRacesFormat = new Base_Lib.UserControls.EnumComboBox();
			this.comboBox_LungFunctionUnits = new Base_Lib.UserControls.EnumComboBox();
			this.label_LungFunctionUnits = new Base_Lib.UserControls.NorvovikLabel_M();
			this.comboBox_HeightUnits = new Base_Lib.UserControls.EnumComboBox();
			this.label_HeightUnits = new Base_Lib.UserControls.NorvovikLabel_M();
			this.combobox_DateFormat = new Base_Lib.UserControls.EnumComboBox();
			this.label_DateFormat = new Base_Lib.UserControls.NorvovikLabel_M();
			this.button_ResetToDefaults = new Base_Lib.UserControls.NorvovikButton();
			this.groupBox_SexesInputDataFormat = new Base_Lib.UserControls.NorvovikGroupBox();
			this.textBox_SexValueForMales = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
			this.label_SexValueForMales = new Base_Lib.UserControls.NorvovikLabel_M();
			this.textBox_SexValueForFemales = new Base_Lib.UserControls.NorvovikSingleLineTextBox();
			this.label_SexValueForFemales = new Base_Lib.UserControls.NorvovikLabel_M();
			this.groupBox_InputDataFormat.SuspendLayout();
			this.groupBox_RacesInputDataFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Races)).BeginInit();
			this.groupBox_SexesInputDataFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.Location = new System.Drawing.Point(489, 400);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(92, 30);
			this.button_Close.TabIndex = 38;
			this.button_Close.Text = "Close";
			this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// groupBox_InputDataFormat
			// 
			this.groupBox_InputDataFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_InputDataFormat.Controls.Add(this.groupBox_SexesInputDataFormat);
			this.groupBox_InputDataFormat.Controls.Add(this.groupBox_RacesInputDataFormat);
			this.groupBox_InputDataFormat.Controls.Add(this.comboBox_LungFunctionUnits);
			this.groupBox_InputDataFormat.Controls.Add(this.label_LungFunctionUnits);
			this.groupBox_InputDataFormat.Controls.Add(this.comboBox_HeightUnits);
			this.groupBox_InputDataFormat.Controls.Add(this.label_HeightUnits);
			this.groupBox_InputDataFormat.Controls.Add(this.combobox_DateFormat);
			this.groupBox_InputDataFormat.Controls.Add(this.label_DateFormat);
			this.groupBox_InputDataFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_InputDataFormat.Location = new System.Drawing.Point(3, 2);
			this.groupBox_InputDataFormat.Name = "groupBox_InputDataFormat";
			this.groupBox_InputDataFormat.Size = new System.Drawing.Size(580, 392);
			this.groupBox_InputDataFormat.TabIndex = 48;
			this.groupBox_InputDataFormat.TabStop = false;
			this.groupBox_InputDataFormat.Text = "Select Input Data Format:";
			// 
			// groupBox_RacesInputDataFormat
			// 
			this.groupBox_RacesInputDataFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_RacesInputDataFormat.Controls.Add(this.comboBox_DefaultRaceIfNoRaceData);
			this.groupBox_RacesInputDataFormat.Controls.Add(this.label_DefaultRaceIfNoRaceData);
			this.groupBox_RacesInputDataFormat.Controls.Add(this.dataGridView_Races);
			this.groupBox_RacesInputDataFormat.Controls.Add(this.label_Races);
			this.groupBox_RacesInputDataFormat.Controls.Add(this.comboBox_CurrRacesFormat);
			this.groupBox_RacesInputDataFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_RacesInputDataFormat.Location = new System.Drawing.Point(5, 173);
			this.groupBox_RacesInputDataFormat.Name = "groupBox_RacesInputDataFormat";
			this.groupBox_RacesInputDataFormat.Size = new System.Drawing.Size(569, 214);
			this.groupBox_RacesInputDataFormat.TabIndex = 54;
			this.groupBox_RacesInputDataFormat.TabStop = false;
			this.groupBox_RacesInputDataFormat.Text = "Races Input Data Format:";
			// 
			// comboBox_DefaultRaceIfNoRaceData
			// 
			this.comboBox_DefaultRaceIfNoRaceData.FormattingEnabled = true;
			this.comboBox_DefaultRaceIfNoRaceData.Location = new System.Drawing.Point(263, 57);
			this.comboBox_DefaultRaceIfNoRaceData.Name = "comboBox_DefaultRaceIfNoRaceData";
			this.comboBox_DefaultRaceIfNoRaceData.Size = new System.Drawing.Size(190, 25);
			this.comboBox_DefaultRaceIfNoRaceData.TabIndex = 55;
			this.comboBox_DefaultRaceIfNoRaceData.SelectedIndexChanged += new System.EventHandler(this.comboBox_DefaultRaceIfNoRaceData_SelectedIndexChanged);
			// 
			// label_DefaultRaceIfNoRaceData
			// 
			this.label_DefaultRaceIfNoRaceData.AutoSize = true;
			this.label_DefaultRaceIfNoRaceData.Location = new System.Drawing.Point(10, 60);
			this.label_DefaultRaceIfNoRaceData.Name = "label_DefaultRaceIfNoRaceData";
			this.label_DefaultRaceIfNoRaceData.Size = new System.Drawing.Size(247, 17);
			this.label_DefaultRaceIfNoRaceData.TabIndex = 54;
			this.label_DefaultRaceIfNoRaceData.Text = "Default race if no race data available:";
			// 
			// dataGridView_Races
			// 
			this.dataGridView_Races.AllowUserToAddRows = false;
			this.dataGridView_Races.AllowUserToDeleteRows = false;
			this.dataGridView_Races.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView_Races.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridView_Races.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_Races.Location = new System.Drawing.Point(6, 111);
			this.dataGridView_Races.Name = "dataGridView_Races";
			this.dataGridView_Races.Size = new System.Drawing.Size(557, 97);
			this.dataGridView_Races.TabIndex = 53;
			// 
			// label_Races
			// 
			this.label_Races.AutoSize = true;
			this.label_Races.Location = new System.Drawing.Point(10, 89);
			this.label_Races.Name = "label_Races";
			this.label_Races.Size = new System.Drawing.Size(211, 17);
			this.label_Races.TabIndex = 52;
			this.label_Races.Text = "Possible input values for races:";
			// 
			// comboBox_CurrRacesFormat
			// 
			this.comboBox_CurrRacesFormat.FormattingEnabled = true;
			this.comboBox_CurrRacesFormat.Location = new System.Drawing.Point(6, 25);
			this.comboBox_CurrRacesFormat.Name = "comboBox_CurrRacesFormat";
			this.comboBox_CurrRacesFormat.Size = new System.Drawing.Size(194, 25);
			this.comboBox_CurrRacesFormat.TabIndex = 50;
			this.comboBox_CurrRacesFormat.SelectedIndexChanged += new System.EventHandler(this.comboBox_CurrRacesFormat_SelectedIndexChanged);
			// 
			// comboBox_LungFunctionUnits
			// 
			this.comboBox_LungFunctionUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_LungFunctionUnits.FormattingEnabled = true;
			this.comboBox_LungFunctionUnits.Location = new System.Drawing.Point(150, 88);
			this.comboBox_LungFunctionUnits.Name = "comboBox_LungFunctionUnits";
			this.comboBox_LungFunctionUnits.Size = new System.Drawing.Size(424, 25);
			this.comboBox_LungFunctionUnits.TabIndex = 53;
			// 
			// label_LungFunctionUnits
			// 
			this.label_LungFunctionUnits.AutoSize = true;
			this.label_LungFunctionUnits.Location = new System.Drawing.Point(5, 91);
			this.label_LungFunctionUnits.Name = "label_LungFunctionUnits";
			this.label_LungFunctionUnits.Size = new System.Drawing.Size(141, 17);
			this.label_LungFunctionUnits.TabIndex = 52;
			this.label_LungFunctionUnits.Text = "Lung Function Units:";
			// 
			// comboBox_HeightUnits
			// 
			this.comboBox_HeightUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_HeightUnits.FormattingEnabled = true;
			this.comboBox_HeightUnits.Location = new System.Drawing.Point(150, 57);
			this.comboBox_HeightUnits.Name = "comboBox_HeightUnits";
			this.comboBox_HeightUnits.Size = new System.Drawing.Size(424, 25);
			this.comboBox_HeightUnits.TabIndex = 51;
			// 
			// label_HeightUnits
			// 
			this.label_HeightUnits.AutoSize = true;
			this.label_HeightUnits.Location = new System.Drawing.Point(5, 60);
			this.label_HeightUnits.Name = "label_HeightUnits";
			this.label_HeightUnits.Size = new System.Drawing.Size(90, 17);
			this.label_HeightUnits.TabIndex = 50;
			this.label_HeightUnits.Text = "Height Units:";
			// 
			// combobox_DateFormat
			// 
			this.combobox_DateFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.combobox_DateFormat.FormattingEnabled = true;
			this.combobox_DateFormat.Location = new System.Drawing.Point(150, 25);
			this.combobox_DateFormat.Name = "combobox_DateFormat";
			this.combobox_DateFormat.Size = new System.Drawing.Size(424, 25);
			this.combobox_DateFormat.TabIndex = 49;
			// 
			// label_DateFormat
			// 
			this.label_DateFormat.AutoSize = true;
			this.label_DateFormat.Location = new System.Drawing.Point(5, 28);
			this.label_DateFormat.Name = "label_DateFormat";
			this.label_DateFormat.Size = new System.Drawing.Size(94, 17);
			this.label_DateFormat.TabIndex = 48;
			this.label_DateFormat.Text = "Date Format:";
			// 
			// button_ResetToDefaults
			// 
			this.button_ResetToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_ResetToDefaults.Location = new System.Drawing.Point(341, 400);
			this.button_ResetToDefaults.Name = "button_ResetToDefaults";
			this.button_ResetToDefaults.Size = new System.Drawing.Size(142, 30);
			this.button_ResetToDefaults.TabIndex = 54;
			this.button_ResetToDefaults.Text = "Reset to Defaults";
			this.button_ResetToDefaults.Click += new System.EventHandler(this.button_ResetToDefaults_Click);
			// 
			// groupBox_SexesInputDataFormat
			// 
			this.groupBox_SexesInputDataFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_SexesInputDataFormat.Controls.Add(this.textBox_SexValueForFemales);
			this.groupBox_SexesInputDataFormat.Controls.Add(this.label_SexValueForFemales);
			this.groupBox_SexesInputDataFormat.Controls.Add(this.textBox_SexValueForMales);
			this.groupBox_SexesInputDataFormat.Controls.Add(this.label_SexValueForMales);
			this.groupBox_SexesInputDataFormat.Location = new System.Drawing.Point(5, 119);
			this.groupBox_SexesInputDataFormat.Name = "groupBox_SexesInputDataFormat";
			this.groupBox_SexesInputDataFormat.Size = new System.Drawing.Size(569, 50);
			this.groupBox_SexesInputDataFormat.TabIndex = 58;
			this.groupBox_SexesInputDataFormat.TabStop = false;
			this.groupBox_SexesInputDataFormat.Text = "Sexes Input Data Format:";
			// 
			// textBox_SexValueForMales
			// 
			this.textBox_SexValueForMales.Location = new System.Drawing.Point(119, 19);
			this.textBox_SexValueForMales.MaxLength = 20;
			this.textBox_SexValueForMales.Name = "textBox_SexValueForMales";
			this.textBox_SexValueForMales.Size = new System.Drawing.Size(79, 24);
			this.textBox_SexValueForMales.TabIndex = 58;
			// 
			// label_SexValueForMales
			// 
			this.label_SexValueForMales.AutoSize = true;
			this.label_SexValueForMales.Location = new System.Drawing.Point(3, 22);
			this.label_SexValueForMales.Name = "label_SexValueForMales";
			this.label_SexValueForMales.Size = new System.Drawing.Size(111, 17);
			this.label_SexValueForMales.TabIndex = 57;
			this.label_SexValueForMales.Text = "Value for Males:";
			// 
			// textBox_SexValueForFemales
			// 
			this.textBox_SexValueForFemales.Location = new System.Drawing.Point(356, 19);
			this.textBox_SexValueForFemales.MaxLength = 20;
			this.textBox_SexValueForFemales.Name = "textBox_SexValueForFemales";
			this.textBox_SexValueForFemales.Size = new System.Drawing.Size(79, 24);
			this.textBox_SexValueForFemales.TabIndex = 60;
			// 
			// label_SexValueForFemales
			// 
			this.label_SexValueForFemales.AutoSize = true;
			this.label_SexValueForFemales.Location = new System.Drawing.Point(221, 22);
			this.label_SexValueForFemales.Name = "label_SexValueForFemales";
			this.label_SexValueForFemales.Size = new System.Drawing.Size(130, 17);
			this.label_SexValueForFemales.TabIndex = 59;
			this.label_SexValueForFemales.Text = "Value for Females:";
			// 
			// SelectInputDataFormatForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(587, 436);
			this.Controls.Add(this.button_ResetToDefaults);
			this.Controls.Add(this.groupBox_InputDataFormat);
			this.Controls.Add(this.button_Close);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(412, 401);
			this.Name = "SelectInputDataFormatForm";
			this.Text = "Input Data Format";
			this.groupBox_InputDataFormat.ResumeLayout(false);
			this.groupBox_InputDataFormat.PerformLayout();
			this.groupBox_RacesInputDataFormat.ResumeLayout(false);
			this.groupBox_RacesInputDataFormat.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_Races)).EndInit();
			this.groupBox_SexesInputDataFormat.ResumeLayout(false);
			this.groupBox_SexesInputDataFormat.PerformLayout();
			this.ResumeLayout(false);

			}
		#endregion Windows Form Designer generated code

    #endregion  // Designer implementation

    #region UI controls

    private SpirolaButton button_Close;
    private SpirolaGroupBox groupBox_InputDataFormat;
    private EnumComboBox comboBox_LungFunctionUnits;
    private SpirolaLabel_M label_LungFunctionUnits;
    private EnumComboBox comboBox_HeightUnits;
    private SpirolaLabel_M label_HeightUnits;
    private EnumComboBox combobox_DateFormat;
    private SpirolaLabel_M label_DateFormat;
    private SpirolaGroupBox groupBox_RacesInputDataFormat;
    private SpirolaLabel_M label_Races;
    private EnumComboBox comboBox_CurrRacesFormat;
    private SpirolaButton button_ResetToDefaults;
    /// <summary>
    /// Instance of the nested grid type declared below; its rows are created in
    /// InitializeDataGridView.
    /// </summary>
    private DataGridView_Races dataGridView_Races;
    private SpirolaLabel_M label_DefaultRaceIfNoRaceData;
    private EnumComboBox comboBox_DefaultRaceIfNoRaceData;
    private SpirolaGroupBox groupBox_SexesInputDataFormat;
    private SpirolaSingleLineTextBox textBox_SexValueForMales;
    private SpirolaLabel_M label_SexValueForMales;
    private SpirolaSingleLineTextBox textBox_SexValueForFemales;
    private SpirolaLabel_M label_SexValueForFemales;

    #endregion	// UI controls

    //######################################################################################

    #region Nested classes

    #region DataGridView_Races

    public class DataGridView_Races : SpirolaAdvancedDataGridView
      {
      #region Private members

      /// <summary>
      /// Back-reference set by InitializeDataGridView and left null before that call. Each
      /// RaceDatasourceObject follows it to reach the form's _inputDataFormat.
      /// </summary>
      protected SelectInputDataFormatForm _selectInputDataFormatForm;

      #endregion  // Private members

      /// <summary>
      /// Configures the grid, binds a fresh empty DataSource_Races, then adds one row per race in
      /// RacesFormatInfo.AllRaces. The form reference is stored before any row exists because the
      /// grid reads row properties, which dereference it, as soon as rows are added to the bound
      /// list. Editing starts on cell entry, and rows cannot be added, deleted or reordered by the
      /// user.
      /// </summary>
      public void InitializeDataGridView(SelectInputDataFormatForm selectInputDataFormatForm)
        {
        InitializeDataGridView(false, false, false, DataGridViewTriState.True, Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts);

        _selectInputDataFormatForm = selectInputDataFormatForm;

        DataSource_Races dataSource_Races = new DataSource_Races();

        DataSource = dataSource_Races;

        EditMode                        = DataGridViewEditMode.EditOnEnter;
        AllowUserToAddRows              = false;
        AllowUserToDeleteRows           = false;
        AllowUserToOrderColumns         = false;
        SelectionMode                   = DataGridViewSelectionMode.CellSelect;

        // Add the rows to the datasource
        foreach (Race race in RacesFormatInfo.AllRaces)
          dataSource_Races.Add(new RaceDatasourceObject(race, this));
        }

      /// <summary>
      /// Typed view of the base DataSource. The getter casts, so it throws if the base holds a list
      /// of another type.
      /// </summary>
      public DataSource_Races DataSource
        {
        get
          {
          return (DataSource_Races)base.DataSource;
          }
        set
          {
          base.DataSource = value;
          }
        }



      #region Oerride methods

      /// <summary>
      /// Shades the Race column light gray, the one read-only column, and skips header cells, which
      /// have negative indices. The column index is turned into a ColumnNames value, so column
      /// order must match the enum order.
      /// </summary>
      protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
        base.OnCellFormatting(e);

        if (e.ColumnIndex < 0 || e.RowIndex < 0)
          return;

        ColumnNames columnName = (ColumnNames)HelperFunctions.GetEnumValue(e.ColumnIndex, typeof(ColumnNames));

        if (columnName == ColumnNames.Race)
          {
          e.CellStyle.BackColor = Color.LightGray;
          }
        } // OnCellFormatting

      /// <summary>
      /// Repaints the whole grid after leaving a data cell. An edit can remove or append an entry
      /// and shift the other values of that race. For example, clearing Value 1 in ["A","B"] gives
      /// ["B"], and only a full redraw moves "B" into Value 1.
      /// </summary>
      protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
        base.OnCellLeave(e);

        if (e.ColumnIndex < 0 || e.RowIndex < 0)
          return;

        Invalidate();
        } // OnCellLeave

      #endregion  // Oerride methods

      #region AbstractDataGridView Members


      /// <summary>
      /// One column per ColumnNames member: the race name plus three code slots.
      /// </summary>
      protected override int NumOfColumns
        {
        get
          {
          return 4;
          }
        }

      /// <summary>
      /// Maps colInd to a ColumnNames value by enum declaration order. Index 0 becomes the
      /// read-only Race column bound to RaceToStr; indices 1 to 3 become editable columns bound to
      /// ColValue_1 to ColValue_3. For example, colInd 2 gives ValueInDB_2 and the DataPropertyName
      /// "ColValue_2". Every column is centred, unsortable and 100 pixels wide.
      /// </summary>
      protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
        {
        ColumnNames columnName = (ColumnNames)Enum.GetValues(typeof(ColumnNames)).GetValue(colInd);

        DataGridViewColumn	 dataGridViewColumn = null;

        
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn	= null;
        int width = 0;
        

        bool isReadOnly = true;		

        if (columnName == ColumnNames.Race)
          {
          dataGridViewTextBoxColumn										= new DataGridViewTextBoxColumn();
          dataGridViewColumn													= dataGridViewTextBoxColumn;

          width																				= 100;
          dataGridViewColumn.DataPropertyName					= "RaceToStr";
          }
        else if (columnName == ColumnNames.ValueInDB_1 || columnName == ColumnNames.ValueInDB_2 || columnName == ColumnNames.ValueInDB_3)
          {
          dataGridViewTextBoxColumn										= new DataGridViewTextBoxColumn();
          dataGridViewColumn													= dataGridViewTextBoxColumn;

          isReadOnly																	= false;

          width																				= 100;

          int colValueIndex;
          if (columnName == ColumnNames.ValueInDB_1)
            colValueIndex													= 1;
          else if (columnName == ColumnNames.ValueInDB_2)
            colValueIndex													= 2;
          else
            colValueIndex													= 3;

          dataGridViewColumn.DataPropertyName					= string.Format("ColValue_{0}", colValueIndex);
          }

        dataGridViewColumn.ReadOnly										= isReadOnly;

        dataGridViewColumn.DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleCenter;
        dataGridViewColumn.SortMode										= DataGridViewColumnSortMode.NotSortable;
        dataGridViewColumn.HeaderText									= HelperFunctions.EnumToString(columnName);
        dataGridViewColumn.Name												= columnName.ToString();
        dataGridViewColumn.Width											= width;
        // A minimum equal to the width keeps users from shrinking a column below 100 pixels.
        dataGridViewColumn.MinimumWidth								= dataGridViewColumn.Width;

        return dataGridViewColumn;
        }
      #endregion


      /// <summary>
      /// Declaration order sets both the column order and the index mapping used in
      /// CreateDataGridViewColumn and OnCellFormatting.
      /// </summary>
      public enum ColumnNames
        {
        [System.ComponentModel.Description("Race")]
        Race,
        [System.ComponentModel.Description("Value 1")]
        ValueInDB_1,
        [System.ComponentModel.Description("Value 2")]
        ValueInDB_2,
        [System.ComponentModel.Description("Value 3")]
        ValueInDB_3,
        }


      /// <summary>
      /// Returns a new, empty race list of the same type InitializeDataGridView binds.
      /// </summary>
      public override IBindingList CreateBindingListDataSource()
        {
        return new DataSource_Races();
        }

      #region DataSource_Races

      /// <summary>
      /// A BindingList, so each Add in InitializeDataGridView raises a list-change notification the
      /// bound grid uses to show the new row.
      /// </summary>
      public class DataSource_Races : BindingList<RaceDatasourceObject>
        {
        public DataSource_Races()
          {
          }
        }
      #endregion



      #region RaceDatasourceObject

      /// <summary>
      /// One grid row per race. It stores only the race and the grid, and every code get or set
      /// goes to the live list held in the edited object for the current race format. The same row
      /// therefore shows different values after the format changes.
      /// </summary>
      public class RaceDatasourceObject
        {
        #region Private members

        protected Race _race;
        protected DataGridView_Races _dataGridView_Races;

        #endregion  // Private members

        public RaceDatasourceObject(Race race, DataGridView_Races dataGridView_Races)
          {
          _race                   = race;
          _dataGridView_Races     = dataGridView_Races;
          }

        public string RaceToStr
          {
          get
            {
            return HelperFunctions.EnumToString(_race);
            }
          }


        /// <summary>
        /// Value columns use 1-based names over 0-based list indexes: ColValue_1 is index 0,
        /// ColValue_2 is index 1 and ColValue_3 is index 2.
        /// </summary>
        public string ColValue_1
          {
          get
            {
            return GetColValue(0);
            }
          set
            {
            SetColValue(0, value);
            }
          }

        public string ColValue_2
          {
          get
            {
            return GetColValue(1);
            }
          set
            {
            SetColValue(1, value);
            }
          }

        public string ColValue_3
          {
          get
            {
            return GetColValue(2);
            }
          set
            {
            SetColValue(2, value);
            }
          }

        /// <summary>
        /// Looks up the current format's list on every call, so no value is cached. An index past
        /// the end yields an empty string. For example, with ["W","White"] ColValue_3 (index 2)
        /// shows blank.
        /// </summary>
        public string GetColValue(int index)
          {
          RacesFormatInfo	currRacesFormatInfo		= _dataGridView_Races._selectInputDataFormatForm._inputDataFormat.RacesFormatInfos.GetRacesFormatInfo(Settings.CurrSettings.CurrRaceFormat);
          List<string>		strValuesInDBForRace	= currRacesFormatInfo.GetColValuesInDBForRace(_race);

          if (index >= strValuesInDBForRace.Count)
            return string.Empty;

          return strValuesInDBForRace[index];
          }

        /// <summary>
        /// Normalises null to empty and trims anything else. Writing an empty value removes that
        /// entry only if the index exists and the race has more than one code, so each race keeps
        /// at least one. Clearing the only code does nothing, and the next repaint shows it again.
        /// A non-empty value past the end is appended rather than placed at the index. For example,
        /// with ["A"], typing "X" in Value 3 gives ["A","X"], and "X" then appears in Value 2.
        /// </summary>
        public void SetColValue(int index, string colValue)
          {
          if (colValue == null)
            colValue = string.Empty;
          else
            colValue = colValue.Trim();

          RacesFormatInfo	currRacesFormatInfo		= _dataGridView_Races._selectInputDataFormatForm._inputDataFormat.RacesFormatInfos.GetRacesFormatInfo(Settings.CurrSettings.CurrRaceFormat);
          List<string>		strValuesInDBForRace	= currRacesFormatInfo.GetColValuesInDBForRace(_race);

          if (colValue == string.Empty)
            {
            // Trying to erase the value in this location.
            // We can erase it only if it's not the only value in the list -
            // i.e. count of items in strValuesInDBForRace is > 1
            if (strValuesInDBForRace.Count > 1 && index < strValuesInDBForRace.Count)
              strValuesInDBForRace.RemoveAt(index);

            return;
            }

          if (strValuesInDBForRace.Count <= index)
            strValuesInDBForRace.Add(colValue);
          else
            strValuesInDBForRace[index] = colValue;
          }

        } // RaceDatasourceObject
      #endregion // RaceDatasourceObject
      }
    #endregion  // DataGridView_Races
    #endregion  // Nested classes
    }
  }
