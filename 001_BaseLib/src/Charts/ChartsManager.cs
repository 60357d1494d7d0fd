/*
 * Coordinates a set of charts drawn on one shared panel. A subclass fills _charts_All in
 * CreateCharts and picks the shown ones in InitializeDisplayedChartsList. DrawCharts then lays out
 * up to four displayed charts in a two-by-two grid, configures each one and paints them all.
 * InitializeChartsManager must run once after construction, since it builds the charts, the
 * context menus and the mouse hook on the panel. A mouse press goes through hit-testing to the
 * selected chart object, which decides whether a tooltip is shown or which context menu is
 * attached to the chart's panel.
 */
using System;
using static Base_Lib.Charts.Curve;
using Base_Lib.UserControls;
using Base_Lib.Drawing;
using Base_Lib.Printing;
using Base_Lib.Styles;
using System.Drawing.Drawing2D;
using Base_Lib.Extensions;
using System.Windows.Forms;
using ControlStyles = Base_Lib.Styles.ControlStyles;

namespace Base_Lib.Charts
{
	public abstract class ChartsManager
	{
		/// <summary>
		/// Menu for a right-pressed curve or curve segment; its only item shows the curve
		/// description.
		/// </summary>
		protected ContextMenuStrip		_contextMenuStripForSelectedCurve;
        protected ToolStripMenuItem		_toolStrip_ShowCurveDescription;

        /// <summary>
        /// Menu for a right-pressed curve point; the base InitializeContextMenuControls adds no
        /// items to it.
        /// </summary>
        protected ContextMenuStrip      _contextMenuStripForSelectedCurvePoint;

		/// <summary>
		/// Menu used when the chart itself is selected rather than a curve object;
		/// ContextMenuStripForCharts relabels its first item before returning it.
		/// </summary>
		protected ContextMenuStrip		_contextMenuStripForCharts;
		protected ToolStripMenuItem		_toolStrip_ShowSingleMultipleCharts;
		protected ToolStripMenuItem		_toolStrip_SelectChartsToShowInMultiMode;

		protected FontsFactory			_chartFontsFactory;
		protected Panel					_chartsPanel;

		protected ToolTip				_toolTip = new ToolTip();

		/// <summary>
		/// Outer margin of the chart grid and gaps between charts, in pixels, read by the
		/// DrawCharts layout.
		/// </summary>
		protected Padding				_chartsOuterPadding = new Padding(3, 3, 3, 3);
		protected int					_horizontalDistanceBetweenCharts = 3, _verticalDistanceBetweenCharts = 3;

		/// <summary>
		/// Every chart made by CreateCharts; null until InitializeChartsManager runs.
		/// </summary>
		protected ChartBase[]			_charts_All;
		/// <summary>
		/// Number of valid leading entries in _charts_Displayed; zero makes hit-testing and mouse
		/// handling return at once.
		/// </summary>
		protected int					_numberOfDisplayedCharts;
		/// <summary>
		/// Four slots, one per cell of the DrawCharts grid; entries past _numberOfDisplayedCharts
		/// are not read.
		/// </summary>
		protected ChartBase[]			_charts_Displayed = new ChartBase[4];
		protected ChartBase[]			_charts_Printed = new ChartBase[4];

		/// <summary>
		/// Current selection: a chart, curve, legend, segment, point or curves group. It is set by
		/// SelectChartObjectOnChartsPanel and read by the Get... helpers.
		/// </summary>
		protected ChartObject			_selectedObject;
		
		// -----------------------------------------------------------------------
		// Abstract methods
		// -----------------------------------------------------------------------
		protected abstract void ShowSingleMultipleCharts_EventHandler(object sender, EventArgs e);
		protected abstract void SelectChartsToShowInMultiMode_EventHandler(object sender, EventArgs e);
		/// <summary>
		/// DrawCharts reads only _numberOfDisplayedCharts and _charts_Displayed after calling this,
		/// so an implementation has to set both.
		/// </summary>
		public abstract void InitializeDisplayedChartsList();

		// -----------------------------------------------------------------------
		// Properties
		// -----------------------------------------------------------------------
		public FontsFactory ChartFontsFactory
        {
			get { return _chartFontsFactory; }
		}

