/*
 * Holds an operator's id and computes quality control statistics over every test in a
 * SpirometryDBInfo, either for one operator or for all operators together. A single static
 * OperatorInfoStatistics, CurrOperatorStatistics, is pointed at an operator through
 * SetOperatorInfo, which reruns CalculateStatistics when the operator instance changes or when a
 * recalculation is forced. CalculateStatistics sorts matching tests into calendar quarters between
 * the earliest and latest valid test years. It counts repeatability checks, quality grades and
 * within-person FEV1 differences, then turns the sums into standard deviations and finds the
 * largest failure ratio. OperatorInfo_AllOperators uses the reserved id and matches every test.
 * Only that case records the year ranges of tests that have an operator and of tests that have
 * quality data.
 */
using System;

using System.Collections.Generic;
using System.Globalization;

namespace CYLADOR.SpirometryData
{
    public class OperatorInfo
    {
        /// <summary>
        /// Reserved id for the all-operators entry; OperatorInfoComparer ranks it ahead of every
        /// other id.
        /// </summary>
        public const string ALL_OPERATORS_INFO_ID = "0";

        /// <summary>
        /// One statistics object is shared by the whole program, so its results always belong to
        /// the operator last passed to SetOperatorInfo.
        /// </summary>
        protected static OperatorInfoStatistics _currOperatorStatistics = new OperatorInfoStatistics();
        public static OperatorInfoStatistics CurrOperatorStatistics
        {
            get
            {
                return _currOperatorStatistics;
            }
        }

        /// <summary>
        /// False here and true only in OperatorInfo_AllOperators; the statistics code uses it to
        /// decide whether every test matches and whether year ranges are tracked.
        /// </summary>
        public virtual bool IsAllOperatorsInfo
        {
            get
            {
                return false;
            }
        }

        protected static OperatorInfoComparer _operatorInfoComparer = new OperatorInfoComparer();

        protected SpirometryDBInfo _spirometryDBInfo;

        protected string _operatorID;
        public OperatorInfo(SpirometryDBInfo spirometryDBInfo, string operatorID)
        {
            _spirometryDBInfo = spirometryDBInfo;
            _operatorID = operatorID;
        }

        public string Id
        {
            get
            {
                return _operatorID;
            }
        }

        /// <summary>
        /// Stays -1 until a caller sets it; the all-operators constructor sets it to 0.
        /// </summary>
        protected int _indInOperatorsList = -1;
        public int IndInOperatorsList
        {
            get
            {
                return _indInOperatorsList;
            }
            set
            {
                _indInOperatorsList = value;
            }
        }

        public override string ToString()
        {
            return _operatorID.ToString();
        }

        public static OperatorInfoComparer OperInfoComparer
        {
            get
            {
                return _operatorInfoComparer;
            }
        }

        /// <summary>
        /// Orders operator ids so that the all-operators id always comes first and all other ids
        /// follow in case-insensitive culture order. For example, Compare("0", "abc") gives -1,
        /// Compare("abc", "0") gives 1, and Compare("B", "a") is positive because case is ignored.
        /// </summary>
        public class OperatorInfoComparer : IComparer<string>
        {
            public int Compare(string operator1_Id, string operator2_Id)
            {
                if (operator1_Id == ALL_OPERATORS_INFO_ID)
                {
                    return (operator2_Id == ALL_OPERATORS_INFO_ID) ? 0 : -1;
                }
                if (operator2_Id == ALL_OPERATORS_INFO_ID)
                {
                    return 1;
                }
                return _stringComparer.Compare(operator1_Id, operator2_Id);
            }
            /// <summary>
            /// Created when the comparer is constructed, so it uses the culture that was current at
            /// that moment.
            /// </summary>
            protected StringComparer _stringComparer = StringComparer.Create(CultureInfo.CurrentCulture, true);
        }

        public SpirometryDBInfo SpirometryDBInfo
        {
            get
            {
                return _spirometryDBInfo;
            }
        }

        /// <summary>
        /// Enumerates only the quarters that had at least one matching test, ordered by year and
        /// then by quarter, because they are collected by walking the quarter array in index order.
        /// </summary>
        public class OperatorInfoStatistics : IEnumerable<OperatorInfoStatistics.QuarterQualityControlStatistics>
        {
            /// <summary>
            /// Rebuilt from _quarterlyOperQualityControlStats at the end of every
            /// CalculateStatistics run; 50 is only the starting capacity.
            /// </summary>
            protected List<QuarterQualityControlStatistics> _nonemptyQuarterlyOperQualityControlStats = new List<QuarterQualityControlStatistics>(50);

