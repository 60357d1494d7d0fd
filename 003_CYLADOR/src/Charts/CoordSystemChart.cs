/*
 * Provides the shared machinery for charts drawn on a rectangular coordinate system with one X
 * axis and one or two Y axes: laying out titles, captions, the legend area and the plotting
 * rectangle; drawing gridlines; converting between coordinates and pixels; hit testing curves; and
 * drawing legends. ConfigureChartObjects drives setup. When chart dimensions change, it creates
 * caption TextInfo objects and calls ConfigureCoordSystem, which measures text, lays out bounding
 * rectangles, computes pixel scales and then positions text. It then builds or refreshes the
 * curves and lays out the legends. DrawChart_Virtual later paints the grid, captions, curves and
 * legends from that stored state, so configuration must come before drawing, and subclasses supply
 * curves, ranges and texts through virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using CYLADOR;

namespace CYLADOR.Charts
{
	/// <summary>
	/// Abstract base for coordinate-system charts; all layout results are kept in fields so that
	/// the configure, draw and hit-test calls can share them.
	/// </summary>
	public abstract class CoordSystemChart : ChartBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CoordSystemChart"/> class.
		/// </summary>
		/// <param name="chartsManager">The charts manager.</param>
		public CoordSystemChart(ChartsManager chartsManager)
			: base(chartsManager)
		{
			// _coordSystemMinorGridlinesPen is static, so this dot style applies to every chart
			// instance; it is set again each time a chart is constructed.
			_coordSystemMinorGridlinesPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

			// Created through a virtual factory so that a subclass can supply its own font set.
			_coordSystemChartFonts = CreateCoordSystemChartFonts();

			// InitChartProperties is virtual and runs from this constructor, so a subclass
			// override executes before the subclass constructor body; it sets the texts, units and
			// axis ranges that layout reads later.
			InitChartProperties();

			// Capacities come from the gridline counts after InitChartProperties has had a chance
			// to change them; the lists start empty and are filled in ConfigureChartObjects.
			_X_Axes_Captions = new System.Collections.Generic.List<TextInfo>(_numOfVertGridlines);
			_Y_Axes1_Captions = new System.Collections.Generic.List<TextInfo>(_numOfHorGridlines);
			_Y_Axes2_Captions = new System.Collections.Generic.List<TextInfo>(_numOfHorGridlines);
		}

		#endregion

		/// <summary>
		/// Side length of the square that marks each curve point; ConfigureCoordSystem picks the
		/// big or small value, and ConfigureCurveLegends uses the big value for legend samples of
		/// curves drawn without lines.
		/// </summary>
		protected const float CurvePointEnclosingRectSideLen_BigChart = 8.0f;
		protected const float CurvePointEnclosingRectSideLen_SmallChart = 5.0f;
		/// <summary>
		/// Pen widths for curves, chosen by ConfigureCoordSystem according to IsSmallChart and
		/// passed to every curve's ConfigureCurve.
		/// </summary>
		protected const float CurveWidth_BigChart = 2.0f;
		protected const float CurveWidth_SmallChart = 1.0f;

		/// <summary>
		/// Static, so it is shared by all instances; ConfigureCoordSystem overwrites it from the
		/// settings for print or screen mode.
		/// </summary>
		protected static Color _chartsBackground;

		/// <summary>
		/// Creates a curves group.
		/// </summary>
		/// <param name="groupName">Name of the group.</param>
		/// <param name="descriptionOfCurvesInGroup">The description of curves in group.</param>
		public Curve.CurvesGroup CreateCurvesGroup(string groupName, string descriptionOfCurvesInGroup)
		{
			Curve.CurvesGroup curvesGroup;
			// When the name is already registered, the existing group is returned and the
			// description passed in is ignored, so the first caller's description stays.
			_chartCurveGroups.TryGetValue(groupName, out curvesGroup);
			if (curvesGroup == null)
			{
				curvesGroup = new Curve.CurvesGroup(groupName, descriptionOfCurvesInGroup);
				_chartCurveGroups.Add(groupName, curvesGroup);
			}

			return curvesGroup;
		}

		/// <summary>
		/// Virtual factory for the font set; the constructor calls it once, before
		/// InitChartProperties.
		/// </summary>
		protected virtual CoordSystemChartFonts CreateCoordSystemChartFonts()
		{
			return new CoordSystemChartFonts(this);
		}

		/// <summary>
		/// Unit suffixes appended directly after rounded numbers in the info strings, e.g.
		/// "25Years"; InitChartProperties assigns the same defaults again.
		/// </summary>
		protected string _X_Axes_Units = "Years";
		protected string _Y1_Axes_Units = "mL";
		protected string _Y2_Axes_Units = "%";
		protected string _Y1_Axes_Slope_Units = "mL/Year";
		protected string _Y2_Axes_Slope_Units = "%/Year";

		/// <summary>
		/// Number of horizontal gridlines, which is also the default Y caption count; the Y range
		/// is split into this count minus one steps, so with 7 lines and 1000 to 7000 each step is
		/// 1000.
		/// </summary>
		protected int _numOfHorGridlines = 7;
		/// <summary>
		/// Number of vertical gridlines and of X captions; ConfigureChartObjects grows
		/// _X_Axes_Captions to this count.
		/// </summary>
		protected int _numOfVertGridlines = 11;
		/// <summary>
		/// How many gridline steps apart major gridlines fall: 1 makes every line major, 2 makes
		/// every second line major. FullSize values apply in single-chart mode and HalfSize values
		/// in multiple-charts mode.
		/// </summary>
		protected int _numOfMinorGridlinesPerMajorGridline_HorGridlines_FullSize = 1;
		protected int _numOfMinorGridlinesPerMajorGridline_HorGridlines_HalfSize = 2;
		protected int _numOfMinorGridlinesPerMajorGridline_VertGridlines_FullSize = 1;
		protected int _numOfMinorGridlinesPerMajorGridline_VertGridlines_HalfSize = 2;
		/// <summary>
		/// Effective major spacing, chosen from the FullSize or HalfSize values by
		/// PreConfigureCoordSystemGridlines on every configure.
		/// </summary>
		private int _numOfMinorGridlinesPerMajorGridline_HorGridlines;
		private int _numOfMinorGridlinesPerMajorGridline_VertGridlines;

		/// <summary>
		/// Each title carries the type that ConfigureTextLocation uses to pick its bounding
		/// rectangle; the Y titles use the vertical string format, so they are measured and drawn
		/// vertically.
		/// </summary>
		protected TextInfo _chartTitle = new TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.IsChartTitle);
		protected TextInfo _X_Axes_Title = new TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.X_Axes_Title);
		protected TextInfo _Y_Axes1_Title = new TextInfo(_verticalStringFormat, TextInfo.TextInfoType.Y_Axes1_Title);
		protected TextInfo _Y_Axes2_Title = new TextInfo(_verticalStringFormat, TextInfo.TextInfoType.Y_Axes2_Title);
		/// <summary>
		/// When false, the Y2 title, captions, widths and scale are skipped in layout and drawing,
		/// and the Y2 fonts are not switched.
		/// </summary>
		protected bool _usesTwo_Y_Values;
		/// <summary>
		/// A top-aligned Y title sits at the top of its column instead of being vertically centred.
		/// </summary>
		protected bool _Y_Axes1_Title_IsTopAligned;
		protected bool _Y_Axes2_Title_IsTopAligned;
		/// <summary>
		/// Hides the Y2 title and captions only during the drawing pass; they are still measured
		/// and positioned.
		/// </summary>
		protected bool _Y_Axes2_Title_IsHidden;
		/// <summary>
		/// Digits kept by Math.Round before captions and info strings are formatted; Y2 keeps 2, so
		/// 33.3333 shows as 33.33.
		/// </summary>
		protected int _X_Axes_NumOfFractionalDigits;
		protected int _Y1_Axes_Title_NumOfFractionalDigits;
		protected int _Y2_Axes_Title_NumOfFractionalDigits = 2;

		/// <summary>
		/// Legend area height in pixels, used when description objects are drawn (print or
		/// single-chart mode) and otherwise.
		/// </summary>
		protected int _legendHeightInFullSizeMode = 100;
		protected int _legendHeightInSmallSizeMode = 10;

		/// <summary>
		/// Bounding rectangles for each chart part, sized and placed by ConfigureCoordSystem;
		/// paddings come from ConfigureChartObjectBoundingRectPaddings, and placement reads both
		/// BoundingRectangle and DrawnAreaRectangle.
		/// </summary>
		protected ChartObjectBoundingRect _coordSystemBounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _chartTitle_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _X_Axes_Title_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _Y_Axes1_Title_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _Y_Axes2_Title_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _X_Axes_Captions_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _Y_Axes1_Captions_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _Y_Axes2_Captions_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
		protected ChartObjectBoundingRect _chartLegendArea_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);

		/// <summary>
		/// Curve groups keyed by name and filled by CreateCurvesGroup.
		/// </summary>
		protected Dictionary<string, Curve.CurvesGroup> _chartCurveGroups = new Dictionary<string, Curve.CurvesGroup>(2);

		protected SizeF _curveLegendSize = new SizeF(15.0f, 30.0f);

		/// <summary>
		/// Pixel positions of the first and last gridlines, set by
		/// PostCalculateCoordSystemGridlines. The first horizontal gridline is the bottom one, so
		/// _firstHorGridlineLoc_Y_Pix is larger than _lastHorGridlineLoc_Y_Pix.
		/// </summary>
		protected float _firstVertGridlineLoc_X_Pix;
		protected float _lastVertGridlineLoc_X_Pix;
		protected float _firstHorGridlineLoc_Y_Pix;
		protected float _lastHorGridlineLoc_Y_Pix;

		/// <summary>
		/// Coordinate values at the first and last vertical gridlines; they also serve as the X
		/// range returned by CoordSystemMin_X_Coord and CoordSystemMax_X_Coord.
		/// </summary>
		protected float _firstVertGridline_X_Coord;
		protected float _lastVertGridline_X_Coord;
		
		/// <summary>
		/// Y1 values at the bottom and top horizontal gridlines, also used as the Y1 range limits.
		/// </summary>
		protected float _firstHorGridline_Y_Coord_CoordSys1;
		protected float _lastHorGridline_Y_Coord_CoordSys1;
		
		/// <summary>
		/// Y2 values at the same bottom and top gridline pixels, giving the second axis its own
		/// scale over the same grid.
		/// </summary>
		protected float _firstHorGridline_Y_Coord_CoordSys2;
		protected float _lastHorGridline_Y_Coord_CoordSys2;

		/// <summary>
		/// Set by SetExplicit_Y_Coord_Caption_Min_Max_Values; once set, that axis's captions start
		/// at the explicit minimum and step by the explicit step instead of following the
		/// gridlines.
		/// </summary>
		protected bool _useExplicitCaptionValues_Y1_Axes;
		protected bool _useExplicitCaptionValues_Y2_Axes;

		protected float _Y1_Axes_Captions_Min_Value;
		protected float _Y1_Axes_Captions_Max_Value;
		protected float _Y1_Axes_Captions_Step;

		protected float _Y2_Axes_Captions_Min_Value;
		protected float _Y2_Axes_Captions_Max_Value;
		protected float _Y2_Axes_Captions_Step;

		/// <summary>
		/// Scale factors computed by PostCalculateCoordSystemGridlines; the per-pixel values are
		/// their reciprocals, used for panel-to-coordinate conversion.
		/// </summary>
		private float _numOfPixelsPer_X_CoordUnit;
		private float _numOfPixelsPer_Y1_CoordUnit;
		private float _numOfPixelsPer_Y2_CoordUnit;

		private float _numOf_X_CoordUnits_PerPixel;
		private float _numOf_Y1_CoordUnits_PerPixel;
		private float _numOf_Y2_CoordUnits_PerPixel;

		/// <summary>
		/// The chart curves
		/// </summary>
		protected Curve[] _chartCurves;
		/// <summary>
		/// Chosen by ConfigureCoordSystem from the small or big constants and exposed through the
		/// properties for subclasses.
		/// </summary>
		private float _curvePointEnclosingRectSideLen;
		private float _curvesWidth;

		/// <summary>
		/// Coordinate distance between major gridlines, computed by
		/// PreConfigureCoordSystemGridlines.
		/// </summary>
		protected float _majorVertGridlineSize;
		protected float _majorHorGridlineSize_CoordSys1;
		protected float _majorHorGridlineSize_CoordSys2;

		/// <summary>
		/// Coordinate distance between neighbouring gridlines; it is the step both for drawing
		/// gridlines and for non-explicit caption values.
		/// </summary>
		protected float _minorVertGridlineSize;
		protected float _minorHorGridlineSize_CoordSys1;
		protected float _minorHorGridlineSize_CoordSys2;

		/// <summary>
		/// Caption lists whose entry index equals TextInfoInd, so each caption can read its
		/// predecessor's value.
		/// </summary>
		private System.Collections.Generic.List<TextInfo> _X_Axes_Captions;
		private System.Collections.Generic.List<TextInfo> _Y_Axes1_Captions;
		private System.Collections.Generic.List<TextInfo> _Y_Axes2_Captions;

		/// <summary>
		/// Widest measured caption per axis, reset to -1 at the start of each measuring pass; the Y
		/// widths set the caption column width and are used to right-align the captions.
		/// </summary>
		protected float _X_Axes_CaptionsMaxWidth;
		protected float _Y_Axes1_CaptionsMaxWidth;
		protected float _Y_Axes2_CaptionsMaxWidth;

		/// <summary>
		/// Static formats and pens shared by all instances; ConfigureCoordSystem recolours the pens
		/// from the settings each time a chart is configured.
		/// </summary>
		protected static StringFormat _horizontalStringFormat = new System.Drawing.StringFormat();
		protected static StringFormat _verticalStringFormat = new System.Drawing.StringFormat(StringFormatFlags.DirectionVertical);
		protected static Pen _coordSystemMajorGridlinesPen = new System.Drawing.Pen(Color.White, 1.0f);
		protected static Pen _coordSystemMinorGridlinesPen = new System.Drawing.Pen(Color.White, 1.0f);
		/// <summary>
		/// The bounds pen starts with the major gridline colour at twice the width.
		/// </summary>
		protected static Pen _coordSystemBoundsPen = new System.Drawing.Pen(_coordSystemMajorGridlinesPen.Color, 2.0f);

		protected CoordSystemChartFonts _coordSystemChartFonts;

		/// <summary>
		/// Y just below the last legend row, written by ConfigureCurveLegends and read by
		/// DrawChartDescriptionObjects to place the description objects under the legends.
		/// </summary>
		private float _chartLegendsBottomLocation_Y;

		/// <summary>
		/// Gets the horizontal string format.
		/// </summary>
		public static StringFormat HorizontalStringFormat
		{
			get
			{
				return _horizontalStringFormat;
			}
		}

		/// <summary>
		/// Gets the vertical string format.
		/// </summary>
		public static StringFormat VerticalStringFormat
		{
			get
			{
				return _verticalStringFormat;
			}
		}

		/// <summary>
		/// Holds a small and a medium FontInfo for each text role and exposes, through the
		/// read-only properties, the set chosen by OnPrepareChartForDrawing; until that selection
		/// runs, the properties return unassigned fields.
		/// </summary>
		protected class CoordSystemChartFonts : ChartFonts
		{
			public CoordSystemChartFonts(CoordSystemChart coordSystemChart)
				: base(coordSystemChart)
			{
				// Kept to reach ChartManager.ChartFontsFactory when fonts are built, and
				// _usesTwo_Y_Values when they are selected.
				_coordSystemChart = coordSystemChart;
			}

			protected CoordSystemChart _coordSystemChart;

			#region FontInfos

			protected CYLADOR.Styles.FontInfo _legendFont_Small;
			protected CYLADOR.Styles.FontInfo _legendFont_Medium;
			protected CYLADOR.Styles.FontInfo _legendFont_Curr;

			protected CYLADOR.Styles.FontInfo _titleFont_Small;
			protected CYLADOR.Styles.FontInfo _titleFont_Medium;
			protected CYLADOR.Styles.FontInfo _titleFont_Curr;

			protected CYLADOR.Styles.FontInfo _X_Axes_TitleFont_Small;
			protected CYLADOR.Styles.FontInfo _X_Axes_TitleFont_Medium;
			protected CYLADOR.Styles.FontInfo _X_Axes_TitleFont_Curr;

			protected CYLADOR.Styles.FontInfo _X_Axes_CaptionsFont_Small;
			protected CYLADOR.Styles.FontInfo _X_Axes_CaptionsFont_Medium;
			protected CYLADOR.Styles.FontInfo _X_Axes_CaptionsFont_Curr;

			protected CYLADOR.Styles.FontInfo _Y_Axes1_TitleFont_Small;
			protected CYLADOR.Styles.FontInfo _Y_Axes1_TitleFont_Medium;
			protected CYLADOR.Styles.FontInfo _Y_Axes1_TitleFont_Curr;

			protected CYLADOR.Styles.FontInfo _Y_Axes1_CaptionsFont_Small;
			protected CYLADOR.Styles.FontInfo _Y_Axes1_CaptionsFont_Medium;
			protected CYLADOR.Styles.FontInfo _Y_Axes1_CaptionsFont_Curr;

			protected CYLADOR.Styles.FontInfo _Y_Axes2_TitleFont_Small;
			protected CYLADOR.Styles.FontInfo _Y_Axes2_TitleFont_Medium;
			protected CYLADOR.Styles.FontInfo _Y_Axes2_TitleFont_Curr;

			protected CYLADOR.Styles.FontInfo _Y_Axes2_CaptionsFont_Small;
			protected CYLADOR.Styles.FontInfo _Y_Axes2_CaptionsFont_Medium;
			protected CYLADOR.Styles.FontInfo _Y_Axes2_CaptionsFont_Curr;

			#endregion

			/// <summary>
			/// Y1 texts are green like the X texts, bold for the title and regular for the
			/// captions, at 9 point small and 12 point medium; this is a separate virtual so a
			/// subclass can restyle Y1 alone.
			/// </summary>
			protected virtual void Initialize_Y1_Axes_TitleFonts()
			{
				_Y_Axes1_TitleFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 9, System.Drawing.FontStyle.Bold);
				_Y_Axes1_TitleFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 12, System.Drawing.FontStyle.Bold);

				_Y_Axes1_CaptionsFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 9, System.Drawing.FontStyle.Regular);
				_Y_Axes1_CaptionsFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 12, System.Drawing.FontStyle.Regular);			
			}

			/// <summary>
			/// Y2 texts are red, which distinguishes the second axis from the green Y1 axis.
			/// </summary>
			protected virtual void Initialize_Y2_Axes_TitleFonts()
			{
				_Y_Axes2_TitleFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Red, 9, System.Drawing.FontStyle.Bold);
				_Y_Axes2_TitleFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Red, 12, System.Drawing.FontStyle.Bold);

				_Y_Axes2_CaptionsFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Red, 9, System.Drawing.FontStyle.Regular);
				_Y_Axes2_CaptionsFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Red, 12, System.Drawing.FontStyle.Regular);			
			}

			/// <summary>
			/// Builds every small and medium font; the legend font is 8 point in both sizes, so
			/// legends do not grow on full-size charts.
			/// </summary>
			protected override void InitializeFonts()
			{
				_legendFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Black, 8, System.Drawing.FontStyle.Regular);
				_legendFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Black, 8, System.Drawing.FontStyle.Regular);

				_titleFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 9, System.Drawing.FontStyle.Bold);
				_titleFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 12, System.Drawing.FontStyle.Bold);

				_X_Axes_TitleFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 9, System.Drawing.FontStyle.Bold);
				_X_Axes_TitleFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 12, System.Drawing.FontStyle.Bold);

				_X_Axes_CaptionsFont_Small = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 9, System.Drawing.FontStyle.Regular);
				_X_Axes_CaptionsFont_Medium = new CYLADOR.Styles.FontInfo(
					_coordSystemChart.ChartManager.ChartFontsFactory, System.Drawing.Color.Green, 12, System.Drawing.FontStyle.Regular);

				Initialize_Y1_Axes_TitleFonts();
				Initialize_Y2_Axes_TitleFonts();
			}

			/// <summary>
			/// Any category other than Small selects the medium set. The Y2 current fonts are
			/// switched only when the chart uses two Y values, so otherwise they keep whatever they
			/// held before.
			/// </summary>
			protected override void OnPrepareChartForDrawing()
			{
				if (_fontSizeCategory == FontSizeCategory.Small)
				{
					_legendFont_Curr = _legendFont_Small;

					_titleFont_Curr = _titleFont_Small;
					_X_Axes_TitleFont_Curr = _X_Axes_TitleFont_Small;
					_X_Axes_CaptionsFont_Curr = _X_Axes_CaptionsFont_Small;
					_Y_Axes1_TitleFont_Curr = _Y_Axes1_TitleFont_Small;
					_Y_Axes1_CaptionsFont_Curr = _Y_Axes1_CaptionsFont_Small;
					if (_coordSystemChart._usesTwo_Y_Values)
					{
						_Y_Axes2_TitleFont_Curr = _Y_Axes2_TitleFont_Small;
						_Y_Axes2_CaptionsFont_Curr = _Y_Axes2_CaptionsFont_Small;
					}
				}
				else
				{
					_legendFont_Curr = _legendFont_Medium;

					_titleFont_Curr = _titleFont_Medium;
					_X_Axes_TitleFont_Curr = _X_Axes_TitleFont_Medium;
					_X_Axes_CaptionsFont_Curr = _X_Axes_CaptionsFont_Medium;
					_Y_Axes1_TitleFont_Curr = _Y_Axes1_TitleFont_Medium;
					_Y_Axes1_CaptionsFont_Curr = _Y_Axes1_CaptionsFont_Medium;
					if (_coordSystemChart._usesTwo_Y_Values)
					{
						_Y_Axes2_TitleFont_Curr = _Y_Axes2_TitleFont_Medium;
						_Y_Axes2_CaptionsFont_Curr = _Y_Axes2_CaptionsFont_Medium;
					}
				}
			}

			public CYLADOR.Styles.FontInfo LegendFont
			{
				get
				{
					return _legendFont_Curr;
				}
			}

			public CYLADOR.Styles.FontInfo TitleFont
			{
				get
				{
					return _titleFont_Curr;
				}
			}

			public CYLADOR.Styles.FontInfo X_Axes_TitleFont
			{
				get
				{
					return _X_Axes_TitleFont_Curr;
				}
			}

			public CYLADOR.Styles.FontInfo X_Axes_CaptionsFont
			{
				get
				{
					return _X_Axes_CaptionsFont_Curr;
				}
			}

			public CYLADOR.Styles.FontInfo Y_Axes1_TitleFont
			{
				get
				{
					return _Y_Axes1_TitleFont_Curr;
				}
			}

			public CYLADOR.Styles.FontInfo Y_Axes1_CaptionsFont
			{
				get
				{
					return _Y_Axes1_CaptionsFont_Curr;
				}
			}

			public CYLADOR.Styles.FontInfo Y_Axes2_TitleFont
			{
				get
				{
					return _Y_Axes2_TitleFont_Curr;
				}
			}

			public CYLADOR.Styles.FontInfo Y_Axes2_CaptionsFont
			{
				get
				{
					return _Y_Axes2_CaptionsFont_Curr;
				}
			}
		}

		/// <summary>
		/// Small charts get 3-pixel paddings and larger charts 6; the plotting rectangle gets none
		/// in either case. Without a second Y axis the Y2 paddings are zero, matching the Y2
		/// columns that ConfigureCoordSystem leaves out.
		/// </summary>
		protected override void ConfigureChartObjectBoundingRectPaddings()
		{
			// The base paddings are applied first, so the values below take precedence for the
			// rectangles they set.
			base.ConfigureChartObjectBoundingRectPaddings();

			if (IsSmallChart)
			{
				_chartBoundingRect.SetPadding(3);

				_coordSystemBounds.SetPadding(0);

				_chartTitle_Bounds.SetPadding(3);
				_X_Axes_Title_Bounds.SetPadding(3);
				_Y_Axes1_Title_Bounds.SetPadding(3);

				_X_Axes_Captions_Bounds.SetPadding(3);
				_Y_Axes1_Captions_Bounds.SetPadding(3);

				if (_usesTwo_Y_Values)
				{
					_Y_Axes2_Title_Bounds.SetPadding(3);
					_Y_Axes2_Captions_Bounds.SetPadding(3);
				}
				else
				{
					_Y_Axes2_Title_Bounds.SetPadding(0);
					_Y_Axes2_Captions_Bounds.SetPadding(0);
				}

				_chartLegendArea_Bounds.SetPadding(3);
			}
			else
			{
				_chartBoundingRect.SetPadding(6);

				_coordSystemBounds.SetPadding(0);

				_chartTitle_Bounds.SetPadding(6);
				_X_Axes_Title_Bounds.SetPadding(6);
				_Y_Axes1_Title_Bounds.SetPadding(6);

				_X_Axes_Captions_Bounds.SetPadding(6);
				_Y_Axes1_Captions_Bounds.SetPadding(6);

				if (_usesTwo_Y_Values)
				{
					_Y_Axes2_Title_Bounds.SetPadding(6);
					_Y_Axes2_Captions_Bounds.SetPadding(6);
				}
				else
				{
					_Y_Axes2_Title_Bounds.SetPadding(0);
					_Y_Axes2_Captions_Bounds.SetPadding(0);
				}

				_chartLegendArea_Bounds.SetPadding(6);
			}
		}

		/// <summary>
		/// Lays out the chart in a fixed order: colours and gridline steps, font choice, measuring
		/// every text, the legend area at the bottom, the plotting rectangle, the label columns
		/// around it, the pixel scales, and finally the text positions. Each stage reads results of
		/// the one before; caption values need the steps from PreConfigureCoordSystemGridlines, and
		/// caption positions need the scales from PostCalculateCoordSystemGridlines.
		/// </summary>
		protected virtual void ConfigureCoordSystem(Graphics graphics)
		{
			// Colours are written into static fields, so the print mode of the last configured
			// chart decides the colours used by all charts.
			_chartsBackground = CYLADOR.SpirolaSettings.Settings.ControlStyles.GetChartsBackground(IsInPrintMode);

			_coordSystemMajorGridlinesPen.Color = CYLADOR.SpirolaSettings.Settings.ControlStyles.GetChartsCoordLineColor(IsInPrintMode);
			_coordSystemMinorGridlinesPen.Color = _coordSystemMajorGridlinesPen.Color;
			_coordSystemBoundsPen.Color = _coordSystemMajorGridlinesPen.Color;

			// Must run before the measuring pass, because caption values are built from the
			// gridline steps computed here.
			PreConfigureCoordSystemGridlines();

			// Fonts are selected before measuring so that measured sizes match the fonts used
			// later for drawing.
			_coordSystemChartFonts.OnPrepareChartForDrawing((IsSmallChart ? FontSizeCategory.Small : FontSizeCategory.Medium));

			if (IsSmallChart)
			{
				_curvePointEnclosingRectSideLen = CurvePointEnclosingRectSideLen_SmallChart;
				_curvesWidth = CurveWidth_SmallChart;
			}
			else
			{
				_curvePointEnclosingRectSideLen = CurvePointEnclosingRectSideLen_BigChart;
				_curvesWidth = CurveWidth_BigChart;
			}

			//
			// 1st, configure chart titles and captions.
			// 
			ProcessCoordSystemTitlesAndCaptions(this.ConfigureTextAndTextSize, graphics);

			//
			// Configure Chart Legend Bounds.
			// 
			_chartLegendArea_Bounds.SetBoundingRectangle_Width(this.ChartDrawnArea_Width);

			// The legend area spans the chart's full drawn width; its height is a fixed setting
			// and is not derived from the number of legends.
			if (ChartDescriptionObjectsShouldBeDrawn)
			{
				_chartLegendArea_Bounds.SetBoundingRectangle_Height(_legendHeightInFullSizeMode);
			}
			else
			{
				_chartLegendArea_Bounds.SetBoundingRectangle_Height(_legendHeightInSmallSizeMode);
			}

			_chartLegendArea_Bounds.SetBoundingRectangle_X(this.ChartDrawnArea_X);
			// Placed so that its bottom edge meets the bottom of the chart's drawn area.
			_chartLegendArea_Bounds.SetBoundingRectangle_Y(_chartBoundingRect.DrawnAreaRectangle.Bottom - _chartLegendArea_Bounds.BoundingRectangle.Height);

			//
			// Configure Coordinate System Bounds.
			// 
			float chartTopBounds = _chartTitle.TextHeight + _chartTitle_Bounds.Padding_Vertical;
			// Each width or height is the measured text plus its rectangle's padding; the Y2
			// widths stay 0 with one Y axis, so the plotting rectangle then reaches the right
			// edge.
			float yAxes1UnitsWidth = _Y_Axes1_Title.TextWidth + _Y_Axes1_Title_Bounds.Padding_Horizontal;
			float yAxes1ValuesWidth = _Y_Axes1_CaptionsMaxWidth + _Y_Axes1_Captions_Bounds.Padding_Horizontal;
			float yAxes2UnitesWidth = 0;
			float yAxes2ValuesWidth = 0;

			if (_usesTwo_Y_Values)
			{
				yAxes2UnitesWidth = _Y_Axes2_Title.TextWidth + _Y_Axes2_Title_Bounds.Padding_Horizontal;
				yAxes2ValuesWidth = _Y_Axes2_CaptionsMaxWidth + _Y_Axes2_Captions_Bounds.Padding_Horizontal;
			}

			float xAxesUnitsHeight = _X_Axes_Title.TextHeight + _X_Axes_Title_Bounds.Padding_Vertical;
			// The first X caption's height serves as the row height, so ConfigureChartObjects must
			// have created the X captions before this runs.
			float xAxesValuesHeight = _X_Axes_Captions[0].TextHeight + _X_Axes_Captions_Bounds.Padding_Vertical;

			// The left edge follows the Y1 title and caption columns. Example: drawn area X 10 and
			// width 600, a Y1 title 20 wide and captions 40 wide with one Y axis give X 70 and
			// width 540.
			_coordSystemBounds.SetBoundingRectangle_X(ChartDrawnArea_X + yAxes1UnitsWidth + yAxes1ValuesWidth);
			_coordSystemBounds.SetBoundingRectangle_Y(ChartDrawnArea_Y + chartTopBounds);
			_coordSystemBounds.SetBoundingRectangle_Width(ChartDrawnArea_Width - (yAxes1UnitsWidth + yAxes1ValuesWidth + yAxes2UnitesWidth + yAxes2ValuesWidth));
			// Height removes the title, the X caption row, the X title row and the legend area
			// from the drawn height.
			_coordSystemBounds.SetBoundingRectangle_Height(ChartDrawnArea_Height - (chartTopBounds + xAxesUnitsHeight + xAxesValuesHeight + _chartLegendArea_Bounds.BoundingRectangle.Height));

			//
			// 
			// Configure chart label bounds.
			// 
			_chartTitle_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.X);
			// The title spans only the plotting rectangle's width, so it is centred over the plot
			// rather than over the whole chart.
			_chartTitle_Bounds.SetBoundingRectangle_Y(this.ChartDrawnArea_Y);
			_chartTitle_Bounds.SetBoundingRectangle_Width(_coordSystemBounds.BoundingRectangle.Width);
			_chartTitle_Bounds.SetBoundingRectangle_Height(chartTopBounds);

			//
			// Configurer Y axis labels.
			//
			_Y_Axes1_Title_Bounds.SetBoundingRectangle_X(this.ChartDrawnArea_X);
			// The Y1 title column sits at the far left with the Y1 caption column to its right;
			// both are as tall as the plotting rectangle.
			_Y_Axes1_Title_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
			_Y_Axes1_Title_Bounds.SetBoundingRectangle_Width(yAxes1UnitsWidth);
			_Y_Axes1_Title_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);

			_Y_Axes1_Captions_Bounds.SetBoundingRectangle_X(_Y_Axes1_Title_Bounds.BoundingRectangle.Right);
			_Y_Axes1_Captions_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
			_Y_Axes1_Captions_Bounds.SetBoundingRectangle_Width(yAxes1ValuesWidth);
			_Y_Axes1_Captions_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);

			if (_usesTwo_Y_Values)
			{
				// The Y2 columns mirror Y1 on the right side: captions next to the plot, then the
				// title.
				_Y_Axes2_Captions_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.Right);
				_Y_Axes2_Captions_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
				_Y_Axes2_Captions_Bounds.SetBoundingRectangle_Width(yAxes2ValuesWidth);
				_Y_Axes2_Captions_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);

				_Y_Axes2_Title_Bounds.SetBoundingRectangle_X(_Y_Axes2_Captions_Bounds.BoundingRectangle.Right);
				_Y_Axes2_Title_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
				_Y_Axes2_Title_Bounds.SetBoundingRectangle_Width(yAxes2UnitesWidth);
				_Y_Axes2_Title_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);
			}

			//
			// Configure X axis labels.
			//
			_X_Axes_Captions_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.X);
			// The X caption row lies directly below the plot and the X title row below that,
			// leaving the legend area at the bottom.
			_X_Axes_Captions_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Bottom);
			_X_Axes_Captions_Bounds.SetBoundingRectangle_Width(_coordSystemBounds.BoundingRectangle.Width);
			_X_Axes_Captions_Bounds.SetBoundingRectangle_Height(xAxesValuesHeight);

			_X_Axes_Title_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.X);
			_X_Axes_Title_Bounds.SetBoundingRectangle_Y(_X_Axes_Captions_Bounds.BoundingRectangle.Bottom);
			_X_Axes_Title_Bounds.SetBoundingRectangle_Width(_coordSystemBounds.BoundingRectangle.Width);
			_X_Axes_Title_Bounds.SetBoundingRectangle_Height(xAxesUnitsHeight);

			//
			// 2nd, calculate location for chart gridlines.
			// 
			PostCalculateCoordSystemGridlines();

			//
			// 3rd, configure chart titles and captions location.
			// 
			ProcessCoordSystemTitlesAndCaptions(this.ConfigureTextLocation, graphics);
		}

		/// <summary>
		/// Legends and description objects are drawn in full in print mode or when only one chart
		/// is shown; otherwise the legend area uses the small height.
		/// </summary>
		protected virtual bool ChartDescriptionObjectsShouldBeDrawn
		{
			get
			{
				return _isInPrintMode || !_isInMultipleChartsMode;
			}
		}

		#region Coordinate System Drawing

		/// <summary>
		/// Draws the plot border, then the vertical gridlines (series 1), then the horizontal ones
		/// (series 0), and finally every title and caption. Gridline positions come from coordinate
		/// values converted to pixels, so PostCalculateCoordSystemGridlines must already have run.
		/// </summary>
		private void DrawCoordinateSystem(Graphics graphics)
		{
			// Draw coordinate system bounds.
			graphics.DrawRectangle(
				_coordSystemBoundsPen,
				_coordSystemBounds.BoundingRectangle.X,
				_coordSystemBounds.BoundingRectangle.Y,
				_coordSystemBounds.BoundingRectangle.Width,
				_coordSystemBounds.BoundingRectangle.Height);

			PointF start, end;
			start = new PointF();
			end = new PointF();
			int gridLineSeries, numOfGridlinesInCurrSeries, numOfMinorGridlinesPerMajorGridline;
			float currLineCoordinate, currLineLocation;
			Pen currLinePen;
			int numOfMinorGridlinesCount, i;
			for (gridLineSeries = 1; gridLineSeries >= 0; gridLineSeries--)
			{
				currLineCoordinate = 0;
				if (gridLineSeries == 1)
				{
					numOfGridlinesInCurrSeries = _numOfVertGridlines;
					numOfMinorGridlinesPerMajorGridline = _numOfMinorGridlinesPerMajorGridline_VertGridlines;
					// Vertical lines span the full drawn height of the plot; only X changes from
					// line to line.
					start.Y = _coordSystemBounds.DrawnAreaRectangle.Bottom;
					end.Y = _coordSystemBounds.DrawnAreaRectangle.Top;
				}
				else
				{
					numOfGridlinesInCurrSeries = _numOfHorGridlines;
					numOfMinorGridlinesPerMajorGridline = _numOfMinorGridlinesPerMajorGridline_HorGridlines;
					// Horizontal lines span the full drawn width of the plot; only Y changes from
					// line to line.
					start.X = _coordSystemBounds.DrawnAreaRectangle.Left;
					end.X = _coordSystemBounds.DrawnAreaRectangle.Right;
				}

				numOfMinorGridlinesCount = 0;
				for (i = 0; i < numOfGridlinesInCurrSeries; i++)
				{
					if (numOfMinorGridlinesCount == numOfMinorGridlinesPerMajorGridline || numOfMinorGridlinesCount == 0)
					{
						numOfMinorGridlinesCount = 0;
						currLinePen = _coordSystemMajorGridlinesPen;
					}
					else
					{
						currLinePen = _coordSystemMinorGridlinesPen;
					}

					if (gridLineSeries == 1)
					{
						if (i == 0)
						{
							currLineCoordinate = _firstVertGridline_X_Coord;
						}
						else
						{
							// Each line lies one gridline step beyond the previous one, counting
							// from the first gridline value.
							currLineCoordinate += _minorVertGridlineSize;
						}

						this.ConvertFrom_X_CoordinateToLocation(currLineCoordinate, out currLineLocation);

						start.X = currLineLocation;
						end.X = currLineLocation;
					}
					else
					{
						if (i == 0)
						{
							currLineCoordinate = _firstHorGridline_Y_Coord_CoordSys1;
						}
						else
						{
							currLineCoordinate += _minorHorGridlineSize_CoordSys1;
						}

						// Horizontal gridlines always use the Y1 scale; the Y2 axis shares the
						// same pixel positions.
						this.ConvertFrom_Y_CoordinateToLocation(true, currLineCoordinate, out currLineLocation);
						start.Y = currLineLocation;
						end.Y = currLineLocation;
					}

					graphics.DrawLine(currLinePen, start, end);

					numOfMinorGridlinesCount++;
				}
			}

			// Texts are drawn at the positions stored by the last pass of ConfigureCoordSystem.
			ProcessCoordSystemTitlesAndCaptions(this.DrawText, graphics);
		}

		#endregion

		protected float CurvePointEnclosingRectSideLen
		{
			get
			{
				return _curvePointEnclosingRectSideLen;
			}
		}

		protected float CurvesWidth
		{
			get
			{
				return _curvesWidth;
			}
		}

		public bool IsInMultipleChartsMode
		{
			get
			{
				return _isInMultipleChartsMode;
			}
		}

		/// <summary>
		/// Equals the vertical gridline count, so every vertical gridline gets a caption.
		/// </summary>
		public int NumOf_X_CoordCaptions
		{
			get
			{
				return _numOfVertGridlines;
			}
		}

		/// <summary>
		/// With explicit Y1 values, the count is the list length built from the explicit range;
		/// otherwise it is the horizontal gridline count.
		/// </summary>
		public int NumOf_Y1_CoordCaptions
		{
			get
			{
				if (!_useExplicitCaptionValues_Y1_Axes)
				{
					return _numOfHorGridlines;
				}

				return _Y_Axes1_Captions.Count;
			}
		}

		/// <summary>
		/// Returns 0 when only one Y axis is used.
		/// </summary>
		public int NumOf_Y2_CoordCaptions
		{
			get
			{
				if (_usesTwo_Y_Values)
				{
					if (!_useExplicitCaptionValues_Y2_Axes)
					{
						return _numOfHorGridlines;
					}

					return _Y_Axes2_Captions.Count;
				}

				return 0;
			}
		}

		/// <summary>
		/// Applies the processor to entries startInd through endInd inclusive, in ascending order.
		/// The order matters because caption values chain from the previous entry; an endInd of
		/// startInd - 1 processes nothing.
		/// </summary>
		protected void ProcessTextInfos(System.Collections.Generic.List<TextInfo> textInfos, int startInd, int endInd, TextInfoProcessor textInfoProcessor, System.Drawing.Graphics graphics, CYLADOR.Styles.FontInfo fontInfo)
		{
			TextInfo currTextInfo;
			for (int i = startInd; i <= endInd; i++)
			{
				currTextInfo = textInfos[i];
				textInfoProcessor(currTextInfo, graphics, fontInfo);
			}
		}

		/// <summary>
		/// Runs one of three passes over all texts: measuring (ConfigureTextAndTextSize), placing
		/// (ConfigureTextLocation) or drawing (DrawText). Passes are told apart by delegate
		/// equality, which compares target and method, so a newly built delegate to the same method
		/// on this instance compares equal.
		/// </summary>
		protected void ProcessCoordSystemTitlesAndCaptions(TextInfoProcessor textInfoProcessor, System.Drawing.Graphics graphics)
		{
			if (textInfoProcessor == new TextInfoProcessor(this.ConfigureTextAndTextSize))
			{
				// Starting at -1 lets any measured width, including 0, become the new maximum.
				_X_Axes_CaptionsMaxWidth = -1.0f;
				_Y_Axes1_CaptionsMaxWidth = -1.0f;
				_Y_Axes2_CaptionsMaxWidth = -1.0f;
			}

			textInfoProcessor(_chartTitle, graphics, _coordSystemChartFonts.TitleFont);
			textInfoProcessor(_X_Axes_Title, graphics, _coordSystemChartFonts.X_Axes_TitleFont);
			textInfoProcessor(_Y_Axes1_Title, graphics, _coordSystemChartFonts.Y_Axes1_TitleFont);
			this.ProcessTextInfos(_X_Axes_Captions, 0, NumOf_X_CoordCaptions - 1, textInfoProcessor, graphics, _coordSystemChartFonts.X_Axes_CaptionsFont);
			this.ProcessTextInfos(_Y_Axes1_Captions, 0, NumOf_Y1_CoordCaptions - 1, textInfoProcessor, graphics, _coordSystemChartFonts.Y_Axes1_CaptionsFont);

			if (_usesTwo_Y_Values)
			{
				// A hidden Y2 title and its captions are skipped only while drawing; measuring and
				// placing still run, so toggling the flag does not change the layout.
				if (textInfoProcessor != new TextInfoProcessor(this.DrawText) || !_Y_Axes2_Title_IsHidden)
				{
					textInfoProcessor(_Y_Axes2_Title, graphics, _coordSystemChartFonts.Y_Axes2_TitleFont);
					this.ProcessTextInfos(_Y_Axes2_Captions, 0, NumOf_Y2_CoordCaptions - 1, textInfoProcessor, graphics, _coordSystemChartFonts.Y_Axes2_CaptionsFont);
				}
			}
		}

		/// <summary>
		/// Signature shared by the three passes, so ProcessCoordSystemTitlesAndCaptions can run any
		/// of them.
		/// </summary>
		protected delegate void TextInfoProcessor(TextInfo textInfo, System.Drawing.Graphics graphics, CYLADOR.Styles.FontInfo fontInfo);

		/// <summary>
		/// Switches one Y axis to explicit captions; ConfigureChartObjects rebuilds that axis's
		/// list with round((max - min) / step) + 1 entries when dimensions change. Example: min 0,
		/// max 100 and step 20 give 6 captions, 0 to 100. This method only ever sets the flag to
		/// true.
		/// </summary>
		protected void SetExplicit_Y_Coord_Caption_Min_Max_Values(bool is_Y1_Coord, float y_Axes_Captions_Min_Value, float y_Axes_Captions_Max_Value, float y_Axes_Captions_Step)
		{
			if (is_Y1_Coord)
			{
				_useExplicitCaptionValues_Y1_Axes = true;

				_Y1_Axes_Captions_Min_Value = y_Axes_Captions_Min_Value;
				_Y1_Axes_Captions_Max_Value = y_Axes_Captions_Max_Value;
				_Y1_Axes_Captions_Step = y_Axes_Captions_Step;
			}
			else
			{
				_useExplicitCaptionValues_Y2_Axes = true;

				_Y2_Axes_Captions_Min_Value = y_Axes_Captions_Min_Value;
				_Y2_Axes_Captions_Max_Value = y_Axes_Captions_Max_Value;
				_Y2_Axes_Captions_Step = y_Axes_Captions_Step;
			}
		}

		/// <summary>
		/// Computes a caption's value from its index: index 0 gets the start value, and each later
		/// index adds the step to its predecessor's stored value, so captions must be processed in
		/// index order. Example: explicit Y1 min 0 and step 20 give index 3 the value 60. The text
		/// is rounded, but NumericValue keeps the unrounded value for positioning.
		/// </summary>
		protected virtual void ConfigureXYAxesCaptionText(TextInfo textInfo)
		{
			System.Collections.Generic.List<TextInfo> textInfoList = null;
			float startValue;
			float distStep;
			int numOfFractionalDigits;

			if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption)
			{
				textInfoList = _X_Axes_Captions;
				numOfFractionalDigits = _X_Axes_NumOfFractionalDigits;
				startValue = _firstVertGridline_X_Coord;
				distStep = _minorVertGridlineSize;
			}
			else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Caption)
			{
				textInfoList = _Y_Axes1_Captions;
				numOfFractionalDigits = _Y1_Axes_Title_NumOfFractionalDigits;

				if (this._useExplicitCaptionValues_Y1_Axes)
				{
					startValue = _Y1_Axes_Captions_Min_Value;
					distStep = _Y1_Axes_Captions_Step;
				}
				else
				{
					startValue = _firstHorGridline_Y_Coord_CoordSys1;
					distStep = _minorHorGridlineSize_CoordSys1;
				}
			}
			else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Caption)
			{
				textInfoList = _Y_Axes2_Captions;
				numOfFractionalDigits = _Y2_Axes_Title_NumOfFractionalDigits;

				if (this._useExplicitCaptionValues_Y2_Axes)
				{
					startValue = _Y2_Axes_Captions_Min_Value;
					distStep = _Y2_Axes_Captions_Step;
				}
				else
				{
					startValue = _firstHorGridline_Y_Coord_CoordSys2;
					distStep = _minorHorGridlineSize_CoordSys2;
				}
			}
			else
			{
				// Titles and any other types are left unchanged.
				return;
			}

			textInfo.NumericValue = (textInfo.TextInfoInd == 0 ? startValue : textInfoList[textInfo.TextInfoInd - 1].NumericValue + distStep);
			// isXCoordValue is true only for X captions; isFirstCoordSys is true for X and Y1
			// captions and false only for Y2.
			textInfo.Text = FormatXYCoordAxesCaption((float)Math.Round(textInfo.NumericValue, numOfFractionalDigits), textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption, textInfo.TextType != TextInfo.TextInfoType.Y_Axes2_Caption);
		}

		/// <summary>
		/// Measuring pass: captions first get their text generated, then every text is measured
		/// with a 10000-pixel width limit so it is effectively unwrapped, and caption widths update
		/// the per-axis maxima.
		/// </summary>
		protected void ConfigureTextAndTextSize(TextInfo textInfo, System.Drawing.Graphics graphics, CYLADOR.Styles.FontInfo fontInfo)
		{
			bool isCoordAxesCaption = false;

			// Caption types carry the IsChartCaption bit, so the masked test picks all three
			// caption kinds.
			if ((textInfo.TextType & TextInfo.TextInfoType.IsChartCaption) == TextInfo.TextInfoType.IsChartCaption)
			{
				ConfigureXYAxesCaptionText(textInfo);
				isCoordAxesCaption = true;
			}

			System.Drawing.SizeF textSize = graphics.MeasureString(textInfo.Text, fontInfo.FontOfFontInfo, 10000, textInfo.TextFormat);

			textInfo.TextWidth = textSize.Width;
			textInfo.TextHeight = textSize.Height;

			if (isCoordAxesCaption)
			{
				if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption)
				{
					if (textInfo.TextWidth > this._X_Axes_CaptionsMaxWidth)
					{
						this._X_Axes_CaptionsMaxWidth = textInfo.TextWidth;
					}
				}
				else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Caption)
				{
					if (textInfo.TextWidth > this._Y_Axes1_CaptionsMaxWidth)
					{
						this._Y_Axes1_CaptionsMaxWidth = textInfo.TextWidth;
					}
				}
				else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Caption)
				{
					if (textInfo.TextWidth > this._Y_Axes2_CaptionsMaxWidth)
					{
						this._Y_Axes2_CaptionsMaxWidth = textInfo.TextWidth;
					}
				}
			}
		}

		/// <summary>
		/// Placing pass. Titles are centred horizontally in their rectangle's drawn area and
		/// centred vertically unless top-aligned; captions are placed against gridline pixel
		/// locations, which requires the pixel scales to be computed already.
		/// </summary>
		protected void ConfigureTextLocation(TextInfo textInfo, System.Drawing.Graphics graphics, CYLADOR.Styles.FontInfo fontInfo)
		{
			if ((textInfo.TextType & TextInfo.TextInfoType.IsChartTitle) == TextInfo.TextInfoType.IsChartTitle)
			{
				ChartObjectBoundingRect chartObjectBoundingRect;
				bool isTopAligned = false;
				if (textInfo.TextType == TextInfo.TextInfoType.IsChartTitle)
				{
					chartObjectBoundingRect = this._chartTitle_Bounds;
				}
				else if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Title)
				{
					chartObjectBoundingRect = this._X_Axes_Title_Bounds;
				}
				else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Title)
				{
					chartObjectBoundingRect = this._Y_Axes1_Title_Bounds;
					isTopAligned = this._Y_Axes1_Title_IsTopAligned;
				}
				else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Title)
				{
					chartObjectBoundingRect = this._Y_Axes2_Title_Bounds;
					isTopAligned = this._Y_Axes2_Title_IsTopAligned;
				}
				else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Caption)
				{
					chartObjectBoundingRect = this._Y_Axes2_Captions_Bounds;
				}
				else
				{
					return;
				}

				// The centring offset is the leftover width truncated to int and halved with a
				// shift. Example: area width 200 and text width 51.5 give (int)148.5 = 148,
				// shifted to 74.
				textInfo.TextLocationX = chartObjectBoundingRect.DrawnAreaRectangle.X + ((int)(chartObjectBoundingRect.DrawnAreaRectangle.Width - textInfo.TextWidth) >> 1);
				if (isTopAligned)
				{
					textInfo.TextLocationY = chartObjectBoundingRect.DrawnAreaRectangle.Y;
				}
				else
				{
					textInfo.TextLocationY = chartObjectBoundingRect.DrawnAreaRectangle.Y + ((int)(chartObjectBoundingRect.DrawnAreaRectangle.Height - textInfo.TextHeight) >> 1);
				}
			}
			else if ((textInfo.TextType & TextInfo.TextInfoType.IsChartCaption) == TextInfo.TextInfoType.IsChartCaption)
			{
				textInfo.TextLocationX = 0;
				textInfo.TextLocationY = 0;

				float locValue;
				if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption)
				{
					this.ConvertFrom_X_CoordinateToLocation(textInfo.NumericValue, out locValue);
					// An X caption is centred on its gridline's X and vertically centred in the
					// caption row.
					textInfo.TextLocationX = locValue - ((int)textInfo.TextWidth >> 1);
					textInfo.TextLocationY = _X_Axes_Captions_Bounds.DrawnAreaRectangle.Y + ((int)(_X_Axes_Captions_Bounds.DrawnAreaRectangle.Height - textInfo.TextHeight) >> 1);
				}
				else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Caption)
				{
					this.ConvertFrom_Y_CoordinateToLocation(true, textInfo.NumericValue, out locValue);
					// Y1 captions are right-aligned in their column by an offset of the widest
					// caption minus their own width, and vertically centred on their gridline.
					// Example: widest 40 and own 25 give an offset of 15.
					textInfo.TextLocationX = _Y_Axes1_Captions_Bounds.DrawnAreaRectangle.X + (this._Y_Axes1_CaptionsMaxWidth - textInfo.TextWidth);
					textInfo.TextLocationY = locValue - ((int)textInfo.TextHeight >> 1);
				}
				else
				{
					// Any remaining caption type is treated as Y2 and placed on the Y2 scale in
					// the Y2 caption column.
					this.ConvertFrom_Y_CoordinateToLocation(false, textInfo.NumericValue, out locValue);
					textInfo.TextLocationX = _Y_Axes2_Captions_Bounds.DrawnAreaRectangle.X + (this._Y_Axes2_CaptionsMaxWidth - textInfo.TextWidth);
					textInfo.TextLocationY = locValue - ((int)textInfo.TextHeight >> 1);
				}
			}
		}

		/// <summary>
		/// Drawing pass: draws at the stored location with the TextInfo's own string format, so Y
		/// titles stay vertical.
		/// </summary>
		protected void DrawText(TextInfo textInfo, System.Drawing.Graphics graphics, CYLADOR.Styles.FontInfo fontInfo)
		{
			graphics.DrawString(
				textInfo.Text,
				fontInfo.FontOfFontInfo,
				fontInfo.BrushOfFontInfo,
				textInfo.TextLocationX,
				textInfo.TextLocationY,
				textInfo.TextFormat);
		}

		/// <summary>
		/// Tests against the span between the first and last gridlines, not the whole plot
		/// rectangle, with 1 pixel of tolerance on each side. Y uses reversed comparisons because
		/// the first horizontal gridline is the bottom one, which has the larger pixel Y.
		/// </summary>
		public virtual bool IsPointOnChartPanelWithinCoordSystemBounds(float locationOnPanel_X, float locationOnPanel_Y)
		{
			return (locationOnPanel_X >= _firstVertGridlineLoc_X_Pix - 1.0f && locationOnPanel_X <= _lastVertGridlineLoc_X_Pix + 1.0f &&
				locationOnPanel_Y <= _firstHorGridlineLoc_Y_Pix + 1.0f && locationOnPanel_Y >= _lastHorGridlineLoc_Y_Pix - 1.0f);
		}

		/// <summary>
		/// Hit test in two stages. A point in the legend area returns the first curve legend that
		/// contains it, or null on small charts or when no legend matches, and the plot is then not
		/// tested. Otherwise a point in the plot rectangle goes to each visible curve in array
		/// order, and the first object found is returned after promotion to its curve or curve
		/// group.
		/// </summary>
		public object SelecteObjectOnChart(float X, float Y, MouseEventArgs e)
		{
			object selectedObject = null;

			if (X >= _chartLegendArea_Bounds.BoundingRectangle.X)
			{
				if (X <= _chartLegendArea_Bounds.BoundingRectangle.Right)
				{
					if (Y >= _chartLegendArea_Bounds.BoundingRectangle.Y)
					{
						if (Y <= _chartLegendArea_Bounds.BoundingRectangle.Bottom)
						{
							if (IsSmallChart)
							{
								return null;
							}

							// Expects _chartCurves to be set whenever the legend area is hit.
							foreach (Curve curve in _chartCurves)
							{
								if (curve.Legend != null)
								{
									if (curve.Legend.PointIsWithinLegendArea(X, Y))
									{
										return curve.Legend;
									}
								}
							}
							return selectedObject;
						}
					}
				}
			}

			if (X >= _coordSystemBounds.BoundingRectangle.X)
			{
				if (X <= _coordSystemBounds.BoundingRectangle.Right)
				{
					if (Y >= _coordSystemBounds.BoundingRectangle.Y)
					{
						if (Y <= _coordSystemBounds.BoundingRectangle.Bottom)
						{
							foreach (Curve curve in _chartCurves)
							{
								// Visibility is looked up by CurveId, which CreateChartCurves sets
								// to the array index.
								if (CurveIsVisible(curve.CurveId))
								{
									selectedObject = curve.FindObjectOnCurveAt(X, Y);

									Curve currCurve = null;
									Curve.CurvesGroup currCurvesGroup = null;
									if (selectedObject != null)
									{
										if (selectedObject is Curve.CurvePoint)
										{
											// A single click on a point keeps the point selected;
											// more than one click selects the whole curve.
											if (e.Clicks > 1)
											{
												currCurve = curve;
												selectedObject = currCurve;
											}
										}
										else if (selectedObject is Curve.CurveSegment)
										{
											currCurve = curve;
										}

										// Only curves reached through the point or segment
										// branches are promoted: the group stores the found object
										// as SelectedObjectInCurvesGroup and is returned in its
										// place. Other found objects are returned as they are.
										if (currCurve != null && currCurve.CurveGroup != null)
										{
											currCurvesGroup = currCurve.CurveGroup;
											currCurvesGroup.SelectedObjectInCurvesGroup = selectedObject;
											selectedObject = currCurvesGroup;
										}

										return selectedObject;
									}
								}
							}
						}
					}
				}
			}

			return selectedObject;
		}

		/// <summary>
		/// Converts a panel point to chart coordinates using either the Y1 or the Y2 scale; no
		/// range check is made.
		/// </summary>
		public void ConvertLocationOnPanelToChartCoordinates(bool isFirstCoordSystem, float locationOnPanel_X, float locationOnPanel_Y, out float coordinates_X, out float coordinates_Y)
		{
			coordinates_X = this.ConvertLocation_X_OnPanel_ToChartCoordinate(locationOnPanel_X);
			coordinates_Y = this.ConvertLocation_Y_OnPanel_ToChartCoordinate(isFirstCoordSystem, locationOnPanel_Y);
		}

		public float ConvertLocation_X_OnPanel_ToChartCoordinate(float location_X_OnPanel)
		{
			// Linear inverse of ConvertFrom_X_CoordinateToLocation. Example: with the first
			// gridline at pixel 110 for value 0 and 48 pixels per unit, pixel 206 maps to 96 / 48
			// = 2.
			float deltaLocation = location_X_OnPanel - _firstVertGridlineLoc_X_Pix;

			return _firstVertGridline_X_Coord + deltaLocation * this._numOf_X_CoordUnits_PerPixel;
		}

		public float ConvertLocation_Y_OnPanel_ToChartCoordinate(bool isFirstCoordSystem, float location_Y_OnPanel)
		{
			float firstHorGridline_Y_Coord;
			// Pixel Y grows downward while coordinates grow upward, so the offset is measured up
			// from the bottom gridline. Example: bottom gridline at pixel 330 for 1000 mL and
			// 0.045 pixels per mL: pixel 195 gives 1000 + 135 / 0.045 = 4000.
			float deltaLocation = _firstHorGridlineLoc_Y_Pix - location_Y_OnPanel;
			float numOf_Y_CoordUnits_PerPixel;

			if (isFirstCoordSystem)
			{
				firstHorGridline_Y_Coord = _firstHorGridline_Y_Coord_CoordSys1;
				numOf_Y_CoordUnits_PerPixel = this._numOf_Y1_CoordUnits_PerPixel;
			}
			else
			{
				firstHorGridline_Y_Coord = _firstHorGridline_Y_Coord_CoordSys2;
				numOf_Y_CoordUnits_PerPixel = this._numOf_Y2_CoordUnits_PerPixel;
			}

			return firstHorGridline_Y_Coord + deltaLocation * numOf_Y_CoordUnits_PerPixel;
		}

		/// <summary>
		/// Wrapper taking points; the converted values are copied into locationOnPanel even when
		/// the result is false.
		/// </summary>
		public bool ConvertChartCoordinatesToLocation(bool isFirstCoordSystem, ref PointF coordinates, ref PointF locationOnPanel)
		{
			bool retVal = true;

			float locationOnChart_X, locationOnChart_Y;
			retVal = ConvertChartCoordinatesToLocation(isFirstCoordSystem, coordinates.X, coordinates.Y, out locationOnChart_X, out locationOnChart_Y);
			locationOnPanel.X = locationOnChart_X;
			locationOnPanel.Y = locationOnChart_Y;

			return retVal;
		}

		/// <summary>
		/// Both axes are always converted; the result is false if either coordinate is outside its
		/// range, but both locations are still computed.
		/// </summary>
		public bool ConvertChartCoordinatesToLocation(bool isFirstCoordSystem, float coordinates_X, float coordinates_Y, out float locationOnChart_X, out float locationOnChart_Y)
		{
			bool retVal = true;

			if (!this.ConvertFrom_X_CoordinateToLocation(coordinates_X, out locationOnChart_X))
			{
				retVal = false;
			}

			if (!this.ConvertFrom_Y_CoordinateToLocation(isFirstCoordSystem, coordinates_Y, out locationOnChart_Y))
			{
				retVal = false;
			}

			return retVal;
		}

		public bool ConvertFrom_X_CoordinateToLocation(float x_Coord, out float locationOnPanel_X)
		{
			// The location is computed before the range test, so an out-of-range value still gets
			// a pixel position, which lies beyond the gridlines.
			locationOnPanel_X = _firstVertGridlineLoc_X_Pix + (x_Coord - _firstVertGridline_X_Coord) * _numOfPixelsPer_X_CoordUnit;

			// Range limits come from the virtual CoordSystemMin and CoordSystemMax properties,
			// which subclasses may override.
			if (x_Coord < this.CoordSystemMin_X_Coord || x_Coord > this.CoordSystemMax_X_Coord)
			{
				return false;
			}

			return true;
		}

		public bool ConvertFrom_Y_CoordinateToLocation(bool isFirstCoordSystem, float y_Coord, out float locationOnPanel_Y)
		{
			float firstHorGridline_Y_Coord, numOfPixelsPer_Y_CoordUnit, y_Min, y_Max;

			if (isFirstCoordSystem)
			{
				firstHorGridline_Y_Coord = _firstHorGridline_Y_Coord_CoordSys1;
				numOfPixelsPer_Y_CoordUnit = _numOfPixelsPer_Y1_CoordUnit;
				y_Min = this.CoordSystemMin_Y1_Coord;
				y_Max = this.CoordSystemMax_Y1_Coord;
            }
			else
			{
				firstHorGridline_Y_Coord = _firstHorGridline_Y_Coord_CoordSys2;
				numOfPixelsPer_Y_CoordUnit = _numOfPixelsPer_Y2_CoordUnit;
				y_Min = this.CoordSystemMin_Y2_Coord;
				y_Max = this.CoordSystemMax_Y2_Coord;
            }

			// Pixel Y counts down from the bottom gridline. Example: bottom gridline at 330 for
			// 1000 mL and 0.045 pixels per mL: 4000 mL maps to 330 - 3000 * 0.045 = 195.
			locationOnPanel_Y = _firstHorGridlineLoc_Y_Pix - (y_Coord - firstHorGridline_Y_Coord) * numOfPixelsPer_Y_CoordUnit;

			if (y_Coord < y_Min || y_Coord > y_Max)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Clips the end points of a segment to the bounds of the coordinate system.
		/// </summary>
		/// <returns><c>false</c> if the segment lies entirely outside the coordinate system bounds; otherwise <c>true</c>.</returns>
		public bool CorrectSegmentPointsToFitWithinCoordSysBounds(bool isFirstCoordSystem, double intercept, double slope, float point1_X_Coord, float point1_Y_Coord, float point2_X_Coord, float point2_Y_Coord, out float point1_X_Coord_Corrected, out float point1_Y_Coord_Corrected, out float point2_X_Coord_Corrected, out float point2_Y_Coord_Corrected)
		{
			// Works on the line y = intercept + slope * x through both points. The early rejection
			// treats point1 as the left end and compares only the points' bounding box with the
			// ranges; when it rejects, the outputs keep the input values.
			float y_Min, y_Max;
			float x_Min = this.CoordSystemMin_X_Coord;
			float x_Max = this.CoordSystemMax_X_Coord;

			if (isFirstCoordSystem)
			{
				y_Min = this.CoordSystemMin_Y1_Coord;
				y_Max = this.CoordSystemMax_Y1_Coord;
			}
			else
			{
				y_Min = this.CoordSystemMin_Y2_Coord;
				y_Max = this.CoordSystemMax_Y2_Coord;
			}

			point1_X_Coord_Corrected = point1_X_Coord;
			point1_Y_Coord_Corrected = point1_Y_Coord;
			point2_X_Coord_Corrected = point2_X_Coord;
			point2_Y_Coord_Corrected = point2_Y_Coord;

			float lowerPoint_Y_Coord, upperPoint_Y_Coord;
			if (point1_Y_Coord <= point2_Y_Coord)
			{
				lowerPoint_Y_Coord = point1_Y_Coord;
				upperPoint_Y_Coord = point2_Y_Coord;
			}
			else
			{
				lowerPoint_Y_Coord = point2_Y_Coord;
				upperPoint_Y_Coord = point1_Y_Coord;
			}

			if (point1_X_Coord > x_Max || point2_X_Coord < x_Min || lowerPoint_Y_Coord > y_Max || upperPoint_Y_Coord < y_Min)
			{
				return false;
			}

			// A vertical segment keeps its X values; only each end's Y is clamped to the Y range.
			if (Curve.CurveSegment.SegmentSlopeIsInfinitellyLarge(slope))
			{
				if (point1_Y_Coord < y_Min)
				{
					point1_Y_Coord_Corrected = y_Min;
				}
				else if (point1_Y_Coord > y_Max)
				{
					point1_Y_Coord_Corrected = y_Max;
				}

				if (point2_Y_Coord < y_Min)
				{
					point2_Y_Coord_Corrected = y_Min;
				}
				else if (point2_Y_Coord > y_Max)
				{
					point2_Y_Coord_Corrected = y_Max;
				}
			}
			else
			{
				// Each end is corrected independently. An end with X outside the range moves to
				// the X limit; an end with X and Y inside is kept; an end with X inside but Y
				// outside keeps its X. Its Y is then taken from the line; if that Y is outside, it
				// is clamped and X is solved back. Example with intercept 0, slope 2 and both
				// ranges 0 to 10: (8, 16) becomes (5, 10) and (-2, -4) becomes (0, 0).
				for (int pointInd = 0; pointInd < 2; pointInd++)
				{
					float point_X_Coord, point_Y_Coord;
					if (pointInd == 0)
					{
						point_X_Coord = point1_X_Coord;
						point_Y_Coord = point1_Y_Coord;
					}
					else
					{
						point_X_Coord = point2_X_Coord;
						point_Y_Coord = point2_Y_Coord;
					}

					float corrected_X_Coord = point_X_Coord;
					if (point_X_Coord < x_Min)
					{
						corrected_X_Coord = x_Min;
					}
					else if (point_X_Coord > x_Max)
					{
						corrected_X_Coord = x_Max;
					}
					else if (point_Y_Coord >= y_Min && point_Y_Coord <= y_Max)
					{
						continue;
					}

					float corrected_Y_Coord = (float)(intercept + slope * corrected_X_Coord);
					if (corrected_Y_Coord < y_Min || corrected_Y_Coord > y_Max)
					{
						corrected_Y_Coord = (corrected_Y_Coord < y_Min ? y_Min : y_Max);
						corrected_X_Coord = (float)((corrected_Y_Coord - intercept) / slope);
					}

					if (pointInd == 0)
					{
						point1_X_Coord_Corrected = corrected_X_Coord;
						point1_Y_Coord_Corrected = corrected_Y_Coord;
					}
					else
					{
						point2_X_Coord_Corrected = corrected_X_Coord;
						point2_Y_Coord_Corrected = corrected_Y_Coord;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Hook run when dimensions change, before captions are created and the coordinate system
		/// is configured; the default does nothing.
		/// </summary>
		protected virtual void PerformAdditionalCoordSystemAdjustments()
		{
		}

		/// <summary>
		/// Hook drawn over the grid and captions but under the curves; the default draws nothing.
		/// </summary>
		protected virtual void DrawChartDetailsAfterCoordSystemIsDrawn(Graphics graphics)
		{
		}

		/// <summary>
		/// Hook drawn last, over the curves and legends; the default draws nothing.
		/// </summary>
		protected virtual void DrawChartDetailsAfterCurvesAreDrawn(Graphics graphics)
		{
		}

		/// <summary>
		/// Sealed drawing order: outline (screen only), grid and captions, subclass details, the
		/// unselected visible curves, then the selected curve so it appears on top, then the
		/// legends and description objects, and finally the last hook.
		/// </summary>
		protected sealed override void DrawChart_Virtual(Graphics graphics)
		{
			// draw the charts outline/boundry.
			if (!_isInPrintMode)
			{
				graphics.DrawRectangle(
				System.Drawing.Pens.Blue,
				this.ChartX,
				this.ChartY,
				this.ChartWidth,
				this.ChartHeight);
			}

			DrawCoordinateSystem(graphics);

			this.DrawChartDetailsAfterCoordSystemIsDrawn(graphics);

			if (_chartCurves != null)
			{
				// The selected curve is the manager's selected curve or, failing that, the curve
				// of the manager's selected point.
				Curve curve = this._chartManager.GetSelectedCurve();
				if (curve == null)
				{
					Curve.CurvePoint curvePoint = this._chartManager.GetSelectedCurvePoint();
					if (curvePoint != null)
					{
						curve = curvePoint.PointsCurve;
					}
				}

				for (int i = 0; i < _chartCurves.Length; i++)
				{
					Curve currCurve = _chartCurves[i];

					if (CurveIsVisible(i))
					{
						// The selected curve is skipped here and drawn after the loop so it lies
						// above the others.
						if (currCurve != curve)
						{
							currCurve.DrawCurve(graphics);
						}
					}
				}

				if (curve != null)
				{
					// The selection may belong to another chart, so it is drawn only on its own
					// chart; this final draw makes no visibility check.
					if (curve.CurveCoordSystemChart == this)
					{
						curve.DrawCurve(graphics);
					}
				}
			}

			DrawChartDescriptionObjects(graphics);
			DrawChartDetailsAfterCurvesAreDrawn(graphics);
		}

		protected void DrawChartDescriptionObjects(Graphics graphics)
		{
			//
			// Draw curve legends
			// 
			float topMostLocationOnPanel_Y;
			float curveLegendsBottom;

			// Drawing starts at the top of the legend area's drawn region.
			topMostLocationOnPanel_Y = _chartLegendArea_Bounds.DrawnAreaRectangle.Y;

			if (ChartDescriptionObjectsShouldBeDrawn)
			{
				curveLegendsBottom = topMostLocationOnPanel_Y;

				this.DrawCurveLegends(graphics);
				// This bottom was computed by ConfigureCurveLegends during configuration, not by
				// DrawCurveLegends, so ConfigureChartObjects must run before drawing.
				topMostLocationOnPanel_Y = _chartLegendsBottomLocation_Y;

				// If the legends used any height, a 10-pixel gap is added before the description
				// objects.
				if (curveLegendsBottom < topMostLocationOnPanel_Y)
				{
					topMostLocationOnPanel_Y += 10;
					curveLegendsBottom = topMostLocationOnPanel_Y;
				}

				this.DrawChartDescrObjectsAfterCurveLegendsDrawn(graphics, _chartLegendArea_Bounds.DrawnAreaRectangle.X, _chartLegendArea_Bounds.DrawnAreaRectangle.Right, ref topMostLocationOnPanel_Y);
			}
			else
			{
				this.DrawLinkToCurveLegends(graphics, _chartLegendArea_Bounds.DrawnAreaRectangle.X, _chartLegendArea_Bounds.DrawnAreaRectangle.Right, ref topMostLocationOnPanel_Y);
			}
		}

		protected void DrawLinkToCurveLegends(Graphics graphics, float leftMostX_OnPanel, float rightMostX_OnPanel, ref float locationOnPanel_Y)
		{
		}

		/// <summary>
		/// Lays out the curve legends in rows within the given horizontal bounds.
		/// </summary>
		protected void ConfigureCurveLegends(Graphics graphics, float leftMostX_OnPanel, float rightMostX_OnPanel, ref float locationOnPanel_Y)
		{
			// With no curves this returns early, so _chartLegendsBottomLocation_Y keeps its
			// previous value.
			if (_chartCurves == null)
			{
				return;
			}

			if (ChartDescriptionObjectsShouldBeDrawn)
			{
				// Legends flow left to right 3 pixels apart and wrap to a new row when one would
				// pass rightMostX_OnPanel; the row height is the first legend's text height and is
				// used for every row.
				int legendsHorizontalSpacing = 3;
				int numOfLegends = 0;
				float legendLeft_X = leftMostX_OnPanel;
				float legendRowHeight = 0;

				for (int i = 0; i < _chartCurves.Length; i++)
				{
					Curve curve = _chartCurves[i];
					Curve.CurveLegend curveLegend = curve.Legend;
					if (curve.Legend == null)
					{
						continue;
					}

					SizeF legendTextSize = graphics.MeasureString(curveLegend.LegendText, this._coordSystemChartFonts.LegendFont.FontOfFontInfo, 1000);
					if (numOfLegends == 0)
					{
						legendRowHeight = legendTextSize.Height;
					}

					// The legend's sample section is CurveLineLength long when the curve draws
					// lines; otherwise it is as wide as a big-chart point marker, 8 pixels.
					if ((curve.CurveDrawOptions & Curve.CurveOptions.DrawCurveLines) == Curve.CurveOptions.DrawCurveLines)
					{
						curveLegend.CurveSectionLength = Curve.CurveLegend.CurveLineLength;
					}
					else
					{
						curveLegend.CurveSectionLength = (int)Math.Ceiling(CurvePointEnclosingRectSideLen_BigChart);
					}

					// At most two placements are tried: at the current position, then at the start
					// of the next row. If the second also overflows, the legend stays at that
					// second position while locationOnPanel_Y has advanced one more row.
					int numOfPlacementAttempts = 0;
					do
					{
						curveLegend.UpperMost_Y = locationOnPanel_Y;
						curveLegend.LowerMost_Y = curveLegend.UpperMost_Y + Curve.CurveLegend.LegendsPadding.Top + Curve.CurveLegend.LegendsPadding.Bottom + legendTextSize.Height;
						curveLegend.LeftMost_X = legendLeft_X;
						// The right edge is derived from the legend's Text_Left, read after
						// LeftMost_X is set, plus the text width and the right padding.
						curveLegend.RightMost_X = curveLegend.Text_Left + legendTextSize.Width + Curve.CurveLegend.LegendsPadding.Right;

						if (!(curveLegend.RightMost_X > rightMostX_OnPanel))
						{
							break;
						}

						// Legend doesn't fit in the current row; move it to the next row.
						locationOnPanel_Y += legendRowHeight;
						legendLeft_X = leftMostX_OnPanel;
						numOfPlacementAttempts++;
					}
					while (numOfPlacementAttempts < 2);

					// The next legend starts 3 pixels after this one's right edge.
					legendLeft_X = curveLegend.RightMost_X + legendsHorizontalSpacing;
					numOfLegends++;
				}

				if (numOfLegends > 0)
				{
					// Closes the last row so that the returned Y lies below all legends.
					locationOnPanel_Y += legendRowHeight;
				}
			}

			// Stored for DrawChartDescriptionObjects; when description objects are not drawn, this
			// is simply the legend area's top.
			_chartLegendsBottomLocation_Y = locationOnPanel_Y;
		}

		/// <summary>
		/// Computes gridline steps in coordinate units from the ranges and counts. Example with the
		/// defaults: Y1 from 1000 to 7000 over 7 lines gives a step of 6000 / 6 = 1000, and in
		/// multiple-charts mode, with 2 steps per major, a major step of 2000. Y2 steps are
		/// computed only when two Y values are used.
		/// </summary>
		protected void PreConfigureCoordSystemGridlines()
		{
			if (_isInMultipleChartsMode)
			{
				_numOfMinorGridlinesPerMajorGridline_VertGridlines = _numOfMinorGridlinesPerMajorGridline_VertGridlines_HalfSize;
				_numOfMinorGridlinesPerMajorGridline_HorGridlines = _numOfMinorGridlinesPerMajorGridline_HorGridlines_HalfSize;
			}
			else
			{
				_numOfMinorGridlinesPerMajorGridline_VertGridlines = _numOfMinorGridlinesPerMajorGridline_VertGridlines_FullSize;
				_numOfMinorGridlinesPerMajorGridline_HorGridlines = _numOfMinorGridlinesPerMajorGridline_HorGridlines_FullSize;
			}
			
			_minorVertGridlineSize = (_lastVertGridline_X_Coord - _firstVertGridline_X_Coord) / (_numOfVertGridlines - 1);
			if (_numOfMinorGridlinesPerMajorGridline_VertGridlines > 1)
			{
				_majorVertGridlineSize = _minorVertGridlineSize * _numOfMinorGridlinesPerMajorGridline_VertGridlines;
			}
			else
			{
				_majorVertGridlineSize = _minorVertGridlineSize;
			}

			_minorHorGridlineSize_CoordSys1 = (_lastHorGridline_Y_Coord_CoordSys1 - _firstHorGridline_Y_Coord_CoordSys1) / (_numOfHorGridlines - 1);
			if (_numOfMinorGridlinesPerMajorGridline_HorGridlines > 1)
			{
				_majorHorGridlineSize_CoordSys1 = _minorHorGridlineSize_CoordSys1 * _numOfMinorGridlinesPerMajorGridline_HorGridlines;
			}
			else
			{
				_majorHorGridlineSize_CoordSys1 = _minorHorGridlineSize_CoordSys1;
			}

			if (_usesTwo_Y_Values)
			{
				_minorHorGridlineSize_CoordSys2 = (_lastHorGridline_Y_Coord_CoordSys2 - _firstHorGridline_Y_Coord_CoordSys2) / (_numOfHorGridlines - 1);
				if (_numOfMinorGridlinesPerMajorGridline_HorGridlines > 1)
				{
					_majorHorGridlineSize_CoordSys2 = _minorHorGridlineSize_CoordSys2 * _numOfMinorGridlinesPerMajorGridline_HorGridlines;
				}
				else
				{
					_majorHorGridlineSize_CoordSys2 = _minorHorGridlineSize_CoordSys2;
				}
			}
		}

		/// <summary>
		/// Places the first and last gridlines inside the plot with margins, then derives the
		/// pixels per unit. Example: a drawn area from X 100 to 600 in single mode puts the
		/// gridlines at 110 and 590, and an X range of 0 to 10 gives 48 pixels per unit and 1/48
		/// unit per pixel.
		/// </summary>
		protected virtual void PostCalculateCoordSystemGridlines()
		{
			float left_X_MarginInPixels, right_X_MarginInPixels, top_Y_MarginInPixels, bottom_Y_MarginInPixels;
			
			// Multiple-charts mode uses 5-pixel side and top margins and a 10-pixel bottom margin;
			// single mode uses 10 and 20.
			if (_isInMultipleChartsMode)
			{
				left_X_MarginInPixels = 5;
				bottom_Y_MarginInPixels = 10;
			}
			else
			{
				left_X_MarginInPixels = 10;
				bottom_Y_MarginInPixels = 20;
			}

			// The right and top margins copy the left margin; only the bottom one differs.
			right_X_MarginInPixels = left_X_MarginInPixels;
			top_Y_MarginInPixels = left_X_MarginInPixels;

			this._firstVertGridlineLoc_X_Pix = _coordSystemBounds.DrawnAreaRectangle.X + left_X_MarginInPixels;
			this._lastVertGridlineLoc_X_Pix = _coordSystemBounds.DrawnAreaRectangle.Right - right_X_MarginInPixels;
			
			this._firstHorGridlineLoc_Y_Pix = _coordSystemBounds.DrawnAreaRectangle.Bottom - bottom_Y_MarginInPixels;
			this._lastHorGridlineLoc_Y_Pix = _coordSystemBounds.DrawnAreaRectangle.Top + top_Y_MarginInPixels;

			_numOfPixelsPer_X_CoordUnit = ((this._lastVertGridlineLoc_X_Pix - this._firstVertGridlineLoc_X_Pix) / (this._lastVertGridline_X_Coord - this._firstVertGridline_X_Coord));
			_numOf_X_CoordUnits_PerPixel = 1.0f / _numOfPixelsPer_X_CoordUnit;
			
			// The Y scale divides bottom minus top pixel by the value range. Example: a drawn area
			// from Y 50 to 350 puts the gridlines at 330 and 60, and 1000 to 7000 mL gives 270 /
			// 6000 = 0.045 pixels per mL.
			_numOfPixelsPer_Y1_CoordUnit = ((this._firstHorGridlineLoc_Y_Pix - this._lastHorGridlineLoc_Y_Pix) / (this._lastHorGridline_Y_Coord_CoordSys1 - this._firstHorGridline_Y_Coord_CoordSys1));
			_numOf_Y1_CoordUnits_PerPixel = 1.0f / _numOfPixelsPer_Y1_CoordUnit;

			if (_usesTwo_Y_Values)
			{
				// The first Y2 value always maps to the bottom gridline and the last to the top,
				// even when the last is smaller; in that case the scale is negative.
				_numOfPixelsPer_Y2_CoordUnit = ((this._firstHorGridlineLoc_Y_Pix - this._lastHorGridlineLoc_Y_Pix) / (this._lastHorGridline_Y_Coord_CoordSys2 - this._firstHorGridline_Y_Coord_CoordSys2));
				_numOf_Y2_CoordUnits_PerPixel = 1.0f / _numOfPixelsPer_Y2_CoordUnit;
			}
		}

		/// <summary>
		/// Runs on every configure: rebuilds captions and layout only when dimensions changed,
		/// creates the curves once, refills their points when the data changed, configures every
		/// curve, and lays out the legends.
		/// </summary>
		public override void ConfigureChartObjects(System.Drawing.Graphics graphics, int chartX, int chartY, int chartWidth, int chartHeight, bool isInMultipleChartsMode, bool isInPrintMode)
		{
			base.ConfigureChartObjects(graphics, chartX, chartY, chartWidth, chartHeight, isInMultipleChartsMode, isInPrintMode);

			int i;

			// Caption lists and layout are rebuilt only when the base class reports changed
			// dimensions.
			if (ChartDimensionsChanged)
			{
				PerformAdditionalCoordSystemAdjustments();

				//
				// 1st, calculate chart titles, captions, bounds, and width and length of chart panels.
				// 
				for (i = _X_Axes_Captions.Count; i < _numOfVertGridlines; i++)
				{
					// Grows the X caption list up to the gridline count; existing entries are
					// reused and each new one gets its index.
					_X_Axes_Captions.Add(new CYLADOR.Charts.CoordSystemChart.TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.X_Axes_Caption, i));
				}

				// With explicit values on either axis, each explicit axis's list is cleared and
				// rebuilt to its computed count, and a non-explicit axis is grown to the gridline
				// count.
				if (_useExplicitCaptionValues_Y1_Axes || _useExplicitCaptionValues_Y2_Axes)
				{
					int noOfCaptions;
					if (_useExplicitCaptionValues_Y1_Axes)
					{
						_Y_Axes1_Captions.Clear();
						// Example: min 0, max 100 and step 20 give round(5) + 1 = 6 captions.
						noOfCaptions = (int)System.Math.Round((_Y1_Axes_Captions_Max_Value - this._Y1_Axes_Captions_Min_Value) / this._Y1_Axes_Captions_Step) + 1;
					}
					else
					{
						noOfCaptions = _numOfHorGridlines;
					}

					for (i = _Y_Axes1_Captions.Count; i < noOfCaptions; i++)
					{
						_Y_Axes1_Captions.Add(new CYLADOR.Charts.CoordSystemChart.TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.Y_Axes1_Caption, i));
					}

					if (_useExplicitCaptionValues_Y2_Axes)
					{
						_Y_Axes2_Captions.Clear();
						noOfCaptions = (int)System.Math.Round((_Y2_Axes_Captions_Max_Value - this._Y2_Axes_Captions_Min_Value) / this._Y2_Axes_Captions_Step) + 1;
					}
					else
					{
						noOfCaptions = _numOfHorGridlines;
					}

					for (i = _Y_Axes2_Captions.Count; i < noOfCaptions; i++)
					{
						_Y_Axes2_Captions.Add(new CYLADOR.Charts.CoordSystemChart.TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.Y_Axes2_Caption, i));
					}
				}
				else
				{
					// Both Y lists grow together here, so Y2 captions exist even for single-axis
					// charts.
					for (i = _Y_Axes1_Captions.Count; i < _numOfHorGridlines; i++)
					{
						_Y_Axes1_Captions.Add(new CYLADOR.Charts.CoordSystemChart.TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.Y_Axes1_Caption, i));
						_Y_Axes2_Captions.Add(new CYLADOR.Charts.CoordSystemChart.TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.Y_Axes2_Caption, i));
					}
				}

				//
				// 2nd, configure chart coordinate system (captions, gridlins, etc.)
				//
				ConfigureCoordSystem(graphics);
			}

			//
			// 
			// Configure Curve Points.
			// 
			if (_chartCurves == null)
			{
				// Curves are created on the first configure call and reused afterwards.
				this.CreateChartCurves();
			}

			if (_chartCurves != null)
			{
				for (i = 0; i < _chartCurves.Length; i++)
				{
					Curve curve = _chartCurves[i];

					// When data changed, each curve is reset and refilled by the subclass;
					// ConfigureCurve runs on every call with the current marker size and curve
					// width.
					if (this.ChartDataChanged)
					{
						curve.ResetCurve();
						this.ConfigureChartCurvesPoints(i);
					}

					curve.ConfigureCurve(_curvePointEnclosingRectSideLen, _curvesWidth);
				}
			}

			//
			// set bounds for drawing labels.
			// 
			float topMostLocationOnPanel_Y;
			// Legends are laid out on every call, starting at the top of the legend area.
			topMostLocationOnPanel_Y = this._chartLegendArea_Bounds.DrawnAreaRectangle.Y;
			this.ConfigureCurveLegends(graphics, _chartLegendArea_Bounds.DrawnAreaRectangle.X, _chartLegendArea_Bounds.DrawnAreaRectangle.Right, ref topMostLocationOnPanel_Y);
		}

		/// <summary>
		/// Draw all lables.
		/// </summary>
		/// <param name="graphics">The graphics.</param>
		protected void DrawCurveLegends(Graphics graphics)
		{
			Curve curve;
			Curve.CurveLegend curveLegend;
			int curveSectionLeft;
			float curveSection_MiddlePoint;
			float legendMiddlePoint_Y;

			// Uses the positions stored by ConfigureCurveLegends; for each legend it draws the
			// sample line and/or point marker, then the text.
			for (int i = 0; i < _chartCurves.Length; i++)
			{
				curve = _chartCurves[i];
				curveLegend = curve.Legend;
				if (curve.Legend == null)
				{
					continue;
				}

				curveSectionLeft = curveLegend.CurveSection_Left;
				// Example: a section left of 200 and a length of 8 put the marker centre at 204.
				curveSection_MiddlePoint = curveSectionLeft + (curveLegend.CurveSectionLength >> 1);
				// Vertical centre of the text band between the paddings. Example: UpperMost 100,
				// top padding 2, LowerMost 120 and bottom padding 2 give 0.5 * (102 + 118) = 110.
				legendMiddlePoint_Y = 0.5f * (curveLegend.UpperMost_Y + Curve.CurveLegend.LegendsPadding.Top + (curveLegend.LowerMost_Y - Curve.CurveLegend.LegendsPadding.Bottom));

				if ((curve.CurveDrawOptions & Curve.CurveOptions.DrawCurveLines) == Curve.CurveOptions.DrawCurveLines)
				{
					// Sets the width on the curve's own pen object before drawing the sample line.
					curve.CurvePen.Width = curve.CurveWidth;					
					graphics.DrawLine(
						curve.CurvePen,
						curveSectionLeft,
						legendMiddlePoint_Y,
						curveSectionLeft + curveLegend.CurveSectionLength,
						legendMiddlePoint_Y);
				}

				if ((curve.CurveDrawOptions & Curve.CurveOptions.DrawCurvePoints) == Curve.CurveOptions.DrawCurvePoints)
				{
					curve.DrawCurvePointOnLegend(graphics, curveSection_MiddlePoint, legendMiddlePoint_Y);
				}

				graphics.DrawString(curveLegend.LegendText, this._coordSystemChartFonts.LegendFont.FontOfFontInfo, this._coordSystemChartFonts.LegendFont.BrushOfFontInfo, curveLegend.Text_Left, curveLegend.Text_Top);
			}
		}

		/// <summary>
		/// Called per curve index after ResetCurve when chart data changed; subclasses fill the
		/// curve points here.
		/// </summary>
		protected virtual void ConfigureChartCurvesPoints(int curveInd)
		{

		}

		/// <summary>
		/// Every curve is shown by default; the index matches CurveId.
		/// </summary>
		protected virtual bool CurveIsVisible(int curveInd)
		{
			return true;
		}

		#region DrawChartDescrObjectsAfterCurveLegendsDrawn

		/// <summary>
		/// Hook for content drawn below the legends; it may advance locationOnPanel_Y past what it
		/// draws.
		/// </summary>
		protected virtual void DrawChartDescrObjectsAfterCurveLegendsDrawn(Graphics graphics, float leftMostLocationOnPanel_X, float rightMostLocationOnPanel_X, ref float locationOnPanel_Y)
		{

		}

		#endregion

		#region DrawBulletedTextLinesOnChartDescrObjectsArea

		/// <summary>
		/// Collects text lines, each with its own colour, and shares one FontInfo whose brush
		/// colour changes on every GetTextLineFontInfoAt call, so each returned FontInfo must be
		/// used before another index is requested.
		/// </summary>
		protected class ChartDescriptionTextLines
		{
			public ChartDescriptionTextLines(CoordSystemChart coordSystemChart, System.Drawing.Color defaultColor, int fontSize, System.Drawing.FontStyle fontStyle)
			{
				_defaultColor = defaultColor;
				_textLinesFontInfo = new CYLADOR.Styles.FontInfo(
					coordSystemChart.ChartManager.ChartFontsFactory, _defaultColor, fontSize, fontStyle);
			}

			public void AddTextLine(string textLine)
			{
				// Lines added without a colour use the colour given to the constructor.
				AddTextLine(textLine, _defaultColor);
			}

			public void AddTextLine(string textLine, System.Drawing.Color textLineColor)
			{
				_textLines.Add(textLine);
				_textLineColors.Add(textLineColor);
			}

			public string GetTextLineAt(int index)
			{
				return _textLines[index];
			}

			public System.Drawing.Color GetTextLineColor(int index)
			{
				return _textLineColors[index];
			}

			public int NumberOfTextLines
			{
				get
				{
					return _textLines.Count;
				}
			}

			public CYLADOR.Styles.FontInfo GetTextLineFontInfoAt(int index)
			{
				// Changes the shared brush, so every holder of this FontInfo sees the new colour.
				_textLinesFontInfo.BrushOfFontInfo.Color = _textLineColors[index];

				return _textLinesFontInfo;
			}

			protected CYLADOR.Styles.FontInfo _textLinesFontInfo;
			protected System.Drawing.Color _defaultColor;
			protected System.Collections.Generic.List<string> _textLines = new List<string>(5);
			protected System.Collections.Generic.List<System.Drawing.Color> _textLineColors = new List<Color>(5);
		}

		/// <summary>
		/// Draws each line behind a filled dot in the line's colour, wrapping text to the width
		/// right of the dot. locationOnPanel_Y advances by each measured height plus 2 pixels, so
		/// the caller gets the Y below the last line; an empty collection leaves it unchanged.
		/// </summary>
		protected void DrawBulletedTextLinesOnChartDescrObjectsArea(CYLADOR.Charts.CoordSystemChart.ChartDescriptionTextLines chartDescriptionTextLines, System.Drawing.Graphics graphics, float leftMostLocationOnPanel_X, float rightMostLocationOnPanel_X, ref float locationOnPanel_Y)
		{
			int noOfLines = chartDescriptionTextLines.NumberOfTextLines;
			if (noOfLines == 0)
			{
				return;
			}

			int textLinesVerticalPadding = 2;
			int dotDiamater = 8;
			// The dot size and its vertical offset use the first line's height for every line.
			int textLineHeight = (int)graphics.MeasureString(chartDescriptionTextLines.GetTextLineAt(0), chartDescriptionTextLines.GetTextLineFontInfoAt(0).FontOfFontInfo, 10000).Height;

			if (dotDiamater >= textLineHeight)
			{
				dotDiamater = textLineHeight - 1;
			}

			int dotLeftBound = (int)(leftMostLocationOnPanel_X + 3);
			int dotUpperBound;
			// Text starts 3 pixels right of the dot, which itself starts 3 pixels in from the left
			// bound.
			int textLineLeftBound = dotLeftBound + dotDiamater + 3;
			SizeF textLinesBoundaryRectSize = new SizeF(rightMostLocationOnPanel_X - textLineLeftBound, 10000);
			RectangleF textLineBoundaryRect = new RectangleF(textLineLeftBound, locationOnPanel_Y, textLinesBoundaryRectSize.Width, textLinesBoundaryRectSize.Height);
			for (int i = 0; i < noOfLines; i++)
			{
				string textLine = chartDescriptionTextLines.GetTextLineAt(i);
				CYLADOR.Styles.FontInfo fontInfo = chartDescriptionTextLines.GetTextLineFontInfoAt(i);
				// Measured at the wrapping width, so a multi-line entry advances Y by its full
				// height.
				SizeF size = graphics.MeasureString(textLine, fontInfo.FontOfFontInfo, textLinesBoundaryRectSize);

				// Centres the dot within the first text row. Example: a height of 15 and a
				// diameter of 8 give an offset of 3.
				dotUpperBound = (int)(locationOnPanel_Y + ((textLineHeight - dotDiamater) >> 1));
				graphics.FillEllipse(fontInfo.BrushOfFontInfo, dotLeftBound, dotUpperBound, dotDiamater, dotDiamater);

				graphics.DrawString(textLine, fontInfo.FontOfFontInfo, fontInfo.BrushOfFontInfo, textLineBoundaryRect);

				locationOnPanel_Y += (size.Height + textLinesVerticalPadding);
				textLineBoundaryRect.Y = locationOnPanel_Y;
			}
		}

		#endregion

		/// <summary>
		/// Converts the x value to string.
		/// </summary>
		/// <param name="xValue">The x value.</param>
		/// <returns></returns>
		protected string FormatXCoordAxesCaption(float xValue)
		{
			// X captions are formatted as values of the first coordinate system.
			return FormatXYCoordAxesCaption(xValue, true, true);
		}

		/// <summary>
		/// Formats the point as "Point: (x, y)", with each value rounded to its axis's digits and
		/// the unit appended without a space. Example: x 25.4 and Y1 value 3512.6, both with 0
		/// digits, give "Point: (25Years, 3513mL)".
		/// </summary>
		public virtual string GenerateCurvePointInfo(Curve.CurvePoint curvePoint)
		{
			StringBuilder info = new StringBuilder(200);
			Curve curve = curvePoint.PointsCurve;
			int significantFractionalDigits;
			string yUnit;
			if (curve.IsCurveInFirstCoordSystem)
			{
				significantFractionalDigits = _Y1_Axes_Title_NumOfFractionalDigits;
				yUnit = _Y1_Axes_Units;
			}
			else
			{
				significantFractionalDigits = _Y2_Axes_Title_NumOfFractionalDigits;
				yUnit = _Y2_Axes_Units;
			}

			info.Append("Point: (");

			info.Append(System.Math.Round(curvePoint.Coord_X, this._X_Axes_NumOfFractionalDigits));
			if (_X_Axes_Units != null)
			{
				info.Append(_X_Axes_Units);
			}

			info.Append(", ");

			info.Append(System.Math.Round(curvePoint.Coord_Y, significantFractionalDigits));
			if (yUnit != null)
			{
				info.Append(yUnit);
			}

			info.Append(")");

			return info.ToString();
		}

		/// <summary>
		/// Reports the clicked panel position converted back to coordinates, not a stored point, so
		/// the values depend on where on the segment the user clicked. The slope part is added
		/// unless CurveSlopeShouldBeShownOnCurveLeftClicked returns false.
		/// </summary>
		public virtual string GenerateCurveSegmentInfo(Curve.CurveSegment curveSegment, float locationOnChartPanel_X, float locationOnChartPanel_Y)
		{
			float xValue;
			xValue = ConvertLocation_X_OnPanel_ToChartCoordinate(locationOnChartPanel_X);

			float yValue;
			yValue = ConvertLocation_Y_OnPanel_ToChartCoordinate(curveSegment.SegmentsCurve.IsCurveInFirstCoordSystem, locationOnChartPanel_Y);			

			StringBuilder info = new StringBuilder(200);
			
			int significantFractionalDigits;
			string yUnit;
			string slopeUnit;
			if (curveSegment.SegmentsCurve.IsCurveInFirstCoordSystem)
			{
				significantFractionalDigits = _Y1_Axes_Title_NumOfFractionalDigits;
				yUnit = _Y1_Axes_Units;
				slopeUnit = _Y1_Axes_Slope_Units;
			}
			else
			{
				significantFractionalDigits = _Y2_Axes_Title_NumOfFractionalDigits;
				yUnit = _Y2_Axes_Units;
				slopeUnit = _Y2_Axes_Slope_Units;
			}

			info.Append("Curve Info");
			info.Append(Environment.NewLine);

			info.Append("Point on curve: (");

			info.Append(System.Math.Round(xValue, this._X_Axes_NumOfFractionalDigits));
			if (_X_Axes_Units != null)
			{
				info.Append(_X_Axes_Units);
			}

			info.Append(", ");

			info.Append(System.Math.Round(yValue, significantFractionalDigits));
			if (yUnit != null)
			{
				info.Append(yUnit);
			}

			info.Append(")");

			if (CurveSlopeShouldBeShownOnCurveLeftClicked(curveSegment.SegmentsCurve))
			{
				info.Append(Environment.NewLine);
				info.Append("Curve's slope: ");
				if (Curve.CurveSegment.SegmentSlopeIsInfinitellyLarge(curveSegment.SegmentSlope))
				{
					info.Append("Curve's slope: Infinite");
				}
				else
				{
					info.Append(System.Math.Round(curveSegment.SegmentSlope, significantFractionalDigits));
					if (slopeUnit != null)
					{
						info.Append(slopeUnit);
					}
				}
			}

			return info.ToString();
		}

		/// <summary>
		/// Slopes are shown by default; subclasses may hide them per curve.
		/// </summary>
		protected virtual bool CurveSlopeShouldBeShownOnCurveLeftClicked(Curve curve)
		{
			return true;
		}

		/// <summary>
		/// Default placeholder texts, units, legend heights and ranges; subclasses override it to
		/// set their own. It is called from the constructor, so it cannot depend on state that a
		/// subclass constructor sets.
		/// </summary>
		protected virtual void InitChartProperties()
		{
			_usesTwo_Y_Values = false;

			this._chartTitle.Text = "Sample Chart";
			this._X_Axes_Title.Text = "X Values";
			this._Y_Axes1_Title.Text = "Y1 Values";
			this._Y_Axes2_Title.Text = "Y2 Values";

			this._X_Axes_Units = "Years";
			this._Y1_Axes_Units = "mL";
			this._Y2_Axes_Units = "%";

			this._Y1_Axes_Slope_Units = "mL/Year";
			this._Y2_Axes_Slope_Units = "%/Year";

			this._legendHeightInFullSizeMode = 100;
			this._legendHeightInSmallSizeMode = 10;

			this._firstVertGridline_X_Coord = 20.0f;
			
			this._firstHorGridline_Y_Coord_CoordSys1 = 1000.0f;
			this._lastHorGridline_Y_Coord_CoordSys1 = 7000.0f;

			if (this._usesTwo_Y_Values)
			{
				this._firstHorGridline_Y_Coord_CoordSys2 = 90;
				this._lastHorGridline_Y_Coord_CoordSys2 = 10;
			}
		}

		/// <summary>
		/// Converts the XY values to string.
		/// </summary>
		/// <param name="xyValue">The XY value.</param>
		/// <param name="isXCoordValue">if set to <c>true</c> if conversion is done on an x value; otherwise for a y value.</param>
		/// <param name="isFirstCoordSys">if set to <c>true</c> it indicates that conversion is for factors in the first coordiante system.</param>
		/// <returns></returns>
		protected virtual string FormatXYCoordAxesCaption(float xyValue, bool isXCoordValue, bool isFirstCoordSys)
		{
			// The default uses float.ToString, which follows the current culture; subclasses
			// override it to format by axis.
			return xyValue.ToString();
		}

		/// <summary>
		/// Creates the chart curves.
		/// </summary>
		protected void CreateChartCurves()
		{
			// The override must assign _chartCurves; each curve's CurveId is then set to its array
			// index, which CurveIsVisible and SelecteObjectOnChart rely on.
			CreateChartCurves_Virtual();

			for (int i = 0; i < _chartCurves.Length; i++)
			{
				_chartCurves[i].CurveId = i;
			}
		}

		/// <summary>
		/// Creates the chart curves.
		/// </summary>
		protected virtual void CreateChartCurves_Virtual()
		{
		}

		/// <summary>
		/// Virtual range limits used by the range checks and segment clipping; the defaults are the
		/// first and last gridline values.
		/// </summary>
		public virtual float CoordSystemMin_X_Coord
		{
			get
			{
				return _firstVertGridline_X_Coord;
			}
		}

		public virtual float CoordSystemMax_X_Coord
		{
			get
			{
				return _lastVertGridline_X_Coord;
			}
		}

		public virtual float CoordSystemMin_Y1_Coord
		{
			get
			{
				return _firstHorGridline_Y_Coord_CoordSys1;
			}
		}

		public virtual float CoordSystemMax_Y1_Coord
		{
			get
			{
				return _lastHorGridline_Y_Coord_CoordSys1;
			}
		}

		public virtual float CoordSystemMin_Y2_Coord
		{
			get
			{
				return _firstHorGridline_Y_Coord_CoordSys2;
			}
		}

		public virtual float CoordSystemMax_Y2_Coord
		{
			get
			{
				return _lastHorGridline_Y_Coord_CoordSys2;
			}
		}

		/// <summary>
		/// Holds one title or caption: its type, format, text, numeric value (for captions),
		/// measured size and drawing location. The three passes fill the size, then the location,
		/// then draw.
		/// </summary>
		protected class TextInfo
		{
			[Flags]
			public enum TextInfoType : uint
			{
				/// <summary>
				/// The high bits mark the category and are tested with a mask; the low bits tell
				/// members apart. ChartTitle equals the IsChartTitle bit alone, so a masked test
				/// with IsChartTitle is true for every title type.
				/// </summary>
				IsChartTitle = 0x80000000,
				IsChartCaption = 0x40000000,

				ChartTitle = IsChartTitle,
				X_Axes_Title = IsChartTitle | 0x1,
				Y_Axes1_Title = IsChartTitle | 0x2,
				Y_Axes2_Title = IsChartTitle | 0x3,
				
				X_Axes_Caption = IsChartCaption | 0x4,
				Y_Axes1_Caption = IsChartCaption | 0x5,
				Y_Axes2_Caption = IsChartCaption | 0x6
			}

			public TextInfo(System.Drawing.StringFormat textFormat, TextInfoType textType)
				: this(textFormat, textType, -1)
			{
			}
			
			/// <summary>
			/// -1 for titles; captions get their list index, which is used to read the previous
			/// caption's value.
			/// </summary>
			protected int _textInfoInd = -1;

			public TextInfo(System.Drawing.StringFormat textFormat, TextInfoType textType, int textInfoInd)
			{
				_textFormat = textFormat;
				// Vertical when the format carries DirectionVertical, as _verticalStringFormat
				// does.
				_isVertical = ((textFormat.FormatFlags & System.Drawing.StringFormatFlags.DirectionVertical) == System.Drawing.StringFormatFlags.DirectionVertical);
				_textType = textType;

				_textInfoInd = textInfoInd;
			}

			public TextInfoType TextType
			{
				get
				{
					return _textType;
				}
			}

			public int TextInfoInd
			{
				get
				{
					return _textInfoInd;
				}
			}

			public bool IsVertical
			{
				get
				{
					return _isVertical;
				}
			}

			public System.Drawing.StringFormat TextFormat
			{
				get
				{
					return _textFormat;
				}
			}

			public string Text
			{
				get
				{
					return _text;
				}
				set
				{
					_text = value;
				}
			}

			public float TextLocationX
			{
				get
				{
					return _textLocationX;
				}
				set
				{
					_textLocationX = value;
				}
			}

			public float TextLocationY
			{
				get
				{
					return _textLocationY;
				}
				set
				{
					_textLocationY = value;
				}
			}

			public float TextWidth
			{
				get
				{
					return _textWidth;
				}
				set
				{
					_textWidth = value;
				}
			}

			public float TextHeight
			{
				get
				{
					return _textHeight;
				}
				set
				{
					_textHeight = value;
				}
			}

			public float NumericValue
			{
				get
				{
					return _numericValue;
				}
				set
				{
					_numericValue = value;
				}
			}

			protected TextInfoType _textType;
			protected string _text;
			protected float _numericValue;
			protected bool _isVertical;
			protected System.Drawing.StringFormat _textFormat;

			protected float _textLocationX;
			protected float _textLocationY;
			protected float _textWidth;
			protected float _textHeight;
		}
	}
}
