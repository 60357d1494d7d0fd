/*
 * Keeps one chart curve as a list of points in data coordinates plus the segments that join them,
 * maps them to panel locations, draws lines and point markers, and finds which point or segment
 * lies under a panel location. The constructor builds the pen and brush from a PenStyle and picks
 * a marker path generator. AddCurvePoint appends points and links each path point to the latest
 * earlier path point. ConfigureCurve must run before DrawCurve: it fixes widths and marker size
 * and computes each point's panel location and within-bounds bit. DrawCurve clips and draws
 * segments, then moves one shared marker path from point to point. FindObjectOnCurveAt reads the
 * panel locations and the line width left by the last configure and draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Base_Lib.Drawing;


namespace Base_Lib.Charts
{
    /// <summary>
    /// A curve belongs to one CoordinateSystemChart; the chart's ChartManager supplies the selected
    /// curve and point used when drawing, and the chart converts data coordinates to panel
    /// locations.
    /// </summary>
    public class Curve : ChartObject
    {
        /******** Class Members ********/

        /* Curve options:
         * 
         * 1. DrawCurvePoints                * 2147483648  *
         * 2. DrawCurveLines                 * 1073741824  *
         * 
         * 3. CurvePointsAreHallow             * 536870912   *
        */

        [Flags]
        public enum CurveOptions : uint
        {
            /// <summary>
            /// Each option is one high bit, so options combine with bitwise OR and are tested by
            /// masking.
            /// </summary>
            DrawCurvePoints = 0x80000000u,
            DrawCurveLines = 0x40000000u,
            CurvePointsAreHallow = 0x20000000u,
            /// <summary>
            /// Same as DrawCurvePoints | DrawCurveLines.
            /// </summary>
            DrawNonHallowCurvePointsAndLines = 0xc0000000u,
            /// <summary>
            /// Same as all three single bits; DrawCurvePoint outlines markers only when every bit
            /// of this value is set.
            /// </summary>
            DrawHallowCurvePointsAndLines = 0xe0000000u
        }

        /* Point status:
         * 
         * 1. PointIsSelected *               2147483648  *
         * 2. PointIsPartOfCurvePath *        1073741824  *
         * 3. PointIsWithinCoordSysBounds *   536870912   *
         * 4. PointIsCrossMarked *            268435456   *
         * 5. PointIsCircleMarked *           134217728   *
        */

        [Flags]
        public enum CurvePointStatus : uint
        {
            /// <summary>
            /// SET masks are ORed into a status to turn one bit on.
            /// </summary>
            PointIsSelected_SET_MASK = 0x80000000u,
            PointIsPartOfCurvePath_SET_MASK = 0x40000000u,
            PointIsWithinCoordSysBounds_SET_MASK = 0x20000000u,
            PointIsCrossMarked_SET_MASK = 0x10000000u,
            PointIsCircleMarked_SET_MASK = 0x8000000u,

            /// <summary>
            /// Each RESET mask is the bitwise complement of the matching SET mask, so ANDing with
            /// it clears only that bit.
            /// </summary>
            PointIsSelected_RESET_MASK = 0x7fffffffu,
            PointIsPartOfCurvePath_RESET_MASK = 0xbfffffffu,
            PointIsWithinCoordSysBounds_RESET_MASK = 0xdfffffffu,
            PointIsCrossMarked_RESET_MASK = 0xefffffffu,
            PointIsCircleMarked_RESET_MASK = 0xf7ffffffu,

            /// <summary>
            /// PartOfCurvePathPoint holds the path bit, the within-bounds bit and a low bit; the
            /// test in AddCurvePoint requires all three. A point whose within-bounds bit was later
            /// cleared by ConfigureCurvePoint no longer matches this value. SeparateFromCurvePoint
            /// holds the within-bounds bit and a different low bit, so it never matches
            /// PartOfCurvePathPoint.
            /// </summary>
            PartOfCurvePathPoint = 0x60000001u,
            SeparateFromCurvePoint = 0x20000002u
        }

        protected static DashStyle CurveStyle_WhenSelected            = DashStyle.Dot;
        /// <summary>
        /// Colors and the marker pen below are static, so every curve draws its marks with the same
        /// settings.
        /// </summary>
        protected static Color     _circleMarkedCurvePointColor       = Color.Yellow;
        protected static Color     _selectedCurvePointColor           = Color.Black;
        protected static Color     _crossedCurvePointColor            = Color.Black;
        /// <summary>
        /// Shared by all curves; DrawCurve and DrawCurvePoint overwrite its width and color before
        /// each use.
        /// </summary>
        protected static Pen       _markedCurvePointsPen              = new Pen(Color.Black, 1);
        /// <summary>
        /// Shared by all curves; it is reset before each translation so moves don't pile up.
        /// </summary>
        protected static Matrix    _graphicsPathTransformerMatrix     = new Matrix();

        /// <summary>
        /// Each new CurvePoint copies this color as its own circle-mark color.
        /// </summary>
        public static Color CircleMarkedCurvePointColor
        {
            get { return _circleMarkedCurvePointColor; }
        }

        /******** Instance Members ********/

        protected bool _isCurveInFirstCoordSystem = true;
        protected int _curveId;
        protected CoordinateSystemChart _curveCoordSystemChart;
        protected CurvesGroup _curveGroup;
        /// <summary>
        /// Points in insertion order; segments hold references to these same objects.
        /// </summary>
        protected List<CurvePoint> _curvePoints = new List<CurvePoint>(10);
        /// <summary>
        /// Each segment joins an earlier path point (Point1) to a later one (Point2), in the order
        /// they were added.
        /// </summary>
        protected List<CurveSegment> _curveSegments = new List<CurveSegment>(10);
        protected CurveOptions _curveDrawOptions;
        protected string _curveDetailedDescription;
        protected Pen _curvePen;
        protected Color _curveColor;
        protected SolidBrush _curveBrush;
        protected bool _curveIsSelected;
        protected CurveLegend _curveLegend;
        protected float _curveWidth;
        /// <summary>
        /// Multiplies the width passed to ConfigureCurve, unless a positive fixed width is set.
        /// </summary>
        protected float _curveWidthFactor = 1;
        /// <summary>
        /// Any value of zero or less means no fixed width; a positive value overrides what
        /// ConfigureCurve is given.
        /// </summary>
        protected float _curveFixedWidth = -1;
        /// <summary>
        /// Width used by the last DrawCurve: the base width, or 2 more when the curve is selected.
        /// FindObjectOnCurveAt uses it for its segment tolerance.
        /// </summary>
        protected float _curveWidth_Curr;
        
        protected CurvePointPathGenerator _curvePointPathGenerator;
        /// <summary>
        /// One path serves every marker of this curve; it is translated in place from point to
        /// point rather than rebuilt.
        /// </summary>
        protected GraphicsPath _curvePointPath = new GraphicsPath();
        /// <summary>
        /// Top-left corner of the square where _curvePointPath currently sits; each move is
        /// computed as the difference from it.
        /// </summary>
        protected PointF _curvePointEnclosingRectLocation = new PointF(0, 0);
        protected float _curvePointEnclosingRectSideLen;
        /// <summary>
        /// Half of the marker square's side, used to center the square on a point.
        /// </summary>
        protected float _curvePointEnclosingRectSideHalfLen;
        /// <summary>
        /// Same sentinel rule as _curveFixedWidth: only a positive value overrides ConfigureCurve.
        /// </summary>
        protected float _curvePointEnclosingRectFixedSideLen = -1;
        protected float _curvePointEnclosingRectSideLenFacor = 1;

        public int CurveId
        {
            get { return _curveId; }
            set { _curveId = value; }
        }

        public CoordinateSystemChart CurveCoordSystemChart
        {
            get { return _curveCoordSystemChart; }
        }

        /// <summary>
        /// A curve's parent is its coordinate system chart.
        /// </summary>
        public override ChartBase ParentChart
        {
            get { return CurveCoordSystemChart; }
        }

        public bool IsCurveInFirstCoordSystem
        {
            get { return _isCurveInFirstCoordSystem; }
        }

        public string CurveDetailedDescription
        {
            get { return _curveDetailedDescription; }
        }

        /* Curve constructors
         * 
         * 1. Assign basic params
         * 2. Create and assign CurveLegend if curveLegendText isn't NULL and doesn't contain empty string value.
         * 3. Assign curveDetailedDescription value if it isn't NULL
         * 4. If DrawCurvePoints isn't set then assign CurvePointPathGenerator.EmptyCurvePointGenerator,
         *    else assign a valid pathGenerator object curvePointPathGenerator.
         * */

        public Curve(CoordinateSystemChart curveCoordSystemChart,
                     bool isCurveInFirstCoordSystem,
                     CurveOptions curveDrawOptions,
                     PenStyle penStyle,
                     string curveLegendText,
                     string curveDetailedDescription,
                     CurvePointPathGenerator curvePointPathGenerator)
        {
            // The color is cached because DrawCurve resets the pen color from it on every draw.
            _curvePen = PenStyle.CreatePen(penStyle);
            _curveColor = _curvePen.Color;
            // Solid markers are filled with this brush.
            _curveBrush = new SolidBrush(_curveColor);

            _curveCoordSystemChart = curveCoordSystemChart;
            _isCurveInFirstCoordSystem = isCurveInFirstCoordSystem;
            _curveDrawOptions = curveDrawOptions;

            // A null or empty text leaves Legend null.
            if (curveLegendText != null && curveLegendText != "")
            {
                _curveLegend = new CurveLegend(this, curveLegendText);
            }

            if (curveDetailedDescription != null)
                _curveDetailedDescription = curveDetailedDescription;

            // When point drawing is off, the argument is ignored and the empty generator is used.
            // Turning DrawCurvePoints on later through CurveDrawOptions keeps this generator. If
            // the flag is on and the argument is null, DrawCurve throws when it reads
            // IsEmptyCurvePoint.
            if ((curveDrawOptions & CurveOptions.DrawCurvePoints) != CurveOptions.DrawCurvePoints)
            {
                _curvePointPathGenerator = CurvePointPathGenerator.EmptyCurvePointGenerator;
            }
            else
            {
                _curvePointPathGenerator = curvePointPathGenerator;
            }
        }

        /* ResetCurve
         * 
         * 1. Assign IsSelected false value.
         * 2. Clear the curve points and segments lists.
        */

        public void ResetCurve()
        {
            // Widths, marker size, options and legend are kept; only the point data and selection
            // flag are dropped.
            _curveIsSelected = false;
            _curvePoints.Clear();
            _curveSegments.Clear();
        }

        public CurvesGroup CurveGroup
        {
            get { return _curveGroup; }
        }

        public CurveLegend Legend
        {
            get { return _curveLegend; }
        }

        public Pen CurvePen
        {
            get { return _curvePen; }
        }

        public Brush CurveBrush
        {
            get { return _curveBrush; }
        }

        /* Curves enclosing rect side length properties */ 

        public float CurvePointEnclosingRectFixedSideLen
        {
            // Stays -1 until set; ConfigureCurve reads it to decide whether to apply its own side
            // length.
            get
            {
                return _curvePointEnclosingRectFixedSideLen;
            }
            set
            {
                // A positive value takes effect at once through the side-length setter, which also
                // updates the half length. A value of zero or less only stops the override; the
                // size changes at the next ConfigureCurve.
                _curvePointEnclosingRectFixedSideLen = value;
                if (_curvePointEnclosingRectFixedSideLen > 0)
                    CurvePointEnclosingRectSideLen = _curvePointEnclosingRectFixedSideLen;
            }
        }

        public float CurvePointEnclosingRectSideLen
        {
            get
            {
                return _curvePointEnclosingRectSideLen;
            }
            protected set
            {
                _curvePointEnclosingRectSideLen = value;
                // The side is truncated to an int and shifted right one bit, so the half length is
                // a whole number: 9 gives 4, 7.8 gives 7 then 3.
                _curvePointEnclosingRectSideHalfLen = ((int)_curvePointEnclosingRectSideLen) >> 1;
            }
        }

        public float CurveFixedWidth
        {
            get
            {
                return _curveFixedWidth;
            }
            set
            {
                // A positive value is copied into CurveWidth at once and keeps ConfigureCurve from
                // changing it.
                _curveFixedWidth = value;
                if (_curveFixedWidth > 0)
                    CurveWidth = _curveFixedWidth;
            }
        }

        public float CurveWidth
        {
            get
            {
                return _curveWidth;
            }
            protected set
            {
                _curveWidth = value;
            }
        }

        public float CurveWidthFactor
        {
            get
            {
                return _curveWidthFactor;
            }
            set
            {
                // Only read by ConfigureCurve, so a new factor takes effect at the next configure.
                _curveWidthFactor = value;
            }
        }

        public float CurvePointEnclosingRectSideLenFacor
        {
            get
            {
                return _curvePointEnclosingRectSideLenFacor;
            }
            set
            {
                // Only read by ConfigureCurve when no fixed side length is set.
                _curvePointEnclosingRectSideLenFacor = value;
            }
        }

        public void AddCurvePoint(float X, float Y, CurvePointStatus curvePointStatus)
        {
            // By default the new point is joined to the previous path point.
            AddCurvePoint(X, Y, curvePointStatus, true, null);
        }

        public void AddCurvePoint(float X, float Y, CurvePointStatus curvePointStatus, bool drawSegmentFromPrevPoint)
        {
            AddCurvePoint(X, Y, curvePointStatus, drawSegmentFromPrevPoint, null);
        }

        /// <summary>
        /// Appends one point and, when allowed, one segment from the latest earlier path point to
        /// it. The sourceObject is any object the caller wants to attach to the point.
        /// </summary>
        public void AddCurvePoint(float X, float Y, CurvePointStatus curvePointStatus, bool drawSegmentFromPrevPoint, object sourceObject)
        {
            // A segment is made only when the curve draws lines and the status contains every bit
            // of PartOfCurvePathPoint; otherwise the flag is forced off and is also stored in the
            // point.
            if (((CurveDrawOptions & CurveOptions.DrawCurveLines) != CurveOptions.DrawCurveLines) ||
                ((curvePointStatus & CurvePointStatus.PartOfCurvePathPoint) != CurvePointStatus.PartOfCurvePathPoint))
            {
                drawSegmentFromPrevPoint = false;
            }

            CurvePoint newCurvePoint = new CurvePoint(this, X, Y, curvePointStatus, drawSegmentFromPrevPoint);
            // The search walks back past points that don't match PartOfCurvePathPoint, so separate
            // points are bridged. Statuses [path, separate] followed by a new path point give a
            // segment from index 0 to the new point.
            if (drawSegmentFromPrevPoint && _curvePoints.Count > 0)
            {
                /* seek for the first previous curve point InWorking status */
                int ind = _curvePoints.Count - 1;
                bool stop = false;
                CurvePoint prevCurvePoint;
                do
                {
                    prevCurvePoint = _curvePoints[ind];
                    if ((prevCurvePoint.CurrCurvePointStatus & CurvePointStatus.PartOfCurvePathPoint) == CurvePointStatus.PartOfCurvePathPoint)
                    {
                        stop = true;
                        break;
                    }
                    ind--;
                } while (ind >= 0);

                // With no earlier path point, the point is added with no segment.
                if (stop)
                {
                    // The earlier point becomes Point1 and the new point Point2;
                    // FindObjectOnCurveAt relies on this order.
                    _curveSegments.Add(new CurveSegment(this, prevCurvePoint, newCurvePoint));
                }
            }

            if (sourceObject != null)
            {
                newCurvePoint.SourceObject = sourceObject;
            }
            // The point is appended after the segment search so the search never finds the new
            // point itself.
            _curvePoints.Add(newCurvePoint);

            return;
        }

        /// <summary>
        /// Read from the ChartManager on each access, not from _curveIsSelected. A curve counts as
        /// selected when it is the selected curve or shares a non-null group with it.
        /// </summary>
        public bool CurveIsSelected
        {
            get
            {
                Curve selectedCurve = _curveCoordSystemChart.ChartManager.GetSelectedCurve();
                // With no selected curve, no curve is selected.
                if (selectedCurve == null)
                    return false;

                if (this == selectedCurve ||
                     (this.CurveGroup != null && this.CurveGroup == selectedCurve.CurveGroup))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Computes the panel location of one point and sets or clears its within-bounds bit.
        /// </summary>
        protected void ConfigureCurvePoint(CurvePoint curvePoint)
        {
            float outX, outY;
            bool curvePointIsWithinCoordSysBounds = true;
            // A false return from either conversion marks the point out of bounds; the out values
            // are still stored as its panel location.
            if (!_curveCoordSystemChart.ConvertFrom_X_CoordinateToLocation(curvePoint.Coord_X, out outX))
            {
                curvePointIsWithinCoordSysBounds = false;
            }

            if (!_curveCoordSystemChart.ConvertFrom_Y_CoordinateToLocation(_isCurveInFirstCoordSystem, curvePoint.Coord_Y, out outY))
            {
                curvePointIsWithinCoordSysBounds = false;
            }

            curvePoint.LocationOnPanel_X = outX;
            curvePoint.LocationOnPanel_Y = outY;
            // Clearing this bit also makes the status stop matching PartOfCurvePathPoint.
            if (curvePointIsWithinCoordSysBounds)
                curvePoint.CurrCurvePointStatus = curvePoint.CurrCurvePointStatus | CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK;
            else
                curvePoint.CurrCurvePointStatus = curvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_RESET_MASK;
        }

        /// <summary>
        /// Must run before DrawCurve and again after the chart's scale or the point data change,
        /// because it fills the panel locations that drawing and hit testing read.
        /// </summary>
        public void ConfigureCurve(float curvePointEnclosingRectSideLen, float curveWidth)
        {
            // Width with factor 1.5 and curveWidth 2 becomes 3. A positive fixed width skips this
            // step and keeps its value.
            if (CurveFixedWidth <= 0)
            {
                if (_curveWidthFactor == 1)
                    _curveWidth = curveWidth;
                else
                    _curveWidth = _curveWidthFactor * curveWidth;
            }

            if (CurvePointEnclosingRectFixedSideLen <= 0)
            {
                // Set through the property so the half length is recomputed; side 8 with factor 1
                // gives half length 4.
                if (_curvePointEnclosingRectSideLenFacor == 1)
                    this.CurvePointEnclosingRectSideLen = curvePointEnclosingRectSideLen;
                else
                    this.CurvePointEnclosingRectSideLen = curvePointEnclosingRectSideLen * _curvePointEnclosingRectSideLenFacor;
            }

            // DrawCurve builds the marker path at this stored corner, and DrawCurvePoint moves it
            // by the difference from the corner, so both read the same location.
            _curvePointEnclosingRectLocation.X = 0;
            _curvePointEnclosingRectLocation.Y = 0;
            foreach (CurvePoint curvePoint in _curvePoints)
            {
                ConfigureCurvePoint(curvePoint);
            }
        }

        /// <summary>
        /// Draws all segments first, then markers on top, with the pen width and color set for the
        /// current selection.
        /// </summary>
        public virtual void DrawCurve(Base_Lib.Drawing.NorvovikGraphics graphics)
        {
            // Read once so the whole curve is drawn with one selection state.
            bool curveIsSelected = this.CurveIsSelected;

            int curvePointInd, curvePointsNum = _curvePoints.Count;
            CurvePoint curvePoint;

            // The marker path is rebuilt on every draw at the stored corner with the current side
            // length, so size changes set by ConfigureCurve take effect.
            if (!_curvePointPathGenerator.IsEmptyCurvePoint)
            {
                _curvePointPathGenerator.InitCurvePointPath(
                            _curvePointPath,
                            _curvePointEnclosingRectLocation.X,
                            _curvePointEnclosingRectLocation.Y,
                            _curvePointEnclosingRectSideLen);
            }

            // A selected curve is drawn 2 units wider; the color is reset from _curveColor in both
            // branches.
            if (curveIsSelected)
            {
                _curveWidth_Curr = _curveWidth + 2;
                _curvePen.Color = _curveColor;
            }
            else
            {
                _curveWidth_Curr = _curveWidth;
                _curvePen.Color = _curveColor;
            }

            _curvePen.Width = _curveWidth_Curr;
            // Markers start each draw at the base width. DrawCurvePoint sets it to 2 for selected
            // or circle-marked points, and later crosses in the same draw use 2.
            _markedCurvePointsPen.Width = _curveWidth;
            
            
            bool drawLine = false;
            if ((_curveDrawOptions & CurveOptions.DrawCurveLines) == CurveOptions.DrawCurveLines)
            {
                drawLine = true;
            }

            if (drawLine)
            {
                float X1, X2, Y1, Y2;
                bool drawSegment;
                CurvePoint currCurvePoint, prevCurvePoint;

                // currCurvePoint holds Point1, the earlier point, and prevCurvePoint holds Point2,
                // the later one.
                foreach (CurveSegment curveSegment in _curveSegments)
                {
                    currCurvePoint = curveSegment.Point1;
                    prevCurvePoint = curveSegment.Point2;
                    X1 = currCurvePoint.LocationOnPanel_X;
                    Y1 = currCurvePoint.LocationOnPanel_Y;
                    X2 = prevCurvePoint.LocationOnPanel_X;
                    Y2 = prevCurvePoint.LocationOnPanel_Y;
                    drawSegment = true;

                    // Segments with both ends inside the bounds are drawn straight from the stored
                    // panel locations.
                    if ((currCurvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0 ||
                        (prevCurvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                    {
                        // When both ends are outside, the segment is skipped even if the line
                        // between them crosses the visible area.
                        if ((currCurvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0 &&
                           (prevCurvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                        {
                            drawSegment = false;
                        }
                        else
                        {
                            /* This segment is only Partially Within The Bounds, so we have to correct the out point. */
                            float point1_X, point1_Y, point2_X, point2_Y;
                            // The chart clips using data coordinates and the segment's stored
                            // intercept and slope. On success only the outside end's panel
                            // location is replaced by the converted clipped point; on failure the
                            // segment is skipped.
                            if (_curveCoordSystemChart.CorrectSegmentPointsToFitWithinCoordSysBounds(
                                _isCurveInFirstCoordSystem,
                                curveSegment.SegmentIntercept, curveSegment.SegmentSlope,
                                currCurvePoint.Coord_X, currCurvePoint.Coord_Y, prevCurvePoint.Coord_X, prevCurvePoint.Coord_Y,
                                out point1_X, out point1_Y, out point2_X, out point2_Y))
                            {
                                if ((currCurvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                                {
                                    _curveCoordSystemChart.ConvertFrom_X_CoordinateToLocation(
                                        point1_X, out X1);
                                    _curveCoordSystemChart.ConvertFrom_Y_CoordinateToLocation(
                                        IsCurveInFirstCoordSystem, point1_Y, out Y1);
                                }
                                if ((prevCurvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                                {
                                    _curveCoordSystemChart.ConvertFrom_X_CoordinateToLocation(
                                        point2_X, out X2);
                                    _curveCoordSystemChart.ConvertFrom_Y_CoordinateToLocation(
                                        IsCurveInFirstCoordSystem, point2_Y, out Y2);
                                }
                            }
                            else
                            {
                                drawSegment = false;
                            }
                        }
                    }
                    if (drawSegment)
                        graphics.DrawLine(_curvePen, X1, Y1, X2, Y2);
                }
            }


            
            // Markers are drawn after all lines so they sit on top of them.
            if ((_curveDrawOptions & CurveOptions.DrawCurvePoints) == CurveOptions.DrawCurvePoints)
            {
                /* Draw points */
                for (curvePointInd = 0; curvePointInd < curvePointsNum; curvePointInd++)
                {
                    curvePoint = _curvePoints[curvePointInd];
                    DrawCurvePoint(graphics, curvePoint);
                }
            }
        }

        /// <summary>
        /// Out-of-bounds points are skipped. The selected bit is recomputed on every draw before
        /// the marker is painted.
        /// </summary>
        protected void DrawCurvePoint(NorvovikGraphics graphics, CurvePoint curvePoint)
        {
            if ((curvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) != CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK)
                return;

            // A point counts as selected when its whole curve is the selected curve, or when it is
            // itself the selected point. Unlike CurveIsSelected, group membership is not checked
            // here.
            bool curvePointIsCoordinateSelected =
                this == _curveCoordSystemChart.ChartManager.GetSelectedCurve() ||
                curvePoint == _curveCoordSystemChart.ChartManager.GetSelectedCurvePoint();

            if (curvePointIsCoordinateSelected)
                curvePoint.CurrCurvePointStatus = curvePoint.CurrCurvePointStatus | CurvePointStatus.PointIsSelected_SET_MASK;
            else
                curvePoint.CurrCurvePointStatus = curvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsSelected_RESET_MASK;

            DrawCurvePoint(graphics, curvePoint.LocationOnPanel_X, curvePoint.LocationOnPanel_Y, curvePoint);
        }

        /// <summary>
        /// Passing null draws only the plain marker, with no cross or selection mark. It uses the
        /// shared marker path, so that path must already be built by DrawCurve.
        /// </summary>
        public void DrawCurvePointOnLegend(NorvovikGraphics graphics, float locationOnPanel_X, float locationOnPanel_Y)
        {
            DrawCurvePoint(graphics, locationOnPanel_X, locationOnPanel_Y, null);
        }

        /// <summary>
        /// Moves the shared marker path so its square is centered on the given panel location,
        /// paints it, then adds cross and selection marks for real points.
        /// </summary>
        protected void DrawCurvePoint(NorvovikGraphics graphics, float locationOnPanel_X, float locationOnPanel_Y, CurvePoint curvePoint)
        {
            // Checked here too because the legend path reaches this method without going through
            // DrawCurve.
            if ((CurveDrawOptions & CurveOptions.DrawCurvePoints) != CurveOptions.DrawCurvePoints)
            {
                return;
            }

            // Center (100, 50) with half length 4 puts the square's corner at (96, 46); from a
            // stored corner of (0, 0) the path moves by (96, 46).
            float halfLen = _curvePointEnclosingRectSideHalfLen;
            float enclosingSquareLocation_X = locationOnPanel_X - halfLen;
            float enclosingSquareLocation_Y = locationOnPanel_Y - halfLen;
            /* move the curvePath from its current location to location enclosingSquareLocation_X, enclosingSquareLocation_Y */
            float deltaX = enclosingSquareLocation_X - _curvePointEnclosingRectLocation.X;
            float deltaY = enclosingSquareLocation_Y - _curvePointEnclosingRectLocation.Y;
            /* Store the _curvePointEnclosingRectLocation for future movings */
            _curvePointEnclosingRectLocation.X = enclosingSquareLocation_X;
            _curvePointEnclosingRectLocation.Y = enclosingSquareLocation_Y;

            // The matrix is static and shared, so it is cleared before each move.
            _graphicsPathTransformerMatrix.Reset();
            _graphicsPathTransformerMatrix.Translate(deltaX, deltaY);

            const float MarkedCurvePointWidth = 2;

            // Transform changes the path itself, which is why the new corner is stored before the
            // next move.
            _curvePointPath.Transform(_graphicsPathTransformerMatrix);
            SolidBrush curveBrush = _curveBrush;
            // The marker is outlined only when every bit of DrawHallowCurvePointsAndLines is set;
            // with the hollow bit on but lines off it is filled. The outline uses CurvePen at the
            // width DrawCurve set.
            if ((CurveDrawOptions & CurveOptions.DrawHallowCurvePointsAndLines) == CurveOptions.DrawHallowCurvePointsAndLines)
                graphics.DrawPath(this.CurvePen, _curvePointPath);
            else
                graphics.FillPath(curveBrush, _curvePointPath);

            if (curvePoint != null)
            {
                CurvePointStatus crvPtSt = curvePoint.CurrCurvePointStatus;
                Color circleMarkedCurvePointColor = curvePoint.CircleMarkedCurvePointColor;
                
                // The cross runs from 1 unit above and left of the square to 2 units below and
                // right of it. A corner of (96, 46) with side 8 gives lines (95, 45)-(106, 56) and
                // (106, 45)-(95, 56).
                if ((crvPtSt & CurvePointStatus.PointIsCrossMarked_SET_MASK) == CurvePointStatus.PointIsCrossMarked_SET_MASK)
                {
                    _markedCurvePointsPen.Color = _crossedCurvePointColor;
                    graphics.DrawLine(_markedCurvePointsPen, enclosingSquareLocation_X - 1, enclosingSquareLocation_Y - 1,
                                      enclosingSquareLocation_X + _curvePointEnclosingRectSideLen + 2, enclosingSquareLocation_Y + _curvePointEnclosingRectSideLen + 2);
                    graphics.DrawLine(_markedCurvePointsPen, enclosingSquareLocation_X + _curvePointEnclosingRectSideLen + 2, enclosingSquareLocation_Y - 1,
                                      enclosingSquareLocation_X - 1, enclosingSquareLocation_Y + _curvePointEnclosingRectSideLen + 2);
                }
                
                // Selection color wins over the point's circle-mark color when both bits are set;
                // either case outlines the marker at width 2.
                if ((crvPtSt & (CurvePointStatus.PointIsSelected_SET_MASK | CurvePointStatus.PointIsCircleMarked_SET_MASK)) > 0)
                {
                    if ((crvPtSt & CurvePointStatus.PointIsSelected_SET_MASK) == CurvePointStatus.PointIsSelected_SET_MASK)
                    {
                        _markedCurvePointsPen.Color = _selectedCurvePointColor;
                    }
                    else
                    {
                        _markedCurvePointsPen.Color = circleMarkedCurvePointColor;
                    }
                    _markedCurvePointsPen.Width = MarkedCurvePointWidth;
                    graphics.DrawPath(_markedCurvePointsPen, _curvePointPath);
                }
            }
        }

        /// <summary>
        /// Returns the first CurvePoint whose marker lies within the tolerance box, otherwise the
        /// first CurveSegment passing near the location, otherwise null. Locations are panel
        /// coordinates from the last ConfigureCurve; the segment tolerance uses the width from the
        /// last DrawCurve.
        /// </summary>
        public virtual ChartObject FindObjectOnCurveAt(float locationOnChart_X, float locationOnChart_Y)
        {
            const float findNeibourhood = 1f; // 1 pixel around the testing point

            /* check first if there is a curvePoint at the location */
            float checkedPointHalfNeiborhood;
            float checkedPoint_X1, checkedPoint_X2, checkedPoint_Y1, checkedPoint_Y2;
            // Points are tested only when markers are drawn; the box half-size is the marker half
            // length plus 1, so half length 4 accepts points within 5 units on each axis.
            if ((CurveDrawOptions & CurveOptions.DrawCurvePoints) == CurveOptions.DrawCurvePoints)
            {
                /* Check the CurvePoint hitting case */
                checkedPointHalfNeiborhood = _curvePointEnclosingRectSideHalfLen + findNeibourhood;
                checkedPoint_X1 = locationOnChart_X - checkedPointHalfNeiborhood;
                checkedPoint_X2 = locationOnChart_X + checkedPointHalfNeiborhood;
                checkedPoint_Y1 = locationOnChart_Y + checkedPointHalfNeiborhood;
                checkedPoint_Y2 = locationOnChart_Y - checkedPointHalfNeiborhood;
                foreach (CurvePoint curvePoint in _curvePoints)
                {
                    if (curvePoint.LocationOnPanel_X >= checkedPoint_X1 && curvePoint.LocationOnPanel_X <= checkedPoint_X2 &&
                        curvePoint.LocationOnPanel_Y >= checkedPoint_Y2 && curvePoint.LocationOnPanel_Y <= checkedPoint_Y1)
                    {
                        /* point is selected */
                        return curvePoint;
                    }
                }
            }

            /* check if the curveSegment is located at the point location */
            checkedPointHalfNeiborhood = (float)((double)(0.5F * _curveWidth_Curr + findNeibourhood));
            checkedPoint_X1 = locationOnChart_X - checkedPointHalfNeiborhood;
            checkedPoint_X2 = locationOnChart_X + checkedPointHalfNeiborhood;
            checkedPoint_Y1 = locationOnChart_Y + checkedPointHalfNeiborhood;
            checkedPoint_Y2 = locationOnChart_Y - checkedPointHalfNeiborhood;
            float segmentSlope, crossPoin_Y;
            /* curveSegment has following properties:
             * 1. Point1.LocationOnPanel_X < Point2.LocationOnPanel_X due to the order of insertion in _curvePoints list
             * 2. no of the Curve points has Point1.LocationOnPanel_X == Point2.LocationOnPanel_X
            */
            foreach (CurveSegment curveSegment in _curveSegments)
            {
                // Segments are assumed to be in ascending X order: those ending left of the box
                // are skipped, and the first one starting right of it ends the search with null.
                if (curveSegment.Point2.LocationOnPanel_X < checkedPoint_X1)
                {
                    continue; /* to the next curveSegment in the list */
                }
                else if (curveSegment.Point1.LocationOnPanel_X > checkedPoint_X2)
                {
                    return null; /* the checked point neighbourhood is to the left of
                                    the beginning point of this curveSegment */
                }
                else
                {
                    // Slope and line height at the tested X use panel coordinates. For Point1 (10,
                    // 100), Point2 (30, 60) and location (20, 82) with tolerance 2.5: slope -2,
                    // line Y 80, band 79.5 to 84.5, so the segment is hit. Equal X values give an
                    // infinite or NaN float slope, which never passes the band test.
                    segmentSlope = ((float)(curveSegment.Point2.LocationOnPanel_Y - curveSegment.Point1.LocationOnPanel_Y))
                                   / ((float)(curveSegment.Point2.LocationOnPanel_X - curveSegment.Point1.LocationOnPanel_X));
                    crossPoin_Y = curveSegment.Point1.LocationOnPanel_Y +
                                  segmentSlope * (((float)(locationOnChart_X)) - curveSegment.Point1.LocationOnPanel_X);
                    /* Y coordinate is reversed on the screen */
                    if (crossPoin_Y <= checkedPoint_Y1 && crossPoin_Y >= checkedPoint_Y2)
                    {
                        /* curveSegment is selected */
                        return curveSegment;
                    }
                }
            }
            return null;
        }

        public CurveOptions CurveDrawOptions
        {
            get { return _curveDrawOptions; }
            set { _curveDrawOptions = value; }
        }

        /// <summary>
        /// Replaces the whole status, including the within-bounds bit, until the next
        /// ConfigureCurve sets it again. An invalid index throws from the List indexer.
        /// </summary>
        public void SetCurvePointStatus(int curvePointInd, CurvePointStatus curvePointStatus)
        {
            _curvePoints[curvePointInd].CurrCurvePointStatus = curvePointStatus;
        }

        /******** Inner Classes ********/

        public class PenStyle
        {
            protected Color _penColor;
            protected DashStyle _penDashStyle;
            protected DashCap _penDashCap;
            /// <summary>
            /// -1 means no offset; CreatePen applies only offsets of zero or more.
            /// </summary>
            protected float _penDashOffset = -1;
            protected float[] _penDashPatern;

            public PenStyle(Color penColor, DashStyle penDashStyle)
                : this(penColor, DashCap.Flat, penDashStyle, -1, null)
            {
            }
            public PenStyle(Color penColor, DashStyle penDashStyle, float penDashOffset)
                : this(penColor, DashCap.Flat, penDashStyle, penDashOffset, null)
            {
            }
            public PenStyle(Color penColor, DashCap penDashCap, DashStyle penDashStyle)
                : this(penColor, penDashCap, penDashStyle, -1, null)
            {
            }
            public PenStyle(Color penColor, DashCap penDashCap, DashStyle penDashStyle, float penDashOffset)
                : this(penColor, penDashCap, penDashStyle, penDashOffset, null)
            {
            }
            public PenStyle(Color penColor, DashCap penDashCap, DashStyle penDashStyle, float penDashOffset, float[] penDashPatern)
            {
                _penColor = penColor;
                _penDashStyle = penDashStyle;
                if (penDashOffset != -1)
                {
                    _penDashOffset = penDashOffset;
                }
                _penDashPatern = penDashPatern;
                _penDashCap = penDashCap;
            }

            /// <summary>
            /// Builds a new Pen each call; an unset offset or null pattern leaves the Pen's own
            /// defaults in place.
            /// </summary>
            public static Pen CreatePen(PenStyle penStyle)
            {
                Pen newPen = new Pen(penStyle._penColor);
                newPen.DashStyle = penStyle._penDashStyle;
                if (penStyle._penDashOffset >= 0)
                {
                    newPen.DashOffset = penStyle._penDashOffset;
                }
                if (penStyle._penDashPatern != null)
                {
                    newPen.DashPattern = penStyle._penDashPatern;
                }
                newPen.DashCap = penStyle._penDashCap;
                return newPen;
            }
        }

        /* class CurvePoint is used to define a single point to be drawn on the curve */
        public class CurvePoint : ChartObject
        {
            public object SourceObject
            {
                get { return _sourceObject; }
                set { _sourceObject = value; }
            }

            public Curve PointsCurve
            {
                get { return _pointsCurve; }
            }

            /// <summary>
            /// Any object the caller attaches to the point; the curve only stores it.
            /// </summary>
            protected object _sourceObject;
            protected Curve _pointsCurve;
            protected float _coord_X;
            protected float _coord_Y;
            protected bool _drawSegmentFromPrevPoint;
            /// <summary>
            /// Written by ConfigureCurvePoint and read by drawing and hit testing.
            /// </summary>
            protected float _locationOnPanel_X;
            protected float _locationOnPanel_Y;
            /// <summary>
            /// The shorter constructors default to a path point with a segment from the previous
            /// point.
            /// </summary>
            public CurvePoint(Curve pointsCurve, float coord_X, float coord_Y)
                : this(pointsCurve, coord_X, coord_Y, CurvePointStatus.PartOfCurvePathPoint, true)
            {
            }
            public CurvePoint(Curve pointsCurve, float coord_X, float coord_Y, CurvePointStatus curvePointStatus)
                : this(pointsCurve, coord_X, coord_Y, curvePointStatus, true)
            {
            }
            public CurvePoint(Curve pointsCurve, float coord_X, float coord_Y, CurvePointStatus curvePointStatus, bool drawSegmentFromPrevPoint)
            {
                _pointsCurve = pointsCurve;
                _coord_X = coord_X;
                _coord_Y = coord_Y;
                _curvePointStatus = curvePointStatus;
                _drawSegmentFromPrevPoint = drawSegmentFromPrevPoint;
            }

            public override ChartBase ParentChart
            {
                get { return _pointsCurve.ParentChart; }
            }

            protected CurvePointStatus _curvePointStatus;
            public CurvePointStatus CurrCurvePointStatus
            {
                get { return _curvePointStatus; }
                set { _curvePointStatus = value; }
            }

            public static Color SelectedCurvePointColor
            {
                get { return _selectedCurvePointColor; }
            }

            /// <summary>
            /// Changing a coordinate doesn't move the panel location until the next ConfigureCurve,
            /// and segments keep the intercept and slope computed when they were built.
            /// </summary>
            public float Coord_X
            {
                get { return _coord_X; }
                set { _coord_X = value; }
            }

            public float Coord_Y
            {
                get { return _coord_Y; }
                set { _coord_Y = value; }
            }

            /* Place of point on VISUAL screen */
            public float LocationOnPanel_X
            {
                get { return _locationOnPanel_X; }
                set { _locationOnPanel_X = value; }
            }

            public float LocationOnPanel_Y
            {
                get { return _locationOnPanel_Y; }
                set { _locationOnPanel_Y = value; }
            }

            public bool DrawSegmentFromPrevPoint
            {
                get { return _drawSegmentFromPrevPoint; }
            }

            /// <summary>
            /// Each point starts with the curve's static circle-mark color and can override it.
            /// </summary>
            protected Color _circleMarkedCurvePointColor = Curve.CircleMarkedCurvePointColor;
            public Color CircleMarkedCurvePointColor
            {
                get
                {
                    return _circleMarkedCurvePointColor;
                }
                set
                {
                    _circleMarkedCurvePointColor = value;
                }
            }
        }

        /* class CurveSegment is used to define a segment to be drawn on the curve from the previous point */
        public class CurveSegment : ChartObject
        {
            protected Curve _segmentsCurve;
            protected CurvePoint _point1;
            protected CurvePoint _point2;
            protected double _segmentIntercept;
            protected double _segmentSlope;
            /// <summary>
            /// Intercept and slope are computed once, from data coordinates, when the segment is
            /// built.
            /// </summary>
            public CurveSegment(Curve segmentsCurve, CurvePoint point1, CurvePoint point2)
            {
                _segmentsCurve = segmentsCurve;
                _point1 = point1;
                _point2 = point2;
                // When the two X values differ, the helper fills both fields; a near-vertical case
                // there sets both to float.MaxValue.
                if (Math.Abs(_point2.Coord_X - _point1.Coord_X) > 0)
                {
                    FindLinearSegmentInterceptAndSlope(
                        _point1.Coord_X, _point1.Coord_Y, _point2.Coord_X, _point2.Coord_Y,
                        out _segmentIntercept, out _segmentSlope);
                }
                else
                {
                    // Equal X values mark a vertical segment with double.MaxValue as slope; the
                    // intercept stays 0.
                    _segmentSlope = double.MaxValue;
                }
            }

            public override ChartBase ParentChart
            {
                get { return _segmentsCurve.ParentChart; }
            }

            /******** Read-Only Instance Members ********/

            public Curve SegmentsCurve
            {
                get { return _segmentsCurve; }
            }

            public CurvePoint Point1
            {
                get { return _point1; }
            }

            public CurvePoint Point2
            {
                get { return _point2; }
            }

            public double SegmentIntercept
            {
                get { return _segmentIntercept; }
            }

            public double SegmentSlope
            {
                get { return _segmentSlope; }
            }

            /// <summary>
            /// True at or beyond the float range, so both the double.MaxValue and float.MaxValue
            /// markers count as infinite.
            /// </summary>
            public static bool SegmentSlopeIsInfinitellyLarge(double segmentsSlope)
            {
                return (segmentsSlope <= float.MinValue ||
                        segmentsSlope >= float.MaxValue);
            }

            /// <summary>
            /// Returns false for a near-vertical segment, otherwise the line through both points.
            /// Points (2, 3) and (4, 7) give slope 2 and intercept -1.
            /// </summary>
            public static bool FindLinearSegmentInterceptAndSlope(
                double point1_X, double point1_Y,
                double point2_X, double point2_Y,
                out double segmentIntercept, out double segmentSloppe)
            {
                const double deltaXToLowInY_Error = 0.00001;
                const double deltaYToLowInY_Error = 0.00001;

                // The tolerance is relative to point1_X: with X1 = 1000 and X2 = 1000.005 the gap
                // 0.005 is below 0.01, so the segment counts as vertical. When point1_X is zero or
                // negative the threshold is not positive and this test never fires.
                if (Math.Abs(point1_X - point2_X) < deltaXToLowInY_Error * point1_X)
                {
                    segmentIntercept = float.MaxValue;
                    segmentSloppe = float.MaxValue;
                    return false;
                }

                // Same relative test on Y: a near-flat segment gets slope 0 and intercept
                // point1_Y; it never fires for Y values of zero or below.
                if (Math.Abs(point1_Y - point2_Y) < deltaYToLowInY_Error * point1_Y)
                {
                    segmentIntercept = point1_Y;
                    segmentSloppe = 0;
                }
                else
                {
                    segmentSloppe = (point2_Y - point1_Y) / (point2_X - point1_X);
                    segmentIntercept = point1_Y - point1_X * segmentSloppe;
                }
                return true;
            }
        }

        /* class CurveLegend is an internal class used to define a special legend for the Curve
        */

        public class CurveLegend : ChartObject
        {
            protected Curve _curve;
            protected string _legendText;

            /// <summary>
            /// Set from outside; it moves the text right through Text_Left.
            /// </summary>
            protected int _curveSectionLength;
            protected float _leftMost_X;
            protected float _rightMost_X;
            protected float _lowerMost_Y;
            protected float _upperMost_Y;

            /// <summary>
            /// Static, so all legends share the same one-unit padding on every side.
            /// </summary>
            protected static Padding _legendsPadding = new Padding(1);
            protected static int _curveLineLength = 20;
            protected static int _horDistanceBetweenLineAndText = 3;

            public static Padding LegendsPadding
            {
                get { return _legendsPadding; }
            }

            public CurveLegend(Curve curve, string legendText)
            {
                _curve = curve;
                _legendText = legendText;
            }

            public Curve Curve
            {
                get { return _curve; }
            }

            public string LegendText
            {
                get { return _legendText; }
            }

            public float LeftMost_X
            {
                get { return _leftMost_X; }
                set { _leftMost_X = value; }
            }

            public float RightMost_X
            {
                get { return _rightMost_X; }
                set { _rightMost_X = value; }
            }

            public float LowerMost_Y
            {
                get { return _lowerMost_Y; }
                set { _lowerMost_Y = value; }
            }

            public float UpperMost_Y
            {
                get { return _upperMost_Y; }
                set { _upperMost_Y = value; }
            }

            /// <summary>
            /// LeftMost_X is truncated before the padding is added: 10.7 gives 11.
            /// </summary>
            public int CurveSection_Left
            {
                get { return ((int)LeftMost_X + _legendsPadding.Left); }
            }

            public int Text_Left
            {
                // With left 11, section length 20 and gap 3, the text starts at 34.
                get { return (CurveSection_Left + _curveSectionLength + HorDistanceBetweenLineAndText); }
            }

            public int Text_Top
            {
                get { return ((int)UpperMost_Y + _legendsPadding.Top); }
            }

            public static int CurveLineLength
            {
                get { return _curveLineLength; }
                set { _curveLineLength = value; }
            }

            public static int HorDistanceBetweenLineAndText
            {
                get { return _horDistanceBetweenLineAndText; }
                set { _horDistanceBetweenLineAndText = value; }
            }

            public int CurveSectionLength
            {
                get { return _curveSectionLength; }
                set { _curveSectionLength = value; }
            }

            /// <summary>
            /// Screen Y grows downward, so the upper edge is the smaller Y; edges count as inside.
            /// </summary>
            public bool PointIsWithinLegendArea(float X, float Y)
            {
                return (X >= _leftMost_X && X <= this.RightMost_X &&
                        Y >= _upperMost_Y && Y <= _lowerMost_Y);
            }

            public override ChartBase ParentChart
            {
                get { return this.Curve.ParentChart; }
            }

        }

        /* class CurvePointPathGenerator ia an abstract class to draw various curve points defined by the
         * derived classes as a path
        */

        public abstract class CurvePointPathGenerator
        {
            /// <summary>
            /// The base version only clears the path; DrawCurve passes the stored corner and the
            /// current side length.
            /// </summary>
            public virtual void InitCurvePointPath(GraphicsPath curvePointPath, float enclosingSquareLocation_X, float enclosingSquareLocation_Y, float enclosingSquareSedeLen)
            {
                curvePointPath.Reset();
            }

            /// <summary>
            /// DrawCurve skips InitCurvePointPath when this returns true.
            /// </summary>
            public virtual bool IsEmptyCurvePoint
            {
                get { return false; }
            }

            /// <summary>
            /// One shared instance of each generator serves every curve that picks it.
            /// </summary>
            protected static EmptyCurvePointPathGenerator _emptyCurvePointPathGenerator = new EmptyCurvePointPathGenerator();
            protected static RoundCurvePointPathGenerator _roundCurvePointPathGenerator = new RoundCurvePointPathGenerator();
            protected static SquareCurvePointPathGenerator _squareCurvePointPathGenerator = new SquareCurvePointPathGenerator();
            protected static TriangularCurvePointPathGenerator _triangularCurvePointPathGenerator = new TriangularCurvePointPathGenerator();
            protected static DiamondCurvePointPathGenerator _diamondCurvePointPathGenerator = new DiamondCurvePointPathGenerator();

            public static EmptyCurvePointPathGenerator EmptyCurvePointGenerator
            {
                get { return _emptyCurvePointPathGenerator; }
            }

            public static RoundCurvePointPathGenerator RoundCurvePointGenerator
            {
                get { return _roundCurvePointPathGenerator; }
            }

            public static SquareCurvePointPathGenerator SquareCurvePointGenerator
            {
                get { return _squareCurvePointPathGenerator; }
            }

            public static TriangularCurvePointPathGenerator TriangularCurvePointGenerator
            {
                get { return _triangularCurvePointPathGenerator; }
            }

            public static DiamondCurvePointPathGenerator DiamondCurvePointGenerator
            {
                get { return _diamondCurvePointPathGenerator; }
            }

            /* hidden constructor to avoid the class instantiation */
            protected CurvePointPathGenerator() { }
        }

        /// <summary>
        /// Groups curves so that selecting one curve marks every curve in the group as selected
        /// through CurveIsSelected.
        /// </summary>
        public class CurvesGroup : ChartObject
        {
            /// <summary>
            /// Only stored and returned here.
            /// </summary>
            protected object _selectedObjectInCurvesGroup;
            protected string _groupName;
            protected string _descriptionOfCurvesInGroup;
            protected List<Curve> _curves = new List<Curve>(2);

            public CurvesGroup(string groupName, string descriptionOfCurvesInGroup)
            {
                _groupName = groupName;
                _descriptionOfCurvesInGroup = descriptionOfCurvesInGroup;
            }

            public object SelectedObjectInCurvesGroup
            {
                get { return _selectedObjectInCurvesGroup; }
                set { _selectedObjectInCurvesGroup = value; }
            }

            public string DescriptionOfCurvesInGroup
            {
                get { return _descriptionOfCurvesInGroup; }
                set { _descriptionOfCurvesInGroup = value; }
            }

            /// <summary>
            /// Sets the curve's group and appends it with no checks: adding a curve twice lists it
            /// twice, and moving it to another group leaves it in the old list.
            /// </summary>
            public void AddCurveToGroup(Curve curve)
            {
                curve._curveGroup = this;
                _curves.Add(curve);
            }

            public override ChartBase ParentChart
            {
                get {
                    // An empty group has no parent chart; otherwise the first curve's chart is
                    // used.
                    if (_curves.Count == 0)
                        return null;
                    else
                        return _curves[0].ParentChart;
                }
            }
        }

    }
}
