/*
 * Evaluates the US equations for FEV1, FVC and the FEV1/FVC ratio per race, sex and test type.
 * CreateReferenceEquationParameters fills a ReferenceEquationParameters_US with coefficients for
 * White, Black and Mexican, and CalculateValue_Abstr reads them back through
 * GetRefEquationParameters. The predicted value and the lower limit share the age terms and differ
 * only in the intercept and height-squared coefficient, which are chosen up front. For FEV1 and
 * FVC the parameter class returns Intercept as Intercept_LLN, so only the height term changes
 * there. Volumes are scaled by 1000 and the ratio by 1/100.
 */
using System.Linq;

using Base_Lib;
using CYLADOR.SpirolaSettings;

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
    public class RefEquationsForRace_US : RefEquationsForRace
    {
        #region C-tors
        public RefEquationsForRace_US(Race race) :
            base(race)
        {
        }
        #endregion C-tors

        /// <summary>
        /// As a worked example, a White male with FEV1, age 40 and 180 cm gives 0.5536 - 0.5212 -
        /// 0.2752 + 0.00014098*32400 (4.5678) = 4.3250, about 4325 after scaling. The lower limit
        /// swaps in 0.00011607, which makes the height term 3.7607 and the result about 3518.
        /// </summary>
        protected override float CalculateValue_Abstr(ReferenceEquations.PredictedValueTypes typeOfPredValueToCalc, Sex sex, SpirolaSettings.TestType testType, float age, float heightInCm)
        {
            // The as-cast gives null for any parameter object that is not
            // ReferenceEquationParameters_US.
            ReferenceEquationParameters_US pars = GetRefEquationParameters(sex, testType) as ReferenceEquationParameters_US;
            // constant and heightSqCoeff are the only terms that differ between the predicted
            // value and the lower limit; Age and Age_2 are shared.
            double constant;
            double heightSqCoeff;

            // Only PredictedValue and LLN select coefficients here, whereas the Euro counterpart
            // treats every non-PredictedValue type as the lower limit.
            if (typeOfPredValueToCalc == ReferenceEquations.PredictedValueTypes.PredictedValue)
            {
                constant = pars.Intercept;
                heightSqCoeff = pars.Height_2;
            }
            else if (typeOfPredValueToCalc == ReferenceEquations.PredictedValueTypes.LLN)
            {
                constant = pars.Intercept_LLN;
                heightSqCoeff = pars.Height_2_LLN;
            }
            else
            {
                // This -1 is the same not-computable result that ReferenceEquations.CalculateValue
                // returns for an unknown race or sex. It is reached only for a PredictedValueTypes
                // value outside the two defined members.
                return -1;
            }

            // Height enters squared and in centimetres, so 180 cm contributes Height_2 times
            // 32400; no plain height or age-height term is used.
            if (testType == SpirolaSettings.TestType.FEV1 || testType == SpirolaSettings.TestType.FVC)
            {
                // Age and height are used as given, with no range check, so inputs outside the
                // fitted population extrapolate the quadratic.
                return 1000.0f * (float)(constant + pars.Age * age + pars.Age_2 * age * age + heightSqCoeff * heightInCm * heightInCm);
            }
            else
            {
                // The ratio uses only the intercept and the linear age term, so height is ignored.
                // A White male aged 40 gets (88.066 - 8.264) / 100 = 0.79802 as the predicted
                // value and (78.388 - 8.264) / 100 = 0.70124 as the lower limit. Any test type
                // other than FEV1 or FVC lands here.
                return (float)(constant + pars.Age * age) / 100.0f;
            }
        }

        public override ReferenceEquationParameters CreateReferenceEquationParameters(Sex sex, SpirolaSettings.TestType testType)
        {
            // Unset coefficients keep their default of zero, which makes missing terms drop out of
            // the equation in CalculateValue_Abstr.
            ReferenceEquationParameters_US pars = new ReferenceEquationParameters_US(testType, this.Race, sex);

            // Only White, Black and Mexican have coefficients here. Every
            // other race falls through with a zero-valued parameter object.
            switch (this.Race)
            {
                case Race.White:
                    // Any sex other than Male, Unknown included, takes the female branch.
                    if (sex == Sex.Male)
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = 0.5536;
                            pars.Age = -0.01303;
                            pars.Age_2 = -0.000172;
                            pars.Height_2 = 0.00014098;
                            // Intercept_LLN is not set for FEV1 and FVC because its getter returns
                            // Intercept for those test types.
                            pars.Height_2_LLN = 0.00011607;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = -0.1933;
                            pars.Age = 0.00064;
                            pars.Age_2 = -0.000269;
                            pars.Height_2 = 0.00018642;
                            pars.Height_2_LLN = 0.00015695;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            // Ratio entries set no Age_2 or height coefficients, which matches the
                            // ratio branch of CalculateValue_Abstr: it reads only Intercept,
                            // Intercept_LLN and Age.
                            pars.Intercept = 88.066;
                            pars.Intercept_LLN = 78.388;
                            pars.Age = -0.2066;
                        }
                    }
                    else
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = 0.4333;
                            pars.Age = -0.00361;
                            pars.Age_2 = -0.000194;
                            pars.Height_2 = 0.00011496;
                            pars.Height_2_LLN = 0.00009283;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = -0.3560;
                            pars.Age = 0.01870;
                            pars.Age_2 = -0.000382;
                            pars.Height_2 = 0.00014815;
                            pars.Height_2_LLN = 0.00012198;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            pars.Intercept = 90.809;
                            pars.Intercept_LLN = 81.015;
                            pars.Age = -0.2125;
                        }
                    }
                    break;
                // Black male FEV1 and FVC set Age_2 to zero, so age enters only linearly for that
                // group.
                case Race.Black:
                    if (sex == Sex.Male)
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = 0.3411;
                            pars.Age = -0.02309;
                            pars.Age_2 = 0.0;
                            pars.Height_2 = 0.00013194;
                            pars.Height_2_LLN = 0.00010561;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = -0.1517;
                            pars.Age = -0.01821;
                            pars.Age_2 = 0.0;
                            pars.Height_2 = 0.00016643;
                            pars.Height_2_LLN = 0.00013670;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            pars.Intercept = 89.239;
                            pars.Intercept_LLN = 78.822;
                            pars.Age = -0.1828;
                        }
                    }
                    else
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = 0.3433;
                            pars.Age = -0.01283;
                            pars.Age_2 = -0.000097;
                            pars.Height_2 = 0.00010846;
                            pars.Height_2_LLN = 0.00008546;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = -0.3039;
                            pars.Age = 0.00536;
                            pars.Age_2 = -0.000265;
                            pars.Height_2 = 0.00013606;
                            pars.Height_2_LLN = 0.00010916;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            pars.Intercept = 91.655;
                            pars.Intercept_LLN = 80.978;
                            pars.Age = -0.2039;
                        }
                    }
                    break;
                // Mexican male FEV1 likewise has a zero Age_2, while every other FEV1 and FVC
                // entry in this switch carries a negative squared age term.
                case Race.Mexican:
                    if (sex == Sex.Male)
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = 0.6306;
                            pars.Age = -0.02928;
                            pars.Age_2 = 0.0;
                            pars.Height_2 = 0.00015104;
                            pars.Height_2_LLN = 0.00012670;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = 0.2376;
                            pars.Age = -0.00891;
                            pars.Age_2 = -0.000182;
                            pars.Height_2 = 0.00017823;
                            pars.Height_2_LLN = 0.00014947;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            pars.Intercept = 90.024;
                            pars.Intercept_LLN = 80.925;
                            pars.Age = -0.2186;
                        }
                    }
                    else
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = 0.4529;
                            pars.Age = -0.01178;
                            pars.Age_2 = -0.000113;
                            pars.Height_2 = 0.00012154;
                            pars.Height_2_LLN = 0.00009890;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = 0.1210;
                            pars.Age = 0.00307;
                            pars.Age_2 = -0.000237;
                            pars.Height_2 = 0.00014246;
                            pars.Height_2_LLN = 0.00011570;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            pars.Intercept = 92.360;
                            pars.Intercept_LLN = 83.044;
                            pars.Age = -0.2248;
                        }
                    }
                    break;
            }
            // With all coefficients zero, CalculateValue_Abstr returns 0 for such an object
            // whether PredictedValue or LLN is asked for.
            return pars;
        }
    }
    #endregion RefEquationsForRace_US
}
