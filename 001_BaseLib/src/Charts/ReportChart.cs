/*
 * A chart that renders its content on its own child Panel instead of the shared charts panel.
 * ChartsManager.DrawCharts passes it a layout rectangle through ConfigureChartObjects, which moves
 * and resizes that panel, sets its background and picks small or medium fonts. The panel repaints
 * through DrawChart in its Paint handler. Subclasses supply the content through the abstract
 * DrawReport, which the public overloads reach with or without print graphics. Mouse presses on
 * the panel are moved into charts-panel coordinates and passed to the manager, and
 * ConfigureChartVisibility adds or removes the panel in its container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Base_Lib.Styles;
using Base_Lib.Printing;
using Base_Lib.Drawing;
using Base_Lib.UserControls;
using Base_Lib.Collections;
using Base_Lib.Extensions;
using static Base_Lib.Charts.Curve;
using ControlStyles = Base_Lib.Styles.ControlStyles;


namespace Base_Lib.Charts
{
	public abstract class ReportChart : ChartBase
	{
		/// <summary>
		/// Created on the first ConfigureChartObjects call, so null before it.
		/// </summary>
		protected ReportChart.ReportChartFonts	_reportChartFonts;
		/// <summary>
		/// _reportPanel is created here; _reportPanelContainerPanel is only the parent it is added
		/// to or removed from.
		/// </summary>
		protected Panel							_reportPanel, _reportPanelContainerPanel;
		
		// -----------------------------------------------------------------------
		// Abstract methods
		// -----------------------------------------------------------------------
		public abstract object ReportDataSourcse
        {
			get;
		}
		/// <summary>
		/// Print calls pass true with a graphics object; on-screen calls pass false and a null
		/// graphics.
		/// </summary>
		protected abstract void DrawReport(bool isInPrintMode, NorvovikGraphics reportGraphics, float leftMostX_OnPanel, float topMostY_OnPanel, float rightMostX_OnPanel);

		// -----------------------------------------------------------------------
		// Properties
		// -----------------------------------------------------------------------
		public ReportChartFonts CurrReportChartFonts
        {
			get { return _reportChartFonts; }
		}

		// -----------------------------------------------------------------------
		// Constructors
		// -----------------------------------------------------------------------
		public ReportChart(ChartsManager chartsManager, Panel reportPanelContainerPanel)
			: base(chartsManager)
		{
			_reportPanelContainerPanel = reportPanelContainerPanel;
			_reportPanel = new Panel();
			_reportPanel.BackColor = ControlStyles.DefaultBackroundColorOfMainPanel;
			_reportPanel.AutoScroll = true;
			// Zero size until ConfigureChartObjects, on a dimension change, gives it real bounds.
			_reportPanel.SetBounds(0, 0, 0, 0);
			_reportPanel.Paint += new PaintEventHandler(ReportPanel_Paint);
			// MouseDown, like the manager's hook on the shared panel.
			_reportPanel.MouseDown += new MouseEventHandler(ReportPanel_MouseClick);
		}

		// -----------------------------------------------------------------------
		// Public methods
		// -----------------------------------------------------------------------
		public override ChartObject SelectObjectOnChart(float X, float Y, MouseEventArgs e)
        {
			// Any hit inside a report selects the chart itself, so the manager always offers the
			// charts menu for it.
			return this;
        }
		public override Panel ChartsPanel
        {
			// Returns the report's own panel instead of the shared one.
			get { return _reportPanel; }
        }

		// -----------------------------------------------------------------------
		// Drawing
		// -----------------------------------------------------------------------
		public void DrawReport_OnPrint(NorvovikGraphics reportGraphics, float leftMostX_OnPanel, float topMostY_OnPanel, float rightMostX_OnPanel)
		{
			DrawReport(true, reportGraphics, leftMostX_OnPanel, topMostY_OnPanel, rightMostX_OnPanel);
		}
		public void DrawReport(float leftMostX_OnPanel, float topMostY_OnPanel, float rightMostX_OnPanel)
        {
			DrawReport(false, null, leftMostX_OnPanel, topMostY_OnPanel, rightMostX_OnPanel);
		}

		// -----------------------------------------------------------------------
		// Event handling
		// -----------------------------------------------------------------------
		public void ReportPanel_MouseClick(object sender, MouseEventArgs e)
		{
			// Recalculate mouse coordinates for charts panel
			MouseEventArgs e_ForChartsPanel =
					new MouseEventArgs(
							e.Button,
							e.Clicks,
							(int)(this.ChartX + e.X),
							(int)(this.ChartY + e.Y),
							e.Delta);

			// Adding ChartX and ChartY turns panel-local coordinates into the charts-panel space
			// the manager hit-tests. A press at (10, 20) on a report placed at (201, 3) becomes
			// (211, 23).
			_chartManager.OnPanel_Main_MouseClick(sender, e_ForChartsPanel);
		}
		public void ReportPanel_Paint(object sender, PaintEventArgs e)
		{
			// Layout is suspended while drawing; the Graphics belongs to the paint event.
			_reportPanel.SuspendLayout();
			DrawChart(new PrinterGraphics(e.Graphics));
			_reportPanel.ResumeLayout();
		}

		// -----------------------------------------------------------------------
		// Configuring
		// -----------------------------------------------------------------------
		public override void ConfigureChartObjects(NorvovikGraphics graphics, int chartX, int chartY, int chartWidth, int chartHeight, bool isInMultipleChartsMode, bool isInPrintMode)
		{
			base.ConfigureChartObjects(graphics, chartX, chartY, chartWidth, chartHeight, isInMultipleChartsMode, isInPrintMode);

			_reportPanel.BackColor = ControlStyles.GetChartsBackground(isInPrintMode);
			// Unchanged dimensions skip SetBounds, so redraws with the same layout leave the panel
			// where it is.
			if (this.ChartDimensionsChanged)
            {
				_reportPanel.SetBounds(chartX, chartY, chartWidth, chartHeight);
			}

			if (_reportChartFonts == null)
            {
				_reportChartFonts = CreateReportChartFonts();
            }
			// Small charts use the 10-point set, all others the 12-point set.
			_reportChartFonts.OnPrepareChartForDrawing(IsSmallChart ? FontSizeCategory.SmallFonts : FontSizeCategory.MediumFonts);
		}
		public void ConfigureChartVisibility()
		{
			// Checking membership first means repeated calls never add the panel twice or remove
			// one that is absent.
			bool addChart_Prev = _reportPanelContainerPanel.Controls.Contains(_reportPanel);

			if (this.ChartShouldBeVisible)
            {
				if (addChart_Prev == false)
                {
					_reportPanelContainerPanel.Controls.Add(_reportPanel);
				}
			}
			else
            {
				if (addChart_Prev == true)
                {
					_reportPanelContainerPanel.Controls.Remove(_reportPanel);
				}
            }
		}
		
		// -----------------------------------------------------------------------
		// Initializing
		// -----------------------------------------------------------------------
		protected virtual ReportChartFonts CreateReportChartFonts()
        {
			// Virtual so a subclass can return a derived font set; ConfigureChartObjects calls it
			// once, when no fonts exist yet.
			return new ReportChartFonts(this);
		}
		public Panel ReportPanel
		{
			get { return _reportPanel; }
		}

		// -----------------------------------------------------------------------
		// ReportChartFonts class
		// -----------------------------------------------------------------------
		public class ReportChartFonts : ChartFonts
        {
			protected ReportChart _reportChart;

			/// <summary>
			/// The _Curr fields point at one of the two size sets and stay null until
			/// OnPrepareChartForDrawing sets them.
			/// </summary>
			protected FontInfo _titleFont_Curr, _titleFont_Small, _titleFont_Medium;
			protected FontInfo _titleValueFont_Curr, _titleValueFont_Small, _titleValueFont_Medium;
			protected FontInfo _textFont_Curr, _textFont_Small, _textFont_Medium;

			// -----------------------------------------------------------------------
			// Constructors
			// -----------------------------------------------------------------------
			public ReportChartFonts(ReportChart reportChart)
				: base(reportChart)
			{
				_reportChart = reportChart;
			}

			// -----------------------------------------------------------------------
			// Initializing
			// -----------------------------------------------------------------------
			protected override void InitializeFonts()
			{
				int mediumFontSize = 12;
				int smallFontSize = 10;

				_titleFont_Small = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, smallFontSize, FontStyle.Bold);
				_titleFont_Medium = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, mediumFontSize, FontStyle.Bold);

				// Value and text fonts take the title font's real size, truncated to int, in
				// regular weight, so they match the titles in size only.
				_titleValueFont_Small = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)_titleFont_Small.FontOfFontInfo.Size, FontStyle.Regular);
				_titleValueFont_Medium = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)_titleFont_Medium.FontOfFontInfo.Size, FontStyle.Regular);

				_textFont_Small = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)_titleFont_Small.FontOfFontInfo.Size, FontStyle.Regular);
				_textFont_Medium = new FontInfo(_reportChart.ChartManager.ChartFontsFactory, Color.Black, (int)_titleFont_Medium.FontOfFontInfo.Size, FontStyle.Regular);
			}
			protected override void OnPrepareChartForDrawing()
			{
				// Any category other than SmallFonts selects the medium set.
				if (_fontSizeCategory == ChartBase.FontSizeCategory.SmallFonts)
				{
					_titleFont_Curr = _titleFont_Small;
					_titleValueFont_Curr = _titleValueFont_Small;
					_textFont_Curr = _textFont_Small;
				}
				else
				{
					_titleFont_Curr = _titleFont_Medium;
					_titleValueFont_Curr = _titleValueFont_Medium;
					_textFont_Curr = _textFont_Medium;
				}
			}

			// -----------------------------------------------------------------------
			// Properties
			// -----------------------------------------------------------------------
			public FontInfo TitleFont
			{
				get { return _titleFont_Curr; }
			}
			public FontInfo TitleValueFont
			{
				get { return _titleValueFont_Curr; }
			}
			public FontInfo TextFont
			{
				get { return _textFont_Curr; }
			}
		}
	}
}
