/*
 * Provides the shared axis logic for charts that plot a participant's spirometry values against
 * age. IndividualEvaluationChart starts from a 20 to 70 year X window split into 5-year gridlines.
 * On each coordinate-system adjustment it shifts that window left or right to take in the
 * participant's test ages, and it supplies brown Y2-axis fonts through the font factory override.
 * IndividualFEV1_FVC_Chart takes a default Y range from its subclass and shifts it in whole
 * gridline segments to fit the participant's FEV1 or FVC values. It also fills Curve objects with
 * measured points, a regression segment and a lower-limit curve. Every override calls base first,
 * so each level starts from the ranges its parent has just set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.Charts;
using Base_Lib.Collections;
using Base_Lib.Styles;
using CYLADOR.SpirometryData;
using CYLADOR.Library;
using CYLADOR.SpirolaSettings;
using CYLADOR.ReferenceEq;

namespace CYLADOR.Charts
{
    /// <summary>
    /// This is the common parent class for the individual evaluation charts, which show
    /// a participant's values against age on the X-axis.  Common behaviour between them is found here.
    /// </summary>
    public abstract class IndividualEvaluationChart : SpirolaCoordinateSystemChart
    {
        /// <summary>
        /// Default age window of the X axis in years; PerformAdditionalCoordSystemAdjustments moves
        /// the window by whole multiples of _MINOR_GRIDLINE_SIZE but keeps its 50-year width.
        /// </summary>
        protected float _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT = 20;
        protected float _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT = 70;
        // This is Interval for Minor Gridlines on X-Axis
        protected float _MINOR_GRIDLINE_SIZE = 5;

		public IndividualEvaluationChart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, spirometryDBInfo)
		{
			
		}

        #region Chart Initilization

        /// <summary>
        ///  Sets the default age range, gridlines and legend heights of the chart
        /// </summary>
        protected override void InitChartProperties()
        {
            base.InitChartProperties();
            _firstVerticalGridlineXCoordinate = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT;
            _lastVerticalGridlineXCoordinate = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT;
            // With the defaults this is (70 - 20) / 5 + 1 = 11 vertical gridlines, one at each
            // end; the later adjustment only shifts the range, so the count stays valid without
            // being recomputed.
            _numberOfVerticalGridlines = (int)
                ((_lastVerticalGridlineXCoordinate - _firstVerticalGridlineXCoordinate) / _MINOR_GRIDLINE_SIZE) + 1;

            // Seven horizontal gridlines give six equal Y segments, which IndividualFEV1_FVC_Chart
            // uses as the step for shifting its Y range.
            _numOfHorGridlines = 7;

            // Set height for Legend
            //
            _legendHeightInFullSizeMode = 20;
            _legendHeightInSmallSizeMode = 10;
        }

        #region Second Coordinate System
        /// <summary>
        /// Switches the chart to a second Y axis with its own first and last gridline values and
        /// title. Axis and slope units are fixed to mL/yr whatever title is passed, and the
        /// explicit caption values are set from fixed arguments rather than from y2_MinCoord and
        /// y2_MaxCoord.
        /// </summary>
        public void InitilizeRateOfDecileY2CoordinateSystemPropertiesSecondCoordinateProperties
            (string y2_Title, float y2_MinCoord, float y2_MaxCoord, bool y_Axes2_Title_IsHidden)
        {
            _usesTwo_Y_Values = true;
            _YAxis2Title.Text = y2_Title;
            _firstHorGridline_Y_Coord_CoordSys2 = y2_MinCoord;
            _lastHorGridline_Y_Coord_CoordSys2 = y2_MaxCoord;
            _Y2_Axes_Units = "mL/yr";
            _Y2_Axes_Slope_Units = "mL/yr";
            SetExplicit_Y_Coord_Caption_Min_Max_Values(false, -120, 60, 30);
            _YAxis2TitleIsHidden = y_Axes2_Title_IsHidden;
        }
        #endregion

        #endregion

        /// <summary>
        /// Adjusts the age range of the X-axis so it covers the ages of the participant's tests.
        /// </summary>
        protected override void PerformAdditionalCoordSystemAdjustments()
        {
            // Base adjustments run first; the early return below leaves the X window as
            // InitChartProperties or an earlier call set it when there is no participant or no
            // test.
            base.PerformAdditionalCoordSystemAdjustments();

            // Make sure _currParticipantInfo has been set before referencing it.
            if (_currParticipantInfo == null ||
                 this._currParticipantInfo.NumOfTests == 0)
            {
                return;
            }
            int minTestAge;
            int maxTestAge;

            ParticipantInfo.TestResult oldestAgeTestResult = null;
            ParticipantInfo.TestResult youngestAgeTestResult = null;

            if (_currParticipantInfo.NumOfTests > 0)
            {
                // Two scans find the ends of the age range. Pass 0 walks forward from index 0 and
                // keeps the first test with a valid age as oldestAgeTestResult, and pass 1 walks
                // backward from the last index and keeps the first valid one as
                // youngestAgeTestResult. A scan that finds no valid age leaves its variable null,
                // so the default ages are used below.
                for (int pass = 0; pass <= 1; ++pass)
                {
                    ParticipantInfo.TestResult ts = null;

                    int i;
                    int step;
                    int limit;

                    // i starts one outside the range because the do-while steps before reading;
                    // with 4 tests, pass 0 reads indexes 0 to 3 and pass 1 reads 3 down to 0,
                    // stopping once i equals limit.
                    if (pass == 0)
                    {
                        i = -1;
                        step = 1;
                        limit = _currParticipantInfo.NumOfTests - 1;
                    }
                    else
                    {
                        i = _currParticipantInfo.NumOfTests;
                        step = -1;
                        limit = 0;
                    }
                    do
                    {
                        i = i + step;
                        ts = _currParticipantInfo.GetTestResult(i);
                        if (SpirometryDBInfo.IsAgeValid(ts.AgeAtTestDate))
                        {
                            if (pass == 0)
                            {
                                oldestAgeTestResult = ts;
                            }
                            else
                            {
                                youngestAgeTestResult = ts;
                            }
                            break;
                        }
                    } while (i != limit);
                    // Only do the loop once if there is only one test.
                    if (_currParticipantInfo.NumOfTests == 1)
                    {
                        // With one test both ends are that same test, or both stay null if its age
                        // is invalid, so a backward scan would only repeat it.
                        youngestAgeTestResult = oldestAgeTestResult;
                        break;
                    }
                }
            }

            float gridlineAgeBy = 0.0f;

            // Floor on the low end and ceiling on the high end round fractional ages outward, e.g.
            // 19.4 becomes 19 and 70.2 becomes 71, so both tests fall inside the window.
            minTestAge = oldestAgeTestResult != null ?
            (int)Math.Floor(oldestAgeTestResult.AgeAtTestDate) :
                (int)_MIN_COORD_X_VALUE_FOR_AGE_DEFAULT;

            maxTestAge = youngestAgeTestResult != null ?
                (int)Math.Ceiling(youngestAgeTestResult.AgeAtTestDate) :
                (int)_MAX_COORD_X_VALUE_FOR_AGE_DEFAULT;

            // If the participant is older than _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT,
            // then adjust the axes to be 1, 5, or 10 years wider.  The adjustment should round up the
            // the axes to the nearest 1, 5, or 10 year interval.
            if (maxTestAge > _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT)
            {
                // The shift is the overshoot rounded up to whole 5-year steps: maxTestAge 73 gives
                // ceiling(3 / 5) = 1 step, a 5-year shift and a 25 to 75 window. This branch is
                // tested first, so when ages lie both below 20 and above 70 only the upper end is
                // brought into view.
                gridlineAgeBy =
                    _MINOR_GRIDLINE_SIZE * (float)Math.Ceiling
                    ((maxTestAge - _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT) / (float)_MINOR_GRIDLINE_SIZE);

                _firstVerticalGridlineXCoordinate = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT + gridlineAgeBy;
                _lastVerticalGridlineXCoordinate = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT + gridlineAgeBy;
            }
            else if (minTestAge >= _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT)
            {
                // When all ages fit the default window it is restored, which undoes a shift made
                // earlier for another participant.
                _firstVerticalGridlineXCoordinate = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT;
                _lastVerticalGridlineXCoordinate = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT;
            }
            else if (minTestAge < _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT)
            {
                // Mirror of the upper case: minTestAge 12 gives ceiling(8 / 5) = 2 steps, a
                // 10-year shift left and a 10 to 60 window.
                gridlineAgeBy =
                    _MINOR_GRIDLINE_SIZE * (float)Math.Ceiling
                    ((_MIN_COORD_X_VALUE_FOR_AGE_DEFAULT - minTestAge) / (float)_MINOR_GRIDLINE_SIZE);

                _firstVerticalGridlineXCoordinate = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT - gridlineAgeBy;
                _lastVerticalGridlineXCoordinate = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT - gridlineAgeBy;
            }
        }
        /// <summary>
        /// Creates the fonts used by this chart
        /// </summary>
        /// <returns></returns>
        protected override CoordinateSystemChart.CoordSystemChartFonts 
                                                                            CreateCoordSystemChartFonts()
        {
            // Overrides the font-set factory so charts derived from this class get the Y2-axis
            // fonts defined in the nested class below.
            return new IndividualEvaluationChart.CoordSystemChartFonts_FEV1_FVC(this);
        }
        /// <summary>
        /// Contains Fonts specific to IndividualFEV1_FVC_Chart and IndividualEvaluationChart
        /// </summary>
        protected class CoordSystemChartFonts_FEV1_FVC : CoordSystemChartFonts
        {
            public CoordSystemChartFonts_FEV1_FVC(CoordinateSystemChart coordSystemChart)
                : base(coordSystemChart)
            {}
            #region Initialization of Fonts------------------------------------------------------------------
            /// <summary>
            /// Replaces the Y2-axis fonts with brown ones, bold for titles and regular for
            /// captions, at 8 points in small size and 10 points in medium size, all created
            /// through the chart manager's font factory.
            /// </summary>
            protected override void Initialize_Y2_Axes_TitleFonts()
            {
                _Y_Axes2_TitleFont_Small = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory,
                                                                            Color.Brown,
                                                                            8,
                                                                            FontStyle.Bold);
                _Y_Axes2_TitleFont_Medium = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory,
                                                                            Color.Brown,
                                                                            10,
                                                                            FontStyle.Bold);
                _Y_Axes2_CaptionsFont_Small = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory,
                                                                            Color.Brown,
                                                                            8,
                                                                            FontStyle.Regular);
                _Y_Axes2_CaptionsFont_Medium = new FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory,
                                                                            Color.Brown,
                                                                            10,
                                                                            FontStyle.Regular);
            }
            #endregion Initialization of Fonts----------------------------------------------------------
        }        
    }

    /// <summary>
    /// This is the common parent class for the individual FEV1 and FVC charts - these two charts 
    /// are so similar that it makes sense to add a common ancestor.
    /// </summary>
    public abstract class IndividualFEV1_FVC_Chart : IndividualEvaluationChart
    {
        #region Chart Initilization
        /// <summary>
        /// Subclasses supply the default Y range of the first coordinate system and whether they
        /// plot FEV1 or FVC; IsFEV1_Chart selects the participant statistics and allowed-value
        /// limits used when shifting the Y range.
        /// </summary>
        protected abstract float FirstHorGridline_Y_Coord_CoordSys1_Default { get; }
        protected abstract float LastHorGridline_Y_Coord_CoordSys1_Default { get; }
        protected abstract bool IsFEV1_Chart { get; }

        public IndividualFEV1_FVC_Chart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo) :
            base(chartsManager, spirometryDBInfo)
        {
        }
        /// <summary >Just calls base.ConfigureChartObjectBoundingRectPaddings </summary> 
        protected override void ConfigureChartObjectBoundingRectPaddings()
        {
            base.ConfigureChartObjectBoundingRectPaddings();
        }
        protected override void InitChartProperties()
        {
            base.InitChartProperties();
            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 =
                FirstHorGridline_Y_Coord_CoordSys1_Default;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 =
                LastHorGridline_Y_Coord_CoordSys1_Default;
        }

        #endregion

        protected override void PerformAdditionalCoordSystemAdjustments()
        {
            base.PerformAdditionalCoordSystemAdjustments();

            // The Y range is reset to the defaults on every call, so shifts made for an earlier
            // participant or redraw never accumulate.
            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 =
                FirstHorGridline_Y_Coord_CoordSys1_Default;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 =
                                                    LastHorGridline_Y_Coord_CoordSys1_Default;

            // With the 7 gridlines set by InitChartProperties this splits the range into 6
            // segments; for example, a range of 1 to 7 gives a segment size of 1.
            double segmentSize =
                (_lastHorizontalGridlineYCoordiante_CoordinateSystem1 -
                  _firstHorizontalGridlineYCoordinate_CoordinateSystem1) / (_numOfHorGridlines - 1);

            float minVal, maxVal;
            float minValueLimit, maxValueLimit;
            // Takes the participant's smallest and largest valid value of the charted measure and
            // the allowed limits from settings. After this, minVal is raised to its limit when
            // below it, and only when it is not is maxVal lowered to its limit.
            if (IsFEV1_Chart == true)
            {
                minVal = ParticipantInfo.CurrParticipantStatistics.MinValidFEV1;
                maxVal = ParticipantInfo.CurrParticipantStatistics.MaxValidFEV1;
                minValueLimit = SpirolaSettings.Settings.MIN_ALLOWED_FEV1_VALUE;
                maxValueLimit = SpirolaSettings.Settings.MAX_ALLOWED_FEV1_VALUE;
            }
            else
            {
                minVal = ParticipantInfo.CurrParticipantStatistics.MinValidFVC;
                maxVal = ParticipantInfo.CurrParticipantStatistics.MaxValidFVC;
                minValueLimit = SpirolaSettings.Settings.MIN_ALLOWED_FVC_VALUE;
                maxValueLimit = SpirolaSettings.Settings.MAX_ALLOWED_FVC_VALUE;
            }
            // First set the min and max values if they are out of the limits.
            if (minVal < minValueLimit)
                minVal = minValueLimit;
            else if (maxVal > maxValueLimit)
                maxVal = maxValueLimit;

            double offset = 0.0;
            // Only one direction is applied, with the lower end checked first. The offset is a
            // whole number of segments: with segment size 1 and range 1 to 7, maxVal 8.4 gives
            // ceiling(1.4) = 2 and a 3 to 9 range, while minVal 0.3 gives floor(-0.7) = -1 and a 0
            // to 6 range.
            if (minVal < _firstHorizontalGridlineYCoordinate_CoordinateSystem1)
            {
                offset = (segmentSize * Math.Floor((minVal - _firstHorizontalGridlineYCoordinate_CoordinateSystem1) / segmentSize));
            }
            else if (maxVal > _lastHorizontalGridlineYCoordiante_CoordinateSystem1)
            {
                offset = (segmentSize * Math.Ceiling((maxVal - _lastHorizontalGridlineYCoordiante_CoordinateSystem1) / segmentSize));
            }
            if (offset != 0.0)
            {
                // The offset is cast to int before it is added, so its fractional part is dropped,
                // e.g. 1.5 moves the range by 1 and -1.5 by -1.
                _firstHorizontalGridlineYCoordinate_CoordinateSystem1 = _firstHorizontalGridlineYCoordinate_CoordinateSystem1 + (int)offset;
                _lastHorizontalGridlineYCoordiante_CoordinateSystem1 = _lastHorizontalGridlineYCoordiante_CoordinateSystem1 + (int)offset;
            }


            _YAxis2TitleIsTopAligned = true;
        }

        /// <summary>
        /// Adds two points of the participant's fitted line for FEV1 or FVC against age; nothing is
        /// added when the regression did not run successfully. Without projection the segment spans
        /// the first to the last test included in the analysis, and with projection it runs from
        /// the last included test to the right edge of the X axis.
        /// </summary>
        protected void AddRegressionCurvePoints(Curve curveToAddPointsTo,
            bool isFEV1,
            bool isRegrLineProjectedBeyondLastObserv)
        {
            int numOfTests = _currParticipantInfo.NumOfTests;
            int numOfTestsIncluded = ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis;
            float xCoord;
            LinearRegressionEngine linearRegressionEngineToGetPointsValuesFrom;

            if (isFEV1) // This if this regression curve is for FEV1
            {
                linearRegressionEngineToGetPointsValuesFrom =
                	ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FEV1_Age;
            }
            else
            {
                linearRegressionEngineToGetPointsValuesFrom =
                	ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FVC_Age;
            }

            if (linearRegressionEngineToGetPointsValuesFrom.RegressionWasRunSuccessuly)
            {
                if (isRegrLineProjectedBeyondLastObserv == true) // We want _regression curve for all the cases with age>= CoordSystemMax_X_Coord
                {
                    var ageOfLastTest =
                        ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(numOfTestsIncluded - 1).AgeAtTestDate;
                    var FEV1ofLastTest =
                        (float)linearRegressionEngineToGetPointsValuesFrom.GetPredictedVarValueAt(ageOfLastTest);
                    var ageOfLastTestInChart = CoordSystemMax_X_Coord;
                    var FEV1ofLastTestInChart =
                        (float)linearRegressionEngineToGetPointsValuesFrom.GetPredictedVarValueAt(ageOfLastTestInChart);
                    // Clips the segment from the last included test to the axis edge so both ends
                    // lie inside the coordinate system, using the line's intercept and slope. The
                    // out arguments overwrite the same four variables, so the points added below
                    // are the clipped ones; the variables named FEV1 hold FVC values when isFEV1
                    // is false.
                    CorrectSegmentPointsToFitWithinCoordSysBounds(true,
                        (double)linearRegressionEngineToGetPointsValuesFrom.RegrFunctionIntercept,
                        (double)linearRegressionEngineToGetPointsValuesFrom.RegrFunctionSlope,
                        ageOfLastTest, FEV1ofLastTest,
                        ageOfLastTestInChart, FEV1ofLastTestInChart,
                        out ageOfLastTest, out FEV1ofLastTest,
                        out ageOfLastTestInChart, out FEV1ofLastTestInChart);

                    curveToAddPointsTo.AddCurvePoint(ageOfLastTest, FEV1ofLastTest,
                        Curve.CurvePointStatus.PartOfCurvePathPoint);

                    curveToAddPointsTo.AddCurvePoint(ageOfLastTestInChart, FEV1ofLastTestInChart,
                        Curve.CurvePointStatus.PartOfCurvePathPoint);
                }
                else //  For the cases with age < CoordSystemMax_X_Coord
                {
                    // Both ends are values predicted by the line at the ages of the first and last
                    // included tests, not the measured values.
                    xCoord =
                        ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(0).AgeAtTestDate;

                    curveToAddPointsTo.AddCurvePoint(xCoord,
                        (float)linearRegressionEngineToGetPointsValuesFrom.GetPredictedVarValueAt(xCoord),
                        Curve.CurvePointStatus.PartOfCurvePathPoint);

                    xCoord =
                        ParticipantInfo.CurrParticipantStatistics.GetTestIncludedInAnalysis(numOfTestsIncluded - 1).AgeAtTestDate;

                    curveToAddPointsTo.AddCurvePoint(xCoord,
                        (float)linearRegressionEngineToGetPointsValuesFrom.GetPredictedVarValueAt(xCoord),
                        Curve.CurvePointStatus.PartOfCurvePathPoint);
                }
            }
        }

        /// <summary>
        /// Plots every test with valid required columns. Tests excluded from analysis are still
        /// drawn, cross-marked, and each point carries its TestResult.
        /// </summary>
        protected void Add_FEV1_FVC_CurvePoints(Curve curveToAddPointsTo, bool isFEV1)
        {
            Curve.CurvePointStatus curvePointStatus;
            float yCoord;

            int numOfTests = _currParticipantInfo.NumOfTests;
            int numOfTestsIncluded = ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis;

            // Each test with valid required columns becomes one point at its age, in test order;
            // tests with invalid required columns add nothing, so the curve can hold fewer points
            // than NumOfTests.
            for (int k = 0; k < numOfTests; k++)
            {
                ParticipantInfo.TestResult result = _currParticipantInfo.GetTestResult(k);

                if (result.HasInvalidRequiredColumnValues == false)
                {
                    // The cross-mark flag is ORed in or masked out of the status bits, and either
                    // way the path-point bit stays set.
                    curvePointStatus = Curve.CurvePointStatus.PartOfCurvePathPoint;
                    if (result.TestResultIsExcludedFromAnalysis)
                    {
                        curvePointStatus |= Curve.CurvePointStatus.PointIsCrossMarked_SET_MASK;
                    }
                    else
                    {
                        curvePointStatus &= ~(Curve.CurvePointStatus.PointIsCrossMarked_SET_MASK);
                    }

                    yCoord = isFEV1 ? result.FEV1 : result.FVC;
                    curveToAddPointsTo.AddCurvePoint(result.AgeAtTestDate,
                                                    yCoord,
                                                    curvePointStatus,
                                                    false,
                                                    result);
                }
            }
        }
        /// <summary>
        /// Builds the participant's lower-limit curve across the X axis in 1-year steps. It uses
        /// either the reference-equation LLN when isCalculatingLLN is true or a one-sided
        /// confidence limit scaled by standardDevFactor, with race, sex and height feeding both.
        /// Nothing is added when the participant has invalid required column values, and ages where
        /// the calculation fails are skipped.
        /// </summary>
        protected void AddLLNCurvePoints(Curve curveToAddPointsTo,
                                                bool isCalculatingLLN,
                                                TestType testType,
                                                float standardDevFactor)
        {
            if (_currParticipantInfo.HasInvalidRequiredColumnValues)
                return;
            float increment = 1;
            float xCoord;
            float x_LowerLimit = CoordSystemMin_X_Coord;
            float x_UpperLimit = CoordSystemMax_X_Coord;
            float yCoord;
            bool pointsAreDrawn;
            bool drawInChart = false;
            xCoord = x_LowerLimit;
            while (xCoord <= x_UpperLimit)
            {
                bool calculationSuccessful;
                if (isCalculatingLLN)
                {
                    calculationSuccessful = SpirolaFormulas.CalculatePredictedValueOrLLN
                                            (ReferenceEquations.PredictedValueTypes.LLN,
                                             testType,
                                             _currParticipantInfo.ParticipantRace,
                                             _currParticipantInfo.ParticipantSex,
                                             xCoord,
                                             _currParticipantInfo.Height,
                                             out yCoord);
                }
                else
                {
                    calculationSuccessful =
                        SpirolaFormulas.Calculate_LLN_OneSidedConfidenceInterval(out yCoord,
                                                            standardDevFactor,
                                                            testType,
                                                            xCoord,
                                                            _currParticipantInfo.ParticipantRace,
                                                            _currParticipantInfo.ParticipantSex,
                                                            _currParticipantInfo.Height);
                }
                if (calculationSuccessful)
                {
                    // Check whether the y-coordinate lies within the boundaries of the chart
                    if ((yCoord > CoordSystemMax_Y1_Coord) || (yCoord < CoordSystemMin_Y1_Coord))
                    {
                        pointsAreDrawn = false;
                    }
                    else
                    {
                        pointsAreDrawn = true;
                    }
                    // This part will only draw the section of the LLN curve that's included
                    // within the chart. In addition, it will also draw the point right below 
                    // the lower limit
                    if (pointsAreDrawn || drawInChart)
                    {
                        // A point is added when it lies within the Y range or when the previous
                        // successful point did, so the line reaches the edge where it leaves the
                        // chart. Example with a Y minimum of 1: ages 60, 61 and 62 giving 1.3, 1.1
                        // and 0.9 add all three, and the loop then stops at 62 because 0.9 is at
                        // or below the minimum. When the curve comes back into range from above,
                        // the out-of-range point just before it is not added.
                        curveToAddPointsTo.AddCurvePoint(xCoord, yCoord,
                                                            Curve.CurvePointStatus.PartOfCurvePathPoint);
                    }
                    // This is the check to break from the loop (we're done - having gone beyond the
                    // lower limit of the Y-axis)
                    if (yCoord <= CoordSystemMin_Y1_Coord)
                    {
                        return;
                    }
                    else
                    {
                        // Records whether this point was inside the range; a failed calculation
                        // leaves it unchanged, so the next successful point is judged against the
                        // last successful one.
                        drawInChart = pointsAreDrawn;
                    }
                }
                xCoord += increment;
            }
        }
    }
}
