/*
 * Charts the longitudinal FEV1 precision of a group: for each follow-up year, the absolute
 * within-person variation Sp in mL and the relative variation Sr in percent, each on its own y
 * axis. It reads each year's statistics and flags years with few standard-deviation elements. It
 * also draws a red horizontal line once the coordinate system is drawn, and lists a red note about
 * the Sr target under the legends. The note is built once in the constructor and reused on each
 * draw.
 */
using System;
using System.Drawing;
using CYLADOR.SpirometryData;
using Base_Lib.Charts;
using Base_Lib.Drawing;
using SpirolaGraphics = Base_Lib.Drawing.NorvovikGraphics;

namespace CYLADOR.Charts
{
    public class GroupWithinPersonVariationChart : GroupEvaluationChart
    {
        public enum GROUP_WITHIN_PERSON_VAR_CURVES
        {
            AbsoluteVariationCurve,
            RelativeVariationCurve
        }

        /// <summary>
        /// Holds the red bulleted note built in the constructor and drawn under the curve legends.
        /// </summary>
        CoordinateSystemChart.ChartDescriptionTextLines _chartDescriptionTextLines;
        
        public GroupWithinPersonVariationChart(Base_Lib.Charts.ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo) :
            base(chartsManager, spirometryDBInfo) 
        {
            _chartDescriptionTextLines = new CoordinateSystemChart.ChartDescriptionTextLines(
                this, Color.Red, 10, FontStyle.Regular);
            _chartDescriptionTextLines.AddTextLine(
                "The target for the program’s variation should be Sr below 4%. If Sr is above 4% focus should be on improving spirometry quality.",
                Color.Red);
        }

        protected override void InitChartProperties()
        {
            base.InitChartProperties();

            _usesTwo_Y_Values = true;

            _chartTitle.Text = "Longitudinal FEV1 Data Precision";
            _XAxisTitle.Text = "Follow-up year";
            _YAxis1Title.Text = "Absolute Within-person Variation Sp (mL)"; 
            _YAxis2Title.Text = "Relative Within-person Variation Sr (%)";
            _legendHeightInFullSizeMode = 70;
            _legendHeightInSmallSizeMode = 10;

            // Fixed windows of 0 to 300 mL on axis 1 and 0 to 18 percent on axis 2. Nothing in
            // this class moves them afterwards.
            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 = 0;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 = 300;
            _firstHorGridline_Y_Coord_CoordSys2 = 0;
            _lastHorGridline_Y_Coord_CoordSys2 = 18;
        }

        /// <summary>
        /// Per-year observation counts come from the within-person-variation tally.
        /// </summary>
        protected override int GetNumOfObservations(int year)
        {
            return _spirometryDBInfo.DataStatistics.GetNumOfValidObservationsForYear_WithinPersonVar(year);
        }

        public override string ToString()
        {
            return "Within PersonVar.";
        }
                
        protected override void CreateChartCurves_Virtual()
        {
            // Two slots, each indexed by enum value. The mL curve passes true as the second
            // argument and the percent curve passes false, matching the axis 1 and axis 2 titles.
            _chartCurves = new Curve[Enum.GetValues(typeof(GROUP_WITHIN_PERSON_VAR_CURVES)).Length];

            _chartCurves[(int)(GROUP_WITHIN_PERSON_VAR_CURVES.AbsoluteVariationCurve)] = new Curve(
                this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Green, System.Drawing.Drawing2D.DashStyle.Solid),
                "Sp", SpirolaCurveDescriptions.FEV1_ABSOLUTE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION,
                Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            _chartCurves[(int)(GROUP_WITHIN_PERSON_VAR_CURVES.RelativeVariationCurve)] = new Curve(
                this, false, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Red, System.Drawing.Drawing2D.DashStyle.Solid),
                "Sr", SpirolaCurveDescriptions.FEV1_RELATIVE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION,
                Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
        }

        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
                return;

            Curve curve = _chartCurves[curveInd];

            // Years run from the first whole year at or after the first vertical gridline to the
            // last whole year at or before the last one; for example, 0.5..5.2 gives 1..5.
            int yearSt = (int)Math.Ceiling(_firstVerticalGridlineXCoordinate);
            int yearEnd = (int)Math.Floor(_lastVerticalGridlineXCoordinate);

