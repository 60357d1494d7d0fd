/*
 * Builds the European equation set with a fallback. The base constructor marks every race except
 * Unknown as used, and then Black and Mexican are unmarked here. As a result,
 * ReferenceEquations.CalculateValue sends those two races to the fallback equations passed in.
 */
using System.Windows.Forms;

using Base_Lib;
using CYLADOR.ReferenceEq.Custom;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.ReferenceEq.European
{
    #region Class ReferenceEquations_Euro

    public class ReferenceEquations_Euro : ReferenceEquations
    {
        #region Properties
        public override int NumOfRefEqParams
        {
            get { return 4; }
        }
        #endregion Properties

        #region Constructor
        public ReferenceEquations_Euro(ReferenceEquations refToUseEquationsIfRaceDataMissing) :
            base(ReferenceEquationsType.EuropeanPopulation, refToUseEquationsIfRaceDataMissing)
        {
            SetRefEqDataForRaceIsUsedInCalculations(Race.Black, false);
            SetRefEqDataForRaceIsUsedInCalculations(Race.Mexican, false);
        }
        #endregion Constructor
    }

    #endregion ReferenceEquations_Euro
}
