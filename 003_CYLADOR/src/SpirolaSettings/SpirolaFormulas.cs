/*
 * Computes lung-function figures for a participant. It derives a baseline FEV1 or FVC from the
 * tests included in analysis, and gets predicted values, LLN, z-scores and percent predicted from
 * the reference equations held in the current settings. It also builds CYLADOR limits around a
 * straight-line decline from a baseline age. Z-score and one-sided limit both go through
 * Calculate_ResidualStandardDeviation, which asks CalculatePredictedValueOrLLN for the LLN and
 * then the predicted value. A negative value from the equations counts as failure and is passed
 * back as false. The lower-limit getters wrap the lower-and-upper versions and discard the upper
 * bound.
 */
using System;

using Base_Lib;
using CYLADOR.SpirometryData;
using CYLADOR.ReferenceEq;
using ParticipantInfoStatistics = CYLADOR.SpirometryData.ParticipantInfo.ParticipantInfoStatistics;
using TestResult = CYLADOR.SpirometryData.ParticipantInfo.TestResult;

namespace CYLADOR.SpirolaSettings
{
    class SpirolaFormulas
    {
        /// <summary>
        /// Test 0 is the reference and is read unconditionally, so at least one included test is
        /// expected. A higher second FEV1 is averaged with the first; otherwise the first stands
        /// alone. Example: 3.0 then 3.2 gives 3.1, while 3.2 then 3.0 gives 3.2.
        /// </summary>
        public static float FindBaseFEV1(ParticipantInfoStatistics participantInfoStatistics)
        {
            TestResult bestFVC_Test = participantInfoStatistics.GetTestIncludedInAnalysis(0);

            if (participantInfoStatistics.NumOfTestsIncludedInAnalysis >= 2 && 
                participantInfoStatistics.GetTestIncludedInAnalysis(1).FEV1 > bestFVC_Test.FEV1)
            {
                //Take the mean of the first two FEV1 values
                return (float)(0.5f * (bestFVC_Test.FEV1 + participantInfoStatistics.GetTestIncludedInAnalysis(1).FEV1));
            }
            else
            	return bestFVC_Test.FEV1;
        }

        /// <summary>
        /// Same rule as FindBaseFEV1, applied on FVC alone, so the two baselines can come from
        /// different branches for the same tests.
        /// </summary>
        public static float FindBaseFVC(ParticipantInfoStatistics participantInfoStatistics)
        {
            TestResult bestFVC_Test = participantInfoStatistics.GetTestIncludedInAnalysis(0);

            if (participantInfoStatistics.NumOfTestsIncludedInAnalysis >= 2 && 
            participantInfoStatistics.GetTestIncludedInAnalysis(1).FVC > bestFVC_Test.FVC)
            {
                //Take the mean of the first two FVC values
                return (float)(0.5f * (bestFVC_Test.FVC + participantInfoStatistics.GetTestIncludedInAnalysis(1).FVC));
            }
            else
            	return bestFVC_Test.FVC;
        }

        public const int NUM_OF_TEST_YEARS_TO_USE_REGR_IN_SLOPE_CONF_LIMITS = 8;
        /// <summary>
        /// One-sided standard normal quantiles: 1.645 leaves about 5 percent below, 2.33 about 1
        /// percent and 3.10 about 0.1 percent.
        /// </summary>
        public const float STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR = 1.645f;
        public const float STAND_NORMAL_DISTR_99_PERCENT_CL_FACTROR = 2.33f;
        public const float STAND_NORMAL_DISTR_99_9_PERCENT_CL_FACTROR = 3.10f; 

        public static bool CalculatePredictedValueOrLLN(ReferenceEquations.PredictedValueTypes valueTypeToCalc,
            TestType testType, Race race, Sex sex, float age, float heightInCm, out float calculatedValue)
        {
            calculatedValue = Settings.CurrSettings.ReferenceEquations.CurrReferenceEquations.
                                CalculateValue(valueTypeToCalc, testType, race, sex, age, heightInCm);

            // Only a negative result fails; zero passes. The raw value is still returned through
            // calculatedValue either way.
            return calculatedValue >= 0; 
        }

