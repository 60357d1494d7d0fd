using System;

using Base_Lib.Charts;

using CYLADOR.SpirometryData;

namespace CYLADOR.Charts
{
    /// <summary>
    /// Abstract super class of SPIROLA coordinate system evaluation chart subclasses
    /// </summary>
    public abstract class SpirolaCoordinateSystemChart : CoordinateSystemChart, SpirolaChart
    {
        protected SpirometryDBInfo _spirometryDBInfo;

        /// <summary>
        /// (self explanatory, or see comments on the "ChartStateObject" property)
        /// </summary>
        protected ParticipantInfo _currParticipantInfo;

        protected float[] _dashPattern_1 = new float[] { 8, 2, 2, 2 };

        public SpirolaCoordinateSystemChart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager)
        {
            _spirometryDBInfo = spirometryDBInfo;
        }

        protected override void InitChartProperties()
        {
            base.InitChartProperties();

            _X_Axes_Units = "Years";
            _Y1_Axes_Units = "mL";
            _Y2_Axes_Units = "%";

            _Y1_Axes_Slope_Units = "mL/Year";
            _Y2_Axes_Slope_Units = "%/Year";
        }

        public override object ChartStateObject
        {
            get
            {
                return _currParticipantInfo;
            }
            set
            {
                // The base receives the raw value. The getter, though, returns only the
                // participant cast, so for group charts it returns null or a previously held
                // participant.
                base.ChartStateObject = value;

                if (!IsGroupEvaluationChart)
                {
                    _currParticipantInfo = base.ChartStateObject as ParticipantInfo;
                    // This also updates the shared current-participant statistics, so setting this
                    // property on any individual chart affects all users of
                    // CurrParticipantStatistics.
                    ParticipantInfo.CurrParticipantStatistics.SetParticipantInfo(_currParticipantInfo, false);
                }
            }
        }

        /// <summary>
        /// Determines if the chart is one of the group evaluation charts, 
        /// i.e., if it is a descendant of GroupEvalChart
        /// </summary>
        public virtual bool IsGroupEvaluationChart { get { return false; } }

        protected void ConfigureXAxisCoordinatesForYears()
        {
            // Pre-defined settings for the years limits
            int yearOfFirstObservation, yearOfLastObservation;

            // If all the tests in the managed database are invalid, constrain the X axis to the allowed test date interval,
            // otherwise, set the interval from the earliest valid test year to the year after the latest valid test,
            // spanning at least 10 years
            if (_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
            {
                yearOfFirstObservation = SpirolaSettings.Settings.MIN_ALLOWED_TEST_DATE.Year;
                yearOfLastObservation = SpirolaSettings.Settings.MAX_ALLOWED_TEST_DATE.Year;
            }
            else
            {
                yearOfFirstObservation = _spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year;
                // The +1 extends the axis to the end of the last year. Example: valid tests in
                // 2001 to 2004 give 2001..2005, and since that is under 10 years it widens to
                // 1995..2005.
                yearOfLastObservation = _spirometryDBInfo.DataStatistics.LatestValidTestDate.Year + 1;

                if (yearOfLastObservation - yearOfFirstObservation < 10)
                    yearOfFirstObservation = yearOfLastObservation - 10;
            }

            // The charts are configured to draw 11 linesx in the X axis, separated by the same X axis unit-roundec step. 
            ConfigureXAxisCoordinatesForYears(yearOfFirstObservation, yearOfLastObservation);
        }

        protected void ConfigureXAxisCoordinatesForYears(float yearOfFirstObservation, float yearOfLastObservation)
        {
            _numberOfVerticalGridlines = 11;

            // The step is in whole years, rounded up. Example: 1995..2005 gives ceil(10/10) = 1,
            // and 1990..2013 gives ceil(23/10) = 3.
            int gridLineSepearationStep = (int)Math.Ceiling((yearOfLastObservation - yearOfFirstObservation) / (_numberOfVerticalGridlines - 1));

            _firstVerticalGridlineXCoordinate = yearOfFirstObservation;
            _lastVerticalGridlineXCoordinate = _firstVerticalGridlineXCoordinate + gridLineSepearationStep * (_numberOfVerticalGridlines - 1);

            // Rounding up can push the last gridline past the data range. Example: 1990..2013 with
            // step 3 ends at 2020, and floor(7/3) = 2 drops two gridlines, so there are 9 lines
            // ending at 2014.
            int gridLineRoundOffCorrection = (int)Math.Floor((_lastVerticalGridlineXCoordinate - yearOfLastObservation) / gridLineSepearationStep);

            if (gridLineRoundOffCorrection > 0)
            {
                _numberOfVerticalGridlines -= gridLineRoundOffCorrection;
                _lastVerticalGridlineXCoordinate = _firstVerticalGridlineXCoordinate + gridLineSepearationStep * (_numberOfVerticalGridlines - 1);
            }
        }

        protected override bool CurveSlopeShouldBeShownOnCurveLeftClicked(Curve curve)
        {
            // Left-clicking a curve never shows its slope on these charts.
            return false;
        }
    }
}
