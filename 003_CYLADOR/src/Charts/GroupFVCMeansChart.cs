/*
 * Builds the FVC counterpart of the group-means chart: yearly mean observed FVC, mean predicted
 * FVC and mean FVC z-score per follow-up year, on a mL axis and a z-score axis.
 * GroupFEV1_FVC_Chart does the point filling and the window sliding. This class gives it the FVC
 * windows, titles and curves, plus the false flag that steers both steps toward FVC statistics.
 * Curves are created before ConfigureChartCurvesPoints indexes them, and an analysis with no tests
 * adds no points.
 */
using System;
using System.Drawing;
using CYLADOR.SpirometryData;
using Base_Lib.Charts;

namespace CYLADOR.Charts
{
    public class GroupFVCMeansChart : GroupFEV1_FVC_Chart
    {
        public GroupFVCMeansChart(Base_Lib.Charts.ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo) :
            base(chartsManager, spirometryDBInfo) { }

        protected override bool IsFEV1_Chart
        {
            get { return false; }
        }

        /// <summary>
        /// Default mL window of 3000 to 5800, which the base's 8 gridlines split into (5800 - 3000)
        /// / 7 = 400 mL steps. A shift moves both ends by whole steps; for example, one step down
        /// gives 2600..5400.
        /// </summary>
        protected override float FirstHorGridline_Y_Coord_CoordSys1_Default
        {
            get { return 3000; }
        }

        protected override float LastHorGridline_Y_Coord_CoordSys1_Default
        {
            get { return 5800; }
        }

        /// <summary>
        /// Same z-score window as the FEV1 chart: -1.5 to 2 in 0.5 steps. Its 3.5 width is the
        /// widest z-score span the base keeps.
        /// </summary>
        protected override float FirstHorGridline_Y_Coord_CoordSys2_Default
        {
            get { return -1.5f; }
        }

        protected override float LastHorGridline_Y_Coord_CoordSys2_Default
        {
            get { return 2f; }
        }

        protected override void InitChartProperties()
        {
            base.InitChartProperties();

            _usesTwo_Y_Values = true;

            _chartTitle.Text = "Trends for Group Mean FVC";
            _XAxisTitle.Text = "Follow-up year";
            _YAxis1Title.Text = "Mean for FVC (mL)";
            _YAxis2Title.Text = "Z-Score";
        }

        public override string ToString()
        {
            return "FVC Means";
        }

        protected override void CreateChartCurves_Virtual()
        {
            // Array length follows the enum's member count, and each curve goes to its member's
            // index. The z-score curve is the one passing false as the second argument, the same
            // split the axis titles draw.
            _chartCurves = new Curve[Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).Length];

            _chartCurves[(int)(GROUP_FEV1_FVC_CURVES.Observed_FEV1_FVC)] = new Curve(this,
                true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Green,
                System.Drawing.Drawing2D.DashStyle.Solid), "Observed FVC",
                null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            _chartCurves[(int)(GROUP_FEV1_FVC_CURVES.Predicted_FEV1_FVC)] = new Curve(this,
                true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Gold,
                System.Drawing.Drawing2D.DashStyle.Solid), "Predicted FVC",
                null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            _chartCurves[(int)(GROUP_FEV1_FVC_CURVES.Z_SCORE_FEV1_FVC)] = new Curve(this,
                false, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Red,
                System.Drawing.Drawing2D.DashStyle.Solid), "Z-Score",
                null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
        }

        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
                return;

            Curve curve = _chartCurves[curveInd];

            if (curveInd == (int)(GROUP_FEV1_FVC_CURVES.Observed_FEV1_FVC) ||
                curveInd == (int)(GROUP_FEV1_FVC_CURVES.Predicted_FEV1_FVC) ||
                curveInd == (int)(GROUP_FEV1_FVC_CURVES.Z_SCORE_FEV1_FVC))
            {
                // The index is turned back into its member by position in GetValues, so 0 gives
                // Observed_FEV1_FVC. The false flag makes the base read MeanFVC, MeanFVC_Predicted
                // or MeanFVC_Z_Score.
                GROUP_FEV1_FVC_CURVES curveType = (GROUP_FEV1_FVC_CURVES)
                    (Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).GetValue(curveInd));

                Add_FEV1_FVC_GroupEvalCurvePoints(curve, curveType, false);
            }
        }

        public override bool ChartShouldBeVisible
        {
            get
            {
                return CYLADOR.SpirolaSettings.Settings.CurrSettings.ChartOptions.
                    GroupEvalChartShouldBeShown(CYLADOR.SpirolaSettings.Settings.EvaluationChartOptions.GroupEvalChartTypes.FVC_Means);
            }
        }
    }
}
