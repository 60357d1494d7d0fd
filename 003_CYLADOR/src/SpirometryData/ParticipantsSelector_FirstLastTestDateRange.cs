/*
 * Decides for each participant whether the first and last test dates fall inside the first-test
 * and last-test ranges of a Settings.DatasetFilter supplied at construction. When either end test
 * has an invalid TestDate, the code searches inward for the nearest valid one. Each range bound is
 * optional and inclusive. A participant with no tests, or whose end searches both come up empty,
 * is selected.
 */
using System;

using CYLADOR.SpirolaSettings;

namespace CYLADOR.SpirometryData
{
    public class ParticipantsSelector_FirstLastTestDateRange : ParticipantsSelectorOnDataLoad
    {
        protected Settings.DatasetFilter _datasetFilter ;

        public ParticipantsSelector_FirstLastTestDateRange( Settings.DatasetFilter datasetFilter )
        {
            _datasetFilter = datasetFilter ;
        }
        
        public bool HasFilter 
        {
            get
            { 
                // False when no filter object was given or when the filter reports HasNoFilter.
                return _datasetFilter != null && !_datasetFilter.HasNoFilter ;
            } // End of getter
        } // End of property
        

        #region ParticipantsSelector override
        
        public bool ParticipantShouldBeSelected( ParticipantInfo particpantInfo )
        {
            int numOfTests = particpantInfo.NumOfTests ;
            if( numOfTests > 0 )
            {
                int resultInd ;
                ParticipantInfo.TestResult firstTestResult = particpantInfo.GetTestResult( 0 ) ;
                ParticipantInfo.TestResult lastTestResult = particpantInfo.GetTestResult( numOfTests - 1 ) ;
                // With a single test there is nothing else to search, so an invalid date at either
                // end becomes null. Otherwise the first test is searched forward from index 1, and
                // the last test backward from numOfTests - 2, skipping the end already found
                // invalid.
                if ( !firstTestResult.IsColumnValueValid( SpirometryDBInfo.TestResultsColumn.TestDate ) )
                {
                    if ( numOfTests >= 2 )
                    {
                        firstTestResult = particpantInfo.FindNextTestResultWithValidColValue( SpirometryDBInfo.TestResultsColumn.TestDate , 1 , DateTime.MaxValue , out resultInd ) ;
                    }
                    else
                    {
                        firstTestResult = null ;
                    }
                }
                if ( !lastTestResult.IsColumnValueValid( SpirometryDBInfo.TestResultsColumn.TestDate ) )
                {
                    if ( numOfTests >= 2 )
                    {
                        lastTestResult = particpantInfo.FindPrevTestResultWithValidColValue( SpirometryDBInfo.TestResultsColumn.TestDate , numOfTests - 2 , DateTime.MinValue , out resultInd ) ;
                    }
                    else
                    {
                        lastTestResult = null ;
                    }
                }

                // When neither end has a usable date, the participant is kept rather than filtered
                // out.
                if ( firstTestResult == null && lastTestResult == null )
                {
                    return true ;
                } 

                if ( firstTestResult != null )
                {                                         
                    // Both bounds are inclusive, so a first test dated exactly on
                    // FirstTestRange_End passes; a null bound leaves that side open.
                    if ( ( _datasetFilter.FirstTestRange_Start == null || firstTestResult.TestDate >= _datasetFilter.FirstTestRange_Start.Value ) 
                            && ( _datasetFilter.FirstTestRange_End == null || firstTestResult.TestDate <= _datasetFilter.FirstTestRange_End.Value ) )
                    {
                        ; // do nothing
                    }
                    else
                    {
                        return false ;
                    }
                }

                // The last test is checked only after the first has passed. When both ends are
                // found, both ranges must hold; otherwise only the found end's range is checked.
                if ( lastTestResult != null )
                {
                    if ( ( _datasetFilter.LastTestRange_Start == null || lastTestResult.TestDate >= _datasetFilter.LastTestRange_Start.Value )
                            && ( _datasetFilter.LastTestRange_End == null || lastTestResult.TestDate <= _datasetFilter.LastTestRange_End.Value ) )
                    {
                        ; // do nothing
                    }
                    else
                    {
                        return false ;
                    }
                }

                return true ;
            }

            return true ;
        } //End of ParticipantShouldBeSelected
        #endregion
    } // End of class
}
