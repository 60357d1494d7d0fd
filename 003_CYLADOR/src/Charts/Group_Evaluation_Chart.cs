/*
 * Shared base for group charts whose X axis is calendar years; it adds per-year observation counts
 * to point tooltips and below the plot. InitChartProperties sets the year range from settings, and
 * every coordinate-system adjustment applies the year configuration again.
 * CreateCoordSystemChartFonts supplies the inner font class. Its OnPrepareChartForDrawing chooses
 * the count font that DrawChartDetailsAfterCurvesAreDrawn later reads. All counts go through
 * GetNumOfObservations, which subclasses may override.
 */
using System;
using System.Text;
using System.Drawing;

using CYLADOR.Styles;
using CYLADOR.Charts;
using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using CYLADOR.MultilingualSupport;

namespace CYLADOR.Charts
{
    /// <summary>
    /// Defines a Spirola coordinate-system chart with dates (years) on the base axis.
    /// </summary>
    public abstract class Group_Evaluation_Chart : SpirolaCoordSystemChart
    {
        public Group_Evaluation_Chart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
            
        }

        #region CoordSysteChart Overrides

        protected override CoordSystemChartFonts CreateCoordSystemChartFonts()
        {
            // Returning this subclass is what allows the drawing code to cast
            // _coordSystemChartFonts to GroupEvalCoordSystemChartFonts.
            return new GroupEvalCoordSystemChartFonts(this);
        }

        public override bool IsGroupEvaluationChart
        {
            get
            {
                return true;
            }
        }

        protected override void PerformAdditionalCoordSystemAdjustments()
        {
            base.PerformAdditionalCoordSystemAdjustments();

            // The year setup runs again after the base adjustments, so the X axis keeps its year
            // coordinates.
            Configure_X_Axes_Coordinates_ForYears();                       
        }

        protected override void InitChartProperties()
        {
            base.InitChartProperties();          

            // Clears the X axis unit text.
            _X_Axes_Units = null;

            // The X axes range from the year of the minimum allowed test date to the year of the program start date, plus 1
            Configure_X_Axes_Coordinates_ForYears(Settings.MIN_ALLOWED_TEST_DATE.Year, Settings.PROGRAM_START_DATE.Year + 1);
        }

        public override string GenerateCurvePointInfo(Curve.CurvePoint curvePoint)
        {
            StringBuilder stringBuilder = new StringBuilder(200);

            stringBuilder.Append(base.GenerateCurvePointInfo(curvePoint));
            stringBuilder.Append(Environment.NewLine);
            stringBuilder.Append("Number of tests: ");
            // Coord_X is truncated to an int year, so a point at 2005.7 reports the count for
            // 2005.
            stringBuilder.Append(GetNumOfObservations((int)curvePoint.Coord_X));

            return stringBuilder.ToString();
 
        }