            protected OperatorInfo _currOperatorInfo;
            protected QualityControlStatistics _overallOperQualityControlStats;
            /// <summary>
            /// Holds four slots per year from _minYear to _maxYear; a slot stays null when no
            /// matching test fell in that quarter.
            /// </summary>
            protected QuarterQualityControlStatistics[] _quarterlyOperQualityControlStats;

            protected int _minYear;
            protected int _maxYear;
            /// <summary>
            /// Largest failure ratio or relative within-person standard deviation found in any
            /// non-empty quarter during the last calculation.
            /// </summary>
            protected float _maxPercentageStatistics;

            public float MaxPercentageStatistics
            {
                get
                {
                    return _maxPercentageStatistics;
                }
            }

            /// <summary>
            /// These four use -1 to mean that no year has been recorded yet; UpdateMinMaxValue
            /// relies on that value.
            /// </summary>
            protected int _minYear_ValidOperator = -1;
            protected int _maxYear_ValidOperator = -1;
            protected int _minYear_QualityControlStat = -1;
            protected int _maxYear_QualityControlStat = -1;

            public OperatorInfoStatistics()
            {
            }

            public IEnumerator<QuarterQualityControlStatistics> GetEnumerator()
            {
                return _nonemptyQuarterlyOperQualityControlStats.GetEnumerator() as IEnumerator<QuarterQualityControlStatistics>;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _nonemptyQuarterlyOperQualityControlStats.GetEnumerator();
            }

            public OperatorInfo CurrOperatorInfo
            {
                get
                {
                    return _currOperatorInfo;
                }
            }
            /// <summary>
            /// Compares the new operator with the previous one by reference, so passing the same
            /// instance again only recalculates when forceStatsCalculation is true, for example
            /// after the data has changed.
            /// </summary>
            public void SetOperatorInfo(OperatorInfo operatorInfo, bool forceStatsCalculation)
            {
                OperatorInfo prevOperatorInfo = CurrOperatorInfo;
                _currOperatorInfo = operatorInfo;
                if (forceStatsCalculation || (prevOperatorInfo != _currOperatorInfo))
                {
                    CalculateStatistics();
                }
            }

            /// <summary>
            /// Widens the range from currMinValue to currMaxValue so that it includes newValue, but
            /// only in all-operators mode. For example, 2015, 2012 and 2018 in turn set both bounds
            /// to 2015, then the minimum to 2012, then the maximum to 2018.
            /// </summary>
            protected void UpdateMinMaxValue(int newValue, ref int currMinValue, ref int currMaxValue)
            {
                if (CurrOperatorInfo.IsAllOperatorsInfo)
                {
                    if (currMinValue == -1)
                    {
                        currMinValue = newValue;
                        currMaxValue = newValue;
                    }
                    else if (newValue < currMinValue)
                    {
                        currMinValue = newValue;
                    }
                    else if (newValue > currMaxValue)
                    {
                        currMaxValue = newValue;
                    }
                }
            }