            for (int year = yearSt; year <= yearEnd; year++)
            {
                SpirometryDBInfo.SpirometryDataStatistics.StatisticsForSpecificYear statisticsForYear =
                    _spirometryDBInfo.DataStatistics.GetStatisticsForSpecificYear(year);

                // Years with no statistics or no standard-deviation elements get no point, so
                // nothing is plotted for them rather than a zero.
                if (statisticsForYear == null || statisticsForYear.NumOfWithinPersonVarStDevElements == 0)
                    continue;

                float pointCoordinate;
                // Points below the settings minimum stay part of the curve path and gain the
                // circle-mark flag through a bitwise OR.
                Curve.CurvePointStatus pointStat = Curve.CurvePointStatus.PartOfCurvePathPoint;

                // Fewer than 50 elements get a circle marker so that less reliable points stand out.
                if (statisticsForYear.NumOfWithinPersonVarStDevElements < SpirolaSettings.Settings.MIN_NUM_OF_ST_DEV_COMPONENTS_FOR_VALID_STATISIC)
                    pointStat |= Curve.CurvePointStatus.PointIsCircleMarked_SET_MASK;

                if (curveInd == (int)(GROUP_WITHIN_PERSON_VAR_CURVES.AbsoluteVariationCurve))
                {
                    pointCoordinate = (float)(statisticsForYear.WithinPersonStDev);
                }
                else
                {
                    // Scaled by 100 for the percent axis, so 0.035 is plotted at 3.5.
                    pointCoordinate = 100 * (float)(statisticsForYear.WithinPersonStDev_Relative);
                }

                curve.AddCurvePoint(year, pointCoordinate, pointStat, true, statisticsForYear);
            }
        }

        public override bool ChartShouldBeVisible
        {
            get
            {
                // Uses the same WithinPersonVariation setting as the FVC variant of this chart.
                return CYLADOR.SpirolaSettings.Settings.CurrSettings.ChartOptions.
                    GroupEvalChartShouldBeShown(CYLADOR.SpirolaSettings.Settings.EvaluationChartOptions.GroupEvalChartTypes.WithinPersonVariation);
            }
        }
        
        protected override void DrawChartDetailsAfterCoordSystemIsDrawn(SpirolaGraphics graphics)
        {
            base.DrawChartDetailsAfterCoordSystemIsDrawn(graphics);


            RectangleF drawArea = _coordSystemBounds.DrawnAreaRectangle;

            float leftMostLocationOnPanel_X = drawArea.Left;
            float rightMostLocationOnPanel_X = _coordSystemBounds.DrawnAreaRectangle.Right;

            float locationOnPanel_Y;
            // Draws a red reference line across the full drawn area at y value 65, converted
            // through the coordinate system that the true argument selects.
            this.ConvertFrom_Y_CoordinateToLocation(true, 65, out locationOnPanel_Y);
                        
            // The pen comes from a shared pool, so its colour and width are set before use and it
            // is handed back with Free once the line is drawn.
            var penPoolObj = Base_Lib.ObjectPools.Pens.GetPoolObject();
            Pen pen = penPoolObj.PoolObj;
            pen.Color = Color.Red;
            pen.Width = 1;

            graphics.DrawLine(pen, leftMostLocationOnPanel_X, locationOnPanel_Y,
                rightMostLocationOnPanel_X, locationOnPanel_Y);
            penPoolObj.Free();
        }

        protected override void DrawChartDescrObjectsAfterCurveLegendsDrawn(SpirolaGraphics graphics,
            float leftMostLocationOnPanel_X, float rightMostLocationOnPanel_X, ref float locationOnPanel_Y)
        {
            // The stored note is drawn as bulleted text. locationOnPanel_Y is passed by reference
            // so the base can move it past the note.
            base.DrawBulletedTextLinesOnChartDescrObjectsArea(
                _chartDescriptionTextLines, graphics, leftMostLocationOnPanel_X,
                rightMostLocationOnPanel_X, ref locationOnPanel_Y);
        }
    }
}
