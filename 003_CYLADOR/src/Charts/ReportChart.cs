/*
 * Draws a report chart on a scrollable panel it owns and shows or hides that panel inside a
 * container supplied by the caller. The constructor builds the panel with zero bounds and hooks
 * its Paint event to DrawChart. ConfigureChartObjects then sizes the panel, sets its background
 * and lazily creates the fonts, and ConfigureChartVisibility attaches or detaches it. The nested
 * font class keeps small and medium variants of three fonts and exposes whichever set matches the
 * current chart size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CYLADOR.SpirometryData;
using CYLADOR.Styles;

using MathUtilities;



namespace CYLADOR.Charts
{
  // Base class of ReportHistogram and ReportPie.
  public abstract class ReportChart : ChartBase
    {
    //*********************************** fonts ***************************************************
    public class ReportChartFonts : ChartBase.ChartFonts
      {
      protected ReportChart _reportChart;

      /// <summary>
      /// Each Curr field points at one of its Small or Medium siblings and stays null until
      /// OnPrepareChartForDrawing has picked a size, so the public font properties return null
      /// before then.
      /// </summary>
      protected FontInfo _titleFont_Curr;
      protected FontInfo _titleFont_Small;
      protected FontInfo _titleFont_Medium;

      protected FontInfo _titleValueFont_Curr;
      protected FontInfo _titleValueFont_Small;
      protected FontInfo _titleValueFont_Medium;

      protected FontInfo _textFont_Curr;
      protected FontInfo _textFont_Small;
      protected FontInfo _textFont_Medium;
         
      public ReportChartFonts(ReportChart reportChart) : base(reportChart) 
        { 
        _reportChart = reportChart;
        }

      // Initialize some fonts that will be used when the chart is in the non-printing mode, that is, when it is displayed
      // in the resizable ReportUserControl (it can either be smaller or bigger, hence, we are using a few different font sizes)
      protected override void InitializeFonts() 
        {
        _titleFont_Small        = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, 10, FontStyle.Bold);
        _titleFont_Medium       = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, 12, FontStyle.Bold);

        // The value and text fonts reuse the title sizes (10 and 12 point, cast to int) in regular
        // style, so they must be created after the title fonts they read.
        _titleValueFont_Small   = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)(_titleFont_Small.FontOfFontInfo.Size), FontStyle.Regular);
        _titleValueFont_Medium  = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)(_titleFont_Medium.FontOfFontInfo.Size), FontStyle.Regular);

        _textFont_Small         = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)(_titleFont_Small.FontOfFontInfo.Size), FontStyle.Regular);
        _textFont_Medium        = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)(_titleFont_Medium.FontOfFontInfo.Size), FontStyle.Regular);
        }

      /// <summary>
      /// Any category other than SmallCharts selects the medium fonts.
      /// </summary>
      protected override void OnPrepareChartForDrawing() 
        {
        if(_fontSizeCategory == ChartBase.FontSizeCategory.SmallCharts)
          {
          _titleFont_Curr  = _titleFont_Small;
          _titleValueFont_Curr  = _titleValueFont_Small;

          _textFont_Curr = _textFont_Small;
          }          
        else
          {
          _titleFont_Curr  = _titleFont_Medium;
          _titleValueFont_Curr  = _titleValueFont_Medium;

          _textFont_Curr = _textFont_Medium;
          }
        }

      public FontInfo TitleFont
        {
        get 
          {
          return _titleFont_Curr;
          }
        }


      public FontInfo TitleValueFont
        {
        get 
          {
          return _titleValueFont_Curr;
          }
        }
  
      public FontInfo TextFont
        {
        get 
          {
          return _textFont_Curr;
          }
        }
      }



    protected ReportChartFonts    _reportChartFonts;

    // Properties
    public ReportChartFonts CurrReportChartFonts
      {
      get
        {
        return _reportChartFonts;
        }
      }

     //*********************************** Constructor ***************************************************
    protected System.Windows.Forms.Panel _reportPanel;
    protected System.Windows.Forms.Panel _reportPanelContainerPanel;

    public ReportChart(ChartsManager chartsManager, System.Windows.Forms.Panel reportPanelContainerPanel)
      : base(chartsManager)
      {
      _reportPanelContainerPanel = reportPanelContainerPanel;
      // The panel is created here but not added to the container; ConfigureChartVisibility does
      // that once the chart should be visible.
      _reportPanel = new Panel();
      _reportPanel.BackColor = SpirolaSettings.Settings.ControlStyles.DefaultBackroundColorOfMainPanel;
      _reportPanel.AutoScroll = true;
      // The bounds stay at zero until ConfigureChartObjects sets the real position and size.
      _reportPanel.SetBounds(0, 0, 0, 0);
      _reportPanel.Paint += new PaintEventHandler(ReportPanel_Paint);
      }


    public void ReportPanel_Paint(object sender, PaintEventArgs e)
      {
      // Layout is suspended while the chart draws onto the Graphics supplied by the Paint event,
      // and resumed afterwards.
      _reportPanel.SuspendLayout();
        DrawChart(e.Graphics);
      _reportPanel.ResumeLayout();
      }



    //********** Other functions ************** 
    public override void ConfigureChartObjects(Graphics graphics, int chartX, int chartY, int chartWidth, int chartHeight, bool isInMultipleChartsMode, bool isInPrintMode)
      {
      base.ConfigureChartObjects(graphics, chartX, chartY, chartWidth, chartHeight, isInMultipleChartsMode, isInPrintMode);

      // The background is reapplied on every configuration, so a change to the white-background
      // setting shows up without recreating the panel.
      _reportPanel.BackColor = SpirolaSettings.Settings.UseWhiteBackgroundForCharts? Color.White : SpirolaSettings.Settings.ControlStyles.DefaultBackroundColorOfMainPanel;
      // The bounds are set only when the chart dimensions changed.
      if(ChartDimensionsChanged)
        {
         _reportPanel.SetBounds(chartX, chartY, chartWidth, chartHeight); 
        }

      // Initialize chart fonts:      
      if(_reportChartFonts == null)
        _reportChartFonts = CreateReportChartFonts();

      // The fonts are created only once, through the virtual factory, and the size category is
      // picked again from IsSmallChart on every configuration.
      _reportChartFonts.OnPrepareChartForDrawing((IsSmallChart ? FontSizeCategory.SmallCharts : FontSizeCategory.MediumCharts));
      }


    // Called on the Charts FormResized event:
    public void ConfigureChartVisibility()
      {
      // Compares whether the panel is currently in the container with ChartShouldBeVisible, and
      // adds or removes it only when they differ, so repeated resize events never add it twice.
      bool chartIsCurrentlyAddedToItsContainer = _reportPanelContainerPanel.Controls.Contains(_reportPanel);
      bool chartShouldBeMadeVisible = ChartShouldBeVisible;

      if(chartIsCurrentlyAddedToItsContainer == chartShouldBeMadeVisible)      // The window is already in the required state
        return;

      if(chartShouldBeMadeVisible)                                                               // The window is currently NOT on the container, but SHOULD be
        _reportPanelContainerPanel.Controls.Add(_reportPanel);
      else
        _reportPanelContainerPanel.Controls.Remove(_reportPanel);
      }


    /// <summary>
    /// Subclasses can override this to return a derived font class; ConfigureChartObjects calls it
    /// only while no fonts exist yet.
    /// </summary>
    protected virtual ReportChartFonts CreateReportChartFonts() 
      {
      return new ReportChartFonts(this);
      }


    // Properties
    public System.Windows.Forms.Panel ReportPanel
      {
      get
        {
        return _reportPanel;
        }
      }
    }
}
