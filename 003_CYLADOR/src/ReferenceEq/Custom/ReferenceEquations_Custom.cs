/*
 * Connects the custom reference equations to the base ReferenceEquations storage and its
 * serialization. Each stored parameter set is exposed as eight indexed name/value pairs, named
 * after the DataGridView_ReferenceEquations_Custom.ColumnNames members. On load, the same names
 * are matched back into a fresh ReferenceEquationParameters_Custom, which is handed to the race's
 * RefEquationsForRace_Custom. The constructor gives the base the Custom type and a second
 * ReferenceEquations object.
 */
using System.Collections.Generic;

using CYLADOR.SpirolaSettings;
using Base_Lib;

namespace CYLADOR.ReferenceEq.Custom
{
    /// <summary>
    /// The constructor marks Black and Mexican data as unused in calculations;
    /// RefEquationsForRace_Custom defines coefficients only for White.
    /// </summary>
    public class ReferenceEquations_Custom : ReferenceEquations
    {
        public ReferenceEquations_Custom( ReferenceEquations refToUseEquationsIfRaceDataMissing )
            : base( ReferenceEquationsType.Custom, refToUseEquationsIfRaceDataMissing )
        {
            SetRefEqDataForRaceIsUsedInCalculations( Race.Black , false ) ;
            SetRefEqDataForRaceIsUsedInCalculations( Race.Mexican , false ) ;
        }

        /// <summary>
        /// Returns true for every race, including Black and Mexican, which the constructor marks as
        /// unused in calculations.
        /// </summary>
        public override bool SerializeRaceEquations(Race race)
        {
            return true ;
        }

        /// <summary>
        /// Must match the paramInd branches in GetRefEqCoeffValueForSerialization (indices 0 to 7)
        /// and the eight names that SetRefEqParamValuesOnUnserialization matches. Adding a
        /// coefficient means changing all three.
        /// </summary>
        public override int NumOfRefEqParams
        {
            get
            {
                return 8 ;
            }
        }

        public override void GetRefEqCoeffValueForSerialization(Race race, Sex sex, TestType testType, int paramInd, out string paramAttrName, out double? paramValue)
        {
            // Both outputs start null, so a missing set or an index outside 0 to 7 yields a null
            // name and a null value.
            paramAttrName = null ;
            paramValue = null ;

            // The direct cast throws InvalidCastException if the stored set is another parameter
            // type. A null set passes the cast and is caught by the check below.
            ReferenceEquationParameters_Custom p = ( ReferenceEquationParameters_Custom ) GetRefEquationParameters( race , sex , testType ) ;
            if ( p == null )
                return ;

            // Index order is 0 Intercept, 1 Age, 2 Age_2, 3 AgeHeight, 4 Height, 5 Height_2, 6
            // Height_3, 7 SSE. Each attribute name is the enum member's name.
            if ( paramInd == 0 )
            {
                paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Intercept.ToString() ;
                paramValue = p.Intercept ;
            }
            else if ( paramInd == 1 )
                    {
                        paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Age.ToString() ;
                        paramValue = p.Age ;
                    }
                    else if ( paramInd == 2 )
		            {
                        paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Age_2.ToString() ;
                        paramValue = p.Age_2 ;
                    }
                    else if ( paramInd == 3 )
		            {
                        paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.AgeHeight.ToString() ;
                        paramValue = p.AgeHeight ;
                    }
                    else if ( paramInd == 4 )
		            {
                        paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Height.ToString() ;
                        paramValue = p.Height ;
                    }
                    else if ( paramInd == 5 )
		            {
                        paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Height_2.ToString() ;
                        paramValue = p.Height_2 ;
                    }
                    else if ( paramInd == 6 )
		            {
                        paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Height_3.ToString() ;
                        paramValue = p.Height_3 ;
                    }
                    else if ( paramInd == 7 )
		            {
                        paramAttrName =  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.SSE.ToString() ;
                        paramValue = p.SSE ;
                    }
        } // End of method

        public override void SetRefEqParamValuesOnUnserialization(Race race, Sex sex, TestType testType, SortedList<string, double> paramNameValuePairs)
        {
            // Starts from a new object, so any coefficient missing from the pairs keeps the
            // constructor's initial value, not a previously loaded one.
            ReferenceEquationParameters_Custom p = new ReferenceEquationParameters_Custom( testType , race , sex ) ;

            // The direct cast throws if the race's equations object is not the custom subclass.
            RefEquationsForRace_Custom refEqForRace = ( RefEquationsForRace_Custom ) GetRefEquationsForRace( race ) ;
            
              foreach ( string paramName in paramNameValuePairs.Keys )
                { 
                    double paramValue = paramNameValuePairs[ paramName ] ;
                    // Zero values are skipped, so a stored 0 and an absent entry load the same
                    // way.
                    if ( paramValue != 0 )
                    {
                        // Names are matched against the ColumnNames member names, ignoring case; a
                        // name that matches none is ignored without error.
                        if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Intercept.ToString() , true ) == 0 )
                                p.Intercept = paramValue ;
			            else if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Age.ToString() , true ) == 0 )
				                    p.Age = paramValue ;
				            else if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Age_2.ToString() , true ) == 0 )
					                    p.Age_2 = paramValue ;
				                else if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.AgeHeight.ToString() , true ) == 0 )
						                    p.AgeHeight = paramValue ;
					                else if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Height.ToString() , true ) == 0 )
							                    p.Height = paramValue ;
						                else if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Height_2.ToString() , true ) == 0 )
								                    p.Height_2 = paramValue ;
							                else if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.Height_3.ToString() , true ) == 0 )
									                    p.Height_3 = paramValue ;
								                else if ( string.Compare( paramName ,  Forms.DataGridView_ReferenceEquations_Custom.ColumnNames.SSE.ToString() , true ) == 0 )
										                    p.SSE = paramValue ;
                    } // End of if param value is other than zero.
                }

            // Hands over the single set, which carries its own race, sex and test type from the
            // constructor above.
            refEqForRace.SetRefEquationsData(new ReferenceEquationParameters[] { p });
        }
    }
}
