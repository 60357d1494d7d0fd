/*
 * Defines an abstract chart that keeps its area in a nested bounding-rectangle helper and uses two
 * dirty flags to tell subclasses what must be rebuilt before drawing. The host first calls
 * ConfigureChartObjects with the target area and modes. That call compares them with the stored
 * values, raises the dimension flag (and the data flag on a print-mode change), writes the
 * rectangle and re-derives the paddings. DrawChart then runs the subclass's DrawChart_Virtual and
 * clears both flags, so a subclass sees them set only on the first draw after a change. Raising
 * the data flag always raises the dimension flag too. A nested font helper initialises its fonts
 * once, then passes each preparation call on to the subclass.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Base_Lib.Drawing;
using Base_Lib.Styles;

namespace Base_Lib.Charts
{
    /// <summary>
    /// The root of the chart object tree: ParentChart returns this instance, so any element can
    /// reach its chart through the same member.
    /// </summary>
    public abstract class ChartBase : ChartObject
    {
        #region Fields
        protected bool _isInPrintMode;
        /// <summary>
        /// The threshold for IsSmallChart, shared by every chart; it is static and not readonly, so
        /// changing it affects all instances.
        /// </summary>
        protected static SizeF SmallChartSize = new SizeF(400, 400);
        protected ChartsManager _chartManager;
        #endregion

        /// <summary>
        /// Starts with padding 5 on each side and an empty rectangle, so the drawn area stays empty
        /// until ConfigureChartObjects supplies real coordinates.
        /// </summary>
        protected ChartObjectBoundingRect _chartBoundingRect = new ChartObjectBoundingRect(5, 5, 5, 5);
        /// <summary>
        /// Both flags start true so the first DrawChart treats everything as new.
        /// </summary>
        protected bool _chartDataChanged = true;
        protected bool _chartDimensionsChanged = true;

        #region Public abstract methods
        public abstract Panel ChartsPanel
        {
            get;
        }
        protected bool _isInMultipleChartsMode;
        #endregion

        protected object _chartStateObject = null;

        #region Constructors
        public ChartBase(ChartsManager chartsManager)
        {
            _chartManager = chartsManager;
        }
        public override ChartBase ParentChart
        {
            get
            {
                return this;
            }
        }
        public ChartsManager ChartManager
        {
            get
            {
                return _chartManager;
            }
        }
        #endregion

        #region State, caching, etc
        public virtual object ChartStateObject
        {
            get
            {
                return _chartStateObject;
            }
            set
            {
                // The operands are typed object, so this is reference equality; setting a freshly
                // boxed 5 over an earlier boxed 5 still counts as a change.
                if (_chartStateObject != value)
                {
                    ChartDataChanged = true;
                }
                _chartStateObject = value;
            }
        }
        
        public virtual bool ChartDataChanged
        {
            get
            {
                return _chartDataChanged;
            }
            set
            {
                _chartDataChanged = value;
                // A data change implies a dimension change, but clearing the data flag leaves the
                // dimension flag as it was.
                if (value == true)
                {
                    ChartDimensionsChanged = true;
                }
            }
        }
        #endregion

        public virtual void ConfigureChartObjects(
            NorvovikGraphics graphics, 
            int chartX, int chartY, 
            int chartWidth, int chartHeight,
            bool isInMultipleChartsMode, 
            bool isInPrintMode)
        {
            // note - it seems that creating pens, etc each time is somehting that can really slow things down
            if (chartX != ChartX || chartY != ChartY || chartWidth != ChartWidth || chartHeight != ChartHeight || _isInMultipleChartsMode != isInMultipleChartsMode || _isInPrintMode != isInPrintMode)
            {
                ChartDimensionsChanged = true;

                if (_isInPrintMode != isInPrintMode)
                {
                    ChartDataChanged = true;
                }
            }

            // The new modes are stored after the comparison, so the next call compares against
            // these values.
            _isInMultipleChartsMode = isInMultipleChartsMode;
            _isInPrintMode = isInPrintMode;

            // Each setter recomputes the drawn area at once, still using the old paddings; the
            // padding step below recomputes it again.
            _chartBoundingRect.SetBoundingRectangle_X(chartX);
            _chartBoundingRect.SetBoundingRectangle_Y(chartY);
            _chartBoundingRect.SetBoundingRectangle_Width(chartWidth);
            _chartBoundingRect.SetBoundingRectangle_Height(chartHeight);

            // Must run after the four setters, because IsSmallChart reads the width and height
            // just written.
            ConfigureChartObjectBoundingRectPaddings();
        }

        virtual protected void ConfigureChartObjectBoundingRectPaddings()
        {
            // Example: 400x800 is small (width is at most 400) and gets padding 3 on every side;
            // 800x600 gets padding 5.
            if (IsSmallChart)
            {
                _chartBoundingRect.SetPadding(3);
            }
            else
            {
                _chartBoundingRect.SetPadding(5);
            }
        }
        
        /// <summary>
        /// The flags are cleared only after DrawChart_Virtual returns, so the subclass can read
        /// them while drawing; if it throws, they stay set for the next attempt.
        /// </summary>
        public void DrawChart(NorvovikGraphics graphics)
        {
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            DrawChart_Virtual(graphics);
            ChartDimensionsChanged = false;
            ChartDataChanged = false;
        }
        #region chartX, etc...
        
        public virtual bool IsSmallChart
        {
            get
            {
                // Either dimension at or below 400 is enough; the cast of 400f gives exactly 400.
                return ChartWidth <= (int)SmallChartSize.Width || ChartHeight <= (int)SmallChartSize.Height;
            }
        }

        public float ChartX
        {
            get
            {
                return _chartBoundingRect.BoundingRectangle.X;
            }
        }
        public float ChartY
        {
            get
            {
                return _chartBoundingRect.BoundingRectangle.Y;
            }
        }
        public float ChartWidth
        {
            get
            {
                return _chartBoundingRect.BoundingRectangle.Width;
            }
        }
        public float ChartHeight
        {
            get
            {
                return _chartBoundingRect.BoundingRectangle.Height;
            }
        }

        /// <summary>
        /// The drawn area is the bounding rectangle minus the paddings.
        /// </summary>
        public float ChartDrawnArea_X
        {
            get
            {
                return _chartBoundingRect.DrawnAreaRectangle.X;
            }
        }
        public float ChartDrawnArea_Y
        {
            get
            {
                return _chartBoundingRect.DrawnAreaRectangle.Y;
            }
        }
        public float ChartDrawnArea_Width
        {
            get
            {
                return _chartBoundingRect.DrawnAreaRectangle.Width;
            }
        }
        public float ChartDrawnArea_Height
        {
            get
            {
                return _chartBoundingRect.DrawnAreaRectangle.Height;
            }
        }
        #endregion
        /// <summary>
        /// Keeps a bounding rectangle and the inner drawn area in step; every setter recomputes the
        /// affected axis of the drawn area at once.
        /// </summary>
        protected class ChartObjectBoundingRect
        {
            /// <summary>
            /// Chains with a zero-sized area, so the drawn area is not computed at construction and
            /// stays empty.
            /// </summary>
            public ChartObjectBoundingRect(int leftPadding, int rightPadding, int topPadding, int bottomPadding)
                : this(leftPadding, rightPadding, topPadding, bottomPadding, 0, 0, 0, 0)
            { 
            }
            #region Fields
            protected RectangleF _boundingRectangle = new RectangleF();
            protected RectangleF _drawnAreaRectangle = new RectangleF();
            protected Padding _padding = new Padding(0);
            #endregion
            /// <summary>
            /// The drawn area is derived only when both the given width and height are positive.
            /// </summary>
            public ChartObjectBoundingRect(int leftPadding, int rightPadding, int topPadding, int bottomPadding, float boundingRect_X, float boundingRect_Y, float boundingRect_Width, float boundingRect_Height)
            {
                _padding.Left = leftPadding;
                _padding.Right = rightPadding;
                _padding.Top = topPadding;
                _padding.Bottom = bottomPadding;
                
                if (boundingRect_Width > 0 && boundingRect_Height > 0)
                {
                    ConfigureDrawnAreaRectangle_X_And_Width();
                    ConfigureDrawnAreaRectangle_Y_And_Height();
                }
            }
            #region Public functions
            #region Properties
            public RectangleF BoundingRectangle
            {
                get
                {
                    return _boundingRectangle;
                }
            }
            public RectangleF DrawnAreaRectangle
            {
                get
                {
                    return _drawnAreaRectangle;
                }
            }
            public int Padding_Left
            {
                get
                {
                    return _padding.Left;
                }
            }
            public int Padding_Right
            {
                get
                {
                    return _padding.Right;
                }
            }
            public int Padding_Bottom
            {
                get
                {
                    return _padding.Bottom;
                }
            }
            public int Padding_Top
            {
                get
                {
                    return _padding.Top;
                }
            }
            public int Padding_Horizontal
            {
                get
                {
                    return _padding.Left + _padding.Right;
                }
            }
            public int Padding_Vertical
            {
                get
                {
                    return _padding.Bottom + _padding.Top;
                }
            }
            #endregion
            #region Settting boundingRect coordinates and paddings
            public void SetBoundingRectangle_X(float X)
            {
                _boundingRectangle.X = X;
                ConfigureDrawnAreaRectangle_X_And_Width();
            }
            public void SetBoundingRectangle_Y(float Y)
            {
                _boundingRectangle.Y = Y;
                ConfigureDrawnAreaRectangle_Y_And_Height();
            }
            public void SetBoundingRectangle_Width(float width)
            {
                _boundingRectangle.Width = width;
                ConfigureDrawnAreaRectangle_X_And_Width();
            }
            public void SetBoundingRectangle_Height(float height)
            {
                _boundingRectangle.Height = height;
                ConfigureDrawnAreaRectangle_Y_And_Height();
            }

            public void SetPadding(int paddingAll)
            {
                SetPadding(paddingAll, paddingAll, paddingAll, paddingAll);
            }
            /// <summary>
            /// The parameters run left, right, bottom, top, unlike the constructor's left, right,
            /// top, bottom.
            /// </summary>
            public void SetPadding(int paddingLeft, int paddingRight, int paddingBottom, int paddingTop)
            {
                _padding.Left = paddingLeft;
                _padding.Right = paddingRight;
                _padding.Top = paddingTop;
                _padding.Bottom = paddingBottom;
                
                ConfigureDrawnAreaRectangle_X_And_Width();
                ConfigureDrawnAreaRectangle_Y_And_Height();
            }
            #endregion
            #endregion
            #region Private functions

            /// <summary>
            /// Example: X 10, width 200, paddings 5 and 5 give a drawn X of 15 and a drawn width of
            /// 210 − 15 − 5 = 190. Nothing clamps the result: a width of 6 with paddings of 5 gives
            /// −4.
            /// </summary>
            void ConfigureDrawnAreaRectangle_X_And_Width()
            {
                _drawnAreaRectangle.X = _boundingRectangle.X + _padding.Left;
                _drawnAreaRectangle.Width = _boundingRectangle.Right - _drawnAreaRectangle.X - _padding.Right;
            }
            void ConfigureDrawnAreaRectangle_Y_And_Height()
            {
                _drawnAreaRectangle.Y = _boundingRectangle.Y + _padding.Top;
                _drawnAreaRectangle.Height = _boundingRectangle.Bottom - _drawnAreaRectangle.Y - _padding.Bottom;
            }
            #endregion
        }

        /// <summary>
        /// Virtual, so a subclass can react when ConfigureChartObjects, ChartDataChanged or
        /// DrawChart set it.
        /// </summary>
        protected virtual bool ChartDimensionsChanged
        {
            get
            {
                return _chartDimensionsChanged;
            }
            set
            {
                _chartDimensionsChanged = value;
            }
        }
        #region Public abstract methods
        public abstract ChartObject SelectObjectOnChart(float X, float Y, MouseEventArgs e);
        public abstract bool ChartShouldBeVisible
        {
            get;
        }

        protected abstract void DrawChart_Virtual(NorvovikGraphics graphics);
        
        /// <summary>
        /// The setter writes the field without raising either flag. ConfigureChartObjects compares
        /// against this field, so setting it first hides a mode change from the next configure
        /// call.
        /// </summary>
        public bool IsInPrintMode
        {
            get
            {
                return _isInPrintMode;
            }
            set
            {
                _isInPrintMode = value;
            }
        }
        #endregion
        public enum FontSizeCategory
        {
            SmallFonts,
            MediumFonts,
            LargeFonts
        }
        /// <summary>
        /// A per-chart font set. InitializeFonts runs lazily once, and each later preparation only
        /// records the size category and calls the subclass hook.
        /// </summary>
        public abstract class ChartFonts
        {
            #region Fields
            protected ChartBase _chartBase;
            protected bool _fontsAreInitialized;
            protected FontSizeCategory _fontSizeCategory;

            #endregion

            #region Protected abstract functions
            protected abstract void InitializeFonts();
            protected abstract void OnPrepareChartForDrawing();
            #endregion

            #region Constructors
            public ChartFonts(ChartBase chartBase)
            {
                _chartBase = chartBase;
            }
            #endregion

            #region Public functions
            #region Properties
            public FontSizeCategory CurrFontSizeCategory
            {
                get
                {
                    return _fontSizeCategory;
                }
            }
            #endregion
            /// <summary>
            /// The category is stored before the hook so the hook can read CurrFontSizeCategory. If
            /// InitializeFonts throws, the flag stays false and initialisation is retried on the
            /// next call.
            /// </summary>
            public void OnPrepareChartForDrawing(FontSizeCategory fontSizeCategory)
            {
                if (!_fontsAreInitialized)
                {
                    InitializeFonts();
                    _fontsAreInitialized = true;
                }
                _fontSizeCategory = fontSizeCategory;

                OnPrepareChartForDrawing();
            }
            #endregion
        }
    }
}
