/*
 * Builds the fonts and colours for a data grid from one size choice and a set of colour pairs. It
 * yields styles for column headers, normal cells, alternate rows and selected cells, plus a row
 * height. Fonts come from the supplied FontsFactory, and the three cell styles share one cell
 * font. The first short constructor uses black text on Bisque, with Beige alternate rows. The
 * second uses the given pair for both normal and alternate rows. Both use white on the system
 * highlight colour for selected cells.
 */
using System.Drawing;
using Base_Lib.Styles;

namespace Base_Lib.Styles
{
    public class DataGridViewStyles
    {
        public enum DataGridViewFontSize
        {
            MediumFonts,
            LargeFonts
        }

        FontsFactory _fontsFactory = null;
        ControlStyle _columnHeadersStyle;
        ControlStyle _cellsStyle;
        ControlStyle _selectedCellsStyle;
        ControlStyle _alternativeCellsStyle;
        int _rowHeight;

        public DataGridViewStyles(FontsFactory fontsFactory, DataGridViewFontSize dataGridViewFontSize)
            : this(fontsFactory, dataGridViewFontSize, Color.Black, Color.Bisque, Color.Black, Color.Beige, _selectedCellsForeColor_Default, _selectedCellsBackColor_Default)
        {
        }

        public DataGridViewStyles(FontsFactory fontsFactory, DataGridViewFontSize dataGridViewFontSize, Color cellForegroundColor, Color cellBackColor)
            : this(fontsFactory, dataGridViewFontSize, cellForegroundColor, cellBackColor, cellForegroundColor, cellBackColor, _selectedCellsForeColor_Default, _selectedCellsBackColor_Default)
        {
        }

        /// <summary>
        /// Static, so they are set before any instance constructor runs and can be passed through
        /// the constructor chains above.
        /// </summary>
        private static readonly Color _selectedCellsBackColor_Default = Color.FromKnownColor(KnownColor.Highlight);
        private static readonly Color _selectedCellsForeColor_Default = Color.White;

        public DataGridViewStyles(FontsFactory fontsFactory, DataGridViewFontSize dataGridViewFontSize, Color cellForegroundColor, Color cellBackColor, Color alternateRowCellForegroundColor, Color alternateRowCellBackColor, Color selectedCellForegroundColor, Color selectedCellBackColor)
        {
            _fontsFactory = fontsFactory;

            // Fallbacks: an enum value outside the two cases keeps 12-point regular headers and
            // leaves _rowHeight at 0.
            int columnHeaderFontSize = 12;
            int cellFontSize = 12;
            bool columnHeaderFontIsBold = false;

            switch (dataGridViewFontSize)
            {
                case DataGridViewFontSize.MediumFonts:
                    // Medium gives 11-point fonts, row height 22 and bold headers; Large gives
                    // 12-point fonts and row height 25.
                    columnHeaderFontSize = cellFontSize = 11;
                    _rowHeight = 22;
                    columnHeaderFontIsBold = true;
                    break;
                case DataGridViewFontSize.LargeFonts:
                    columnHeaderFontSize = cellFontSize = 12;
                    _rowHeight = 25;
                    columnHeaderFontIsBold = true;
                    break;
            }

            // Headers are blue through the two-argument ControlStyle constructor, whatever colours
            // were passed in.
            _columnHeadersStyle = new ControlStyle(_fontsFactory.GetFont(columnHeaderFontSize, columnHeaderFontIsBold ? FontStyle.Bold : FontStyle.Regular), Color.Blue);

            Font cellFont = _fontsFactory.GetFont(cellFontSize, FontStyle.Regular);
            _cellsStyle = new ControlStyle(cellFont, cellForegroundColor, cellBackColor);
            _alternativeCellsStyle = new ControlStyle(cellFont, alternateRowCellForegroundColor, alternateRowCellBackColor);
            _selectedCellsStyle = new ControlStyle(cellFont, selectedCellForegroundColor, selectedCellBackColor);
        }

        public int RowHeight
        {
            get { return _rowHeight; }
        }

        public ControlStyle ColumnHeadersStyle
        {
            get
            {
                return _columnHeadersStyle;
            }
        }

        public ControlStyle CellsStyle
        {
            get
            {
                return _cellsStyle;
            }
        }

        public ControlStyle AlternativeCellsStyle
        {
            get
            {
                return _alternativeCellsStyle;
            }
        }

        public ControlStyle SelectedCellsStyle
        {
            get
            {
                return _selectedCellsStyle;
            }
        }

    }
}
