using System;
using System.Windows.Forms;
using CYLADOR.Styles;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CYLADOR.Charts
{
    /*******************************************************************
    * PURPOSE: Manages all the charts in the Form on which they appear
    * *****************************************************************
    */
    /// <summary>
    /// Abstract Class ChartsManager.
    /// Handles overall drawing and selection for a group of related Chart objects.
    /// </summary>
    public abstract class ChartsManager
    {
        /// <summary>
        /// The constructor replaces this instance with the ToolTip it is given, so tooltips appear
        /// on the caller's ToolTip.
        /// </summary>
        protected ToolTip _toolTip = new ToolTip();

        protected FontsFactory _chartFontsFactory;

        // The outer parent DrawingPanel where  our charts will be drawn
        protected Panel _chartsPanel;
        /// <summary>
        /// The charts are laid out inside this margin. A single report chart ignores it and fills
        /// the whole panel.
        /// </summary>
        protected Padding _chartsOuterPadding = new Padding(3, 3, 3, 3); //Left, Top, Right bottom. What amount of free space to leave around the charts Panel when drawing the charts

        protected ChartBase[] _charts_All; //All instances of charts that could possibly be drawn in the ChartsManager
       
        protected int _numOfDisplayedCharts;
        
        //Constant values of some settings
        protected int _horDistanceBetweenCharts = 3;
        protected int _vertDistanceBetweenCharts = 3;

        //Arrays for storing the displayed and printed charts
        protected ChartBase[] _charts_Displayed = new ChartBase[4];
        protected ChartBase[] _charts_Printed = new ChartBase[4];

        //size of _charts_Displayed array depends on the number of charts.
        //Determine the sizes and value in the DerivedClass method InitializeDisplayedChartsList()

        public abstract void InitializeDisplayedChartsList();

        public FontsFactory ChartFontsFactory
        {
            get { return _chartFontsFactory; }
        }

        /// <summary>
        /// This does not create any charts. InitializeChartsManager must run before drawing,
        /// selection or ResetAllChartsOnNoData, because those use _charts_All and the menus.
        /// </summary>
        public ChartsManager(FontsFactory chartFontsFactory, Panel chartsPanel, ToolTip toolTip)
        {
            _chartFontsFactory = chartFontsFactory;
            _chartsPanel = chartsPanel;
            _toolTip = toolTip;
        }

        public void InitializeChartsManager()
        {
            // The charts must exist before the menus are built, because derived menu setup may
            // refer to them.
            CreateCharts();
            InitializeContextMenuControls();
        }
        // Implement in the DerivedClass
        protected virtual void CreateCharts()
        {
            // An empty array keeps the loops over _charts_All valid when a derived class creates
            // no charts.
            _charts_All = new ChartBase[0];
        }

        #region Mouse Events and Selection

        //object that is currently selected over the Main Charts Panel
        protected object _selectedObject;

        //context menu stripes
        protected ContextMenuStrip _contextMenuStripForSelectedCurve;
        protected ContextMenuStrip _contextMenuStripForSelectedCurvePoint;
        protected ToolStripMenuItem _toolStrip_ShowCurveDescription;

        protected virtual void InitializeContextMenuControls()
        {
            //***** _contextMenuStripForSelectedCurve
            _contextMenuStripForSelectedCurve = new ContextMenuStrip();
            _contextMenuStripForSelectedCurvePoint = new ContextMenuStrip();

            _toolStrip_ShowCurveDescription = new ToolStripMenuItem();
            _toolStrip_ShowCurveDescription.Name = "toolStrip_ShowCurveInfo";
            _toolStrip_ShowCurveDescription.Text = "Show curve description";
            _toolStrip_ShowCurveDescription.Click += new EventHandler(ShowSelectedCurveDescription_EventHandler);

            _contextMenuStripForSelectedCurve.Items.Add(_toolStrip_ShowCurveDescription);
        }

        public Curve.CurvesGroup GetSelectedCurveGroup()
        {
            return _selectedObject as Curve.CurvesGroup;
        }
        /// <summary>
        /// The order of checks is legend, then the curve itself, then a segment, either selected
        /// directly or inside a curves group. The first match wins.
        /// </summary>
        public Curve GetSelectedCurve()
        {
            Curve.CurveLegend legend = _selectedObject as Curve.CurveLegend;
            if (legend != null)
            {
                return legend.Curve;
            }

            Curve selectedCurve = _selectedObject as Curve;
            if (selectedCurve != null)
            {
                return selectedCurve;
            }

            //ako je chekiran samo po selekcirani segment na kriva togash vrati ja kako selektirana kriva
            Curve.CurveSegment selectedSegment = GetSelectedCurveSegment();
            if (selectedSegment != null)
            {
                return selectedSegment.SegmentsCurve;
            }

            return null;
        }

        /// <summary>
        /// A segment counts as selected when it is picked directly or when it is the selected
        /// object of a selected curves group.
        /// </summary>
        public Curve.CurveSegment GetSelectedCurveSegment()
        {
            Curve.CurveSegment curveSegment = _selectedObject as Curve.CurveSegment;
            if (curveSegment != null)
            {
                return curveSegment;
            }

            Curve.CurvesGroup curvesGroup = _selectedObject as Curve.CurvesGroup;
            if (curvesGroup == null)
            {
                return null;
            }

            curveSegment = curvesGroup.SelectedObjectInCurvesGroup as Curve.CurveSegment;
            return curveSegment;
        }

        public Curve.CurvePoint GetSelectedCurvePoint()
        {
            Curve.CurvePoint curvePoint = _selectedObject as Curve.CurvePoint;
            if (curvePoint != null)
            {
                return curvePoint;
            }

            Curve.CurvesGroup curvesGroup = _selectedObject as Curve.CurvesGroup;
            if (curvesGroup != null)
            {
                curvePoint = curvesGroup.SelectedObjectInCurvesGroup as Curve.CurvePoint;
            }

            return curvePoint;
        }

        protected void ShowSelectedCurveDescription_EventHandler(object sender, EventArgs e)
        {
            ShowSelectedCurveDescription(true);
        }
        /// <summary>
        /// This does nothing when no curve is selected, so the menu handler is harmless without a
        /// selection.
        /// </summary>
        protected void ShowSelectedCurveDescription(bool showAsTooltip)
        {
            Curve curve = GetSelectedCurve();
            if (curve == null)
            {
                return;
            }

            ShowCurveDescription(curve, showAsTooltip);
        }

        /// <summary>
        /// Method that displayes either tooltip or message box with the ChartDescription
        /// </summary>
        /// <param name="showAsTooltip">true = Tooltitp; false = messagebox</param>
        protected void ShowCurveDescription(Curve curve, bool showAsTooltip)
        {
            Curve.CurveLegend curveLegend = curve.Legend;

            //show the curves detailed description, or the legend text when there is none
            string curveDescription = curve.CurveDetailedDescription == null || curve.CurveDetailedDescription == string.Empty ? curveLegend.LegendText : curve.CurveDetailedDescription;
            
            if (showAsTooltip)
            {
                _toolTip.SetToolTip(_chartsPanel, curveDescription);
                _toolTip.Active = true;
            }
            else
            {
                MessageBox.Show(curveDescription, "Curve Info");
            }
        }

        public void ResetAllChartsOnNoData()
        {
            // Passing null clears every chart's state and always forces a data change, so the next
            // draw rebuilds each chart.
            NotifyChartsOnDataChanged(null, true, _charts_All);
            // With zero charts counted, DrawCharts draws nothing and mouse selection returns null.
            _numOfDisplayedCharts = 0;
        }

        protected void NotifyChartsOnDataChanged(object chartStateObject, bool triggerChartDataChanged_Allways, ChartBase[] chartsToNotify)
        {
            // chartsToNotify must not be null. Every element must also be non-null, because each
            // one is written to.
            foreach (ChartBase chart in chartsToNotify)
            {
                chart.ChartStateObject = chartStateObject;
                if (triggerChartDataChanged_Allways)
                {
                    chart.ChartDataChanged = true;
                }
            }
        }

        #endregion Mouse Events and Selection

        #region Visibility

        /// <summary>
        /// Lets every report chart configure its own visibility.
        /// </summary>
        public void ShowHideReportCharts()
        {
            // Only ReportChart instances take part. Other chart types are skipped.
            foreach (ChartBase chart in _charts_All)
            {
                ReportChart reportChart = chart as ReportChart;
                if (reportChart != null)
                {
                    reportChart.ConfigureChartVisibility();
                }
            }
        }

        #endregion Visibility

        #region Drawing
        public int NumOfDisplayedCharts
        {
            get { return _numOfDisplayedCharts; }
        }
        public int HorDistanceBetweenCharts
        {
            get { return _horDistanceBetweenCharts; }
        }
        public int VertDistanceBetweenCharts
        {
            get { return _vertDistanceBetweenCharts; }
        }
        public ChartBase GetDisplayedChartAt(int chartInd)
        {
            return _charts_Displayed[chartInd];
        }
        public virtual ChartBase GetPrintedChartAt(int chartInd)
        {
            return _charts_Printed[chartInd];
        }

        public void DrawCharts(bool triggerChartsDataChanged, bool reinitializeDisplayedChartsList)
        {
            //Initialize the _charts_Displayed array
            if (reinitializeDisplayedChartsList)
            {
                // When asked, this rebuilds _charts_Displayed and is expected to set
                // _numOfDisplayedCharts. The loops below trust that count.
                InitializeDisplayedChartsList();
            }
            

            Graphics chartsGraph = _chartsPanel.CreateGraphics();
            _chartsPanel.SuspendLayout();

            chartsGraph.SmoothingMode = SmoothingMode.AntiAlias;


            ChartBase chart = null;
            ReportChart reportChart = null;
            int chartX = _chartsOuterPadding.Left; // initial X for the first drawn chart (after setting chartWidthLocal or chartHeightLocal later, this can change
            int chartY = _chartsOuterPadding.Top; // initial Y for the first drawn chart (after setting chartWidthLocal or chartHeightLocal later, this can change
            int chartWidthLocal = 0; //local chart Width and Height
            int chartHeightLocal = 0;

            //region Equal-Specifies overall width and height of the chartsPanel - holder of all Charts Objects. The space available for chart drawing
            int chartsPanel_Width = _chartsPanel.Width - _chartsOuterPadding.Left - _chartsOuterPadding.Right;
            int chartsPanel_Height = _chartsPanel.Height - _chartsOuterPadding.Top - _chartsOuterPadding.Bottom;
            //Width and height of a single chart when the charts share the panel
            int charts_MaxWidth = chartsPanel_Width - _horDistanceBetweenCharts >> 1;
            int charts_MaxHeight = chartsPanel_Height - _vertDistanceBetweenCharts >> 1;

            int displayedChartsCounter = 0;

            //Number of non-report charts drawn directly on the charts panel
            int amountOfHiddenReportCharts = 0;


            int colInd = 0;
            int rowInd = 0;
            for (int i = 0; i < _numOfDisplayedCharts; i++)
            {
                chart = _charts_Displayed[i];
                if (rowInd == 0)
                {
                    // The layouts are: 1 chart fills the panel; 2 charts sit side by side at full
                    // height; 3 charts put two on the top row and one full-width chart below; 4
                    // charts form a 2x2 grid.
                    chartHeightLocal = _numOfDisplayedCharts <= 2 ? chartsPanel_Height : charts_MaxHeight;
                    if (colInd == 0)
                    {

                        chartWidthLocal = _numOfDisplayedCharts == 1 ? chartsPanel_Width : charts_MaxWidth;

                    }
                    else
                    {
                        chartWidthLocal = charts_MaxWidth;
                    }

                }
                else // Second row of charts
                {
                    chartHeightLocal = charts_MaxHeight;
                    if (colInd == 0)
                    {
                        // With three charts, the single chart on the second row spans the full
                        // width.
                        chartWidthLocal = _numOfDisplayedCharts == 3 ? chartsPanel_Width : charts_MaxWidth;
                    }
                    else
                    {
                        chartWidthLocal = charts_MaxWidth;
                    }
                }

                // nuzno e da se trigerira changeData na grafikonot vo slucajite koga iako ne e nusno (od postavuvanje od invalidni u validni vrednosti i s.n.)
                // Pr: Pocnuvame so grafikon na koj se gledaat podatoci za 3 tromesecja i ostanuvame so filtrirani vo samo eden kvartal.
                // Grafikonot pak dobiva insistirano osvezuvanje za da ne ja zadrza iscrtanost od pocetnoto prikazuvanje na 3 tromesecja
                if (triggerChartsDataChanged)
                {
                    chart.ChartDataChanged = true;
                }



                reportChart = chart as ReportChart;
                if (reportChart != null)
                {
                    int reportOuterX, reportOuterY, reportOuterWidth, reportOuterHeight;
                    // A lone report chart takes the entire panel, padding included.
                    if (_numOfDisplayedCharts == 1)
                    {
                        reportOuterX = 0;
                        reportOuterY = 0;
                        reportOuterWidth = _chartsPanel.Width;
                        reportOuterHeight = _chartsPanel.Height;
                    }
                    else
                    {
                        reportOuterX = chartX;
                        reportOuterY = chartY;
                        reportOuterWidth = chartWidthLocal;
                        reportOuterHeight = chartHeightLocal;
                    }

                    // Layout stays suspended until the second loop has drawn this chart and
                    // resumes it there. The two calls must stay paired.
                    reportChart.ReportPanel.SuspendLayout();

                    // All charts are configured first so the positions are final before anything
                    // is cleared or drawn.
                    reportChart.ConfigureChartObjects(chartsGraph, reportOuterX, reportOuterY, reportOuterWidth, reportOuterHeight, _numOfDisplayedCharts > 1, false);
                    
                }
                else // Scientific Chart
                {
                    chart.ConfigureChartObjects(chartsGraph, chartX, chartY, chartWidthLocal, chartHeightLocal, _numOfDisplayedCharts > 1, false);
                    amountOfHiddenReportCharts++;
                }


                displayedChartsCounter++;

                //set the variable that ducates the horizontal and vertical position of the next chart to be drawn
                if (colInd == 0)
                {
                    colInd++;
             
                    chartX += (chartWidthLocal + _horDistanceBetweenCharts);
                }
                else
                {
                    colInd = 0;
                    rowInd++;
                    chartX = _chartsOuterPadding.Left;

                    chartY += (chartHeightLocal + _vertDistanceBetweenCharts);
                    
                }
            }

            // The panel surface is cleared only when at least one chart draws directly on it, and
            // only after configuration. A clear after drawing would erase them. The background
            // comes from the last chart configured.
            if (amountOfHiddenReportCharts > 0)
            {
                chartsGraph.Clear(SpirolaSettings.Settings.ControlStyles.GetChartsBackground(chart.IsInPrintMode));
            }
            


            for (int i = 0; i < displayedChartsCounter; i++)
            {
                chart = _charts_Displayed[i];

                reportChart = chart as ReportChart;
                if (reportChart != null)
                {
                    // A report chart draws onto its own panel rather than the shared panel
                    // graphics.
                    chart.DrawChart(reportChart.ReportPanel.CreateGraphics());
                    reportChart.ReportPanel.ResumeLayout();
                }
                else // if this is a scientific chart
                {
                    chart.DrawChart(chartsGraph);
                }
                
            }
            _chartsPanel.ResumeLayout();
        }
        #endregion Drawing

        public virtual void OnPanel_Main_MouseClick(object sender, MouseEventArgs e)
        {
            //Show this context menu only if the user right-clicks on a curve!
            ContextMenuStrip currentChartContextMenu = null;

            //zapamtuvame koj bil selektiran pred da se izvrsi selekcija
            object previousSelectedObject = _selectedObject;

            //Selektiraj go toj objekt koj se nasao na lokacija X,Y na MouseClick eventot.
            _selectedObject = SelectObjectOnCoordSystemChartsPanel(e.X, e.Y, e);
            
            // Redrawing happens only when the selection changes, so highlighting follows the click
            // without repainting on every click.
            if (previousSelectedObject != _selectedObject)
            {
                //trigger redrawing of the charts - the beauty will be back on the screen again!
                DrawCharts(false, false);
            }

            if (_selectedObject != null)
            {
                string tooltipText = null;
                if (_selectedObject is Curve.CurveLegend)
                {
                    // A legend responds only to a non-right click, by showing its description as a
                    // tooltip.
                    if (e.Button != MouseButtons.Right)
                    {
                        //Curve.CurveLegend can be only on Left_click not on the Right Click
                        Curve.CurveLegend curveLegend = (Curve.CurveLegend)_selectedObject;
                        Curve curve = curveLegend.Curve;
                        ShowCurveDescription(curve, true);
                    }
                }
                else if (_selectedObject is Curve.CurvePoint)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // A right click on a point opens the point menu instead of showing a
                        // tooltip.
                        currentChartContextMenu = this.ContextMenuStripForSelectedCurvePoint;
                    }
                    else
                    {
                        Curve.CurvePoint cp = _selectedObject as Curve.CurvePoint;
                        tooltipText = cp.PointsCurve.CurveCoordSystemChart.GenerateCurvePointInfo(cp);
                    }
                }
                else //If CurveSegment is Selected
                {
                    //Select the unrelying Curve over CurveSegment or Curve object!
                    Curve selectedCurve = GetSelectedCurve();
                    if (selectedCurve != null)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            currentChartContextMenu = this.ContextMenuStripForSelectedCurve;
                            // The menu item is disabled only when the description is null. An
                            // empty description still enables it and falls back to the legend
                            // text.
                            _toolStrip_ShowCurveDescription.Enabled = (selectedCurve.CurveDetailedDescription == null) ? false : true;
                        }
                        else
                        {
                            Curve.CurveSegment selectedCurveSegment = GetSelectedCurveSegment();
                            if (selectedCurveSegment != null)
                            {
                                tooltipText = selectedCurveSegment.SegmentsCurve.CurveCoordSystemChart.GenerateCurveSegmentInfo(selectedCurveSegment, e.X, e.Y);
                            }
                        }
                    }

                    if (selectedCurve != null && tooltipText != string.Empty)
                    {
                        _toolTip.SetToolTip(_chartsPanel, tooltipText);
                        _toolTip.Active = true;
                    }
                }
                


                
                if (tooltipText != null)
                {
                    _toolTip.SetToolTip(_chartsPanel, tooltipText);
                    _toolTip.Active = true;
                }
            }

            // This is assigned on every click, so a click that opens no menu clears any menu left
            // from a previous right click.
            _chartsPanel.ContextMenuStrip = currentChartContextMenu;
        }


        

        public object SelectedObject
        {
            get { return _selectedObject; }
            set { _selectedObject = value; }
        }

        
        public object SelectObjectOnCoordSystemChartsPanel(float X, float Y, MouseEventArgs e)
        {
            // With no charts displayed, the previous _selectedObject is returned as the result but
            // is left unchanged here.
            if (_numOfDisplayedCharts == 0)
            {
                return null;
            }
            // The selection is cleared first, so a click outside every chart selects nothing.
            _selectedObject = null;
            CoordSystemChart coordSystemChart;

            for (int i = 0; i < _numOfDisplayedCharts; i++)
            {
                coordSystemChart = GetDisplayedChartAt(i) as CoordSystemChart;
                // Bounds are inclusive, and the first chart containing the point wins. Charts that
                // are not CoordSystemChart are never hit.
                if (coordSystemChart != null &&
                    X >= coordSystemChart.ChartX && X <= coordSystemChart.ChartX + coordSystemChart.ChartWidth &&
                    Y >= coordSystemChart.ChartY && Y <= coordSystemChart.ChartY + coordSystemChart.ChartHeight)
                {
                    _selectedObject = coordSystemChart.SelecteObjectOnChart(X, Y, e);
                    break;
                }
            }

            return _selectedObject;
        }

        //Reference the ContextMenu in the DerivedClass. Control the visuel properties of the ContextMenu in the DerivedClass
        protected virtual ContextMenuStrip ContextMenuStripForSelectedCurve
        {
            get { return _contextMenuStripForSelectedCurve; }
        }

        /// <summary>
        /// By default a curve group shares the curve's menu. Derived classes can override this.
        /// </summary>
        protected virtual ContextMenuStrip ContextMenuStripForSelectedCurveGroup
        {
            get { return _contextMenuStripForSelectedCurve; }
        }
        protected virtual ContextMenuStrip ContextMenuStripForSelectedCurvePoint
        {
            get { return _contextMenuStripForSelectedCurvePoint; }
        }

        public void HideTooltips()
        {
            _toolTip.Active = false;
        }
       
    }
}
