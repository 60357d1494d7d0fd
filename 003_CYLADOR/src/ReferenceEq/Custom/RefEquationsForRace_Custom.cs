/*
 * Supplies the built-in custom spirometry reference equations for one race and evaluates them.
 * CreateReferenceEquationParameters fills a ReferenceEquationParameters_Custom for a given sex and
 * test type with an intercept, age, height and age-by-height coefficients and an SSE.
 * CalculateValue_Abstr fetches the stored set through the base class's GetRefEquationParameters
 * and evaluates one shared polynomial. Only the final scaling differs: volume results are
 * multiplied by 1000, and every other test type is divided by 100.
 */
using System;
using Base_Lib;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.ReferenceEq.Custom
{
    public class RefEquationsForRace_Custom : RefEquationsForRace
    {
        public RefEquationsForRace_Custom( Race race )
            : base( race )
        {
        }
    
        //@methodName = CalculateValue
        //methodModifiersAndReturnType = protected
        protected override float  CalculateValue_Abstr( ReferenceEquations.PredictedValueTypes typeOfPredValueToCalc, Sex sex, TestType testType, float age, float heightInCm )
       {
// The as cast yields null when the stored set is not the custom type, and the coefficient reads
// below need a real object. The sets therefore have to be ReferenceEquationParameters_Custom
// instances, as CreateReferenceEquationParameters and SetRefEqParamValuesOnUnserialization create.
ReferenceEquationParameters_Custom refEquationParams = GetRefEquationParameters( sex , testType ) as ReferenceEquationParameters_Custom ;
// Value = Intercept + Age*a + Age_2*a^2 + Height*h + Height_2*h^2 + Height_3*h^3 + AgeHeight*a*h,
// with h in metres; any type other than PredictedValue subtracts SSE once.
float heightInM = heightInCm / (float)100.0 ;
float predValue = ( float ) 0.0 ;
// FEV1 and FVC come out in litres and are scaled to ml. White male FEV1, age 40, 180 cm: 2.081 -
// 0.01599*40*1.8 + 0.5846*1.8^3 = 4.339 L, 4339 ml; minus SSE 0.798 gives 3541 ml.
if ( testType == TestType.FEV1 || testType == TestType.FVC )
{
// Calculate predicted value for volumes (L)
predValue = (float) ( refEquationParams.Intercept + 
                        refEquationParams.Age * age +
                        refEquationParams.Age_2 * Math.Pow( ( double ) age , 2.0 ) + 
                        refEquationParams.Height * heightInM +
                        refEquationParams.Height_2 * Math.Pow( ( double )  heightInM , 2.0 ) + 
                        refEquationParams.Height_3 * Math.Pow( ( double )  heightInM , 3.0 ) +
                        refEquationParams.AgeHeight * age * heightInM - ( typeOfPredValueToCalc == ReferenceEquations.PredictedValueTypes.PredictedValue ? 0 : refEquationParams.SSE ) ) * 1000 ;// to convert L to ml
}
else
// Calculate PredValue for the rest of test types
{
    // Every other test type is treated as a percentage and divided by 100. White male FEV1_FVC,
    // age 40, 180 cm: 92.963 + 0.002487*1600 - 0.226*40*1.8 = 80.670 %, returned as 0.8067. With
    // SSE 7.74 subtracted first, the result is 72.930 %, returned as 0.7293.
    predValue = (float) ( refEquationParams.Intercept + 
                        refEquationParams.Age * age +
                        refEquationParams.Age_2 * Math.Pow( ( double ) age , 2.0 ) + 
                        refEquationParams.Height * heightInM +
                        refEquationParams.Height_2 * Math.Pow( ( double )  heightInM , 2.0 ) + 
                        refEquationParams.Height_3 * Math.Pow( ( double )  heightInM , 3.0 ) +
                        refEquationParams.AgeHeight * age * heightInM - ( typeOfPredValueToCalc == ReferenceEquations.PredictedValueTypes.PredictedValue ? 0 : refEquationParams.SSE ) ) / 100 ; // to convert from %
}

return predValue ;
} // End of method
        
    //@methodName = CreateReferenceEquationParameters
    //methodModifiersAndReturnType = public override
    public override ReferenceEquationParameters  CreateReferenceEquationParameters( Sex sex, CYLADOR.SpirolaSettings.TestType testType )
    {
    // Only Race.White gets coefficients, and only for FEV1, FVC and FEV1_FVC; any other race or
    // test type returns the parameters at their initial values.
    ReferenceEquationParameters_Custom refEquation = new ReferenceEquationParameters_Custom( testType , this.Race , sex ) ;
    
    #region Intialize Reference equation based on race
    
    if ( Race == Race.White )
    {
        // Any sex other than Male falls to the else branch and gets the second coefficient set.
        if ( sex == Sex.Male )
        {
            if ( testType == TestType.FEV1 )
            {
                
                // Besides the intercept, only AgeHeight and Height_3 are non-zero here, so the
                // value is 2.081 - 0.01599*age*h + 0.5846*h^3.
                refEquation.Intercept = 2.081 ;
                refEquation.Age = 0.0 ;
                refEquation.Age_2 = 0.0 ;
                refEquation.AgeHeight = -0.01599 ;
                refEquation.Height = 0.0 ;
                refEquation.Height_2 = 0.0 ;
                refEquation.Height_3 = 0.5846 ;
                refEquation.SSE = 0.798 ;
            }
            else if ( testType == TestType.FVC )
                {
                    
                    // Age 40, 180 cm: 12.675 - 0.0002764*1600 - 10.736*3.24 + 4.79*5.832 = 5.383
                    // L, scaled to 5383 ml. Subtracting SSE 1.035 before scaling gives 4348 ml.
                    refEquation.Intercept = 12.675 ;
                    refEquation.Age = 0.0 ;
                    refEquation.Age_2 = -0.0002764 ;
                    refEquation.AgeHeight = 0.0 ;
                    refEquation.Height = 0.0 ;
                    refEquation.Height_2 = -10.736 ;
                    refEquation.Height_3 = 4.79 ;
                    refEquation.SSE = 1.035 ;
                }
                else if ( testType == TestType.FEV1_FVC )
                        {
                            
                            refEquation.Intercept = 92.963 ;
                            refEquation.Age = 0.0 ;
                            refEquation.Age_2 = 0.002487 ;
                            refEquation.AgeHeight = -0.226 ;
                            refEquation.Height = 0.0 ;
                            refEquation.Height_2 = 0.0 ;
                            refEquation.Height_3 = 0.0 ;
                            refEquation.SSE = 7.74 ;
                        }
        } // End of if sex.
        else
        {
        if ( testType == TestType.FEV1 )
            {
                
                refEquation.Intercept =1.597  ;
                refEquation.Age = 0.0 ;
                refEquation.Age_2 = 0.0 ;
                refEquation.AgeHeight = -0.01574 ;
                refEquation.Height = 0.0 ;
                refEquation.Height_2 = 0.0 ;
                refEquation.Height_3 = 0.5552 ;
                refEquation.SSE = 0.560 ;
            }
            else if ( testType == TestType.FVC )
                {
                    
                    // This FVC set is linear in height with one age-squared term. Age 40, 165 cm:
                    // -3.598 - 0.0002525*1600 + 4.68*1.65 = 3.720 L, which is 3720 ml, or 3091 ml
                    // after SSE 0.629.
                    refEquation.Intercept =-3.598  ;
                    refEquation.Age = 0.0 ;
                    refEquation.Age_2 = -0.0002525 ;
                    refEquation.AgeHeight = 0.0 ;
                    refEquation.Height = 4.68 ;
                    refEquation.Height_2 = 0.0 ;
                    refEquation.Height_3 = 0.0 ;
                    refEquation.SSE = 0.629 ;
                }
                else if ( testType == TestType.FEV1_FVC )
                        {
                            
                            // This set uses every term. Its height terms run to thousands yet
                            // nearly cancel: at 165 cm they sum with the intercept to about 95.62,
                            // and age 40 brings the total to 81.90 %, returned as 0.8190. Small
                            // edits to these coefficients therefore move the result a great deal.
                            refEquation.Intercept = -4068.039 ;
                            refEquation.Age = 0.7137 ;
                            refEquation.Age_2 =  0.002234;
                            refEquation.AgeHeight = -0.6946 ;
                            refEquation.Height = 7675.039 ;
                            refEquation.Height_2 = -4719.018 ;
                            refEquation.Height_3 = 967.776 ;
                            refEquation.SSE = 8.016 ;
                        }
        }
    }    
    #endregion
    
    return refEquation;
    } // End of method
    }
}