        public static bool
        Calculate_LLN_OneSidedConfidenceInterval(out float lowerConfidenceInterval, float standardDevFactor,
            TestType testType, float age, Race race, Sex sex, float heightInCm)
        {
            float predictedValue, lln, residualStandDev;

            if( !Calculate_ResidualStandardDeviation(out residualStandDev,
                out lln, out predictedValue, testType, age, race, sex, heightInCm) )
            {
                lowerConfidenceInterval = 0.0f; 
                return false;
            }

            // Example: predicted 4.0, residual SD 0.5 and factor 1.645 give 4.0 - 0.8225 = 3.1775.
            lowerConfidenceInterval = predictedValue - (residualStandDev * standardDevFactor);

            return true;
        }

        public static bool
        Calculate_Z_Score(out float zScoreValue, out float lln, out float predictedValue, float observedValue, 
            TestType testType, float age, Race race, Sex sex, float heightInCm )
        {
            float residualStandDev;

            if( !Calculate_ResidualStandardDeviation(out residualStandDev, 
                out lln, out predictedValue, testType, age, race, sex, heightInCm) )
            {
                zScoreValue = 0.0f; 
                return false;
            }

            // Example: observed 3.5, predicted 4.0 and SD 0.5 give a z-score of -1.0.
            zScoreValue = (observedValue - predictedValue) / (residualStandDev); 

            return true;
        }

        public static bool
        Calculate_ResidualStandardDeviation(out float residualStandDev, out float lln, out float predictedValue,
            TestType testType, float age, Race race, Sex sex, float heightInCm)
        {
            // The LLN is requested first, and || short-circuits, so a failed LLN skips the
            // predicted-value call entirely.
            if( !CalculatePredictedValueOrLLN(ReferenceEquations.PredictedValueTypes.LLN,
                    testType, race, sex, age, heightInCm, out lln)    ||
                !CalculatePredictedValueOrLLN(ReferenceEquations.PredictedValueTypes.PredictedValue,
                    testType, race, sex, age, heightInCm, out predictedValue) )
            {
                // Both outs must be assigned on this path; lln keeps whatever value the failed or
                // earlier call produced.
                residualStandDev = 0.0f;
                predictedValue = 0.0f;
                return false;
            }

            // The LLN is taken as predicted minus 1.645 SD, so the SD is recovered from the gap.
            // Example: predicted 4.0 and LLN 3.1775 give 0.8225 / 1.645 = 0.5.
            residualStandDev = (predictedValue - lln) / (STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR);

            return true;
        }
            
        /// <summary>
        /// Takes 15 percent off the baseline, then subtracts 30 in the baseline's units for each
        /// year past the first. Example: baseline 4000 at 5 years gives 4000*0.85 - 30*4 = 3280.
        /// Any k of 1 or less, including a negative one, gives the 85 percent value.
        /// </summary>
        public static float GetACOEM(float ageForWhichToFindACOEM, float startAge, float baseLungFunctionValue)
        {
            float baseAge = startAge;
            float k = ageForWhichToFindACOEM - baseAge;
            float b = 30;
            float percentageToAdd = 0.15f;
            float value;

            // The yearly decline is only subtracted for years more than 1 year after the start age;
            // within the first year only the percentage reduction applies.
            if( k > 1 )
                value = baseLungFunctionValue * (1 - percentageToAdd) - b * (k - 1);
            else
                value = (1 - percentageToAdd) * baseLungFunctionValue;


            return value;
        }
        /// <summary>
        /// Lower bound only, from the FEV1 limits below.
        /// </summary>
        public static void GetLower_X_PercentCYLADORLimit(float confLimitPercentFactor, bool isRelativeCYLADOR, 
                                                float baseFEV1, float baseSlope, float baseAge, float ageForWhichToFindCYLADOR,
                                                out float  lowerCYLADORConfLimit)
        {
            float uppderLimitNotUsed;

            GetLowerAndUpper_X_PercentCYLADORLimits(confLimitPercentFactor, isRelativeCYLADOR, 
                                                baseFEV1, baseSlope, baseAge, ageForWhichToFindCYLADOR,
                                                out lowerCYLADORConfLimit, out uppderLimitNotUsed);
        }

