/*
 * Plots, against age, FEV1 and FVC as percent of predicted and the observed FEV1/FVC ratio as a
 * percentage, one point per test included in the analysis. Curves are created once and indexed by
 * CHART_CURVES; points come from CurrParticipantStatistics, with race, sex and height taken from
 * _currParticipantInfo. Dash-dot reference lines at 100 and 70 on the first axis are drawn after
 * the coordinate system, and every curve is always visible.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Base_Lib;
using Base_Lib.Charts;
using Base_Lib.Drawing;
using CYLADOR.SpirolaSettings;
using CYLADOR.Library;
using CYLADOR.SpirometryData;
using SpirolaGraphics = Base_Lib.Drawing.NorvovikGraphics;


namespace CYLADOR.Charts
{
    public class IndividualPercentPredictedChart : IndividualEvaluationChart
    {
        /// <summary>
        /// Values index _chartCurves; the array is sized from the member count.
        /// </summary>
        public enum CHART_CURVES
        {
            FEV1_PercentPredicted = 0,
            FVC_PercentPredicted = 1,
            FEV_FVC_Ratio = 2
        }

        #region Initialize the Chart

        public IndividualPercentPredictedChart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
        }

        protected override void InitChartProperties()
        {
            base.InitChartProperties();
                        
            this._chartTitle.Text = "Longitudinal Percent Predicted and Ratio Evaluation";

            this._XAxisTitle.Text = "AGE (years)";
            
            this._YAxis1Title.Text = "Percentage";
            this._Y1AxisTitleNumberOfFractionalDigits = 2;
            this._X_Axes_Units = null;
            this._Y1_Axes_Units = "%";
            this._Y1_Axes_Slope_Units = "%/Year";
            
            // First-axis grid is fixed here at 20 to 140 percent by setting the fields directly,
            // rather than through overridable defaults.
            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 = 20;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 = 140;

            // The last argument is true here, where the FVC chart passes false.
            InitilizeRateOfDecileY2CoordinateSystemPropertiesSecondCoordinateProperties("Some title",
                                                                                        -480, 60, true);
        }

        #endregion

        #region Create and configure chart curves

        protected override void CreateChartCurves_Virtual()
        {
            this._chartCurves = new Curve[Enum.GetValues(typeof(CHART_CURVES)).Length];
            this._chartCurves[(int)(CHART_CURVES.FEV1_PercentPredicted)] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Green, DashStyle.Solid), "FEV1 Percent Predicted", null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
            this._chartCurves[((int)CHART_CURVES.FEV1_PercentPredicted)].CurveFixedWidth = 1;
            
            // Custom dash arrays (1,3 here and 4,4 for the ratio) together with distinct markers
            // keep the curves apart when printed without colour.
            this._chartCurves[(int)(CHART_CURVES.FVC_PercentPredicted)] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Blue, DashCap.Flat, DashStyle.Dot, -1, new float[] { 1, 3 }), "FVC Percent Predicted", null, Curve.CurvePointPathGenerator.SquareCurvePointGenerator);
            this._chartCurves[(int)(CHART_CURVES.FVC_PercentPredicted)].CurveFixedWidth = 1;
                       
            this._chartCurves[(int)(CHART_CURVES.FEV_FVC_Ratio)] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Brown, DashCap.Flat, DashStyle.Dash, -1, new float[] { 4, 4 }), "Observed FEV1/FVC Ratio", null, Curve.CurvePointPathGenerator.TriangularCurvePointGenerator);
            this._chartCurves[(int)(CHART_CURVES.FEV_FVC_Ratio)].CurveFixedWidth = 1;
        }

        /// <summary>
        /// All three curves walk the included tests in index order, so points are joined in that
        /// order. The two percent-predicted curves are skipped when the participant has invalid
        /// column values, while the ratio curve, which needs only FEV1 and FVC, is still filled.
        /// </summary>
        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            var currCurve = this._chartCurves[curveInd];            

            ParticipantInfo spirolaData = this._currParticipantInfo;

            var numTests = spirolaData.NumOfTests;
            var numTestsIncludedInAnalysis = SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis;

            float x;
            float y;
            if ((curveInd == (int)CHART_CURVES.FEV1_PercentPredicted) || (curveInd == (int)CHART_CURVES.FVC_PercentPredicted) || (curveInd == (int)CHART_CURVES.FEV_FVC_Ratio))
            {
                if (((curveInd == (int)CHART_CURVES.FEV1_PercentPredicted) || (curveInd == (int)(CHART_CURVES.FVC_PercentPredicted))) 
                    && spirolaData.HasInvalidColumnValues) return;

                if (numTestsIncludedInAnalysis <= 0) return;

                ParticipantInfo.TestResult testResult;
                for (int i = 0; i < numTestsIncludedInAnalysis; i++)
                {
                    testResult = SpirometryData.ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(i);

                    x = testResult.AgeAtTestDate;
                    // Percent predicted comes from SpirolaFormulas using the test's value and age
                    // and the participant's race, sex and height.
                    if (curveInd == (int)(CHART_CURVES.FEV1_PercentPredicted))
                    {
                        y = SpirolaFormulas.GetFEV1_FVC_PercentPredicted(TestType.FEV1, testResult.FEV1,
                            testResult.AgeAtTestDate, spirolaData.ParticipantRace, spirolaData.ParticipantSex,
                            spirolaData.Height);
                    }
                    else if (curveInd == (int)(CHART_CURVES.FVC_PercentPredicted))
                    {
                        y = SpirolaFormulas.GetFEV1_FVC_PercentPredicted(TestType.FVC, testResult.FVC,
                            testResult.AgeAtTestDate, spirolaData.ParticipantRace, spirolaData.ParticipantSex,
                            spirolaData.Height);
                    }
                    else
                    {
                        // Ratio as a percentage: FEV1 3000 and FVC 4000 give 75.
                        y = 100 * testResult.FEV1 / testResult.FVC;
                    }

                    currCurve.AddCurvePoint(x, y, Curve.CurvePointStatus.PartOfCurvePathPoint);
                }
               
            }
        }

        #endregion        

        #region Formatting

        /// <summary>
        /// Every branch returns the value's default ToString, which uses the current culture, with
        /// no units or fixed digit count added.
        /// </summary>
        protected override string FormatXYCoordAxesCaption(float xyValue, bool isXCoordValue, bool isFirstCoordSys)        
        {
            if (!isXCoordValue)
            {
                if (isFirstCoordSys)
                {
                    return xyValue.ToString();
                }
            }
            return  xyValue.ToString();
        }

        #endregion

        #region Draw chart

        /// <summary>
        /// Does not call the base drawing. Draws dash-dot lines across the full width of the
        /// plotted area using the shared _dashPattern_1: red at 100 percent and blue at 70, both on
        /// the first coordinate system. DashStyle is set back to Solid before the pooled pen is
        /// freed.
        /// </summary>
        protected override void DrawChartDetailsAfterCoordSystemIsDrawn(SpirolaGraphics graphics)
        {
            float x1;
            float x2;
            float y;
            System.Drawing.RectangleF drawnAreaRect = this._coordSystemBounds.DrawnAreaRectangle;

            x1 = drawnAreaRect.Left;
            x2 = drawnAreaRect.Right;
            Base_Lib.ObjectsPool<Pen>.PoolObject pen = Base_Lib.ObjectPools.Pens.GetPoolObject();
            pen.PoolObj.Width = 1.0f;
            pen.PoolObj.DashStyle = DashStyle.DashDot;
            pen.PoolObj.DashCap = DashCap.Round;
            pen.PoolObj.DashPattern = _dashPattern_1;

            pen.PoolObj.Color = Color.Red;
            this.ConvertFrom_Y_CoordinateToLocation(true, 100, out y);
            graphics.DrawLine(pen.PoolObj, x1, y, x2, y);

            pen.PoolObj.Color = Color.Blue;
            this.ConvertFrom_Y_CoordinateToLocation(true, 70, out y);
            graphics.DrawLine(pen.PoolObj, x1, y, x2, y);

            pen.PoolObj.DashStyle = DashStyle.Solid;
            pen.Free();
        }
        #endregion

        public override string ToString()
        {
            return "PercentPredicted";
        }

        /// <summary>
        /// No settings are consulted; every curve is drawn.
        /// </summary>
        protected override bool CurveIsVisible(int curveInd)
        {            
            return true;
        }
        #region Enabled / Disabled

        /// <summary>
        /// Shown only when the chart settings enable the percent-predicted individual chart.
        /// </summary>
        public override bool ChartShouldBeVisible
        {
            get { return Settings.CurrSettings.ChartOptions.IndividualEvalChartShouldBeShown(Settings.EvaluationChartOptions.IndividualEvalChartTypes.PercentPrediced); }
        }
        #endregion
    }
}
