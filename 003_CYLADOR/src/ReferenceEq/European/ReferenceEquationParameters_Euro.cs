/*
 * Extends the shared coefficient set with RSD_Low_5 and RSD_Upper_5. RefEquationsForRace_Euro
 * subtracts a fixed multiple of RSD_Low_5 from the equation whenever a lower limit is requested.
 */
using Base_Lib;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.ReferenceEq.European
{
    public class ReferenceEquationParameters_Euro : ReferenceEquationParameters
    {
        #region Properties
        public double RSD_Low_5
        {
            get { return _RSD_Low_5; }
            set { _RSD_Low_5 = value; }
        }

        public double RSD_Upper_5
        {
            get { return _RSD_Upper_5; }
            set { _RSD_Upper_5 = value; }
        }
        #endregion Properties

        #region c-tors
        public ReferenceEquationParameters_Euro(SpirolaSettings.TestType testType, Race race, Sex sex) :
            base(testType, race, sex)
        {
        }
        #endregion c-tors


        protected double _RSD_Low_5;
        protected double _RSD_Upper_5;
    }
}
