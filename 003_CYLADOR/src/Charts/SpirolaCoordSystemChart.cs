using System;
using System.Windows.Forms;
using AxesCommon;
using CYLADOR.SpirometryData;
using HelpSystem;

namespace CYLADOR.Charts
{
    /// <summary>
    /// Shared base for Spirola coordinate charts: units default to years on X, mL on Y1 and % on
    /// Y2.
    /// </summary>
    public abstract class SpirolaCoordSystemChart : CoordSystemChart, SpirolaChart
    {
    protected SpirometryDBInfo _spirometryDBInfo;
    protected ParticipantInfo _currParticipantInfo;

    protected float[] _dashPattern_1 = { 8.0f, 2.0f, 2.0f, 2.0f };     // [on off on off]

    //*********************************** Constructors ***************************************************
    public SpirolaCoordSystemChart(ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo) : base(chartsManager)
      {
      _spirometryDBInfo = spirometryDBInfo;
      }
       
      
    protected override void InitChartProperties()
      {
      base.InitChartProperties();

      // Default values for all Spirola charts:
      _X_Axes_Units = "Years";  
      _Y1_Axes_Units = "mL";          // By default, the units for primary axes is "mL";
      _Y2_Axes_Units = "%";                // By default, the units for the secondary axes is "%";

      _Y1_Axes_Slope_Units = "mL/Year";
      _Y2_Axes_Slope_Units = "%/Year";                                          
      }

    //*********************************** ChartStateObject ***************************************************

    // Overwrite the ChartStateObject property by storing the properties of the focused participant:
    public override object ChartStateObject 
      {
      get
        {
        return _currParticipantInfo;
        }

      set
        {
        // The base stores the object first; individual charts then read it back as a participant,
        // which is null when it is not a ParticipantInfo.
        base.ChartStateObject = value;

        // Group charts keep no focused participant, so the getter returns null for them.
        if(IsGroupEvaluationChart == false)
          {
          _currParticipantInfo = base.ChartStateObject as ParticipantInfo;

          // Keeps the shared participant statistics in step with the participant this chart now
          // shows.
          ParticipantInfo.CurrParticipantStatistics.SetParticipantInfo(_currParticipantInfo, false);
          }
        }
      }

    //*********************************** Other Functions ***************************************************

    // Each derived class of the SpirolaCoordSystemChart is either a group evaluation chart or an individual
    // evaluation chart.
    public virtual bool IsGroupEvaluationChart
      {
      get 
        {  
        return false; 
        }
      }

    // This function is called for all spirola charts that use year for the X coord:
    protected void Configure_X_Axes_Coordinates_ForYears()
      {
      int yearOfFirstObservation, yearOfLastObservation;
       
      // Set default values for the first and last observation year in the analysis:
      if(_spirometryDBInfo.DataStatistics.NumOfTestsInAnalysis == 0)
        {
        yearOfFirstObservation = CYLADOR.SpirolaSettings.Settings.MIN_ALLOWED_TEST_DATE.Year;
        yearOfLastObservation = CYLADOR.SpirolaSettings.Settings.MAX_ALLOWED_TEST_DATE.Year;
        }
      else
        {
        yearOfFirstObservation = _spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year;
        yearOfLastObservation  = _spirometryDBInfo.DataStatistics.LatestValidTestDate.Year + 1;

        if(yearOfLastObservation - yearOfFirstObservation < 10)
           yearOfFirstObservation = yearOfLastObservation - 10;
        }

      // With no tests, the axis spans the allowed test-date years; otherwise it runs from the
      // first valid year to one past the last, widened back to at least 10 years. Example: tests
      // in 2015..2018 give 2019, then 2009..2019.
      Configure_X_Axes_Coordinates_ForYears((float)yearOfFirstObservation, (float)yearOfLastObservation);
      }

    // Histograms do not call this function, instead they call a function defined in HistogramBase that
    // adjusts the x coordinate system.
    protected void Configure_X_Axes_Coordinates_ForYears(float yearOfFirstObservation, float yearOfLastObservation)
      {
      _numOfVertGridlines = 11;

      // Gridline spacing is rounded up to whole years, so 10 intervals can overshoot the requested
      // end. Example: 2009..2019 gives spacing 1; 2000..2023 gives ceil(2.3) = 3, so 2000..2030.
      int gridlineSize = (int)Math.Ceiling((yearOfLastObservation  - yearOfFirstObservation) / (_numOfVertGridlines-1));  
      _firstVertGridline_X_Coord = yearOfFirstObservation; 
      _lastVertGridline_X_Coord   = _firstVertGridline_X_Coord + gridlineSize*(_numOfVertGridlines-1);

      // Whole spacings past the requested end are dropped to trim the overshoot. Example:
      // 2000..2030 against an end of 2023 drops floor(7/3) = 2 gridlines, leaving 9 that end at
      // 2024, still covering the requested end.
      int numOfGridlinesToRemove = (int)Math.Floor((_lastVertGridline_X_Coord - yearOfLastObservation) / gridlineSize);
      if(numOfGridlinesToRemove > 0)
         {
         _numOfVertGridlines -= numOfGridlinesToRemove;
         _lastVertGridline_X_Coord = _firstVertGridline_X_Coord + gridlineSize*(_numOfVertGridlines-1);
         }
      }
    


    //*********************************** Varitous Mouse methods  ***************************************************

    protected override bool CurveSlopeShouldBeShownOnCurveLeftClicked(Curve curve)
      {
      // Overrides the base so a curve click never shows its slope on these charts.
      return false;     // The slope should not be displayed when the user clicks a curve
      }
    }
}
