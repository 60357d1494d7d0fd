/*
 * Extends the shared coefficients with a separate intercept and height-squared coefficient for the
 * lower limit, which RefEquationsForRace_US uses. It also adds a display string for the intercept.
 */
using System;

using Base_Lib;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.ReferenceEq.Hankinson
{
    public class ReferenceEquationParameters_US : ReferenceEquationParameters
    {
        #region Properties
        public double Intercept_LLN
        {
            // For FEV1 and FVC the lower limit reuses the predicted-value intercept and ignores
            // any stored _intercept_LLN. FEV1_FVC and all other test types return the stored
            // value.
            get 
            {
                if ((this.TestType == SpirolaSettings.TestType.FEV1) || (this.TestType == SpirolaSettings.TestType.FVC))
                {
                    return this.Intercept;
                }

                return _intercept_LLN;
            }
            set { _intercept_LLN = value; }
        }

        public double Height_2_LLN
        {
            get { return _heightSqCoeff_LLN; }
            set { _heightSqCoeff_LLN = value; }
        }

        public string InterceptToStr
        {
            get
            {
                if (this.TestType == SpirolaSettings.TestType.FEV1_FVC)
                {
                    // Ratio parameters show both intercepts, for example "(88.066/78.388)".
                    // String.Format and ToString use the current culture, so the decimal separator
                    // can differ.
                    return String.Format("({0}/{1})", this.Intercept, this.Intercept_LLN);
                }
                else
                {
                    return this.Intercept.ToString();
                }
            }
        }
        #endregion Properties

        #region c-tors
        public ReferenceEquationParameters_US(SpirolaSettings.TestType testType, Race race, Sex sex) :
            base(testType, race, sex)
        {
        }
        #endregion c-tors


        protected double _intercept_LLN;
        protected double _heightSqCoeff_LLN;

    }
}
