/*
 * Sets up the FVC counterpart of the group means chart: observed and predicted mean FVC in mL by
 * follow-up year, plus a z-score curve on a second scale. Titles and ranges are set on top of the
 * base defaults. Curves are created in slots keyed by the shared GROUP_FEV1_FVC_CURVES enum, even
 * though its member names mention FEV1. Points come from the same base helper as the FEV1 chart,
 * called with false. Visibility follows the FVC_Means chart option.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using CYLADOR.Tables;
using CYLADOR.Styles;
using CYLADOR.Charts;
using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using CYLADOR.MultilingualSupport;

namespace CYLADOR.Charts
{
    /// <summary>
    /// Class that represents a chart with the following properties:
    /// 1. Axes and scales corresponding to years + double Y's: FVC values and Z-scores
    /// 2. Trend lines for mean FVC for group (per the selected population), and for the FVC z-scores.
    /// </summary>
    public class GroupFVCMeans_Chart : GroupFEV1_FVC_Chart
    {
        public GroupFVCMeans_Chart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
          
        }

        protected override void InitChartProperties()
        {
            // The base initialisation must come first; otherwise it would overwrite the
            // FVC-specific titles and ranges set below.
            base.InitChartProperties();

            _usesTwo_Y_Values = true;

            /*Title and axes captions*/
            _chartTitle.Text = "Trends for Group Mean FVC";
            _X_Axes_Title.Text = "Follow-up year";
            _Y_Axes1_Title.Text = "Mean for FVC (mL)";
            _Y_Axes2_Title.Text = "Z-Score";

            _legendHeightInFullSizeMode = 30;
            _legendHeightInSmallSizeMode = 10;

            // The FVC mL axis runs from 3000 to 5800, the same 2800 mL span as the FEV1 chart,
            // moved 1100 mL higher.
            _firstHorGridline_Y_Coord_CoordSys1 = 3000;
            _lastHorGridline_Y_Coord_CoordSys1 = 5800;
            _numOfHorGridlines = 8;

            // The z-score range of -1.5 to 2 is the same as in the FEV1 chart.
            _firstHorGridline_Y_Coord_CoordSys2 = -1.5f;
            _lastHorGridline_Y_Coord_CoordSys2 = 2f;  
        }

        public override string ToString()
        {
            return "FVC Means";
        }

        protected override void CreateChartCurves_Virtual()
        {
            // The FEV1-named enum slots are reused here, so the Observed, Predicted and ZScore
            // positions hold the FVC curves.
            this._chartCurves = new Curve[Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).Length];

            this._chartCurves[((int)GROUP_FEV1_FVC_CURVES.Group_FEV1_Observed_Curve)] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                                    new Curve.PenStyle(Color.Green, DashStyle.Solid), "Observed FVC", null,
                                                                                    Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            this._chartCurves[((int)GROUP_FEV1_FVC_CURVES.Group_FEV1_Predicted_Curve)] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                                        new Curve.PenStyle(Color.Gold, DashStyle.Solid), "Predicted FVC", null,
                                                                                        Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            // The false second argument sets the z-score curve apart from the two mL curves, which
            // pass true.
            this._chartCurves[((int)GROUP_FEV1_FVC_CURVES.Group_FEV1_ZScore_Curve)] = new Curve(this, false, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                                    new Curve.PenStyle(Color.Red, DashStyle.Solid), "Z-Score", null,
                                                                                    Curve.CurvePointPathGenerator.RoundCurvePointGenerator);     
        }

        /// <summary>
        /// Exits without adding points when no tests are in the analysis, so an empty dataset
        /// leaves all three curves blank.
        /// </summary>
        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            //If there is nothing to display in the Curves, then leave here:
            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
                return;

            Curve curve = this._chartCurves[curveInd];

            if (curveInd == 0 || curveInd == 1 || curveInd == 2)
            {
                // The index is turned back into its enum member through the value-sorted
                // Enum.GetValues array before the points are requested.
                GROUP_FEV1_FVC_CURVES curveEnumVal = (GROUP_FEV1_FVC_CURVES)(Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).GetValue(curveInd));
                // Passing false is the only thing that makes the shared helper return FVC data
                // rather than FEV1 data.
                this.Add_FEV1_FVC_GroupEvalCurvePoints(curve, curveEnumVal, false);     
            }
        }

        public override bool ChartShouldBeVisible
        {
            get
            {
                // Visibility is read from the FVC_Means entry of the group evaluation chart
                // options.
                return Settings.EVAL_CHART_OPTIONS.GroupEvalChartShouldBeShown(Settings.EVALUATION_CHART_OPTIONS.GroupEvalChartTypes.FVC_Means);
            }
        }
    }
}
