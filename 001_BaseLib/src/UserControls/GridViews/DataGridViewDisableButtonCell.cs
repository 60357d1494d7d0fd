using System.Windows.Forms;
using System.Drawing;

using System.Windows.Forms.VisualStyles;

namespace Base_Lib.UserControls.GridViews
{
    /// <summary>
    /// Button cell that draws itself greyed out when the delegate returns false for its row.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {

        /// <summary>
        /// Receives the row index of the cell being asked about; return true to draw the button
        /// enabled.
        /// </summary>
        public delegate bool IsButtonEnabledDelegate(int rowInd);

        protected IsButtonEnabledDelegate _isButtonEnabled = null;

        /// <summary> 
        /// Delegata type, defined to allow method extension 
        /// </summary> 
        /// <returns>truee if the selected button cell is enabled, otherwise false</returns>
        public IsButtonEnabledDelegate IsButtonEnabled
        {
            get { return _isButtonEnabled; }
            set { _isButtonEnabled = value; }
        }

        /// <summary> 
        /// Determines whether the cell is enabled very simple implementation, can be overwritten to allow
        /// more complex logic 
        /// </summary> 
        /// <returns>true if the cell is enabled otherwise false</returns>
        public virtual bool Enabled
        {
            // With no delegate the cell is always enabled. RowIndex is -1 on a shared or template
            // cell, so the delegate must accept -1.
            get { return ((_isButtonEnabled == null) || (_isButtonEnabled(this.RowIndex))); }
        }

        /// <summary> 
        /// Clone override to ensure we copy our extended properties 
        /// </summary> 
        /// <returns>new disabled button cell</returns>
        public override object Clone()
        {
            // base.Clone copies only the built-in properties, so the delegate is copied by hand or
            // clones would always report enabled.
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();

            cell.IsButtonEnabled = IsButtonEnabled;
            return cell;
        }

        public DataGridViewDisableButtonCell()
            : this(null)
        { }

        public DataGridViewDisableButtonCell(IsButtonEnabledDelegate isButtonEnabled)
        {
            _isButtonEnabled = isButtonEnabled;
        }

        /// <summary> 
        /// Override the Paint method to draw our own background when the cell is disabled. 
        /// Note , not specially tested on other cell states. 
        /// </summary> 
        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates elementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // The disabled drawing only greys the look; it does not block clicks, so CellClick
            // handlers must check Enabled themselves.
            // Asks with the painted row's index: RowIndex is -1 while a shared row is painted.
            if (!((_isButtonEnabled == null) || _isButtonEnabled(rowIndex)))
            {

                // Each part is drawn only when the grid asks for it, as the base class does, so
                // partial repaints stay correct.
                if ((paintParts & DataGridViewPaintParts.Background) ==
                    DataGridViewPaintParts.Background)
                {
                    SolidBrush cellBackground =
                        new SolidBrush(cellStyle.BackColor);
                    graphics.FillRectangle(cellBackground, cellBounds);
                    // The brush is made per paint and disposed at once to avoid leaking GDI
                    // handles.
                    cellBackground.Dispose();
                }
                if ((paintParts & DataGridViewPaintParts.Border) ==
                    DataGridViewPaintParts.Border)
                {
                    PaintBorder(graphics, clipBounds, cellBounds, cellStyle,
                        advancedBorderStyle);
                }

                // The button is drawn inside the borders. BorderWidths returns left/top in X/Y and
                // right/bottom in Width/Height, e.g. a 100x20 cell with 1-pixel borders gives a
                // 98x18 button at (1,1).
                Rectangle buttonArea = cellBounds;
                Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
                buttonArea.X += buttonAdjustment.X;
                buttonArea.Y += buttonAdjustment.Y;
                buttonArea.Height -= buttonAdjustment.Height;
                buttonArea.Width -= buttonAdjustment.Width;
                ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);
                // Non-string values draw an empty disabled button. The text uses the grid's font,
                // not cellStyle.Font.
                if (formattedValue is string)
                {
                    TextRenderer.DrawText(graphics,
                        (string)formattedValue,
                        this.DataGridView.Font,
                        buttonArea, SystemColors.GrayText);
                }
            }
            else
            {
                // Enabled only need to call base implementation 
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
            }



        }
    }
}