        protected override void DrawChartDetailsAfterCurvesAreDrawn(Graphics graphics)
        {
            base.DrawChartDetailsAfterCurvesAreDrawn(graphics);

            // Counts are drawn only when the analysis has tests; otherwise neither the per-year
            // labels nor the footnote appear.
            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis > 0)
            {
                GroupEvalCoordSystemChartFonts coordSystemChartFonts = (GroupEvalCoordSystemChartFonts)_coordSystemChartFonts;

                // Only whole years inside the gridline span get a label: gridlines at 2003.4 and
                // 2010.0 give labels for 2004 through 2010.
                int startYear = (int)Math.Ceiling(_firstVertGridline_X_Coord);
                int endYear = (int)Math.Floor(_lastVertGridline_X_Coord);

                int year = startYear;
                bool useUpperRow = false;
                // Because this is a do-while, the body runs once before the bound is checked, so
                // one year is labelled even when startYear is greater than endYear.
                do
                {
                    int numOfObservations = GetNumOfObservations(year);
                    // Only the first label carries the asterisk that the footnote drawn after the
                    // loop explains.
                    string numOfObservationsAsString = year == startYear ? String.Format("* {0}", numOfObservations) : numOfObservations.ToString();

                    SizeF numOfObservationsTextSize = graphics.MeasureString(numOfObservationsAsString, coordSystemChartFonts.NumOfObservationsFont_Curr.FontOfFontInfo);

                    float x_Coordinate;
                    this.ConvertFrom_X_CoordinateToLocation(year, out x_Coordinate);

                    // The text is placed so that its bottom sits on the bottom edge of the drawn
                    // area.
                    float y_Coordinate = (_coordSystemBounds.DrawnAreaRectangle.Bottom - numOfObservationsTextSize.Height);
                    // Every second label is raised by one text height so that counts for
                    // neighbouring years sit on different rows; the first label uses the lower
                    // row.
                    if (useUpperRow)
                    {
                        y_Coordinate -= (int)(numOfObservationsTextSize.Height);
                    }

                    // The label is centered on its year by subtracting half the truncated width: a
                    // width of 21.6 gives 21 >> 1 = 10 pixels.
                    graphics.DrawString(numOfObservationsAsString, coordSystemChartFonts.NumOfObservationsFont_Curr.FontOfFontInfo, coordSystemChartFonts.NumOfObservationsFont_Curr.BrushOfFontInfo,
                                        x_Coordinate - ((int)numOfObservationsTextSize.Width >> 1), y_Coordinate);

                    //Toggle between the using the lower row and using the upper one
                    useUpperRow = !useUpperRow;

                    year++;
                } while (year <= endYear);

                // The footnote is drawn at the left edge of the X-axis caption area, 3 pixels
                // below its bottom.
                graphics.DrawString("* Number of observations", coordSystemChartFonts.NumOfObservationsFont_Curr.FontOfFontInfo, coordSystemChartFonts.NumOfObservationsFont_Curr.BrushOfFontInfo,
                                    _X_Axes_Captions_Bounds.BoundingRectangle.Left, (_X_Axes_Captions_Bounds.BoundingRectangle.Bottom + 3));
            }

        }

        /// <summary>
        /// The tooltip text and the drawn labels both read counts through this method, so an
        /// override changes both.
        /// </summary>
        protected virtual int GetNumOfObservations(int year)
        {
            return _spirometryDBInfo.DataStatistics.GetNumOfValidObservationsForYear(year);
        }
        #endregion


        #region Inner Classes

        /// <summary>
        /// Internal class that holds all the fonts that participate in the drawing of axes-based chart.
        /// </summary>
        protected class GroupEvalCoordSystemChartFonts : CoordSystemChartFonts
        {
            #region Object (Instance) Members

            protected FontInfo _numOfObservationsFont_Small;
            protected FontInfo _numOfObservationsFont_Medium;

            /// <summary>
            /// This field is assigned only in OnPrepareChartForDrawing, so it holds a font only
            /// after that method has run.
            /// </summary>
            protected FontInfo _numOfObservationsFont_Curr;
            
            #endregion

            public GroupEvalCoordSystemChartFonts(CoordSystemChart coordSystemChart)
                : base(coordSystemChart)
            {
            }

            #region CoordSystemChartFonts Overrides

            protected override void InitializeFonts()
            {
                base.InitializeFonts();

                // The count fonts are 3 smaller than the matching X-axis caption fonts, with the
                // result truncated to int: a size of 9.75 gives 6.
                _numOfObservationsFont_Small = new FontInfo(_chartBase.ChartManager.ChartFontsFactory, Color.Orange,
                                                            (int)(_X_Axes_CaptionsFont_Small.FontOfFontInfo.Size - 3),
                                                            FontStyle.Regular);

                _numOfObservationsFont_Medium = new FontInfo(_chartBase.ChartManager.ChartFontsFactory, Color.Orange,
                                                            (int)(_X_Axes_CaptionsFont_Medium.FontOfFontInfo.Size - 3),
                                                            FontStyle.Regular);
            }

            protected override void OnPrepareChartForDrawing()
            {
                base.OnPrepareChartForDrawing();

                // Small charts and multi-chart layouts use the smaller count font; a single
                // full-size chart uses the medium one.
                if(_coordSystemChart.IsSmallChart || _coordSystemChart.IsInMultipleChartsMode)
                {
                    _numOfObservationsFont_Curr = _numOfObservationsFont_Small;
                }
                else
                {
                    _numOfObservationsFont_Curr = _numOfObservationsFont_Medium;
                }
            }
         
            #endregion

            #region Properties

            public FontInfo NumOfObservationsFont_Curr
            {
                get { return _numOfObservationsFont_Curr; }
            }
      
            #endregion
        }
        #endregion
    }
}
