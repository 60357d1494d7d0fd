/*
 * Sets up a group chart with two Y scales: observed and predicted mean FEV1 in mL against
 * follow-up year, and a z-score curve. InitChartProperties lets the base classes set their
 * defaults first, then replaces the titles, legend heights and both gridline ranges.
 * CreateChartCurves_Virtual builds one Curve per GROUP_FEV1_FVC_CURVES member.
 * ConfigureChartCurvesPoints later fills each curve by index through the shared base helper,
 * passing true to select FEV1 data. Whether the chart is shown comes from the evaluation chart
 * settings.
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
    /// 1. Axes and scales corresponding to years + double Y's: FEV1 values and Z-scores
    /// 2. Trend lines for mean FEV1 for group (per the selected population), and for the FEV1 z-scores.
    /// </summary>
    public class GroupFEV1Means_Chart : GroupFEV1_FVC_Chart
    {
        public GroupFEV1Means_Chart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
           
        }

        protected override void InitChartProperties()
        {
            // Base setup runs first, so the year-based X axis and other defaults exist before the
            // values below overwrite the ones this chart changes.
            base.InitChartProperties();

            _usesTwo_Y_Values = true;

            /*Title and axes captions*/
            _chartTitle.Text = "Trends for Group Mean FEV1";
            _X_Axes_Title.Text = "Follow-up year";
            _Y_Axes1_Title.Text = "Mean for FEV1 (mL)";
            _Y_Axes2_Title.Text = "Z-Score";

            _legendHeightInFullSizeMode = 30;
            _legendHeightInSmallSizeMode = 10;

            // The left axis runs from 1900 to 4700 mL, a span of 2800 mL, with 8 as the horizontal
            // gridline count.
            _firstHorGridline_Y_Coord_CoordSys1 = 1900;
            _lastHorGridline_Y_Coord_CoordSys1 = 4700;
            _numOfHorGridlines = 8;

            // The z-score scale runs from -1.5 to 2, a span of 3.5, and is set apart from the mL
            // range.
            _firstHorGridline_Y_Coord_CoordSys2 = -1.5f;  
            _lastHorGridline_Y_Coord_CoordSys2 = 2f;  
        }

        public override string ToString()
        {
            return "FEV1 Means";
        }

        protected override void CreateChartCurves_Virtual()
        {
            // The array has one slot per GROUP_FEV1_FVC_CURVES member, and each curve is stored at
            // its enum value cast to int.
            this._chartCurves = new Curve[Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).Length];

            this._chartCurves[((int)GROUP_FEV1_FVC_CURVES.Group_FEV1_Observed_Curve)] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                                    new Curve.PenStyle(Color.Green, DashStyle.Solid), "Observed FEV1", null,
                                                                                    Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            this._chartCurves[((int)GROUP_FEV1_FVC_CURVES.Group_FEV1_Predicted_Curve)] = new Curve(this, true, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                                        new Curve.PenStyle(Color.Gold, DashStyle.Solid), "Predicted FEV1", null,
                                                                                        Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

            // Apart from its color and label, this curve differs from the two mL curves only in
            // the second constructor argument, which is false here.
            this._chartCurves[((int)GROUP_FEV1_FVC_CURVES.Group_FEV1_ZScore_Curve)] = new Curve(this, false, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines,
                                                                                    new Curve.PenStyle(Color.Red, DashStyle.Solid), "Z-Score", null,
                                                                                    Curve.CurvePointPathGenerator.RoundCurvePointGenerator);       
        }

        /// <summary>
        /// Called for one curve index at a time; when the analysis holds no tests it returns at
        /// once, and the curves get no points.
        /// </summary>
        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            //If there is nothing to display in the Curves, then leave here:
            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
                return;

            Curve curve = this._chartCurves[curveInd];

            if (curveInd == 0 || curveInd == 1 || curveInd == 2)
            {
                // Gets the enum member at this position in Enum.GetValues, which lists members
                // sorted by value. That position must match the slot the curve was stored in when
                // it was created.
                GROUP_FEV1_FVC_CURVES curveEnumVal = (GROUP_FEV1_FVC_CURVES)(Enum.GetValues(typeof(GROUP_FEV1_FVC_CURVES)).GetValue(curveInd));
                // The true argument selects FEV1 figures; the FVC chart calls the same helper with
                // false.
                this.Add_FEV1_FVC_GroupEvalCurvePoints(curve, curveEnumVal, true);
            }
        }

        public override bool ChartShouldBeVisible
        {
            get
            {
                // Whether the chart is shown depends on the user setting for the FEV1_Means group
                // chart type, not on whether data exists.
                return Settings.EVAL_CHART_OPTIONS.GroupEvalChartShouldBeShown(Settings.EVALUATION_CHART_OPTIONS.GroupEvalChartTypes.FEV1_Means);
            }
        }
    }
}
