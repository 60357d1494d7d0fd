using System;
using System.ComponentModel;
using System.Windows.Forms;
using Base_Lib.Settings;

namespace Base_Lib.UserControls.GridViews
{
	/// <summary>
	/// Text cell whose value is a string; subclasses choose between the date picker editor and the
	/// masked text editor.
	/// </summary>
	public abstract class NorvovikDateTimeCell : DataGridViewTextBoxCell
	{
  		protected NorvovikDatePickerGridViewControl _datePickerGridViewControl;
		protected NorvovikMaskedDateTimeGridViewTextBox _maskedDateTimeGridViewTextBox;

		protected abstract bool IsDatePickerCell { get; }

		public HelperFunctions.DateValidityStatus GetCurrDateStr(out string currDateToStr)
        {
            // A null edited value is treated as empty text before parsing.
            string currText = this.EditedFormattedValue == null ? string.Empty : this.EditedFormattedValue.ToString();
            
            DateTime dateTimeVal;
            int? year;
            int? month;
            int? day;

            return HelperFunctions.TryParseDate(currText, out dateTimeVal, out currDateToStr, out year, out month, out day);
        }

		public override System.Type EditType
		{
			get
			{
				// Must match the cast made in InitializeEditingControl, or that cast fails.
				return IsDatePickerCell ? typeof(NorvovikDatePickerGridViewControl)
					: typeof(NorvovikMaskedDateTimeGridViewTextBox);
			}
		}


 		public override Type ValueType
		{
			get
			{
				// Return the type of the value that NorvovikDatePickerCell contains.
				return typeof(string);
			}
		}


		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
			DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Stop early because there is no real row to edit.
			if (rowIndex < 0)
			{
				//documentation says that initialFormattedValue is null if rowIndex is < 0
				return;
			}

			// Both references are cleared first so that only the editor for this edit is non-null
			// when the text is set below.
			_datePickerGridViewControl = null;
			_maskedDateTimeGridViewTextBox = null;
			// Mono's DataGridViewTextBoxCell puts its own text box in the place of the editor that the
			// grid made from EditType (and already added to the grid); .NET's adds the editor to the grid.
			if (DataGridView.EditingControl.Parent != DataGridView)
			{
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			}

			INorvovikDateTimeGridViewEditingControl edControl = null;

			if (IsDatePickerCell) //default font of dateTimePicker (Microsoft Sans Serif) is the default font for dataGridViewCells
			{
				// The grid has already created the editor from EditType, so this cast holds.
				_datePickerGridViewControl = (NorvovikDatePickerGridViewControl)DataGridView.EditingControl;
				edControl = _datePickerGridViewControl;
			}
			else
			{
				_maskedDateTimeGridViewTextBox = (NorvovikMaskedDateTimeGridViewTextBox)DataGridView.EditingControl;
				// The grid decides when to leave the cell, so a wrong date does not keep focus in
				// the text box.
				_maskedDateTimeGridViewTextBox.StayOnControlIfWrongDate = false;
				_maskedDateTimeGridViewTextBox.DisplayName = DataGridView.Columns[ColumnIndex].HeaderText;

				edControl = _maskedDateTimeGridViewTextBox;
			}

			// Set the value of the editing control to the current cell value.

			edControl.EditingControlColIndex = ColumnIndex;

			DateTime dateTimeVal;
			int? year;
			int? month;
			int? day;
			string currDateToStr;
			// Null, empty or invalid values all start the editor empty; the checks run left to
			// right, so ToString is never called on null.
			if ((Value == null) || (Value.ToString() == string.Empty)
				|| (HelperFunctions.TryParseDate(Value.ToString(), out dateTimeVal, out currDateToStr, out day, out month, out year)
				!= HelperFunctions.DateValidityStatus.Valid))
			{
				//err:
				currDateToStr = string.Empty;
			}

			if (_maskedDateTimeGridViewTextBox != null)
			{
				_maskedDateTimeGridViewTextBox.CurrDateToStr = currDateToStr;
			}
			else if (_datePickerGridViewControl != null)
			{
				_datePickerGridViewControl.Text = currDateToStr;
			}

		}

	}
}
