using System;
using System.Windows.Forms;
using Base_Lib.Settings;

namespace Base_Lib.UserControls.GridViews
{
	/// <summary>
	/// Masked date text box used as the grid editing control for masked date cells.
	/// </summary>
	public class NorvovikMaskedDateTimeGridViewTextBox : NorvovikMaskedDateTimeTextBox, INorvovikDateTimeGridViewEditingControl, IDataGridViewEditingControl
	{
		protected DataGridView _dataGridView;
		protected int _editingControlColIndex;
		protected int _rowIndex;
		protected bool _editingControlValueChanged;

		public NorvovikMaskedDateTimeGridViewTextBox()
		{
		}

		/// <summary>
		/// The only purpose of overriding this event is to prevent
		/// it from executing if the focus moves from one cell to another
		/// i.e. if it moves from the one control to another
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			//EditingControlRowIndex == -1 means that the focus moves from one cell to another, i.e. one control to another
			//if its -1 overtake the event, otherwise forward it to our base
            if (EditingControlRowIndex >= 0)
            {
                base.OnLostFocus(e);
            }
        }

		void IDataGridViewEditingControl.ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
		}

		public DataGridView EditingControlDataGridView
		{
			get { return _dataGridView; }
			set { _dataGridView = value; }
		}

		public object EditingControlFormattedValue
		{
			get { return Text; }
			// Anything that is not a string, including null, clears the text.
			set { Text = value is string ? (string)value : string.Empty; }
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

		protected override void OnTextChanged(EventArgs e)
		{
			_editingControlValueChanged = true;
			if (_dataGridView != null)
				_dataGridView.NotifyCurrentCellDirty(true);
			base.OnTextChanged(e);
		}

		bool IDataGridViewEditingControl.EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Return is not claimed here, unlike the date picker, so the grid handles Enter and
			// commits the edit.
			switch (keyData & Keys.KeyCode)
			{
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

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			// The error context is ignored; the raw text is returned as is.
			return EditingControlFormattedValue;
		}

		void IDataGridViewEditingControl.PrepareEditingControlForEdit(bool selectAll)
		{
		}

		bool IDataGridViewEditingControl.RepositionEditingControlOnValueChange
		{
			get { return false; }
		}
	}
}
