/*
 * Base class for individual-evaluation charts whose X axis is age in years. InitChartProperties
 * lays out a default window from 20 to 70 years with a gridline every 5 years.
 * PerformAdditionalCoordSystemAdjustments later slides that window left or right in 5-year steps,
 * keeping its width, so the current participant's first and last tests with a valid age fall
 * inside it. A public Y2 setup method turns on a second Y axis in mL/yr, and a nested font class
 * colors that axis's title and captions brown.
 */
using System;
using System.Drawing;
using AxesCommon;
using CYLADOR.SpirometryData;

namespace CYLADOR.Charts
{
  // This class should have been calling Individual_Evaluation_Coord_Chart
  public abstract class Individual_Evaluation_Chart : SpirolaCoordSystemChart
  {
    /// <summary>
    /// Returns the nested font class so the secondary Y axis uses the brown fonts defined below.
    /// </summary>
    protected override CoordSystemChart.CoordSystemChartFonts CreateCoordSystemChartFonts() 
      {
      return new CoordSystemChartFonts_FEV1_FVC(this);
      }

    /* Chart fonts sepcific to the SpiroChart */
    protected class CoordSystemChartFonts_FEV1_FVC : CoordSystemChart.CoordSystemChartFonts
      {
      public CoordSystemChartFonts_FEV1_FVC(CoordSystemChart coordSystemChart) : base(coordSystemChart) 
        {
        } 

      /// <summary>
      /// The small variants are 8 point and the medium variants 10 point; titles are bold and
      /// captions regular.
      /// </summary>
      protected override void Initialize_Y2_Axes_TitleFonts()
        {
        _Y_Axes2_TitleFont_Small      = new CYLADOR.Styles.FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, Color.Brown, 8, FontStyle.Bold);
        _Y_Axes2_TitleFont_Medium     = new CYLADOR.Styles.FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, Color.Brown, 10, FontStyle.Bold);

