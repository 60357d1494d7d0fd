/*
 * A button column whose cell template is a disable-aware button cell, so new cells inherit the
 * given enabled test.
 */
using System.Windows.Forms;

namespace Base_Lib.UserControls.GridViews
{
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn(DataGridViewDisableButtonCell.IsButtonEnabledDelegate isButtonEnabled)
        {
            this.CellTemplate = new DataGridViewDisableButtonCell(isButtonEnabled);
        }
    }
}
