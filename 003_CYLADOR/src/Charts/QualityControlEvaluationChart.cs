using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Base_Lib.Charts;
using CYLADOR.SpirometryData;

namespace CYLADOR.Charts
{
    /// <summary>
    /// Quality control evaluation of one operator, or of all operators: for each calendar quarter
    /// with tests, the percentages of failed FEV1/FVC grades, failed FEV1/FVC repeatability checks,
    /// failed test grades, and the relative within-person variation. The chart's state object is an
    /// OperatorInfo; its statistics are OperatorInfo.CurrOperatorStatistics. Shown in single-chart mode only.
    /// </summary>
    public class QualityControlEvaluationChart : SpirolaCoordinateSystemChart
    {
        /// <summary>
        /// Values index _chartCurves directly, so they must stay contiguous from 0.
        /// </summary>
        public enum CHART_CURVES
        {
            FailedGrades_FEV1 = 0,
            FailedRepeatability_FEV1 = 1,
            FailedGrades_FVC = 2,
            FailedRepeatability_FVC = 3,
            FailedGrades_Test = 4,
            WithinPersonVariation = 5
        }

        protected OperatorInfo _currOperatorInfo;

        public QualityControlEvaluationChart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
        }

        public override string ToString()
        {
            return "Quality Control";
        }

        public override bool ChartShouldBeVisible
        {
            get { return true; }
        }

        /// <summary>
        /// The state object is the operator whose statistics are shown; anything else shows no operator.
        /// The participant statistics are left alone.
        /// </summary>
        public override object ChartStateObject
        {
            get
            {
                return _currOperatorInfo;
            }
            set
            {
                if (!ReferenceEquals(_currOperatorInfo, value))
                    ChartDataChanged = true;

                _currOperatorInfo = value as OperatorInfo;
                if (_currOperatorInfo != null)
                    OperatorInfo.CurrOperatorStatistics.SetOperatorInfo(_currOperatorInfo, false);

                if (_currOperatorInfo == null)
                    _chartTitle.Text = "Quality Control Evaluation";
                else
                    _chartTitle.Text = _currOperatorInfo.IsAllOperatorsInfo ?
                        "Quality Control Evaluation: All Operators" :
                        "Quality Control Evaluation: Operator " + _currOperatorInfo;
            }
        }

        protected override void InitChartProperties()
        {
            base.InitChartProperties();

            _chartTitle.Text = "Quality Control Evaluation";
            _XAxisTitle.Text = "Year (by quarter)";
            _YAxis1Title.Text = "Failed (%)";

            _X_Axes_Units = null;
            _Y1_Axes_Units = "%";
            _Y1_Axes_Slope_Units = "%/Year";

            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 = 0;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 = 60;

            ConfigureXAxisCoordinatesForYears(SpirolaSettings.Settings.MIN_ALLOWED_TEST_DATE.Year, SpirolaSettings.Settings.MAX_ALLOWED_TEST_DATE.Year);
        }

        /// <summary>
        /// The X axis spans the years of the quality control statistics (the data's years until they
        /// exist); the Y axis runs from 0 to the largest percentage, rounded up so that each of the
        /// six intervals between the gridlines is a whole number of percent.
        /// </summary>
        protected override void PerformAdditionalCoordSystemAdjustments()
        {
            base.PerformAdditionalCoordSystemAdjustments();

            OperatorInfo.OperatorInfoStatistics statistics = OperatorInfo.CurrOperatorStatistics;
            if (_currOperatorInfo != null && statistics.MinYear_QualityControlStat >= 0)
                ConfigureXAxisCoordinatesForYears(statistics.MinYear_QualityControlStat, statistics.MaxYear_QualityControlStat);
            else
                ConfigureXAxisCoordinatesForYears();

            int numOfIntervals = _numOfHorGridlines - 1;
            float maxPercentage = _currOperatorInfo == null ? 0 : 100 * statistics.MaxPercentageStatistics;
            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 = 0;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 = numOfIntervals * Math.Max(1, (float)Math.Ceiling(maxPercentage / numOfIntervals));
        }