        _Y_Axes2_CaptionsFont_Small    = new CYLADOR.Styles.FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, Color.Brown, 8, FontStyle.Regular);
        _Y_Axes2_CaptionsFont_Medium   = new CYLADOR.Styles.FontInfo(_coordSystemChart.ChartManager.ChartFontsFactory, Color.Brown, 10, FontStyle.Regular);
        }
      }

    //*********************************** Constructors ***************************************************
    public Individual_Evaluation_Chart( ChartsManager chartsManager, SpirometryDBInfo spirometryDBInfo) : base(chartsManager, spirometryDBInfo)
      {
      }
      
      
    //*********************************** Coordinate system initialization ***************************************************

    // This method sets ranges for the X coordinate system
    protected float _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT = 20.0f;
    protected float _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT = 70.0f;
    protected float _MINOR_GRIDLINE_SIZE = 5f;      // 5 years
    protected override void InitChartProperties()
      {
      base.InitChartProperties();
        
      // Set default values: 
      _firstVertGridline_X_Coord = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT;   // Set x-Range for chart: 20-70 years
      _lastVertGridline_X_Coord = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT;
     
      // With the defaults this gives (70 - 20) / 5 + 1 = 11 gridlines; the later adjustments keep
      // the window 50 years wide, so this count stays valid.
      _numOfVertGridlines = (int)((_lastVertGridline_X_Coord - _firstVertGridline_X_Coord)/_MINOR_GRIDLINE_SIZE) + 1;
      }


    //*********************************** Y2 coordinate system initialization ***************************************************
    public void InitRateOfDecile_Y2_CoordSysPropertiesSecondCoordProperties(string y2_Title, float y2_MinCoord, float y2_MaxCoord, bool y_Axes2_Title_IsHidden)
      {
      // Turns on the second Y coordinate system; its range comes from the arguments, while the
      // title text and units are fixed to FEV1 decline in mL/yr.
      _usesTwo_Y_Values = true;

      _Y_Axes2_Title.Text  =  "Rate of FEV1 decline (mL/yr)";
      _firstHorGridline_Y_Coord_CoordSys2  = y2_MinCoord;    
      _lastHorGridline_Y_Coord_CoordSys2   = y2_MaxCoord;

      _Y2_Axes_Units = "mL/yr";
      _Y2_Axes_Slope_Units = "mL/yr";
         
      SetExplicit_Y_Coord_Caption_Min_Max_Values(false, -120.0f, 60.0f, 30.0f);
      _Y_Axes2_Title_IsHidden = y_Axes2_Title_IsHidden;
      }

    //*********************************** Adjust range for Spirometry tests ***************************************************
    protected override void PerformAdditionalCoordSystemAdjustments()
      {
      base.PerformAdditionalCoordSystemAdjustments();

      // With no tests there is nothing to fit, so the window set by InitChartProperties is kept.
      if(_currParticipantInfo.NumOfTests == 0)
        return;

      int              xCoordOfFirstPoint, xCoordOfLastPoint;
      ParticipantInfo.TestResult  firstSpirometryTest = null, lastSpirometryTest = null;

      // Find the first and last tests with valid age in the group:
      if(_currParticipantInfo.NumOfTests > 0)
        {
        // Pass 0 scans forward for the earliest test with a valid age, and pass 1 scans backward
        // for the latest; a pass that reaches its end index without a match leaves its result
        // null.
        for(int selectionPass = 0; selectionPass <= 1; selectionPass++)
          { 
          int incrementStep= 1;
          // Starts one before the first index because the loop increments before reading, so pass
          // 0 reads indices 0 up to NumOfTests - 1, and pass 1 likewise reads NumOfTests - 1 down
          // to 0.
          int startTestIdx = -1;                                                      // If stepId == 1
          int endTestIdx = _currParticipantInfo.NumOfTests - 1;
 
          if(selectionPass == 1)
            {
            incrementStep = -1;                                                      // If stepId == -1
            startTestIdx = _currParticipantInfo.NumOfTests;           
            endTestIdx = 0;
            }
              
          int subjectAgeIdx = startTestIdx;
          while(true)
            {
            subjectAgeIdx = subjectAgeIdx + incrementStep;

            ParticipantInfo.TestResult currSpirometryTest = _currParticipantInfo.GetTestResult(subjectAgeIdx);

            if(SpirometryDBInfo.IsAgeValid(currSpirometryTest.AgeAtTestDate))
              {
              if(selectionPass == 0)
                firstSpirometryTest = currSpirometryTest;
              else
                lastSpirometryTest = currSpirometryTest;
              break;
              }
            else if(subjectAgeIdx == endTestIdx)  
              break;
            }

          // With a single test the backward pass would only find that same test, so it is reused
          // as the last test and pass 1 is skipped; if its age is invalid, both stay null.
          if(_currParticipantInfo.NumOfTests == 1)   // There is only one test in the analysis
            {
            lastSpirometryTest = firstSpirometryTest;
            break;
            }
          }
        }


      // Find the range of the x coordinate for the first and last points of the first curve
      float extraX_RangeToAdjust = 0.0f;

      // Floor and ceiling widen the span to whole years; a missing test falls back to the default
      // edge, so it never forces a shift.
      xCoordOfFirstPoint = firstSpirometryTest != null ? (int)Math.Floor(firstSpirometryTest.AgeAtTestDate)  : (int)_MIN_COORD_X_VALUE_FOR_AGE_DEFAULT;
      xCoordOfLastPoint =  lastSpirometryTest  != null ? (int)Math.Ceiling (lastSpirometryTest.AgeAtTestDate) : (int)_MAX_COORD_X_VALUE_FOR_AGE_DEFAULT;

      // A right-edge overshoot takes priority and the left edge is then not checked. The window
      // moves right by the overshoot rounded up to whole 5-year steps: a last age of 73.2 gives
      // 74, and (74 - 70) / 5 = 0.8 rounds up to 1 step, so the window becomes 25 to 75.
      if(xCoordOfLastPoint > _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT)
        {
        extraX_RangeToAdjust = _MINOR_GRIDLINE_SIZE * (float)Math.Ceiling((xCoordOfLastPoint  - _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT) / (float)_MINOR_GRIDLINE_SIZE);
        _firstVertGridline_X_Coord = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT + extraX_RangeToAdjust;
        _lastVertGridline_X_Coord = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT + extraX_RangeToAdjust;
        }
      else if(xCoordOfFirstPoint >= _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT)
        {
        // Both ends fit the default window, so the window is reset to 20 to 70 in case an earlier
        // call shifted it.
        _firstVertGridline_X_Coord = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT;
        _lastVertGridline_X_Coord = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT;
        }
      else                                   
        {
        // The first age lies below 20, so the window moves left in whole 5-year steps: a first age
        // of 12.7 gives 12, and (20 - 12) / 5 = 1.6 rounds up to 2 steps, so the window becomes 10
        // to 60.
        extraX_RangeToAdjust = _MINOR_GRIDLINE_SIZE * (float)Math.Ceiling((_MIN_COORD_X_VALUE_FOR_AGE_DEFAULT - xCoordOfFirstPoint) / (float)_MINOR_GRIDLINE_SIZE);
        _firstVertGridline_X_Coord = _MIN_COORD_X_VALUE_FOR_AGE_DEFAULT - extraX_RangeToAdjust;
        _lastVertGridline_X_Coord = _MAX_COORD_X_VALUE_FOR_AGE_DEFAULT - extraX_RangeToAdjust;
        }
      }
    }
}
