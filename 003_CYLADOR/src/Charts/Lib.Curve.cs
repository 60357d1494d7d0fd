/*
 * Models one chart curve and draws and hit-tests it on a CoordSystemChart: a list of points in
 * data coordinates, the straight segments linking them, the drawing style and an optional legend.
 * Points enter through AddCurvePoint, which also picks the earlier point a new segment starts
 * from. ConfigureCurve then maps every point to panel coordinates and records whether it lies
 * inside the coordinate system. DrawCurve paints clipped segments first and point markers on top,
 * and FindObjectOnCurveAt searches points, then segments, around a panel location. One
 * GraphicsPath per curve is built once per DrawCurve and moved from point to point, while a static
 * pen and matrix are shared by all curves.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CYLADOR.Charts
{
    public class Curve
    {
        #region Static member declarations.
        protected static DashStyle CurveStyle_WhenSelected = DashStyle.Dot;

        /// <summary>
        /// Default colour copied into each new CurvePoint's own circle-mark colour when the point
        /// is constructed; it has no setter, and changing a point's colour later does not touch it.
        /// </summary>
        protected static Color _circleMarkedCurvePointColor = Color.Yellow;
        public static Color CircleMarkedCurvePointColor
        {
            get { return _circleMarkedCurvePointColor; }
        }

        /// <summary>
        /// Marker colours used by DrawCurvePoint: a selected point is outlined in the selected
        /// colour, and a cross-marked point gets its diagonal cross in the crossed colour.
        /// </summary>
        protected static Color _selectedCurvePointColor = Color.Black;
        protected static Color _crossedCurvePointColor = Color.Black;

        /// <summary>
        /// Single pen shared by every curve for cross and circle marks; DrawCurve sets its width to
        /// the curve width and DrawCurvePoint overwrites colour and width before marks, so its
        /// settings carry from one mark to the next until changed again.
        /// </summary>
        protected static Pen _markedCurvePointsPen = new Pen(Color.Black, 1);

        // MATRICES
        protected static Matrix _graphicsPathTransformerMatrix = new Matrix();
        #endregion

        #region ClassPenStyle
        /// <summary>
        /// Bundles pen settings so a Curve can build its own Pen in its constructor; a dash offset
        /// of -1 and a null dash pattern both mean the Pen keeps its default for that setting.
        /// </summary>
        public class PenStyle
        {
            #region Constructors and related operations.
            public PenStyle(Color penColor, DashStyle penDashStyle)
                : this(penColor, DashCap.Flat, penDashStyle,
                        -1, null)
            {
            }

            public PenStyle(Color penColor, DashStyle penDashStyle, float penDashOffset)
                : this(penColor, DashCap.Flat, penDashStyle,
                        penDashOffset, null)
            {
            }

            public PenStyle(Color penColor, DashCap penDashCap, DashStyle penDashStyle)
                : this(penColor, penDashCap, penDashStyle,
                        -1, null)
            {
            }

            public PenStyle(Color penColor, DashCap penDashCap, DashStyle penDashStyle, float penDashOffset)
                : this(penColor, penDashCap, penDashStyle,
                        penDashOffset, null)
            {
            }

            /// <summary>
            /// Master constructor that the shorter overloads chain to, passing offset -1 and no
            /// pattern. When -1 is passed the offset field keeps its initial -1, so CreatePen later
            /// skips it; any other value is stored as given.
            /// </summary>
            public PenStyle(Color penColor, DashCap penDashCap, DashStyle penDashStyle, float penDashOffset, float[] penDashPatern)
            {
                this._penColor = penColor;
                this._penDashStyle = penDashStyle;
                if (penDashOffset != -1)
                    this._penDashOffset = penDashOffset;
                this._penDashPatern = penDashPatern;
                this._penDashCap = penDashCap;
            }
            #endregion

            #region Public properties.
            protected float _penDashOffset = -1;
            #endregion

            #region Public methods.
            /// <summary>
            /// Creates a new Pen from the style, owned by the caller. The offset is applied only
            /// when it is zero or more, so -1 and any other negative value are ignored, and the
            /// dash pattern only when one was given. Example: PenStyle(Color.Red, DashStyle.Dash)
            /// yields a red dashed pen of default width with flat dash caps and the default offset.
            /// </summary>
            public static Pen CreatePen(Curve.PenStyle penStyle)
            {
                Pen pen = new Pen(penStyle._penColor);
                pen.DashStyle = penStyle._penDashStyle;
                if (penStyle._penDashOffset >= 0)
                    pen.DashOffset = penStyle._penDashOffset;
                if (penStyle._penDashPatern != null)
                    pen.DashPattern = penStyle._penDashPatern;
                pen.DashCap = penStyle._penDashCap;
                return pen;
            }
            #endregion

            #region Member declarations.
            protected Color _penColor;
            protected DashStyle _penDashStyle;

            protected DashCap _penDashCap;

            protected float[] _penDashPatern;
            #endregion
        }
        #endregion


        /// <summary>
        /// Drawing switches held in the top bits of a uint, combined with |. DrawCurvePoint tests
        /// DrawHallowCurvePointsAndLines as a whole, so hollow markers need all three bits, not
        /// CurvePointsAreHallow alone.
        /// </summary>
        [Flags]
        public enum CurveOptions : uint
        {
            DrawCurvePoints = 0x80000000,
            DrawCurveLines = 0x40000000,  // Connect subsequent points with straight lines to form a curve.
            CurvePointsAreHallow = 0x20000000,
            DrawNonHallowCurvePointsAndLines = DrawCurvePoints | DrawCurveLines,
            DrawHallowCurvePointsAndLines = DrawCurvePoints | DrawCurveLines | CurvePointsAreHallow,
        }

        /// <summary>
        /// Per-point flags. Each _RESET_MASK is the bitwise complement of the matching _SET_MASK
        /// and is applied with &amp;= to clear that one bit while keeping the rest; for example,
        /// status &amp; PointIsSelected_RESET_MASK drops only 0x80000000.
        /// </summary>
        [Flags]
        public enum CurvePointStatus : uint
        {
            PointIsSelected_SET_MASK = 0x80000000,
            PointIsPartOfCurvePath_SET_MASK = 0x40000000, // Sometimes, it is advantageous to display single distinct
                                                    // points on a curve instead of the curve itself.
            PointIsWithinCoordSysBounds_SET_MASK = 0x20000000,
            PointIsCrossMarked_SET_MASK = 0x10000000,
            PointIsCircleMarked_SET_MASK = 0x8000000,

            PointIsSelected_RESET_MASK = 0x7FFFFFFF,
            PointIsPartOfCurvePath_RESET_MASK = 0xBFFFFFFF,
            PointIsWithinCoordSysBounds_RESET_MASK = 0xDFFFFFFF,
            PointIsCrossMarked_RESET_MASK = 0xEFFFFFFF,
            PointIsCircleMarked_RESET_MASK = 0xF7FFFFFF,

            /// <summary>
            /// The two presets combine flag bits with a low tag bit. PartOfCurvePathPoint carries
            /// the path bit, the within-bounds bit and low bit 1; SeparateFromCurvePoint carries
            /// the within-bounds bit and low bit 2. AddCurvePoint tests against
            /// PartOfCurvePathPoint's bits, so a separate point never starts or ends a segment.
            /// </summary>
            PartOfCurvePathPoint = 0x60000001,
            SeparateFromCurvePoint = 0x20000002
        }

        #region ClassCurvePoint
        /// <summary>
        /// Data point serves as a link between 'model' and 'view' within one CYLADOR.Charts.Curve.
        /// </summary>
        public class CurvePoint
        {
            #region Public properties.
            /// <summary>
            /// Optional caller object behind this point; it lets the caller map a CurvePoint
            /// returned by FindObjectOnCurveAt back to its own data. AddCurvePoint sets it only
            /// when a non-null object is passed.
            /// </summary>
            protected Object _sourceObject;
            public Object SourceObject
            {
                set
                {
                    this._sourceObject = value;
                }
                get
                {
                    return this._sourceObject;
                }
            }

            protected Curve _pointsCurve;
            public Curve PointsCurve
            {
                get
                {
                    return this._pointsCurve;
                }
            }
            #endregion

            #region Constructors and related operations.
            /// <summary>
            /// Constructor
            /// </summary>
            public CurvePoint(Curve pointsCurve, float coord_X, float coord_Y)
                : this(pointsCurve, coord_X, coord_Y,
                    CurvePointStatus.PartOfCurvePathPoint, true)
            {
            }
            public CurvePoint(Curve pointsCurve, float coord_X, float coord_Y, CurvePointStatus curvePointStatus)
                : this(pointsCurve, coord_X, coord_Y,
                    curvePointStatus, true)
            {
            }

            /// <summary>
            /// Per-point circle-mark colour, taken from Curve.CircleMarkedCurvePointColor when the
            /// point is created. DrawCurvePoint uses it when the circle-mark bit is set and the
            /// point is not selected.
            /// </summary>
            protected Color _circleMarkedCurvePointColor = Curve.CircleMarkedCurvePointColor;
            /// <summary>
            /// Stores values only. The panel location stays zero, and the within-bounds bit keeps
            /// whatever the given status carries, until Curve.ConfigureCurvePoint runs. The shorter
            /// overloads pass a true segment flag, though AddCurvePoint may already have forced it
            /// false before calling.
            /// </summary>
            public CurvePoint(Curve pointsCurve, float coord_X, float coord_Y, CurvePointStatus curvePointStatus, Boolean drawSegmentFromPrevPoint)
            {
                this._pointsCurve = pointsCurve;
                this._coord_X = coord_X;
                this._coord_Y = coord_Y;
                this._curvePointStatus = curvePointStatus;
                this._drawSegmentFromPrevPoint = drawSegmentFromPrevPoint;
            }
            #endregion

            #region Public properties.
            /// <summary>
            /// Status flags written by AddCurvePoint, ConfigureCurvePoint (within-bounds bit),
            /// DrawCurvePoint (selected bit) and SetCurvePointStatus (whole value); the setter
            /// replaces all bits at once.
            /// </summary>
            protected CurvePointStatus _curvePointStatus;
            public CurvePointStatus CurrCurvePointStatus
            {
                get
                {
                    return this._curvePointStatus;
                }
                set
                {
                    this._curvePointStatus = value;
                }
            }
            /// <summary>
            /// Shared colour for selected markers, exposed here from the outer Curve class without
            /// a setter.
            /// </summary>
            public static Color SelectedCurvePointColor
            {
                get
                {
                    return _selectedCurvePointColor;
                }
            }

            /// <summary>
            /// Data coordinates as given to AddCurvePoint. A segment computes its slope and
            /// intercept from them once, when it is built, and the panel location is derived only
            /// in ConfigureCurvePoint. A later change therefore shows up in neither until those run
            /// again, and segment values are never recomputed.
            /// </summary>
            protected Single _coord_X;
            protected Single _coord_Y;
            protected Boolean _drawSegmentFromPrevPoint;

            public Single Coord_X
            {
                get { return this._coord_X; }
                set { this._coord_X = value; }
            }
            public Single Coord_Y
            {
                get { return this._coord_Y; }
                set { this._coord_Y = value; }
            }

            /// <summary>
            /// Panel position filled by ConfigureCurvePoint from the chart's conversions; marker
            /// drawing, in-bounds segment drawing and hit-testing read these rather than the data
            /// coordinates.
            /// </summary>
            protected Single _locationOnPanel_X;
            protected Single _locationOnPanel_Y;

            public Single LocationOnPanel_X
            {
                get { return this._locationOnPanel_X; }
                set { this._locationOnPanel_X = value; }
            }

            public Single LocationOnPanel_Y
            {
                get { return this._locationOnPanel_Y; }
                set { this._locationOnPanel_Y = value; }
            }

            /// <summary>
            /// True only when AddCurvePoint kept the request to link this point to an earlier one;
            /// whether a segment was actually created also depended on finding an earlier path
            /// point.
            /// </summary>
            public Boolean DrawSegmentFromPrevPoint
            {
                get
                {
                    return this._drawSegmentFromPrevPoint;
                }
            }
            #endregion

            #region Public methods.
            public Color CircleMarkedCurvePointColor
            {
                get
                {
                    return this._circleMarkedCurvePointColor;
                }
                set
                {
                    this._circleMarkedCurvePointColor = value;
                }
            }
            #endregion
        }
        #endregion

        #region ClassCurveSegment
        /// <summary>
        /// Straight piece of the curve between two points, built by AddCurvePoint. The line y =
        /// intercept + slope * x is kept in data coordinates for clipping in DrawCurve, while
        /// hit-testing recomputes a slope from panel positions.
        /// </summary>
        public class CurveSegment
        {
            #region Constructors and related operations.
            /// <summary>
            /// Exactly equal X values skip the helper; otherwise the helper may still treat the
            /// segment as vertical through its own relative tolerance, and in that case it also
            /// writes Single.MaxValue to both fields.
            /// </summary>
            public CurveSegment(Curve segmentsCurve, CurvePoint point1, CurvePoint point2)
            {
                this._segmentsCurve = segmentsCurve;
                this._point1 = point1;
                this._point2 = point2;
                // For equal X values the intercept and slope are set to Single.MaxValue, the
                // vertical marker.
                if ((System.Math.Abs(this._point2.Coord_X - this._point1.Coord_X)) > 0)
                    FindLinearSegmentInterceptAndSlope(this._point1.Coord_X, this._point1.Coord_Y, this._point2.Coord_X, this._point2.Coord_Y, out this._segmentIntercept, out this._segmentSlope);
                else
                    this._segmentIntercept = this._segmentSlope = Single.MaxValue;
            }
            #endregion

            #region Public properties.
            protected Curve _segmentsCurve;
            public Curve SegmentsCurve
            {
                get
                {
                    return this._segmentsCurve;
                }
            }

            protected CurvePoint _point1;
            public CurvePoint Point1
            {
                get
                {
                    return this._point1;
                }
            }

            protected CurvePoint _point2;
            public CurvePoint Point2
            {
                get
                {
                    return this._point2;
                }
            }

            /// <summary>
            /// Intercept and slope both hold Single.MaxValue, widened to Double, when the segment
            /// is treated as vertical; test for this with SegmentSlopeIsInfinitellyLarge rather
            /// than by comparing with infinity.
            /// </summary>
            protected Double _segmentIntercept;
            public Double SegmentIntercept
            {
                get
                {
                    return this._segmentIntercept;
                }
            }

            protected Double _segmentSlope;
            public Double SegmentSlope
            {
                get
                {
                    return this._segmentSlope;
                }
            }

            /// <summary>
            /// Recognises the vertical marker: any value at or beyond the float range counts.
            /// Single.MaxValue from the constructor therefore returns true, while a real slope such
            /// as 1e6 returns false.
            /// </summary>
            public static Boolean SegmentSlopeIsInfinitellyLarge(Double segmentsSlope)
            {
                return (segmentsSlope <= Single.MinValue) || (segmentsSlope >= Single.MaxValue);
            }
            #endregion

            #region Public methods.
            /// <summary>
            /// Fits the line through two points in data coordinates. It returns false only for the
            /// vertical case, with both outputs set to Single.MaxValue, and true otherwise.
            /// Example: (1, 2) and (3, 6) give slope (6 - 2) / (3 - 1) = 2 and intercept 2 - 1 * 2
            /// = 0.
            /// </summary>
            public static Boolean FindLinearSegmentInterceptAndSlope(Double point1_X, Double point1_Y, Double point2_X, Double point2_Y, out Double segmentIntercept, out Double segmentSloppe)
            {
                Double diff;
                diff = System.Math.Abs(point1_X - point2_X);
                // X values count as equal when they differ by less than a 1e-5 share of point1_X;
                // for point1_X = 1000, any point2_X within 0.01 makes the line vertical. The
                // threshold scales with point1_X, so for point1_X at or below zero it is not
                // positive and this branch is not taken.
                if (diff < (point1_X * 0.00001))
                {
                    segmentIntercept = Single.MaxValue;
                    segmentSloppe = Single.MaxValue;
                    return false;
                }

                diff = System.Math.Abs(point1_Y - point2_Y);
                // Likewise, Y values within a 1e-5 share of point1_Y give a horizontal line with
                // slope 0 and intercept point1_Y; for example (0, 500) and (10, 500.001).
                if (diff < (point1_Y * 0.00001))
                {
                    segmentIntercept = point1_Y;
                    segmentSloppe = 0;
                }
                else
                {
                    segmentSloppe = (point2_Y - point1_Y) / (point2_X - point1_X);
                    segmentIntercept = point1_Y - (point1_X * segmentSloppe);
                }
                return true;
            }
            #endregion
        }
        #endregion

        #region ClassCurveLegend
        /// <summary>
        /// Layout box for one legend entry: a short sample of the curve followed by its text. The
        /// four edge values and the section length are set from outside, and the derived properties
        /// give drawing positions in whole pixels.
        /// </summary>
        public class CurveLegend
        {
            #region Constructors and finalizers.
            public CurveLegend(Curve curve, String legendText)
            {
                this._curve = curve;
                this._legendText = legendText;
            }
            #endregion

            #region Public properties.
            protected Curve _curve;
            public Curve Curve
            {
                get { return this._curve; }
            }

            protected String _legendText;
            public String LegendText
            {
                get { return this._legendText; }
            }

            protected int _curveSectionLength;

            protected Single _leftMost_X;
            protected Single _rightMost_X;
            protected Single _lowerMost_Y;
            protected Single _upperMost_Y;

            /// <summary>
            /// Padding is a value type, so LegendsPadding returns a copy and the one-pixel padding
            /// can be changed only here.
            /// </summary>
            protected static Padding _legendsPadding = new Padding(1);
            public static Padding LegendsPadding
            {
                get
                {
                    return _legendsPadding;
                }
            }

            /// <summary>
            /// Default sample length and the gap between sample and text, both shared by all
            /// legends; Text_Left uses the per-legend CurveSectionLength, not _curveLineLength.
            /// </summary>
            protected static int _curveLineLength = 20;
            protected static int _horDistanceBetweenLineAndText = 3;
            #endregion

            #region Getter and setter properties.
            public Single LeftMost_X
            {
                get
                {
                    return this._leftMost_X;
                }
                set
                {
                    this._leftMost_X = value;
                }
            }
            public Single RightMost_X
            {
                get
                {
                    return this._rightMost_X;
                }
                set
                {
                    this._rightMost_X = value;
                }
            }
            public Single LowerMost_Y
            {
                get
                {
                    return this._lowerMost_Y;
                }
                set
                {
                    this._lowerMost_Y = value;
                }
            }
            public Single UpperMost_Y
            {
                get
                {
                    return this._upperMost_Y;
                }
                set
                {
                    this._upperMost_Y = value;
                }
            }
            #endregion

            #region Static properties.
            /// <summary>
            /// Left edge of the curve sample: the box's left edge truncated to an integer, plus the
            /// left padding. LeftMost_X 10.7 with padding 1 gives 11.
            /// </summary>
            public int CurveSection_Left
            {
                get
                {
                    return (Int32)this.LeftMost_X + _legendsPadding.Left;
                }
            }

            /// <summary>
            /// Text starts after the sample and the shared gap: with CurveSection_Left 11, section
            /// length 20 and gap 3, the text begins at 34.
            /// </summary>
            public int Text_Left
            {
                get
                {
                    return this.CurveSection_Left + this._curveSectionLength + Curve.CurveLegend.HorDistanceBetweenLineAndText;
                }
            }

            /// <summary>
            /// Top of the text, truncated like CurveSection_Left; the vertical axis grows downward,
            /// so UpperMost_Y is the smaller Y value.
            /// </summary>
            public int Text_Top
            {
                get
                {
                    return (Int32)this.UpperMost_Y + _legendsPadding.Top;
                }
            }

            public static int CurveLineLength
            {
                set
                {
                    _curveLineLength = value;
                }
                get
                {
                    return _curveLineLength;
                }
            }

            public static int HorDistanceBetweenLineAndText
            {
                set
                {
                    _horDistanceBetweenLineAndText = value;
                }
                get
                {
                    return _horDistanceBetweenLineAndText;
                }
            }

            public int CurveSectionLength
            {
                set
                {
                    this._curveSectionLength = value;
                }
                get
                {
                    return this._curveSectionLength;
                }
            }
            #endregion

            #region Public methods.
            /// <summary>
            /// Inclusive hit test in the same downward-growing coordinates: X between the left and
            /// right edges and Y between UpperMost_Y and LowerMost_Y. If the edges were never set
            /// they are all zero, and only (0, 0) matches.
            /// </summary>
            public bool PointIsWithinLegendArea(Single X, Single Y)
            {
                return ((X >= this._leftMost_X) && (X <= this.RightMost_X) && (Y >= this._upperMost_Y) && (Y <= this._lowerMost_Y));
            }
            #endregion
        }
        #endregion

        #region ClassCurvePointPathGenerator
        /// <summary>
        /// Base for marker shape builders. A curve builds its marker path once per DrawCurve
        /// through InitCurvePointPath, at the current square location and side length, and
        /// afterwards only translates it; the base version just clears the path. The static
        /// properties hand out one shared instance of each shape, so one instance serves every
        /// curve that picks that shape.
        /// </summary>
        public abstract class CurvePointPathGenerator
        {
            #region Public methods.
            public virtual void InitCurvePointPath(GraphicsPath curvePointPath,
                Single enclosingSquareLocation_X, Single enclosingSquareLocation_Y,
                Single enclosingSquareSedeLen)
            {
                curvePointPath.Reset();
            }

            /// <summary>
            /// DrawCurve skips InitCurvePointPath when this is true; the base returns false.
            /// </summary>
            public virtual Boolean IsEmptyCurvePoint
            {
                get
                {
                    return false;
                }
            }
            #endregion

            #region Public properties.
            // EMPTY
            protected static EmptyCurvePointPathGenerator _emptyCurvePointPathGenerator = new EmptyCurvePointPathGenerator();
            /// <summary>
            /// Instance the Curve constructor substitutes when point drawing is off, so the
            /// generator field is not null in that case.
            /// </summary>
            public static EmptyCurvePointPathGenerator EmptyCurvePointGenerator
            {
                get
                {
                    return _emptyCurvePointPathGenerator;
                }
            }

            // ROUNDED
            protected static RoundCurvePointPathGenerator _roundCurvePointPathGenerator = new RoundCurvePointPathGenerator();
            public static RoundCurvePointPathGenerator RoundCurvePointGenerator
            {
                get
                {
                    return _roundCurvePointPathGenerator;
                }
            }

            // SQUARE
            protected static SquareCurvePointPathGenerator _squareCurvePointPathGenerator = new SquareCurvePointPathGenerator();
            public static SquareCurvePointPathGenerator SquareCurvePointGenerator
            {
                get
                {
                    return _squareCurvePointPathGenerator;
                }
            }

            // TRIANGULAR
            protected static TriangularCurvePointPathGenerator _triangularCurvePointPathGenerator = new TriangularCurvePointPathGenerator();
            public static TriangularCurvePointPathGenerator TriangularCurvePointGenerator
            {
                get
                {
                    return _triangularCurvePointPathGenerator;
                }
            }

            // DIAMOND
            protected static DiamondCurvePointPathGenerator _diamondCurvePointPathGenerator = new DiamondCurvePointPathGenerator();
            public static DiamondCurvePointPathGenerator DiamondCurvePointGenerator
            {
                get
                {
                    return _diamondCurvePointPathGenerator;
                }
            }
            #endregion

            #region Constructors and related operations.
            /// <summary>
            /// Protected, so only subclasses create instances.
            /// </summary>
            protected CurvePointPathGenerator()
            {
            }
            #endregion
        }
        #endregion

        #region ClassCurvesGroup
        /// <summary>
        /// Named set of curves treated as one for selection: Curve.CurveIsSelected is true for
        /// every member of the selected curve's group.
        /// </summary>
        public class CurvesGroup
        {
            #region Public properties.
            protected Object _selectedObjectInCurvesGroup = null;
            public Object SelectedObjectInCurvesGroup
            {
                set
                {
                    this._selectedObjectInCurvesGroup = value;
                }
                get
                {
                    return this._selectedObjectInCurvesGroup;
                }
            }

            protected String _groupName;
            protected String _descriptionOfCurvesInGroup;
            protected List<Curve> _curves = new List<Curve>(2);
            #endregion

            #region Constructors and related operations.
            /// <summary>
            /// Constructor
            /// </summary>
            public CurvesGroup(String groupName, String descriptionOfCurvesInGroup)
            {
                this._groupName = groupName;
                this._descriptionOfCurvesInGroup = descriptionOfCurvesInGroup;
            }
            #endregion

            #region Getter and setter properties.
            public String DescriptionOfCurvesInGroup
            {
                get { return this._descriptionOfCurvesInGroup; }
                set { this._descriptionOfCurvesInGroup = value; }
            }
            #endregion

            #region Public methods.
            /// <summary>
            /// Links both ways: sets the curve's group reference, then appends the curve. A curve
            /// added twice appears twice in the list, and adding it to a second group repoints its
            /// reference while the first group's list still holds it.
            /// </summary>
            public void AddCurveToGroup(Curve curve)
            {
                curve._curveGroup = this;
                this._curves.Add(curve);
            }
            #endregion
        }
        #endregion

        #region Member declarations.
        /// <summary>
        /// Member declarations.
        /// </summary>
        protected int _curveId;
        public int CurveId
        {
            get { return this._curveId; }
            set { this._curveId = value; }
        }

        /// <summary>
        /// Chooses which Y axis of the chart this curve's Y values are converted against; it is
        /// passed to every Y conversion and to segment clipping.
        /// </summary>
        protected Boolean _isCurveInFirstCoordSystem = true;
        public bool IsCurveInFirstCoordSystem
        {
            get
            {
                return this._isCurveInFirstCoordSystem;
            }
        }

        /// <summary>
        /// Chart that converts coordinates, clips segments and, through its ChartManager, reports
        /// the selected curve and point; ConfigureCurve, DrawCurve and CurveIsSelected all
        /// dereference it.
        /// </summary>
        protected CoordSystemChart _curveCoordSystemChart;
        public CoordSystemChart CurveCoordSystemChart
        {
            get { return this._curveCoordSystemChart; }
        }

        protected CurvesGroup _curveGroup;
        /// <summary>
        /// Copy of the constructor's options. CurveDrawOptions can change it later, but segments
        /// already built by AddCurvePoint stay, and the marker generator chosen in the constructor
        /// does not follow the change.
        /// </summary>
        protected CurveOptions _curveDrawOptions;

        protected String _curveDetailedDescription;
        public String CurveDetailedDescription
        {
            get { return this._curveDetailedDescription; }
        }

        /// <summary>
        /// Pen, colour and brush are created once in the constructor; DrawCurve reapplies the pen's
        /// colour and width on every call, and filled markers use the brush.
        /// </summary>
        protected Pen _curvePen;
        protected Color _curveColor;
        protected Brush _curveBrush;

        /// <summary>
        /// Points in insertion order, plus the segments AddCurvePoint built between them.
        /// FindObjectOnCurveAt stops scanning once it passes the query X, so it expects both lists
        /// ordered by increasing panel X.
        /// </summary>
        protected List<CurvePoint> _curvePoints = new List<CurvePoint>(10);
        protected List<CurveSegment> _curveSegments = new List<CurveSegment>(10);

        protected CurvePointPathGenerator _curvePointPathGenerator;

        protected Boolean _curveIsSelected = false;
        protected CurveLegend _curveLegend;

        /// <summary>
        /// Ширина кривой.
        /// </summary>
        protected Single _curveWidth;
        /// <summary>
        /// Текущая ширина кривой: _curveWidth + (IsSelected() ? 2 : 0);
        /// </summary>
        protected Single _curveWidth_Curr;

        /// <summary>
        /// Width settings: a fixed width above zero wins over the factor, and -1 means no fixed
        /// width, so ConfigureCurve computes the width as factor times the chart-supplied width.
        /// </summary>
        protected Single _curveWidthFactor = 1;
        protected Single _curveFixedWidth = -1;

        /// <summary>
        /// The one marker path of this curve. DrawCurve rebuilds it at
        /// _curvePointEnclosingRectLocation and DrawCurvePoint moves it from point to point, so
        /// that field must always hold the path's current square position.
        /// </summary>
        protected GraphicsPath _curvePointPath = new GraphicsPath();
        /// <summary>
        /// Side and half side of the square a marker fits into, in panel pixels; the half side
        /// centres the square on a point and sizes the point hit area.
        /// </summary>
        protected Single _curvePointEnclosingRectSideLen;
        protected Single _curvePointEnclosingRectSideHalfLen;
        protected PointF _curvePointEnclosingRectLocation = new PointF(0, 0);
        /// <summary>
        /// Fixed side length: above zero it is applied at once and ConfigureCurve leaves it alone;
        /// at or below zero, ConfigureCurve recomputes the side on each call.
        /// </summary>
        protected Single _curvePointEnclosingRectFixedSideLen = -1;
        public Single CurvePointEnclosingRectFixedSideLen
        {
            set
            {
                this._curvePointEnclosingRectFixedSideLen = value;
                if (this._curvePointEnclosingRectFixedSideLen > 0)
                {
                    this.CurvePointEnclosingRectSideLen = this._curvePointEnclosingRectFixedSideLen;
                }
            }
            get
            {
                return this._curvePointEnclosingRectFixedSideLen;
            }
        }
        public Single CurvePointEnclosingRectSideLen
        {
            get
            {
                return this._curvePointEnclosingRectSideLen;
            }
            protected set
            {
                this._curvePointEnclosingRectSideLen = value;
                // The half side is taken after truncating to an integer and shifting right by one,
                // so it is always whole: side 9 or 9.8 gives 4, and side 10.5 gives 5.
                this._curvePointEnclosingRectSideHalfLen = ((Int32)this._curvePointEnclosingRectSideLen) >> 1;
            }
        }

        /// <summary>
        /// Scale applied to the chart-supplied side length in ConfigureCurve when no fixed side is
        /// set; 1 uses the value as it is.
        /// </summary>
        protected Single _curvePointEnclosingRectSideLenFacor = 1;

        public Single CurveWidthFactor
        {
            set
            {
                this._curveWidthFactor = value;
            }
            get
            {
                return this._curveWidthFactor;
            }
        }

        public Single CurvePointEnclosingRectSideLenFacor
        {
            set
            {
                this._curvePointEnclosingRectSideLenFacor = value;
            }
            get
            {
                return this._curvePointEnclosingRectSideLenFacor;
            }
        }

        /// <summary>
        /// A positive value sets CurveWidth at once. Zero or a negative value only turns fixed
        /// width off, and the width keeps its current value until the next ConfigureCurve.
        /// </summary>
        public Single CurveFixedWidth
        {
            set
            {
                this._curveFixedWidth = value;
                if (this._curveFixedWidth > 0)
                {
                    this.CurveWidth = this._curveFixedWidth;
                }
            }
            get
            {
                return this._curveFixedWidth;
            }
        }

        public Single CurveWidth
        {
            get
            {
                return this._curveWidth;
            }
            protected set
            {
                this._curveWidth = value;
            }
        }
        #endregion

        #region Constructors and related operations.
        /// <summary>
        /// Constructors and related operations.
        /// </summary>
        public Curve(CoordSystemChart curveCoordSystemChart,
                        Boolean isCurveInFirstCoordSystem,
                        CurveOptions curveDrawOptions,
                        PenStyle penStyle, String curveLegendText, String curveDetailedDescription,
                        CurvePointPathGenerator curvePointPathGenerator)
        {
            // Pen, colour and brush all come from the style, and the brush uses the pen's colour,
            // so filled markers match the lines.
            this._curvePen = PenStyle.CreatePen(penStyle);
            this._curveColor = this._curvePen.Color;
            this._curveBrush = new SolidBrush(this._curveColor);

            this._curveCoordSystemChart = curveCoordSystemChart;
            this._isCurveInFirstCoordSystem = isCurveInFirstCoordSystem;
            this._curveDrawOptions = curveDrawOptions;

            // A legend is created only for non-empty text; otherwise Legend stays null.
            if ((curveLegendText != null) && (curveLegendText != ""))
            {
                this._curveLegend = new CurveLegend(this, curveLegendText);
            }

            if (curveDetailedDescription != null)
            {
                this._curveDetailedDescription = curveDetailedDescription;
            }

            // DrawCurvePoint method is looking for valid point generator to draw any curve point.
            // If the client does not request that the curve points were drawn,
            // then DrawCurvePoint method does not get to consider the consecutive statements of the same.
            // IN LINE WITH THAT, _curvePointPathGenerator should be always set to non-null.
            if ((curveDrawOptions & CurveOptions.DrawCurvePoints) != CurveOptions.DrawCurvePoints)
            {
                this._curvePointPathGenerator = Curve.CurvePointPathGenerator.EmptyCurvePointGenerator;
            }
            else
            {
                // When points are requested, the caller's generator is used as given; DrawCurve
                // calls IsEmptyCurvePoint on it, so it must not be null.
                this._curvePointPathGenerator = curvePointPathGenerator;
            }
        }

        /// <summary>
        /// Empties points and segments and clears the selection flag. Style, widths, legend, group
        /// and chart stay, so the curve can be refilled with AddCurvePoint and then ConfigureCurve.
        /// </summary>
        public void ResetCurve()
        {
            this._curveIsSelected = false;

            this._curvePoints.Clear();
            this._curveSegments.Clear();
        }
        #endregion

        #region Public methods.
        public CurvesGroup CurveGroup
        {
            get
            {
                return this._curveGroup;
            }
        }

        public CurveLegend Legend
        {
            get
            {
                return this._curveLegend;
            }
        }

        public Pen CurvePen
        {
            get
            {
                return this._curvePen;
            }
        }

        public Brush CurveBrush
        {
            get
            {
                return this._curveBrush;
            }
        }
        #endregion

        #region Public properties
        public void AddCurvePoint(Single X, Single Y, CurvePointStatus curvePointStatus)
        {
            this.AddCurvePoint(X, Y, curvePointStatus, true, null);
        }

        public void AddCurvePoint(Single X, Single Y, CurvePointStatus curvePointStatus, Boolean drawSegmentFromPrevPoint)
        {
            this.AddCurvePoint(X, Y, curvePointStatus, drawSegmentFromPrevPoint, null);
        }

        /// <summary>
        /// Adds one point and, when the point joins the path, a segment from the latest earlier
        /// path point. The point is appended only after the backward search, so the search never
        /// finds the new point itself.
        /// </summary>
        public void AddCurvePoint(Single X, Single Y, CurvePointStatus curvePointStatus, Boolean drawSegmentFromPrevPoint, Object sourceObject)
        {
            // Linking is dropped unless line drawing is on and the status includes every bit of
            // PartOfCurvePathPoint; a status of SeparateFromCurvePoint therefore never links.
            if (((this.CurveDrawOptions & CurveOptions.DrawCurveLines) != CurveOptions.DrawCurveLines)
                || ((curvePointStatus & CurvePointStatus.PartOfCurvePathPoint)
                    != CurvePointStatus.PartOfCurvePathPoint))
            {
                drawSegmentFromPrevPoint = false;
            }

            CurvePoint curvePoint = new CurvePoint(this, X, Y, curvePointStatus, drawSegmentFromPrevPoint);
            // With no earlier points, nothing is searched and no segment is made.
            if (drawSegmentFromPrevPoint && (this._curvePoints.Count > 0))
            {
                Int32 prevCurvePointIndex = this._curvePoints.Count - 1;
                Boolean prevCurvePointWasFound = false;
                CurvePoint prevPoint;
                do
                {
                    prevPoint = this._curvePoints[prevCurvePointIndex];
                    // The bounds bit is masked out of the pattern, so an earlier point qualifies
                    // by its path bit and low tag bit alone, even if ConfigureCurvePoint has since
                    // marked it outside. Example: after A (path) and B (separate), adding C (path)
                    // creates segment A–C and skips B.
                    if ((prevPoint.CurrCurvePointStatus & CurvePointStatus.PartOfCurvePathPoint & CurvePointStatus.PointIsWithinCoordSysBounds_RESET_MASK)
                            == (CurvePointStatus.PartOfCurvePathPoint & CurvePointStatus.PointIsWithinCoordSysBounds_RESET_MASK))
                    {
                        prevCurvePointWasFound = true;
                        break;
                    }
                    prevCurvePointIndex--;

                } while (prevCurvePointIndex >= 0);

                // If every earlier point is separate, the new point is added without a segment.
                if (prevCurvePointWasFound)
                {
                    this._curveSegments.Add(new CurveSegment(this, prevPoint, curvePoint));
                }
            }

            if (sourceObject != null)
            {
                curvePoint.SourceObject = sourceObject;
            }

            this._curvePoints.Add(curvePoint);
        }

        /// <summary>
        /// Asks the chart's manager on every call. The result is true when this is the selected
        /// curve, or when both curves belong to the same non-null group; with nothing selected it
        /// is false.
        /// </summary>
        public Boolean CurveIsSelected
        {
            get
            {
                Curve selectedCurve = this._curveCoordSystemChart.ChartManager.GetSelectedCurve();
                if (selectedCurve == null)
                    return false;
                return ((this == selectedCurve)
                        || ((selectedCurve.CurveGroup != null)
                                && (this.CurveGroup == selectedCurve.CurveGroup)));
            }
        }
        #endregion

        #region Protected methods.
        /// <summary>
        /// Maps one point to panel coordinates through the chart and records in its status whether
        /// both conversions succeeded. The location is written even when a conversion fails, using
        /// whatever value the chart returned, and the bounds bit is then cleared, so drawing treats
        /// the point as outside.
        /// </summary>
        protected void ConfigureCurvePoint(CurvePoint curvePoint)
        {
            Single screen_X;
            Single screen_Y;
            Boolean pointIsWithinCoordSysBounds = true;
            if (!this._curveCoordSystemChart.ConvertFrom_X_CoordinateToLocation(curvePoint.Coord_X, out screen_X))
                pointIsWithinCoordSysBounds = false;
            if (!this._curveCoordSystemChart.ConvertFrom_Y_CoordinateToLocation(this._isCurveInFirstCoordSystem, curvePoint.Coord_Y, out screen_Y))
                pointIsWithinCoordSysBounds = false;

            curvePoint.LocationOnPanel_X = screen_X;
            curvePoint.LocationOnPanel_Y = screen_Y;

            if (pointIsWithinCoordSysBounds)
            {
                curvePoint.CurrCurvePointStatus |= CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK;
            }
            else
            {
                curvePoint.CurrCurvePointStatus &= CurvePointStatus.PointIsWithinCoordSysBounds_RESET_MASK;
            }
        }
        #endregion

        #region Public methods.
        /// <summary>
        /// Must run after points are added and whenever the chart's scale changes, and before
        /// DrawCurve or FindObjectOnCurveAt, since both rely on the panel locations, width and
        /// marker size set here. Example: with factor 1.5 and chart width 2, the curve width
        /// becomes 3.
        /// </summary>
        public void ConfigureCurve(Single curvePointEnclosingRectSideLen, Single curveWidth)
        {
            // Curve's width setting.
            if (this.CurveFixedWidth <= 0)
            {
                if (this._curveWidthFactor == 1)
                {
                    this._curveWidth = curveWidth;
                }
                else
                {
                    this._curveWidth = this._curveWidthFactor * curveWidth;
                }
            }

            // Curve point's width setting.
            if (this.CurvePointEnclosingRectFixedSideLen <= 0)
            {
                if (this._curvePointEnclosingRectSideLenFacor == 1)
                {
                    this.CurvePointEnclosingRectSideLen = curvePointEnclosingRectSideLen;
                }
                else
                {
                    this.CurvePointEnclosingRectSideLen = curvePointEnclosingRectSideLen * this._curvePointEnclosingRectSideLenFacor;
                }
            }

            // Resets the marker square's origin, so the next DrawCurve builds the marker path at
            // (0, 0) and the translation steps in DrawCurvePoint start from there.
            this._curvePointEnclosingRectLocation.X = 0;
            this._curvePointEnclosingRectLocation.Y = 0;

            foreach (CurvePoint curvePoint in this._curvePoints)
            {
                ConfigureCurvePoint(curvePoint);
            }
        }

        /// <summary>
        /// Paints segments first and markers second, so markers lie on top of lines. A selected
        /// curve is drawn two pixels wider, while the shared marker pen gets the unwidened width.
        /// The marker path is built once here and reused for every point.
        /// </summary>
        public virtual void DrawCurve(Graphics graphics)
        {
            Boolean curveIsSelected = this.CurveIsSelected;
            Int32 curvePointCount = this._curvePoints.Count;

            // For the empty generator this step is skipped, and the path is left as it was.
            if (!this._curvePointPathGenerator.IsEmptyCurvePoint)
            {
                this._curvePointPathGenerator.InitCurvePointPath(this._curvePointPath,
                                                                this._curvePointEnclosingRectLocation.X,
                                                                this._curvePointEnclosingRectLocation.Y,
                                                                this._curvePointEnclosingRectSideLen);
            }

            if (curveIsSelected)
            {
                this._curveWidth_Curr = this._curveWidth + 2;
                this._curvePen.Color = this._curveColor;
            }
            else
            {
                this._curveWidth_Curr = this._curveWidth;
                this._curvePen.Color = this._curveColor;
            }
            this._curvePen.Width = this._curveWidth_Curr;
            _markedCurvePointsPen.Width = this._curveWidth;

            CurvePoint curvePoint;
            if ((this._curveDrawOptions & CurveOptions.DrawCurveLines) == CurveOptions.DrawCurveLines)
            {
                // BEGIN CODE BLOCK LINE DRAWING.
                foreach (CurveSegment curveSegment in this._curveSegments)
                {
                    CurvePoint point1 = curveSegment.Point1;
                    CurvePoint point2 = curveSegment.Point2;

                    Single drawLine_Screen_X1 = point1.LocationOnPanel_X;
                    Single drawLine_Screen_Y1 = point1.LocationOnPanel_Y;
                    Single drawLine_Screen_X2 = point2.LocationOnPanel_X;
                    Single drawLine_Screen_Y2 = point2.LocationOnPanel_Y;
                    Boolean needToDrawLine = true;
                    // A segment with both ends inside is drawn from the stored panel positions as
                    // they are; one with both ends outside is skipped.
                    if (((point1.CurrCurvePointStatus
                                & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                        || ((point2.CurrCurvePointStatus
                                & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0))
                    {
                        // AN EXEPTION OCCURS WHEN TRYING TO DRAW A LINE OUTSIDE THE COORD SYSTEM.
                        if (((point1.CurrCurvePointStatus
                                    & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                            && ((point2.CurrCurvePointStatus
                                    & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0))
                        {
                            // THE BOTH POINTS ARE OUTSIDE THE COORD SYSTEM.
                            // SUPPOSEDLY, THE CURVE DOES NOT FILL IN THE COORD SYSTEM BOUNDS,
                            // AND THERE IS NOTHING TO DRAW ANYMORE.
                            needToDrawLine = false;
                        }
                        else
                        {

                            Double modifiedPoints_Coord_X1;
                            Double modifiedPoints_Coord_Y1;
                            Double modifiedPoints_Coord_X2;
                            Double modifiedPoints_Coord_Y2;
                            // With one end outside, the chart clips the segment in data
                            // coordinates using its intercept and slope. Only the end that lies
                            // outside is replaced, by its clipped point converted to panel
                            // coordinates, and a failed clip skips the segment. Vertical segments
                            // pass Single.MaxValue as both values.
                            if (this._curveCoordSystemChart
                                    .CorrectSegmentPointsToFitWithinCoordSysBounds(
                                                        this._isCurveInFirstCoordSystem,
                                                        curveSegment.SegmentIntercept,
                                                        curveSegment.SegmentSlope,
                                                        point1.Coord_X, point1.Coord_Y,
                                                        point2.Coord_X, point2.Coord_Y,
                                                        out modifiedPoints_Coord_X1,
                                                        out modifiedPoints_Coord_Y1,
                                                        out modifiedPoints_Coord_X2,
                                                        out modifiedPoints_Coord_Y2))
                            {
                                if ((point1.CurrCurvePointStatus
                                        & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                                {
                                    this._curveCoordSystemChart
                                                .ConvertFrom_X_CoordinateToLocation(modifiedPoints_Coord_X1,
                                                                                    out drawLine_Screen_X1);
                                    this._curveCoordSystemChart
                                                .ConvertFrom_Y_CoordinateToLocation(this.IsCurveInFirstCoordSystem,
                                                                                    modifiedPoints_Coord_Y1,
                                                                                    out drawLine_Screen_Y1);
                                }
                                if ((point2.CurrCurvePointStatus
                                        & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK) == 0)
                                {
                                    this._curveCoordSystemChart
                                                .ConvertFrom_X_CoordinateToLocation(modifiedPoints_Coord_X2,
                                                                                    out drawLine_Screen_X2);
                                    this._curveCoordSystemChart
                                                .ConvertFrom_Y_CoordinateToLocation(this.IsCurveInFirstCoordSystem,
                                                                                    modifiedPoints_Coord_Y2,
                                                                                    out drawLine_Screen_Y2);
                                }
                            }
                            else
                            {
                                needToDrawLine = false;
                            }
                        }
                    }

                    if (needToDrawLine)
                    {
                        graphics.DrawLine(this._curvePen,
                                            drawLine_Screen_X1, drawLine_Screen_Y1,
                                            drawLine_Screen_X2, drawLine_Screen_Y2);
                    }
                }
                // END CODE BLOCK LINE DRAWING.
            }

            // Markers are drawn in list order, so a later point's marker covers an earlier one
            // where they overlap.
            if ((this._curveDrawOptions & CurveOptions.DrawCurvePoints) == CurveOptions.DrawCurvePoints)
            {
                for (Int32 curvePointIndex = 0; curvePointIndex < curvePointCount; curvePointIndex++)
                {
                    curvePoint = this._curvePoints[curvePointIndex];
                    DrawCurvePoint(graphics, curvePoint);
                }
            }
        }

        /// <summary>
        /// Skips points outside the coordinate system, then updates the selected bit before
        /// drawing: it is set when this whole curve is the selected curve or this point is the
        /// selected point. Unlike CurveIsSelected, group membership does not select points.
        /// </summary>
        protected void DrawCurvePoint(Graphics graphics, CurvePoint curvePoint)
        {
            if ((curvePoint.CurrCurvePointStatus & CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK)
                    != CurvePointStatus.PointIsWithinCoordSysBounds_SET_MASK)
                return;

            Boolean curvePointIsSelected = (this == this._curveCoordSystemChart.ChartManager.GetSelectedCurve()) || (curvePoint == this._curveCoordSystemChart.ChartManager.GetSelectedCurvePoint());
            if (curvePointIsSelected)
            {
                curvePoint.CurrCurvePointStatus |= CurvePointStatus.PointIsSelected_SET_MASK;
            }
            else
            {
                curvePoint.CurrCurvePointStatus &= CurvePointStatus.PointIsSelected_RESET_MASK;
            }

            DrawCurvePoint(graphics, curvePoint.LocationOnPanel_X, curvePoint.LocationOnPanel_Y, curvePoint);
        }

        /// <summary>
        /// Draws a plain marker at any panel position for the legend sample; with no CurvePoint,
        /// the cross and circle marks are skipped. It moves the same path DrawCurve last built, and
        /// before any DrawCurve that path is empty, so nothing appears.
        /// </summary>
        public void DrawCurvePointOnLegend(Graphics graphics,
                                            Single locationOnPanel_X, Single locationOnPanel_Y)
        {
            DrawCurvePoint(graphics, locationOnPanel_X, locationOnPanel_Y,
                            null);
        }

        /// <summary>
        /// Centres the marker square on the given location and translates the path by the offset
        /// from its previous position instead of rebuilding it. Example: side 8 gives half side 4,
        /// so a point at (100, 50) puts the square at (96, 46), and from a previous square at (0,
        /// 0) the path moves by (96, 46).
        /// </summary>
        protected void DrawCurvePoint(Graphics graphics,
                                        Single locationOnPanel_X, Single locationOnPanel_Y,
                                        CurvePoint curvePoint)
        {
            if ((this.CurveDrawOptions & CurveOptions.DrawCurvePoints)
                    != CurveOptions.DrawCurvePoints)
            {
                return;
            }

            Single newEnclosingRectLocation_X = locationOnPanel_X - this._curvePointEnclosingRectSideHalfLen;
            Single newEnclosingRectLocation_Y = locationOnPanel_Y - this._curvePointEnclosingRectSideHalfLen;
            Single transfVector_X = newEnclosingRectLocation_X - this._curvePointEnclosingRectLocation.X;
            Single transfVector_Y = newEnclosingRectLocation_Y - this._curvePointEnclosingRectLocation.Y;

            this._curvePointEnclosingRectLocation.X = newEnclosingRectLocation_X;
            this._curvePointEnclosingRectLocation.Y = newEnclosingRectLocation_Y;

            _graphicsPathTransformerMatrix.Reset();
            _graphicsPathTransformerMatrix.Translate(transfVector_X, transfVector_Y);

            this._curvePointPath.Transform(_graphicsPathTransformerMatrix);
            Brush curvePointDrawBrush = this._curveBrush;

            // Draws a hollow outline with the curve pen only when all three bits of
            // DrawHallowCurvePointsAndLines are set; otherwise the marker is filled with the curve
            // brush.
            if ((this.CurveDrawOptions
                    & CurveOptions.DrawHallowCurvePointsAndLines) == CurveOptions.DrawHallowCurvePointsAndLines)
            {
                graphics.DrawPath(this.CurvePen, this._curvePointPath);
            }
            else
            {
                graphics.FillPath(curvePointDrawBrush, this._curvePointPath);
            }

            // PointIsCrossMarked
            // PointIsCircleMarked
            if (curvePoint != null)
            {
                CurvePointStatus curvePointStatus = curvePoint.CurrCurvePointStatus;
                Color circleMarkedCurvePointColor = curvePoint.CircleMarkedCurvePointColor;

                // The cross runs corner to corner, one pixel beyond the square's top-left and two
                // beyond its bottom-right; for a square at (96, 46) with side 8, the first line
                // goes from (95, 45) to (106, 56).
                if ((curvePointStatus & CurvePointStatus.PointIsCrossMarked_SET_MASK)
                        == CurvePointStatus.PointIsCrossMarked_SET_MASK)
                {
                    _markedCurvePointsPen.Color = _crossedCurvePointColor;
                    graphics.DrawLine(_markedCurvePointsPen, newEnclosingRectLocation_X - 1, newEnclosingRectLocation_Y - 1, newEnclosingRectLocation_X + _curvePointEnclosingRectSideLen + 2, newEnclosingRectLocation_Y + _curvePointEnclosingRectSideLen + 2);
                    graphics.DrawLine(_markedCurvePointsPen, newEnclosingRectLocation_X + _curvePointEnclosingRectSideLen + 2, newEnclosingRectLocation_Y - 1, newEnclosingRectLocation_X - 1, newEnclosingRectLocation_Y + _curvePointEnclosingRectSideLen + 2);
                }

                // A selected point is outlined in the selected colour, which takes precedence over
                // the point's own circle-mark colour. The width set here stays 2 on the shared pen
                // until the next DrawCurve sets it back.
                if ((curvePointStatus
                        & (CurvePointStatus.PointIsSelected_SET_MASK
                            | CurvePointStatus.PointIsCircleMarked_SET_MASK))
                        > 0)
                {
                    if ((curvePointStatus & CurvePointStatus.PointIsSelected_SET_MASK)
                            == CurvePointStatus.PointIsSelected_SET_MASK)
                    {
                        _markedCurvePointsPen.Color = _selectedCurvePointColor;
                    }
                    else
                    {
                        _markedCurvePointsPen.Color = circleMarkedCurvePointColor;
                    }

                    _markedCurvePointsPen.Width = 2;
                    graphics.DrawPath(_markedCurvePointsPen, this._curvePointPath);
                }
            }

        }

        /// <summary>
        /// Returns the CurvePoint or CurveSegment under a panel location, or null. Points are
        /// searched within a square of half side plus one around the location, then segments within
        /// half the current line width plus one. Both loops stop at the first item past the right
        /// edge of the window, which assumes ascending panel X.
        /// </summary>
        public virtual Object FindObjectOnCurveAt(Single locationOnChart_X, Single locationOnChart_Y)
        {
            Single testHalfRadius;
            Single testFindX_Left;
            Single testFindX_Right;
            Single testFindY_Upper;
            Single testFindY_Lower;

            if ((this.CurveDrawOptions & CurveOptions.DrawCurvePoints) == CurveOptions.DrawCurvePoints)
            {
                // Example: half side 4 gives a search half-size of 5, so a point at (100, 50) is
                // found from any location between (95, 45) and (105, 55).
                testHalfRadius = this._curvePointEnclosingRectSideHalfLen + 1;
                testFindX_Left = locationOnChart_X - testHalfRadius;
                testFindX_Right = locationOnChart_X + testHalfRadius;
                testFindY_Upper = locationOnChart_Y + testHalfRadius;
                testFindY_Lower = locationOnChart_Y - testHalfRadius;

                // FIRST, THE CURVE POINTS ARE SEARCHED.
                // LOOKING AT AN AREA BEING OCCUPIED BY A CURVE POINT IS A 'MUST'
                // TO ENSURE THAT A CURVE POINT WILL BE ALWAYS ACCESSIBLE! CURVE LINES GET DRAWN BEFORE CURVE POINTS,
                // THEREBY, CURVE LINES COULD OBSCURE SOME CURVE POINTS, BUT NOT VICE VERSA.
                int curvePointCount = this._curvePoints.Count;
                CurvePoint curvePoint;
                for (int curvePointIndex = 0; curvePointIndex < curvePointCount; curvePointIndex++)
                {
                    curvePoint = this._curvePoints[curvePointIndex];
                    if (curvePoint.LocationOnPanel_X < testFindX_Left)
                        continue;
                    if (curvePoint.LocationOnPanel_X > testFindX_Right)
                        break;
                    if ((curvePoint.LocationOnPanel_Y <= testFindY_Upper)
                            && (curvePoint.LocationOnPanel_Y >= testFindY_Lower))
                    {
                        return curvePoint;
                    }
                }
            }

            // Uses the width set by the last DrawCurve: width 2 on a selected curve is drawn at 4,
            // giving a half-size of 3. Before any DrawCurve the current width is zero, and the
            // half-size is 1.
            testHalfRadius = 0.5f * this._curveWidth_Curr + 1;
            testFindX_Left = locationOnChart_X - testHalfRadius;
            testFindX_Right = locationOnChart_X + testHalfRadius;
            testFindY_Upper = locationOnChart_Y + testHalfRadius;
            testFindY_Lower = locationOnChart_Y - testHalfRadius;

            // SECOND, THE CURVE SEGMENTS ARE SEARCHED.
            foreach (CurveSegment curveSegment in this._curveSegments)
            {
                // Segments lying wholly left of the window are skipped; the loop ends at the first
                // segment whose start lies right of it.
                if (curveSegment.Point2.LocationOnPanel_X < testFindX_Left)
                    continue;

                if (curveSegment.Point1.LocationOnPanel_X > testFindX_Right)
                    break;

                // Interpolates the segment's panel Y at the query X and reports a hit if that Y
                // falls within the vertical window. Example: for a segment from (0, 0) to (10,
                // 20), query X 5 gives Y 10, so with half-size 3 any query Y from 7 to 13 hits.
                Single segmentSlopeCurr = (curveSegment.Point2.LocationOnPanel_Y - curveSegment.Point1.LocationOnPanel_Y) / (curveSegment.Point2.LocationOnPanel_X - curveSegment.Point1.LocationOnPanel_X);
                Single lineFit_Screen_Y = curveSegment.Point1.LocationOnPanel_Y + segmentSlopeCurr * (locationOnChart_X - curveSegment.Point1.LocationOnPanel_X);
                if ((lineFit_Screen_Y <= testFindY_Upper) && (lineFit_Screen_Y >= testFindY_Lower))
                {
                    return curveSegment;
                }
            }

            return null;
        }

        public CurveOptions CurveDrawOptions
        {
            get
            {
                return this._curveDrawOptions;
            }
            set
            {
                this._curveDrawOptions = value;
            }
        }

        /// <summary>
        /// Replaces the whole status of the point at the index, including the bounds bit
        /// ConfigureCurvePoint set. A value without PointIsWithinCoordSysBounds_SET_MASK hides the
        /// point until the next ConfigureCurve, and an index outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetCurvePointStatus(Int32 curvePointInd, CurvePointStatus curvePointStatus)
        {
            this._curvePoints[curvePointInd].CurrCurvePointStatus = curvePointStatus;
        }
        #endregion
    }
}