		// -----------------------------------------------------------------------
		// Constructors
		// -----------------------------------------------------------------------
		public ChartsManager(FontsFactory chartFontsFactory, Panel chartsPanel, ToolTip toolTip)
        {
            _chartFontsFactory = chartFontsFactory;
            _chartsPanel = chartsPanel;
            // Overwrites the ToolTip made by the field initializer, so the caller's tooltip is the
            // one that shows descriptions and point info.
            _toolTip = toolTip;
        }
		public void InitializeChartsManager()
        {
			CreateCharts();
			// The MouseDown hook is added after charts and menus exist, so no press is handled
			// before the menus it assigns are built.
			InitializeContextMenuControls();

			// Hooked to MouseDown, so selection and the attached menu are settled on the press
			// itself.
			_chartsPanel.MouseDown += new MouseEventHandler(this.OnPanel_Main_MouseClick);
		}

		// -----------------------------------------------------------------------
		// Public methods
		// -----------------------------------------------------------------------
		public Panel ChartsPanel
        {
			get { return _chartsPanel; }
        }

		// -----------------------------------------------------------------------
		// Creating charts
		// -----------------------------------------------------------------------
		protected virtual void CreateCharts()
		{
			// Base version makes no charts; ResetAllChartsOnNoData and ShowHideReportCharts
			// iterate whatever a subclass puts here.
			_charts_All = new ChartBase[0];
		}

		// -----------------------------------------------------------------------
		// Initializing context menu controls
		// -----------------------------------------------------------------------
		protected virtual void InitializeContextMenuControls()
		{
			// Creates the three strips in this order: curve, curve point, charts.
			for (int i = 0; i < 3; i++)
			{
				if (i == 0)
				{
					_contextMenuStripForSelectedCurve = new ContextMenuStrip();
				}
				else if (i == 1)
                {
					_contextMenuStripForSelectedCurvePoint = new ContextMenuStrip();
                }
				else if (i == 2)
				{
					_contextMenuStripForCharts = new ContextMenuStrip();
				}
			}

			//----------------------------------------------------------------------------------
			// For curves
			//----------------------------------------------------------------------------------
			this._toolStrip_ShowCurveDescription = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStrip_ShowCurveDescription.Name = "toolStrip_ShowCurveInfo";
			this._toolStrip_ShowCurveDescription.Text = "Show curve description";
			// A menu click always shows the description as a tooltip, not as a message box.
			this._toolStrip_ShowCurveDescription.Click += new EventHandler(ShowSelectedCurveDescription_EventHandler);
			_contextMenuStripForSelectedCurve.Items.Add(this._toolStrip_ShowCurveDescription);

			//----------------------------------------------------------------------------------
			// For charts
			//----------------------------------------------------------------------------------
			this._toolStrip_ShowSingleMultipleCharts = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStrip_ShowSingleMultipleCharts.Name = "_toolStrip_ShowSingleMultipleCharts";
			this._toolStrip_ShowSingleMultipleCharts.Text = "Show multiple charts";
			// Both chart-menu items route to the abstract handlers a subclass implements.
			this._toolStrip_ShowSingleMultipleCharts.Click += new EventHandler(ShowSingleMultipleCharts_EventHandler);
			_contextMenuStripForCharts.Items.Add(this._toolStrip_ShowSingleMultipleCharts);

			_toolStrip_SelectChartsToShowInMultiMode = new System.Windows.Forms.ToolStripMenuItem();
			_toolStrip_SelectChartsToShowInMultiMode.Name = "_toolStrip_SelectChartsToShowInMultiMode";
			_toolStrip_SelectChartsToShowInMultiMode.Text = "Select charts to be displayed in multiple-charts mode";
			_toolStrip_SelectChartsToShowInMultiMode.Click += new EventHandler(SelectChartsToShowInMultiMode_EventHandler);
			_contextMenuStripForCharts.Items.Add(this._toolStrip_SelectChartsToShowInMultiMode);
		}

