/*
 * Builds the look of a data grid from a size preset and colours: one style for column headers, one
 * for normal rows, one for alternate rows, plus a row height. The shorter constructors chain to
 * the full one. The two-argument form supplies fixed colours, and the four-argument form reuses
 * one colour pair for both row kinds. All fonts come from the supplied FontsFactory.
 */
using System.Drawing;

namespace CYLADOR.Styles{
  public class DataGridViewStyles{
    private FontsFactory _fontsFactory;
    private ControlStyle _columnHeadersStyle;
    private ControlStyle _cellsStyle;
    private ControlStyle _alternativeCellsStyle;
    private int _rowHeight;

    public enum DataGridViewFontSize{
      SmallFonts,
      MediumFonts,
      BigFonts
    }

    /// <summary>
    /// Default colours are black on bisque for normal rows and black on beige for alternate rows.
    /// </summary>
    public DataGridViewStyles(FontsFactory fontsFactory, DataGridViewFontSize dataGridViewFontSize)
      : this(fontsFactory, dataGridViewFontSize, Color.Black, Color.Bisque, Color.Black, Color.Beige){}

    /// <summary>
    /// Alternate rows get the same colours as normal rows, so the rows are not striped.
    /// </summary>
    public DataGridViewStyles(FontsFactory fontsFactory, DataGridViewFontSize dataGridViewFontSize, Color cellForegroundColor, Color cellBackColor )
      : this(fontsFactory, dataGridViewFontSize, cellForegroundColor, cellBackColor, cellForegroundColor, cellBackColor){}


    public DataGridViewStyles(FontsFactory fontsFactory, DataGridViewFontSize dataGridViewFontSize, Color cellForegroundColor, Color cellBackColor, Color alternateRowCellForegroundColor, Color alternateRowCellBackColor){
      _fontsFactory = fontsFactory;
      
      // These starting values are used only for a value outside the three presets. In that case
      // _rowHeight stays 0 and the header font is regular. For example, SmallFonts gives a bold
      // 10-point header, 9-point cells and 20-pixel rows.
      int headerFontSize = 12;
      int cellFontSize = 12;
      FontStyle fontStyle = FontStyle.Regular;
      if (dataGridViewFontSize == DataGridViewFontSize.SmallFonts){
        headerFontSize = 10;
        cellFontSize = 9;
        _rowHeight = 20;
        fontStyle = FontStyle.Bold;
      }
      else if (dataGridViewFontSize == DataGridViewFontSize.MediumFonts){
        headerFontSize = 12;
        cellFontSize = 12;
        _rowHeight = 25;
        fontStyle = FontStyle.Bold;
      }
      else if (dataGridViewFontSize == DataGridViewFontSize.BigFonts){
        headerFontSize = 13;
        cellFontSize = 13;
        _rowHeight = 30;
        fontStyle = FontStyle.Bold;
      }
      

      // The bold preset style applies only to headers, which are always blue. Both cell styles
      // always use a regular font, whatever the preset.
      _columnHeadersStyle = new ControlStyle(_fontsFactory.GetFont(headerFontSize, fontStyle), Color.Blue);
      _cellsStyle = new ControlStyle(_fontsFactory.GetFont(cellFontSize, FontStyle.Regular), cellForegroundColor, cellBackColor);
      _alternativeCellsStyle = new ControlStyle(_fontsFactory.GetFont(cellFontSize, FontStyle.Regular), alternateRowCellForegroundColor, alternateRowCellBackColor);
    }


    public int RowHeight{
      get { return _rowHeight; }
    }


    public ControlStyle ColumnHeadersStyle{
      get { return _columnHeadersStyle; }
    }


    public ControlStyle CellsStyle{
      get { return _cellsStyle; }
    }


    public ControlStyle AlternativeCellsStyle{
      get { return _alternativeCellsStyle; }
    }
  }
}
