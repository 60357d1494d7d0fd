/*
 * Filters participants during data load by the date of their last valid test. A participant passes
 * when no bound is set, when they have no tests, or when their latest test with a valid TestDate
 * lies within the inclusive start and end bounds. Either bound may be left open.
 */
using System;

namespace CYLADOR.SpirometryData
{
    public class ParticipantsSelector_LastTestDateRange: ParticipantsSelectorOnDataLoad
    {
        private DateTime? _lastTestRange_Start;
        private DateTime? _lastTestRange_End;
        public ParticipantsSelector_LastTestDateRange(DateTime? lastTestRange_Start, DateTime? lastTestRange_End)
        {
            _lastTestRange_Start = lastTestRange_Start;
            _lastTestRange_End = lastTestRange_End;
        }

        #region  ParticipantsSelectorOnDataLoad Implementation
        public bool HasFilter
        {
            get { return _lastTestRange_Start.HasValue || _lastTestRange_End.HasValue; }
        }

        /// <summary>
        /// The last test is taken as the one at index NumOfTests - 1. If its TestDate is not valid,
        /// a participant with only that one test is rejected; otherwise
        /// FindPrevTestResultWithValidColValue supplies an earlier test, and finding none rejects
        /// the participant.
        /// </summary>
        public bool ParticipantShouldBeSelected(ParticipantInfo particpantInfo)
        {
            if (_lastTestRange_Start.HasValue || _lastTestRange_End.HasValue)
            {
                
                int numOfPatientTests = particpantInfo.NumOfTests;
                if(numOfPatientTests > 0)
                {
                    int testIdx;
                    ParticipantInfo.TestResult lastPatientTest = particpantInfo.GetTestResult(numOfPatientTests-1);
                    if (!lastPatientTest.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.TestDate))
                    {
                        if (numOfPatientTests == 1)
                        {
                            return false;
                        }
                        else
                        {
                            lastPatientTest = particpantInfo.FindPrevTestResultWithValidColValue(SpirometryDBInfo.TestResultsColumn.TestDate, numOfPatientTests - 1, DateTime.MinValue, out testIdx);
                        }
                    }

                    if (lastPatientTest == null)
                    {
                        return false;
                    }

                    // Only strictly earlier or later dates fail, so a test dated exactly on a
                    // bound passes.
                    if (_lastTestRange_Start.HasValue && lastPatientTest.TestDate < _lastTestRange_Start.Value)
                    {
                        return false;
                    }
                    if (_lastTestRange_End.HasValue && lastPatientTest.TestDate > _lastTestRange_End.Value)
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    // Participants with no tests are kept even when a range is set.
                    return true;
                }  
            }
            return true;
        }
        #endregion
    }
}
