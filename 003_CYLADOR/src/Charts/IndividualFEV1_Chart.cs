using System;
using System.Collections.Generic;
using Base_Lib;
using Base_Lib.Charts;
using Base_Lib.Drawing;
using CYLADOR.Library;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using System.Drawing;
using System.Drawing.Drawing2D;
using SpirolaGraphics = Base_Lib.Drawing.NorvovikGraphics;

namespace CYLADOR.Charts
{
  /// <summary>
  /// This chart represents a longitudinal evaluation chart for FEV1.
  /// It contains the following curves to compate obtained FEV1 values to:
  ///  - LLN
  ///  - CYLADOR
  ///  - LLDr
  ///  - ACOEM
  ///  - 0.1-th percentile value for healthy individuals
  ///  - regression line
  /// This chart allows showing visualization of accelerated FEV1 rate of decline
  /// through two curves: for last years and for N years (N is 
  /// user defined) since the participant's most recent spirometric test. 
  /// </summary>
  public class IndividualFEV1_Chart : IndividualFEV1_FVC_Chart
  {
    /// <summary>
    /// Coordinates of the first horizontal line of the grid. It is the coordinate of the line one step 
    /// above the x-axis, the start of the vertical axis.
    /// </summary>
    protected override float FirstHorGridline_Y_Coord_CoordSys1_Default
    {
      get
      {
        return 1000;
      }
    }

    protected override float LastHorGridline_Y_Coord_CoordSys1_Default
    {
      get
      {
        return 7000;
      }
    }

    protected override bool IsFEV1_Chart
    {
      get
      {
        return true;
      }
    }

    #region GraphCurvesEnum - curves of this chart

    public enum CHART_CURVES
    {
      LLN = 0
      , FEV1_01_Percentile = 1
      , ACOEM = 2
      , CYLADOR = 3
      , LLDr = 4
      , RegressionCurve = 5
      , ProjectedRegressionCurve = 6
      , RegrCurve_95_Perc_CL = 7
      , RegrCurve_95_Perc_CL_RELATIVE = 8
      , AcceleratedRateOfDecline = 9
      , AcceleratedRateOfDeclineLastNYears = 10
      , FEV1_Values = 11
    }
    #endregion
    public IndividualFEV1_Chart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
      : base(chartsManager, spirometryDBInfo)
    { }

    #region InitChartProperties
    protected override void InitChartProperties()
    {
      base.InitChartProperties();

      _chartTitle.Text = "Longitudinal FEV1 Evaluation";
      _XAxisTitle.Text = "AGE (years)";
      _YAxis1Title.Text = "FEV1 (mL)";
      // The second coordinate system shows the rate of FEV1 change from -480 to 60 mL/yr.
      InitilizeRateOfDecileY2CoordinateSystemPropertiesSecondCoordinateProperties("Rate of FEV1 change (mL/yr)", -480, 60, false);
    }
    #endregion
    #region CreateChartCurves_Virtual
    protected override void CreateChartCurves_Virtual()
    {
      // The array is sized from the enum, so every CHART_CURVES value must have a slot and the
      // values must stay contiguous from 0.
      _chartCurves = new Curve[Enum.GetValues(typeof(CHART_CURVES)).Length];
      _chartCurves[(int)CHART_CURVES.ProjectedRegressionCurve] = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.Green, DashStyle.Dash)
        , "Proj. Regr. Line"
        , SpirolaCurveDescriptions.FEV1_FVC_REGR_CURVE_DESCRIPTION
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);