        protected override void CreateChartCurves_Virtual()
        {
            _chartCurves = new Curve[Enum.GetValues(typeof(CHART_CURVES)).Length];

            _chartCurves[(int)CHART_CURVES.FailedGrades_FEV1] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Green, DashStyle.Solid), "FEV1 grade failed", null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
            _chartCurves[(int)CHART_CURVES.FailedRepeatability_FEV1] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Green, DashCap.Flat, DashStyle.Dash, -1, new float[] { 4, 4 }), "FEV1 repeatability failed", null, Curve.CurvePointPathGenerator.SquareCurvePointGenerator);
            _chartCurves[(int)CHART_CURVES.FailedGrades_FVC] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Blue, DashStyle.Solid), "FVC grade failed", null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
            _chartCurves[(int)CHART_CURVES.FailedRepeatability_FVC] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Blue, DashCap.Flat, DashStyle.Dash, -1, new float[] { 4, 4 }), "FVC repeatability failed", null, Curve.CurvePointPathGenerator.SquareCurvePointGenerator);
            _chartCurves[(int)CHART_CURVES.FailedGrades_Test] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Brown, DashStyle.Solid), "Test grade failed", null, Curve.CurvePointPathGenerator.TriangularCurvePointGenerator);
            _chartCurves[(int)CHART_CURVES.WithinPersonVariation] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                new Curve.PenStyle(Color.Red, DashCap.Flat, DashStyle.Dot, -1, new float[] { 1, 3 }), "Within-person variation (%)", null, Curve.CurvePointPathGenerator.DiamondCurvePointGenerator);
        }

        /// <summary>
        /// One point per quarter with tests, at year + quarter / 4; a quarter without the tests a
        /// percentage is taken of adds no point to that curve.
        /// </summary>
        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            if (_currOperatorInfo == null)
                return;

            Curve curve = _chartCurves[curveInd];
            foreach (OperatorInfo.OperatorInfoStatistics.QuarterQualityControlStatistics quarter in OperatorInfo.CurrOperatorStatistics)
            {
                int numOfFailed, numOfChecked;
                switch ((CHART_CURVES)curveInd)
                {
                    case CHART_CURVES.FailedGrades_FEV1:
                        numOfFailed = quarter.NumOfFailedGradeTests_FEV1; numOfChecked = quarter.NumOfGradeTests_FEV1; break;
                    case CHART_CURVES.FailedRepeatability_FEV1:
                        numOfFailed = quarter.NumOfFailedRepeatibilityTests_FEV1; numOfChecked = quarter.NumOfRepeatibilityTests_FEV1; break;
                    case CHART_CURVES.FailedGrades_FVC:
                        numOfFailed = quarter.NumOfFailedGradeTests_FVC; numOfChecked = quarter.NumOfGradeTests_FVC; break;
                    case CHART_CURVES.FailedRepeatability_FVC:
                        numOfFailed = quarter.NumOfFailedRepeatibilityTests_FVC; numOfChecked = quarter.NumOfRepeatibilityTests_FVC; break;
                    case CHART_CURVES.FailedGrades_Test:
                        numOfFailed = quarter.NumOfFailedGradeTests_General; numOfChecked = quarter.NumOfGradeTests_General; break;
                    default:
                        if (quarter.NumOfWithinPersonVarStDevElements > 0)
                            curve.AddCurvePoint(quarter.Year + quarter.Quarter / 4f, (float)(100 * quarter.WithinPersonStDev_Relative), Curve.CurvePointStatus.PartOfCurvePathPoint);
                        continue;
                }

                if (numOfChecked > 0)
                    curve.AddCurvePoint(quarter.Year + quarter.Quarter / 4f, 100f * numOfFailed / numOfChecked, Curve.CurvePointStatus.PartOfCurvePathPoint);
            }
        }
    }
}
