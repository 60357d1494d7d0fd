using System;
using System.Text;
using System.Drawing;

using Base_Lib.Charts;
using Base_Lib.Styles;
using CYLADOR.SpirometryData;
using SpirolaGraphics = Base_Lib.Drawing.NorvovikGraphics;

namespace CYLADOR.Charts
{
    /// <summary>
    /// Base of the group evaluation charts: years on the X axis, and the number of observations
    /// of each year written along the bottom of the coordinate system.
    /// </summary>
    public abstract class GroupEvaluationChart : SpirolaCoordinateSystemChart
    {
        public GroupEvaluationChart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
        }

        #region CoordinateSystemChart Overrides

        protected override CoordSystemChartFonts CreateCoordSystemChartFonts()
        {
            return new GroupEvalCoordSystemChartFonts(this);
        }

        public override bool IsGroupEvaluationChart
        {
            get { return true; }
        }

        protected override void InitChartProperties()
        {
            base.InitChartProperties();

            _X_Axes_Units = null;

            // Until data is loaded the X axis spans the allowed test dates
            ConfigureXAxisCoordinatesForYears(SpirolaSettings.Settings.MIN_ALLOWED_TEST_DATE.Year, SpirolaSettings.Settings.MAX_ALLOWED_TEST_DATE.Year);
        }

        protected override void PerformAdditionalCoordSystemAdjustments()
        {
            base.PerformAdditionalCoordSystemAdjustments();

            ConfigureXAxisCoordinatesForYears();
        }

        public override string GenerateCurvePointInfo(Curve.CurvePoint curvePoint)
        {
            StringBuilder stringBuilder = new StringBuilder(200);

            stringBuilder.Append(base.GenerateCurvePointInfo(curvePoint));
            stringBuilder.Append(Environment.NewLine);
            stringBuilder.Append("Number of tests: ");
            stringBuilder.Append(GetNumOfObservations((int)curvePoint.Coord_X));

            return stringBuilder.ToString();
        }

        protected override void DrawChartDetailsAfterCurvesAreDrawn(SpirolaGraphics graphics)
        {
            base.DrawChartDetailsAfterCurvesAreDrawn(graphics);

            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis > 0)
            {
                GroupEvalCoordSystemChartFonts coordSystemChartFonts = (GroupEvalCoordSystemChartFonts)_coordSystemChartFonts;
                FontInfo font = coordSystemChartFonts.NumOfObservationsFont_Curr;

                int startYear = (int)Math.Ceiling(_firstVerticalGridlineXCoordinate);
                int endYear = (int)Math.Floor(_lastVerticalGridlineXCoordinate);

                bool useUpperRow = false;
                for (int year = startYear; year <= endYear; year++)
                {
                    // the first label carries "* " which ties it to the footnote below the X axis captions
                    int numOfObservations = GetNumOfObservations(year);
                    string numOfObservationsAsString = year == startYear ? String.Format("* {0}", numOfObservations) : numOfObservations.ToString();

                    SizeF textSize = graphics.MeasureString(numOfObservationsAsString, font.FontOfFontInfo);

                    float x_Coordinate;
                    ConvertFrom_X_CoordinateToLocation(year, out x_Coordinate);

                    // alternate rows keep the labels of neighbouring years apart
                    float y_Coordinate = _coordSystemBounds.DrawnAreaRectangle.Bottom - textSize.Height;
                    if (useUpperRow)
                        y_Coordinate -= (int)textSize.Height;
                    useUpperRow = !useUpperRow;

                    graphics.DrawString(numOfObservationsAsString, font.FontOfFontInfo, font.BrushOfFontInfo,
                                        x_Coordinate - ((int)textSize.Width >> 1), y_Coordinate);
                }

                graphics.DrawString("* Number of observations", font.FontOfFontInfo, font.BrushOfFontInfo,
                                    _X_Axes_Captions_Bounds.BoundingRectangle.Left, _X_Axes_Captions_Bounds.BoundingRectangle.Bottom + 3);
            }
        }

        /// <summary>
        /// Number of observations written under the given year
        /// </summary>
        protected virtual int GetNumOfObservations(int year)
        {
            return _spirometryDBInfo.DataStatistics.GetNumOfValidObservationsForYear(year);
        }
        #endregion

        #region Inner Classes

        protected class GroupEvalCoordSystemChartFonts : CoordSystemChartFonts
        {
            protected FontInfo _numOfObservationsFont_Small;
            protected FontInfo _numOfObservationsFont_Medium;
            protected FontInfo _numOfObservationsFont_Curr;

            public GroupEvalCoordSystemChartFonts(CoordinateSystemChart coordSystemChart)
                : base(coordSystemChart)
            {
            }

            protected override void InitializeFonts()
            {
                base.InitializeFonts();

                // 8 points, the smallest size the fonts factory gives (the small captions are 9)
                _numOfObservationsFont_Small = new FontInfo(_chartBase.ChartManager.ChartFontsFactory, Color.Orange,
                                                            8, FontStyle.Regular);
                _numOfObservationsFont_Medium = new FontInfo(_chartBase.ChartManager.ChartFontsFactory, Color.Orange,
                                                             (int)(_X_Axes_CaptionsFont_Medium.FontOfFontInfo.Size - 3), FontStyle.Regular);
            }

            protected override void OnPrepareChartForDrawing()
            {
                base.OnPrepareChartForDrawing();

                if (_coordSystemChart.IsSmallChart)
                    _numOfObservationsFont_Curr = _numOfObservationsFont_Small;
                else
                    _numOfObservationsFont_Curr = _numOfObservationsFont_Medium;
            }

            public FontInfo NumOfObservationsFont_Curr
            {
                get { return _numOfObservationsFont_Curr; }
            }
        }
        #endregion
    }
}