      _chartCurves[(int)CHART_CURVES.RegressionCurve] = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.Green, DashStyle.Solid)
        , "Regr. Line"
        , SpirolaCurveDescriptions.FEV1_FVC_REGR_CURVE_DESCRIPTION
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);

      //the LLN curve is not located in any curve group becuase we want to figure 
      //out (in code) the number of abnormal points on this curve
      _chartCurves[(int)CHART_CURVES.LLN] = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.Purple, DashStyle.Solid)
        , "LLN (5-th percentile)"
        , SpirolaCurveDescriptions.FEV1_FVC_LLN_CURVE_DESCRIPTION
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);

      _chartCurves[(int)CHART_CURVES.FEV1_01_Percentile] = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.Orange, DashStyle.Dash, 100)
        , "0.1-th percentile"
        , SpirolaCurveDescriptions.FEV1_FVC_01_PERCENT_NORMAL_POPUL_CURVE_DESCRIPTION
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);

      Curve acoemCurve = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.Cyan, DashCap.Round, DashStyle.Dot)
        , "ACOEM"
        , SpirolaCurveDescriptions.FEV1_ACOEM_CURVE_DESCRIPTION
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
      acoemCurve.CurveWidthFactor = 2;
      _chartCurves[(int)CHART_CURVES.ACOEM] = acoemCurve;

      _chartCurves[(int)CHART_CURVES.CYLADOR] = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.DarkBlue, DashStyle.DashDotDot)
        , "LLDa"
        , SpirolaCurveDescriptions.FEV1_CYLADOR_CURVE_DESCRIPTION
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);

      _chartCurves[(int)CHART_CURVES.RegrCurve_95_Perc_CL] = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.DarkBlue, DashStyle.DashDotDot)
        , "95% CLa"
        , SpirolaCurveDescriptions.FEV1_REGR_CURVE_95_PERCENT_CL_ABSOLUTE
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);

      Curve c = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.Blue, DashStyle.Solid)
        , "LLDr"
        , SpirolaCurveDescriptions.FEV1_LLDr_CURVE_DESCRIPTION
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
      c.CurveWidthFactor = 1.5f;
      _chartCurves[(int)CHART_CURVES.LLDr] = c;

      c = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurveLines
        , new Curve.PenStyle(Color.Blue, DashCap.Flat, DashStyle.Dash)
        , "95% CLr"
        , SpirolaCurveDescriptions.FEV1_REGR_CURVE_95_PERCENT_CL_RELATIVE
        , Curve.CurvePointPathGenerator.EmptyCurvePointGenerator);
      c.CurveWidthFactor = 1.5f;
      _chartCurves[(int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE] = c;

      // The running-rate curves have no legend text, use the second coordinate system and are
      // drawn as square or round point markers.
      c = new Curve(this
        , false
        , Curve.CurveOptions.DrawNonHallowCurvePointsAndLines
        , new Curve.PenStyle(Color.Brown, DashCap.Flat, DashStyle.Solid)
        , null
        , null
        , Curve.CurvePointPathGenerator.SquareCurvePointGenerator)
        ;
      c.CurveFixedWidth = 0.5f;
      c.CurvePointEnclosingRectSideLenFacor = 0.5f;
      _chartCurves[(int)CHART_CURVES.AcceleratedRateOfDecline] = c;

      c = new Curve(this
        , false
        , Curve.CurveOptions.DrawNonHallowCurvePointsAndLines
        , new Curve.PenStyle(Color.Orange, DashCap.Flat, DashStyle.Solid)
        , null
        , null
        , Curve.CurvePointPathGenerator.RoundCurvePointGenerator);
      c.CurveFixedWidth = 0.5f;
      c.CurvePointEnclosingRectSideLenFacor = 0.5f;
      _chartCurves[(int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears] = c;

      //observed FEV1 values
      _chartCurves[(int)CHART_CURVES.FEV1_Values] = new Curve(this
        , true
        , Curve.CurveOptions.DrawCurvePoints
        , new Curve.PenStyle(Color.Green, DashStyle.Solid)
        , "Observed FEV1"
        , null
        , Curve.CurvePointPathGenerator.RoundCurvePointGenerator);

      // The regression line and its projection are grouped so they share one description.
      Curve.CurvesGroup regrCurvesGroup = CreateCurvesGroup("RegrCurves", SpirolaCurveDescriptions.FEV1_FVC_REGR_CURVE_DESCRIPTION);
      regrCurvesGroup.AddCurveToGroup(_chartCurves[(int)CHART_CURVES.RegressionCurve]);
      regrCurvesGroup.AddCurveToGroup(_chartCurves[(int)CHART_CURVES.ProjectedRegressionCurve]);
    }
    #endregion

    protected override void ConfigureChartCurvesPoints(int curveInd)
    {
      LinearRegressionEngine regrEngine_FEV1_Age = SpirometryData.ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FEV1_Age;
      Curve c = _chartCurves[curveInd];
      SpirometryData.ParticipantInfo.TestResult testResult;
      float x, y;
      float x1 = 0, y1 = 0, x2 = 0, y2 = 0;
      int numOfTestsIncludedInAnalysis = SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis;
      // Observed FEV1 values are plotted even when no test is included in analysis; every other
      // curve needs at least one such test.
      if ((CHART_CURVES)curveInd == CHART_CURVES.FEV1_Values)
      {
        Add_FEV1_FVC_CurvePoints(c, true);
        return;
      }
      else if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis > 0)
      {
        if (curveInd == (int)CHART_CURVES.ProjectedRegressionCurve)
        {
          AddRegressionCurvePoints(c, true, true);
          return;
        }
        else if (curveInd == (int)CHART_CURVES.RegressionCurve)
        {
          AddRegressionCurvePoints(c, true, false);
          return;
        }
        else if (curveInd == (int)CHART_CURVES.AcceleratedRateOfDecline || curveInd == (int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears)
        {
          // Neither running-rate curve gets points when they are hidden, so the list of regression
          // results is not read.
          if (!RunningRateOfDeclineShouldBeVisible) return;
          List<SpirometryData.ParticipantInfo.ParticipantInfoStatistics.RegressionAnalysisResultsForTestResult> regrResultsForTestResults;
          if ((CHART_CURVES)curveInd == CHART_CURVES.AcceleratedRateOfDecline)
            regrResultsForTestResults = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears;
          else
            regrResultsForTestResults = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLast_N_Years;
          foreach (SpirometryData.ParticipantInfo.ParticipantInfoStatistics.RegressionAnalysisResultsForTestResult curRegrResults in regrResultsForTestResults)
          {
            // Each running-rate point is placed at the age of the last test used in that
            // regression, with the regression slope in mL/yr as its value.
            c.AddCurvePoint(curRegrResults.LastTestResultUsedInRegression.AgeAtTestDate, curRegrResults.RegrAnalysisResults.RegrFunctionSlope, Curve.CurvePointStatus.PartOfCurvePathPoint);
          }
          return;
        }
        else if (curveInd == (int)CHART_CURVES.LLN || curveInd == (int)CHART_CURVES.FEV1_01_Percentile)
        {
          bool lln; float z_threshold;
          if (curveInd == (int)CHART_CURVES.LLN)
          {
            lln = true;
            // 1.645 gives the 5th percentile (LLN) and 3.1 the 0.1th percentile.
            z_threshold = SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR;
          }
          else
          {
            lln = false;
            z_threshold = SpirolaFormulas.STAND_NORMAL_DISTR_99_9_PERCENT_CL_FACTROR;
          }
          AddLLNCurvePoints(c, lln, SpirolaSettings.TestType.FEV1, z_threshold);
          return;
        }
        else if (curveInd == (int)CHART_CURVES.ACOEM)
        {
          // Guarded again because the ACOEM curve needs test 0 included in analysis.
          if (numOfTestsIncludedInAnalysis <= 0) return;
          float baseFEV1 = -1, currAgeAtTestDate = -1;
          baseFEV1 = SpirolaFormulas.FindBaseFEV1(SpirometryData.ParticipantInfo.CurrParticipantStatistics);
          testResult = SpirometryData.ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(0);
          currAgeAtTestDate = testResult.AgeAtTestDate;
          // The ACOEM curve starts one year after the first test included in analysis and is drawn
          // as a straight segment out to the chart's right edge.
          x = currAgeAtTestDate + 1;
          y = SpirolaFormulas.GetACOEM(x, currAgeAtTestDate, baseFEV1);
          c.AddCurvePoint(x, y, Curve.CurvePointStatus.PartOfCurvePathPoint);

          x = CoordSystemMax_X_Coord;
          y = SpirolaFormulas.GetACOEM(x, currAgeAtTestDate, baseFEV1);
          c.AddCurvePoint(x, y, Curve.CurvePointStatus.PartOfCurvePathPoint); //last point at CoordSystemMax_X_Coord
          return;
        }
        else if (curveInd == (int)CHART_CURVES.CYLADOR || curveInd == (int)CHART_CURVES.RegrCurve_95_Perc_CL || curveInd == (int)CHART_CURVES.LLDr || curveInd == (int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE)
        {
          if (numOfTestsIncludedInAnalysis <= 0) return;

          bool useRelativeValuesForBoundaryCYLADORCurves = false;
          bool useRegressionForBoundaryCurves = false;
          // 1.645 is the one-sided z value for the 5% limit; every CYLADOR-style curve here uses the
          // same threshold.
          float z_threshold_for_5_Percent_CYLADOR = SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR;
          if (curveInd == (int)CHART_CURVES.RegrCurve_95_Perc_CL || curveInd == (int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE)
          {
            // The regression-based 95% confidence limit curves are drawn only when the tests span
            // at least 8 years and the FEV1/age regression succeeded; otherwise the curve gets no
            // points.
            if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfYearsBetweenFirstAndLastTests < 8 || !regrEngine_FEV1_Age.RegressionWasRunSuccessuly)
            {
              return;
            }
            useRegressionForBoundaryCurves = true;
          }
          if (curveInd == (int)CHART_CURVES.LLDr || curveInd == (int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE)
            useRelativeValuesForBoundaryCYLADORCurves = true;

          float meanValueAtX0, rateOfDeclineForHealthyInases, currAgeAtTestDate;

          testResult = SpirometryData.ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(0);
          currAgeAtTestDate = testResult.AgeAtTestDate;
          if (useRegressionForBoundaryCurves)
          {
            // The regression-based limits start 7 years after the first test included in analysis,
            // using the regression prediction at that age as the mean and the negated slope as the
            // healthy rate of decline.
            currAgeAtTestDate = currAgeAtTestDate + 7;
            // The slope is negated so a falling regression line gives a positive rate of decline,
            // for example a slope of -40 mL/yr gives 40.
            rateOfDeclineForHealthyInases = -regrEngine_FEV1_Age.RegrFunctionSlope;
            meanValueAtX0 = regrEngine_FEV1_Age.GetPredictedVarValueAt(currAgeAtTestDate);
            x1 = currAgeAtTestDate + 1;
            SpirolaFormulas.GetLower_X_PercentCYLADORLimit(z_threshold_for_5_Percent_CYLADOR, useRelativeValuesForBoundaryCYLADORCurves, meanValueAtX0, rateOfDeclineForHealthyInases, currAgeAtTestDate, x1, out y1);
            // With the projected regression line shown the limit runs to the chart's right edge;
            // otherwise it stops at the age of the last test included in analysis.
            if (Settings.CurrSettings.ChartOptions.DisplayedCurves.ShowProjectedRegrLine)
              x2 = CoordSystemMax_X_Coord;
            else
              x2 = SpirometryData.ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(numOfTestsIncludedInAnalysis - 1).AgeAtTestDate;
            SpirolaFormulas.GetLower_X_PercentCYLADORLimit(z_threshold_for_5_Percent_CYLADOR, useRelativeValuesForBoundaryCYLADORCurves, meanValueAtX0, rateOfDeclineForHealthyInases, currAgeAtTestDate, x2, out y2);
          }
          else
          {
            // Without regression the limit uses the configured reference rate and the base FEV1,
            // starting one year after the first test included in analysis.
            rateOfDeclineForHealthyInases = (float)Settings.CurrSettings.CYLADOR_LLN_Params.RefRate;
            meanValueAtX0 = SpirolaFormulas.FindBaseFEV1(SpirometryData.ParticipantInfo.CurrParticipantStatistics);
            x1 = testResult.AgeAtTestDate + 1;
            SpirolaFormulas.GetLower_X_PercentCYLADORLimit(z_threshold_for_5_Percent_CYLADOR, useRelativeValuesForBoundaryCYLADORCurves, meanValueAtX0, rateOfDeclineForHealthyInases, currAgeAtTestDate, x1, out y1);
            // When the tests span fewer than 8 years the limit runs to the chart's right edge;
            // otherwise it is cut off 8 years after the first test.
            if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfYearsBetweenFirstAndLastTests < 8)
              x2 = CoordSystemMax_X_Coord;
            else
              x2 = testResult.AgeAtTestDate + 8;

            SpirolaFormulas.GetLower_X_PercentCYLADORLimit(z_threshold_for_5_Percent_CYLADOR, useRelativeValuesForBoundaryCYLADORCurves, meanValueAtX0, rateOfDeclineForHealthyInases, currAgeAtTestDate, x2, out y2);
          }
          c.AddCurvePoint(x1, y1, Curve.CurvePointStatus.PartOfCurvePathPoint);
          c.AddCurvePoint(x2, y2, Curve.CurvePointStatus.PartOfCurvePathPoint);
          return;
        }
      }
    }

    #region PerformAdditionalCoordSystemAdjustments
    protected override void PerformAdditionalCoordSystemAdjustments()
    {
      base.PerformAdditionalCoordSystemAdjustments();
      // The rate axis title is hidden whenever the running-rate curves are hidden.
      _YAxis2TitleIsHidden = !RunningRateOfDeclineShouldBeVisible;
      float captionsStep;
      // Small charts use a caption step of 90 mL/yr on the rate axis instead of 30 so the labels
      // do not crowd.
      if (IsSmallChart)
        captionsStep = 90;
      else
        captionsStep = 30;
      SetExplicit_Y_Coord_Caption_Min_Max_Values(false, _Y2AxisCaptionsMinValue, _Y2AxisCaptionsMaxValue, captionsStep);
    }
    #endregion

    #region DrawChartDetailsAfterCoordSystemIsDrawn
    protected override void DrawChartDetailsAfterCoordSystemIsDrawn(SpirolaGraphics graphics)
    {
      base.DrawChartDetailsAfterCoordSystemIsDrawn(graphics);

      if (RunningRateOfDeclineShouldBeVisible)
      {
        // Both ends come from RegrResultsForLastYears, so this indexing relies on
        // RunningRateOfDeclineShouldBeVisible having checked that the list holds at least one
        // entry; with a single entry both ends are the same result.
        SpirometryData.ParticipantInfo.ParticipantInfoStatistics.RegressionAnalysisResultsForTestResult regrResultsFor_N_Last_Years = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears[0];
        SpirometryData.ParticipantInfo.ParticipantInfoStatistics.RegressionAnalysisResultsForTestResult regrResultsFor_last_N_Years = SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears[SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears.Count - 1];
        float age_last_N_Years = regrResultsFor_N_Last_Years.LastTestResultUsedInRegression.AgeAtTestDate;
        float age_last_for_last_N_Years = regrResultsFor_last_N_Years.LastTestResultUsedInRegression.AgeAtTestDate;
        // When the running-decline points span less than one year, the reference lines are widened
        // by a year on each side so they stay visible; for example ages 40.2 and 40.6 become 39.2
        // and 41.6.
        if (age_last_for_last_N_Years - age_last_N_Years < 1)
        {
          age_last_N_Years -= 1;
          age_last_for_last_N_Years += 1;
        }

        float x1, x2, y_;
        ConvertFrom_X_CoordinateToLocation(age_last_N_Years, out x1);
        ConvertFrom_X_CoordinateToLocation(age_last_for_last_N_Years, out x2);

        Base_Lib.ObjectsPool<Pen>.PoolObject pen = Base_Lib.ObjectPools.Pens.GetPoolObject();
        pen.PoolObj.Width = 0.5f;
        pen.PoolObj.DashStyle = DashStyle.Solid;
        pen.PoolObj.Color = Color.Brown;
        // The reference lines are drawn on the second (rate of change) coordinate system at -30,
        // -60 and -90 mL/yr, so they line up with the running-rate curves plotted there.
        ConvertFrom_Y_CoordinateToLocation(false, -30, out y_);
        graphics.DrawLine(pen.PoolObj, x1, y_, x2, y_);
        //drawing line for 60 ml/yr
        pen.PoolObj.DashStyle = DashStyle.Dot;
        pen.PoolObj.DashCap = DashCap.Round;
        ConvertFrom_Y_CoordinateToLocation(false, -60, out y_);
        graphics.DrawLine(pen.PoolObj, x1, y_, x2, y_);

        //drawing line for 90 ml/yr
        ConvertFrom_Y_CoordinateToLocation(false, -90, out y_);
        graphics.DrawLine(pen.PoolObj, x1, y_, x2, y_);

        // The pooled pen is returned here and its width, dash style and cap are changed above, so
        // any later drawing must set its own pen properties.
        pen.Free();
      }
    }
    #endregion

    #region ToString
    public override string ToString()
    {
      return "FEV1";
    }
    #endregion

    public bool RunningRateOfDeclineShouldBeVisible
    {
      get
      {
        // Running rates are shown only when at least one last-years regression result exists and
        // the setting enables them; drawing code indexes that list on this condition.
        return SpirometryData.ParticipantInfo.CurrParticipantStatistics.RegrResultsForLastYears.Count >= 1 &&
          Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_ACCP;
      }
    }

    protected override bool CurveIsVisible(int curveInd)
    {
      // Both regression lines need a successful FEV1/age regression; the projected one also needs
      // its display setting.
      if (curveInd == (int)CHART_CURVES.ProjectedRegressionCurve || curveInd == (int)CHART_CURVES.RegressionCurve)
      {
        if (!SpirometryData.ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly)
          return false;
        else if (curveInd == (int)CHART_CURVES.ProjectedRegressionCurve && !Settings.CurrSettings.ChartOptions.DisplayedCurves.ShowProjectedRegrLine)
          return false;
        return true;
      }

      if (curveInd == (int)CHART_CURVES.AcceleratedRateOfDecline)
      {
        return RunningRateOfDeclineShouldBeVisible;
      }
      else if (curveInd == (int)CHART_CURVES.AcceleratedRateOfDeclineLastNYears)
      {
        return RunningRateOfDeclineShouldBeVisible;
      }
      else if (curveInd == (int)CHART_CURVES.LLN)
      {
        return Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_LLN;
      }
      else if (curveInd == (int)CHART_CURVES.FEV1_01_Percentile)
      {
        return Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_01_PERCENTILE;
      }
      else if (curveInd == (int)CHART_CURVES.ACOEM)
      {
        return Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_ACOEM;
      }
      else if (curveInd == (int)CHART_CURVES.CYLADOR || curveInd == (int)CHART_CURVES.RegrCurve_95_Perc_CL)
      {
        return Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_CYLADOR;
      }
      else if (curveInd == (int)CHART_CURVES.LLDr || curveInd == (int)CHART_CURVES.RegrCurve_95_Perc_CL_RELATIVE)
      {
        return Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_LLDr;
      }
      else
        return true;
    }
    public override bool ChartShouldBeVisible
    {
      get
      {
        return Settings.CurrSettings.ChartOptions.IndividualEvalChartShouldBeShown(Settings.EvaluationChartOptions.IndividualEvalChartTypes.FEV1);
      }
    }
  }
}
