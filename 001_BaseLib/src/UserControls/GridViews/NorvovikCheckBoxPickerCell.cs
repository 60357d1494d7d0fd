/*
 * Defines a grid column and cell whose checkbox stores strings: "X" when checked and an empty
 * string when not. The column takes a callback and puts it on its cell template. Clone copies it
 * to every cell made from the template, and InitializeEditingControl hands it on to
 * NorvovikCheckBoxEditingControl, so the handler reaches whichever control edits a row.
 */
using System;
using System.Windows.Forms;
using Base_Lib.Settings;

namespace Base_Lib.UserControls.GridViews
{
	public class NorvovikDataGridViewCheckBoxColumn : System.Windows.Forms.DataGridViewColumn
	{
		/// <summary>
		/// The handler receives the row, the new checked value and a settable Cancel flag.
		/// </summary>
		public delegate void CheckedStateChangedDelegate(CheckedChangedEventArgs e);

		public class CheckedChangedEventArgs : System.EventArgs
		{
			protected bool _newCheckedValue;
			protected int _rowIndex;
			protected bool _cancel;

			public bool NewCheckedValue
			{
				get { return _newCheckedValue; }
			}

			public int RowIndex
			{
				get { return _rowIndex; }
			}

			public bool Cancel
			{
				get { return _cancel; }
				set { _cancel = value; }
			}

			public CheckedChangedEventArgs(int rowIndex, bool newCheckedValue)
			{
				_newCheckedValue = newCheckedValue;
				_rowIndex = rowIndex;
			}
		}

		protected CheckedStateChangedDelegate CheckedStateChanged;

		/// <summary>
		/// The base constructor gets a new NorvovikDataGridViewCheckBoxCell as template, so the
		/// cast below holds. The callback is stored on the column and also set on that first
		/// template.
		/// </summary>
		public NorvovikDataGridViewCheckBoxColumn(CheckedStateChangedDelegate CheckedStateChanged)
			: base(new NorvovikDataGridViewCheckBoxCell())
		{
			this.CheckedStateChanged = CheckedStateChanged;
			((NorvovikDataGridViewCheckBoxCell)base.CellTemplate).CheckedStateChanged = CheckedStateChanged;
		}

		public override DataGridViewCell CellTemplate
		{
			get { return base.CellTemplate; }

			// Null is accepted as it is. Any other type of cell throws InvalidCastException. An
			// accepted cell is given the column's callback so that cells cloned from it later
			// carry the callback too.
			set
			{
				NorvovikDataGridViewCheckBoxCell checkBoxCell = null;
				if (value != null)
				{
					checkBoxCell = value as NorvovikDataGridViewCheckBoxCell;
					if (checkBoxCell == null)
					{
						throw new InvalidCastException("Must be a NorvovikDataGridViewCheckBoxCell");
					}

					checkBoxCell.CheckedStateChanged = CheckedStateChanged;
				}

				base.CellTemplate = checkBoxCell;
			}
		}
	}

	public class NorvovikDataGridViewCheckBoxCell : DataGridViewCheckBoxCell
	{
		protected NorvovikDataGridViewCheckBoxColumn.CheckedStateChangedDelegate _checkedStateChanged;
		public NorvovikDataGridViewCheckBoxColumn.CheckedStateChangedDelegate CheckedStateChanged
		{
			get { return _checkedStateChanged; }
			set { _checkedStateChanged = value; }
		}

		public NorvovikDataGridViewCheckBoxCell()
		{
			// These string values are what the cell stores. ValueType and DefaultNewRowValue below
			// depend on them.
			TrueValue = "X";
			FalseValue = string.Empty;
			FlatStyle = System.Windows.Forms.FlatStyle.Standard;
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
			DataGridViewCellStyle dataGridViewCellStyle)
		{

			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			//default-values of the control
			NorvovikCheckBoxEditingControl checkbBoxControl = DataGridView.EditingControl as NorvovikCheckBoxEditingControl;
			// Value is compared with "X" by content, so any string holding "X" counts as checked.
			checkbBoxControl.Checked = "X".Equals(Value);

			// The editing control gets the same callback as the cell, so a change made while
			// editing reaches the handler given to the column.
			checkbBoxControl.CheckedStateChanged = CheckedStateChanged;
		}

		public override object Clone()
		{
			// Copies the callback so that each cloned cell keeps the column's handler.
			NorvovikDataGridViewCheckBoxCell cell = (NorvovikDataGridViewCheckBoxCell)base.Clone();
			cell.CheckedStateChanged = CheckedStateChanged;
			return cell;
		}

		public override System.Type EditType
		{
			get
			{
				return typeof(NorvovikCheckBoxEditingControl);
			}
		}


        public override Type ValueType
        {
            get
            {
                // Return the type of the FalseValue, since that is the underlying type.
                // If you set TrueAndFalseValueAsStrings, set the false value to a string type (string.Empty).
                return typeof(string);
            }
        }

        /// <summary>
        /// Returns FalseValue, which the constructor sets to string.Empty, so new rows start
        /// unchecked.
        /// </summary>
        public override object DefaultNewRowValue
        {
            // Use false as the default value for new cells in the checkbox.
            get { return FalseValue; }
        }
    }
}