		// -----------------------------------------------------------------------
		// Curve managing
		// -----------------------------------------------------------------------
		public CurvesGroup GetSelectedCurveGroup()
        {
			// Null unless the selection itself is a CurvesGroup.
			return this.SelectedObject as CurvesGroup;
        }
		/// <summary>
		/// Checks in order: a legend (returns its curve), a curve, then a segment found directly or
		/// inside a selected group. A selected point, chart or empty group gives null.
		/// </summary>
		public Curve GetSelectedCurve()
        {
			CurveLegend selectedLegend = this.SelectedObject as CurveLegend;
			if (selectedLegend != null)
            {
				return selectedLegend.Curve;
            }

			Curve selectedCurve = this.SelectedObject as Curve;
			if (selectedCurve != null)
            {
				return selectedCurve;
            }

			CurveSegment selectedCurveSegment = GetSelectedCurveSegment();
			if (selectedCurveSegment != null)
            {
				return selectedCurveSegment.SegmentsCurve;
            }

			return null;
		}
		/// <summary>
		/// Returns the selection if it is a segment, otherwise the inner selection of a selected
		/// group when that is a segment; null in every other case.
		/// </summary>
		public CurveSegment GetSelectedCurveSegment()
        {
			CurveSegment selectedCurveSegment = this.SelectedObject as CurveSegment;
			if (selectedCurveSegment != null)
            {
				return selectedCurveSegment;
            }

			CurvesGroup selectedCurvesGroup = this.SelectedObject as CurvesGroup;
			if (selectedCurvesGroup == null)
            {
				return null;
            }

			selectedCurveSegment = selectedCurvesGroup.SelectedObjectInCurvesGroup as CurveSegment;
			return selectedCurveSegment;
		}
		/// <summary>
		/// Same two-step lookup as GetSelectedCurveSegment, but for points.
		/// </summary>
		public CurvePoint GetSelectedCurvePoint()
		{
			CurvePoint selectedCurvePoint = this.SelectedObject as CurvePoint;
			if (selectedCurvePoint != null)
			{
				return selectedCurvePoint;
			}

			CurvesGroup selectedCurvesGroup = this.SelectedObject as CurvesGroup;
			if (selectedCurvesGroup != null)
			{
				selectedCurvePoint = selectedCurvesGroup.SelectedObjectInCurvesGroup as CurvePoint;
			}
			
			return selectedCurvePoint;
		}
		protected void ShowSelectedCurveDescription_EventHandler(object sender, EventArgs e)
        {
			ShowSelectedCurveDescription(true);
		}

