/*
 * Holds the logic shared by the group FEV1 and FVC means charts, whose subclasses supply the
 * default windows, a FEV1/FVC flag, the titles and the curves. Initialisation seeds both y windows
 * from those defaults. Add_FEV1_FVC_GroupEvalCurvePoints turns each year's statistics into points
 * for one curve, reading FEV1 or FVC fields according to its flag.
 * PerformAdditionalCoordSystemAdjustments resets the windows to the defaults on every call and
 * slides them by whole gridline steps until the group's means and z-scores fall inside. Axis 2
 * labels are z-scores rounded to one decimal.
 */
using System;
using CYLADOR.SpirometryData;
using Base_Lib.Charts;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.Charts
{
    public abstract class GroupFEV1_FVC_Chart : GroupEvaluationChart
    {
        /// <summary>
        /// Member order fixes the curve slots: subclasses size their curve arrays by the member
        /// count and store each curve at the index of its member's value.
        /// </summary>
        public enum GROUP_FEV1_FVC_CURVES
        {
            Observed_FEV1_FVC,
            Predicted_FEV1_FVC,
            Z_SCORE_FEV1_FVC
        }

        public GroupFEV1_FVC_Chart(Base_Lib.Charts.ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo) :
            base(chartsManager, spirometryDBInfo) { }

        public override bool IsGroupEvaluationChart 
        {
            get { return true; }
        }
        
        protected override void InitChartProperties()
        {
            base.InitChartProperties();

            // The defaults seed the windows here and are read again by
            // PerformAdditionalCoordSystemAdjustments. With 8 gridlines, each window is split into
            // 7 equal steps.
            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 =
                FirstHorGridline_Y_Coord_CoordSys1_Default;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 =
                LastHorGridline_Y_Coord_CoordSys1_Default;
            _numOfHorGridlines = 8;
            _legendHeightInFullSizeMode = 30;
            _legendHeightInSmallSizeMode = 10;
            _firstHorGridline_Y_Coord_CoordSys2 = FirstHorGridline_Y_Coord_CoordSys2_Default;
            _lastHorGridline_Y_Coord_CoordSys2 = LastHorGridline_Y_Coord_CoordSys2_Default;
        }

        /// <summary>
        /// X labels and axis 1 labels use the base format. Z-score labels are rounded to one
        /// decimal and get a trailing ".0" when rounding leaves no point, so 2 becomes "2.0" while
        /// -1.46 becomes "-1.5".
        /// </summary>
        protected override string FormatXYCoordAxesCaption(float xyValue, bool isXCoordValue, bool isFirstCoordSys)
        {
            if (isXCoordValue || isFirstCoordSys)
                return base.FormatXYCoordAxesCaption(xyValue, isXCoordValue, isFirstCoordSys);

            string z_Score = Math.Round(xyValue, 1).ToString();
            if (z_Score.IndexOf(".") < 0)
                return string.Format("{0}.0", z_Score);

            return z_Score;
        }
        
        protected abstract bool IsFEV1_Chart { get; }

        protected abstract float FirstHorGridline_Y_Coord_CoordSys1_Default { get; }

        protected abstract float LastHorGridline_Y_Coord_CoordSys1_Default { get; }

        protected abstract float FirstHorGridline_Y_Coord_CoordSys2_Default { get; }

        protected abstract float LastHorGridline_Y_Coord_CoordSys2_Default { get; }
            
        /// <summary>
        /// Adds one point per whole year between the first and last vertical gridlines; for
        /// example, gridlines at 0.5 and 5.2 give years 1 to 5. A year with no statistics is
        /// skipped rather than plotted. The isFEV1TypeChart flag picks FEV1 or FVC fields,
        /// curveType picks observed, predicted or z-score, and each point keeps its year's
        /// statistics object.
        /// </summary>
        public void Add_FEV1_FVC_GroupEvalCurvePoints(Curve curve, GROUP_FEV1_FVC_CURVES curveType, bool isFEV1TypeChart)
        {
            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis <= 0)
                return;

            int yearSt = (int)Math.Ceiling(_firstVerticalGridlineXCoordinate);
            int yearEnd = (int)Math.Floor(_lastVerticalGridlineXCoordinate);
            
            float pointCoordinate = 0;

            for (int year = yearSt; year <= yearEnd; year++)
            {
                SpirometryDBInfo.SpirometryDataStatistics.StatisticsForSpecificYear statisticsForYear =
                    _spirometryDBInfo.DataStatistics.GetStatisticsForSpecificYear(year);

                if (statisticsForYear == null)
                    continue;

                if (curveType == GROUP_FEV1_FVC_CURVES.Observed_FEV1_FVC)
                {
                    pointCoordinate = isFEV1TypeChart ? statisticsForYear.MeanFEV1 : statisticsForYear.MeanFVC;
                }
                else if (curveType == GROUP_FEV1_FVC_CURVES.Predicted_FEV1_FVC)
                {
                    pointCoordinate = isFEV1TypeChart ? statisticsForYear.MeanFEV1_Predicted :
                        statisticsForYear.MeanFVC_Predicted;
                }
                else if (curveType == GROUP_FEV1_FVC_CURVES.Z_SCORE_FEV1_FVC)
                {
                    pointCoordinate = isFEV1TypeChart ? statisticsForYear.MeanFEV1_Z_Score :
                        statisticsForYear.MeanFVC_Z_Score;
                }

                curve.AddCurvePoint(year, pointCoordinate, Curve.CurvePointStatus.PartOfCurvePathPoint, true, statisticsForYear);
            }
        }

        /// <summary>
        /// Both windows are reset to the subclass defaults on each call, so shifts from earlier
        /// calls never accumulate. Each window then slides by whole gridline steps while its width
        /// and gridline count stay fixed.
        /// </summary>
        protected override void PerformAdditionalCoordSystemAdjustments()
        {
            base.PerformAdditionalCoordSystemAdjustments();

            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
                return;

            _firstHorizontalGridlineYCoordinate_CoordinateSystem1 =
                FirstHorGridline_Y_Coord_CoordSys1_Default;
            _lastHorizontalGridlineYCoordiante_CoordinateSystem1 =
                LastHorGridline_Y_Coord_CoordSys1_Default;

            // With the FEV1 defaults this is (4700 - 1900) / 7 = 400 mL per step. The FVC defaults
            // give the same 400.
            double distance_CoordSys1 =
                (_lastHorizontalGridlineYCoordiante_CoordinateSystem1 -
                _firstHorizontalGridlineYCoordinate_CoordinateSystem1) / (_numOfHorGridlines - 1);

            _firstHorGridline_Y_Coord_CoordSys2 =
                FirstHorGridline_Y_Coord_CoordSys2_Default;
            _lastHorGridline_Y_Coord_CoordSys2 =
                LastHorGridline_Y_Coord_CoordSys2_Default;

            double distance_CoordSys2 =
                (_lastHorGridline_Y_Coord_CoordSys2 - _firstHorGridline_Y_Coord_CoordSys2) / (_numOfHorGridlines - 1);

            // Axis 1 must take in the overall mean observed and mean predicted values. Axis 2 uses
            // the z-score minimum and maximum, and the overall mean z-score centres it when that
            // span is too wide.
            double rangeSt_coordSys1, rangeEnd_coordSys1, z_score;
            double rangeMin_coordSys2, rangeMax_coordSys2;

            if (IsFEV1_Chart)
            {
                rangeSt_coordSys1 = _spirometryDBInfo.DataStatistics.MeanFEV1;
                rangeEnd_coordSys1 = _spirometryDBInfo.DataStatistics.MeanFEV1_Predicted;

                z_score = _spirometryDBInfo.DataStatistics.MeanFEV1_Z_Score;
                rangeMin_coordSys2 = _spirometryDBInfo.DataStatistics.MeanFEV1_Z_Score_Min;
                rangeMax_coordSys2 = _spirometryDBInfo.DataStatistics.MeanFEV1_Z_Score_Max;
            }

            else
            {
                rangeSt_coordSys1 = _spirometryDBInfo.DataStatistics.MeanFVC;
                rangeEnd_coordSys1 = _spirometryDBInfo.DataStatistics.MeanFVC_Predicted;

                z_score = _spirometryDBInfo.DataStatistics.MeanFVC_Z_Score;
                rangeMin_coordSys2 = _spirometryDBInfo.DataStatistics.MeanFVC_Z_Score_Min;
                rangeMax_coordSys2 = _spirometryDBInfo.DataStatistics.MeanFVC_Z_Score_Max;
            }

            //denote the smalles and largest y1 coordinate values
            double smallestY1Value, largestY1Value;

            // The observed mean may lie above or below the predicted mean, so the pair is ordered
            // before the window is checked.
            if (rangeSt_coordSys1 <= rangeEnd_coordSys1)
            {
                smallestY1Value = rangeSt_coordSys1;
                largestY1Value = rangeEnd_coordSys1;
            }

            else
            {
                smallestY1Value = rangeEnd_coordSys1;
                largestY1Value = rangeSt_coordSys1;
            }

            //absolute min and max values y1 coordinates
            double y1CoordMinValue = 100;
            double y1CoordMaxValue = 8000;

            //absolute min and values of y2 coordinates 
            double y2CoordMinValue = -5;
            double y2CoordMaxValue = 5;

            //no value can be below the minimum y1-coordinate value
            if (smallestY1Value < y1CoordMinValue)
                smallestY1Value = y1CoordMinValue;
            //no value can be above the maximum y-coordinate value
            else if (largestY1Value > y1CoordMaxValue)
                largestY1Value = y1CoordMaxValue;

            // The lower edge is checked first, and the upper edge only when the lower one fits.
            // Example: smallest 1600 against 1900 gives floor(-300 / 400) = -1, so the window
            // shifts 400 mL down to 1500..4300. If instead largest is 5000, ceil(300 / 400) = 1
            // moves the window to 2300..5100.
            double shiftNeeded_CoordSys1;
            shiftNeeded_CoordSys1 = 0;

            //adjust range for CoordSys1 (if needed)
            if (smallestY1Value < _firstHorizontalGridlineYCoordinate_CoordinateSystem1)
                shiftNeeded_CoordSys1 = distance_CoordSys1 * Math.Floor((smallestY1Value - _firstHorizontalGridlineYCoordinate_CoordinateSystem1) / distance_CoordSys1);
            else if (largestY1Value > _lastHorizontalGridlineYCoordiante_CoordinateSystem1)
                shiftNeeded_CoordSys1 = distance_CoordSys1 * Math.Ceiling((largestY1Value - _lastHorizontalGridlineYCoordiante_CoordinateSystem1) / distance_CoordSys1);

            //move vertical range as needed
            if (shiftNeeded_CoordSys1 != 0)
            {
                // Both ends move by the same amount, so width and spacing are kept. The int cast
                // drops any fraction, which with 400 mL steps leaves the shift unchanged.
                _firstHorizontalGridlineYCoordinate_CoordinateSystem1 += (int)(shiftNeeded_CoordSys1);
                _lastHorizontalGridlineYCoordiante_CoordinateSystem1 += (int)(shiftNeeded_CoordSys1);
            }

            //denote the smalles and largest y2 coordinate values
            double smallestY2Value, largestY2Value;

            // This is taken from the freshly reset defaults, so it is 3.5 for both subclasses.
            double minAlwaysRange = _lastHorGridline_Y_Coord_CoordSys2 - _firstHorGridline_Y_Coord_CoordSys2;
            smallestY2Value = rangeMin_coordSys2;
            largestY2Value = rangeMax_coordSys2;
            
            //no value can be below the minimum y2-coordinate value
            if (smallestY2Value < y2CoordMinValue)
                smallestY2Value = y2CoordMinValue;
            //no value can be above the maximum y2-coordinate value
            else if (largestY2Value > y2CoordMaxValue)
                largestY2Value = y2CoordMaxValue;

            //a range wider than minAlwaysRange is narrowed to minAlwaysRange around the mean z-score
            if (largestY2Value - smallestY2Value > minAlwaysRange)
            {
                // A span wider than the default window is replaced by one of exactly that width
                // centred on the mean z-score. Example: min -3, max 2.5 and mean -0.2 give 1.55
                // and -1.95.
                largestY2Value = z_score + (minAlwaysRange * 0.5);
                smallestY2Value = largestY2Value - minAlwaysRange;
            }

            // Axis 2 uses the same whole-step sliding with 0.5 steps. Continuing the example,
            // (-1.95 + 1.5) / 0.5 = -0.9 floors to -1, so the window moves by -0.5 to -2..1.5.
            double shiftNeeded_CoordSys2 = 0;

            //adjust range for CoordSys2 (if needed)
            if (smallestY2Value < _firstHorGridline_Y_Coord_CoordSys2)
                shiftNeeded_CoordSys2 = distance_CoordSys2 * Math.Floor((smallestY2Value - _firstHorGridline_Y_Coord_CoordSys2) / distance_CoordSys2);
            else if (largestY2Value > _lastHorGridline_Y_Coord_CoordSys2)
                shiftNeeded_CoordSys2 = distance_CoordSys2 * Math.Ceiling((largestY2Value - _lastHorGridline_Y_Coord_CoordSys2) / distance_CoordSys2);

            //move vertical range as needed
            if (shiftNeeded_CoordSys2 != 0)
            {
                _firstHorGridline_Y_Coord_CoordSys2 += (float)(shiftNeeded_CoordSys2);
                _lastHorGridline_Y_Coord_CoordSys2 += (float)(shiftNeeded_CoordSys2);
            }
        }
    }
}
