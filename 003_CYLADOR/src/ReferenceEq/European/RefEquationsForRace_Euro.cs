/*
 * Computes predicted values and lower limits for FEV1, FVC and the FEV1/FVC ratio from a linear
 * equation in age and height in metres. CreateReferenceEquationParameters fills a
 * ReferenceEquationParameters_Euro with coefficients. CalculateValue_Abstr reads them back through
 * GetRefEquationParameters and evaluates the equation, scaling volumes by 1000 and the ratio by
 * 1/100.
 */
using Base_Lib;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.ReferenceEq.European
{
    #region Class RefEquationsForRace_Euro
    public class RefEquationsForRace_Euro : RefEquationsForRace
    {
        #region C-tors
        public RefEquationsForRace_Euro(Race race) :
            base(race)
        {
        }
        #endregion C-tors

        /// <summary>
        /// The result is Intercept + Age*age + Height*metres, minus a fixed multiple of RSD_Low_5
        /// for any type other than PredictedValue. For example, a White male with FEV1, age 40 and
        /// 180 cm gives -2.49 - 1.16 + 7.74 = 4.09, and times 1000 that is 4090. The lower limit
        /// subtracts about 0.839 more before scaling, which gives about 3251.
        /// </summary>
        protected override float CalculateValue_Abstr(ReferenceEquations.PredictedValueTypes typeOfPredValueToCalc, Sex sex, SpirolaSettings.TestType testType, float age, float heightInCm)
        {
            // The as-cast gives null for any other parameter type, so the stored parameters must
            // be ReferenceEquationParameters_Euro.
            ReferenceEquationParameters_Euro pars = GetRefEquationParameters(sex, testType) as ReferenceEquationParameters_Euro;

            // Coefficients here are per metre, unlike the US equations, which square the height in
            // centimetres.
            float heightInM = heightInCm / 100;

            float retVal = 0;

            if (testType == SpirolaSettings.TestType.FEV1 || testType == SpirolaSettings.TestType.FVC)
            {
                retVal = (float)(pars.Intercept + pars.Age * age + pars.Height * heightInM - (typeOfPredValueToCalc == ReferenceEquations.PredictedValueTypes.PredictedValue ? 0 :  1.6449999809265137 * pars.RSD_Low_5)) * 1000 ;
            }
            else
            {
                // Any test type other than FEV1 or FVC takes this branch. The FEV1_FVC
                // coefficients have Height 0, so a White male aged 40 gets (87.21 - 7.2) / 100 =
                // 0.8001.
                retVal = (float)(pars.Intercept + pars.Age * age + pars.Height * heightInM - (typeOfPredValueToCalc == ReferenceEquations.PredictedValueTypes.PredictedValue ? 0 :  1.6449999809265137 * pars.RSD_Low_5)) / 100;
            }
            return retVal;
        }

        public override ReferenceEquationParameters CreateReferenceEquationParameters(Sex sex, SpirolaSettings.TestType testType)
        {
            ReferenceEquationParameters_Euro pars = new ReferenceEquationParameters_Euro(testType, this.Race, sex);

            // Only Race.White gets coefficients. Every other race, and any White test type besides
            // the three handled, returns a parameter object whose coefficients are all zero. Any
            // sex other than Male, Unknown included, takes the female branch.
            switch (this.Race)
            {
                case Race.White:
                    if (sex == Sex.Male)
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = -2.49;
                            pars.Age = -0.029;
                            pars.Height = 4.30;
                            pars.RSD_Low_5=0.51;
                            pars.RSD_Upper_5=0.84;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = -4.34;
                            pars.Age = -0.026;
                            pars.Height = 5.76;
                            pars.RSD_Low_5=0.610;
                            pars.RSD_Upper_5=1.00;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            pars.Intercept = 87.21;
                            pars.Age = -0.180;
                            pars.Height = 0.00;
                            pars.RSD_Low_5=7.17;
                            pars.RSD_Upper_5=11.80;
                        }
                    }
                    else
                    {
                        if (testType == SpirolaSettings.TestType.FEV1)
                        {
                            pars.Intercept = -2.60;
                            pars.Age = -0.025;
                            pars.Height = 3.95;
                            pars.RSD_Low_5=0.38;
                            pars.RSD_Upper_5=0.62;
                        }
                        else if (testType == SpirolaSettings.TestType.FVC)
                        {
                            pars.Intercept = -2.89;
                            pars.Age = -0.026;
                            pars.Height = 4.43;
                            pars.RSD_Low_5=0.43;
                            pars.RSD_Upper_5=0.71;
                        }
                        else if (testType == SpirolaSettings.TestType.FEV1_FVC)
                        {
                            pars.Intercept = 89.10;
                            pars.Age = -0.190;
                            pars.Height = 0.00;
                            pars.RSD_Low_5=6.51;
                            pars.RSD_Upper_5=10.70;
                        }
                    }
                    break;
            }
            return pars;
        }
    }
    #endregion RefEquationsForRace_Euro
}