		// -----------------------------------------------------------------------
		// Curve managing
		// -----------------------------------------------------------------------
		protected void ShowSelectedCurveDescription(bool showAsTooltip)
        {
			Curve selectedCurve = GetSelectedCurve();
			if (selectedCurve == null)
            {
				return;
            }

			ShowCurveDescription(selectedCurve, showAsTooltip);
		}
		protected void ShowCurveDescription(Curve curve, bool showAsTooltip)
        {
			CurveLegend curveLegend = curve.Legend;
			// Falls back to the legend text when the detailed description is null or empty. The
			// curve must not be null, since its Legend is read first.
			string curveDecription = (curve.CurveDetailedDescription == null || curve.CurveDetailedDescription == string.Empty) ? curveLegend.LegendText : curve.CurveDetailedDescription;

			if (showAsTooltip)
            {
				_toolTip.SetToolTip(_chartsPanel, curveDecription);
				_toolTip.Active = true;
			}
			else
            {
				// The modal box is used only when a caller passes false.
				CustomMessageBox.Show(curveDecription, "Curve Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		// -----------------------------------------------------------------------
		// Charts managing
		// -----------------------------------------------------------------------
		public void ResetAllChartsOnNoData()
		{
			// A null state object plus a forced data-changed flag marks every chart, not only
			// displayed ones, for recalculation.
			NotifyChartsOnDataChanged(null, true, _charts_All);

			// With zero displayed charts, clicks and hit-testing do nothing until
			// InitializeDisplayedChartsList runs again.
			_numberOfDisplayedCharts = 0;
		}
		/// <summary>
		/// Always overwrites each chart's state object; with the flag false, ChartDataChanged keeps
		/// its old value rather than being cleared.
		/// </summary>
		protected void NotifyChartsOnDataChanged(object chartStateObject, bool triggerChartDataChanged_Allways, ChartBase[] chartsToNotify)
		{
			foreach (ChartBase chart in chartsToNotify)
			{
				chart.ChartStateObject = chartStateObject;

				if (triggerChartDataChanged_Allways)
                {
					chart.ChartDataChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Only ReportChart instances are touched; each adds or removes its own panel in its
		/// container.
		/// </summary>
		public void ShowHideReportCharts()
        {
			ReportChart reportChart;
			foreach (ChartBase chart in _charts_All)
            {
				reportChart = chart as ReportChart;
				if (reportChart != null)
                {
					reportChart.ConfigureChartVisibility();
				}
			}
		}
		
		// -----------------------------------------------------------------------
		// Getting
		// -----------------------------------------------------------------------
		public int NumberOfDisplayedCharts
        {
			get { return _numberOfDisplayedCharts; }
        }
		public int HorizontalDistanceBetweenCharts
        {
			get { return _horizontalDistanceBetweenCharts; }
        }
		public int VerticalDistanceBetweenCharts
        {
			get { return _verticalDistanceBetweenCharts; }
        }
        public ChartBase GetDisplayedChartAt(int chartInd)
        {
            // Valid indices run from 0 to NumberOfDisplayedCharts - 1. The array has four slots,
            // so index 4 or more throws IndexOutOfRangeException.
            return _charts_Displayed[chartInd];
        }
		public virtual ChartBase GetPrintedChartAt(int chartInd)
		{
			return _charts_Printed[chartInd];
		}

		// -----------------------------------------------------------------------
		// Drawing
		// -----------------------------------------------------------------------
		public void DrawCharts(bool triggerChartsDataChanged, bool reinitializeDisplayedChartsList)
		{
			if (reinitializeDisplayedChartsList)
            {
				InitializeDisplayedChartsList();
			}

			// One graphics object for the shared panel, disposed at the end; report charts get
			// their own.
			NorvovikGraphics graphics = new PrinterGraphics(_chartsPanel.CreateGraphics());
			_chartsPanel.SuspendLayout();
			graphics.SmoothingMode = SmoothingMode.AntiAlias;


			ChartBase displayedChart = null;
			ReportChart reportChart = null;
			int chartX = _chartsOuterPadding.Left;
			int chartY = _chartsOuterPadding.Top;
			int currChartWidth = 0;
			int currChartHeight = 0;
			int panelWidth = _chartsPanel.Width - _chartsOuterPadding.Left - _chartsOuterPadding.Right;
			int panelHeight = _chartsPanel.Height - _chartsOuterPadding.Top - _chartsOuterPadding.Bottom;

			// Half the free width after one gap. For a 400-pixel panel with 3-pixel padding and
			// gap: (394 - 3) >> 1 = 195.
			int chartWidth_Max = (panelWidth - this._horizontalDistanceBetweenCharts) >> 1;
			// Same for height: a 300-pixel panel gives (294 - 3) >> 1 = 145.
			int chartHeight_Max = (panelHeight - this._verticalDistanceBetweenCharts) >> 1;
			
			int nrOfTotalCharts = 0;
			int nreOfSimpleCharts = 0;
			// nreOfTotalChartsInColumn is 0 for the left column and 1 for the right;
			// nreOfTotalChartsInAColumn is the index of the current row.
			int nreOfTotalChartsInColumn = 0;
			int nreOfTotalChartsInAColumn = 0;
			
			for (int chartInd = 0; chartInd < _numberOfDisplayedCharts; chartInd++)
			{
				displayedChart = _charts_Displayed[chartInd];

				// Dimensions
				if (nreOfTotalChartsInAColumn == 0)
				{
					// First row
					currChartHeight = (_numberOfDisplayedCharts <= 2) ? panelHeight : chartHeight_Max;
					// With one or two charts the first row takes the full height. A lone chart
					// also takes the full width, so two charts sit side by side at 195 by 294.
					if (nreOfTotalChartsInColumn == 0)
					{
						currChartWidth = (_numberOfDisplayedCharts == 1) ? panelWidth : chartWidth_Max;
					}
					else
					{
						currChartWidth = chartWidth_Max;
					}
				}
				else
				{
					// Second row
					currChartHeight = chartHeight_Max;
					// In the second row only the three-chart case widens its left chart to full
					// width. This gives two charts of 195 above one of 394.
					if (nreOfTotalChartsInColumn == 0)
					{
						currChartWidth = (_numberOfDisplayedCharts == 3) ? panelWidth : chartWidth_Max;
					}
					else
					{
						currChartWidth = chartWidth_Max;
					}
				}

				// This line is called for every chart because the data might be changed on window
				// resize or some other user driven action
				if (triggerChartsDataChanged)
                {
					displayedChart.ChartDataChanged = true;
				}
				
				// ConfigureChartObjects
				reportChart = displayedChart as ReportChart;
				if (reportChart != null)
				{
					int finalChartX, finalChartY, finalChartWidth, finalChartHeight;
					
					// A single report chart fills the whole panel from 0,0, ignoring the outer
					// padding, and its own panel is placed at these bounds.
					if (this._numberOfDisplayedCharts == 1)
					{
						finalChartX = 0;
						finalChartY = 0;
						finalChartWidth = _chartsPanel.Width;
						finalChartHeight = _chartsPanel.Height;
					}
					else
					{
						finalChartX = chartX;
						finalChartY = chartY;
						finalChartWidth = currChartWidth;
						finalChartHeight = currChartHeight;
					}
					
					reportChart.ConfigureChartObjects(graphics, finalChartX, finalChartY, finalChartWidth, finalChartHeight, (this._numberOfDisplayedCharts > 1), false);
				}
				else
				{
					// Plain charts share the panel graphics and are counted so the background
					// clear below runs only when one exists.
					displayedChart.ConfigureChartObjects(graphics, chartX, chartY, currChartWidth, currChartHeight, (this._numberOfDisplayedCharts > 1), false);
					nreOfSimpleCharts++;
				}
				nrOfTotalCharts++;

				// Calculate chartX and chartY for the next chart
				if (nreOfTotalChartsInColumn == 0)
				{
					nreOfTotalChartsInColumn++;
					// The compound assignment adds the gap to currChartWidth, then moves chartX by
					// that sum, e.g. 3 + 195 + 3 = 201 for the right column. currChartWidth is
					// recomputed for the next chart anyway.
					chartX += currChartWidth += _horizontalDistanceBetweenCharts;
				}
				else
				{
					// Second column
					nreOfTotalChartsInColumn = 0;
					nreOfTotalChartsInAColumn++;
					chartX = _chartsOuterPadding.Left;
					// After the right column the row wraps: x returns to the padding and y moves
					// down by height plus gap, e.g. 3 + 145 + 3 = 151.
					chartY += currChartHeight += _verticalDistanceBetweenCharts;
				}
			}
			
			// Fill background
			if (nreOfSimpleCharts > 0)
			{
				// The clear runs after configuring and before drawing, using the print mode of the
				// last chart in the loop; report charts paint on their own panels.
				graphics.Clear(ControlStyles.GetChartsBackground(displayedChart.IsInPrintMode));
			}
			
			// Draw
			for (int chartInd = 0; chartInd < nrOfTotalCharts; chartInd++)
			{
				displayedChart = _charts_Displayed[chartInd];

				// Draw
				reportChart = displayedChart as ReportChart;
				if (reportChart != null)
				{
					// Each report chart draws through a graphics created from its own panel and
					// disposed right after.
					using (NorvovikGraphics reportGraphics = new PrinterGraphics(reportChart.ReportPanel.CreateGraphics()))
						displayedChart.DrawChart(reportGraphics);
				}
				else
                {
					displayedChart.DrawChart(graphics);
				}
			}
			_chartsPanel.ResumeLayout();
			graphics.Dispose();
		}
		
		// -----------------------------------------------------------------------
		// Event handling
		// -----------------------------------------------------------------------
		public ChartObject SelectedObject
        {
			get { return _selectedObject; }
			set { _selectedObject = value; }
        }
		/// <summary>
		/// Returns null without touching the selection when nothing is displayed. Otherwise it
		/// clears the selection and hit-tests charts in display order with inclusive bounds,
		/// stopping at the first hit.
		/// </summary>
		public ChartObject SelectChartObjectOnChartsPanel(float X, float Y, MouseEventArgs e)
		{
			if (_numberOfDisplayedCharts == 0)
			{
				return null;
			}
			_selectedObject = null;

			for (int chartInd = 0; chartInd < _numberOfDisplayedCharts; chartInd++)
			{
				ChartBase chart = this.GetDisplayedChartAt(chartInd);
				if ((X >= chart.ChartX && X <= chart.ChartX + chart.ChartWidth) && (Y >= chart.ChartY && Y <= chart.ChartY + chart.ChartHeight))
				{
					_selectedObject = chart.SelectObjectOnChart(X, Y, e);

					// A press on empty chart area selects the chart itself, so a press inside any
					// chart never leaves the selection null.
					if (this.SelectedObject == null)
					{
						this.SelectedObject = chart;
					}
					break;
				}
			}

			// Null when the point falls in the padding or gaps.
			return _selectedObject;
		}
		/// <summary>
		/// Despite its name it handles MouseDown, both from the shared panel and from report panels
		/// with translated coordinates.
		/// </summary>
		public virtual void OnPanel_Main_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.NumberOfDisplayedCharts == 0)
			{
				return;
			}

			ContextMenuStrip contextMenuStrip = null;
			object prevSelectedObject = _selectedObject;

			_selectedObject = SelectChartObjectOnChartsPanel(e.X, e.Y, e);
			// Compares references; the redraw keeps chart data flags and the displayed list
			// unchanged.
			if (prevSelectedObject != _selectedObject)
			{
				DrawCharts(false, false);
			}

			if (_selectedObject != null)
			{
				// A chart-level selection gets the charts menu for any button.
				if (this.SelectedObject is ChartBase)
				{
					contextMenuStrip = ContextMenuStripForCharts;
				}
				else
				{
					string curveAdditionalInfo = null;

					if (_selectedObject is CurveLegend)
					{
						// A legend shows its curve description on any button except right; a right
						// press on a legend attaches no menu.
						if (e.Button != MouseButtons.Right)
						{
							CurveLegend curveLegend = (CurveLegend)_selectedObject;
							Curve curve = curveLegend.Curve;
							this.ShowCurveDescription(curve, true);
						}
					}
					else
					if (_selectedObject is CurvePoint)
					{
                        // A right press on a point attaches the point menu; other buttons ask the
                        // curve's coordinate-system chart for point text instead.
                        if (e.Button == MouseButtons.Right)
                        {
                            contextMenuStrip = this.ContextMenuStripForSelectedCurvePoint;
                        }
                        else
                        {
                            CurvePoint curvesPoint = _selectedObject as CurvePoint;
                            curveAdditionalInfo = curvesPoint.PointsCurve.CurveCoordSystemChart.GenerateCurvePointInfo(curvesPoint);
                        }
					}
					else
					{   
						// The rest (curve, segment or group) is resolved to a curve; a group
						// holding a point or nothing gives null, so no menu and no text.
						Curve curve = this.GetSelectedCurve();
						if (curve != null)
						{
							if (e.Button == MouseButtons.Right)
							{
								contextMenuStrip = this.ContextMenuStripForSelectedCurve;
								// Enabled for any non-null description, including an empty string.
								this._toolStrip_ShowCurveDescription.Enabled = curve.CurveDetailedDescription != null;
							}
							else
							{
								CurveSegment selectedSegment = this.GetSelectedCurveSegment();
								if (selectedSegment != null)
								{
									curveAdditionalInfo = selectedSegment.SegmentsCurve.CurveCoordSystemChart.GenerateCurveSegmentInfo(selectedSegment, e.X, e.Y);
								}
							}
						}
						
						if (curve != null && curveAdditionalInfo != string.Empty)
						{
							_toolTip.SetToolTip(_chartsPanel, curveAdditionalInfo);
							_toolTip.Active = true;
						}
					}

					if (curveAdditionalInfo != null)
					{
						_toolTip.SetToolTip(_chartsPanel, curveAdditionalInfo);
						_toolTip.Active = true;
					}
				}
			}

			if (this.SelectedObject != null)
			{
				// The chosen menu, or null, is attached to the selected object's chart panel, so a
				// left press removes a menu left by an earlier right press.
				this.SelectedObject.ParentChart.ChartsPanel.ContextMenuStrip = contextMenuStrip;
			}
		}
		
		protected virtual ContextMenuStrip ContextMenuStripForSelectedCurve
        {
			get { return _contextMenuStripForSelectedCurve; }
        }
		/// <summary>
		/// Shares the curve menu unless a subclass overrides it.
		/// </summary>
		protected virtual ContextMenuStrip ContextMenuStripForSelectedCurveGroup
        {
			get { return _contextMenuStripForSelectedCurve; }
        }
        protected virtual ContextMenuStrip ContextMenuStripForSelectedCurvePoint
        {
            get { return _contextMenuStripForSelectedCurvePoint; }
        }
		protected virtual ContextMenuStrip ContextMenuStripForCharts
		{
			get
			{
				// Relabels the toggle item from the current count; with zero charts the text stays
				// as last set.
				if (this._numberOfDisplayedCharts == 1)
				{
					_toolStrip_ShowSingleMultipleCharts.Text = "Display multiple charts";
				}
				else if (this._numberOfDisplayedCharts > 1)
				{
					_toolStrip_ShowSingleMultipleCharts.Text = "Display single chart";
				}
				
				return _contextMenuStripForCharts;
			}
		}
		/// <summary>
		/// Deactivates the tooltip, then hides and detaches the menu from the selected object's
		/// chart panel; the next press must assign one again.
		/// </summary>
		public void HideTooltipsAndContextMenuStrip()
        {
			_toolTip.Active = false;
			if (this.SelectedObject != null && this.SelectedObject.ParentChart.ChartsPanel.ContextMenuStrip != null)
            {
				this.SelectedObject.ParentChart.ChartsPanel.ContextMenuStrip.Visible = false;
				this.SelectedObject.ParentChart.ChartsPanel.ContextMenuStrip = null;
			}
		}
	}
}
