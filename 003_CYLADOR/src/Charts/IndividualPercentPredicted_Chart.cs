/*
 * Builds a longitudinal chart of one participant's spirometry tests by age, plotting FEV1 and FVC
 * as percent of predicted and the observed FEV1/FVC ratio as three curves. It overrides hooks of
 * Individual_Evaluation_Chart: InitChartProperties sets titles, units and the gridline range,
 * CreateChartCurves_Virtual allocates one styled curve per CHART_CURVES value, and
 * ConfigureChartCurvesPoints fills one curve from the tests included in analysis. Once the
 * coordinate system is drawn, red and blue reference lines are added at 100 and 70 on the first Y
 * axis. Whether the chart is shown comes from the evaluation chart settings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using CYLADOR.SpirometryData;
using CYLADOR.Library;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.Charts
{
    public class IndividualPercentPredicted_Chart:Individual_Evaluation_Chart
    {
        /// <summary>
        /// The enum values double as indices into _chartCurves, so a new member also needs a curve
        /// built in CreateChartCurves_Virtual and a case in ConfigureChartCurvesPoints.
        /// </summary>
        public enum CHART_CURVES { FEV1_PercentPredicted, FVC_PercentPredicted, FEV_FVC_Ratio };

        public IndividualPercentPredicted_Chart(ChartsManager chartsManager, CYLADOR.SpirometryData.SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
        }

        protected override void InitChartProperties()
        {
            // The base settings run first so the assignments below override them.
            base.InitChartProperties();
            _chartTitle.Text = "Longitudinal Percent Predicted and Ratio Evaluation";
            _X_Axes_Title.Text = "AGE (years)";
            _Y_Axes1_Title.Text = "Percentage";
            _Y1_Axes_Title_NumOfFractionalDigits = 2;
            _X_Axes_Units = null;
            _Y1_Axes_Units = "%";
            _Y1_Axes_Slope_Units = "%/Year";

            _legendHeightInFullSizeMode = 20;
            _legendHeightInSmallSizeMode = 10;

            // The gridlines span 20 to 140 on the first coordinate system, which includes the 70
            // and 100 reference lines drawn later.
            _firstHorGridline_Y_Coord_CoordSys1 = 20;
            _lastHorGridline_Y_Coord_CoordSys1 = 140;

            InitRateOfDecile_Y2_CoordSysPropertiesSecondCoordProperties("Some title", -480, 60, true);
        }

        protected override void CreateChartCurves_Virtual()
        {
            // The array length equals the enum count, so each enum value maps to exactly one slot.
            _chartCurves = new Curve[Enum.GetValues(typeof(IndividualPercentPredicted_Chart.CHART_CURVES)).Length];

            // Each curve gets its own colour, dash pattern and point shape (round, square,
            // triangle) so the three series can be told apart.
            _chartCurves[(int)IndividualPercentPredicted_Chart.CHART_CURVES.FEV1_PercentPredicted] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                         new Curve.PenStyle(Color.Green, DashStyle.Solid),
                                                                         "FEV1 Percent Predicted", null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
            _chartCurves[(int)IndividualPercentPredicted_Chart.CHART_CURVES.FEV1_PercentPredicted].CurveFixedWidth = 1;


            _chartCurves[(int)IndividualPercentPredicted_Chart.CHART_CURVES.FVC_PercentPredicted] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                      new Curve.PenStyle(Color.Blue, DashCap.Flat, DashStyle.Dot, -1F, new float[] { 1F, 3F }),
                                                                      "FVC Percent Predicted", null, Curve.CurvePointPathGenerator.SquareCurvePointGenerator);
            _chartCurves[(int)IndividualPercentPredicted_Chart.CHART_CURVES.FVC_PercentPredicted].CurveFixedWidth = 1;

            _chartCurves[(int)IndividualPercentPredicted_Chart.CHART_CURVES.FEV_FVC_Ratio] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                      new Curve.PenStyle(Color.Brown, DashCap.Flat, DashStyle.Dash, -1F, new float[] { 4F, 4F }),
                                                                      "Observed FEV1/FVC Ratio", null, Curve.CurvePointPathGenerator.TriangularCurvePointGenerator);
            _chartCurves[(int)IndividualPercentPredicted_Chart.CHART_CURVES.FEV_FVC_Ratio].CurveFixedWidth = 1;
        }

        protected override void ConfigureChartCurvesPoints(int curveInd)  // does NOT clear curves - this should be done first outside this function 
        {
            Curve curve;
            int numOfTestsIncludedInAnalysis;
            float x, y;

            curve = _chartCurves[curveInd];

            // The count is read once, and tests are then fetched by index from 0 to count minus
            // one.
            numOfTestsIncludedInAnalysis = ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis;

            // An index outside the three known curves leaves that curve without points.
            if ((curveInd != (int)CHART_CURVES.FEV1_PercentPredicted) && (curveInd != (int)CHART_CURVES.FVC_PercentPredicted) &&
                (curveInd != (int)CHART_CURVES.FEV_FVC_Ratio))
            {
                return;
            }

            // The percent-predicted curves are skipped when the participant has invalid column
            // values, but the ratio curve is still filled from raw FEV1 and FVC. With no tests
            // included, every curve stays empty.
            if ((((curveInd == (int)CHART_CURVES.FEV1_PercentPredicted) || (curveInd == (int)CHART_CURVES.FVC_PercentPredicted)) &&
                _currParticipantInfo.HasInvalidColumnValues) || (numOfTestsIncludedInAnalysis <= 0))
            {
                //No valid results exist (None of tests of the participant have valid results):  
                return;
            }

            ParticipantInfo.TestResult testResult;
            int i;
            for (i = 0; i < numOfTestsIncludedInAnalysis; i++)
            {
                testResult = ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(i);

                x = testResult.AgeAtTestDate;

                if (curveInd == (int)CHART_CURVES.FEV1_PercentPredicted)
                {
                    // The predicted value depends on age at the test date plus the participant's
                    // race, sex and height, so each point uses its own age.
                    y = SpirolaFormulas.GetFEV1_FVC_PercentPredicted(TestType.FEV1, testResult.FEV1, testResult.AgeAtTestDate,
                                                            _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex,
                                                            _currParticipantInfo.Height);
                }
                else if (curveInd == (int)CHART_CURVES.FVC_PercentPredicted)
                {
                    y = SpirolaFormulas.GetFEV1_FVC_PercentPredicted(TestType.FVC, testResult.FVC, testResult.AgeAtTestDate,
                                                            _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex,
                                                           _currParticipantInfo.Height);
                }
                else  //(curveInd == (int)CHART_CURVES.FEV_FVC_Ratio)
                {
                    // The ratio is expressed in percent; for example, FEV1 3.0 and FVC 4.0 give
                    // 100 * 3.0 / 4.0 = 75.
                    y = 100F * testResult.FEV1 / testResult.FVC;
                }
                // Points are appended in the order the statistics object returns the tests.
                curve.AddCurvePoint(x, y, Curve.CurvePointStatus.PartOfCurvePathPoint);
            }
        }

        /// <summary>
        /// The value is formatted with plain ToString, so the axis and coordinate system flags and
        /// the fractional-digit setting are not applied here.
        /// </summary>
        protected override string FormatXYCoordAxesCaption(float xyValue, bool isXCoordValue, bool isFirstCoordSys)
        {
            return xyValue.ToString();
        }

       
        protected override void DrawChartDetailsAfterCoordSystemIsDrawn(System.Drawing.Graphics graphics)
        {
            float left, right, y;
            ObjectsPool<Pen>.PoolObject poolPen;
            Pen pen;
            RectangleF drawnArea;

            // The reference lines run across the full width of the drawn area.
            drawnArea = _coordSystemBounds.DrawnAreaRectangle;
            left = drawnArea.Left;
            right = _coordSystemBounds.DrawnAreaRectangle.Right;

            // The pen comes from a shared pool, so width, dash settings and colour are all set
            // here rather than relied on from earlier use.
            poolPen = ObjectPools.Pens.GetPoolObject();
            pen = poolPen.PoolObj;
            pen.Width = 1;

            pen.DashStyle = DashStyle.DashDot;
            pen.DashCap = DashCap.Round;
            pen.DashPattern = _dashPattern_1;

            pen.Color = Color.Red;
            // Converts the value 100 on the first coordinate system to a pixel y, then draws the
            // red line at that height.
            ConvertFrom_Y_CoordinateToLocation(true, 100, out y);
            graphics.DrawLine(pen, left, y, right, y);

            pen.Color = Color.Blue;
            ConvertFrom_Y_CoordinateToLocation(true, 70, out y);
            graphics.DrawLine(pen, left, y, right, y);

            // The dash style is put back to solid before the pen goes back to the pool, while
            // colour, dash cap and pattern stay as set here.
            pen.DashStyle = DashStyle.Solid;
            poolPen.Free();
        }



        public override string ToString()
        {
            // A fixed identifier, not the chart title.
            return "PercentPredicted";
        }

        protected override bool CurveIsVisible(int curveInd)
        {
            // Every curve is drawn regardless of index.
            return true;
        }

        public override bool ChartShouldBeVisible
        {
            get
            {
                // Settings are read on every access, so a change in the options takes effect the
                // next time this property is checked.
                return (Settings.EVAL_CHART_OPTIONS.IndividualEvalChartShouldBeShown(Settings.EVALUATION_CHART_OPTIONS.IndividualEvalChartTypes.PercentPrediced));
            }
        }
    }
}
