/*
 * Holds the application's shared look as static colours and styles, and hands them out through
 * read-only properties. The static constructor builds every ControlStyle and DataGridViewStyles
 * once, with fonts taken from ObjectPools.Fonts. The chart helpers choose their colours from the
 * print-mode flag and from Settings.Settings.CurrSettings.UseWhiteBackgroundForCharts.
 * ApplyGeneralStyleToDataGridView copies a DataGridViewStyles onto a grid.
 * GetControlStyleForIntervPlanQuestCategory maps any category level onto a fixed array of styles.
 */
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.Drawing;
using Base_Lib.ExceptionHandling;
using Base_Lib.Settings;


namespace Base_Lib.Styles
{
    /// <summary>
  /// Summary description for ControlStyle.
  /// </summary>
  public class ControlStyles
  {
    #region Fields
    /// <summary>
    /// The cast is unchecked because the ARGB literal, with alpha byte 0xFF, is above int.MaxValue;
    /// it wraps to a negative int whose bits FromArgb reads unchanged, so the colour is fully
    /// opaque.
    /// </summary>
    private static Color _defaultBackroundColor = Color.FromArgb(unchecked((int)0xFFECE9D8));
    private static Color _defaultFontColor = Color.Black;
    private static Color _colorOfCoordAxesInPrintMode = Color.FromArgb(186, 198, 218);
    private static Color _defaultBackroundColorOfMainPanel = Color.FromArgb(216, 228, 248);
    private static Color _invalidInputControlBackColor = Color.Yellow;

    // New styles
    private static ControlStyle[] _intervPlanQuestCetgoryTitleStyles =
      new ControlStyle[4];
    /// <summary>
    /// Both arrays have four slots indexed by category level. They are filled only in the static
    /// constructor and read through GetControlStyleForIntervPlanQuestCategory.
    /// </summary>
    private static ControlStyle[] _intervPlanQuestCetgoryValueStyles =
      new ControlStyle[4];

    /// <summary>
    /// These fields stay null until the static constructor runs, which happens before any static
    /// member of the class is first used.
    /// </summary>
    private static ControlStyle _labelsStyleMedium;
    private static ControlStyle _labelsStyleBig;
    private static ControlStyle _errorMessagesStyle;

    /// <summary>
    /// Both grid style sets are built from the same ObjectPools.Fonts pool and differ only in the
    /// font-size option passed in.
    /// </summary>
    private static DataGridViewStyles _dataGridViewStylesWithMediumFonts;
    private static DataGridViewStyles _dataGridViewStylesWithLargeFonts;

    private static ControlStyle _controlsStyleMedium;
    private static ControlStyle _controlsStyleBig;
    private static ControlStyle _buttonsStyle;
    private static ControlStyle _groupBoxStyle;
    private static ControlStyle _tabPageStyle;
    private static ControlStyle _dataGridViewStatitsticsLabelsStyle;
    private static ControlStyle _dataGridViewStatitsticsValueStyle;

    #endregion
    
    #region Properties

    /// <summary>
    /// Used as a temporary back colour for controls whose input fails validation.
    /// </summary>
    public static Color InvalidInputControlBackColor
    {
      get { return _invalidInputControlBackColor; }
    }
    #region Fields
    /// <summary>
    /// Builds every style once; each property getter below then returns that same instance to every
    /// caller.
    /// </summary>
    static ControlStyles()
      {
 

        // 
        // IntervPlan Quest Cetgory Titles
        //
        #region Style 0
        //
        _intervPlanQuestCetgoryTitleStyles[0] = new ControlStyle(
          ObjectPools.Fonts.GetFont(13, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline),
          Color.DarkBlue, Color.DarkGray);
        #endregion

        #region Style 1 and Style 2
        // Levels 1 and 2 get the same font and colour as level 3, so their look differs from level
        // 0 only.
        _intervPlanQuestCetgoryTitleStyles[1] = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);
        _intervPlanQuestCetgoryTitleStyles[2] = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);
        #endregion

