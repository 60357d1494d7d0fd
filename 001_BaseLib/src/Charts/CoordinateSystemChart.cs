using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Base_Lib.Charts;
using Base_Lib.Drawing;
using SpirolaGraphics = Base_Lib.Drawing.NorvovikGraphics;
using Base_Lib.Styles;

namespace Base_Lib.Charts
{
    /// <summary>
    /// Abstract base for line charts that lay out a chart title, X/Y1/Y2 axis titles and captions,
    /// gridlines, a legend area and curves inside one chart rectangle. It converts between chart
    /// values and panel pixels and resolves mouse clicks to legends, curve points, curve segments
    /// or curve groups.
    /// </summary>
    public abstract class CoordinateSystemChart : ChartBase
    {
        /// <summary>
        /// The string formats and pens are static, so every chart of this type shares them. A
        /// colour or dash style set by one instance applies to all instances.
        /// </summary>
        static CoordinateSystemChart()
        {
            _horizontalStringFormat = new StringFormat();
            _verticalStringFormat = new StringFormat(StringFormatFlags.DirectionVertical);
            _coordSystemMajorGridlinesPen = new Pen(Color.White, 1);
            _coordSystemMinorGridlinesPen = new Pen(Color.White, 1);
            // The bounds pen is twice as wide as the gridline pens. Its colour is overwritten in
            // ConfigureCoordSystem together with the gridline pens.
            _coordSystemBoundsPen = new Pen(_coordSystemMajorGridlinesPen.Color, 2);
        }

        //2 options for curve points' enclosing rectangles sizes
        protected const float CurvePointEnclosingRectSideLen_BigChart = 8f;
        protected const float CurvePointEnclosingRectSideLen_SmallChart = 5f;

        //2 options for curves widths
        protected const float CurveWidth_BigChart = 2f;
        protected const float CurveWidth_SmallChart = 1f;

        //Required due to customized graphics conversions to PDF
        protected static Color _chartsBackground;

        /// <summary>
        /// When false, nothing is laid out or drawn for the second Y axis. Its title and caption
        /// rectangles get zero padding and zero width, and NumOf_Y2_CoordCaptions returns 0.
        /// </summary>
        protected bool _usesTwo_Y_Values;

        //Text strings
        //---------------------------
        //Possible vertical alignments for Y1/Y2 charts' axis titles
        protected bool _YAxis1TitleIsTopAligned;
        protected bool _YAxis2TitleIsTopAligned;
        protected bool _YAxis2TitleIsHidden;

        //Number of fractional digits in axes' captions
        protected int _XAxisNumberOfFractionalDigits;
        /// <summary>
        /// Passed to Math.Round, so it must be between 0 and 15.
        /// </summary>
        protected int _Y1AxisTitleNumberOfFractionalDigits;

        //Coordinates of the coordinate system's first and last vertical/horizontal gridlines
        //---------------------
        protected float _firstVerticalGridlineXCoordinate;
        protected float _lastVerticalGridlineXCoordinate;

        protected float _firstHorizontalGridlineYCoordinate_CoordinateSystem1;
        protected float _lastHorizontalGridlineYCoordiante_CoordinateSystem1;

        /// <summary>
        /// Y2 gridline values are used only when _usesTwo_Y_Values is true. Otherwise the Y2 sizes
        /// and pixel scales are never computed.
        /// </summary>
        protected float _firstHorGridline_Y_Coord_CoordSys2;
        protected float _lastHorGridline_Y_Coord_CoordSys2;

        //Explicit Y coordinate captions' min and max values
        //Implicit values (for which this variable is set to false) are
        //set equal to coordinate's min and max gridline values
        protected bool _useExplicitCaptionValuesY1Axis;
        /// <summary>
        /// When set, the caption list for that axis is rebuilt from min, max and step and no longer
        /// follows the gridline count.
        /// </summary>
        protected bool _useExplicitCaptionValuesY2Axis;

        //Captions' min and max values along with captions' step
        //step = the value by which all captions differ
        protected float _Y1AxisCaptionsMinValue;
        protected float _Y1AxisCaptionsMaxValue;
        /// <summary>
        /// Must be non-zero when explicit Y1 captions are used, since the caption count is computed
        /// as (max - min) / step.
        /// </summary>
        protected float _Y1AxisCaptionsStep;

        protected float _Y2AxisCaptionsMinValue;
        protected float _Y2AxisCaptionsMaxValue;
        protected float _Y2AxisCaptionsStep;

        //Sizes of the vertical/horzontal gridlines of the primary and the minor grid
        //---------------
        //Vertical
        protected float _majorVertGridlineSize;

        //Horizontal Y1
        protected float _majorHorGridlineSize_CoordSys1;

        //Horizontal Y2
        protected float _majorHorGridlineSize_CoordSys2;

        //------------
        protected float _minorVertGridlineSize;
        protected float _minorHorGridlineSize_CoordSys1;
        protected float _minorHorGridlineSize_CoordSys2;

        //TextInfo objects
        //---------------------
        //Captions
        private List<TextInfo> _XAxisCaptions;
        /// <summary>
        /// These lists only grow while the chart is reconfigured. An explicit-caption axis is the
        /// exception: its list is cleared and rebuilt.
        /// </summary>
        private List<TextInfo> _YAxis1Captions;
        private List<TextInfo> _YAxis2Captions;

        //Captions' max widths
        protected float _XAxisCaptionsMaxWidth;
        protected float _YAxis1CaptionsMaxWidth;
        protected float _YAxis2CaptionsMaxWidth;

        //fonts
        protected CoordSystemChartFonts _coordSystemChartFonts;

        //Main variables that determine the number of necessary minor and major horizontal/vertical gridlines
        //---------------------------------
        //Number of minor gridlines per major gridline
        private int _numOfMinorGridlinesPerMajorGridline_HorGridlines;
        private int _numOfMinorGridlinesPerMajorGridline_VertGridlines;

        //Between two major and two minor vertical gridlines
        protected float _firstHorGridlineLoc_Y_Pix;
        /// <summary>
        /// In pixels. The first horizontal gridline lies near the bottom of the plot and the last
        /// near the top, so first &gt; last on screen.
        /// </summary>
        protected float _lastHorGridlineLoc_Y_Pix;

        //Between two major and two minor horizontal gridlines
        protected float _firstVertGridlineLoc_X_Pix;
        protected float _lastVertGridlineLoc_X_Pix;

        //helping quantities used to convert chart's X and Y values to actual panel's locations
        //---------
        //coordinates per pixel and vice versa
        private float _numOfPixelsPer_X_CoordUnit;
        private float _numOfPixelsPer_Y1_CoordUnit;
        private float _numOfPixelsPer_Y2_CoordUnit;
        private float _numOf_X_CoordUnits_PerPixel;
        private float _numOf_Y1_CoordUnits_PerPixel;
        private float _numOf_Y2_CoordUnits_PerPixel;

        //Curves
        protected Curve[] _chartCurves;
        /// <summary>
        /// Set in ConfigureCoordSystem from the small/big chart constants, then passed to every
        /// curve in ConfigureChartObjects.
        /// </summary>
        private float _curvePointEnclosingRectSideLen;
        private float _curvesWidth;

        //Curve Legends
        private float _chartLegendsBottomLocation_Y;

        protected static StringFormat _horizontalStringFormat;
        protected static StringFormat _verticalStringFormat;

        protected static Pen _coordSystemMajorGridlinesPen;
        protected static Pen _coordSystemMinorGridlinesPen;
        protected static Pen _coordSystemBoundsPen;

        public static StringFormat HorizontalStringFormat
        {
            get { return _horizontalStringFormat; }
        }

        public static StringFormat VerticalStringFormat
        {
            get { return _verticalStringFormat; }
        }

        //Subclasses of ChartBase may override these Gridlines setting to be 
        //different from the default values
        protected string _X_Axes_Units = "Years";
        /// <summary>
        /// These unit strings are appended right after the rounded values in the point and segment
        /// info text, without a separating space.
        /// </summary>
        protected string _Y1_Axes_Units = "mL";
        protected string _Y2_Axes_Units = "%";
        protected string _Y1_Axes_Slope_Units = "mL/Year";
        protected string _Y2_Axes_Slope_Units = "%/Year";

        //Sets the number of major Y gridlines, and minor X and Y gridlines
        protected int _numOfHorGridlines = 7;

        /// <summary>
        /// Number of vertical gridlines and X captions. Must be at least 2 for the same reason.
        /// </summary>
        protected int _numberOfVerticalGridlines = 11;

        protected int _numOfMinorGridlinesPerMajorGridline_HorGridlines_FullSize = 1;
        /// <summary>
        /// In multiple-charts mode, every second gridline is drawn as major; otherwise every
        /// gridline is major.
        /// </summary>
        protected int _numOfMinorGridlinesPerMajorGridline_HorGridlines_HalfSize = 2;

        protected int _numOfMinorGridlinesPerMajorGridline_VertGridlines_FullSize = 1;
        protected int _numOfMinorGridlinesPerMajorGridline_VertGridlines_HalfSize = 2;

        //TextInfo objects
        protected TextInfo _chartTitle = new TextInfo(_horizontalStringFormat, TextInfo.TextInfoType.IsChartTitle);

        protected TextInfo _XAxisTitle = new TextInfo(_horizontalStringFormat,
            TextInfo.TextInfoType.X_Axes_Title);

        protected TextInfo _YAxis1Title = new TextInfo(_verticalStringFormat,
            TextInfo.TextInfoType.Y_Axes1_Title);

        protected TextInfo _YAxis2Title = new TextInfo(_verticalStringFormat,
            TextInfo.TextInfoType.Y_Axes2_Title);

        //Number of fractional digits in axes' captions
        protected int _Y2AxisTitleNumberOfFractionalDigits = 2;

        //Legend height (for example, height for curve legend or for chart's description object's area)
        protected int _legendHeightInFullSizeMode = 100;
        /// <summary>
        /// Legend area height in pixels. The full-size value is used when description objects are
        /// drawn, the small value otherwise.
        /// </summary>
        protected int _legendHeightInSmallSizeMode = 10;

        //Coordinate System Bounding Rectangles
        protected ChartObjectBoundingRect _coordSystemBounds = new ChartObjectBoundingRect(0, 0, 0, 0);

        protected ChartObjectBoundingRect _chartTitle_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
        protected ChartObjectBoundingRect _X_Axes_Title_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
        protected ChartObjectBoundingRect _Y_Axes1_Title_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
        protected ChartObjectBoundingRect _Y_Axes2_Title_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);

