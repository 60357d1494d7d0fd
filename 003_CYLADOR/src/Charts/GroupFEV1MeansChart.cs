/*
 * Plots a group's yearly mean observed FEV1, mean predicted FEV1 and mean FEV1 z-score against
 * follow-up year, with millilitres on one y axis and z-scores on the other. It gives
 * GroupFEV1_FVC_Chart only the FEV1-specific pieces: the default gridline windows, the titles, the
 * three curves and the true flag that makes the shared point builder read FEV1 means.
 * CreateChartCurves_Virtual has to run before ConfigureChartCurvesPoints, because the latter
 * indexes the array the former builds. No points are added while the analysis holds no tests.
 */
using System;
using System.Drawing;
using CYLADOR.SpirometryData;
using Base_Lib.Charts;

namespace CYLADOR.Charts
{
    public class GroupFEV1MeansChart : GroupFEV1_FVC_Chart
    {
        public GroupFEV1MeansChart(Base_Lib.Charts.ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo) :
            base(chartsManager, spirometryDBInfo) { }

        protected override bool IsFEV1_Chart
        {
            get { return true; }
        }

        /// <summary>
        /// Start of the mL window. The base sets 8 gridlines, so 1900 to 4700 gives (4700 - 1900) /
        /// 7 = 400 mL per step, and the base slides the window only by whole steps of that size.
        /// </summary>
        protected override float FirstHorGridline_Y_Coord_CoordSys1_Default
        {
            get { return 1900; }
        }

        protected override float LastHorGridline_Y_Coord_CoordSys1_Default
        {
            get { return 4700; }
        }

        /// <summary>
        /// Start of the z-score window. The range -1.5 to 2 gives 0.5 per step, and its width of
        /// 3.5 is the widest z-score span the base keeps.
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

            _chartTitle.Text = "Trends for Group Mean FEV1";
            _XAxisTitle.Text = "Follow-up year";
            _YAxis1Title.Text = "Mean for FEV1 (mL)";
            _YAxis2Title.Text = "Z-Score";
        }

        public override string ToString()
        {
            return "FEV1 Means";
        }

        protected override void CreateChartCurves_Virtual()
        {
            // Each curve sits at the index of its enum value. The two mL curves pass true as the
            // second argument and the z-score curve passes false, the same split the titles draw
            // between axis 1 and axis 2.
            _chartCurves = new Curve[Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).Length];

            _chartCurves[(int)(GROUP_FEV1_FVC_CURVES.Observed_FEV1_FVC)] = new Curve(this,
                true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Green,
                System.Drawing.Drawing2D.DashStyle.Solid), "Observed FEV1",
                null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            _chartCurves[(int)(GROUP_FEV1_FVC_CURVES.Predicted_FEV1_FVC)] = new Curve(this,
                true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Gold,
                System.Drawing.Drawing2D.DashStyle.Solid), "Predicted FEV1",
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
                // GetValues returns members in value order, so index 2 maps to Z_SCORE_FEV1_FVC.
                // An index outside the three members adds nothing.
                GROUP_FEV1_FVC_CURVES curveType = (GROUP_FEV1_FVC_CURVES)
                    (Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).GetValue(curveInd));

                Add_FEV1_FVC_GroupEvalCurvePoints(curve, curveType, true);
            }
        }

        public override bool ChartShouldBeVisible
        {
            get
            {
                return CYLADOR.SpirolaSettings.Settings.CurrSettings.ChartOptions.
                    GroupEvalChartShouldBeShown(CYLADOR.SpirolaSettings.Settings.EvaluationChartOptions.GroupEvalChartTypes.FEV1_Means);
            }
        }
    }
}
