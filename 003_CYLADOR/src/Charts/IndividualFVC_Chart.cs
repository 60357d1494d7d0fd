/*
 * Draws one participant's FVC history against age. It sets axis titles and ranges, creates one
 * Curve per CHART_CURVES entry, and fills each curve's points from the shared
 * CurrParticipantStatistics and its FVC-age regression engine. It then decides from the settings
 * which curves are shown and draws a band of reference lines on the second Y axis.
 * CreateChartCurves_Virtual must run before ConfigureChartCurvesPoints and CurveIsVisible, because
 * those index _chartCurves by enum value. Point filling, visibility and the extra drawing all use
 * RunningRateOfDeclineShouldBeVisible, so the slope markers, their axis title and their reference
 * lines appear or disappear together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using Base_Lib.Charts;
using Base_Lib.Drawing;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using CYLADOR.Library;
using Base_Lib;
using SpirolaGraphics = Base_Lib.Drawing.NorvovikGraphics;

namespace CYLADOR.Charts
{
    /// <summary>
    /// FVC variant of the individual longitudinal chart; measured values, regression lines, LLN and
    /// CYLADOR limits on the first Y axis, and running rate-of-change markers on the second Y axis.
    /// </summary>
    public class IndividualFVC_Chart : IndividualFEV1_FVC_Chart
    {
        public IndividualFVC_Chart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
        {
        }

        /// <summary>
        /// Each member's numeric value is the index of its Curve in _chartCurves, and the array is
        /// sized from the member count (11). A new member gets an array slot automatically but
        /// needs its own branch in ConfigureChartCurvesPoints; CurveIsVisible returns true for it
        /// by default.
        /// </summary>
        public enum CHART_CURVES
        {
            LLN = 0,
            FVC_01_Percentile = 1,
            CYLADOR = 2,
            LLDr = 3,
            RegressionCurve = 4,
            ProjectedRegressionCurve = 5,
            RegrCurve_95_Perc_CL = 6,
            RegrCurve_95_Perc_CL_RELATIVE = 7,
            AcceleratedRateOfDecline = 8,        
            AcceleratedRateOfDeclineLastNYears = 9,       
            FVC_Values = 10
        }


        /// <summary>
        /// Default first-axis grid runs from 2000 mL here up to 8000 mL below.
        /// </summary>
        protected override float FirstHorGridline_Y_Coord_CoordSys1_Default
        {
            get { return 2000; }
        }

        protected override float LastHorGridline_Y_Coord_CoordSys1_Default
        {
            get { return 8000; }
        }

        protected override bool IsFEV1_Chart
        {
            get { return false; }
        }

        /// <summary>
        /// Requires at least one entry in RegrResultsForLastYears and the FVC rate-decline display
        /// flag. DrawChartDetailsAfterCoordSystemIsDrawn relies on the count check before reading
        /// elements 0 and Count-1 of that list.
        /// </summary>
        public bool RunningRateOfDeclineShouldBeVisible
        {
            get { return SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears.Count >= 1 && Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_Rate_Decline; }
        }

        #region Init chart 

        protected override void InitChartProperties()
        {
            base.InitChartProperties();            

            this._chartTitle.Text = "Longitudinal FVC Evaluation";

            this._XAxisTitle.Text = "AGE (years)";

            this._YAxis1Title.Text = "FVC (mL)";
            // The second axis carries the rate of change, with -480 and 60 as its numeric
            // arguments. The percent-predicted chart passes true where this chart passes false.
            InitilizeRateOfDecileY2CoordinateSystemPropertiesSecondCoordinateProperties("Rate of FVC change (mL/yr)",
                                                                                        -480, 60, false);
        }

        #endregion

        #region Adjust coord system default values

        protected override void PerformAdditionalCoordSystemAdjustments()
        {
            base.PerformAdditionalCoordSystemAdjustments();

            // The second-axis title is hidden whenever the rate markers are not shown, so the axis
            // is never labelled while it holds no points.
            this._YAxis2TitleIsHidden = !this.RunningRateOfDeclineShouldBeVisible;

            float y2AxisCaptionsGridMaxVal;
            // Caption grid maximum is 90 on small charts and 30 otherwise. It is passed with the
            // current Y2 caption minimum and maximum.
            if (this.IsSmallChart) y2AxisCaptionsGridMaxVal = 90.0f;
            else y2AxisCaptionsGridMaxVal = 30.0f;
                        
            this.SetExplicit_Y_Coord_Caption_Min_Max_Values(false, this._Y2AxisCaptionsMinValue, this._Y2AxisCaptionsMaxValue, y2AxisCaptionsGridMaxVal);
        }

        #endregion

        #region Chart curves init

        protected override void CreateChartCurves_Virtual()
        {
            // One slot per enum member. Every slot is filled below, so ConfigureChartCurvesPoints
            // never reads a null curve.
            this._chartCurves = new Curve[Enum.GetValues(typeof(CHART_CURVES)).Length];
            this._chartCurves[(int)CHART_CURVES.RegressionCurve] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.Green, DashStyle.Solid), "Regr. Line", SpirolaCurveDescriptions.FEV1_FVC_REGR_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.ProjectedRegressionCurve] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.Green, DashStyle.Dash), "Proj. Regr. Line", SpirolaCurveDescriptions.FEV1_FVC_REGR_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.LLN] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.Purple, DashStyle.Solid), "LLN: Default", SpirolaCurveDescriptions.FEV1_FVC_LLN_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.FVC_01_Percentile] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.Orange, DashStyle.Dash, 100), "0.1%", SpirolaCurveDescriptions.FEV1_FVC_01_PERCENT_NORMAL_POPUL_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.CYLADOR] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.DarkBlue, DashStyle.DashDotDot), "LLDa", SpirolaCurveDescriptions.FVC_CYLADOR_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.RegrCurve_95_Perc_CL] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.DarkBlue, DashStyle.DashDotDot), "95% CLa", SpirolaCurveDescriptions.FVC_REGR_CURVE_95_PERCENT_CL_ABSOLUTE, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            // The relative lines (95% CLr and LLDr) get a 1.5 width factor, which draws them
            // thicker than the absolute ones.
            this._chartCurves[(int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.Blue, DashCap.Flat, DashStyle.Dash), "95% CLr", SpirolaCurveDescriptions.FVC_REGR_CURVE_95_PERCENT_CL_RELATIVE, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE].CurveWidthFactor = 1.5f;
            this._chartCurves[(int)CHART_CURVES.LLDr] = new Curve(this, true, Curve.CurveOptions.DrawCurveLines, new Curve.PenStyle(Color.Blue, DashStyle.Solid), "LLDr", SpirolaCurveDescriptions.FVC_LLDr_CURVE_DESCRIPTION, Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.LLDr].CurveWidthFactor = 1.5f;

            // Measured values are drawn as square points only, without connecting lines, and this
            // is the only curve with no description.
            this._chartCurves[(int)CHART_CURVES.FVC_Values] = new Curve(this, true, Curve.CurveOptions.DrawCurvePoints, new Curve.PenStyle(Color.Green, DashStyle.Solid), "Observed FVC", null, Curve.CurvePointPathGenerator.SquareCurvePointGenerator);
            // Both rate curves pass false as the second argument, draw filled points joined by
            // lines with a fixed 0.5 width and a 0.5 point-box factor, and differ only in colour
            // and marker: square here, round for the last-N-years curve.
            this._chartCurves[(int)CHART_CURVES.AcceleratedRateOfDecline] = new Curve(this, false, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Brown, DashCap.Flat, DashStyle.Solid), null, null, Curve.CurvePointPathGenerator.SquareCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.AcceleratedRateOfDecline].CurveFixedWidth = 0.5f;
            this._chartCurves[(int)CHART_CURVES.AcceleratedRateOfDecline].CurvePointEnclosingRectSideLenFacor = .50f;
            this._chartCurves[(int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears] = new Curve(this, false, Curve.CurveOptions.DrawNonHallowCurvePointsAndLines, new Curve.PenStyle(Color.Orange, DashCap.Flat, DashStyle.Solid), null, null, Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
            this._chartCurves[(int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears].CurveFixedWidth = 0.5f;
            this._chartCurves[(int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears].CurvePointEnclosingRectSideLenFacor = .50f;
            // Create regression curves group
            Curve.CurvesGroup regressionCurvesGroup = this.CreateCurvesGroup("RegrCurves", SpirolaCurveDescriptions.FEV1_FVC_REGR_CURVE_DESCRIPTION);
            // The regression line and its projection share one group and one description.
            regressionCurvesGroup.AddCurveToGroup(this._chartCurves[(int)CHART_CURVES.RegressionCurve]);
            regressionCurvesGroup.AddCurveToGroup(this._chartCurves[(int)CHART_CURVES.ProjectedRegressionCurve]);
        }

        /// <summary>
        /// Chooses how to fill the curve at curveInd. Observed values are handled first; every
        /// other curve needs at least one test included in the analysis. Rate curves plot
        /// regression slopes, LLN and 0.1% delegate to AddLLNCurvePoints, and the CYLADOR, LLDr and
        /// both CL curves each become a two-point segment.
        /// </summary>
        protected override void ConfigureChartCurvesPoints(int curveInd)
        {
            var _FVC_AgeRegressionEngine = SpirometryData.ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FVC_Age;

            var currCurve = this._chartCurves[curveInd];
            if (curveInd == (int)(CHART_CURVES.FVC_Values))
            {                
                // Returns before the NumOfTestsIncludedInAnalysis check below, so this curve does
                // not depend on that count.
                this.Add_FEV1_FVC_CurvePoints(currCurve, false);
                return;
            }

            if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis > 0)
            {
                var numTestsUsedInRegr = SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis;

                ParticipantInfo.TestResult testResult;

                // yMin and yMax receive limit values. x2 is the anchor age for the limit formula.
                // y2_Min and y2 hold the ages of the segment's start and end, and are passed as X
                // in AddCurvePoint.
                float yMin = 0.0F, yMax = 0.0F;
                float x2 = 0.0F, y2_Min = 0.0F, y2 = 0.0F;

                if (curveInd == (int)(CHART_CURVES.ProjectedRegressionCurve))
                {
                    // Both regression curves use the same helper; only the third argument, true
                    // for the projection, differs.
                    AddRegressionCurvePoints(currCurve, false, true);
                    return;
                }

                if (curveInd == (int)(CHART_CURVES.RegressionCurve))
                {
                    AddRegressionCurvePoints(currCurve, false, false);
                    return;
                }

                if ( curveInd == (int)CHART_CURVES.AcceleratedRateOfDecline || curveInd == (int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears)
                {
                    // Leaves the curve empty when the markers are off, matching CurveIsVisible.
                    if (!RunningRateOfDeclineShouldBeVisible) return;
                    List<ParticipantInfo.ParticipantInfoStatistics.RegressionAnalysisResultsForTestResult> resultsToDraw;
                    if (curveInd == (int)CHART_CURVES.AcceleratedRateOfDecline)
                    {
                        resultsToDraw = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYearsFVC;
                    }
                    else
                    {
                        resultsToDraw = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLast_N_YearsFVC;
                    }
                    // Each point is X = age at the last test used in that regression and Y = that
                    // regression's slope. For example, a regression ending at age 52.3 with slope
                    // -40 plots at (52.3, -40) on the rate axis.
                    foreach (var item in resultsToDraw)
                    {
                        // Assuming that test are listed in ascending order.
                        currCurve.AddCurvePoint(item.LastTestResultUsedInRegression.AgeAtTestDate, item.RegrAnalysisResults.RegrFunctionSlope, Curve.CurvePointStatus.PartOfCurvePathPoint);
                    }
                }
                else if (curveInd == (int)(CHART_CURVES.LLN) || curveInd == (int)(CHART_CURVES.FVC_01_Percentile))
                {
                    bool useResidualSDksByDefault;
                    float sdToUse;

                    // LLN uses the 95% factor with residual SDs by default; the 0.1% curve uses
                    // the 99.9% factor without them.
                    if (curveInd == (int)(CHART_CURVES.LLN))
                    {
                        useResidualSDksByDefault = true;
                        sdToUse = SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR;
                    }
                    else
                    {
                        useResidualSDksByDefault = false;
                        sdToUse = SpirolaFormulas.STAND_NORMAL_DISTR_99_9_PERCENT_CL_FACTROR;
                    }

                    this.AddLLNCurvePoints(currCurve, useResidualSDksByDefault, TestType.FVC, sdToUse);                    
                }
                // FVC CYLADOR
                else if ((curveInd == (int)(CHART_CURVES.CYLADOR)) || (curveInd == (int)(CHART_CURVES.LLDr))
                    || (curveInd == (int)(CHART_CURVES.RegrCurve_95_Perc_CL)) || (curveInd == (int)(CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE)))
                {
                    if (numTestsUsedInRegr <= 0) return;

                    bool useRelativeLine = false;
                    bool calcWithStatistics = false;

                    if (curveInd == (int)(CHART_CURVES.RegrCurve_95_Perc_CL) || curveInd == (int)(CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE))
                    {
                        // Both CL curves stay empty unless the tests span at least 8 years and the
                        // FVC-age regression succeeded. Only these two curves take the statistics
                        // branch below.
                        if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfYearsBetweenFirstAndLastTests < 8 || !_FVC_AgeRegressionEngine.RegressionWasRunSuccessuly) return;
                        calcWithStatistics = true;
                    }
                    // CYLADOR and 95% CLa use absolute limits, while LLDr and 95% CLr use relative
                    // limits.
                    if (curveInd == (int)(CHART_CURVES.CYLADOR) || curveInd == (int)(CHART_CURVES.RegrCurve_95_Perc_CL))
                    {
                        useRelativeLine = false;
                    }
                    else if (curveInd == (int)(CHART_CURVES.LLDr) || curveInd == (int)(CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE))
                    {
                        useRelativeLine = true;
                    }

                    // Both CYLADOR variants are anchored at the first included test.
                    testResult = SpirometryData.ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(0);
                    
                    x2 = testResult.AgeAtTestDate;

                    float slopeToUseForCYLADOR_Calc, baseValue;

                    // Statistics branch. The anchor is 7 years after the first included test, the
                    // slope is the negated regression slope, and the base is the regression's
                    // predicted FVC at the anchor. For example, a first test at 40 gives an anchor
                    // of 47 and a start point at 48. The end point is at the X-axis maximum when
                    // the projected line is shown, otherwise at the last included test's age.
                    if (calcWithStatistics)
                    {
                        x2 += 7;

                        slopeToUseForCYLADOR_Calc = -_FVC_AgeRegressionEngine.RegrFunctionSlope;
                        baseValue = _FVC_AgeRegressionEngine.GetPredictedVarValueAt(x2);

                        y2_Min = x2 + 1;
                        SpirolaFormulas.GetLower_X_PercentCYLADORLimit(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, useRelativeLine, 
                                                                        baseValue, slopeToUseForCYLADOR_Calc, 
                                                                        x2,
                                                                        y2_Min,
                                                                        out yMin);

                        // Despite its name, this holds an age, taken from the last included test.
                        float lastUsedFVC = SpirometryData.ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(numTestsUsedInRegr - 1).AgeAtTestDate;
                        y2 = (Settings.CurrSettings.ChartOptions.DisplayedCurves.ShowProjectedRegrLine)? this.CoordSystemMax_X_Coord : lastUsedFVC;
                        SpirolaFormulas.GetLower_X_PercentCYLADORLimit(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, useRelativeLine, 
                                                                            baseValue, slopeToUseForCYLADOR_Calc,
                                                                            x2, 
                                                                            y2,
                                                                            out yMax);
                    }
                    else
                    {
                        // Reference branch, used by CYLADOR and LLDr. The slope is the configured
                        // RefRateFVC, the base comes from FindBaseFVC, and the segment starts one
                        // year after the first test. It ends at the X-axis maximum when the tests
                        // span under 8 years, otherwise 8 years after the first test: a first test
                        // at 40 with a 10-year span gives the segment 41 to 48.
                        x2 = testResult.AgeAtTestDate;

                        // The reference-based CYLADOR uses the configured reference FVC rate as the
                        // slope and a base FVC found from the participant's statistics.
                        slopeToUseForCYLADOR_Calc = (float)Settings.CurrSettings.CYLADOR_LLN_Params.RefRateFVC;
                        baseValue = SpirolaFormulas.FindBaseFVC(SpirometryData.ParticipantInfo.CurrParticipantStatistics);
                        y2_Min = testResult.AgeAtTestDate + 1;
                        SpirolaFormulas.GetLower_X_PercentCYLADORLimit_FVC(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, useRelativeLine,
                                                                                baseValue, slopeToUseForCYLADOR_Calc,
                                                                                x2, y2_Min, 
                                                                                out yMin);

                        if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfYearsBetweenFirstAndLastTests < 8)
                        {
                            y2 = CoordSystemMax_X_Coord;
                        }
                        else
                        {
                            y2 = testResult.AgeAtTestDate + 8;
                        }
                        SpirolaFormulas.GetLower_X_PercentCYLADORLimit_FVC(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, useRelativeLine, 
                                                                            baseValue, slopeToUseForCYLADOR_Calc,
                                                                            x2, y2, 
                                                                            out yMax);
                    }
                    
                   
                    // Each CYLADOR or CL curve is a single segment made of these two points.
                    currCurve.AddCurvePoint(y2_Min, yMin, Curve.CurvePointStatus.PartOfCurvePathPoint);
                    currCurve.AddCurvePoint(y2, yMax, Curve.CurvePointStatus.PartOfCurvePathPoint);
                   
                }
            }
        }

        #endregion

        public override string ToString()
        {
            return "FVC";
        }

        /// <summary>
        /// Regression lines need a successful FVC-age regression, and the projection also needs
        /// ShowProjectedRegrLine. CYLADOR and 95% CLa share the absolute flag, and LLDr and 95% CLr
        /// share the relative flag. Observed FVC and any other index fall through to true.
        /// </summary>
        protected override bool CurveIsVisible(int curveIndex)
        {
            if (  curveIndex == ((int)CHART_CURVES.ProjectedRegressionCurve) 
                || curveIndex == ((int)CHART_CURVES.RegressionCurve))
            {
                if (!SpirometryData.ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FVC_Age.RegressionWasRunSuccessuly) return false;
                if (curveIndex == ((int)CHART_CURVES.ProjectedRegressionCurve) && !Settings.CurrSettings.ChartOptions.DisplayedCurves.ShowProjectedRegrLine) return false;
                return true;
            }
            if (curveIndex == ((int)CHART_CURVES.AcceleratedRateOfDecline) || curveIndex == ((int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears))
            {
                return RunningRateOfDeclineShouldBeVisible;
            }
            if (curveIndex == ((int)CHART_CURVES.LLN))
            {
                return Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_LLN;
            }
            if (curveIndex == ((int)CHART_CURVES.FVC_01_Percentile))
            {
                return Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_01_PERCENTILE;
            }
            if (curveIndex == ((int)CHART_CURVES.CYLADOR) || curveIndex == ((int)CHART_CURVES.RegrCurve_95_Perc_CL))
            {
                return Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_CYLADOR_Absolute;
            }
            if (curveIndex == ((int)CHART_CURVES.LLDr) || curveIndex == ((int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE))
            {
                return Settings.CurrSettings.ChartOptions.DisplayedCurves.FVC_CYLADOR_Relative;
            }
            return true;
        }

        
        #region Draw chart

        /// <summary>
        /// After the base drawing, when the rate markers are visible, draws brown lines on the
        /// second axis at -30 (solid) and at -60 and -90 (dotted). They span the ages of the first
        /// and last entries of RegrResultsForLastYears, so the list's order sets which ends are
        /// used.
        /// </summary>
        protected override void DrawChartDetailsAfterCoordSystemIsDrawn(SpirolaGraphics graphics)
        {
            base.DrawChartDetailsAfterCoordSystemIsDrawn(graphics);

            if (RunningRateOfDeclineShouldBeVisible)
            {
                float x1;
                float x2;
                float y;

                SpirometryData.ParticipantInfo.ParticipantInfoStatistics.RegressionAnalysisResultsForTestResult firstRegrResults = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears[0];
                SpirometryData.ParticipantInfo.ParticipantInfoStatistics.RegressionAnalysisResultsForTestResult lastRegrResults = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears[SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears.Count - 1];
                float startDecline = firstRegrResults.LastTestResultUsedInRegression.AgeAtTestDate;
                float endDecline = lastRegrResults.LastTestResultUsedInRegression.AgeAtTestDate;
                // Decline intervals shorter than 1 year are widened by a year on each side
                if (endDecline - startDecline < 1.0F)
                {
                    --startDecline;
                    ++endDecline;
                }
                this.ConvertFrom_X_CoordinateToLocation(startDecline, out x1);
                this.ConvertFrom_X_CoordinateToLocation(endDecline, out x2);
                
                // Pooled pen: width, dash style and colour are set explicitly because a reused pen
                // may carry earlier settings, and Free hands it back afterwards.
                var pen = Base_Lib.ObjectPools.Pens.GetPoolObject();
                pen.PoolObj.Width = 0.5F;
                pen.PoolObj.DashStyle = DashStyle.Solid;                
                pen.PoolObj.Color = Color.Brown;
                // The false argument selects the second coordinate system, the rate axis.
                this.ConvertFrom_Y_CoordinateToLocation(false, -30.0f, out y);
                graphics.DrawLine(pen.PoolObj, x1, y, x2, y);
                // Some dashes:
                pen.PoolObj.DashStyle = DashStyle.Dot;
                pen.PoolObj.DashCap = DashCap.Round;
                this.ConvertFrom_Y_CoordinateToLocation(false, -60.0f, out y);
                graphics.DrawLine(pen.PoolObj, x1, y, x2, y);
                this.ConvertFrom_Y_CoordinateToLocation(false, -90.0f, out y);
                graphics.DrawLine(pen.PoolObj, x1, y, x2, y);

                pen.Free();
            }
        }

        #endregion

        /// <summary>
        /// Shown only when the chart settings enable the FVC individual chart.
        /// </summary>
        public override bool ChartShouldBeVisible
        {
            get { return Settings.CurrSettings.ChartOptions.IndividualEvalChartShouldBeShown(Settings.EvaluationChartOptions.IndividualEvalChartTypes.FVC); }
        }
    }
}
