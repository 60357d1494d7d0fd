/*
 * Modal dialog that edits a dataset filter: the user either keeps the whole dataset or restricts
 * it by date ranges for the first and last test. The constructor seeds the four date pickers and
 * the radio buttons from the filter. Ok writes the radio choice and, when a range is in use, the
 * picker dates back into `_datasetFilter`; Cancel leaves it untouched. The static show method
 * returns that field once the dialog closes. The date group box is enabled only while the
 * sub-dataset radio button is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYLADOR.SpirolaSettings;
using Base_Lib.UserControls;

namespace CYLADOR.OpenDatasetForms
{
    using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

    public class FilterSelectedDatasetForm : Base_Lib.UserControls.FormBase
    {
        #region Components

        private IContainer components;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_FirstLastDateRanges;
        private Base_Lib.UserControls.NorvovikLabel_M label_FirstTestFilterTitle;
        private Base_Lib.UserControls.NorvovikLabel_M labelFirstTestStartDate;
        private Base_Lib.UserControls.NorvovikDateTimePicker dateTimePicker_FirstTestStartDate;
        private Base_Lib.UserControls.NorvovikDateTimePicker dateTimePicker_FirstTestEndDate;
        private Base_Lib.UserControls.NorvovikLabel_M labelFirstTestEndDate;
        private Base_Lib.UserControls.NorvovikLabel_M label_LastTestFilterTitle;
        private Base_Lib.UserControls.NorvovikLabel_M labelLastTestStartDate;
        private Base_Lib.UserControls.NorvovikDateTimePicker dateTimePicker_LastTestStartDate;
        private Base_Lib.UserControls.NorvovikDateTimePicker dateTimePicker_LastTestEndDate;
        private Base_Lib.UserControls.NorvovikLabel_M labelLastTestEndDate;
        private Base_Lib.UserControls.NorvovikRadioButton_LabelStylText radioButton_WholeDataSet;
        private Base_Lib.UserControls.NorvovikRadioButton_LabelStylText radioButton_SubDataSet;
        private Base_Lib.UserControls.NorvovikLabel_M label_SelectSubset;
        private Base_Lib.UserControls.NorvovikButton button_Ok;
        private Base_Lib.UserControls.NorvovikButton button_Cancel;

        #endregion

        /// <summary>
        /// Filter under edit: assigned in the constructor, changed only by Ok, and returned by
        /// ShowFilterSelectedDatasetForm.
        /// </summary>
        protected SpirolaSettings.DatasetFilter _datasetFilter;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox_FirstLastDateRanges = new Base_Lib.UserControls.NorvovikGroupBox();
            this.label_FirstTestFilterTitle = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelFirstTestStartDate = new Base_Lib.UserControls.NorvovikLabel_M();
            this.dateTimePicker_FirstTestStartDate = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.dateTimePicker_FirstTestEndDate = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.labelFirstTestEndDate = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_LastTestFilterTitle = new Base_Lib.UserControls.NorvovikLabel_M();
            this.labelLastTestStartDate = new Base_Lib.UserControls.NorvovikLabel_M();
            this.dateTimePicker_LastTestStartDate = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.dateTimePicker_LastTestEndDate = new Base_Lib.UserControls.NorvovikDateTimePicker();
            this.labelLastTestEndDate = new Base_Lib.UserControls.NorvovikLabel_M();
            this.radioButton_WholeDataSet = new Base_Lib.UserControls.NorvovikRadioButton_LabelStylText();
            this.radioButton_SubDataSet = new Base_Lib.UserControls.NorvovikRadioButton_LabelStylText();
            this.label_SelectSubset = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_Ok = new Base_Lib.UserControls.NorvovikButton();
            this.button_Cancel = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_FirstLastDateRanges.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_FirstLastDateRanges
            // 
            this.groupBox_FirstLastDateRanges.Controls.Add(this.label_FirstTestFilterTitle);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.labelFirstTestStartDate);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.dateTimePicker_FirstTestStartDate);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.dateTimePicker_FirstTestEndDate);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.labelFirstTestEndDate);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.label_LastTestFilterTitle);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.labelLastTestStartDate);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.dateTimePicker_LastTestStartDate);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.dateTimePicker_LastTestEndDate);
            this.groupBox_FirstLastDateRanges.Controls.Add(this.labelLastTestEndDate);
            this.groupBox_FirstLastDateRanges.Enabled = false;
            this.groupBox_FirstLastDateRanges.Location = new System.Drawing.Point(9, 74);
            this.groupBox_FirstLastDateRanges.Name = "groupBox_FirstLastDateRanges";
            this.groupBox_FirstLastDateRanges.Size = new System.Drawing.Size(433, 74);
            this.groupBox_FirstLastDateRanges.TabIndex = 35;
            this.groupBox_FirstLastDateRanges.TabStop = false;
            // 
            // label_FirstTestFilterTitle
            // 
            this.label_FirstTestFilterTitle.AutoSize = true;
            this.label_FirstTestFilterTitle.Location = new System.Drawing.Point(6, 17);
            this.label_FirstTestFilterTitle.Name = "label_FirstTestFilterTitle";
            this.label_FirstTestFilterTitle.Size = new System.Drawing.Size(70, 17);
            this.label_FirstTestFilterTitle.TabIndex = 39;
            this.label_FirstTestFilterTitle.Text = "First Test";
            this.label_FirstTestFilterTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFirstTestStartDate
            // 
            this.labelFirstTestStartDate.AutoSize = true;
            this.labelFirstTestStartDate.Location = new System.Drawing.Point(96, 17);
            this.labelFirstTestStartDate.Name = "labelFirstTestStartDate";
            this.labelFirstTestStartDate.Size = new System.Drawing.Size(47, 17);
            this.labelFirstTestStartDate.TabIndex = 38;
            this.labelFirstTestStartDate.Text = "From:";
            this.labelFirstTestStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePicker_FirstTestStartDate
            // 
            this.dateTimePicker_FirstTestStartDate.CustomFormat = "";
            this.dateTimePicker_FirstTestStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_FirstTestStartDate.Location = new System.Drawing.Point(153, 14);
            this.dateTimePicker_FirstTestStartDate.Name = "dateTimePicker_FirstTestStartDate";
            this.dateTimePicker_FirstTestStartDate.Size = new System.Drawing.Size(115, 24);
            this.dateTimePicker_FirstTestStartDate.TabIndex = 35;
            this.dateTimePicker_FirstTestStartDate.Value = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            // 
            // dateTimePicker_FirstTestEndDate
            // 
            this.dateTimePicker_FirstTestEndDate.CustomFormat = "";
            this.dateTimePicker_FirstTestEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_FirstTestEndDate.Location = new System.Drawing.Point(309, 14);
            this.dateTimePicker_FirstTestEndDate.Name = "dateTimePicker_FirstTestEndDate";
            this.dateTimePicker_FirstTestEndDate.Size = new System.Drawing.Size(115, 24);
            this.dateTimePicker_FirstTestEndDate.TabIndex = 36;
            this.dateTimePicker_FirstTestEndDate.Value = new System.DateTime(2008, 2, 12, 0, 0, 0, 0);
            // 
            // labelFirstTestEndDate
            // 
            this.labelFirstTestEndDate.AutoSize = true;
            this.labelFirstTestEndDate.Location = new System.Drawing.Point(271, 17);
            this.labelFirstTestEndDate.Name = "labelFirstTestEndDate";
            this.labelFirstTestEndDate.Size = new System.Drawing.Size(29, 17);
            this.labelFirstTestEndDate.TabIndex = 37;
            this.labelFirstTestEndDate.Text = "To:";
            this.labelFirstTestEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_LastTestFilterTitle
            // 
            this.label_LastTestFilterTitle.AutoSize = true;
            this.label_LastTestFilterTitle.Location = new System.Drawing.Point(6, 47);
            this.label_LastTestFilterTitle.Name = "label_LastTestFilterTitle";
            this.label_LastTestFilterTitle.Size = new System.Drawing.Size(69, 17);
            this.label_LastTestFilterTitle.TabIndex = 34;
            this.label_LastTestFilterTitle.Text = "Last Test";
            this.label_LastTestFilterTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLastTestStartDate
            // 
            this.labelLastTestStartDate.AutoSize = true;
            this.labelLastTestStartDate.Location = new System.Drawing.Point(96, 47);
            this.labelLastTestStartDate.Name = "labelLastTestStartDate";
            this.labelLastTestStartDate.Size = new System.Drawing.Size(47, 17);
            this.labelLastTestStartDate.TabIndex = 33;
            this.labelLastTestStartDate.Text = "From:";
            this.labelLastTestStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePicker_LastTestStartDate
            // 
            this.dateTimePicker_LastTestStartDate.CustomFormat = "";
            this.dateTimePicker_LastTestStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_LastTestStartDate.Location = new System.Drawing.Point(153, 44);
            this.dateTimePicker_LastTestStartDate.Name = "dateTimePicker_LastTestStartDate";
            this.dateTimePicker_LastTestStartDate.Size = new System.Drawing.Size(115, 24);
            this.dateTimePicker_LastTestStartDate.TabIndex = 30;
            this.dateTimePicker_LastTestStartDate.Value = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            // 
            // dateTimePicker_LastTestEndDate
            // 
            this.dateTimePicker_LastTestEndDate.CustomFormat = "";
            this.dateTimePicker_LastTestEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_LastTestEndDate.Location = new System.Drawing.Point(309, 44);
            this.dateTimePicker_LastTestEndDate.Name = "dateTimePicker_LastTestEndDate";
            this.dateTimePicker_LastTestEndDate.Size = new System.Drawing.Size(115, 24);
            this.dateTimePicker_LastTestEndDate.TabIndex = 31;
            this.dateTimePicker_LastTestEndDate.Value = new System.DateTime(2008, 2, 12, 0, 0, 0, 0);
            // 
            // labelLastTestEndDate
            // 
            this.labelLastTestEndDate.AutoSize = true;
            this.labelLastTestEndDate.Location = new System.Drawing.Point(271, 47);
            this.labelLastTestEndDate.Name = "labelLastTestEndDate";
            this.labelLastTestEndDate.Size = new System.Drawing.Size(29, 17);
            this.labelLastTestEndDate.TabIndex = 32;
            this.labelLastTestEndDate.Text = "To:";
            this.labelLastTestEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButton_WholeDataSet
            // 
            this.radioButton_WholeDataSet.AutoSize = true;
            this.radioButton_WholeDataSet.Checked = true;
            this.radioButton_WholeDataSet.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_WholeDataSet.Location = new System.Drawing.Point(12, 33);
            this.radioButton_WholeDataSet.Name = "radioButton_WholeDataSet";
            this.radioButton_WholeDataSet.Size = new System.Drawing.Size(129, 21);
            this.radioButton_WholeDataSet.TabIndex = 33;
            this.radioButton_WholeDataSet.TabStop = true;
            this.radioButton_WholeDataSet.Text = "Whole Data Set";
            this.radioButton_WholeDataSet.CheckedChanged += new System.EventHandler(this.radioButton_WholeDataSet_CheckedChanged);
            // 
            // radioButton_SubDataSet
            // 
            this.radioButton_SubDataSet.AutoSize = true;
            this.radioButton_SubDataSet.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_SubDataSet.Location = new System.Drawing.Point(12, 55);
            this.radioButton_SubDataSet.Name = "radioButton_SubDataSet";
            this.radioButton_SubDataSet.Size = new System.Drawing.Size(128, 21);
            this.radioButton_SubDataSet.TabIndex = 34;
            this.radioButton_SubDataSet.Text = "First/Last Test  ";
            this.radioButton_SubDataSet.CheckedChanged += new System.EventHandler(this.radioButton_SubDataSet_CheckedChanged);
            // 
            // label_SelectSubset
            // 
            this.label_SelectSubset.AutoSize = true;
            this.label_SelectSubset.Location = new System.Drawing.Point(6, 9);
            this.label_SelectSubset.Name = "label_SelectSubset";
            this.label_SelectSubset.Size = new System.Drawing.Size(138, 17);
            this.label_SelectSubset.TabIndex = 36;
            this.label_SelectSubset.Text = "Select Data Subset:";
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(257, 154);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(89, 30);
            this.button_Ok.TabIndex = 37;
            this.button_Ok.Text = "Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Close_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(350, 154);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(92, 30);
            this.button_Cancel.TabIndex = 38;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Ok_Close_Click);
            // 
            // FilterSelectedDatasetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 189);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.label_SelectSubset);
            this.Controls.Add(this.groupBox_FirstLastDateRanges);
            this.Controls.Add(this.radioButton_WholeDataSet);
            this.Controls.Add(this.radioButton_SubDataSet);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(457, 223);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(457, 223);
            this.Name = "FilterSelectedDatasetForm";
            this.Text = "Data Subset";
            this.groupBox_FirstLastDateRanges.ResumeLayout(false);
            this.groupBox_FirstLastDateRanges.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        /// <summary>
        /// InitializeComponent must run first because InitControlsAtRuntime writes to the pickers
        /// and radio buttons it creates, and `_datasetFilter` must be set before that call reads
        /// it.
        /// </summary>
        protected FilterSelectedDatasetForm(SpirolaSettings.DatasetFilter currDatasetFilter)
        {
            InitializeComponent();

            _datasetFilter = currDatasetFilter;
            InitControlsAtRuntime();
        }

        /// <summary>
        /// Blocks until the dialog closes; after Cancel or closing the window the filter comes back
        /// without changes made by this form.
        /// </summary>
        public static SpirolaSettings.DatasetFilter ShowFilterSelectedDatasetForm(SpirolaSettings.DatasetFilter currDatasetFilter)
        {
            FilterSelectedDatasetForm form = new FilterSelectedDatasetForm(currDatasetFilter);
            form.ShowDialog();
            return form._datasetFilter;
        }

        private void InitControlsAtRuntime()
        {
            // Read once so both end pickers get the same default moment.
            DateTime CurrDateTime = DateTime.Now;
            // Unset start dates fall back to MIN_ALLOWED_TEST_DATE and unset end dates to now;
            // e.g. a filter with only FirstTestRange_Start set shows that date as start and the
            // current time as end.
            dateTimePicker_FirstTestStartDate.Value = _datasetFilter.FirstTestRange_Start.HasValue ?
                _datasetFilter.FirstTestRange_Start.Value : SpirolaSettings.MIN_ALLOWED_TEST_DATE;
            dateTimePicker_FirstTestEndDate.Value = _datasetFilter.FirstTestRange_End.HasValue ?
                _datasetFilter.FirstTestRange_End.Value : CurrDateTime;
            dateTimePicker_LastTestStartDate.Value = _datasetFilter.LastTestRange_Start.HasValue ?
                _datasetFilter.LastTestRange_Start.Value : SpirolaSettings.MIN_ALLOWED_TEST_DATE;
            dateTimePicker_LastTestEndDate.Value = _datasetFilter.LastTestRange_End.HasValue ?
                _datasetFilter.LastTestRange_End.Value : CurrDateTime;

            // Assigning Checked its current value raises no CheckedChanged, so when the radio
            // already matches the stored flag the group box state is applied here directly;
            // otherwise the assignment below fires the handler, which applies it.
            if (radioButton_SubDataSet.Checked == _datasetFilter.UseFirstLastTestRange)
            {
                OnSubDatasetRadioButtonCheckedChanged();
            }
            else
            {
                radioButton_SubDataSet.Checked = _datasetFilter.UseFirstLastTestRange;
            }
        }

        protected override bool ShouldHideOpeningForm
        {
            get { return false; } //keep main form since there is no new form and we do not need to change the main form
        }

        private void button_Ok_Close_Click(object sender, EventArgs e)
        {
            // Ok and Cancel share this handler; any sender other than Cancel is treated as Ok.
            if (sender != button_Cancel) //Ok pressed.
            {
                // The flag is read back from the filter after being set, and dates are copied only
                // when it is true, so choosing the whole dataset keeps the previously stored
                // dates.
                _datasetFilter.SetUseFirstLastTestRange(radioButton_SubDataSet.Checked, true);
                if (_datasetFilter.UseFirstLastTestRange)
                {
                    _datasetFilter.FirstTestRange_Start = dateTimePicker_FirstTestStartDate.Value;
                    _datasetFilter.FirstTestRange_End = dateTimePicker_FirstTestEndDate.Value;
                    _datasetFilter.LastTestRange_Start = dateTimePicker_LastTestStartDate.Value;
                    _datasetFilter.LastTestRange_End = dateTimePicker_LastTestEndDate.Value;
                }
            }

            Close();
        }

        /// <summary>
        /// Switching options raises CheckedChanged on both radio buttons, so this shared update can
        /// run twice with the same result.
        /// </summary>
        private void radioButton_WholeDataSet_CheckedChanged(object sender, EventArgs e)
        {
            OnSubDatasetRadioButtonCheckedChanged();
        }

        private void radioButton_SubDataSet_CheckedChanged(object sender, EventArgs e)
        {
            OnSubDatasetRadioButtonCheckedChanged();
        }

        protected void OnSubDatasetRadioButtonCheckedChanged()
        {
            // The date pickers are editable only while the first/last test option is checked.
            groupBox_FirstLastDateRanges.Enabled = radioButton_SubDataSet.Checked;
        }
    }
}