        /// <summary>
        /// Lower bound only, from the FVC limits below.
        /// </summary>
        public static void GetLower_X_PercentCYLADORLimit_FVC(float confLimitPercentFactor, bool isRelativeCYLADOR, 
            float baseFVC, float baseSlope, float baseAge, float ageForWhichToFindCYLADOR, out float lowerCYLADORConfLimit)
        {
            float uppderLimitNotUsed;

            GetFVC_LowerAndUpper_X_PercentCYLADORLimits(confLimitPercentFactor, isRelativeCYLADOR,
                                                    baseFVC, baseSlope, baseAge, ageForWhichToFindCYLADOR,
                                                    out lowerCYLADORConfLimit, out uppderLimitNotUsed);
        }
            
        /// <summary>
        /// Center is baseFEV1 minus years elapsed times slope, so a positive slope means decline.
        /// The half-width is sigma, times baseFEV1 when relative, times the quantile factor, times
        /// √2. Example: base 4.0, slope 0.03 and 10 years give a center of 3.7. An absolute sigma
        /// of 0.1 at 1.645 gives a half-width of about 0.2326, so the limits are about 3.467 and
        /// 3.933.
        /// </summary>
        public static void GetLowerAndUpper_X_PercentCYLADORLimits(float confLimitPercentFactor, bool isRelativeCYLADOR, 
                                                float baseFEV1, float baseSlope, float baseAge, float ageForWhichToFindCYLADOR,
                                                out float  lowerCYLADORConfLimit, out float upperCYLADORConfLimit)
        {
            float lengdeVar = ageForWhichToFindCYLADOR - baseAge;
            float counter, centerCYLADORLimit = baseFEV1 - lengdeVar * baseSlope;
            float temp;

            // In relative mode SIGMAwr is a fraction of the baseline; in absolute mode SIGMAw is
            // used directly in the value's units.
            if (isRelativeCYLADOR)
            {
                counter = (float) Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr;
                temp = counter * baseFEV1;
            }
            else
            {
                counter = (float) Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAw;
                temp = counter;
            }

            temp *= confLimitPercentFactor * _SLOPE_CONF_LIMIT_STAND_DEV_FACTOR;

            lowerCYLADORConfLimit = centerCYLADORLimit - temp;
            upperCYLADORConfLimit = centerCYLADORLimit + temp;
        }

        /// <summary>
        /// A static field, so its initializer runs before any static method uses it, even though it
        /// is declared below its first use. It is not readonly, so assigning it would shift every
        /// limit.
        /// </summary>
        private static float _SLOPE_CONF_LIMIT_STAND_DEV_FACTOR = (float) Math.Sqrt(2.0); 
        /// <summary>
        /// Same computation as the FEV1 version, but with the FVC sigma parameters and FVC
        /// baseline.
        /// </summary>
        public static void
        GetFVC_LowerAndUpper_X_PercentCYLADORLimits(float confLimitPercentFactor, bool isRelativeCYLADOR, 
                float baseFVC, float baseSlope, float baseAge, float ageForWhichToFindCYLADOR,
                out float lowerCYLADORConfLimit, out float upperCYLADORConfLimit)
        {
            float vardighedVariation = ageForWhichToFindCYLADOR - baseAge;
            float counter, centerCYLADORLimit = baseFVC - vardighedVariation * baseSlope;
            float temp;

            if (isRelativeCYLADOR)
            {
                counter = (float) Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr_FVC;
                temp = counter * baseFVC;
            }
            else
            {
                counter = (float) Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAw_FVC;
                temp = counter;
            }
            temp *= confLimitPercentFactor * _SLOPE_CONF_LIMIT_STAND_DEV_FACTOR;
            lowerCYLADORConfLimit = centerCYLADORLimit - temp;
            upperCYLADORConfLimit = centerCYLADORLimit + temp;
        }

        /// <summary>
        /// Returns 0 when the predicted value fails, which looks the same as an observed value of
        /// 0. Example: observed 3.2 against predicted 4.0 gives 80.
        /// </summary>
        public static float 
            GetFEV1_FVC_PercentPredicted(
            TestType testType, float fevOrFvc_Value, float age, Race race, Sex sex, 
            float heightInCm)   
        {
            float percent = 0f; 
            float predictedValue;

            if( CalculatePredictedValueOrLLN(ReferenceEquations.PredictedValueTypes.PredictedValue, 
                    testType, race, sex, age, 
                    heightInCm, out predictedValue) )
            {
                    // The product and quotient are done in double, then narrowed to float.
                    percent = (float) (((double)fevOrFvc_Value * 100)/predictedValue);
            }

            return percent; 
        }
    }
}
