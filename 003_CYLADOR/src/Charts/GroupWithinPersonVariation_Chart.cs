/*
 * Plots a group's within-person FEV1 variation for each year as two curves: absolute Sp in mL and
 * relative Sr in percent, each with its own Y axis. InitChartProperties sets the titles and the
 * ranges of both axes. CreateChartCurves_Virtual builds the two curves, indexed by the inner enum.
 * ConfigureChartCurvesPoints then fills one curve per call from the per-year statistics of the
 * shared SpirometryDBInfo. After the coordinate system is drawn, a red horizontal target line is
 * added, and a red explanatory text line is drawn below the curve legends.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using CYLADOR.SpirometryData;

namespace CYLADOR.Charts
{
    public class GroupWithinPersonVariation_Chart : Group_Evaluation_Chart
    {
        /// <summary>
        /// Holds the red explanatory line built in the constructor; it is drawn under the legends
        /// by DrawChartDescrObjectsAfterCurveLegendsDrawn.
        /// </summary>
        private CoordSystemChart.ChartDescriptionTextLines _chartDescriptionTextLines;

        #region Constructor 
        public GroupWithinPersonVariation_Chart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {            
            this._chartDescriptionTextLines = new CoordSystemChart.ChartDescriptionTextLines(this, Color.Red, 10, FontStyle.Regular);
            this._chartDescriptionTextLines.AddTextLine("The target for the program’s variation should be Sr below 4%. If Sr is above 4% focus should be on improving spirometry quality.", Color.Red);
        }
        #endregion

        #region Ovverided methods

        protected override void InitChartProperties()
        {
            base.InitChartProperties();

            // Turns on the second Y axis, so the two curves can be scaled on separate axes.
            this._usesTwo_Y_Values = true;

            this._chartTitle.Text = "Longitudinal FEV1 Data Precision";
            this._X_Axes_Title.Text = "Follow-up year";
            this._Y_Axes1_Title.Text = "Absolute Within-person Variation Sp (mL)";
            this._Y_Axes2_Title.Text = "Relative Within-person Variation Sr (%)";
            
            this._legendHeightInFullSizeMode = 70;
            this._legendHeightInSmallSizeMode = 10;
            

            // Sets the gridline ranges of the two axes titled above: 0 to 300 for the first and 0
            // to 18 for the second.
            this._firstHorGridline_Y_Coord_CoordSys1 = 0;
            this._lastHorGridline_Y_Coord_CoordSys1 = 300;

            this._firstHorGridline_Y_Coord_CoordSys2 = 0;
            this._lastHorGridline_Y_Coord_CoordSys2 = 18;            
        }

        public override string ToString()
        {
            return "Within PersonVar.";
        }         

        protected override int GetNumOfObservations(int year)
        {
            return this._spirometryDBInfo.DataStatistics.GetNumOfValidObservationsForYear_WithinPersonVar(year);
        }
        #endregion

        #region Abstract methods' implemenrations 

        protected override void CreateChartCurves_Virtual()
        {
            // The array length equals the enum's member count (two), so every enum value cast to
            // int is a valid slot.
            this._chartCurves = new Curve[Enum.GetValues(typeof(GROUP_WITHIN_PERSON_VAR_CURVES)).Length];

            this._chartCurves[(int)GROUP_WITHIN_PERSON_VAR_CURVES.AbsoluteVariationCurve] =
                new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Green, DashStyle.Solid),
                "Sp", SpirolaCurveDescriptions.FEV1_ABSOLUTE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            this._chartCurves[(int)GROUP_WITHIN_PERSON_VAR_CURVES.RelativeVariationCurve] =
                new Curve(this, false, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Red, DashStyle.Solid),
                "Sr", SpirolaCurveDescriptions.FEV1_RELATIVE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
        }

        /// <summary>
        /// Fills the curve at curveInd, one curve per call. When no tests are in the analysis it
        /// returns at once and adds no points.
        /// </summary>
        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            if (this._spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
                return;

            Curve curve = this._chartCurves[curveInd];

            // Only whole years inside the visible X range are plotted: a first gridline at 0.5 and
            // a last at 10.7 give years 1 to 10.
            int minYear = (int)Math.Ceiling(this._firstVertGridline_X_Coord);
            int maxYear = (int)Math.Floor(this._lastVertGridline_X_Coord);

            for (int year = minYear; year <= maxYear; year++)
            {
                SpirometryDBInfo.SpirometryDataStatistics.StatisticsForSpecificYear yearStatistics =
                    this._spirometryDBInfo.DataStatistics.GetStatisticsForSpecificYear(year);

                // Years with no statistics, or with no within-person variation elements, are
                // skipped, so the curve has no point for that year.
                if (yearStatistics == null || yearStatistics.NumOfWithinPersonVarStDevElements == 0)
                    continue;

                float yCoord;
                Curve.CurvePointStatus curvePointStatus = Curve.CurvePointStatus.PartOfCurvePathPoint;

                // Points based on fewer than 50 elements get the circle-mark bit on top of the
                // path-point status: 49 elements gives a marked point, 50 a plain one.
                if (yearStatistics.NumOfWithinPersonVarStDevElements < 50)
                    curvePointStatus |= Curve.CurvePointStatus.PointIsCircleMarked_SET_MASK;

                // The absolute curve takes the standard deviation as it is. The relative value is
                // a fraction that is scaled to percent, so 0.035 becomes 3.5.
                if (curveInd == (int)GROUP_WITHIN_PERSON_VAR_CURVES.AbsoluteVariationCurve)
                    yCoord = (float)yearStatistics.WithinPersonStDev;
                else
                    yCoord = (float)yearStatistics.WithinPersonStDev_Relative * 100;

                // The year's statistics object is passed along with the point, so the curve keeps
                // the data the point came from.
                curve.AddCurvePoint(year, yCoord, curvePointStatus, true, yearStatistics);
            }
        }
        #endregion

        #region Auxiliary virtual methods implementations

        public override bool ChartShouldBeVisible
        {
            get
            {
                return SpirolaSettings.Settings.EVAL_CHART_OPTIONS.GroupEvalChartShouldBeShown(SpirolaSettings.Settings.EVALUATION_CHART_OPTIONS.GroupEvalChartTypes.WithinPersonVariation);
            }
        }

        /// <summary>
        /// After the base drawing, draws a red line of width 1 across the full width of the drawn
        /// area, at Y value 65 converted to a panel location.
        /// </summary>
        protected override void DrawChartDetailsAfterCoordSystemIsDrawn(Graphics graphics)
        {
            base.DrawChartDetailsAfterCoordSystemIsDrawn(graphics);

            float xOrigin, xExtreme, yTarget;
            Library.ObjectsPool<Pen>.PoolObject poolObj;
            Pen targetLinePen;

            xOrigin = this._coordSystemBounds.DrawnAreaRectangle.Left;
            xExtreme = this._coordSystemBounds.DrawnAreaRectangle.Right;
            this.ConvertFrom_Y_CoordinateToLocation(true, 65.0f, out yTarget);
             
            // The pen comes from a shared pool, so its color and width are set here each time, and
            // Free returns it to the pool after the line is drawn.
            poolObj = Library.ObjectPools.Pens.GetPoolObject();
            targetLinePen = poolObj.PoolObj;

            targetLinePen.Color = Color.Red;
            targetLinePen.Width = 1.0f;

            graphics.DrawLine(targetLinePen, xOrigin, yTarget, xExtreme, yTarget);
            poolObj.Free();
        }
        
        protected override void DrawChartDescrObjectsAfterCurveLegendsDrawn(Graphics graphics, float leftMostLocationOnPanel_X, float rightMostLocationOnPanel_X, ref float locationOnPanel_Y)
        {
            DrawBulletedTextLinesOnChartDescrObjectsArea(this._chartDescriptionTextLines, graphics, leftMostLocationOnPanel_X,
                rightMostLocationOnPanel_X, ref locationOnPanel_Y);
        }
        #endregion

        #region Inner type(s)
        public enum GROUP_WITHIN_PERSON_VAR_CURVES
        {
            AbsoluteVariationCurve,
            RelativeVariationCurve,
        }
        #endregion
    }
}