        protected ChartObjectBoundingRect _X_Axes_Captions_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
        protected ChartObjectBoundingRect _Y_Axes1_Captions_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);
        protected ChartObjectBoundingRect _Y_Axes2_Captions_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);

        protected ChartObjectBoundingRect _chartLegendArea_Bounds = new ChartObjectBoundingRect(0, 0, 0, 0);

        //Curve groups
        protected Dictionary<string, Curve.CurvesGroup> _chartCurveGroups = new Dictionary<string, Curve.CurvesGroup>(2);

        protected SizeF _curveLegendSize = new SizeF(15.0f, 30.0f);

        /// <summary>
        /// The fonts are created before InitChartProperties, and the caption lists are sized after
        /// it, so overrides of InitChartProperties can still change the gridline counts.
        /// </summary>
        public CoordinateSystemChart(ChartsManager chartsManager)
            : base(chartsManager)
        {
            //Gridlines' types
            _coordSystemMinorGridlinesPen.DashStyle = DashStyle.Dot;

            //Fonts
            _coordSystemChartFonts = CreateCoordSystemChartFonts();

            InitChartProperties();

            _XAxisCaptions = new List<TextInfo>(_numberOfVerticalGridlines);
            _YAxis1Captions = new List<TextInfo>(_numOfHorGridlines);
            _YAxis2Captions = new List<TextInfo>(_numOfHorGridlines);
        }

        public override Panel ChartsPanel
        {
            get { return _chartManager.ChartsPanel; }
        }

        /// <summary>
        /// Returns the existing group for groupName if there is one; in that case
        /// descriptionOfCurvesInGroup is ignored. Otherwise it creates and registers a new group.
        /// </summary>
        public Curve.CurvesGroup CreateCurvesGroup(string groupName, string descriptionOfCurvesInGroup)
        {
            Curve.CurvesGroup curvesGroup;

            //if a group with the specified group name does not exist in the chart
            //a new group with the specified group name is added to the chart
            _chartCurveGroups.TryGetValue(groupName, out curvesGroup);
            if (curvesGroup == null)
            {
                curvesGroup = new Curve.CurvesGroup(groupName, descriptionOfCurvesInGroup);
                _chartCurveGroups.Add(groupName, curvesGroup);
            }

            return curvesGroup;
        }

        // Virutal Function - can be redefined
        //------------------------------------
        protected virtual CoordSystemChartFonts CreateCoordSystemChartFonts()
        {
            return new CoordSystemChartFonts(this);
        }

        /// <summary>
        /// Small charts use 3-pixel padding and large charts 6. The coordinate system itself gets
        /// none, so its drawn area equals its bounds. The Y2 rectangles get 0 when there is no
        /// second Y axis, so they take no width.
        /// </summary>
        protected override void ConfigureChartObjectBoundingRectPaddings()
        {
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
        
        //Virtual Method - can be redefined
        //------------------------------------
        protected virtual void ConfigureCoordSystem(SpirolaGraphics graphics)
        {
            /**************
            * Set the height of each plot (for this the graph size must be known)
            * Determine the border rectangle of the chart's coordinate axes
            * NOTE: All these quantities will remain constant once the chart size and position are
            * configured, and will not change even if chart data entries are modified - 
            * The chart is completely configured before its objects are drawn for the first time
            **************/

            _chartsBackground = Styles.ControlStyles.GetChartsBackground(IsInPrintMode);
            // Minor gridlines and bounds share the major gridline colour. Print mode can pick a
            // different colour.
            _coordSystemMajorGridlinesPen.Color = Styles.ControlStyles.GetChartsCoordLineColor(IsInPrintMode);
            _coordSystemMinorGridlinesPen.Color = _coordSystemMajorGridlinesPen.Color;
            _coordSystemBoundsPen.Color = _coordSystemMajorGridlinesPen.Color; 

            // Must run before the captions are measured, because caption values are built from the
            // minor gridline sizes computed here.
            PreConfigureCoordSystemGridlines();

            // Font selection must come before ProcessCoordSystemTitlesAndCaptions measures text
            // with these fonts.
            _coordSystemChartFonts.OnPrepareChartForDrawing(
                IsSmallChart ? FontSizeCategory.SmallFonts : FontSizeCategory.MediumFonts);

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

            //Titles and Captions' local variables
            ProcessCoordSystemTitlesAndCaptions(this.ConfigureTextAndTextSize, graphics);
            _chartLegendArea_Bounds.SetBoundingRectangle_Width(ChartDrawnArea_Width);

            // With description objects, the legend strip is 100 px high by default; without them
            // it shrinks to 10 px.
            if (ChartDescriptionObjectsShouldBeDrawn)
                _chartLegendArea_Bounds.SetBoundingRectangle_Height(_legendHeightInFullSizeMode);
            else
                _chartLegendArea_Bounds.SetBoundingRectangle_Height(_legendHeightInSmallSizeMode);

            _chartLegendArea_Bounds.SetBoundingRectangle_X(ChartDrawnArea_X);
            // The legend strip sits at the very bottom of the chart's drawn area.
            _chartLegendArea_Bounds.SetBoundingRectangle_Y(
                _chartBoundingRect.DrawnAreaRectangle.Bottom - _chartLegendArea_Bounds.BoundingRectangle.Height);

            //Now that all text strings have specific sizes, use this information to divide the chart panel
            //into regions reserved for different chart objects
            float chartTitleBoundingRect_Height = _chartTitle.TextHeight + _chartTitle_Bounds.Padding_Vertical;

            float Y_Axes1_TitleTextBoundingRect_Width =
                _YAxis1Title.TextWidth + _Y_Axes1_Title_Bounds.Padding_Horizontal;
            float Y_Axes1_CaptionsTextBoundingRect_Width =
                _YAxis1CaptionsMaxWidth + _Y_Axes1_Captions_Bounds.Padding_Horizontal;

            float Y_Axes2_TitleTextBoundingRect_Width = 0f;
            float Y_Axes2_CaptionsTextBoundingRect_Width = 0f;
            if (_usesTwo_Y_Values)
            {
                Y_Axes2_TitleTextBoundingRect_Width =
                    _YAxis2Title.TextWidth + _Y_Axes2_Title_Bounds.Padding_Horizontal;
                Y_Axes2_CaptionsTextBoundingRect_Width =
                    _YAxis2CaptionsMaxWidth + _Y_Axes2_Captions_Bounds.Padding_Horizontal;
            }

            float X_Axes_TitleTextBoundingRect_Height =
                _XAxisTitle.TextHeight + _X_Axes_Title_Bounds.Padding_Vertical;

            // Requires at least one X caption. Only the first caption's height is used, on the
            // assumption that all X captions share one font.
            float X_Axes_CaptionsTextBoundingRect_Height =
                _XAxisCaptions[0].TextHeight +
                _X_Axes_Captions_Bounds.Padding_Vertical;

            // The plot starts to the right of the Y1 title strip and the Y1 caption strip.
            _coordSystemBounds.SetBoundingRectangle_X(ChartDrawnArea_X +
                Y_Axes1_TitleTextBoundingRect_Width + Y_Axes1_CaptionsTextBoundingRect_Width);

            _coordSystemBounds.SetBoundingRectangle_Y(ChartDrawnArea_Y + chartTitleBoundingRect_Height);

            // Plot width is what remains after both Y strips on each side, e.g. 600 - (26 + 40 + 0
            // + 0) = 534 with no Y2 axis.
            _coordSystemBounds.SetBoundingRectangle_Width(ChartDrawnArea_Width -
                (Y_Axes1_TitleTextBoundingRect_Width + Y_Axes1_CaptionsTextBoundingRect_Width +
                Y_Axes2_TitleTextBoundingRect_Width + Y_Axes2_CaptionsTextBoundingRect_Width));

            // Plot height is what remains after the chart title, the X captions, the X title and
            // the legend strip.
            _coordSystemBounds.SetBoundingRectangle_Height(ChartDrawnArea_Height -
                (chartTitleBoundingRect_Height + X_Axes_TitleTextBoundingRect_Height +
                X_Axes_CaptionsTextBoundingRect_Height + _chartLegendArea_Bounds.BoundingRectangle.Height));


            //Chart Title Bounding Rect location
            _chartTitle_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.X);
            _chartTitle_Bounds.SetBoundingRectangle_Y(ChartDrawnArea_Y);
            _chartTitle_Bounds.SetBoundingRectangle_Width(_coordSystemBounds.BoundingRectangle.Width);
            _chartTitle_Bounds.SetBoundingRectangle_Height(chartTitleBoundingRect_Height);


            //Y1 Axis' Title and Captions Bounding Rectangles
            _Y_Axes1_Title_Bounds.SetBoundingRectangle_X(ChartDrawnArea_X);
            _Y_Axes1_Title_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
            _Y_Axes1_Title_Bounds.SetBoundingRectangle_Width(Y_Axes1_TitleTextBoundingRect_Width);
            _Y_Axes1_Title_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);

            _Y_Axes1_Captions_Bounds.SetBoundingRectangle_X(_Y_Axes1_Title_Bounds.BoundingRectangle.Right);
            _Y_Axes1_Captions_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
            _Y_Axes1_Captions_Bounds.SetBoundingRectangle_Width(Y_Axes1_CaptionsTextBoundingRect_Width);
            _Y_Axes1_Captions_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);

            //Y2 Axis' Title and Captions Bounding Rectangles
            if (_usesTwo_Y_Values)
            {
                // The Y2 captions sit right of the plot, and the Y2 title sits right of the
                // captions, mirroring the Y1 side.
                _Y_Axes2_Captions_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.Right);
                _Y_Axes2_Captions_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
                _Y_Axes2_Captions_Bounds.SetBoundingRectangle_Width(Y_Axes2_CaptionsTextBoundingRect_Width);
                _Y_Axes2_Captions_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);

                _Y_Axes2_Title_Bounds.SetBoundingRectangle_X(_Y_Axes2_Captions_Bounds.BoundingRectangle.Right);
                _Y_Axes2_Title_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Y);
                _Y_Axes2_Title_Bounds.SetBoundingRectangle_Width(Y_Axes2_TitleTextBoundingRect_Width);
                _Y_Axes2_Title_Bounds.SetBoundingRectangle_Height(_coordSystemBounds.BoundingRectangle.Height);
            }

            //X Axis' Title and Captions Bounding Rectangles
            _X_Axes_Captions_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.X);
            // The X captions sit directly under the plot, and the X title sits under the captions.
            _X_Axes_Captions_Bounds.SetBoundingRectangle_Y(_coordSystemBounds.BoundingRectangle.Bottom);
            _X_Axes_Captions_Bounds.SetBoundingRectangle_Width(_coordSystemBounds.BoundingRectangle.Width);
            _X_Axes_Captions_Bounds.SetBoundingRectangle_Height(X_Axes_CaptionsTextBoundingRect_Height);

            _X_Axes_Title_Bounds.SetBoundingRectangle_X(_coordSystemBounds.BoundingRectangle.X);
            _X_Axes_Title_Bounds.SetBoundingRectangle_Y(_X_Axes_Captions_Bounds.BoundingRectangle.Bottom);
            _X_Axes_Title_Bounds.SetBoundingRectangle_Width(_coordSystemBounds.BoundingRectangle.Width);
            _X_Axes_Title_Bounds.SetBoundingRectangle_Height(X_Axes_TitleTextBoundingRect_Height);

            // Needs the final _coordSystemBounds, because the pixel positions of the first and
            // last gridlines are offsets from its drawn area.
            PostCalculateCoordSystemGridlines();

            // Second pass: place titles and captions. Caption positions are computed with the
            // pixel scales set just above.
            ProcessCoordSystemTitlesAndCaptions(this.ConfigureTextLocation, graphics);
        }

        /// <summary>
        /// Picks the minor/major ratio for the current mode and derives gridline spacing in chart
        /// units.
        /// </summary>
        protected void PreConfigureCoordSystemGridlines()
        {
            //Gridlines setup - must be known for the purposes of configuring the associated CoordinateSystemChart object
            if (_isInMultipleChartsMode)
            {
                _numOfMinorGridlinesPerMajorGridline_VertGridlines =
                    _numOfMinorGridlinesPerMajorGridline_VertGridlines_HalfSize;
                _numOfMinorGridlinesPerMajorGridline_HorGridlines =
                    _numOfMinorGridlinesPerMajorGridline_HorGridlines_HalfSize;
            }
            else
            {
                _numOfMinorGridlinesPerMajorGridline_VertGridlines =
                    _numOfMinorGridlinesPerMajorGridline_VertGridlines_FullSize;
                _numOfMinorGridlinesPerMajorGridline_HorGridlines =
                    _numOfMinorGridlinesPerMajorGridline_HorGridlines_FullSize;
            }

            // Spacing between adjacent gridlines in chart units, e.g. X from 20 to 70 with 11
            // gridlines gives 50 / 10 = 5.
            _minorVertGridlineSize =
                (_lastVerticalGridlineXCoordinate - _firstVerticalGridlineXCoordinate) /
                    (_numberOfVerticalGridlines - 1);

            // A ratio of 0 or 1 makes every gridline major, so the major size equals the minor
            // size.
            if (_numOfMinorGridlinesPerMajorGridline_VertGridlines > 1)
            {
                _majorVertGridlineSize =
                    _minorVertGridlineSize * _numOfMinorGridlinesPerMajorGridline_VertGridlines;
            }
            else
            {
                _majorVertGridlineSize = _minorVertGridlineSize;
            }

            // With the defaults 1000 to 7000 and 7 gridlines: 6000 / 6 = 1000 per gridline.
            _minorHorGridlineSize_CoordSys1 =
                (_lastHorizontalGridlineYCoordiante_CoordinateSystem1 - _firstHorizontalGridlineYCoordinate_CoordinateSystem1)/
                    (_numOfHorGridlines - 1);

            if (_numOfMinorGridlinesPerMajorGridline_HorGridlines > 1)
            {
                _majorHorGridlineSize_CoordSys1 =
                    _minorHorGridlineSize_CoordSys1 * _numOfMinorGridlinesPerMajorGridline_HorGridlines;
            }
            else
            {
                _majorHorGridlineSize_CoordSys1 = _minorHorGridlineSize_CoordSys1;
            }

            if (_usesTwo_Y_Values)
            {
                _minorHorGridlineSize_CoordSys2 =
                    (_lastHorGridline_Y_Coord_CoordSys2 - _firstHorGridline_Y_Coord_CoordSys2) /
                        (_numOfHorGridlines - 1);

                if (_numOfMinorGridlinesPerMajorGridline_HorGridlines > 1)
                {
                    _majorHorGridlineSize_CoordSys2 =
                        _minorHorGridlineSize_CoordSys2 * _numOfMinorGridlinesPerMajorGridline_HorGridlines;
                }
                else
                {
                    _majorHorGridlineSize_CoordSys2 = _minorHorGridlineSize_CoordSys2;
                }
            }
        }

        //Virtual Method - can be redefined
        //---------------------------
        protected virtual void PostCalculateCoordSystemGridlines()
        {
            //Only compute the left and rightmost vertical and upper and lowermost horizontal gridline locations as the panel locations
            //of other horizontal/vertical gridlines are calculated in a loop inside the DrawCoordinateSystem method
            float horGridlinesLocationOffset;
            float vertGridlineLocationOffset;

            if (_isInMultipleChartsMode)
            {
                // Insets in pixels between the plot frame and the outermost gridlines. They are
                // halved in multiple-charts mode.
                horGridlinesLocationOffset = 5;
                vertGridlineLocationOffset = 10;
            }
            else
            {
                horGridlinesLocationOffset = 10;
                vertGridlineLocationOffset = 20;
            }

            float firstVertGridlineLoc_X_Offset = horGridlinesLocationOffset;
            float lastVertGridlineLoc_X_Offset = horGridlinesLocationOffset;
            // The bottom inset uses the larger value (20 or 10); the left, right and top insets
            // use the smaller one.
            float firstHorGridlineLoc_Y_Offset = vertGridlineLocationOffset;
            float lastHorGridlineLoc_Y_Offset = horGridlinesLocationOffset;

            _firstVertGridlineLoc_X_Pix = _coordSystemBounds.DrawnAreaRectangle.X + firstVertGridlineLoc_X_Offset;
            _lastVertGridlineLoc_X_Pix = _coordSystemBounds.DrawnAreaRectangle.Right - lastVertGridlineLoc_X_Offset;
            _firstHorGridlineLoc_Y_Pix = _coordSystemBounds.DrawnAreaRectangle.Bottom - firstHorGridlineLoc_Y_Offset;
            _lastHorGridlineLoc_Y_Pix = _coordSystemBounds.DrawnAreaRectangle.Top + lastHorGridlineLoc_Y_Offset;

            //Required to perform conversions from chart's coordinates to locations on panel
            _numOfPixelsPer_X_CoordUnit =
                (_lastVertGridlineLoc_X_Pix - _firstVertGridlineLoc_X_Pix) /
                (_lastVerticalGridlineXCoordinate - _firstVerticalGridlineXCoordinate);
            _numOf_X_CoordUnits_PerPixel = 1.0f / _numOfPixelsPer_X_CoordUnit;

            // First minus last pixel gives a positive height because screen Y grows downward while
            // Y values grow upward.
            _numOfPixelsPer_Y1_CoordUnit =
                (_firstHorGridlineLoc_Y_Pix - _lastHorGridlineLoc_Y_Pix) /
                (_lastHorizontalGridlineYCoordiante_CoordinateSystem1 -
                    _firstHorizontalGridlineYCoordinate_CoordinateSystem1);
            _numOf_Y1_CoordUnits_PerPixel = 1.0f / _numOfPixelsPer_Y1_CoordUnit;

            //Required to perform conversions from chart's coordinates to locations on panel
            if (_usesTwo_Y_Values)
            {
                // The Y2 scale can differ from Y1 over the same pixel span, e.g. 400 px over 80 %
                // gives 5 px per %.
                _numOfPixelsPer_Y2_CoordUnit =
                    (_firstHorGridlineLoc_Y_Pix - _lastHorGridlineLoc_Y_Pix) /
                        (_lastHorGridline_Y_Coord_CoordSys2 - _firstHorGridline_Y_Coord_CoordSys2);
                _numOf_Y2_CoordUnits_PerPixel = 1.0f / _numOfPixelsPer_Y2_CoordUnit;
            }
        }

        //Will Store Object Configurations that are Only Required for Drawing 
        //The Panel Associated with Owner (can store, for example,
        //information about current location of slider control with a certain maximum
        //height, but cannot store locations of axes titles - the locations of all
        //those axes titles are configured once the chart is configured for the first
        //time and sometimes later if the chart's panel is resized). These locations are
        //not recalculated when the chart's data are updated, as chart axes will maintain
        //the same orientation.

        //In a derived CoordinateSystem class, repeat what is done here, and perform
        //all the activities these base class's methods do. 
        public override void ConfigureChartObjects(SpirolaGraphics graphics, int chartX, int chartY,
                                                 int chartWidth, int chartHeight,
                                                 bool isInMultipleChartsMode, bool isInPrintMode)
        {
            //Variables Set Once the Object is Created
            //------------------------------
            //Recall that chart's data has already been checked to be valid
            //in the Add method
            base.ConfigureChartObjects(graphics, chartX, chartY, chartWidth, chartHeight,
                isInMultipleChartsMode, isInPrintMode);

            //If chart's dimensions were changed, recompute
            //all the sizes used to calculate the positions of chart's objects
            //in the chart's size.
            if (ChartDimensionsChanged)
            {
                // Runs before the caption lists are grown, so an override may change the gridline
                // counts first.
                PerformAdditionalCoordSystemAdjustments();

                int loopInd;
                // Only adds missing captions. Existing caption objects are kept, and their text is
                // recomputed during sizing.
                for (loopInd = _XAxisCaptions.Count; loopInd < _numberOfVerticalGridlines; loopInd++)
                {
                    _XAxisCaptions.Add(new TextInfo(_horizontalStringFormat,
                        TextInfo.TextInfoType.X_Axes_Caption, loopInd));
                }

                if (_useExplicitCaptionValuesY1Axis || _useExplicitCaptionValuesY2Axis)
                {
                    int numOfCoordSysMaxNumOfVerticalCaptions;
                    int captionInd;

                    if (_useExplicitCaptionValuesY1Axis)
                    {
                        _YAxis1Captions.Clear();
                        // Caption count is (max - min) / step rounded, plus one, e.g. 0 to 6000 in
                        // steps of 1000 gives 7.
                        numOfCoordSysMaxNumOfVerticalCaptions = 
                            (int)Math.Round(
                                (_Y1AxisCaptionsMaxValue - _Y1AxisCaptionsMinValue) / _Y1AxisCaptionsStep) + 1;
                    }
                    else
                    {
                        numOfCoordSysMaxNumOfVerticalCaptions = _numOfHorGridlines;
                    }

                    // When only the Y2 axis is explicit, Y1 keeps its existing captions and only
                    // grows up to the gridline count.
                    for (captionInd = _YAxis1Captions.Count; captionInd < numOfCoordSysMaxNumOfVerticalCaptions;
                            captionInd++)
                    {
                        _YAxis1Captions.Add(new TextInfo(_horizontalStringFormat,
                            TextInfo.TextInfoType.Y_Axes1_Caption, captionInd));
                    }

                    if (_useExplicitCaptionValuesY2Axis)
                    {
                        _YAxis2Captions.Clear();
                        numOfCoordSysMaxNumOfVerticalCaptions = 
                            (int)Math.Round(
                                (_Y2AxisCaptionsMaxValue - _Y2AxisCaptionsMinValue) / _Y2AxisCaptionsStep) + 1;
                    }
                    else
                    {
                        numOfCoordSysMaxNumOfVerticalCaptions = _numOfHorGridlines;
                    }

                    for (captionInd = _YAxis2Captions.Count; captionInd < numOfCoordSysMaxNumOfVerticalCaptions;
                            captionInd++)
                    {
                        _YAxis2Captions.Add(new TextInfo(_horizontalStringFormat, 
                            TextInfo.TextInfoType.Y_Axes2_Caption, captionInd));
                    }
                }
                else
                {
                    // Without explicit captions, Y1 and Y2 are grown together, so both lists keep
                    // the same length.
                    for (loopInd = _YAxis1Captions.Count; loopInd < _numOfHorGridlines; loopInd++)
                    {
                        _YAxis1Captions.Add(new TextInfo(_horizontalStringFormat,
                            TextInfo.TextInfoType.Y_Axes1_Caption, loopInd));
                        _YAxis2Captions.Add(new TextInfo(_horizontalStringFormat,
                            TextInfo.TextInfoType.Y_Axes2_Caption, loopInd));
                    }
                }

                //only configure the coordinate system once the chart panel's
                //bounds have been set; there is no need to configure the coordinate
                //system every time the chart's data is modified, as the coordinate system
                //will remain the same right after the data is updated
                ConfigureCoordSystem(graphics);
            }

            //if chart's data has changed, reset chart's curves 
            //and make all the necessary adjustments to the way the chart curves are drawn 
            if (_chartCurves == null)
                CreateChartCurves();
            
            if (_chartCurves != null)
            {
                Curve currCurve;
                for (int loopInd = 0; loopInd < _chartCurves.Length; loopInd++)
                {
                    currCurve = _chartCurves[loopInd];

                    // Points are rebuilt only on a data change, but every curve is reconfigured
                    // each time so it picks up the current point size and line width.
                    if (ChartDataChanged)
                    {
                        currCurve.ResetCurve();
                        ConfigureChartCurvesPoints(loopInd);
                    }

                    currCurve.ConfigureCurve(_curvePointEnclosingRectSideLen, _curvesWidth);
                }
            }

            // Legend rows start at the top of the legend strip's drawn area. ConfigureCurveLegends
            // moves this down row by row.
            float curveLegend_UpperMost_Y;
            curveLegend_UpperMost_Y = _chartLegendArea_Bounds.DrawnAreaRectangle.Y;
            ConfigureCurveLegends(graphics, _chartLegendArea_Bounds.DrawnAreaRectangle.X,
                _chartLegendArea_Bounds.DrawnAreaRectangle.Right, ref curveLegend_UpperMost_Y);
        }

        //Draw the main graph object inside of the region previously reserved for it
        //Panel region (innerCoordSysRectangle) reserved for the Coordinate System object
        //is completely drawn observing the following order:
        //X axis label, y axis label, graph title, actual axes coordinates of individual curves
        protected sealed override void DrawChart_Virtual(SpirolaGraphics graphics)
        {
            if (!_isInPrintMode)
            {
                // The blue outline of the chart rectangle appears only on screen, not in print.
                graphics.DrawRectangle(Pens.Blue, ChartX, ChartY, ChartWidth, ChartHeight);
            }

            DrawCoordinateSystem(graphics);
            DrawChartDetailsAfterCoordSystemIsDrawn(graphics);

            if (_chartCurves != null)
            {
                //Find chart object currently selected on chart,
                //and draw that object after all curves are drawn
                Curve selectedCurve = _chartManager.GetSelectedCurve();
                if (selectedCurve == null)
                {
                    Curve.CurvePoint selectedCurvePoint = _chartManager.GetSelectedCurvePoint();
                    if (selectedCurvePoint != null)
                    {
                        selectedCurve = selectedCurvePoint.PointsCurve;
                    }
                }

                for (int loopInd = 0; loopInd < _chartCurves.Length; loopInd++)
                {
                    Curve currCurve = _chartCurves[loopInd];
                    if (CurveIsVisible(loopInd) && (currCurve != selectedCurve))
                    {
                        currCurve.DrawCurve(graphics);
                    }
                }

                // The selection can belong to another chart under the same manager; in that case
                // it is not drawn here.
                if (selectedCurve != null && (selectedCurve.CurveCoordSystemChart == this))
                {
                    selectedCurve.DrawCurve(graphics);
                }
            }

            DrawChartDescriptionObjects(graphics);

            DrawChartDetailsAfterCurvesAreDrawn(graphics);
        }

        /// <summary>
        /// Legends and description objects are shown when printing or in single-chart mode. In
        /// multiple-charts mode they are hidden to save space.
        /// </summary>
        protected virtual bool ChartDescriptionObjectsShouldBeDrawn
        {
            get { return _isInPrintMode || !_isInMultipleChartsMode; }
        }

        /// <summary>
        /// Draws the curve legends and then description objects below them. When legends are
        /// hidden, only the link hook is called.
        /// </summary>
        protected void DrawChartDescriptionObjects(SpirolaGraphics graphics)
        {
            float curveLegend_UpperMost_Y;
            float objsAfterCurveLegendsDrawn_Y;

            //Draw the curve legends first
            curveLegend_UpperMost_Y = _chartLegendArea_Bounds.DrawnAreaRectangle.Y;
            if (ChartDescriptionObjectsShouldBeDrawn)
            {
                objsAfterCurveLegendsDrawn_Y = curveLegend_UpperMost_Y;

                //LocationOnPanel_Y will be changed to the bottom-most y coordinate of
                //the curve legends
                DrawCurveLegends(graphics);
                // Continues below the last legend row recorded by ConfigureCurveLegends.
                curveLegend_UpperMost_Y = _chartLegendsBottomLocation_Y;

                //Draw any additional chart objects in between and below the upper-most curve legend and the 
                //bottom-most curve legend
                if (objsAfterCurveLegendsDrawn_Y < curveLegend_UpperMost_Y)
                {
                    curveLegend_UpperMost_Y = curveLegend_UpperMost_Y + 10;
                    objsAfterCurveLegendsDrawn_Y = curveLegend_UpperMost_Y;
                }

                DrawChartDescrObjectsAfterCurveLegendsDrawn(graphics, _chartLegendArea_Bounds.DrawnAreaRectangle.X,
                    _chartLegendArea_Bounds.DrawnAreaRectangle.Right, ref curveLegend_UpperMost_Y);
            }
            else
            {
                //Link the objects drawn on the chart panel (instead of drawing the actual curve legend objects that
                //require a large amount of space) to the curve legends just configured, but are not drawn.
                DrawLinkToCurveLegends(graphics, _chartLegendArea_Bounds.DrawnAreaRectangle.X,
                    _chartLegendArea_Bounds.DrawnAreaRectangle.Right, ref curveLegend_UpperMost_Y);
            }
        }

        /// <summary>
        /// Non-virtual no-op, so only calls made from this class reach it.
        /// </summary>
        protected void DrawLinkToCurveLegends(SpirolaGraphics graphics,
                float leftMostX_OnPanel, float rightMostX_OnPanel, ref float locationOnPanel_Y)
        {
            //Do nothing by default
        }
        
        //Performs locations configurations for curve legends
        //-----------------------
        protected void ConfigureCurveLegends(SpirolaGraphics graphics,
                                             float leftMostX_OnPanel, float rightMostX_OnPanel,
                                             ref float locationOnPanel_Y)
        {
            //if this chart's curves do not have legends, locations for all those legends naturally cannot be configured
            if (_chartCurves == null)
            {
                return;
            }

            // When description objects are hidden, no legend positions are computed, and the
            // bottom stays at the starting Y.
            if (ChartDescriptionObjectsShouldBeDrawn)
            {
                Curve.CurveLegend currCurveLegend;
                Curve currCurve;

                // Horizontal gap in pixels between one legend's right edge and the next legend's
                // left edge.
                int leftMostCurveSectionTickMarkStart = 3;
                int currCurveLegendIndOnCurrentRow = 0;
                float curveLegendHeight = 0;

                float leftMost_XCoord = leftMostX_OnPanel;
                SizeF currCurveLegendTextSize;

                for (int loopInd = 0; loopInd < _chartCurves.Length; loopInd++)
                {
                    currCurve = _chartCurves[loopInd];
                    currCurveLegend = currCurve.Legend;

                    // Curves without a legend take no space in the rows.
                    if (currCurve.Legend == null)
                    {
                        continue;
                    }

                    // Measured with a 1000-pixel wrap width, so a very long legend text can wrap
                    // onto several lines.
                    currCurveLegendTextSize = graphics.MeasureString(currCurveLegend.LegendText,
                        _coordSystemChartFonts.LegendFont.FontOfFontInfo, 1000);
                    // The counter is never reset per row, so the row height used when wrapping
                    // comes from the first legend placed.
                    if (currCurveLegendIndOnCurrentRow == 0)
                    {
                        curveLegendHeight = currCurveLegendTextSize.Height;
                    }
                            
                    // A legend for a curve with lines shows a line section of fixed length. A
                    // legend for points only shows a section as wide as a big-chart point mark (8
                    // → 8 px).
                    if ((currCurve.CurveDrawOptions & Curve.CurveOptions.DrawCurveLines) == Curve.CurveOptions.DrawCurveLines)
                    {
                        currCurveLegend.CurveSectionLength = Curve.CurveLegend.CurveLineLength;
                    }
                    else
                    {
                        currCurveLegend.CurveSectionLength = (int)Math.Ceiling(CurvePointEnclosingRectSideLen_BigChart);
                    }
                            
                    // At most two placements are tried: the current row, then one move to a new
                    // row.
                    int currTryIteration = 0;
                    do
                    {
                        //Bounding Rectangle's Y and height values are the same
                        //for all curve legends on current row
                        currCurveLegend.UpperMost_Y = locationOnPanel_Y;
                        currCurveLegend.LowerMost_Y = currCurveLegend.UpperMost_Y +
                            Curve.CurveLegend.LegendsPadding.Top +
                            Curve.CurveLegend.LegendsPadding.Bottom + 
                            currCurveLegendTextSize.Height;

                        currCurveLegend.LeftMost_X = leftMost_XCoord;

                        //Width is the legend text's width longer than the legend text's left X
                        currCurveLegend.RightMost_X = currCurveLegend.Text_Left + currCurveLegendTextSize.Width + 
                            Curve.CurveLegend.LegendsPadding.Right;

                        //Check if the LegendText fits on the chart panel's current row - 
                        //if it does not, move on to the next row, set current chart legend on its left-most position
                        //on addition to that, reduce the number of curve legends on current chart row by the number of
                        //curve legends that cannot fit on that chart row
                        if (currCurveLegend.RightMost_X > rightMostX_OnPanel)
                        {
                            //Recall that next row's _Y coordinate must be greater than previous row's greater_X
                            locationOnPanel_Y = locationOnPanel_Y + curveLegendHeight;
                            leftMost_XCoord = leftMostX_OnPanel;
                        }
                        else
                        {
                            //LegendText fits on current chart row - no further adjustment in curve legend's locations required
                            break;
                        }
                        currTryIteration++;
                    } while (currTryIteration < 2);

                    //Configure the location for next chart legend
                    //---------------------------
                    leftMost_XCoord = currCurveLegend.RightMost_X + leftMostCurveSectionTickMarkStart;
                    currCurveLegendIndOnCurrentRow++;
                }

                //prepare for the next chart row      
                if (currCurveLegendIndOnCurrentRow > 0)
                {
                    locationOnPanel_Y = locationOnPanel_Y + curveLegendHeight;                    
                }
            }

            _chartLegendsBottomLocation_Y = locationOnPanel_Y;
        }
        
        /// <summary>
        /// Draws each legend's line section and/or point mark, then its text. It relies on
        /// positions set by ConfigureCurveLegends.
        /// </summary>
        protected void DrawCurveLegends(SpirolaGraphics graphics)
        {
            //Create a pen of given in curveDrawingOptions color and line width,
            //draw the line with a dash style of a dash, connecting points (X1, locationOnPanel_Y), (X2,locationOnPanel_Y)
            for (int loopInd = 0; loopInd < _chartCurves.Length; loopInd++)
            {
                Curve currCurve = _chartCurves[loopInd];
                Curve.CurveLegend currCurveLegend = currCurve.Legend;

                if (currCurveLegend == null)
                {
                    continue;
                }

                int currCurveLegend_CurveSection_Left = currCurveLegend.CurveSection_Left;
                // The point mark is centred on the line section, e.g. left 100 with length 20
                // gives X 110.
                float currCurveLegend_CurveSection_XCoord = currCurveLegend_CurveSection_Left + 
                    (currCurveLegend.CurveSectionLength >> 1);
                // Vertical middle of the area inside the padding, e.g. top 50 + 2 and bottom 70 -
                // 2 gives Y 60.
                float bothCurveLegendsAndCurveSection_AverageLocation_YCoord = 
                    0.5f * ( currCurveLegend.UpperMost_Y + Curve.CurveLegend.LegendsPadding.Top +
                    (currCurveLegend.LowerMost_Y - Curve.CurveLegend.LegendsPadding.Bottom) );

                //First draw a line
                if ((currCurve.CurveDrawOptions & Curve.CurveOptions.DrawCurveLines) ==
                        Curve.CurveOptions.DrawCurveLines)
                {
                    // The pen width is set from the curve before drawing, so the legend line
                    // matches the curve's width.
                    currCurve.CurvePen.Width = currCurve.CurveWidth;
                    graphics.DrawLine(
                        currCurve.CurvePen,
                        currCurveLegend_CurveSection_Left, bothCurveLegendsAndCurveSection_AverageLocation_YCoord,
                        (currCurveLegend_CurveSection_Left + currCurveLegend.CurveSectionLength),
                        bothCurveLegendsAndCurveSection_AverageLocation_YCoord);
                }

                //Now draw a mark
                if ((currCurve.CurveDrawOptions & Curve.CurveOptions.DrawCurvePoints) ==
                        Curve.CurveOptions.DrawCurvePoints)
                {
                    currCurve.DrawCurvePointOnLegend(graphics, currCurveLegend_CurveSection_XCoord,
                                                     bothCurveLegendsAndCurveSection_AverageLocation_YCoord);
                }

                //Draw curve legend text
                graphics.DrawString(
                    currCurveLegend.LegendText,
                    _coordSystemChartFonts.LegendFont.FontOfFontInfo,
                    _coordSystemChartFonts.LegendFont.BrushOfFontInfo,
                    currCurveLegend.Text_Left,
                    currCurveLegend.Text_Top);
            }
        }
        
        //Virtual Method - can be redefined
        //-----------------------
        protected virtual void DrawChartDescrObjectsAfterCurveLegendsDrawn(
            SpirolaGraphics graphics, float leftMostLocationOnPanel_X, float rightMostLocationOnPanel_X,
            ref float locationOnPanel_Y)
        {
        }

        //Convenience Methods
        protected void DrawBulletedTextLinesOnChartDescrObjectsArea(ChartDescriptionTextLines chartDescriptionTextLines,
            SpirolaGraphics graphics, 
            float leftMostLocationOnPanel_X, float rightMostLocationOnPanel_X, ref float locationOnPanel_Y)
        {
            int numOfTextLines = chartDescriptionTextLines.NumberOfTextLines;

            if (numOfTextLines == 0)
                return;

            int locationOnPanel_YOffsetBetweenTextLines = 2;
            
            //Draw a dot that is smaller than the text line's height
            int dotDiameter = 8;
            // The dot size comes from the height of the first line only, measured with the first
            // line's font.
            int textLineFontHeight = (int)graphics.MeasureString(
                    chartDescriptionTextLines.GetTextLineAt(0),
                    chartDescriptionTextLines.GetTextLineFontInfoAt(0).FontOfFontInfo, 10000).Height;
            // Keeps the dot smaller than the text, e.g. a 7-pixel line height gives a 6-pixel dot.
            if (dotDiameter >= textLineFontHeight)
            {
                dotDiameter = textLineFontHeight - 1;
            }
            int leftMost_XCoord_WithinDrawnArea = (int)(leftMostLocationOnPanel_X + 3);
            int y_Coord;
            // The text starts 3 px after the dot, which itself starts 3 px in from the left edge.
            int text_Left_X_Coord = leftMost_XCoord_WithinDrawnArea + dotDiameter + 3;

            // Text wraps at the right edge. The 10000 height leaves the vertical extent
            // effectively unbounded.
            SizeF textMaxSize = new SizeF(rightMostLocationOnPanel_X - text_Left_X_Coord, 10000f);
            RectangleF textDrawingRectangle = new RectangleF(text_Left_X_Coord, locationOnPanel_Y, textMaxSize.Width,
                textMaxSize.Height);

            string textLine;
            Styles.FontInfo txtLineFontInfo;
            SizeF textSize;
            
            for (int loopInd = 0; loopInd < numOfTextLines; loopInd++)
            {
                textLine = chartDescriptionTextLines.GetTextLineAt(loopInd);
                // The returned FontInfo is shared, and its brush colour is changed for this line,
                // so it must be used before the next GetTextLineFontInfoAt call.
                txtLineFontInfo = chartDescriptionTextLines.GetTextLineFontInfoAt(loopInd);
                textSize = graphics.MeasureString(textLine, txtLineFontInfo.FontOfFontInfo, textMaxSize);

                // Centres the dot on the first line of the text, e.g. line height 14 and dot 8
                // gives an offset of 3.
                y_Coord = (int)(locationOnPanel_Y + ((textLineFontHeight - dotDiameter) >> 1));
                graphics.FillEllipse(txtLineFontInfo.BrushOfFontInfo,
                    leftMost_XCoord_WithinDrawnArea, y_Coord, dotDiameter, dotDiameter);

                graphics.DrawString(textLine, txtLineFontInfo.FontOfFontInfo,
                    txtLineFontInfo.BrushOfFontInfo, textDrawingRectangle);

                //Prepare for drawing the next text line
                locationOnPanel_Y = locationOnPanel_Y + (textSize.Height + locationOnPanel_YOffsetBetweenTextLines);
                textDrawingRectangle.Y = locationOnPanel_Y;
            }
        }

        //Chart Coordinate System's Helping Methods
        //--------------------------------------------------
        protected float CurvePointEnclosingRectSideLen
        {
            get { return _curvePointEnclosingRectSideLen; }
        }

        protected float CurvesWidth
        {
            get { return _curvesWidth; }
        }

        public bool IsInMultipleChartsMode
        {
            get { return _isInMultipleChartsMode; }
        }
        
        //--------------------------------------------------
        protected void ProcessTextInfos(List<TextInfo> textInfos, int startInd, int endInd,
                                        TextInfoProcessor textInfoProcessor, SpirolaGraphics graphics,
                                        FontInfo fontInfo)
        {
            for (int loopInd = startInd; loopInd <= endInd; loopInd++)
            {
                textInfoProcessor(textInfos[loopInd], graphics, fontInfo);
            }
        }

        /// <summary>
        /// Applies one processor (size, place or draw) to every title and caption in a fixed order.
        /// The order matters for sizing, because each caption's value builds on the previous
        /// caption's value.
        /// </summary>
        protected void ProcessCoordSystemTitlesAndCaptions(TextInfoProcessor textInfoProcessor,
                                                           SpirolaGraphics graphics)
        {
            // Delegate equality compares target and method, so a freshly built delegate matches
            // the one passed in for the same method on this instance.
            if (textInfoProcessor == new TextInfoProcessor(this.ConfigureTextAndTextSize))
            {
                //Note: The local variables storing captions' maximum text sizes must be reset every time
                //text size is computed
                _XAxisCaptionsMaxWidth = -1.0f;
                _YAxis1CaptionsMaxWidth = -1.0f;
                _YAxis2CaptionsMaxWidth = -1.0f;
            }

            //titles
            textInfoProcessor(_chartTitle, graphics, _coordSystemChartFonts.TitleFont);
            textInfoProcessor(_XAxisTitle, graphics, _coordSystemChartFonts.X_Axes_TitleFont);
            textInfoProcessor(_YAxis1Title, graphics, _coordSystemChartFonts.Y_Axes1_TitleFont);

            // X captions are processed in index order, which ConfigureXYAxesCaptionText relies on.
            ProcessTextInfos(_XAxisCaptions, 0, NumOf_X_CoordCaptions - 1, textInfoProcessor, graphics,
                _coordSystemChartFonts.X_Axes_CaptionsFont);
            ProcessTextInfos(_YAxis1Captions, 0, NumOf_Y1_CoordCaptions - 1, textInfoProcessor, graphics,
                _coordSystemChartFonts.Y_Axes1_CaptionsFont);

            if (_usesTwo_Y_Values)
            {
                //captions
                if (textInfoProcessor != new TextInfoProcessor(DrawText) || !_YAxis2TitleIsHidden)
                {
                    textInfoProcessor(_YAxis2Title, graphics, _coordSystemChartFonts.Y_Axes2_TitleFont);
                    ProcessTextInfos(_YAxis2Captions, 0, NumOf_Y2_CoordCaptions - 1, textInfoProcessor, graphics,
                        _coordSystemChartFonts.Y_Axes2_CaptionsFont);
                }
            }
        }

        //Configuration of Explicit Captions
        //------------------------
        protected void SetExplicit_Y_Coord_Caption_Min_Max_Values(bool is_Y1_Coord,
            float y_Axes_Captions_Min_Value, float y_Axes_Captions_Max_Value, float y_Axes_Captions_Step)
        {
            if (is_Y1_Coord)
            {
                _useExplicitCaptionValuesY1Axis = true;
                _Y1AxisCaptionsMinValue = y_Axes_Captions_Min_Value;
                _Y1AxisCaptionsMaxValue = y_Axes_Captions_Max_Value;
                _Y1AxisCaptionsStep = y_Axes_Captions_Step;
            }
            else
            {
                _useExplicitCaptionValuesY2Axis = true;
                _Y2AxisCaptionsMinValue = y_Axes_Captions_Min_Value;
                _Y2AxisCaptionsMaxValue = y_Axes_Captions_Max_Value;
                _Y2AxisCaptionsStep = y_Axes_Captions_Step;
            }
        }

        //Helping methods for drawing the coordinate system
        //----------------------------------
        //Takes textInfo as input and configures all the captions
        //that need to be configured
        protected virtual void ConfigureXYAxesCaptionText(TextInfo textInfo)
        {
            List<TextInfo> textInfos = null;
            float startValue = 0f;
            float valueStep = 1f;
            int fractionalDigitsNum = 1;

            if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption)
            {
                textInfos = _XAxisCaptions;
                fractionalDigitsNum = _XAxisNumberOfFractionalDigits;
                startValue = _firstVerticalGridlineXCoordinate;
                // X captions step by the minor gridline size, so there is one caption per vertical
                // gridline, e.g. 20, 25, 30, ...
                valueStep = _minorVertGridlineSize;
            }
            else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Caption)
            {
                textInfos = _YAxis1Captions;
                fractionalDigitsNum = _Y1AxisTitleNumberOfFractionalDigits;
                if (_useExplicitCaptionValuesY1Axis)
                {
                    startValue = _Y1AxisCaptionsMinValue;
                    valueStep = _Y1AxisCaptionsStep;
                }
                else
                {
                    startValue = _firstHorizontalGridlineYCoordinate_CoordinateSystem1;
                    valueStep = _minorHorGridlineSize_CoordSys1;
                }
            }
            else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Caption)
            {
                textInfos = _YAxis2Captions;
                fractionalDigitsNum = _Y2AxisTitleNumberOfFractionalDigits;
                if (_useExplicitCaptionValuesY2Axis)
                {
                    startValue = _Y2AxisCaptionsMinValue;
                    valueStep = _Y2AxisCaptionsStep;
                }
                else
                {
                    startValue = _firstHorGridline_Y_Coord_CoordSys2;
                    valueStep = _minorHorGridlineSize_CoordSys2;
                }
            }
            else
            {
                return;
            }

            // Accumulated in float, so small rounding errors can build up along the axis. The text
            // is rounded, but NumericValue is not.
            textInfo.NumericValue =
                textInfo.TextInfoInd == 0 ?
                     startValue :
                     textInfos[textInfo.TextInfoInd - 1].NumericValue + valueStep;

            // Rounding to the axis's digit count happens before formatting, e.g. 2 digits turn
            // 1.005 into about 1.0 or 1.01, depending on the float value.
            textInfo.Text = FormatXYCoordAxesCaption((float)Math.Round(textInfo.NumericValue, fractionalDigitsNum),
                    textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption,
                    textInfo.TextType != TextInfo.TextInfoType.Y_Axes2_Caption);
        }

        //TextInfoProcessor Methods
        //---------------------------
        protected void ConfigureTextAndTextSize(TextInfo textInfo, SpirolaGraphics graphics, FontInfo fontInfo)
        {
            bool configuredAnyText = false;
            //Caption's text must be configured
            if ((textInfo.TextType & TextInfo.TextInfoType.IsChartCaption) ==
                     TextInfo.TextInfoType.IsChartCaption)
            {
                //Configure the text
                ConfigureXYAxesCaptionText(textInfo);
                configuredAnyText = true;
            }

            //Compute the text size
            SizeF textSize = graphics.MeasureString(textInfo.Text, fontInfo.FontOfFontInfo, 10000, textInfo.TextFormat);
            textInfo.TextWidth = textSize.Width;
            textInfo.TextHeight = textSize.Height;

            if (configuredAnyText)
            {
                //Determine the maximum size of the captions for the given axis
                if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption)
                {
                    if (textInfo.TextWidth > _XAxisCaptionsMaxWidth)
                    {
                        _XAxisCaptionsMaxWidth = textInfo.TextWidth;
                    }
                }
                else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Caption)
                {
                    if (textInfo.TextWidth > _YAxis1CaptionsMaxWidth)
                    {
                        _YAxis1CaptionsMaxWidth = textInfo.TextWidth;
                    }
                }
                else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Caption)
                {
                    if (textInfo.TextWidth > _YAxis2CaptionsMaxWidth)
                    {
                        _YAxis2CaptionsMaxWidth = textInfo.TextWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Second-pass processor: centres titles in their rectangles (or aligns them to the top)
        /// and centres captions on their gridline positions. It needs the bounds and pixel scales
        /// set up beforehand.
        /// </summary>
        protected void ConfigureTextLocation(TextInfo textInfo, SpirolaGraphics graphics, FontInfo fontInfo)
        {
            /*Configure the location for this text that's part of title/caption objects bounding rectangles*
            * - must the text be left-, right- or center-aligned inside the bounding rectangle
            * - For vertical text alignment - upper-, lower- or center-aligned
            *  once these locations are computed, they will not change as chart's data changes
            *  once the chart is configured, the data drawn at the corresponding locations may change
            *  when chart's data is modified ***/

            if ((textInfo.TextType & TextInfo.TextInfoType.IsChartTitle) ==
                    TextInfo.TextInfoType.IsChartTitle)
            {
                bool textObjectIsTopAligned = false;
                //If observing a title's text, text must be center-aligned inside the corresponding title
                //bounding rectangle
                //first configure the location of the center of the startX and startY of the title's text are
                //both configured by default to be text horizontal and vertical centers
                //Configure the text's horizontal start x coordinate, while the text's vertical start
                //coordinate defaults to text's vertical center
                ChartObjectBoundingRect relevantChartTitleBoundingRect = null;
                if (textInfo.TextType == TextInfo.TextInfoType.IsChartTitle)
                {
                    relevantChartTitleBoundingRect = _chartTitle_Bounds;
                }
                else if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Title)
                {
                    relevantChartTitleBoundingRect = _X_Axes_Title_Bounds;
                }
                else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Title)
                {
                    relevantChartTitleBoundingRect = _Y_Axes1_Title_Bounds;
                    textObjectIsTopAligned = _YAxis1TitleIsTopAligned;
                }
                else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Title)
                {
                    relevantChartTitleBoundingRect = _Y_Axes2_Title_Bounds;
                    textObjectIsTopAligned = _YAxis2TitleIsTopAligned;
                }
                else if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes2_Caption)
                {
                    //Y2 Axis' captions are no use unless chart uses two different Y coordinates
                    relevantChartTitleBoundingRect = _Y_Axes2_Captions_Bounds;
                }
                else
                {
                    return;
                }

                //If observing an x (y) title's text width(height), text must be center-aligned inside the
                //corresponding _X_Axes_Title_Bounds(_Y_Axes_Title_Bounds)
                textInfo.TextLocationX = relevantChartTitleBoundingRect.DrawnAreaRectangle.X +
                        ((int)(relevantChartTitleBoundingRect.DrawnAreaRectangle.Width - textInfo.TextWidth) >> 1);

                //Check for vertical alignment
                if (textObjectIsTopAligned)
                {
                    textInfo.TextLocationY = relevantChartTitleBoundingRect.DrawnAreaRectangle.Y;
                }
                else
                {
                    textInfo.TextLocationY = relevantChartTitleBoundingRect.DrawnAreaRectangle.Y +
                        ((int)(relevantChartTitleBoundingRect.DrawnAreaRectangle.Height - textInfo.TextHeight) >> 1);
                }
            }
            else if ((textInfo.TextType & TextInfo.TextInfoType.IsChartCaption) ==
                     TextInfo.TextInfoType.IsChartCaption)
            {
                //Following configurations apply to both X and Y captions
                //x/y coordinate location on panel of current text is calculated here for both X and Y captions,
                //then TextInfo is sent to DrawChart which will draw the text to the corresponding
                //chart panel's coordinates read from TextInfo

                //By default, text is configured at ((0,0))
                textInfo.TextLocationX = 0f;
                textInfo.TextLocationY = 0f;

                float locationOnPanel;
                if (textInfo.TextType == TextInfo.TextInfoType.X_Axes_Caption)
                {
                    ConvertFrom_X_CoordinateToLocation(textInfo.NumericValue, out locationOnPanel);
                    // The X caption is centred on its gridline's pixel X.
                    textInfo.TextLocationX = locationOnPanel - ((int)textInfo.TextWidth >> 1);
                    textInfo.TextLocationY = _X_Axes_Captions_Bounds.DrawnAreaRectangle.Y +
                        ((int)(_X_Axes_Captions_Bounds.DrawnAreaRectangle.Height - textInfo.TextHeight) >> 1);
                }
                else
                {
                    bool isFirstCoordSys;
                    if (textInfo.TextType == TextInfo.TextInfoType.Y_Axes1_Caption)
                    {
                        isFirstCoordSys = true;
                        // Y1 captions are right-aligned to the widest Y1 caption, so their right
                        // edges line up next to the plot.
                        textInfo.TextLocationX = _Y_Axes1_Captions_Bounds.DrawnAreaRectangle.X +
                            (_YAxis1CaptionsMaxWidth - textInfo.TextWidth);
                    }
                    else
                    {
                        isFirstCoordSys = false;
                        textInfo.TextLocationX = _Y_Axes2_Captions_Bounds.DrawnAreaRectangle.X +
                            (_YAxis2CaptionsMaxWidth - textInfo.TextWidth);
                    }

                    // The Y caption is centred vertically on its gridline's pixel Y. Values
                    // outside the range still get a position.
                    ConvertFrom_Y_CoordinateToLocation(isFirstCoordSys, textInfo.NumericValue, out locationOnPanel);
                    textInfo.TextLocationY = locationOnPanel - ((int)textInfo.TextHeight >> 1);
                }
            }
        }

        /// <summary>
        /// Third-pass processor: draws text at the location set by ConfigureTextLocation, using the
        /// text's own format.
        /// </summary>
        protected void DrawText(TextInfo textInfo, SpirolaGraphics graphics, FontInfo fontInfo)
        {
            //Draw the actual title text, as the location for this text is now known
            //Recall that if text is vertical, x-coordinate is for the text's vertical centerline
            graphics.DrawString(textInfo.Text,
                    fontInfo.FontOfFontInfo, fontInfo.BrushOfFontInfo,
                    textInfo.TextLocationX, textInfo.TextLocationY,
                    textInfo.TextFormat);
        }

        //Checks whether a location on the chart panel lies
        //inside of the chart coordinate system
        public virtual bool IsPointOnChartPanelWithinCoordSystemBounds(float locationOnPanel_X, 
            float locationOnPanel_Y)
        {
            //slightly exaggerate the horizontal and vertical min and max locations
            //of points on the panel
            if (locationOnPanel_X < (_firstVertGridlineLoc_X_Pix - 1))
            {
                return false;
            }
            if (locationOnPanel_X > (_lastVertGridlineLoc_X_Pix + 1))
            {
                return false;
            }
            // The Y tests are reversed because the first horizontal gridline is the bottom one on
            // screen.
            if (locationOnPanel_Y > (_firstHorGridlineLoc_Y_Pix + 1))
            {
                return false;
            }
            if (locationOnPanel_Y < (_lastHorGridlineLoc_Y_Pix - 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the legend strip first, then the plot. Inside the plot, visible curves are tried
        /// in array order and the first hit wins. A point is returned as-is on a single click and
        /// as its curve on a double click. A curve in a group returns the group, with the hit
        /// object stored in the group. A miss returns null.
        /// </summary>
        public override ChartObject SelectObjectOnChart(
            float X, float Y, MouseEventArgs e)
        {
            ChartObject chartObj = null;

            //If clicked inside of the coordinate system on the chart, 
            //but on the curve, and the curve IsPartOfCurvesGroup, return that group

            //Find any curve whose curve segment or curve point is at the location X/Y
            //If not found, return null
            if (X >= _chartLegendArea_Bounds.BoundingRectangle.X)
            {
                if (X <= _chartLegendArea_Bounds.BoundingRectangle.Right)
                {
                    if (Y >= _chartLegendArea_Bounds.BoundingRectangle.Y)
                    {
                        if (Y <= _chartLegendArea_Bounds.BoundingRectangle.Bottom)
                        {
                            // Legends are not selectable on small charts, so a click in the legend
                            // strip there always returns null.
                            if (IsSmallChart)
                            {
                                return null;
                            }

                            //curve legends bounding rect
                            foreach (Curve currCurve in _chartCurves)
                            {
                                if (currCurve.Legend == null)
                                    continue;

                                if (currCurve.Legend.PointIsWithinLegendArea(X, Y))
                                {
                                    return currCurve.Legend;
                                }
                            }

                            // A click in the legend strip that misses every legend returns null
                            // without checking the plot.
                            return chartObj;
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
                            //mouse clicked within coordinate system's bounds

                            //Check clicked inside of curves and/or curve points
                            ChartObject currCurveSegmentOrCurvePoint;
                            Curve currCurveOwnerOfClickedObj;
                            Curve.CurvesGroup currCurveGroupOfClickedObj;

                            foreach (Curve currCurve in _chartCurves)
                            {
                                if (!CurveIsVisible(currCurve.CurveId))
                                {
                                    continue;
                                }

                                currCurveSegmentOrCurvePoint = currCurve.FindObjectOnCurveAt(X, Y);

                                currCurveOwnerOfClickedObj = null;
                                currCurveGroupOfClickedObj = null;

                                if (currCurveSegmentOrCurvePoint != null)
                                {
                                    //in case mouse was double clicked at curve point, set the curve
                                    //as the object on chart clicked (selected)
                                    //otherwise return the curve point itself
                                    if (currCurveSegmentOrCurvePoint is Curve.CurvePoint)
                                    {
                                        // A double click on a point selects its whole curve.
                                        if (e.Clicks > 1)
                                        {
                                            currCurveOwnerOfClickedObj = currCurve;
                                            currCurveSegmentOrCurvePoint = currCurveOwnerOfClickedObj;
                                        }

                                    }
                                    else if (currCurveSegmentOrCurvePoint is Curve.CurveSegment)
                                    {
                                        currCurveOwnerOfClickedObj = currCurve;
                                    }

                                    if ((currCurveOwnerOfClickedObj != null) &&
                                        (currCurveOwnerOfClickedObj.CurveGroup != null))
                                    {
                                        currCurveGroupOfClickedObj = currCurveOwnerOfClickedObj.CurveGroup;

                                        // The group remembers which member object was actually hit
                                        // before the group itself is returned.
                                        currCurveGroupOfClickedObj.SelectedObjectInCurvesGroup =
                                            currCurveSegmentOrCurvePoint;

                                        //Recall that the object on curve CLICKED is the group
                                        //and not the actual object selected
                                        currCurveSegmentOrCurvePoint = currCurveGroupOfClickedObj;
                                    }

                                    return currCurveSegmentOrCurvePoint;
                                }
                            }
                        }
                    }
                }
            }

            return chartObj;
        }

        //Convenience methods
        //--------------------
        public void ConvertLocationOnPanelToChartCoordinates(bool isFirstCoordSystem,
                                                 float locationOnPanel_X, float locationOnPanel_Y,
                                                 out float coordinates_X, out float coordinates_Y)
        {
            coordinates_X = ConvertLocation_X_OnPanel_ToChartCoordinate(locationOnPanel_X);
            coordinates_Y = ConvertLocation_Y_OnPanel_ToChartCoordinate(isFirstCoordSystem,
                    locationOnPanel_Y);            
        }

        public float ConvertLocation_X_OnPanel_ToChartCoordinate(float location_X_OnPanel)
        {
            // E.g. 96 px right of the first gridline at 0.1 unit/px gives first value + 9.6.
            float placedInCoordSysHorDistance_X = location_X_OnPanel - _firstVertGridlineLoc_X_Pix;

            return _firstVerticalGridlineXCoordinate + placedInCoordSysHorDistance_X *
                        _numOf_X_CoordUnits_PerPixel;
        }

        public float ConvertLocation_Y_OnPanel_ToChartCoordinate(bool isFirstCoordSystem,
                                                                 float location_Y_OnPanel)
        {
            float firstGridlineYCoordinate;
            float numOf_Y1_Y2_CoordUnitsPerPixel;

            // Measured upward from the first (bottom) gridline, because screen Y grows downward.
            float placedInCoordSysVertDistance_Y =
                _firstHorGridlineLoc_Y_Pix - location_Y_OnPanel;

            if (isFirstCoordSystem)
            {
                firstGridlineYCoordinate = _firstHorizontalGridlineYCoordinate_CoordinateSystem1;
                numOf_Y1_Y2_CoordUnitsPerPixel = _numOf_Y1_CoordUnits_PerPixel;
            }
            else
            {
                firstGridlineYCoordinate = _firstHorGridline_Y_Coord_CoordSys2;
                numOf_Y1_Y2_CoordUnitsPerPixel = _numOf_Y2_CoordUnits_PerPixel;
            }

            return firstGridlineYCoordinate + placedInCoordSysVertDistance_Y * numOf_Y1_Y2_CoordUnitsPerPixel;
        }

        public bool ConvertChartCoordinatesToLocation(bool isFirstCoordSystem,
            ref PointF coordinates, ref PointF locationOnPanel)
        {
            bool conversionResult = true;

            float loc_X;
            float loc_Y;
            conversionResult = ConvertChartCoordinatesToLocation(isFirstCoordSystem,
                coordinates.X, coordinates.Y, out loc_X, out loc_Y);

            locationOnPanel.X = loc_X;
            locationOnPanel.Y = loc_Y;

            return conversionResult;
        }

        /// <summary>
        /// Always writes both outputs. Returns false if either value lies outside its axis range,
        /// but the positions are still computed for out-of-range values.
        /// </summary>
        public bool ConvertChartCoordinatesToLocation(bool isFirstCoordSystem,
                                                 float coordinates_X, float coordinates_Y,
                                                 out float locationOnChart_X, out float locationOnChart_Y)
        {
            bool conversionResult = true;

            if (!ConvertFrom_X_CoordinateToLocation(coordinates_X, out locationOnChart_X))
            {
                conversionResult = false;
            }

            if (!ConvertFrom_Y_CoordinateToLocation(isFirstCoordSystem,
                    coordinates_Y, out locationOnChart_Y))
            {
                conversionResult = false;
            }            

            return conversionResult;
        }
        
        //Methods that convert chart coordinates to locations on chart panel and vice versa
        //--------------------------------
        public bool ConvertFrom_X_CoordinateToLocation(float x_Coord,
                                                 out float locationOnPanel_X)
        {
            // E.g. first value 20 at 60 px with 9.6 px/unit: value 25 maps to 60 + 48 = 108 px.
            locationOnPanel_X = _firstVertGridlineLoc_X_Pix +
                ((x_Coord - _firstVerticalGridlineXCoordinate) * _numOfPixelsPer_X_CoordUnit);

            //check if x_Coord is outside of X values' min and max bounds
            return (x_Coord >= CoordSystemMin_X_Coord && x_Coord <= CoordSystemMax_X_Coord);
        }

        public bool ConvertFrom_Y_CoordinateToLocation(bool isFirstCoordSystem, float y_Coord,
                                                       out float locationOnPanel_Y)
        {
            float firstYValue;
            float num_Y1_Y2_per_PixelUnits;
            float yValueMax;
            float yValueMin;

            if (isFirstCoordSystem)
            {
                firstYValue = _firstHorizontalGridlineYCoordinate_CoordinateSystem1;
                num_Y1_Y2_per_PixelUnits = _numOfPixelsPer_Y1_CoordUnit;
                yValueMin = CoordSystemMin_Y1_Coord;
                yValueMax = CoordSystemMax_Y1_Coord;
            }
            else
            {
                firstYValue = _firstHorGridline_Y_Coord_CoordSys2;
                num_Y1_Y2_per_PixelUnits = _numOfPixelsPer_Y2_CoordUnit;
                yValueMin = CoordSystemMin_Y2_Coord;
                yValueMax = CoordSystemMax_Y2_Coord;
            }

            // Subtracted because larger values go up on screen, e.g. 2000 with first value 1000 at
            // 400 px and 0.05 px/mL gives 350 px.
            locationOnPanel_Y = _firstHorGridlineLoc_Y_Pix -
                        ((y_Coord - firstYValue) * num_Y1_Y2_per_PixelUnits);

            //check if y_Coord is outside of Y values' min and max bounds
            return (y_Coord >= yValueMin && y_Coord <= yValueMax);            
        }

        //Virtual Method - can be redefined
        //-------------------------
        protected virtual void PerformAdditionalCoordSystemAdjustments()
        {
            /***
            * 1) X coordinate step can be used instead of chart's _numOfVerticalGridlines
            * to specify the number of vertical captions on chart's X axis. In that case, the chart's
            * _numOfVerticalGridlines must be adjusted.
            * All captions must be computed using the X coordinate step - if current X caption index is i,
            * i-th caption's value = starting X coordinate value + (i-1) * X coordinate step
            * 
            * 2) Also, a related concept: maximum coordinate may be given, plus chart's _numOfVerticalGridlines.
            * In this case, compute an appropriate X caption step, adjust the chart's captions' values,
            * compute an appropriate and update _numOfVerticalGridlines member variable.
            * 
            * The same apply for both chart's Y coordinates.
            */
        }

        //Virtual Method - can be redefined
        //-------------------------
        protected virtual void DrawChartDetailsAfterCoordSystemIsDrawn(SpirolaGraphics graphics)
        {
        }

        //Virtual Method - can be redefined
        //-------------------------
        protected virtual void DrawChartDetailsAfterCurvesAreDrawn(SpirolaGraphics graphics)
        {
        }
        //-----------------------------
        private void DrawCoordinateSystem(SpirolaGraphics graphics)
        {
            /**************
             * Note: all chart objects reside within chartRectangle
             * The two coordinate systems can overlap as desired, and can even coincide, since
             * they have the same origin. 
             * **************/

            //Form the actual graph's coordinate box whose lower-left corner is the graph's origin
            //in our case, there is no need to have the top-right point of the graph box precise as
            //the graph doors not have a third axes, and as the drawn graph itself is precisely determined
            //by its captions and min and max coordinates

            //Draw the coordinate box
            graphics.DrawRectangle(_coordSystemBoundsPen,
                _coordSystemBounds.BoundingRectangle.X, _coordSystemBounds.BoundingRectangle.Y,
                _coordSystemBounds.BoundingRectangle.Width, _coordSystemBounds.BoundingRectangle.Height);
            
            //Draw the gridlines, captions, and axes titles
            PointF coordLineStart = new PointF();
            PointF coordLineEnd = new PointF();

            // Outer pass 1 draws vertical gridlines and pass 0 draws horizontal ones. Each pass
            // sets only the pair of end coordinates that stay fixed for it.
            for (int loopInd1 = 1; loopInd1 >= 0; loopInd1--)
            {
                float xStepAlongCoordAxis = 0;
                float yStepAlongCoordAxis = 0;

                int initialLoopSize;
                int numOfIterationsBetweenMajorAndMinorGridlines;

                if (loopInd1 == 1)
                {
                    initialLoopSize = _numberOfVerticalGridlines;
                    numOfIterationsBetweenMajorAndMinorGridlines = _numOfMinorGridlinesPerMajorGridline_VertGridlines;
                    coordLineStart.Y = _coordSystemBounds.DrawnAreaRectangle.Bottom;
                    coordLineEnd.Y = _coordSystemBounds.DrawnAreaRectangle.Top;
                }
                else
                {
                    initialLoopSize = _numOfHorGridlines;
                    numOfIterationsBetweenMajorAndMinorGridlines =
                        _numOfMinorGridlinesPerMajorGridline_HorGridlines;
                    coordLineStart.X = _coordSystemBounds.DrawnAreaRectangle.Left;
                    coordLineEnd.X = _coordSystemBounds.DrawnAreaRectangle.Right;
                }

                int loopInd2;
                int iterationInd = 0;
                for (loopInd2 = 0; loopInd2 < initialLoopSize; loopInd2++)
                {
                    //Determine the pen to draw the next coordinate line
                    Pen gridlineDrawingPen;
                    // With 2 minor steps per major step, gridlines 0, 2, 4, ... use the major pen;
                    // with 1, every gridline is major.
                    if (iterationInd == numOfIterationsBetweenMajorAndMinorGridlines || iterationInd == 0)
                    {
                        iterationInd = 0;
                        gridlineDrawingPen = _coordSystemMajorGridlinesPen;
                    }
                    else
                    {
                        gridlineDrawingPen = _coordSystemMinorGridlinesPen;
                    }

                    //Determine the chart's coordinates location for both coordinate axes
                    if (loopInd1 == 1)
                    {
                        if (loopInd2 == 0)
                        {
                            xStepAlongCoordAxis = _firstVerticalGridlineXCoordinate;
                        }
                        else
                        {
                            // Accumulated in chart units like the captions, so gridlines and
                            // captions stay at the same positions.
                            xStepAlongCoordAxis += _minorVertGridlineSize;
                        }

                        float xLocationOnPanel;
                        ConvertFrom_X_CoordinateToLocation(xStepAlongCoordAxis, out xLocationOnPanel);
                        coordLineStart.X = xLocationOnPanel;
                        coordLineEnd.X = xLocationOnPanel;
                    }
                    else
                    {
                        if (loopInd2 == 0)
                        {
                            yStepAlongCoordAxis = _firstHorizontalGridlineYCoordinate_CoordinateSystem1;
                        }
                        else
                        {
                            yStepAlongCoordAxis += _minorHorGridlineSize_CoordSys1;
                        }

                        float yLocationOnPanel;
                        // Horizontal gridlines always follow the Y1 scale. Y2 captions are placed
                        // on the same pixel rows through their own scale.
                        ConvertFrom_Y_CoordinateToLocation(true, yStepAlongCoordAxis, out yLocationOnPanel);
                        coordLineStart.Y = yLocationOnPanel;
                        coordLineEnd.Y = yLocationOnPanel;
                    }

                    //Draw the line
                    graphics.DrawLine(gridlineDrawingPen, coordLineStart.X, coordLineStart.Y,
                        coordLineEnd.X, coordLineEnd.Y);

                    iterationInd++;
                }
            }

            //Once the entire coordinate system has been drawn, draw all the captions
            //of graph's vertical and horizontal axes, including the second Y coordinate captions
            //(if chart has two Y coordinates)
            ProcessCoordSystemTitlesAndCaptions(this.DrawText, graphics);
        }

        //Clips a segment given by two points, its intercept and slope to the coordinate system's
        //rectangular bounds; returns false if the segment lies outside of those bounds
        public bool CorrectSegmentPointsToFitWithinCoordSysBounds(bool isFirstCoordSystem,
            double intercept, double slope,
            float point1_X_Coord, float point1_Y_Coord, float point2_X_Coord, float point2_Y_Coord,
            out float point1_X_Coord_Corrected, out float point1_Y_Coord_Corrected,
            out float point2_X_Coord_Corrected, out float point2_Y_Coord_Corrected)
        {
            //If either curve point is not within chart's coordinate system, stop observing the curve
            float CoordinateSystemMin_Y_Coord;
            float CoordinateSystemMax_Y_Coord;
            float CoordinateSystemMin_X_Coord = CoordSystemMin_X_Coord;
            float CoordinateSystemMax_X_Coord = CoordSystemMax_X_Coord;

            if (isFirstCoordSystem)
            {
                CoordinateSystemMin_Y_Coord = CoordSystemMin_Y1_Coord;
                CoordinateSystemMax_Y_Coord = CoordSystemMax_Y1_Coord;
            }
            else
            {
                CoordinateSystemMin_Y_Coord = CoordSystemMin_Y2_Coord;
                CoordinateSystemMax_Y_Coord = CoordSystemMax_Y2_Coord;
            }

            point1_X_Coord_Corrected = point1_X_Coord;
            point1_Y_Coord_Corrected = point1_Y_Coord;
            point2_X_Coord_Corrected = point2_X_Coord;
            point2_Y_Coord_Corrected = point2_Y_Coord;

            float greaterY;
            float lessY;

            if (point1_Y_Coord <= point2_Y_Coord)
            {
                greaterY = point1_Y_Coord;
                lessY = point2_Y_Coord;
            }
            else
            {
                greaterY = point2_Y_Coord;
                lessY = point1_Y_Coord;
            }

            if ((point1_X_Coord > CoordinateSystemMax_X_Coord) ||
                    (point2_X_Coord < CoordinateSystemMin_X_Coord) ||
                    (greaterY > CoordinateSystemMax_Y_Coord) ||
                    (lessY < CoordinateSystemMin_Y_Coord))
            {
                return false;
            }

            //line is vertical, need to adjust only its Ys
            if (Curve.CurveSegment.SegmentSlopeIsInfinitellyLarge(slope))
            {
                //if line is vertical, set Ys to Y limits
                if (point1_Y_Coord < CoordinateSystemMin_Y_Coord)
                {
                    point1_Y_Coord_Corrected = CoordinateSystemMin_Y_Coord;
                }
                else if (point1_Y_Coord > CoordinateSystemMax_Y_Coord)
                {
                    point1_Y_Coord_Corrected = CoordinateSystemMax_Y_Coord;
                }
                
                if (point2_Y_Coord < CoordinateSystemMin_Y_Coord)
                {
                    point2_Y_Coord_Corrected = CoordinateSystemMin_Y_Coord;
                }
                else if (point2_Y_Coord > CoordinateSystemMax_Y_Coord)
                {
                    point2_Y_Coord_Corrected = CoordinateSystemMax_Y_Coord;
                }
            }
            else
            {
                //We are adjusting each individual point:
                //(x, y) | x > max or y < min or y > max
                for (int loopInd = 0; loopInd < 2; loopInd++)
                {
                    float currPointX_Coord_Old;
                    float currPointY_Coord_Old;

                    if (loopInd == 0)
                    {
                        currPointX_Coord_Old = point1_X_Coord;
                        currPointY_Coord_Old = point1_Y_Coord;
                    }
                    else
                    {
                        currPointX_Coord_Old = point2_X_Coord;
                        currPointY_Coord_Old = point2_Y_Coord;
                    }

                    //y-y1 = m(x-x1); x needs further adjustment only if y<min or y>max,
                    //otherwise both x and y are properly configured 
                    float currPointX_Coord_New = currPointX_Coord_Old;

                    // A point outside the X range is moved to the nearest X limit, and its Y is
                    // recomputed from the line. A point inside both ranges is left as it is.
                    if (currPointX_Coord_Old < CoordinateSystemMin_X_Coord )
                    {
                        currPointX_Coord_New = CoordinateSystemMin_X_Coord;
                    }
                    else if (currPointX_Coord_Old > CoordinateSystemMax_X_Coord)
                    {
                        currPointX_Coord_New = CoordinateSystemMax_X_Coord;
                    }
                    else if ( (currPointY_Coord_Old >= CoordinateSystemMin_Y_Coord) &&
                             (currPointY_Coord_Old <= CoordinateSystemMax_Y_Coord))
                    {
                        continue;
                    }

                    float currCoordsY_Coord_New;
                    // E.g. intercept 0 and slope 100 with X clamped to 70 give Y 7000.
                    currCoordsY_Coord_New = (float)(intercept + (slope * currPointX_Coord_New));
                    // If the recomputed Y is still outside, Y is clamped and X is solved back from
                    // the line, e.g. Y capped at 7000 with slope 200 gives X 35. A non-vertical
                    // slope of 0 never gets here, because its Y already matched the range check.
                    if ((currCoordsY_Coord_New < CoordinateSystemMin_Y_Coord) ||
                        (currCoordsY_Coord_New > CoordinateSystemMax_Y_Coord))
                    {
                        //set y = (min or max)
                        currCoordsY_Coord_New = (currCoordsY_Coord_New < CoordinateSystemMin_Y_Coord) ?
                            CoordinateSystemMin_Y_Coord :
                            CoordinateSystemMax_Y_Coord;

                        currPointX_Coord_New = (float)((currCoordsY_Coord_New - intercept) / slope);
                    }

                    if (loopInd == 0)
                    {
                        point1_X_Coord_Corrected = currPointX_Coord_New;
                        point1_Y_Coord_Corrected = currCoordsY_Coord_New;
                    }
                    else
                    {
                        point2_X_Coord_Corrected = currPointX_Coord_New;
                        point2_Y_Coord_Corrected = currCoordsY_Coord_New;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// One X caption per vertical gridline.
        /// </summary>
        public int NumOf_X_CoordCaptions
        {
            get { return _numberOfVerticalGridlines; }
        }

        public int NumOf_Y1_CoordCaptions
        {
            get
            {
                if (!_useExplicitCaptionValuesY1Axis)
                {
                    return (_numOfHorGridlines);
                }
                else
                {
                    // With explicit captions, the count is the size of the caption list built from
                    // min, max and step.
                    return (_YAxis1Captions.Count);
                }
            }
        }

        public int NumOf_Y2_CoordCaptions
        {
            get
            {
                if (_usesTwo_Y_Values)
                {
                    if (!_useExplicitCaptionValuesY2Axis)
                    {
                        return (_numOfHorGridlines);
                    }
                    else
                    {
                        return (_YAxis2Captions.Count);
                    }
                }

                // A chart with a single Y axis has no Y2 captions.
                return (0);
            }
        }

        //Formatting methods
        //---------------------
        protected string FormatXCoordAxesCaption(float xValue)
        {
            return FormatXYCoordAxesCaption(xValue, true, true);
        }

        //Virtual methods that can be redefined
        //---------------------------------------
        public virtual string GenerateCurvePointInfo(Curve.CurvePoint curvePoint)
        {
            StringBuilder curvePointInfo = new StringBuilder(200);

            Curve pointsCurve = curvePoint.PointsCurve;
            int virtualCoordNumOfFractionalDigits;
            string virtualCoordNumOfUnits;
            if (pointsCurve.IsCurveInFirstCoordSystem)
            {
                virtualCoordNumOfFractionalDigits = _Y1AxisTitleNumberOfFractionalDigits;
                virtualCoordNumOfUnits = _Y1_Axes_Units;
            }
            else
            {
                virtualCoordNumOfFractionalDigits = _Y2AxisTitleNumberOfFractionalDigits;
                virtualCoordNumOfUnits = _Y2_Axes_Units;
            }

            curvePointInfo.Append("Point: (");
            curvePointInfo.Append(Math.Round(curvePoint.Coord_X, _XAxisNumberOfFractionalDigits));
            if (_X_Axes_Units != null)
            {
                curvePointInfo.Append(_X_Axes_Units);
            }
            
            curvePointInfo.Append(", ");
            curvePointInfo.Append(Math.Round(curvePoint.Coord_Y, virtualCoordNumOfFractionalDigits));
            if (virtualCoordNumOfUnits != null)
            {
                curvePointInfo.Append(virtualCoordNumOfUnits);
            }
            
            curvePointInfo.Append(")");

            return curvePointInfo.ToString();
        }

        /// <summary>
        /// Builds the info text for the clicked pixel, converted back to chart values on the
        /// curve's Y axis. The slope is shown unless an override turns it off, and a vertical
        /// segment is shown as "Infinite".
        /// </summary>
        public virtual string GenerateCurveSegmentInfo(Curve.CurveSegment curveSegment,
            float locationOnChartPanel_X, float locationOnChartPanel_Y)
        {
            float curveCoordX = ConvertLocation_X_OnPanel_ToChartCoordinate(locationOnChartPanel_X);
            float curveCoordY = ConvertLocation_Y_OnPanel_ToChartCoordinate(
                        curveSegment.SegmentsCurve.IsCurveInFirstCoordSystem, locationOnChartPanel_Y);

            StringBuilder curveInfo = new StringBuilder(200);

            int virtualCoordNumOfFractionalDigits;
            string virtualCoordNumOfUnits;
            string virtualCoordSlopeNumOfUnits;
            
            if (curveSegment.SegmentsCurve.IsCurveInFirstCoordSystem)
            {
                virtualCoordNumOfFractionalDigits = _Y1AxisTitleNumberOfFractionalDigits;
                virtualCoordNumOfUnits = _Y1_Axes_Units;
                virtualCoordSlopeNumOfUnits = _Y1_Axes_Slope_Units;
            }
            else
            {
                virtualCoordNumOfFractionalDigits = _Y2AxisTitleNumberOfFractionalDigits;
                virtualCoordNumOfUnits = _Y2_Axes_Units;
                virtualCoordSlopeNumOfUnits = _Y2_Axes_Slope_Units;
            }

            curveInfo.Append("Curve Info");
            curveInfo.Append(Environment.NewLine);
            curveInfo.Append("Point on curve: (");
            curveInfo.Append(Math.Round(curveCoordX, _XAxisNumberOfFractionalDigits));
            if (_X_Axes_Units != null)
            {
                curveInfo.Append(_X_Axes_Units);
            }
            
            curveInfo.Append(", ");
            
            curveInfo.Append(Math.Round(curveCoordY, virtualCoordNumOfFractionalDigits));
            if (virtualCoordNumOfUnits != null)
            {
                curveInfo.Append(virtualCoordNumOfUnits);
            }
            curveInfo.Append(")");
            
            if (CurveSlopeShouldBeShownOnCurveLeftClicked(curveSegment.SegmentsCurve))
            {
                curveInfo.Append(Environment.NewLine);
                curveInfo.Append("Curve's slope: ");
                if (Curve.CurveSegment.SegmentSlopeIsInfinitellyLarge(curveSegment.SegmentSlope))
                {
                    curveInfo.Append("Infinite");
                }
                else
                {
                    curveInfo.Append(Math.Round(curveSegment.SegmentSlope, virtualCoordNumOfFractionalDigits));
                    if (virtualCoordSlopeNumOfUnits != null)
                    {
                        curveInfo.Append(virtualCoordSlopeNumOfUnits);
                    }
                }
            }

            return curveInfo.ToString();
        }

        protected virtual bool CurveSlopeShouldBeShownOnCurveLeftClicked(Curve curve)
        {
            return true;
        }

        /// <summary>
        /// Default settings for a base chart. Overrides replace titles, units and gridline ranges.
        /// It runs from the constructor before the caption lists are created.
        /// </summary>
        protected virtual void InitChartProperties()
        {
            _usesTwo_Y_Values = false;

            //Text strings
            //----------------------
            _chartTitle.Text = "Sample Chart";
            _XAxisTitle.Text = "X Values";
            _YAxis1Title.Text = "Y1 Values";
            _YAxis2Title.Text = "Y2 Values";

            //----------------------
            _X_Axes_Units = "Years";
            _Y1_Axes_Units = "mL";
            _Y2_Axes_Units = "%";

            _Y1_Axes_Slope_Units = "mL/Year";
            _Y2_Axes_Slope_Units = "%/Year";            

            //----------------------
            _legendHeightInFullSizeMode = 100;
            //Legend height will be overwritten when chart objects are configured
            //to height only enough to display the chart title
            _legendHeightInSmallSizeMode = 10;

            //Coordinate System - default values will be changed in derived class
            //-----------------------------
            _firstVerticalGridlineXCoordinate = 20.0f;

            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 = 1000.0f;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 = 7000.0f;

            if (_usesTwo_Y_Values)
            {
                _firstHorGridline_Y_Coord_CoordSys2 = 90.0f;
                _lastHorGridline_Y_Coord_CoordSys2 = 10.0f;
            }
        }

        //Virtual method - can be redefined
        //-----------------------------
        protected virtual string FormatXYCoordAxesCaption(float xyValue,
            bool isXCoordValue, bool isFirstCoordSys)
        {
            return (xyValue.ToString());
        }

        /// <summary>
        /// Requires CreateChartCurves_Virtual to assign _chartCurves; an override that leaves it
        /// null makes this loop fail. CurveId equals the array index, which CurveIsVisible and
        /// SelectObjectOnChart both rely on.
        /// </summary>
        protected void CreateChartCurves()
        {
            CreateChartCurves_Virtual();

            for (int loopInd = 0; loopInd < _chartCurves.Length; loopInd++)
            {
                _chartCurves[loopInd].CurveId = loopInd;
            }
        }

        protected virtual void CreateChartCurves_Virtual()
        {
            //do nothing
        }

        protected virtual void ConfigureChartCurvesPoints(int curveInd)
        {
            //Do nothing by default
        }

        //If false, no point on this curve will be drawn by default.
        //Override this method in the derived chart class to remove
        //all of certain curve's points from the chart by default. 
        protected virtual bool CurveIsVisible(int curveInd)
        {
            return true;
        }

        //Virtual method - can be redefined
        public virtual float CoordSystemMin_X_Coord
        {
            get { return _firstVerticalGridlineXCoordinate; }
        }

        public virtual float CoordSystemMax_X_Coord
        {
            get { return _lastVerticalGridlineXCoordinate; }
        }

        public virtual float CoordSystemMin_Y1_Coord
        {
            get { return _firstHorizontalGridlineYCoordinate_CoordinateSystem1; }
        }

        public virtual float CoordSystemMax_Y1_Coord
        {
            get { return _lastHorizontalGridlineYCoordiante_CoordinateSystem1; }
        }

        /// <summary>
        /// The Y2 range is in the same order as the Y2 gridline fields, so min is the first
        /// gridline's value.
        /// </summary>
        public virtual float CoordSystemMin_Y2_Coord
        {
            get { return _firstHorGridline_Y_Coord_CoordSys2; }
        }

        public virtual float CoordSystemMax_Y2_Coord
        {
            get { return _lastHorGridline_Y_Coord_CoordSys2; }
        }

        //ChartFont Subclass
        //--------------------------------
        protected class CoordSystemChartFonts : ChartBase.ChartFonts
        {
            //Chart fonts
            protected CoordinateSystemChart _coordSystemChart;

            //Curve Legend Font
            protected FontInfo _legendFont_Small;
            protected FontInfo _legendFont_Medium;
            protected FontInfo _legendFont_Curr;

            //Chart Title Fonts
            protected FontInfo _titleFont_Small;
            protected FontInfo _titleFont_Medium;
            protected FontInfo _titleFont_Curr;
          
            //X Axis' Title and Captions Fonts
            protected FontInfo _X_Axes_TitleFont_Small;
            protected FontInfo _X_Axes_TitleFont_Medium;
            protected FontInfo _X_Axes_TitleFont_Curr;

            protected FontInfo _X_Axes_CaptionsFont_Small;
            protected FontInfo _X_Axes_CaptionsFont_Medium;
            protected FontInfo _X_Axes_CaptionsFont_Curr;

            //Y Axis 1 Title and Caption Fonts
            protected FontInfo _Y_Axes1_TitleFont_Small;
            protected FontInfo _Y_Axes1_TitleFont_Medium;
            protected FontInfo _Y_Axes1_TitleFont_Curr;

            protected FontInfo _Y_Axes1_CaptionsFont_Small;
            protected FontInfo _Y_Axes1_CaptionsFont_Medium;
            protected FontInfo _Y_Axes1_CaptionsFont_Curr;

            //If CoordinateSystem objects uses two Y values, the
            //following fonts are configured as well
            protected FontInfo _Y_Axes2_TitleFont_Small;
            protected FontInfo _Y_Axes2_TitleFont_Medium;
            protected FontInfo _Y_Axes2_TitleFont_Curr;

            protected FontInfo _Y_Axes2_CaptionsFont_Small;
            protected FontInfo _Y_Axes2_CaptionsFont_Medium;
            protected FontInfo _Y_Axes2_CaptionsFont_Curr;

            /// <summary>
            /// The owning chart is kept so the fonts can reach its fonts factory and its
            /// _usesTwo_Y_Values flag.
            /// </summary>
            public CoordSystemChartFonts(CoordinateSystemChart coordSystemChart)
                : base(coordSystemChart)
            {
                _coordSystemChart = coordSystemChart;
            }

            //Virtual methods that can be redefined
            protected virtual void Initialize_Y1_Axes_TitleFonts()
            {
                _Y_Axes1_TitleFont_Small = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Green, 9,
                    FontStyle.Bold);
                _Y_Axes1_TitleFont_Medium = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Green, 12,
                    FontStyle.Bold);

                _Y_Axes1_CaptionsFont_Small = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Green, 9,
                    FontStyle.Regular);
                _Y_Axes1_CaptionsFont_Medium = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Green, 12,
                    FontStyle.Regular);
            }

            protected virtual void Initialize_Y2_Axes_TitleFonts()
            {
                _Y_Axes2_TitleFont_Small = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Red, 9,
                    FontStyle.Bold);
                _Y_Axes2_TitleFont_Medium = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Red, 12,
                    FontStyle.Bold);

                _Y_Axes2_CaptionsFont_Small = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Red, 9,
                    FontStyle.Regular);
                _Y_Axes2_CaptionsFont_Medium = new FontInfo(
                    _coordSystemChart.ChartManager.ChartFontsFactory, Color.Red, 12,
                    FontStyle.Regular);
            }

            //FontManager methods - can be redefined
            protected override void InitializeFonts()
            {
                //Legend text font
                _legendFont_Small = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, 
                    Color.Black, 8, FontStyle.Regular);
                // The legend font is 8 pt in both sizes, so legend rows do not change height
                // between small and medium charts.
                _legendFont_Medium = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory,
                    Color.Black, 8, FontStyle.Regular);

                //Chart Title Fonts
                _titleFont_Small = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, 
                    Color.Green, 9, FontStyle.Bold);
                _titleFont_Medium = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, 
                    Color.Green, 12, FontStyle.Bold);

                //X Axis' Title and Captions Fonts
                _X_Axes_TitleFont_Small = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, 
                    Color.Green, 9, FontStyle.Bold);
                _X_Axes_TitleFont_Medium = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, 
                    Color.Green, 12, FontStyle.Bold);

                _X_Axes_CaptionsFont_Small = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, 
                    Color.Green, 9, FontStyle.Regular);
                _X_Axes_CaptionsFont_Medium = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, 
                    Color.Green, 12, FontStyle.Regular);

                //Y Axis 1 Title and Caption Fonts
                Initialize_Y1_Axes_TitleFonts();

                //Y Axis 2 Title and Caption Fonts
                Initialize_Y2_Axes_TitleFonts();
            }

            protected override void OnPrepareChartForDrawing()
            {
                if (_fontSizeCategory == FontSizeCategory.SmallFonts)
                {
                    _legendFont_Curr = _legendFont_Small;
                    _titleFont_Curr = _titleFont_Small;

                    _X_Axes_TitleFont_Curr = _X_Axes_TitleFont_Small;
                    _X_Axes_CaptionsFont_Curr = _X_Axes_CaptionsFont_Small;

                    _Y_Axes1_TitleFont_Curr = _Y_Axes1_TitleFont_Small;
                    _Y_Axes1_CaptionsFont_Curr = _Y_Axes1_CaptionsFont_Small;

                    // Y2 fonts are selected only for charts with two Y values. Otherwise the Y2
                    // properties keep their earlier value, which may be null.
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

            public FontInfo LegendFont
            {
                get { return _legendFont_Curr; }
            }

            public FontInfo TitleFont
            {
                get { return _titleFont_Curr; }
            }

            public FontInfo X_Axes_TitleFont
            {
                get { return _X_Axes_TitleFont_Curr; }
            }

            public FontInfo X_Axes_CaptionsFont
            {
                get { return _X_Axes_CaptionsFont_Curr; }
            }

            public FontInfo Y_Axes1_TitleFont
            {
                get { return _Y_Axes1_TitleFont_Curr; }
            }

            public FontInfo Y_Axes1_CaptionsFont
            {
                get { return _Y_Axes1_CaptionsFont_Curr; }
            }

            public FontInfo Y_Axes2_TitleFont
            {
                get { return _Y_Axes2_TitleFont_Curr; }
            }

            public FontInfo Y_Axes2_CaptionsFont
            {
                get { return _Y_Axes2_CaptionsFont_Curr; }
            }
        }

        //Class used to store text lines of chart description objects,
        //each with its own color. These lines are drawn in the chart
        //description objects area with DrawBulletedTextLinesOnChartDescrObjectsArea.
        protected class ChartDescriptionTextLines
        {
            /// <summary>
            /// One FontInfo is shared by all lines. Only its brush colour changes per line, so all
            /// lines use the same font and size.
            /// </summary>
            protected FontInfo _textLinesFontInfo;

            protected Color _defaultColor;

            protected List<string> _textLines = new List<string>(5);
            protected List<Color> _textLineColors = new List<Color>(5);
            public ChartDescriptionTextLines(CoordinateSystemChart coordSystemChart, Color defaultColor,
                int fontSize, FontStyle fontStyle)
            {
                _defaultColor = defaultColor;
                _textLinesFontInfo = new FontInfo(coordSystemChart.ChartManager.ChartFontsFactory, 
                    _defaultColor, fontSize, fontStyle);
            }

            //Adds a text line drawn in the default color
            public void AddTextLine(string textLine)
            {
                AddTextLine(textLine, _defaultColor);
            }

            /// <summary>
            /// Text and colour lists are appended together, so the same index refers to the same
            /// line in both.
            /// </summary>
            public void AddTextLine(string textLine, Color textLineColor)
            {
                _textLines.Add(textLine);
                _textLineColors.Add(textLineColor);
            }

            public string GetTextLineAt(int index)
            {
                return (_textLines[index]);
            }

            public Color GetTextLineColor(int index)
            {
                return (_textLineColors[index]);
            }

            public int NumberOfTextLines
            {
                get { return (_textLines.Count); }
            }

            /// <summary>
            /// Changes the shared brush colour and returns the shared object, so the previous
            /// caller's FontInfo now has this line's colour too.
            /// </summary>
            public FontInfo GetTextLineFontInfoAt(int index)
            {
                _textLinesFontInfo.BrushOfFontInfo.Color = _textLineColors[index];

                return (_textLinesFontInfo);
            }
        }
        
        //Used to store chart's text objects that are vertical or horizontal, and thus need
        //to be treated separately
        protected class TextInfo
        {
            /// <summary>
            /// The top bits mark the category (title or caption) and the low bits tell the items
            /// apart. Category tests use a mask, and exact types use equality.
            /// </summary>
            [Flags]
            public enum TextInfoType : uint
            {
                //title objects
                IsChartTitle = 0x80000000,
                ChartTitle = IsChartTitle,
                X_Axes_Title = IsChartTitle | 0x00000001,
                Y_Axes1_Title = IsChartTitle | 0x00000002,
                Y_Axes2_Title = IsChartTitle | 0x00000003,

                //caption objects
                IsChartCaption = 0x40000000,
                X_Axes_Caption = IsChartCaption | 0x00000004,
                Y_Axes1_Caption = IsChartCaption | 0x00000005,
                Y_Axes2_Caption = IsChartCaption | 0x00000006,
            }

            protected TextInfoType _textType;
            protected string _text;
            protected float _numericValue;
            protected bool _isVertical;
            protected StringFormat _textFormat;
            protected float _textLocationX;
            protected float _textLocationY;
            protected float _textWidth;
            protected float _textHeight;

            /// <summary>
            /// Titles have no position within an axis, so their index is -1.
            /// </summary>
            public TextInfo(StringFormat textFormat, TextInfoType textType)
                : this(textFormat, textType, -1)
            {
            }

            //Index of the caption among the captions of its axis
            protected int _textInfoInd = -1;
            public TextInfo(StringFormat textFormat, TextInfoType textType, int textInfoInd)
            {
                _textFormat = textFormat;
                _isVertical = ((textFormat.FormatFlags | StringFormatFlags.DirectionVertical) ==
                    StringFormatFlags.DirectionVertical);
                _textType = textType;

                _textInfoInd = textInfoInd;
            }

            public TextInfoType TextType
            {
                get { return _textType; }
            }

            public int TextInfoInd
            {
                get { return _textInfoInd; }
            }

            public bool IsVertical
            {
                get { return _isVertical; }
            }

            public StringFormat TextFormat
            {
                get { return _textFormat; }
            }

            public string Text
            {
                get { return _text; }
                set { _text = value; }
            }
            
            public float TextLocationX
            {
                get { return _textLocationX; }
                set { _textLocationX = value; }
            }

            public float TextLocationY
            {
                get { return _textLocationY; }
                set { _textLocationY = value; }
            }

            public float TextWidth
            {
                get { return _textWidth; }
                set { _textWidth = value; }
            }

            public float TextHeight
            {
                get { return _textHeight; }
                set { _textHeight = value; }
            }

            public float NumericValue
            {
                get { return _numericValue; }
                set { _numericValue = value; }
            }
        }

        //Used in ProcessCoordSystemTitlesAndCaptions and ProcessTextInfos methods
        protected delegate void TextInfoProcessor(TextInfo textInfo, SpirolaGraphics graphics, FontInfo fontInfo);
    }
}
