using System;
using System.Windows.Forms;

namespace Base_Lib.UserControls.GridViews
{
	/// <summary>
	/// Editing control of NorvovikDataGridViewCheckBoxCell. A click reports the new state through
	/// CheckedStateChanged, whose handler may cancel it; the cell value is "X" or empty.
	/// </summary>
	public class NorvovikCheckBoxEditingControl : CheckBox, IDataGridViewEditingControl
	{
		protected DataGridView _dataGridView;
		protected int _rowIndex;
		protected bool _valueChanged;
		protected bool _revertingCheckedState;

		public NorvovikDataGridViewCheckBoxColumn.CheckedStateChangedDelegate CheckedStateChanged;

		protected override void OnCheckedChanged(EventArgs e)
		{
			if (_revertingCheckedState)
				return;

			if (CheckedStateChanged != null)
			{
				NorvovikDataGridViewCheckBoxColumn.CheckedChangedEventArgs args =
					new NorvovikDataGridViewCheckBoxColumn.CheckedChangedEventArgs(_rowIndex, Checked);
				CheckedStateChanged(args);
				if (args.Cancel)
				{
					_revertingCheckedState = true;
					Checked = !Checked;
					_revertingCheckedState = false;
					return;
				}
			}

			base.OnCheckedChanged(e);
			_valueChanged = true;
			if (_dataGridView != null)
				_dataGridView.NotifyCurrentCellDirty(true);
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
			get { return Checked ? "X" : string.Empty; }
			set { Checked = "X".Equals(value); }
		}

		public int EditingControlRowIndex
		{
			get { return _rowIndex; }
			set { _rowIndex = value; }
		}

		public bool EditingControlValueChanged
		{
			get { return _valueChanged; }
			set { _valueChanged = value; }
		}

		public Cursor EditingPanelCursor
		{
			get { return Cursors.Default; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			return (keyData & Keys.KeyCode) == Keys.Space;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}
	}
}
