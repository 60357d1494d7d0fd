using System.Linq;

using Base_Lib;

namespace CYLADOR.ReferenceEq.Hankinson
{
    #region Class ReferenceEquations_Hankinson

    /// <summary>
    /// The following spirometry reference equations are based on the 1999 NHANES III
    /// reference population and derived as discussed by Hankinson JL, Odencrantz JR,
    /// Fedan KB. MMWR 1999;48(No.RR-2).
    /// 
    /// These equations are appropriate for risk stratification using annualized quality data
    /// for data entered August 3, 2011 on or after. The programming instructions can be found at: http://www.cms.gov/medicare/quality-initiatives-patient-assessment-instruments/hospitalqualityinits/downloads/hospital-measure-calculations-for-fy2012-payment-updates.zip
    /// Acceptable race codes for the Hankinson equations are as follows:
    /// 
    /// * 1 – White
    /// 
    /// * 2 – African American
    /// 
    /// * 3 – Hispanic
    /// 
    /// * 4 – Asian
    /// 
    /// * 5- Nonwhite (for applicable calculations using pre-drug forced vital capacity only)
    /// 
    /// A race category must be present in order for the equations to be appropriately calculated.
    /// 
    /// Reference:
    /// 
    /// Martin, James J., Environmental Health Perspectives. Converting CDC Spirometry Reference Equations from SAS to SPSS:
    /// 
    /// Getting Stepwise Multiple Regression to Give Identical Results on Large Datasets, Vol. 114, No. 4 (Apr., 2006), pp. 614-617 (article consists of 4 pages).
    /// 
    /// </summary>
    public class ReferenceEquations_Hankinson : ReferenceEquations
    {
        #region Properties
        /// <summary>
        /// Five coefficient kinds: intercept, age, age squared, height squared, and the LLN height
        /// squared.
        /// </summary>
        public override int NumOfRefEqParams
        {
            get { return 5; }
        }
        #endregion Properties
        #region Constructor
        /// <summary>
        /// The US set is built with no fallback and marks every race as used, so CalculateValue
        /// never delegates from it.
        /// </summary>
        public ReferenceEquations_Hankinson() :
            base(ReferenceEquationsType.USPopulation, null)
        {
        }
        #endregion Constructor
    }

    #endregion ReferenceEquations_Hankinson
}