            /// <summary>
            /// Recomputes every statistic from the beginning: it resets the arrays, makes one pass
            /// over all tests of all participants, then finishes the standard deviations, clamps
            /// the year ranges and finds the largest ratio.
            /// </summary>
            public void CalculateStatistics()
            {
                // Reset (a data load) sets no operator; there is nothing to calculate then.
                if (_currOperatorInfo == null)
                    return;
                SpirometryDBInfo spirometryDBInfo = _currOperatorInfo.SpirometryDBInfo;
                // Only the all-operators mode clears the year ranges. For a single operator they
                // keep the values left by the previous run, because UpdateMinMaxValue changes
                // nothing in that mode.
                if (CurrOperatorInfo.IsAllOperatorsInfo)
                {
                    _minYear_ValidOperator = -1;
                    _maxYear_ValidOperator = -1;
                    _minYear_QualityControlStat = -1;
                    _maxYear_QualityControlStat = -1;
                }
                _minYear = spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year;
                _maxYear = spirometryDBInfo.DataStatistics.LatestValidTestDate.Year;

                _overallOperQualityControlStats = new QualityControlStatistics();
                // For example, valid tests from 2010 to 2012 give 3 years * 4 = 12 quarter slots.
                _quarterlyOperQualityControlStats = new QuarterQualityControlStatistics[4 * (_maxYear - _minYear + 1)];
                _nonemptyQuarterlyOperQualityControlStats.Clear();



                ParticipantInfo participantInfo;
                ParticipantInfo.TestResult testResult;
                int testDateYear, testDateMonth;
                ParticipantInfo.TestResult nextTestResultWithinYearAndValidFEV1 = null;
                int indexOfNextTestResultWithinYearAndValidFEV1 = -1;
                int currQuarter = -1;
                DateTime maxDateForNextTestWithinYearAndValidFEV1;

                QuarterQualityControlStatistics operQualityControlStat;
                int prevIndInArray, indInArray;
                // Walks every participant in the database rather than a filtered list, so the
                // results do not depend on any current selection.
                int numOfTestsInCurrList = spirometryDBInfo.NumOfParticipants_All;
                for (int prIndInCurrList = 0; prIndInCurrList < numOfTestsInCurrList; prIndInCurrList++)
                {
                    participantInfo = spirometryDBInfo.GetParticipantInfoFromAllPartsAt(prIndInCurrList);
                    int numOfTestsForCurrPatient = participantInfo.NumOfTests;
                    for (int currTestInd = 0; currTestInd < numOfTestsForCurrPatient; currTestInd++)
                    {
                        testResult = participantInfo.GetTestResult(currTestInd);

                        // A test without a valid date is not counted anywhere, not even in the
                        // year ranges.
                        if (testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.TestDate))
                        {
                            if ((testResult.TestDate.Year >= _minYear) &&
                                (testResult.TestDate.Year <= _maxYear))
                            {
                                // Any test with a non-empty operator widens the valid-operator
                                // year range, whichever operator is selected; the range only
                                // changes in all-operators mode.
                                if ((testResult.Oper != null) && (testResult.Oper != string.Empty))
                                {
                                    UpdateMinMaxValue(testResult.TestDate.Year,
                                                      ref _minYear_ValidOperator,
                                                      ref _maxYear_ValidOperator);
                                }
                                // Case-insensitive match against the selected operator's id, using
                                // the current culture; in all-operators mode every test matches.
                                if ((CurrOperatorInfo.IsAllOperatorsInfo) ||
                                    (string.Compare(CurrOperatorInfo.Id, testResult.Oper, true) == 0))
                                {
                                    testDateYear = testResult.TestDate.Year;
                                    testDateMonth = testResult.TestDate.Month;
                                    // Months 1–3 map to quarter 0, 4–6 to quarter 1, 7–9 to
                                    // quarter 2, and 10–12 to quarter 3. For example, May gives 1
                                    // and October gives 3.
                                    if (testDateMonth <= 3)
                                    {
                                        currQuarter = 0;
                                    }
                                    else if (testDateMonth <= 6)
                                    {
                                        currQuarter = 1;
                                    }
                                    else if (testDateMonth <= 9)
                                    {
                                        currQuarter = 2;
                                    }
                                    else
                                    {
                                        currQuarter = 3;
                                    }

                                    // The quarter object is created the first time that quarter
                                    // gets a matching test, and indInArray tells where to store
                                    // it.
                                    operQualityControlStat = GetQuarterQualityControlStatistics(testDateYear, currQuarter, out indInArray);
                                    if (operQualityControlStat == null)
                                    {
                                        operQualityControlStat = new QuarterQualityControlStatistics(testDateYear, currQuarter);
                                        _quarterlyOperQualityControlStats[indInArray] = operQualityControlStat;
                                    }

                                    // The test count and the other-reasons count below are kept
                                    // per quarter only; the overall object is not incremented for
                                    // them.
                                    operQualityControlStat.NumOfTests++;

                                    // A test is counted as failed for other reasons when either
                                    // its own required columns or its participant's required
                                    // columns hold invalid values.
                                    if (testResult.ParticipantInfo.HasInvalidRequiredColumnValues ||
                                        testResult.HasInvalidRequiredColumnValues)
                                    {
                                        operQualityControlStat.NumOfFailedTests_OtherReasons++;
                                    }

                                    // A test joins the FEV1 repeatability count only when the
                                    // second-value column exists, both values are valid, and
                                    // FEV1_2 is strictly below FEV1. When FEV1_2 is equal to or
                                    // above FEV1, the test is not counted at all.
                                    if (spirometryDBInfo.ColumnExistsInTestsDataTable(SpirometryDBInfo.TestResultsColumn.FEV12) &&
                                        testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.FEV1) &&
                                        testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.FEV12))
                                    {
                                        if (testResult.FEV1_2.HasValue &&
                                            (testResult.FEV1_2 < testResult.FEV1) && (testResult.FEV1_2.HasValue == true))
                                        {
                                            UpdateMinMaxValue(testResult.TestDate.Year,
                                                              ref _minYear_QualityControlStat,
                                                              ref _maxYear_QualityControlStat);

                                            _overallOperQualityControlStats.NumOfRepeatibilityTests_FEV1++;
                                            operQualityControlStat.NumOfRepeatibilityTests_FEV1++;

                                            // A second FEV1 that is more than 150 below the first
                                            // counts as a failed repeatability check.
                                            if ((testResult.FEV1 - testResult.FEV1_2 > CYLADOR.SpirolaSettings.Settings.MAX_DIFF_BETWEEN_FEV1_VALUES_REPATIBILITY_TEST) && (testResult.FEV1_2.HasValue == true))
                                            {
                                                _overallOperQualityControlStats.NumOfFailedRepeatibilityTests_FEV1++;
                                                operQualityControlStat.NumOfFailedRepeatibilityTests_FEV1++;
                                            }
                                        }
                                    }
                                    // Works the same way as the FEV1 block, using FVC and FVC_2
                                    // with their own column and limit.
                                    if (spirometryDBInfo.ColumnExistsInTestsDataTable(SpirometryDBInfo.TestResultsColumn.FVC2)  &&
                                        testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.FVC) &&
                                        testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.FVC2))
                                    {
                                        if (testResult.FVC_2.HasValue &&
                                            (testResult.FVC_2 < testResult.FVC) && (testResult.FVC_2.HasValue == true))
                                        {
                                            UpdateMinMaxValue(testResult.TestDate.Year,
                                                              ref _minYear_QualityControlStat,
                                                              ref _maxYear_QualityControlStat);

                                            _overallOperQualityControlStats.NumOfRepeatibilityTests_FVC++;
                                            operQualityControlStat.NumOfRepeatibilityTests_FVC++;

                                            // Same 150 limit as for FEV1: more than 150 below fails.
                                            if ((testResult.FVC - testResult.FVC_2 > CYLADOR.SpirolaSettings.Settings.MAX_DIFF_BETWEEN_FVC_VALUES_REPATIBILITY_TEST) && (testResult.FVC_2.HasValue == true))
                                            {
                                                _overallOperQualityControlStats.NumOfFailedRepeatibilityTests_FVC++;
                                                operQualityControlStat.NumOfFailedRepeatibilityTests_FVC++;
                                            }
                                        }
                                    }

                                    // A missing grade is looked up as an empty string. A negative
                                    // index leaves the test out of that grade's counts, and so
                                    // does the year range update.
                                    string currQGrade = null;
                                    int qualityGradeInd;
                                    if (spirometryDBInfo.ColumnExistsInTestsDataTable(SpirometryDBInfo.TestResultsColumn.QFEV1))
                                    {
                                        currQGrade = (testResult.Q_FEV1 != null) ? testResult.Q_FEV1 : string.Empty;
                                        // The index is the grade's position in the configured FEV1
                                        // grade list, which the fail check below compares against
                                        // IndexOfFirstFailGrade.
                                        qualityGradeInd = CYLADOR.SpirolaSettings.Settings.CurrSettings.FEV1_QC_Grades.IndexOfGrade(currQGrade);
                                        if (qualityGradeInd >= 0)
                                        {
                                            UpdateMinMaxValue(testResult.TestDate.Year,
                                                              ref _minYear_QualityControlStat,
                                                              ref _maxYear_QualityControlStat);

                                            _overallOperQualityControlStats.NumOfGradeTests_FEV1++;
                                            operQualityControlStat.NumOfGradeTests_FEV1++;

                                            // Grades are ordered from best to worst: the grade at
                                            // IndexOfFirstFailGrade and every later one fail.
                                            if (qualityGradeInd >= CYLADOR.SpirolaSettings.Settings.CurrSettings.FEV1_QC_Grades.IndexOfFirstFailGrade)
                                            {
                                                _overallOperQualityControlStats.NumOfFailedGradeTests_FEV1++;
                                                operQualityControlStat.NumOfFailedGradeTests_FEV1++;
                                            }
                                        }
                                    }
                                    if (spirometryDBInfo.ColumnExistsInTestsDataTable(SpirometryDBInfo.TestResultsColumn.QFVC))
                                    {
                                        currQGrade = (testResult.Q_FVC != null) ? testResult.Q_FVC : string.Empty;
                                        // Same grade logic as for FEV1, but using the FVC grade
                                        // list and its own first fail grade.
                                        qualityGradeInd = CYLADOR.SpirolaSettings.Settings.CurrSettings.FVC_QC_Grades.IndexOfGrade(currQGrade);
                                        if (qualityGradeInd >= 0)
                                        {
                                            UpdateMinMaxValue(testResult.TestDate.Year,
                                                              ref _minYear_QualityControlStat,
                                                              ref _maxYear_QualityControlStat);

                                            _overallOperQualityControlStats.NumOfGradeTests_FVC++;
                                            operQualityControlStat.NumOfGradeTests_FVC++;

                                            if (qualityGradeInd >= CYLADOR.SpirolaSettings.Settings.CurrSettings.FVC_QC_Grades.IndexOfFirstFailGrade)
                                            {
                                                _overallOperQualityControlStats.NumOfFailedGradeTests_FVC++;
                                                operQualityControlStat.NumOfFailedGradeTests_FVC++;
                                            }
                                        }
                                    }
                                    if (spirometryDBInfo.ColumnExistsInTestsDataTable(SpirometryDBInfo.TestResultsColumn.QTest))
                                    {
                                        currQGrade = (testResult.QTest != null) ? testResult.QTest : string.Empty;
                                        // Same grade logic again, applied to the whole-test grade
                                        // and its grade list.
                                        qualityGradeInd = CYLADOR.SpirolaSettings.Settings.CurrSettings.EntireTest_QC_Grades.IndexOfGrade(currQGrade);
                                        if (qualityGradeInd >= 0)
                                        {
                                            UpdateMinMaxValue(testResult.TestDate.Year,
                                                              ref _minYear_QualityControlStat,
                                                              ref _maxYear_QualityControlStat);

                                            _overallOperQualityControlStats.NumOfGradeTests_General++;
                                            operQualityControlStat.NumOfGradeTests_General++;

                                            if (qualityGradeInd >= CYLADOR.SpirolaSettings.Settings.CurrSettings.EntireTest_QC_Grades.IndexOfFirstFailGrade)
                                            {
                                                _overallOperQualityControlStats.NumOfFailedGradeTests_General++;
                                                operQualityControlStat.NumOfFailedGradeTests_General++;
                                            }
                                        }
                                    }

                                    // Cleared for each test so that a partner found for an earlier
                                    // test is never reused.
                                    nextTestResultWithinYearAndValidFEV1 = null;

                                    // Within-person variability needs a valid FEV1 on this test
                                    // and at least one later test for the same participant to pair
                                    // it with.
                                    if (testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.FEV1) &&
                                        (currTestInd < numOfTestsForCurrPatient - 1))
                                    {
                                        // Only later tests on or before this date, which is this
                                        // test's date plus the configured number of days, can be
                                        // paired with it.
                                        maxDateForNextTestWithinYearAndValidFEV1 = testResult.TestDate.AddDays(CYLADOR.SpirolaSettings.Settings.MAX_NUM_DAYS_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV);
                                        int indexOfNextTestResult = currTestInd + 1;
                                        // Looks for the next test with a valid FEV1 inside the
                                        // date window. In single-operator mode it skips tests by
                                        // other operators by searching again from just after each
                                        // one it finds, and it stops when the search returns null.
                                        while (true)
                                        {
                                            nextTestResultWithinYearAndValidFEV1 =
                                                participantInfo.FindNextTestResultWithValidColValue(
                                                    SpirometryDBInfo.TestResultsColumn.FEV1, indexOfNextTestResult, maxDateForNextTestWithinYearAndValidFEV1, out indexOfNextTestResultWithinYearAndValidFEV1);

                                            if (nextTestResultWithinYearAndValidFEV1 == null)
                                            {
                                                break;
                                            }

                                            if (CurrOperatorInfo.IsAllOperatorsInfo ||
                                                (string.Compare(CurrOperatorInfo.Id, nextTestResultWithinYearAndValidFEV1.Oper, true) == 0))
                                            {
                                                break;
                                            }
                                            indexOfNextTestResult = indexOfNextTestResultWithinYearAndValidFEV1 + 1;
                                        }
                                        if (nextTestResultWithinYearAndValidFEV1 != null)
                                        {
                                            // Equal FEV1 values and differences above the
                                            // configured limit are both left out of the sums.
                                            double varStdev = System.Math.Abs(testResult.FEV1 - nextTestResultWithinYearAndValidFEV1.FEV1);
                                            if ((varStdev > 0) && (varStdev <= CYLADOR.SpirolaSettings.Settings.MAX_FEV1_DIFFERENCE_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV))
                                            {
                                                double varSquared = varStdev * varStdev;
                                                // The relative difference is divided by this test's
                                                // FEV1. For example, 3.0 and 3.3 give a difference
                                                // of 0.3, a square of 0.09, a relative value of 0.1
                                                // and a relative square of 0.01.
                                                double varStdev_rel = varStdev / testResult.FEV1;
                                                varStdev_rel *= varStdev_rel;
                                                // Sums of squares are collected here and only become
                                                // standard deviations after the loop. Each pair
                                                // counts toward the quarter of the earlier test.
                                                operQualityControlStat.WithinPersonStDev += varSquared;
                                                operQualityControlStat.WithinPersonStDev_Relative += varStdev_rel;
                                                operQualityControlStat.NumOfWithinPersonVarStDevElements++;

                                                _overallOperQualityControlStats.WithinPersonStDev += varSquared;
                                                _overallOperQualityControlStats.WithinPersonStDev_Relative += varStdev_rel;
                                                _overallOperQualityControlStats.NumOfWithinPersonVarStDevElements++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A minimum still at -1 is moved up to the earliest valid year, so it always ends
                // at or after that year.
                if (_minYear_ValidOperator < spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year)
                {
                    _minYear_ValidOperator = spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year;
                }
                // The maximum becomes one past the last year recorded, or one past the latest
                // valid year when nothing was recorded or the value was too large. For example,
                // with 2020 as the latest year, a recorded 2018 gives 2019 and no record gives
                // 2021.
                if ((_maxYear_ValidOperator < 0) || (_maxYear_ValidOperator > spirometryDBInfo.DataStatistics.LatestValidTestDate.Year + 1))
                {
                    _maxYear_ValidOperator = spirometryDBInfo.DataStatistics.LatestValidTestDate.Year + 1;
                }
                else
                {
                    _maxYear_ValidOperator = _maxYear_ValidOperator + 1;
                }

                // The quality-control year range is clamped and extended in the same way as the
                // valid-operator range above.
                if (_minYear_QualityControlStat < spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year)
                {
                    _minYear_QualityControlStat = spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year;
                }
                if ((_maxYear_QualityControlStat < 0) || (_maxYear_QualityControlStat > spirometryDBInfo.DataStatistics.LatestValidTestDate.Year + 1))
                {
                    _maxYear_QualityControlStat = spirometryDBInfo.DataStatistics.LatestValidTestDate.Year + 1;
                }
                else
                {
                    _maxYear_QualityControlStat = _maxYear_QualityControlStat + 1;
                }
                // Within-person SD = sqrt(sum of squared differences / (2 * number of pairs)). For
                // example, differences of 0.3 and 0.1 give (0.09 + 0.01) / 4 = 0.025, and the
                // square root is about 0.158. With no pairs the values stay at 0.
                if (_overallOperQualityControlStats.NumOfWithinPersonVarStDevElements > 0)
                {
                    int totalDegreesOfFreedom = _overallOperQualityControlStats.NumOfWithinPersonVarStDevElements << 1;
                    _overallOperQualityControlStats.WithinPersonStDev = System.Math.Sqrt(_overallOperQualityControlStats.WithinPersonStDev / totalDegreesOfFreedom);
                    _overallOperQualityControlStats.WithinPersonStDev_Relative = System.Math.Sqrt(_overallOperQualityControlStats.WithinPersonStDev_Relative / totalDegreesOfFreedom);
                }

                // Reset before scanning the quarters, so the result only reflects this
                // calculation.
                _maxPercentageStatistics = 0;

                // This one pass fills the list of non-empty quarters, turns each quarter's sums
                // into standard deviations, and finds the largest ratio.
                foreach (QuarterQualityControlStatistics qualContrQuarter in _quarterlyOperQualityControlStats)
                {
                    if (null != qualContrQuarter)
                    {
                        _nonemptyQuarterlyOperQualityControlStats.Add(qualContrQuarter);

                        if (qualContrQuarter.NumOfWithinPersonVarStDevElements > 0)
                        {
                            int totalDegreesOfFreedom = qualContrQuarter.NumOfWithinPersonVarStDevElements << 1;
                            qualContrQuarter.WithinPersonStDev = System.Math.Sqrt(qualContrQuarter.WithinPersonStDev / totalDegreesOfFreedom);
                            qualContrQuarter.WithinPersonStDev_Relative = System.Math.Sqrt(qualContrQuarter.WithinPersonStDev_Relative / totalDegreesOfFreedom);
                        }

                        float currVal = 0.0f;
                        // Checks the five failure ratios and the relative SD. A failure count only
                        // grows together with its total, so a zero total gives 0/0 = NaN, and
                        // since NaN > max is false such cases are ignored.
                        for (int i = 0; i < 6; ++i)
                        {
                            switch (i)
                            {
                                case 0:
                                    currVal = ((float)qualContrQuarter.NumOfFailedGradeTests_FEV1 / (float)qualContrQuarter.NumOfGradeTests_FEV1);
                                    break;
                                case 1:
                                    currVal = ((float)qualContrQuarter.NumOfFailedRepeatibilityTests_FEV1 / (float)qualContrQuarter.NumOfRepeatibilityTests_FEV1);
                                    break;
                                case 2:
                                    currVal = ((float)qualContrQuarter.NumOfFailedGradeTests_FVC / (float)qualContrQuarter.NumOfGradeTests_FVC);
                                    break;
                                case 3:
                                    currVal = ((float)qualContrQuarter.NumOfFailedRepeatibilityTests_FVC / (float)qualContrQuarter.NumOfRepeatibilityTests_FVC);
                                    break;
                                case 4:
                                    currVal = ((float)qualContrQuarter.NumOfFailedGradeTests_General / (float)qualContrQuarter.NumOfGradeTests_General);
                                    break;
                                case 5:
                                    // The relative SD is a fraction, like the failure ratios, so
                                    // it is compared with them directly.
                                    currVal = (float)qualContrQuarter.WithinPersonStDev_Relative;
                                    break;
                            }

                            if (currVal > _maxPercentageStatistics)
                            {
                                _maxPercentageStatistics = currVal;
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// index = (year - _minYear) * 4 + quarter, with the multiplication done by a shift.
            /// For example, _minYear 2010, year 2012 and quarter 3 give 2 * 4 + 3 = 11. A year
            /// outside _minYear.._maxYear falls outside the array.
            /// </summary>
            protected QuarterQualityControlStatistics GetQuarterQualityControlStatistics(int year, int quarter, out int indexInArray)
            {
                indexInArray = ((year - _minYear) << 2) + quarter;
                return _quarterlyOperQualityControlStats[indexInArray];
            }
            /// <summary>
            /// Returns null for a quarter within range that had no matching test.
            /// </summary>
            public QuarterQualityControlStatistics GetQuarterQualityControlStatistics(int year, int quarter)
            {
                int dummy;
                return GetQuarterQualityControlStatistics(year, quarter, out dummy);
            }

            public QualityControlStatistics OverallOperQualityControlStats
            {
                get
                {
                    return _overallOperQualityControlStats;
                }
            }

            public int MinYear
            {
                get
                {
                    return _minYear;
                }
            }
            public int MaxYear
            {
                get
                {
                    return _maxYear;
                }
            }

            public int MinYear_ValidOperator
            {
                get
                {
                    return _minYear_ValidOperator;
                }
            }
            public int MaxYear_ValidOperator
            {
                get
                {
                    return _maxYear_ValidOperator;
                }
            }

            public int MinYear_QualityControlStat
            {
                get
                {
                    return _minYear_QualityControlStat;
                }
            }

            public int MaxYear_QualityControlStat
            {
                get
                {
                    return _maxYear_QualityControlStat;
                }
            }

            /// <summary>
            /// Plain counters for one quarter or for the overall totals. During CalculateStatistics
            /// the two SD fields hold sums of squares, and they hold standard deviations only after
            /// it finishes.
            /// </summary>
            public class QualityControlStatistics
            {
                protected int _numOfTests;
                protected int _numOfRepeatibilityTests_FEV1;
                protected int _numOfFailedRepeatibilityTests_FEV1;
                protected int _numOfRepeatibilityTests_FVC;
                protected int _numOfFailedRepeatibilityTests_FVC;
                protected int _numOfGradeTests_FEV1;
                protected int _numOfFailedGradeTests_FEV1;
                protected int _numOfGradeTests_FVC;
                protected int _numOfFailedGradeTests_FVC;
                protected int _numOfGradeTests_General;
                protected int _numOfFailedGradeTests_General;
                protected int _numOfFailedTests_OtherReasons;
                protected int _numOfWithinPersonVarStDevElements;

                protected double _withinPersonStDev;
                protected double _withinPersonStDev_Relative;

                public QualityControlStatistics()
                {
                }

                public int NumOfTests
                {
                    get
                    {
                        return _numOfTests;
                    }
                    set
                    {
                        _numOfTests = value;
                    }
                }
                public int NumOfRepeatibilityTests_FEV1
                {
                    get
                    {
                        return _numOfRepeatibilityTests_FEV1;
                    }
                    set
                    {
                        _numOfRepeatibilityTests_FEV1 = value;
                    }
                }
                public int NumOfFailedRepeatibilityTests_FEV1
                {
                    get
                    {
                        return _numOfFailedRepeatibilityTests_FEV1;
                    }
                    set
                    {
                        _numOfFailedRepeatibilityTests_FEV1 = value;
                    }
                }
                public int NumOfRepeatibilityTests_FVC
                {
                    get
                    {
                        return _numOfRepeatibilityTests_FVC;
                    }
                    set
                    {
                        _numOfRepeatibilityTests_FVC = value;
                    }
                }
                public int NumOfFailedRepeatibilityTests_FVC
                {
                    get
                    {
                        return _numOfFailedRepeatibilityTests_FVC;
                    }
                    set
                    {
                        _numOfFailedRepeatibilityTests_FVC = value;
                    }
                }
                public int NumOfGradeTests_FEV1
                {
                    get
                    {
                        return _numOfGradeTests_FEV1;
                    }
                    set
                    {
                        _numOfGradeTests_FEV1 = value;
                    }
                }

                public int NumOfFailedGradeTests_FEV1
                {
                    get
                    {
                        return _numOfFailedGradeTests_FEV1;
                    }
                    set
                    {
                        _numOfFailedGradeTests_FEV1 = value;
                    }
                }
                public int NumOfGradeTests_FVC
                {
                    get
                    {
                        return _numOfGradeTests_FVC;
                    }
                    set
                    {
                        _numOfGradeTests_FVC = value;
                    }
                }

                public int NumOfFailedGradeTests_FVC
                {
                    get
                    {
                        return _numOfFailedGradeTests_FVC;
                    }
                    set
                    {
                        _numOfFailedGradeTests_FVC = value;
                    }
                }

                public int NumOfGradeTests_General
                {
                    get
                    {
                        return _numOfGradeTests_General;
                    }
                    set
                    {
                        _numOfGradeTests_General = value;
                    }
                }
                public int NumOfFailedGradeTests_General
                {
                    get
                    {
                        return _numOfFailedGradeTests_General;
                    }
                    set
                    {
                        _numOfFailedGradeTests_General = value;
                    }
                }
                public int NumOfFailedTests_OtherReasons
                {
                    get
                    {
                        return _numOfFailedTests_OtherReasons;
                    }
                    set
                    {
                        _numOfFailedTests_OtherReasons = value;
                    }
                }
                public int NumOfWithinPersonVarStDevElements
                {
                    get
                    {
                        return _numOfWithinPersonVarStDevElements;
                    }
                    set
                    {
                        _numOfWithinPersonVarStDevElements = value;
                    }
                }
                public double WithinPersonStDev
                {
                    get
                    {
                        return _withinPersonStDev;
                    }
                    set
                    {
                        _withinPersonStDev = value;
                    }
                }
                public double WithinPersonStDev_Relative
                {
                    get
                    {
                        return _withinPersonStDev_Relative;
                    }
                    set
                    {
                        _withinPersonStDev_Relative = value;
                    }
                }
            }

            /// <summary>
            /// Quarter is 0 to 3, as assigned in CalculateStatistics from the test month.
            /// </summary>
            public class QuarterQualityControlStatistics : QualityControlStatistics
            {
                private int _year;
                private int _quarter;

                public QuarterQualityControlStatistics(int year, int quarter)
                {
                    _year = year;
                    _quarter = quarter;
                }

                public int Year
                {
                    get
                    {
                        return _year;
                    }
                }

                public int Quarter
                {
                    get
                    {
                        return _quarter;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The all-operators entry: it uses the reserved id, sits at index 0 in the operator list, and
    /// makes the statistics match every test and track year ranges.
    /// </summary>
    public class OperatorInfo_AllOperators : OperatorInfo
    {
        public OperatorInfo_AllOperators(SpirometryDBInfo spirometryDBInfo) :
            base(spirometryDBInfo, OperatorInfo.ALL_OPERATORS_INFO_ID)
        {
            _indInOperatorsList = 0;
        }

        public override bool IsAllOperatorsInfo
        {
            get
            {
                return true;
            }
        }

        public override string ToString()
        {
            // Display text shown instead of the reserved id.
            return "--Operator--";
        }
    }
}
