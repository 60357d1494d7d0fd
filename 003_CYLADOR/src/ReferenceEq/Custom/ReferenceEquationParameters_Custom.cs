/*
 * Extends the base reference equation parameters with an SSE value and replaces the validity
 * check. A set is invalid when SSE is zero, or when the intercept and all six coefficients are
 * zero. Both problems are reported together in one message.
 */
using System;
using System.Text;
using CYLADOR.SpirolaSettings;
using Base_Lib;

namespace CYLADOR.ReferenceEq.Custom
{
    /// <summary>
    /// Defines custom reference equation parameters
    /// </summary>
    public class ReferenceEquationParameters_Custom : ReferenceEquationParameters
    {
        /// <summary>
        /// Backing field for SSE; it stays zero until set, and CheckIfEquationIsValid reports zero
        /// as an error.
        /// </summary>
        protected double _SSE ;

        public ReferenceEquationParameters_Custom( TestType testType , Race race , Sex sex )
            : base( testType , race , sex )
        {
        }

        #region Properties
        public double SSE
        {
            get
            {
                return _SSE;
            }

            set
            {
                _SSE = value;
            }
        }
        #endregion

        #region ReferenceEquationParameters override
        public override bool CheckIfEquationIsValid( out string errorMessage )
        {
            errorMessage = null ;
            StringBuilder message = new StringBuilder( 1000 ) ;
            bool oneErrorOccured = false ;
            string nameValueErrorSeparator = String.Format( "Errors:{0}" , Environment.NewLine ) ;

            if ( SSE == 0 )
            {
                oneErrorOccured = true ;
                message.Append( nameValueErrorSeparator ) ;
                message.Append( " -SSE is zero!" ) ;
            }

            if ( Intercept == 0 
                    && Age == 0
                    && Age_2 == 0
                    && AgeHeight == 0
                    && Height == 0
                    && Height_2 == 0
                    && Height_3 == 0 )
            {
                // oneErrorOccured is set only by the SSE check, so the Errors header appears once.
                // When both checks fail, the message holds the header, the SSE line, a newline,
                // then the coefficient line.
                if ( oneErrorOccured )
                {
                    message.Append( Environment.NewLine ) ;
                }
                else
                {
                    message.Append( nameValueErrorSeparator ) ;
                }
                message.Append( " -Intercept and all coefficients are zero!" ) ;
            }

            // A non-empty message means at least one check failed; on success errorMessage stays
            // null.
            if ( message.Length > 0 )
            {
                errorMessage = message.ToString() ;
                return false ;
            }
            else
            {
                return true ;
            }
        } // End of CheckIfEquationIsValid
        #endregion
    }
}