        #region Style 3 and more
        // Slot 3 also serves every deeper level, because the lookup clamps larger levels to the
        // last index.
        _intervPlanQuestCetgoryTitleStyles[3] = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);
        #endregion
        //
        // IntervPlan Quest Cetgory Values
        //
        #region Style 0
        // 
        _intervPlanQuestCetgoryValueStyles[0] = new ControlStyle(
          ObjectPools.Fonts.GetFont(13, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline),
          Color.DarkBlue, Color.DarkGray);
        #endregion

        #region Style 1 and Style 2
        _intervPlanQuestCetgoryValueStyles[1] = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);
        _intervPlanQuestCetgoryValueStyles[2] = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);

        #endregion

        #region Style 3 and more
        _intervPlanQuestCetgoryValueStyles[3] = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);
        #endregion
        //
        // DataGridView styles

        _dataGridViewStylesWithMediumFonts = new DataGridViewStyles(
          ObjectPools.Fonts, DataGridViewStyles.DataGridViewFontSize.MediumFonts);

        // The large-font grid set is also reachable through DataGridViewStylesWithLargeFonts,
        // while the medium set backs both DefaultDataGridViewStyles and
        // DataGridViewStylesWithMediumFonts.
        _dataGridViewStylesWithLargeFonts = new DataGridViewStyles(
          ObjectPools.Fonts, DataGridViewStyles.DataGridViewFontSize.LargeFonts);

        _errorMessagesStyle = new ControlStyle(
          ObjectPools.Fonts.GetFont(9, FontStyle.Regular), Color.Black);

        _labelsStyleMedium = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);

        _controlsStyleMedium = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);

        // The big styles use the size of the large-font grids.
        _labelsStyleBig = new ControlStyle(
          ObjectPools.Fonts.GetFont(12, FontStyle.Regular), Color.Black);

        _controlsStyleBig = new ControlStyle(
          ObjectPools.Fonts.GetFont(12, FontStyle.Regular), Color.Black);

        _buttonsStyle = new ControlStyle(
          ObjectPools.Fonts.GetFont(9, FontStyle.Regular), Color.Black);

        // Alpha is given explicitly as 255, so this bold group-box colour is opaque.
        _groupBoxStyle = new ControlStyle(
          ObjectPools.Fonts.GetFont(12, FontStyle.Bold), Color.FromArgb(255, 0, 78, 152));

        _tabPageStyle = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);

        _dataGridViewStatitsticsLabelsStyle = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);

        _dataGridViewStatitsticsValueStyle = new ControlStyle(
          ObjectPools.Fonts.GetFont(11, FontStyle.Regular), Color.Black);


      }
    #endregion


    public static Color DefaultBackroundColorOfMainPanel
    {
      get { return _defaultBackroundColorOfMainPanel; }
    }

    public static Color ColorOfCoordAxesInPrintMode
    {
      get { return _colorOfCoordAxesInPrintMode; }
    }

    /// <summary>
    /// White is used when the user setting asks for it or when printing. Otherwise the main panel
    /// colour is used, so an on-screen chart blends with the panel.
    /// </summary>
    public static Color GetChartsBackground(bool isInPrintMode)
    {
      if(Settings.Settings.CurrSettings.UseWhiteBackgroundForCharts || isInPrintMode)
        return Color.White;

      return DefaultBackroundColorOfMainPanel;
    }

    /// <summary>
    /// This mirrors GetChartsBackground. When printing, the result is the axes colour. On screen
    /// with the setting off, the result is white lines on the panel colour. On screen with the
    /// setting on, the result is the axes colour, which stays visible against the white background.
    /// </summary>
    public static Color GetChartsCoordLineColor(bool isInPrintMode)
    {
      if(isInPrintMode )
        return ColorOfCoordAxesInPrintMode;
 
      if(!Settings.Settings.CurrSettings.UseWhiteBackgroundForCharts)
        return Color.White;

      return ColorOfCoordAxesInPrintMode;
        
    }

    public static DataGridViewStyles DefaultDataGridViewStyles
    {
      get { return _dataGridViewStylesWithMediumFonts; }
    }

    public static Color DefaultBackroundColor
    {
      get { return _defaultBackroundColor; }
    }

    /// <summary>
    /// Gives a grid the styles' fonts and colours: centred column titles wrapped as
    /// columnTitlesWrapMode says, the style's cells (every second row in the alternative cells'
    /// colours when useAlternateRows), selected cells, row height and the default background.
    /// </summary>
    public static void ApplyGeneralStyleToDataGridView(DataGridView dataGridView, DataGridViewStyles dataGridViewStyles,
      DataGridViewTriState columnTitlesWrapMode, bool useAlternateRows)
    {
      dataGridView.ColumnHeadersDefaultCellStyle.Font = dataGridViewStyles.ColumnHeadersStyle.Font;
      dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = dataGridViewStyles.ColumnHeadersStyle.ForegroundColor;
      dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      dataGridView.ColumnHeadersDefaultCellStyle.WrapMode = columnTitlesWrapMode;
      // AutoSize lets the header row grow when a wrap mode of True breaks titles over several
      // lines.
      dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

      // The row font, colours and selection colours come from three separate parts of the style
      // set: cells, selected cells and, below, alternative cells.
      dataGridView.RowsDefaultCellStyle.Font = dataGridViewStyles.CellsStyle.Font;
      dataGridView.RowsDefaultCellStyle.ForeColor = dataGridViewStyles.CellsStyle.ForegroundColor;
      dataGridView.RowsDefaultCellStyle.BackColor = dataGridViewStyles.CellsStyle.BackgroundColor;
      dataGridView.RowsDefaultCellStyle.SelectionForeColor = dataGridViewStyles.SelectedCellsStyle.ForegroundColor;
      dataGridView.RowsDefaultCellStyle.SelectionBackColor = dataGridViewStyles.SelectedCellsStyle.BackgroundColor;
      // When useAlternateRows is false, AlternatingRowsDefaultCellStyle is left as it was, so
      // alternating colours set earlier on the grid remain.
      if (useAlternateRows)
      {
        dataGridView.AlternatingRowsDefaultCellStyle.Font = dataGridViewStyles.AlternativeCellsStyle.Font;
        dataGridView.AlternatingRowsDefaultCellStyle.ForeColor = dataGridViewStyles.AlternativeCellsStyle.ForegroundColor;
        dataGridView.AlternatingRowsDefaultCellStyle.BackColor = dataGridViewStyles.AlternativeCellsStyle.BackgroundColor;
      }
      // RowTemplate affects only rows created after this call, so the grid should be styled before
      // rows are added.
      dataGridView.RowTemplate.Height = dataGridViewStyles.RowHeight;
      // This sets only the area outside the cells; the cell back colour was set above.
      dataGridView.BackgroundColor = DefaultBackroundColor;
    }

    public static Color DefaultFontColor
    {
      get { return _defaultFontColor;  }
    }

    /// <summary>
    /// For example, level -2 or 0 gives slot 0, level 2 gives slot 2, and level 7 gives slot 3.
    /// </summary>
    public static ControlStyle GetControlStyleForIntervPlanQuestCategory(
      int categoryLevel, bool getControlStyleForTitle)
    {
      int styleNumber;
      // The same level rule is applied to whichever of the two arrays the flag selects.
      ControlStyle[] styles = getControlStyleForTitle ? _intervPlanQuestCetgoryTitleStyles : _intervPlanQuestCetgoryValueStyles;

      // Levels above the array's last index skip this branch and are clamped below.
      if(categoryLevel < styles.Length)
      {
        // Level 0 and any negative level share slot 0.
        if(categoryLevel <= 0) 
        { // Title style undefined
          styleNumber = 0; 
        }
        else
        {
          styleNumber = categoryLevel;
        }
      }
      else
      {
        // This uses the array length rather than the value 3, so it keeps working if the arrays
        // are resized.
        styleNumber = styles.Length - 1;
      }

      return styles[styleNumber];
    }

    public static ControlStyle LabelsStyleBig
    {
      get { return _labelsStyleBig; }
    }

    public static ControlStyle ControlsStyleBig
    {
      get { return _controlsStyleBig; }
    }

    public static ControlStyle LabelsStyleMedium
    {
      get { return _labelsStyleMedium; }
    }

    public static ControlStyle ErrorMessagesStyle
    {
      get { return _errorMessagesStyle; }
    }

    public static DataGridViewStyles DataGridViewStylesWithMediumFonts
    {
      get { return _dataGridViewStylesWithMediumFonts; }
    }

    public static DataGridViewStyles DataGridViewStylesWithLargeFonts
    {
      get { return _dataGridViewStylesWithLargeFonts; }
    }

    public static ControlStyle ControlsStyleMedium
    {
      get { return _controlsStyleMedium; }
    }

    public static ControlStyle ButtonsStyle
    {
      get { return _buttonsStyle;}
    }

    public static ControlStyle GroupBoxStyle
    {
      get { return _groupBoxStyle;}
    }

    public static ControlStyle TabPageStyle
    {
      get { return _tabPageStyle;}
    }

    public static ControlStyle DataGridViewStatitsticsLabelsStyle
    {
      get { return _dataGridViewStatitsticsLabelsStyle; }
    }

    public static ControlStyle DataGridViewStatitsticsValueStyle
    {
      get { return _dataGridViewStatitsticsValueStyle; }
    }
    #endregion
  }
}
