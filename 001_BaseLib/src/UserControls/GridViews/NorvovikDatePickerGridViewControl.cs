/*
 * Date picker that serves as a grid editing control. Every ValueChanged marks the edit as changed
 * and tells the grid the current cell is dirty. The formatted value is the short date string.
 * Setting it parses the text with TryParseDate and leaves Value unchanged when the text does not
 * parse. Enter, Cancel, Left and Right are kept by the control; other keys go to the grid.
 */
using System;
using System.Windows.Forms;
using Base_Lib.Settings;
using Base_Lib.Styles;

namespace Base_Lib.UserControls.GridViews
{
	public class NorvovikDatePickerGridViewControl : NorvovikDateTimePicker, INorvovikDateTimeGridViewEditingControl, IDataGridViewEditingControl
	{
		protected DataGridView _dataGridView;
		protected int _editingControlColIndex;
		protected int _rowIndex;
		protected bool _editingControlValueChanged;

		public NorvovikDatePickerGridViewControl()
		{
			// The null check covers changes made before the grid has assigned itself through
			// EditingControlDataGridView.
			this.ValueChanged += delegate
			{
				_editingControlValueChanged = true;
				if (_dataGridView != null)
				{
					_dataGridView.NotifyCurrentCellDirty(true);
				}
			};
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
		}

		public DataGridView EditingControlDataGridView
		{
			get { return _dataGridView; }
			set { _dataGridView = value; }
		}

		public object EditingControlFormattedValue
		{
			get { return Value.ToShortDateString(); }
			set 
			{
				DateTime dateTimeVal;
				
				// Unparsable text is ignored, so the picker keeps its previous date and raises no
				// ValueChanged.
				if (HelperFunctions.TryParseDate(value.ToString(), out dateTimeVal))
				{
					//sets this.Value and includes this.ValueChanged
					this.Value = dateTimeVal;
				}
			}
		}

		public int EditingControlColIndex
		{
			get { return _editingControlColIndex; }
			set { _editingControlColIndex = value; }
		}

		public int EditingControlRowIndex
		{
			get { return _rowIndex; }
			set { _rowIndex = value; }
		}

		public bool EditingControlValueChanged
		{
			get { return _editingControlValueChanged; }
			set { _editingControlValueChanged = value; }
		}

		bool IDataGridViewEditingControl.EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Masking with Keys.KeyCode drops modifier keys, so Shift+Left is handled as Left.
			// Returning false leaves the key to the grid.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Return:
				case Keys.Cancel:
				case Keys.Right:
				case Keys.Left:
					return true;
				//returning true: means the events leave, enter, rightarrow, leftarrow
				//are stopped from tunneling (and therefore unlike textbox or checkbox do trigger the textbox events)
				case Keys.Down:
				case Keys.Up:
				default:
					return false;
			}
		}

		Cursor IDataGridViewEditingControl.EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		/// <summary>
		/// The context is ignored; this returns the same short date string as the property.
		/// </summary>
		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		void IDataGridViewEditingControl.PrepareEditingControlForEdit(bool selectAll)
		{
		}

		/// <summary>
		/// Returning false means the grid does not move the control when its value changes.
		/// </summary>
		bool IDataGridViewEditingControl.RepositionEditingControlOnValueChange
		{
			get { return false; }
		}
	}
}
