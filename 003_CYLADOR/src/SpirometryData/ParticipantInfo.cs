/*
 * Holds one participant's demographic data and their spirometry test results, built from parsed
 * data-table rows together with a bit set that marks which column values failed validation.
 * Participant columns are copied in by ModifyParticipantInfoFromDataRowValues, test columns by the
 * nested TestResult, and Join merges a second record for the same person into this one.
 * PopulateParticipantTetsDataTable writes one participant's tests back into the shared data table
 * and restores the raw invalid values kept on each test. ParticipantInfoStatistics takes a current
 * participant and selects the tests usable for analysis. It then runs FEV1 and FVC versus age
 * regressions over the whole history and over trailing windows, and sets obstruction bits on the
 * participant. Those statistics depend on the order AddTestResult keeps: tests without a valid
 * date come first, then tests in ascending date order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using Base_Lib;
using SPIROLA_Lib.Participant.BOL;
using CYLADOR;
using CYLADOR.SpirometryData;
using CYLADOR.Library;
using CYLADOR.ReferenceEq;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.SpirometryData
{
    /// <summary>
    /// A participant record that adds, on top of the basic identity fields, a validity bit set for
    /// the participant columns and an ordered list of TestResult objects. It also carries the
    /// obstruction bits that ParticipantInfoStatistics writes.
    /// </summary>
    public class ParticipantInfo : ParticipantInfoBasic
    {
        /// <summary>
        /// Read-only here. Only this class or a subclass can assign the protected backing field,
        /// which starts as an empty string.
        /// </summary>
        public string LastInterventionSummary
        {
            get { return _LastInterventionSummary; }
        }

        /// <summary>
        /// The participant's ID as the data set holds it (Id_Company).
        /// </summary>
        public string Id
        {
            get { return Id_Company; }
        }


        #region Fields

        /// <summary>
        /// Ordered by AddTestResult: every test whose TestDate column is invalid comes first,
        /// followed by the dated tests in ascending TestDate. RemoveTestResultsAfter, the Find
        /// searches and the statistics all rely on this order.
        /// </summary>
        protected List<TestResult> _participantTests = new List<TestResult>(5);

        /// <summary>
        /// Supplies the column layout (column counts, column info by row position, validity masks)
        /// and the data table that PopulateParticipantTetsDataTable fills.
        /// </summary>
        protected SpirometryDBInfo _spirometryDBInfo;

        /// <summary>
        /// Bit set of the checks that found something. CalculateStatistics resets it to
        /// NoObstructions whenever at least one test is included in the analysis, then ORs in a bit
        /// for each positive check.
        /// </summary>
        protected ParticipantInfo.ParticipantObstructions _obstructions;
        protected ParticipantInfo.ParticipantObstructions _obstructionsForWhichEnoughDataExistsToDetect;
        /// <summary>
        /// Bit set of the checks that had enough data to run. A bit set here but clear in
        /// _obstructions means the check ran and found nothing. A bit clear here means the check
        /// could not be made.
        /// </summary>
        protected ParticipantInfo.ParticipantObstructions _detectableObstructions;

        protected string _LastInterventionSummary = string.Empty;
        /// <summary>
        /// Cache returned by Height when no test has a valid height. It keeps the last value
        /// computed, and is zero until a valid height is first seen.
        /// </summary>
        protected float _height;

        #endregion

        #region Construction- Initialization

        /// <summary>
        /// The base constructor runs first. _spirometryDBInfo must then be stored before the row is
        /// applied, because ModifyParticipantInfoFromDataRowValues reads the column layout from it.
        /// Passing true copies every valid participant value and records the validity of every
        /// participant column.
        /// </summary>
        public ParticipantInfo(SpirometryDBInfo spirometryDBInfo, string id, long? id_Numeric, object[] testResultDataRowParsedValues, uint invalidColumnsFlags)
            : base(id, id_Numeric)
        {
            _spirometryDBInfo = spirometryDBInfo;

            ModifyParticipantInfoFromDataRowValues(true, testResultDataRowParsedValues, invalidColumnsFlags);
        }

        /// <summary>
        /// One bit per column, where a set bit means the stored value for that column is invalid.
        /// It starts at 0, so every column counts as valid until a row says otherwise. Only the
        /// SpirometryDBInfo helpers read or change the bits.
        /// </summary>
        private uint _invalidColumnsFlags = 0;
        /// <summary>
        /// Stays true until some row passed in has a non-empty Race value, whether or not that
        /// value is valid. OnAllParticipantDataReadFromDB uses it to decide whether to apply the
        /// default race.
        /// </summary>
        private bool _allRaceValuesAreEmptyInDB = true;
        /// <summary>
        /// Applies the participant-info columns of one parsed row. With
        /// updateColValuesEvenIfCorrect false, it only fills columns that are currently invalid and
        /// whose new value is valid, which lets later rows for the same person complete missing
        /// data.
        /// </summary>
        public void ModifyParticipantInfoFromDataRowValues(bool updateColValuesEvenIfCorrect, object[] testResultDataRowParsedValues, uint invalidColumnsFlags)
        {
            // When nothing is invalid and overwriting is not forced, no column could change, so
            // the whole row is skipped.
            if (_invalidColumnsFlags == 0 && !updateColValuesEvenIfCorrect)
                return;

            // Bits for test-specific columns are dropped, so only participant columns can mark
            // this record invalid.
            invalidColumnsFlags &= SpirometryDBInfo.PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK;

            int numOfStandardColumns = _spirometryDBInfo.NumOfStandardColumnsInTestsDataTable;

            // Participant-info columns occupy the first positions of the row. Index i in
            // testResultDataRowParsedValues therefore matches column info i here.
            for (int nonTestParticColInd = 0, numOfParticipantInfoColumnsInTestsDataTable = _spirometryDBInfo.NumOfParticipantInfoColumnsInTestsDataTable;
                            nonTestParticColInd < numOfParticipantInfoColumnsInTestsDataTable; nonTestParticColInd++)
            {
                // The cast assumes every participant-info position holds a standard column. A
                // non-standard column there would make the cast throw.
                SpirometryDBInfo.StandardColumnInfo colInfo = (SpirometryDBInfo.StandardColumnInfo)_spirometryDBInfo.GetColumnInfoAt(nonTestParticColInd);
                object newParticipantDataColVal = testResultDataRowParsedValues[nonTestParticColInd];

                SpirometryDBInfo.TestResultsColumn standardNonTestParticColumnInd = colInfo.Column;

                // Current validity comes from this record's flags, new validity from the incoming
                // row's flags. The decisions below compare the two.
                bool currParticValueIsValid = SpirometryDBInfo.IsColumnValueValid(standardNonTestParticColumnInd, _invalidColumnsFlags);
                bool newDataParticValueIsValid = SpirometryDBInfo.IsColumnValueValid(standardNonTestParticColumnInd, invalidColumnsFlags);

                // Null and values that print as an empty string are both treated as absent. An
                // absent value is never copied, even when forced.
                if (newParticipantDataColVal != null &&
                        newParticipantDataColVal.ToString() != String.Empty)
                {
                    if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Race)
                        _allRaceValuesAreEmptyInDB = false;

                    // A value is copied only if the incoming value is valid, and either
                    // overwriting is forced or the stored value is invalid. Example: a stored Sex
                    // marked invalid plus a row with a valid, non-empty Sex gives the new Sex. A
                    // valid stored Sex is kept when the call is not forced.
                    if (newDataParticValueIsValid &&
                        (updateColValuesEvenIfCorrect || !currParticValueIsValid))
                    {
                        // Each branch unboxes directly, so the parsed value must already be of the
                        // target type: string for names, the Sex or Race enum, and DateTime or
                        // null for BirthDate. A value of any other type throws
                        // InvalidCastException.
                        if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.ID) Id_Company = (string)newParticipantDataColVal;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.First_Name) FirstName = (string)newParticipantDataColVal;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Last_Name) LastName = (string)newParticipantDataColVal;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Middle_Initial) MiddleName = (string)newParticipantDataColVal;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Sex) ParticipantSex = (Sex)newParticipantDataColVal;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Race) ParticipantRace = (Race)newParticipantDataColVal;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.BirthDate) DateOfBirth = (DateTime?)newParticipantDataColVal;
                    }
                }

                // The flag is rewritten when forced, or when an invalid column becomes valid. A
                // valid column is never marked invalid by an unforced call. This test does not
                // look at whether the value itself was empty.
                if ((!currParticValueIsValid && newDataParticValueIsValid) ||
                    updateColValuesEvenIfCorrect)
                {
                    SpirometryDBInfo.SetColumnValidityStatus(newDataParticValueIsValid, standardNonTestParticColumnInd, ref _invalidColumnsFlags);
                }
            }

        }

        /// <summary>
        /// Merges another record for the same participant into this one. This record's values win,
        /// and the other record only fills gaps.
        /// </summary>
        public void Join(ParticipantInfo joinedParticipantInfo)
        {
            // For now we prioritize data from original ParticipantInfo unless its data is not valid.
            if (FirstName == String.Empty)
                FirstName = joinedParticipantInfo.FirstName;

            if (LastName == String.Empty)
                LastName = joinedParticipantInfo.LastName;

            if (MiddleName == String.Empty)
                MiddleName = joinedParticipantInfo.MiddleName;

            // A birth date is taken only when this record has none and the other record's
            // BirthDate flag is valid.
            if (DateOfBirth == null &&
                    joinedParticipantInfo.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.BirthDate))
                DateOfBirth = joinedParticipantInfo.DateOfBirth;

            // Race and Sex are only looked at when at least one participant column is invalid.
            // Each is then replaced only when it is invalid here and valid in the other record.
            // The validity flags themselves are not updated by this merge.
            if (HasInvalidColumnValues)
            {
                if (!IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.Race) &&
                        joinedParticipantInfo.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.Race))
                    ParticipantRace = joinedParticipantInfo.ParticipantRace;

                if (!IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.Sex) &&
                        joinedParticipantInfo.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.Sex))
                    ParticipantSex = joinedParticipantInfo.ParticipantSex;
            }

            // Each test passes through AddTestResult, so the ordering rule holds after the merge.
            // The moved TestResult objects keep their own ParticipantInfo reference, which
            // AgeAtTestDate uses for the birth date.
            for (int testInd = 0; testInd < joinedParticipantInfo.NumOfTests; testInd++)
            {
                AddTestResult(joinedParticipantInfo.GetTestResult(testInd));
            }
        }
        #endregion

        #region Called After All Participants Were Loaded From DataProvider

        /// <summary>
        /// Meant to run after every row for this participant has been applied. Only then is it
        /// known whether any row carried a race value.
        /// </summary>
        public void OnAllParticipantDataReadFromDB()
        {
            // The default race is applied only when no row had a non-empty race at all, and the
            // configured default is not Unknown.
            if (_allRaceValuesAreEmptyInDB && Settings.CurrSettings.DbSettings.InputDataFormat.DefaultRaceIfNoRaceDataAvailable != Race.Unknown)
            {
                ParticipantRace = Settings.CurrSettings.DbSettings.InputDataFormat.DefaultRaceIfNoRaceDataAvailable;

                // Race is marked valid unless the resulting race is Unknown.
                SpirometryDBInfo.SetColumnValidityStatus(ParticipantRace != Race.Unknown, SpirometryDBInfo.TestResultsColumn.Race, ref _invalidColumnsFlags);
            }
        }

        #endregion Called After All Participants Were Loaded From DataProvider

        #region Exposed Overridden Methods

        /// <summary>
        /// Produces the company ID, followed by the generated name in parentheses when
        /// GenerateParticipantName returns non-null. Otherwise it produces the ID alone.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strB = new StringBuilder(100);

            strB.Append(Id_Company);

            String participName = GenerateParticipantName();
            if (participName != null)
            {
                strB.Append(" (");
                strB.Append(participName);
                strB.Append(")");
            }

            return strB.ToString();
        }

        #region Supporting Methods

        /// <summary>
        /// Rebuilds the participant's shared data table from scratch, one row per test and in list
        /// order. Values that failed validation are written back in their raw form, so the user
        /// sees what was read. All other cells are formatted from the parsed fields.
        /// </summary>
        public static void PopulateParticipantTetsDataTable(ParticipantInfo participantInfo)
        {
            SpirometryDBInfo spirDBInfo = participantInfo.SpirometryDBInfo;

            DataTable currDataTable = spirDBInfo.SpirometryDataTable;
            // The table is shared through SpirometryDBInfo, so any rows of another participant are
            // removed before this one's rows are added.
            currDataTable.Rows.Clear();

            int numOfColumnsInSpirometryTable = spirDBInfo.NumOfColumnsInTestsDatatable;
            int numOfStandardColumns = spirDBInfo.NumOfStandardColumnsInTestsDataTable;

            for (int testInd = 0; testInd < participantInfo.NumOfTests; testInd++)
            {
                // One object per table column. A cell never assigned below stays null.
                object[] currTestDataToAddInDataTable = new object[numOfColumnsInSpirometryTable];

                ParticipantInfo.TestResult currTestResult = participantInfo.GetTestResult(testInd);
                // Bit k is set when row position k was already filled from an invalid-value list,
                // so the second pass leaves that cell alone.
                int invalidColumnRowInds = 0;

                // Pass 0 uses the participant-level invalid values cached on the test. Pass 1 uses
                // the test's own invalid values.
                for (int nonTestParticColInd = 0; nonTestParticColInd < 2; nonTestParticColInd++)
                {
                    List<SpirometryDBInfo.ColumnValueInfo> invalidColValueInfoList = null;

                    if (nonTestParticColInd == 0)
                    {
                        // Cached participant-level raw values are used only while the participant
                        // still has some invalid column. Once Join or a later row has made the
                        // participant valid, the cleaned values are written instead.
                        if (participantInfo.HasInvalidColumnValues)
                            invalidColValueInfoList = currTestResult.ParticipantInfoInvalidColumnValues;
                    }
                    else
                    {
                        invalidColValueInfoList = currTestResult.InvalidColumnValues;
                    }

                    if (invalidColValueInfoList != null)
                    {
                        foreach (SpirometryDBInfo.ColumnValueInfo columnValueInfo in invalidColValueInfoList)
                        {
                            currTestDataToAddInDataTable[columnValueInfo.ColumnInfo.IndInDataTableRow] = columnValueInfo.ColumnValue;
                            // Marks the cell as taken. Example: an invalid FEV1 at row position 9
                            // sets bit 9 (value 512), and the loop below then skips position 9.
                            invalidColumnRowInds |= (1 << columnValueInfo.ColumnInfo.IndInDataTableRow);
                        }
                    }
                }

                // Positions below numOfStandardColumns are mapped from known fields. The rest come
                // from the test's non-standard values, in the same order.
                for (int nonTestParticColInd = 0; nonTestParticColInd < numOfColumnsInSpirometryTable; nonTestParticColInd++)
                {
                    object currValueToInsert = null;

                    if (nonTestParticColInd < numOfStandardColumns)
                    {
                        // Check if this column value is an invalid one and thus has been already populated above
                        if ((invalidColumnRowInds & (1 << nonTestParticColInd)) > 0)
                            continue; // since it has already been added from invalid column value infos cached from the currTestResult

                        // Standard positions are assumed to hold StandardColumnInfo, the same
                        // assumption as in ModifyParticipantInfoFromDataRowValues.
                        SpirometryDBInfo.StandardColumnInfo colInfo = (SpirometryDBInfo.StandardColumnInfo)spirDBInfo.GetColumnInfoAt(nonTestParticColInd);
                        SpirometryDBInfo.TestResultsColumn standardNonTestParticColumnInd = colInfo.Column;

                        // Names, sex and race come from the participant and repeat on every row,
                        // while measurements come from the test. Dates use the current culture's
                        // short date format. Height and age are rounded to one decimal, so 172.46
                        // becomes 172.5. A standard column that matches no branch is left null.
                        if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.ID) currValueToInsert = participantInfo.Id_Company;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.First_Name) currValueToInsert = participantInfo.FirstName;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Last_Name) currValueToInsert = participantInfo.LastName;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Middle_Initial) currValueToInsert = participantInfo.MiddleName;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.BirthDate) currValueToInsert = participantInfo.DateOfBirth != null ?
                                                                                                                  ((DateTime)participantInfo.DateOfBirth).ToShortDateString() : (object)participantInfo.DateOfBirth;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Height) currValueToInsert = Math.Round(currTestResult.Height, 1);
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Sex) currValueToInsert = HelperFunctions.EnumToString(participantInfo.ParticipantSex);
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Race) currValueToInsert = HelperFunctions.EnumToString(participantInfo.ParticipantRace);
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.TestDate) currValueToInsert = currTestResult.TestDate.ToShortDateString();
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Age) currValueToInsert = Math.Round(currTestResult.AgeAtTestDate, 1);
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FEV1) currValueToInsert = currTestResult.FEV1;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FVC) currValueToInsert = currTestResult.FVC;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FEV12) currValueToInsert = currTestResult.FEV1_2;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FVC2) currValueToInsert = currTestResult.FVC_2;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.QFEV1) currValueToInsert = currTestResult.Q_FEV1;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.QFVC) currValueToInsert = currTestResult.Q_FVC;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.QTest) currValueToInsert = currTestResult.QTest;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Oper) currValueToInsert = currTestResult.Oper;
                        else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Provider) currValueToInsert = currTestResult.Provider;
                    }
                    else
                    {
                        // Non-standard values that parse as numbers are shown rounded to 2
                        // decimals, e.g. 3.14159 becomes 3.14. A null value is inserted as is.
                        currValueToInsert = currTestResult.GetNonStandardColumnValueAt(nonTestParticColInd - numOfStandardColumns);

                        double currValueAsDouble;
                        // Double.TryParse without a culture argument uses the current culture, so
                        // the separator it accepts follows that setting. Values that do not parse
                        // are inserted unchanged.
                        if (currValueToInsert != null && Double.TryParse(currValueToInsert.ToString(), out currValueAsDouble))
                            currValueToInsert = Math.Round(currValueAsDouble, 2);
                    }

                    currTestDataToAddInDataTable[nonTestParticColInd] = currValueToInsert;
                }

                // DataRowCollection.Add(object[]) builds a row whose values go into the columns in
                // order, so the array order must match the table's column order.
                currDataTable.Rows.Add(currTestDataToAddInDataTable);
            }
        }

        /// <summary>
        /// Checks this participant's flag for one column. Test-specific columns are kept on
        /// TestResult instead.
        /// </summary>
        public bool IsColumnValueValid(SpirometryDBInfo.TestResultsColumn column)
        {
            return SpirometryDBInfo.IsColumnValueValid(column, _invalidColumnsFlags);
        }

        /// <summary>
        /// True when any participant column is invalid.
        /// </summary>
        public bool HasInvalidColumnValues
        {
            get { return _invalidColumnsFlags != 0; }
        }

        /// <summary>
        /// True only when an invalid column falls inside SpirometryDBInfo.REQUIRED_COLUMNS_MASK.
        /// CalculateNumOfTestResultsWithInvalidData and the LLN checks use this to treat the
        /// participant as unusable.
        /// </summary>
        public bool HasInvalidRequiredColumnValues
        {
            get { return (_invalidColumnsFlags & SpirometryDBInfo.REQUIRED_COLUMNS_MASK) != 0; }
        }

        public SpirometryDBInfo SpirometryDBInfo
        {
            get { return _spirometryDBInfo; }
        }

        #endregion Supporting Methods

        #endregion Exposed Overridden Methods

        #region Tests

        /// <summary>
        /// Appends the test, then moves it toward the front, one neighbour at a time, until the
        /// ordering rule of _participantTests holds again.
        /// </summary>
        public void AddTestResult(ParticipantInfo.TestResult testResult)
        {
            _participantTests.Add(testResult);

            // Now we need to make sure that test results are either stored before all tests with valid test date
            // or test results with valid data are sorted in ascending test date order
            int testResultIndToModify = testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.TestDate) ? 0 : 1;

            // Walks back from the old last element and compares the new test with each earlier
            // one. Example with dated tests at years 0 and 5: adding year 3 swaps past year 5 and
            // stops before year 0. Adding a test with no valid date swaps past every dated test.
            for (int index = _participantTests.Count - 2; index >= 0; index--)
            {
                TestResult prevTestResult = _participantTests[index];
                int prevTestResultIndToModify = prevTestResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.TestDate) ? 0 : 1;

                // A new test with no valid date moves ahead of any dated test. Two undated tests
                // keep the order in which they were added.
                if (testResultIndToModify > prevTestResultIndToModify)
                {
                    _participantTests[index + 1] = prevTestResult;
                    _participantTests[index] = testResult;
                }
                else if (testResultIndToModify == prevTestResultIndToModify && testResultIndToModify == 0)
                {
                    // Two dated tests are swapped only when the new one is strictly earlier. Equal
                    // dates keep insertion order.
                    if (testResult.TestDate < prevTestResult.TestDate)
                    {
                        _participantTests[index + 1] = prevTestResult;
                        _participantTests[index] = testResult;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every dated test whose TestDate is on or after the given date. It scans from the
        /// end and stops at the first test that is undated or earlier, which works because the list
        /// is ordered.
        /// </summary>
        public void RemoveTestResultsAfter(DateTime inclusiveDateAfterWhichToRemoveTestResults)
        {
            for (int testInd = _participantTests.Count - 1; testInd >= 0; testInd--)
            {
                ParticipantInfo.TestResult testResult = _participantTests[testInd];

                // Undated tests sit at the front, so meeting one means every dated test has been
                // checked.
                if (!testResult.IsColumnValueValid(SpirometryDBInfo.TestResultsColumn.TestDate))
                    break;

                if (testResult.TestDate < inclusiveDateAfterWhichToRemoveTestResults)
                    break;

                _participantTests.RemoveAt(testInd);
            }
        }

        public int NumOfTests
        {
            get { return _participantTests.Count; }
        }

        /// <summary>
        /// testInd must lie in 0 .. NumOfTests - 1. List indexing throws
        /// ArgumentOutOfRangeException otherwise.
        /// </summary>
        public TestResult GetTestResult(int testInd)
        {
            return _participantTests[testInd];
        }

        /// <summary>
        /// With MOST_RECENT_HEIGHT, the loop keeps overwriting _height, so the height of the last
        /// test with a valid height is returned. Otherwise the mean of all valid heights is
        /// returned. If no height is valid, the last cached _height is returned unchanged.
        /// </summary>
        public float Height
        {
            get
            {
                // HeightTypeInUse is read through the Base_Lib settings type, so
                // Settings.CurrSettings must be an instance of that type or the cast throws. Since
                // dated tests are ascending, the height kept is that of the latest-dated test with
                // a valid height.
                if (((Base_Lib.Settings.Settings)Settings.CurrSettings).HeightTypeInUse == Base_Lib.Settings.Settings.HeightType.MOST_RECENT_HEIGHT)
                {
                    for (int testInd = 0; testInd <= NumOfTests - 1; testInd++)
                    {
                        ParticipantInfo.TestResult testResult = GetTestResult(testInd);

                        if (!testResult.HasInvalidHeightColumnValues)
                        {
                            _height = testResult.Height;
                        }
                    }

                    return _height;
                }

                float sumOfValidHeights = 0;
                int numOfValidHeights = 0;
                for (int testInd = 0; testInd <= NumOfTests - 1; testInd++)
                {
                    ParticipantInfo.TestResult testResult = GetTestResult(testInd);

                    if (!testResult.HasInvalidHeightColumnValues)
                    {
                        sumOfValidHeights += testResult.Height;
                        numOfValidHeights++;
                    }
                }

                if (numOfValidHeights > 0)
                    _height = sumOfValidHeights / numOfValidHeights;

                return _height;
            }
        }

        #endregion

        /// <summary>
        /// Written by ParticipantInfoStatistics.CalculateStatistics, and read with
        /// DetectableObstructions to tell a clear check from one that could not run.
        /// </summary>
        public ParticipantObstructions Obstructions
        {
            get { return _obstructions; }
            set { _obstructions = value; }
        }

        public ParticipantObstructions DetectableObstructions
        {
            get { return _detectableObstructions; }
            set { _detectableObstructions = value; }
        }

        #region Common Statistical Information

        /// <summary>
        /// -1 means CalculateNumOfTestResultsWithInvalidData has not run yet.
        /// </summary>
        protected int _numOfTestResultsWithInvalidData = -1;
        public int NumOfTestResultsWithInvalidData
        {
            get { return _numOfTestResultsWithInvalidData; }
        }

        /// <summary>
        /// Counts tests that cannot be analysed. If a required participant column is invalid, every
        /// test counts. Otherwise each test counts when it has an invalid required column or an
        /// invalid age.
        /// </summary>
        public void CalculateNumOfTestResultsWithInvalidData()
        {
            _numOfTestResultsWithInvalidData = 0;

            if (HasInvalidRequiredColumnValues)
            {
                // Entire participant info is invalid
                _numOfTestResultsWithInvalidData = NumOfTests;
            }
            else
            {
                foreach (ParticipantInfo.TestResult testResult in _participantTests)
                {
                    if (testResult.HasInvalidRequiredColumnValues)
                        _numOfTestResultsWithInvalidData++;
                }
            }
        }

        /// <value>
        /// The class maintaining all static participant info statistics for the current participant 
        /// and updating it when a new current participant is set.
        /// </value>
        protected static ParticipantInfoStatistics _currParticipantStatistics = new ParticipantInfoStatistics(true);

        /// <summary>
        /// Returns -1, meaning age unknown, when there is no birth date or when date is on or
        /// before the birth date. Otherwise the span is computed by
        /// HelperFunctions.CalculateNumOfYearsMonthsBetweenDates.
        /// </summary>
        public static float GetAgeAtDate(DateTime date, DateTime? dateOfBirth)
        {
            if (dateOfBirth == null || date <= dateOfBirth)
                return -1;

            return HelperFunctions.CalculateNumOfYearsMonthsBetweenDates((DateTime)dateOfBirth, date);
        }

        public float GetAgeAtDate(DateTime date)
        {
            return GetAgeAtDate(date, DateOfBirth);
        }

        public static ParticipantInfoStatistics CurrParticipantStatistics
        {
            get { return _currParticipantStatistics; }
        }

        #endregion Common Statistical Information

        #region Searching Test Results

        /// <summary>
        /// Searches backwards from startInd_Inclusive for the nearest test whose column is valid.
        /// It gives up when a test dated before minTestDate is reached, and returns null with index
        /// -1 when nothing is found.
        /// </summary>
        public TestResult FindPrevTestResultWithValidColValue(SpirometryDBInfo.TestResultsColumn column, int startInd_Inclusive, DateTime minTestDate, out int foundTestResultInd)
        {
            return FindNextOrPrevTestResultWithValidColValue(column, startInd_Inclusive, minTestDate, false, out foundTestResultInd);
        }

        /// <summary>
        /// Forward counterpart: it searches toward later tests and stops at the first test dated
        /// after maxTestDate.
        /// </summary>
        public TestResult FindNextTestResultWithValidColValue(SpirometryDBInfo.TestResultsColumn column, int startInd_Inclusive, DateTime maxTestDate, out int foundTestResultInd)
        {
            return FindNextOrPrevTestResultWithValidColValue(column, startInd_Inclusive, maxTestDate, true, out foundTestResultInd);
        }

        /// <summary>
        /// Shared search. It returns the first test in the walk direction whose column flag is
        /// valid, and reports its index through foundTestResultInd.
        /// </summary>
        protected TestResult FindNextOrPrevTestResultWithValidColValue(SpirometryDBInfo.TestResultsColumn column, int startInd_Inclusive, DateTime minOrMaxTestDate, bool searchForward, out int foundTestResultInd)
        {
            int numOfTests = NumOfTests;
            TestResult foundTestResult = null;
            foundTestResultInd = -1;

            int lastTestInd;
            int step;
            int testInd = startInd_Inclusive;

            // A start index past the end of the walk returns null at once. A negative start in a
            // forward search is not caught here and fails on the list access.
            if (searchForward)
            {
                lastTestInd = numOfTests - 1;
                step = 1;
                if (testInd > lastTestInd)
                    return null;
            }
            else
            {
                lastTestInd = 0;
                step = -1;
                if (testInd < lastTestInd)
                    return null;
            }

            while (true)
            {
                TestResult testResult = _participantTests[testInd];

                if (searchForward)
                {
                    // The date limit is checked before validity, so a test outside the date range
                    // ends the search even if its column is valid. The limit itself is inclusive.
                    if (testResult.TestDate > minOrMaxTestDate)
                        break;
                }
                else if (testResult.TestDate < minOrMaxTestDate)
                {
                    break;
                }

                if (testResult.IsColumnValueValid(column))
                {
                    foundTestResultInd = testInd;
                    foundTestResult = testResult;
                    break;
                }

                // Stops after the last or first index has been examined, so every index in range
                // is visited once.
                if (testInd == lastTestInd)
                    break;

                testInd += step;
            }

            return foundTestResult;
        }

        #endregion Searching Test Results

        #region Nested Class TestResult

        /// <summary>
        /// One spirometry test of a participant. It holds the parsed measurements, its own validity
        /// bits for test-specific columns, and raw copies of invalid values, which are needed to
        /// show them again in the data table.
        /// </summary>
        public class TestResult
        {
            #region Fields

            /// <summary>
            /// Back reference used for the column layout and for the birth date in AgeAtTestDate.
            /// </summary>
            protected ParticipantInfo _participantInfo;
            /// <summary>
            /// Exclusion set by the user. TestResultIsExcludedFromAnalysis adds to this the
            /// automatic exclusion for invalid required data.
            /// </summary>
            protected bool _testResultIsExcludedFromAnalysis;

            // Mandatory
            protected DateTime _testDate;
            /// <summary>
            /// -1 until a valid Age column value is read. It is only used when the participant has
            /// no birth date.
            /// </summary>
            protected float _ageAtTestDate = -1;
            /// <summary>
            /// Value passed in by the creator of the test. This class only stores it.
            /// </summary>
            protected int _orderAtWhichTestWasTaken;

            protected float _height;

            /// <summary>
            /// -1 until a valid value is read. The second readings below stay null when their
            /// column is absent or invalid.
            /// </summary>
            protected float _FEV1 = -1;
            protected float _FVC = -1;
            protected float? _FEV1_2;
            protected float? _FVC_2;
            protected string _Q_FEV1;
            protected string _Q_FVC;
            protected string _QTest;
            protected string _Oper;
            protected string _Provider;

            // No standard columns
            protected object[] _nonStandardColumns;

            // Invalid column values
            protected List<SpirometryDBInfo.ColumnValueInfo> _invalidColumnValues;
            /// <summary>
            /// Raw invalid participant-column values seen in this test's row. They are created only
            /// when needed and let PopulateParticipantTetsDataTable redisplay them.
            /// </summary>
            protected List<SpirometryDBInfo.ColumnValueInfo> _participantInfoInvalidColumnValues;
            /// <summary>
            /// Validity bits for test-specific columns only. Participant columns are never set
            /// here.
            /// </summary>
            private uint _invalidColumnsFlags;

            #endregion

            #region Construction- Initialization

            /// <summary>
            /// The non-standard array must be allocated before the row is applied, since
            /// ModifyTestResultFromDataRowValues writes into it by position.
            /// </summary>
            public TestResult(ParticipantInfo participantInfo, int orderAtWhichTestWasTaken, object[] testResultDataRowParsedValues, uint invalidColumnsFlags)
            {
                _participantInfo = participantInfo;

                _orderAtWhichTestWasTaken = orderAtWhichTestWasTaken;

                _nonStandardColumns = new object[_participantInfo.SpirometryDBInfo.NumOfNonStandardColumnsInTestsDataTable];
                ModifyTestResultFromDataRowValues(testResultDataRowParsedValues, invalidColumnsFlags);
            }


            /// <summary>
            /// Forbids setting column values that are already matched flags contained in invalidColumnsFlags.
            /// </summary>
            public void ModifyTestResultFromDataRowValues(object[] testResultDataRowParsedValues, uint invalidColumnsFlags)
            {
                SpirometryDBInfo spirometryDBInfo = _participantInfo.SpirometryDBInfo;

                int numOfColumnsInSpirometryTable = spirometryDBInfo.NumOfColumnsInTestsDatatable;

                // Building a test result out of a participant info ( invalidColumnsFlags equals flags set by participant info) must be done starting from the test specific columns
                // whereas building a test result out of a preexisting test result must start from participant info columns that are about to changed.
                int firstNonPartColInd;
                // Example: flags that mark only FEV1 invalid give no participant bits, so the loop
                // starts at the first test column. Flags that mark Sex invalid start it at 0, so
                // the raw Sex value is kept in _participantInfoInvalidColumnValues.
                if ((invalidColumnsFlags & SpirometryDBInfo.PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK) > 0)
                    firstNonPartColInd = 0; // Building test result from a participant info.
                else
                    firstNonPartColInd = spirometryDBInfo.NumOfParticipantInfoColumnsInTestsDataTable; // Building a test result out of a preexisting test result.

                // Varification of correct data setting is here
                for (int nonTestParticColInd = firstNonPartColInd; nonTestParticColInd < numOfColumnsInSpirometryTable; nonTestParticColInd++)
                {
                    // Walks to the last table column, so non-standard columns are refreshed on
                    // every call.
                    SpirometryDBInfo.ColumnInfo colInfo = spirometryDBInfo.GetColumnInfoAt(nonTestParticColInd);
                    object newParticipantDataColVal = testResultDataRowParsedValues[nonTestParticColInd];

                    if (colInfo.IsStandardColumn)
                    {
                        SpirometryDBInfo.StandardColumnInfo standardNonTestColumnInfo = (SpirometryDBInfo.StandardColumnInfo)colInfo;
                        SpirometryDBInfo.TestResultsColumn standardNonTestParticColumnInd = standardNonTestColumnInfo.Column;

                        // Validity is taken from the flags passed in, not from this test's stored
                        // bits.
                        bool newValueIsValid = SpirometryDBInfo.IsColumnValueValid(standardNonTestParticColumnInd, invalidColumnsFlags);

                        // Only test-specific columns update this test's own flags. Participant
                        // columns leave them untouched.
                        if (nonTestParticColInd >= spirometryDBInfo.NumOfParticipantInfoColumnsInTestsDataTable)
                            SpirometryDBInfo.SetColumnValidityStatus(newValueIsValid, standardNonTestParticColumnInd, ref _invalidColumnsFlags);

                        if (newValueIsValid == false)
                        {

                            // An invalid value is kept if its column is required, even when blank.
                            // An optional column is kept only when its value is non-blank after
                            // trimming. Blank optional values are dropped.
                            if (SpirometryDBInfo.IsColumnValueRequired(standardNonTestParticColumnInd) ||
                                (newParticipantDataColVal != null && newParticipantDataColVal.ToString().Trim() != String.Empty))
                            {
                                SpirometryDBInfo.ColumnValueInfo columnValue = new SpirometryDBInfo.ColumnValueInfo(standardNonTestColumnInfo, newParticipantDataColVal);

                                List<SpirometryDBInfo.ColumnValueInfo> columListToAddInvalidColumnValueInfo = null;

                                // Add column value pair to invalid columns
                                if (nonTestParticColInd < spirometryDBInfo.NumOfParticipantInfoColumnsInTestsDataTable)
                                {
                                    // So that this TestResult can be utilized after all
                                    if (_participantInfoInvalidColumnValues == null)
                                        _participantInfoInvalidColumnValues = new List<SpirometryDBInfo.ColumnValueInfo>(1);

                                    // Participant-position invalid values go to a separate list,
                                    // so PopulateParticipantTetsDataTable can ignore them once the
                                    // participant is valid.
                                    columListToAddInvalidColumnValueInfo = _participantInfoInvalidColumnValues;
                                }
                                else
                                {
                                    // Normal behavior
                                    if (_invalidColumnValues == null)
                                        _invalidColumnValues = new List<SpirometryDBInfo.ColumnValueInfo>(1);

                                    columListToAddInvalidColumnValueInfo = _invalidColumnValues;
                                }

                                // Values are appended and never cleared, so repeated calls with
                                // invalid data add further entries.
                                columListToAddInvalidColumnValueInfo.Add(columnValue);
                            }

                        }
                        else if (nonTestParticColInd >= spirometryDBInfo.NumOfParticipantInfoColumnsInTestsDataTable &&
                                 newParticipantDataColVal != null && newParticipantDataColVal.ToString() != String.Empty)
                        {
                            // Each branch unboxes, so the parsed value must be the exact type:
                            // float for Height and Age, DateTime for TestDate, int for the four
                            // FEV and FVC volumes, and string for the rest. The ints are then
                            // widened to float.
                            if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Height) _height = (float)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Age) _ageAtTestDate = (float)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.TestDate) _testDate = (DateTime)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FEV1) _FEV1 = (int)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FVC) _FVC = (int)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FEV12) _FEV1_2 = (int)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.FVC2) _FVC_2 = (int)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.QFEV1) _Q_FEV1 = (string)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.QFVC) _Q_FVC = (string)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.QTest) _QTest = (string)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Oper) _Oper = (string)newParticipantDataColVal;
                            else if (standardNonTestParticColumnInd == SpirometryDBInfo.TestResultsColumn.Provider) _Provider = (string)newParticipantDataColVal;
                        }

                    }
                    else
                    {
                        // Non-standard columns come after all standard ones. Table position minus
                        // NumOfStandardColumnsInTestsDataTable gives the slot in
                        // _nonStandardColumns.
                        _nonStandardColumns[nonTestParticColInd - spirometryDBInfo.NumOfStandardColumnsInTestsDataTable] = newParticipantDataColVal;
                    }
                }
            }


            #endregion

            #region Column Validity Checks

            public bool IsColumnValueValid(SpirometryDBInfo.TestResultsColumn column)
            {
                return SpirometryDBInfo.IsColumnValueValid(column, _invalidColumnsFlags);
            }

            public bool HasInvalidRequiredColumnValues
            {
                // A test also counts as having invalid required data when its age fails
                // SpirometryDBInfo.IsAgeValid, including the -1 returned when the age is unknown.
                get { return !SpirometryDBInfo.IsAgeValid(AgeAtTestDate) || (_invalidColumnsFlags & SpirometryDBInfo.REQUIRED_COLUMNS_MASK) != 0; }
            }

            public bool HasInvalidHeightColumnValues
            {
                get
                {
                    // Checks the stored height with SpirometryDBInfo.IsHeightValid. It does not
                    // read the Height column flag.
                    if (!SpirometryDBInfo.IsHeightValid(_height))
                        return true;

                    return false;
                }
            }


            public bool TestResultIsExcludedFromAnalysis
            {
                // Tests with invalid required data always report as excluded, whatever was set.
                get { return _testResultIsExcludedFromAnalysis || HasInvalidRequiredColumnValues; }
                set
                {
                    // The setter is ignored for such tests, so they cannot be brought back into
                    // the analysis by hand.
                    if (HasInvalidRequiredColumnValues)
                        return;

                    _testResultIsExcludedFromAnalysis = value;
                }
            }

            public List<SpirometryDBInfo.ColumnValueInfo> InvalidColumnValues
            {
                get { return _invalidColumnValues; }
            }

            public List<SpirometryDBInfo.ColumnValueInfo> ParticipantInfoInvalidColumnValues
            {
                get { return _participantInfoInvalidColumnValues; }
            }

            /// <summary>
            /// index is 0-based among non-standard columns, valid from 0 to
            /// NumOfNonStandardColumnsInTestsDataTable - 1.
            /// </summary>
            public object GetNonStandardColumnValueAt(int index)
            {
                return _nonStandardColumns[index];
            }
            #endregion

            #region Properties

            public ParticipantInfo ParticipantInfo
            {
                get { return _participantInfo; }
            }

            /// <summary>
            /// Keeps DateTime's default value unless a valid TestDate was read. Check the TestDate
            /// column flag before trusting it.
            /// </summary>
            public DateTime TestDate
            {
                get { return _testDate; }
            }

            protected static uint _AGE_FLAG_SET_VALID_MASK = 0xFFFFFEFF;
            public float AgeAtTestDate
            {
                get
                {
                    // A birth date on the participant takes priority, and the age is computed from
                    // it and the test date. That can give -1 when the test date is not after the
                    // birth date. Only without a birth date is the age read from the row used.
                    if (ParticipantInfo.DateOfBirth != null)
                        return ParticipantInfo.GetAgeAtDate(TestDate);

                    return _ageAtTestDate;
                }
            }

            /// <summary>
            /// Set without validation. HasInvalidHeightColumnValues checks whatever value is
            /// stored.
            /// </summary>
            public float Height
            {
                get { return _height; }
                set
                {
                    _height = value;
                }
            }

            public float FEV1
            {
                get { return _FEV1; }
                set
                {
                    _FEV1 = value;
                }
            }
            public float FVC
            {
                get { return _FVC; }
                set
                {
                    _FVC = value;
                }
            }
            public float? FEV1_2
            {
                get { return _FEV1_2; }
                set
                {
                    _FEV1_2 = value;
                }
            }
            public float? FVC_2
            {
                get { return _FVC_2; }
                set
                {
                    _FVC_2 = value;
                }
            }
            public string Q_FEV1
            {
                get { return _Q_FEV1; }
                set { _Q_FEV1 = value; }
            }
            public string Q_FVC
            {
                get { return _Q_FVC; }
                set { _Q_FVC = value; }
            }
            public string QTest
            {
                get { return _QTest; }
                set { _QTest = value; }
            }
            public string Oper
            {
                get { return _Oper; }
                set { _Oper = value; }
            }
            public string Provider
            {
                get { return _Provider; }
                set { _Provider = value; }
            }

            public int OrderAtWhichTestWasTaken
            {
                get { return _orderAtWhichTestWasTaken; }
            }

            #endregion
        }

        #endregion

        #region Nested Class ParticipantInfoStatistics

        /// <summary>
        /// Analysis of one current participant at a time. It holds the list of tests used, summary
        /// values, regression engines over chosen windows of that list, and the obstruction checks
        /// derived from them.
        /// </summary>
        public class ParticipantInfoStatistics
        {
            #region Nested Class RegressionAnalysisResultsForTestResult

            /// <summary>
            /// Pairs a cloned regression result with the test that ended its window, so charts can
            /// plot each result at that test.
            /// </summary>
            public class RegressionAnalysisResultsForTestResult
            {
                #region Fields

                protected TestResult _lastTestResultUsedInRegression;

                protected RegressionAnalysisResults _regrAnalysisResults;

                #endregion Fields

                #region Construction - Initialization

                public RegressionAnalysisResultsForTestResult(TestResult lastTestResultUsedInRegression, RegressionAnalysisResults regrAnalysisResults)
                {
                    _regrAnalysisResults = regrAnalysisResults;
                    _lastTestResultUsedInRegression = lastTestResultUsedInRegression;
                }

                #endregion Construction- Initialization

                #region Properties

                public TestResult LastTestResultUsedInRegression
                {
                    get { return _lastTestResultUsedInRegression; }
                }

                public RegressionAnalysisResults RegrAnalysisResults
                {
                    get { return _regrAnalysisResults; }
                }

                #endregion Properties
            }

            #endregion

            #region Nested Class ParticipantInfoLinearRegressionEngine

            /// <summary>
            /// Regression engine that feeds the included tests at indices
            /// _firstIndInUnderlyingArray through _lastIndInUnderlyingArray, inclusive, one per
            /// step. Subclasses choose which values each test supplies.
            /// </summary>
            public abstract class ParticipantInfoLinearRegressionEngine : LinearRegressionEngine
            {
                #region Fields

                protected int _firstIndInUnderlyingArray;
                protected int _currIndInUnderlyingArray;
                /// <summary>
                /// -1 gives an empty window until a reset sets real bounds.
                /// </summary>
                protected int _lastIndInUnderlyingArray = -1;

                protected ParticipantInfoStatistics _participantInfoStatistics;

                #endregion Fields

                #region Abstracts

                /// <summary>
                /// Sets currTestVariableValues array values to neccessary values.
                /// This array is used for processing
                /// </summary>
                protected abstract void SetRegressionDataFromTest(TestResult testResult);

                #endregion Abstracts

                #region Construction - Initialization

                public ParticipantInfoLinearRegressionEngine(int numOfVariables, ParticipantInfoStatistics participantInfoStatistics)
                    : base(numOfVariables)
                {
                    _participantInfoStatistics = participantInfoStatistics;
                }

                /// <summary>
                /// Default window: every included test, from index 0 to
                /// NumOfTestsIncludedInAnalysis - 1.
                /// </summary>
                public override void ResetRegressionEngine()
                {
                    ResetRegressionEngine(0, _participantInfoStatistics.NumOfTestsIncludedInAnalysis - 1);
                }

                /// <summary>
                /// Resets the base state, then sets the window. Example: (2, 5) feeds included
                /// tests 2, 3, 4 and 5.
                /// </summary>
                public void ResetRegressionEngine(int firstIndInUnderlyingArray, int lastIndInUnderlyingArray)
                {
                    base.ResetRegressionEngine();

                    _firstIndInUnderlyingArray = firstIndInUnderlyingArray;
                    _lastIndInUnderlyingArray = lastIndInUnderlyingArray;
                }
                #endregion Construction- Initialization

                #region Iteration Access Methods

                /// <summary>
                /// Rewinds to the first index of the window, so each new pass goes over the same
                /// tests again.
                /// </summary>
                protected sealed override void ResetArrayForNewIteration()
                {
                    _currIndInUnderlyingArray = _firstIndInUnderlyingArray;
                }

                /// <summary>
                /// Returns false once the index has passed the window's end. Otherwise it loads the
                /// current test's values and moves forward one step.
                /// </summary>
                protected sealed override bool InitializeNextTestVariableValues()
                {
                    int numOfTestsIncludedInAnalysis = _participantInfoStatistics.NumOfTestsIncludedInAnalysis;

                    if (_currIndInUnderlyingArray > _lastIndInUnderlyingArray)
                    {
                        return false;
                    }

                    // Indices are into ParticipantInfoStatistics' included-tests list, which is
                    // ordered oldest first.
                    TestResult testResult = _participantInfoStatistics.GetTestIncludedInAnalysis(_currIndInUnderlyingArray);

                    SetRegressionDataFromTest(testResult);

                    _currIndInUnderlyingArray++;

                    return true;
                }

                #endregion Iteration Access Methods
            }

            public class ParticipantInfoLinearRegressionEngine_FEV1_Age : ParticipantInfoLinearRegressionEngine
            {
                private bool _useRelativeFEV1Values;

                public ParticipantInfoLinearRegressionEngine_FEV1_Age(ParticipantInfoStatistics participantInfoStatistics, bool useRelativeFEV1Values)
                    : base(2, participantInfoStatistics)
                {
                    _useRelativeFEV1Values = useRelativeFEV1Values;
                }

                /// <summary>
                /// Slot 0 holds FEV1 and slot 1 holds the age at test, so the fitted slope is FEV1
                /// change per year of age.
                /// </summary>
                protected override void SetRegressionDataFromTest(TestResult testResult)
                {
                    _currTestVariableValues[1] = testResult.AgeAtTestDate;
                    _currTestVariableValues[0] = testResult.FEV1;

                    // In relative mode FEV1 is divided by SpirolaFormulas.FindBaseFEV1 for these
                    // statistics, so the mean square error and the slope become ratios rather than
                    // volumes.
                    if (_useRelativeFEV1Values)
                        _currTestVariableValues[0] /= SpirolaFormulas.FindBaseFEV1(_participantInfoStatistics);
                }

            }

            public class ParticipantInfoLinearRegressionEngine_FVC_Age : ParticipantInfoLinearRegressionEngine
            {
                private bool _useRelativeFVCValues;

                public ParticipantInfoLinearRegressionEngine_FVC_Age(ParticipantInfoStatistics participantInfoStatistics, bool useRelativeFVCValues)
                    : base(2, participantInfoStatistics)
                {
                    _useRelativeFVCValues = useRelativeFVCValues;
                }

                /// <summary>
                /// Same layout as the FEV1 engine, with FVC in slot 0 and the age in slot 1.
                /// </summary>
                protected override void SetRegressionDataFromTest(TestResult testResult)
                {
                    _currTestVariableValues[1] = testResult.AgeAtTestDate;
                    _currTestVariableValues[0] = testResult.FVC;

                    if (_useRelativeFVCValues)
                        _currTestVariableValues[0] /= SpirolaFormulas.FindBaseFVC(_participantInfoStatistics);
                }

            }
            #endregion Nested Class ParticipantInfoLinearRegressionEngine

            #region Fields

            /// <summary>
            /// When true, the rate-of-decline engines and their result lists exist. When false,
            /// they stay null.
            /// </summary>
            protected bool _isUsedForIndividualCharts;

            /// <summary>
            /// Participant whose tests were last analysed. SetParticipantInfo compares it by
            /// reference.
            /// </summary>
            protected ParticipantInfo _currParticipantInfo;
            /// <summary>
            /// Tests used in the analysis, oldest first after CalculateStatistics reverses the
            /// list. Undated tests are not filtered out here; only excluded tests are left out.
            /// </summary>
            protected List<TestResult> _testsIncludedInAnalysis = new List<TestResult>(30);
            /// <summary>
            /// Results over windows from the first included test to each later test. Each holds a
            /// window spanning at least 4 years.
            /// </summary>
            protected List<RegressionAnalysisResultsForTestResult> _regrResultsForLastYears;
            /// <summary>
            /// For each end test, the result over the shortest window ending at it that reaches
            /// back at least 8 years.
            /// </summary>
            protected List<RegressionAnalysisResultsForTestResult> _regrResultsForLast_N_Years;

            protected List<RegressionAnalysisResultsForTestResult> _regrResultsForLastYearsFVC;
            protected List<RegressionAnalysisResultsForTestResult> _regrResultsForLast_N_YearsFVC;

            /// <summary>
            /// Index of the first included test in the trailing window of at least 8 years, or -1
            /// when no such window exists.
            /// </summary>
            protected int _firstTestIndWithinLastNYearTests;

            /// <summary>
            /// Range of FEV1 and FVC over valid tests, including second readings. -1 means no valid
            /// test was seen.
            /// </summary>
            protected float _minValidFEV1;
            protected float _maxValidFEV1;
            protected float _minValidFVC;
            protected float _maxValidFVC;

            #region Statistics Calculated From Whole History of Tests

            /// <summary>
            /// Years from the oldest to the newest included test. 0 when only one test is included.
            /// </summary>
            protected float _numOfYearsBetweenFirstAndLastTests;
            protected float _numOfYearsBetweenFirstAndLastTests_Last_N_Years;

            /// <summary>
            /// Mean square error of the full-history regressions, and of the relative regressions
            /// for the _Rel fields. -1 when not computed.
            /// </summary>
            protected float _withinPersonVariation_FEV1;
            protected float _withinPersonVariation_FVC;
            protected float _withinPersonVariation_FEV1_Rel;
            protected float _withinPersonVariation_FVC_Rel;

            /// <summary>
            /// 95% limits for the newest included test's FEV1, from
            /// SpirolaFormulas.GetLowerAndUpper_X_PercentCYLADORLimits.
            /// </summary>
            protected float _lower95PercConfLimitAtLastTestAge;
            protected float _upper95PercConfLimitAtLastTestAge;

            #region Confidence Limits of Diff Types

            protected float _lowerConfLimit_LLN_FEV1;
            protected float _lowerConfLimit_LLN_FVC;

            protected float _lowerConfLimit_01_PercentNormal_FEV1;
            protected float _lowerConfLimit_01_PercentNormal_FVC;
            protected float _lowerConfLimit_01_PercentNormal_FEV1_Age70;

            protected float _lowerConfLimit_LLN_FEV1_FVC_Ratio;

            #endregion

            #region Rate of Decline

            protected float _regrSlopeConfIntervalLowerBound;
            protected float _regrSlopeConfIntervalUpperBound;
            protected float _regrSlopeConfIntervalLowerBound_Last_N_Years;
            protected float _regrSlopeConfIntervalUpperBound_Last_N_Years;

            protected float _regrSlopeConfIntervalLowerBoundFVC;
            protected float _regrSlopeConfIntervalUpperBoundFVC;
            protected float _regrSlopeConfIntervalLowerBound_Last_N_YearsFVC;
            protected float _regrSlopeConfIntervalUpperBound_Last_N_YearsFVC;

            #endregion Rate of Decline

            #endregion Statistics Calculated From Whole History of Tests

            #region Linear Regression Analysis

            /// <summary>
            /// Full-history FEV1 and FVC engines, in absolute and relative form. They are reset on
            /// every CalculateStatistics run and run only when RegressionAnalysisiShouldBeRun is
            /// true.
            /// </summary>
            protected ParticipantInfoLinearRegressionEngine_FEV1_Age _linearRegressionEngine_FEV1_Age;
            protected ParticipantInfoLinearRegressionEngine_FEV1_Age _linearRegressionEngine_FEV1_Age_Rel;
            protected ParticipantInfoLinearRegressionEngine_FVC_Age _linearRegressionEngine_FVC_Age;
            protected ParticipantInfoLinearRegressionEngine_FVC_Age _linearRegressionEngine_FVC_Age_Rel;

            protected ParticipantInfoLinearRegressionEngine_FEV1_Age _linearRegressionEngine_FEV1_Age_LastYears;
            protected ParticipantInfoLinearRegressionEngine_FVC_Age _linearRegressionEngine_FVC_Age_LastYears;

            /// <summary>
            /// Reused for every window in the rate-of-decline loop. Their results are cloned before
            /// the next reset.
            /// </summary>
            protected ParticipantInfoLinearRegressionEngine_FEV1_Age _linearRegressionEngine_RateOfDecline;
            protected ParticipantInfoLinearRegressionEngine_FVC_Age _linearRegressionEngine_RateOfDeclineFVC;

            #endregion Linear Regression Analysis

            #endregion Fields

            #region Construction- Initialization

            /// <summary>
            /// The four full-history engines and the two trailing-window engines are always built.
            /// Only chart mode adds the rate-of-decline engines and lists.
            /// </summary>
            public ParticipantInfoStatistics(bool isUsedForIndividualCharts)
            {
                _isUsedForIndividualCharts = isUsedForIndividualCharts;

                if (_isUsedForIndividualCharts)
                {
                    _regrResultsForLastYears = new List<RegressionAnalysisResultsForTestResult>(20);
                    _regrResultsForLast_N_Years = new List<RegressionAnalysisResultsForTestResult>(20);

                    _linearRegressionEngine_RateOfDecline = new ParticipantInfoLinearRegressionEngine_FEV1_Age(this, false);

                    _regrResultsForLastYearsFVC = new List<RegressionAnalysisResultsForTestResult>(20);
                    _regrResultsForLast_N_YearsFVC = new List<RegressionAnalysisResultsForTestResult>(20);

                    _linearRegressionEngine_RateOfDeclineFVC = new ParticipantInfoLinearRegressionEngine_FVC_Age(this, false);
                }

                _linearRegressionEngine_FEV1_Age = new ParticipantInfoLinearRegressionEngine_FEV1_Age(this, false);
                _linearRegressionEngine_FEV1_Age_Rel = new ParticipantInfoLinearRegressionEngine_FEV1_Age(this, true);
                _linearRegressionEngine_FVC_Age = new ParticipantInfoLinearRegressionEngine_FVC_Age(this, false);
                _linearRegressionEngine_FVC_Age_Rel = new ParticipantInfoLinearRegressionEngine_FVC_Age(this, true);

                _linearRegressionEngine_FEV1_Age_LastYears = new ParticipantInfoLinearRegressionEngine_FEV1_Age(this, false);
                _linearRegressionEngine_FVC_Age_LastYears = new ParticipantInfoLinearRegressionEngine_FVC_Age(this, false);
            }

            /// <summary>
            /// Needs at least 2 included tests spanning at least 4 years. Example: 3 tests over 3.5
            /// years does not qualify.
            /// </summary>
            public bool RegressionAnalysisiShouldBeRun
            {
                get { return NumOfTestsIncludedInAnalysis >= 2 && NumOfYearsBetweenFirstAndLastTests >= 4; }
            }

            /// <summary>
            /// The trailing window needs at least 2 tests spanning at least 8 years.
            /// </summary>
            protected bool RegressionAnalysisForLast_N_Years_ShouldRun
            {
                get { return NumOfTestsIncludedInAnalysis_Last_N_Years >= 2 && NumOfYearsBetweenFirstAndLastTests_Last_N_Years >= 8; }
            }

            #endregion Construction- Initialization

            #region Properties

            public int NumOfTestsIncludedInAnalysis
            {
                get { return _testsIncludedInAnalysis.Count; }
            }

            public float NumOfYearsBetweenFirstAndLastTests
            {
                get { return _numOfYearsBetweenFirstAndLastTests; }
            }

            public int NumOfTestsIncludedInAnalysis_Last_N_Years
            {
                get
                {
                    // Example: 10 included tests with the window starting at index 6 gives 4
                    // tests. A start of -1 gives 0.
                    if (_firstTestIndWithinLastNYearTests < 0)
                        return 0;

                    return NumOfTestsIncludedInAnalysis - _firstTestIndWithinLastNYearTests;
                }
            }

            public float NumOfYearsBetweenFirstAndLastTests_Last_N_Years
            {
                get { return _numOfYearsBetweenFirstAndLastTests_Last_N_Years; }
            }

            public float Lower95PercConfLimitAtLastTestAge
            {
                get { return _lower95PercConfLimitAtLastTestAge; }
            }

            public float Upper95PercConfLimitAtLastTestAge
            {
                get { return _upper95PercConfLimitAtLastTestAge; }
            }

            #region Confidence Limits of Diff Types

            public float LowerConfLimit_LLN_FEV1
            {
                get { return _lowerConfLimit_LLN_FEV1; }
            }

            public float LowerConfLimit_LLN_FVC
            {
                get { return _lowerConfLimit_LLN_FVC; }
            }

            public float LowerConfLimit_01_PercentNormal_FEV1
            {
                get { return _lowerConfLimit_01_PercentNormal_FEV1; }
            }

            public float LowerConfLimit_01_PercentNormal_FVC
            {
                get { return _lowerConfLimit_01_PercentNormal_FVC; }
            }

            public float LowerConfLimit_01_PercentNormal_FEV1_Age70
            {
                get { return _lowerConfLimit_01_PercentNormal_FEV1_Age70; }
            }

            public float LowerConfLimit_LLN_FEV1_FVC_Ratio
            {
                get { return _lowerConfLimit_LLN_FEV1_FVC_Ratio; }
            }

            #endregion

            #region Rate of Decline

            public float RegrSlopeConfIntervalLowerBound
            {
                get { return _regrSlopeConfIntervalLowerBound; }
            }

            public float RegrSlopeConfIntervalUpperBound
            {
                get { return _regrSlopeConfIntervalUpperBound; }
            }

            public float RegrSlopeConfIntervalLowerBound_Last_N_Years
            {
                get { return _regrSlopeConfIntervalLowerBound_Last_N_Years; }
            }

            public float RegrSlopeConfIntervalUpperBound_Last_N_Years
            {
                get { return _regrSlopeConfIntervalUpperBound_Last_N_Years; }
            }

            #endregion Rate of Decline

            #endregion Properties

            #region Tests Access Methods

            public TestResult GetTestIncludedInAnalysis(int testInd)
            {
                return _testsIncludedInAnalysis[testInd];
            }

            public ParticipantInfo CurrParticipantInfo
            {
                get { return _currParticipantInfo; }
            }

            #endregion Tests Access Methods

            #region Core Analysis Methods

            /// <summary>
            /// Makes participantInfo current. Statistics are recomputed only when it differs by
            /// reference from the previous one, or when forced.
            /// </summary>
            public void SetParticipantInfo(ParticipantInfo participantInfo, bool forceStatsCalculation)
            {
                ParticipantInfo prevParticipantInfo = CurrParticipantInfo;
                _currParticipantInfo = participantInfo;

                if (forceStatsCalculation || prevParticipantInfo != _currParticipantInfo)
                    CalculateStatistics();
            }

            /// <summary>
            /// Recalculates all statistics of the current participant.
            /// </summary>
            public void CalculateStatistics()
            {
                // With no participant, or no data loaded yet, no tests are included and the rest
                // of the previous statistics stay in place.
                _testsIncludedInAnalysis.Clear();
                if (CurrParticipantInfo == null || !CurrParticipantInfo.SpirometryDBInfo.IsDataLoaded)
                    return;

                // Chart result lists are emptied here and refilled only when the regressions run
                // further down.
                if (_isUsedForIndividualCharts)
                {
                    _regrResultsForLastYears.Clear();
                    _regrResultsForLast_N_Years.Clear();
                    _regrResultsForLastYearsFVC.Clear();
                    _regrResultsForLast_N_YearsFVC.Clear();
                }

                #region Calculate Test Statistics

                // -1 marks that no valid test has been seen yet. The first valid test replaces it.
                _minValidFEV1 = -1;
                _maxValidFEV1 = -1;
                _minValidFVC = -1;
                _maxValidFVC = -1;

                TestResult firstIncludedTest;
                TestResult lastIncludedTest = null;

                // The local index counts positions in the newest-first list built below. It is
                // converted to an oldest-first index after the list is reversed.
                _firstTestIndWithinLastNYearTests = -1;
                _numOfYearsBetweenFirstAndLastTests_Last_N_Years = 0;
                int firstTestIndWithinLastNYearTests = -1;

                #region Loop For Statistics Calculated From Whole History of Tests
                // Goes over every test, excluded ones included, so MostRecentHeight is the valid
                // height of the last test in list order.
                for (int testInd = 0; testInd <= _currParticipantInfo.NumOfTests - 1; testInd++)
                {
                    ParticipantInfo.TestResult testResult = _currParticipantInfo.GetTestResult(testInd);
                    if (!testResult.HasInvalidHeightColumnValues)
                        _mostRecentHeight = testResult.Height;
                }

                float sumOfValidHeights = 0;
                int numOfValidHeights = 0;
                // Walks from the newest test back to the oldest, so the first included test met is
                // the newest one.
                for (int testInd = _currParticipantInfo.NumOfTests - 1; testInd >= 0; testInd--)
                {
                    ParticipantInfo.TestResult currParticipTestResult = _currParticipantInfo.GetTestResult(testInd);

                    if (!currParticipTestResult.HasInvalidHeightColumnValues)
                    {
                        sumOfValidHeights += currParticipTestResult.Height;
                        numOfValidHeights++;
                    }

                    // Tests with invalid required data add nothing to the ranges or the included
                    // list. Their height has already been counted above.
                    if (currParticipTestResult.HasInvalidRequiredColumnValues)
                        continue;

                    // The first valid test sets both minimum and maximum. Later tests widen the
                    // range.
                    if (_minValidFEV1 < 0)
                    {
                        _minValidFEV1 = currParticipTestResult.FEV1;
                        _maxValidFEV1 = _minValidFEV1;
                        _minValidFVC = currParticipTestResult.FVC;
                        _maxValidFVC = _minValidFVC;
                    }
                    else
                    {
                        // The else-if is sound because minimum never exceeds maximum, so a value
                        // below the minimum cannot also be above the maximum.
                        if (currParticipTestResult.FEV1 < _minValidFEV1)
                            _minValidFEV1 = currParticipTestResult.FEV1;
                        else if (currParticipTestResult.FEV1 > _maxValidFEV1)
                            _maxValidFEV1 = currParticipTestResult.FEV1;

                        if (currParticipTestResult.FVC < _minValidFVC)
                            _minValidFVC = currParticipTestResult.FVC;
                        else if (currParticipTestResult.FVC > _maxValidFVC)
                            _maxValidFVC = currParticipTestResult.FVC;
                    }

                    // Second readings widen the same range. A null second reading is ignored.
                    if ((currParticipTestResult.FEV1_2 != null) &&
                        ((float)currParticipTestResult.FEV1_2 < _minValidFEV1) && currParticipTestResult.FEV1_2 != null)
                        _minValidFEV1 = (float)currParticipTestResult.FEV1_2;
                    else
                        if ((currParticipTestResult.FEV1_2 != null) &&
                            ((float)currParticipTestResult.FEV1_2 > _maxValidFEV1) && currParticipTestResult.FEV1_2 != null)
                            _maxValidFEV1 = (float)currParticipTestResult.FEV1_2;

                    if ((currParticipTestResult.FVC_2 != null) &&
                        ((float)currParticipTestResult.FVC_2 < _minValidFVC) && currParticipTestResult.FVC_2 != null)
                        _minValidFVC = (float)currParticipTestResult.FVC_2;
                    else
                        if ((currParticipTestResult.FVC_2 != null) &&
                            ((float)currParticipTestResult.FVC_2 > _maxValidFVC) && currParticipTestResult.FVC_2 != null)
                            _maxValidFVC = (float)currParticipTestResult.FVC_2;

                    // Excluded tests still count for the ranges and heights, but are left out of
                    // the regressions and checks.
                    if (!currParticipTestResult.TestResultIsExcludedFromAnalysis)
                    {
                        if (lastIncludedTest == null)
                        {
                            lastIncludedTest = currParticipTestResult;
                        }
                        else if (firstTestIndWithinLastNYearTests < 0)
                        {
                            // When an older test is at least 8 years before the newest included
                            // test, its position becomes the start of the trailing window.
                            // Example: tests at years 0, 2, 6 and 10, taken newest first, meet
                            // year 2 at position 2, which is 8 years before year 10.
                            if (HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(currParticipTestResult.TestDate, lastIncludedTest.TestDate) >= 8)
                                firstTestIndWithinLastNYearTests = _testsIncludedInAnalysis.Count;
                        }

                        _testsIncludedInAnalysis.Add(currParticipTestResult);
                    }
                }

                // The mean covers every test with a valid height, excluded ones included.
                if (numOfValidHeights > 0)
                    _meanHeight = sumOfValidHeights / numOfValidHeights;

                // After the reversal the list runs oldest first, as the engines and indexing below
                // expect.
                _testsIncludedInAnalysis.Reverse();

                int numOfTestsIncludedInAnalysis = NumOfTestsIncludedInAnalysis;

                // Position 0 is always the newest test, so a positive value means a start was
                // found. Continuing the example, 4 tests and position 2 give index 4 - 2 - 1 = 1
                // (year 2), and a span of 8 years.
                if (firstTestIndWithinLastNYearTests > 0)
                {
                    _firstTestIndWithinLastNYearTests = numOfTestsIncludedInAnalysis - firstTestIndWithinLastNYearTests - 1;
                    _numOfYearsBetweenFirstAndLastTests_Last_N_Years = HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(_testsIncludedInAnalysis[_firstTestIndWithinLastNYearTests].TestDate,
                                                                                                               _testsIncludedInAnalysis[_testsIncludedInAnalysis.Count - 1].TestDate);
                }
                #endregion

                // Windows are reset even when no regression will run, so the
                // RegressionWasRunSuccessuly checks below refer to this participant.
                LinearRegressionEngine_FEV1_Age.ResetRegressionEngine();
                LinearRegressionEngine_FEV1_Age_Rel.ResetRegressionEngine();
                LinearRegressionEngine_FVC_Age.ResetRegressionEngine();
                LinearRegressionEngine_FVC_Age_Rel.ResetRegressionEngine();

                // The trailing engines cover _firstTestIndWithinLastNYearTests through the newest
                // included test.
                LinearRegressionEngine_FEV1_Age_LastYears.ResetRegressionEngine(_firstTestIndWithinLastNYearTests, NumOfTestsIncludedInAnalysis - 1);
                LinearRegressionEngine_FVC_Age_LastYears.ResetRegressionEngine(_firstTestIndWithinLastNYearTests, NumOfTestsIncludedInAnalysis - 1);

                // Placeholder values that remain whenever the matching interval is not computed
                // below.
                _regrSlopeConfIntervalLowerBound = -1;
                _regrSlopeConfIntervalUpperBound = -2;
                _regrSlopeConfIntervalLowerBoundFVC = -1;
                _regrSlopeConfIntervalUpperBoundFVC = -2;
                _regrSlopeConfIntervalLowerBound_Last_N_Years = -1;
                _regrSlopeConfIntervalUpperBound_Last_N_Years = -1;

                _regrSlopeConfIntervalLowerBound_Last_N_YearsFVC = -1;
                _regrSlopeConfIntervalUpperBound_Last_N_YearsFVC = -1;


                _withinPersonVariation_FEV1 = -1;
                _withinPersonVariation_FEV1_Rel = -1;
                _withinPersonVariation_FVC = -1;
                _withinPersonVariation_FVC_Rel = -1;

                // Only the FVC limit is reset here. The other LLN limits keep their previous value
                // unless a check below assigns them.
                _lowerConfLimit_LLN_FVC = -1;

                // Everything below needs at least one included test. With none, values assigned
                // only inside this block keep their earlier contents, the obstruction bits
                // included.
                if (numOfTestsIncludedInAnalysis > 0)
                {
                    firstIncludedTest = _testsIncludedInAnalysis[0];

                    // The span is measured from the oldest included test to the newest.
                    if (numOfTestsIncludedInAnalysis < 2)
                        _numOfYearsBetweenFirstAndLastTests = 0;
                    else
                        _numOfYearsBetweenFirstAndLastTests = HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(firstIncludedTest.TestDate, lastIncludedTest.TestDate);

                    if (RegressionAnalysisiShouldBeRun)
                    {
                        LinearRegressionEngine_FEV1_Age.RunRegression();
                        LinearRegressionEngine_FEV1_Age_Rel.RunRegression();
                        LinearRegressionEngine_FVC_Age.RunRegression();
                        LinearRegressionEngine_FVC_Age_Rel.RunRegression();

                        // The trailing-window regressions also need the full-history ones to
                        // qualify.
                        if (RegressionAnalysisForLast_N_Years_ShouldRun)
                        {
                            LinearRegressionEngine_FEV1_Age_LastYears.RunRegression();
                            LinearRegressionEngine_FVC_Age_LastYears.RunRegression();
                        }

                        #region Calculate and Sort Regression Results for Decline by different time intervals
                        if (_isUsedForIndividualCharts)
                        {
                            // Each included test from the newest down to index 1 is tried as a
                            // window end. The loop stops at the first end less than 4 years after
                            // the oldest test, since every earlier end is even closer.
                            for (int i = numOfTestsIncludedInAnalysis - 1; i > 0; i--)
                            {
                                TestResult result1 = _testsIncludedInAnalysis[i];
                                if (HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(firstIncludedTest.TestDate, result1.TestDate) < 4)
                                    break;

                                // Window from the oldest test to end i. The results are cloned
                                // because the engine is reset for the next window.
                                _linearRegressionEngine_RateOfDecline.ResetRegressionEngine(0, i);
                                _linearRegressionEngine_RateOfDecline.RunRegression();
                                _linearRegressionEngine_RateOfDeclineFVC.ResetRegressionEngine(0, i);
                                _linearRegressionEngine_RateOfDeclineFVC.RunRegression();

                                if (_linearRegressionEngine_RateOfDecline.RegressionWasRunSuccessuly)
                                {
                                    RegressionAnalysisResults regrAnlysResults = (RegressionAnalysisResults)((ICloneable)_linearRegressionEngine_RateOfDecline).Clone();
                                    RegressionAnalysisResultsForTestResult regrResultsForTest = new RegressionAnalysisResultsForTestResult(result1, regrAnlysResults);
                                    _regrResultsForLastYears.Add(regrResultsForTest);
                                }

                                if (_linearRegressionEngine_RateOfDeclineFVC.RegressionWasRunSuccessuly)
                                {
                                    RegressionAnalysisResults regrAnlysResults = (RegressionAnalysisResults)((ICloneable)_linearRegressionEngine_RateOfDeclineFVC).Clone();
                                    RegressionAnalysisResultsForTestResult regrResultsForTest = new RegressionAnalysisResultsForTestResult(result1, regrAnlysResults);
                                    _regrResultsForLastYearsFVC.Add(regrResultsForTest);
                                }

                                // Looks back from i - 1 for the latest start test at least 8 years
                                // before end i, which gives the shortest such window.
                                for (int j = i - 1; j >= 0; j--)
                                {
                                    TestResult result2 = _testsIncludedInAnalysis[j];

                                    if (HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(result2.TestDate, result1.TestDate) >= 8)
                                    {
                                        _linearRegressionEngine_RateOfDecline.ResetRegressionEngine(j, i);
                                        _linearRegressionEngine_RateOfDecline.RunRegression();
                                        _linearRegressionEngine_RateOfDeclineFVC.ResetRegressionEngine(j, i);
                                        _linearRegressionEngine_RateOfDeclineFVC.RunRegression();

                                        if (_linearRegressionEngine_RateOfDecline.RegressionWasRunSuccessuly)
                                        {
                                            RegressionAnalysisResults regrAnlysResults = (RegressionAnalysisResults)((ICloneable)_linearRegressionEngine_RateOfDecline).Clone();
                                            RegressionAnalysisResultsForTestResult regrResultsForTest = new RegressionAnalysisResultsForTestResult(result1, regrAnlysResults);
                                            _regrResultsForLast_N_Years.Add(regrResultsForTest);
                                        }

                                        // Either way the inner loop stops after the first
                                        // qualifying start, so each end test gets at most one
                                        // 8-year result per measure. A failed FVC run stores
                                        // nothing.
                                        if (!_linearRegressionEngine_RateOfDeclineFVC.RegressionWasRunSuccessuly)
                                            break;

                                        {
                                            RegressionAnalysisResults regrAnlysResults = (RegressionAnalysisResults)((ICloneable)_linearRegressionEngine_RateOfDeclineFVC).Clone();
                                            RegressionAnalysisResultsForTestResult regrResultsForTest = new RegressionAnalysisResultsForTestResult(result1, regrAnlysResults);
                                            _regrResultsForLast_N_YearsFVC.Add(regrResultsForTest);
                                        }

                                        break;
                                    }
                                }
                            }

                            // The lists were filled from the newest end test back. Reversing them
                            // puts them in ascending order of end test.
                            if (_regrResultsForLastYears.Count > 1)
                            {
                                _regrResultsForLastYears.Reverse();

                                if (_regrResultsForLast_N_Years.Count > 1)
                                    _regrResultsForLast_N_Years.Reverse();
                            }

                            if (_regrResultsForLastYearsFVC.Count > 1)
                            {
                                _regrResultsForLastYearsFVC.Reverse();

                                if (_regrResultsForLast_N_YearsFVC.Count > 1)
                                    _regrResultsForLast_N_YearsFVC.Reverse();
                            }
                        }

                        #endregion Calculate and Sort Regression Results for Decline by different time intervals
                    }

                    #region Rate of Decline

                    // Interval bounds need more than 2 included tests, because a two-point fit
                    // leaves no residual.
                    if (LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly && _testsIncludedInAnalysis.Count > 2)
                    {
                        _withinPersonVariation_FEV1 = LinearRegressionEngine_FEV1_Age.MeanSquareError;
                        _withinPersonVariation_FEV1_Rel = LinearRegressionEngine_FEV1_Age_Rel.MeanSquareError;

                        // Pass 0 covers the full history. Pass 1 covers the trailing window and
                        // runs only when that regression succeeded with at least 3 tests in the
                        // window.
                        for (int iterationNum = 0; iterationNum < 2; iterationNum++)
                        {
                            int numOfTests;
                            float timeBetweenTests;

                            ParticipantInfoLinearRegressionEngine_FEV1_Age regrEngine;

                            if (iterationNum == 0)
                            {
                                numOfTests = NumOfTestsIncludedInAnalysis;
                                timeBetweenTests = _numOfYearsBetweenFirstAndLastTests;
                                regrEngine = _linearRegressionEngine_FEV1_Age;
                            }
                            else
                            {
                                if (!LinearRegressionEngine_FEV1_Age_LastYears.RegressionWasRunSuccessuly || NumOfTestsIncludedInAnalysis_Last_N_Years < 3)
                                    break;

                                numOfTests = NumOfTestsIncludedInAnalysis_Last_N_Years;
                                timeBetweenTests = NumOfYearsBetweenFirstAndLastTests_Last_N_Years;
                                regrEngine = _linearRegressionEngine_FEV1_Age_LastYears;
                            }

                            // The 12f keeps the arithmetic in float, so no integer division
                            // happens. Example: n = 5, MSE = 0.1 and a span of 8 years give
                            // 12*4/30 = 1.6, and sqrt 1.6 ≈ 1.265. The margin is then
                            // 1.96*0.1*1.265/8 ≈ 0.031 either side of the slope.
                            float margin = 1.96f * regrEngine.MeanSquareError * (float)Math.Sqrt(12f * (numOfTests - 1) / (numOfTests * (numOfTests + 1))) / timeBetweenTests;

                            if (iterationNum == 0)
                            {
                                _regrSlopeConfIntervalLowerBound = regrEngine.RegrFunctionSlope - margin;
                                _regrSlopeConfIntervalUpperBound = regrEngine.RegrFunctionSlope + margin;
                            }
                            else
                            {
                                _regrSlopeConfIntervalLowerBound_Last_N_Years = regrEngine.RegrFunctionSlope - margin;
                                _regrSlopeConfIntervalUpperBound_Last_N_Years = regrEngine.RegrFunctionSlope + margin;
                            }
                        }
                    }


                    // Same procedure as for FEV1, applied to the FVC engines and fields.
                    if (LinearRegressionEngine_FVC_Age.RegressionWasRunSuccessuly && _testsIncludedInAnalysis.Count > 2)
                    {
                        _withinPersonVariation_FVC = LinearRegressionEngine_FVC_Age.MeanSquareError;
                        _withinPersonVariation_FVC_Rel = LinearRegressionEngine_FVC_Age_Rel.MeanSquareError;

                        for (int iterationNum = 0; iterationNum < 2; iterationNum++)
                        {
                            int numOfTests;
                            float timeBetweenTests;

                            ParticipantInfoLinearRegressionEngine_FVC_Age regrEngine;

                            if (iterationNum == 0)
                            {
                                numOfTests = NumOfTestsIncludedInAnalysis;
                                timeBetweenTests = _numOfYearsBetweenFirstAndLastTests;
                                regrEngine = _linearRegressionEngine_FVC_Age;
                            }
                            else
                            {
                                if (!LinearRegressionEngine_FVC_Age_LastYears.RegressionWasRunSuccessuly || NumOfTestsIncludedInAnalysis_Last_N_Years < 3)
                                    break;

                                numOfTests = NumOfTestsIncludedInAnalysis_Last_N_Years;
                                timeBetweenTests = NumOfYearsBetweenFirstAndLastTests_Last_N_Years;
                                regrEngine = _linearRegressionEngine_FVC_Age_LastYears;
                            }

                            float margin = 1.96f * regrEngine.MeanSquareError * (float)Math.Sqrt(12f * (numOfTests - 1) / (numOfTests * (numOfTests + 1))) / timeBetweenTests;

                            if (iterationNum == 0)
                            {
                                _regrSlopeConfIntervalLowerBoundFVC = regrEngine.RegrFunctionSlope - margin;
                                _regrSlopeConfIntervalUpperBoundFVC = regrEngine.RegrFunctionSlope + margin;
                            }
                            else
                            {
                                _regrSlopeConfIntervalLowerBound_Last_N_YearsFVC = regrEngine.RegrFunctionSlope - margin;
                                _regrSlopeConfIntervalUpperBound_Last_N_YearsFVC = regrEngine.RegrFunctionSlope + margin;
                            }
                        }
                    }



                    #endregion

                    #region Calculate Filtered Test Results

                    #region Participant Statistical Information Default Values

                    // Both bit sets restart empty for each analysis. Each check ORs in its own bit
                    // below.
                    _currParticipantInfo.Obstructions = ParticipantObstructions.NoObstructions;
                    _currParticipantInfo.DetectableObstructions = ParticipantObstructions.NoObstructions;

                    #endregion

                    // When the span is below
                    // SpirolaFormulas.NUM_OF_TEST_YEARS_TO_USE_REGR_IN_SLOPE_CONF_LIMITS or the
                    // regression failed, the reference rate from the settings stands in for the
                    // fitted slope.
                    if (_numOfYearsBetweenFirstAndLastTests < SpirolaFormulas.NUM_OF_TEST_YEARS_TO_USE_REGR_IN_SLOPE_CONF_LIMITS || !LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly)
                    {
                        // If we don't have enough data to perform regression analysis, we
                        // will use the reference rate from the settings for the slope
                        float slopeToUse = (float)Settings.CurrSettings.CYLADOR_LLN_Params.RefRate;
                        float predictedValAtFirstTestAge;

                        // if we have at least two tests and the first test FEV1 is smaller than  the second test FEV1, then we will
                        // use the mean FEV value as the predicted value at first test age. 
                        if (_testsIncludedInAnalysis.Count >= 2 && _testsIncludedInAnalysis[1].FEV1 > _testsIncludedInAnalysis[0].FEV1)
                            predictedValAtFirstTestAge = 0.5f * (_testsIncludedInAnalysis[1].FEV1 + _testsIncludedInAnalysis[0].FEV1);
                        else
                            predictedValAtFirstTestAge = _testsIncludedInAnalysis[0].FEV1;

                        // Example for the starting value: a first FEV1 of 3.0 followed by 3.2
                        // gives 3.1, while 3.0 followed by 2.8 keeps 3.0. The limits are projected
                        // from the first included test's age to the newest test's age.
                        SpirolaFormulas.GetLowerAndUpper_X_PercentCYLADORLimits(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, true, predictedValAtFirstTestAge, slopeToUse, _testsIncludedInAnalysis[0].AgeAtTestDate,
                                                                                   _testsIncludedInAnalysis[_testsIncludedInAnalysis.Count - 1].AgeAtTestDate,
                                                                                   out _lower95PercConfLimitAtLastTestAge, out _upper95PercConfLimitAtLastTestAge);
                    }
                    else
                    {
                        float predictedValAtFirstTestAge;

                        // The fitted slope is passed with its sign flipped, while the starting
                        // value uses the slope as fitted: intercept + slope * first age.
                        float slopeFev = -LinearRegressionEngine_FEV1_Age.RegrFunctionSlope;

                        predictedValAtFirstTestAge = LinearRegressionEngine_FEV1_Age.RegrFunctionIntercept + LinearRegressionEngine_FEV1_Age.RegrFunctionSlope * _testsIncludedInAnalysis[0].AgeAtTestDate;

                        SpirolaFormulas.GetLowerAndUpper_X_PercentCYLADORLimits(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, true, predictedValAtFirstTestAge, slopeFev, _testsIncludedInAnalysis[0].AgeAtTestDate,
                                                                                  _testsIncludedInAnalysis[_testsIncludedInAnalysis.Count - 1].AgeAtTestDate,
                                                                                  out _lower95PercConfLimitAtLastTestAge, out _upper95PercConfLimitAtLastTestAge);
                    }

                    _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FEV1_Bellow_CYLADOR_CONF_LIMIT_SET_MASK;
                    _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FEV1_Above_CYLADOR_CONF_LIMIT_SET_MASK;
                    // Only the newest included test is compared. Below the lower limit and above
                    // the upper limit exclude each other.
                    if (lastIncludedTest.FEV1 < _lower95PercConfLimitAtLastTestAge)
                        _currParticipantInfo.Obstructions |= ParticipantObstructions.FEV1_Bellow_CYLADOR_CONF_LIMIT_SET_MASK;
                    else if (lastIncludedTest.FEV1 > _upper95PercConfLimitAtLastTestAge)
                        _currParticipantInfo.Obstructions |= ParticipantObstructions.FEV1_Above_CYLADOR_CONF_LIMIT_SET_MASK;

                    float slopeFVC = 0;
                    float lowerFVCLimitAtLastTestAge, upperFVCLimitAtLastTestAge;
                    // Mirrors the FEV1 limits with the FVC reference rate or the FVC regression.
                    if (_numOfYearsBetweenFirstAndLastTests < SpirolaFormulas.NUM_OF_TEST_YEARS_TO_USE_REGR_IN_SLOPE_CONF_LIMITS || !LinearRegressionEngine_FVC_Age.RegressionWasRunSuccessuly)
                    {
                        slopeFVC = (float)Settings.CurrSettings.CYLADOR_LLN_Params.RefRateFVC;
                        float predictedValAtFirstTestAge;

                        // if we have at least two tests and the first test FVC is smaller than  the second test FVC, then we will
                        // use the mean FVC value as the predicted value at first test age. 
                        if (_testsIncludedInAnalysis.Count >= 2 && _testsIncludedInAnalysis[1].FVC > _testsIncludedInAnalysis[0].FVC)
                            predictedValAtFirstTestAge = 0.5f * (_testsIncludedInAnalysis[1].FVC + _testsIncludedInAnalysis[0].FVC);
                        else
                            predictedValAtFirstTestAge = _testsIncludedInAnalysis[0].FVC;

                        // These limits are kept in locals, so Lower95PercConfLimitAtLastTestAge
                        // keeps reporting the FEV1 limit.
                        SpirolaFormulas.GetFVC_LowerAndUpper_X_PercentCYLADORLimits(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, true, predictedValAtFirstTestAge, slopeFVC, _testsIncludedInAnalysis[0].AgeAtTestDate,
                                                                                   _testsIncludedInAnalysis[_testsIncludedInAnalysis.Count - 1].AgeAtTestDate,
                                                                                   out lowerFVCLimitAtLastTestAge, out upperFVCLimitAtLastTestAge);
                    }
                    else
                    {
                        slopeFVC = -LinearRegressionEngine_FVC_Age.RegrFunctionSlope;
                        float predictedValAtFirstTestAge = LinearRegressionEngine_FVC_Age.RegrFunctionIntercept + LinearRegressionEngine_FVC_Age.RegrFunctionSlope * _testsIncludedInAnalysis[0].AgeAtTestDate;

                        SpirolaFormulas.GetFVC_LowerAndUpper_X_PercentCYLADORLimits(SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR, true, predictedValAtFirstTestAge, slopeFVC, _testsIncludedInAnalysis[0].AgeAtTestDate,
                                                                                  _testsIncludedInAnalysis[_testsIncludedInAnalysis.Count - 1].AgeAtTestDate,
                                                                                  out lowerFVCLimitAtLastTestAge, out upperFVCLimitAtLastTestAge);
                    }

                    _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FVC_Bellow_CYLADOR_CONF_LIMIT_SET_MASK;
                    _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FVC_Above_CYLADOR_CONF_LIMIT_SET_MASK;

                    // Flags the newest included test's FVC against the FVC limits, in the same way
                    // as FEV1.
                    if (lastIncludedTest.FVC < lowerFVCLimitAtLastTestAge)
                        _currParticipantInfo.Obstructions |= ParticipantObstructions.FVC_Bellow_CYLADOR_CONF_LIMIT_SET_MASK;
                    else if (lastIncludedTest.FVC > upperFVCLimitAtLastTestAge)
                        _currParticipantInfo.Obstructions |= ParticipantObstructions.FVC_Above_CYLADOR_CONF_LIMIT_SET_MASK;

                    //// Fev1/Fev1/Fvc 70% Analysis //////////////////////////////////////////////
                    float FEV1Fvc_ratio = lastIncludedTest.FEV1 / lastIncludedTest.FVC;
                    // The ratio check can always run, so its bit is always detectable. Example:
                    // FEV1 2.8 and FVC 4.2 give about 0.667, which is below 0.7 and flagged.
                    _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FEV1_FVC_Ratio_Below_70Percent_SET_MASK;
                    if (FEV1Fvc_ratio < 0.7)
                        _currParticipantInfo.Obstructions |= ParticipantObstructions.FEV1_FVC_Ratio_Below_70Percent_SET_MASK;

                    //// First Slope Analysis /////////////////////////////////////////
                    if (LinearRegressionEngine_FEV1_Age_LastYears.RegressionWasRunSuccessuly)
                    {
                        _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.ExcessiveSlope_SET_MASK;
                        // Both slope checks need the trailing-window FEV1 regression to have
                        // succeeded. This first check compares the full-history slope against
                        // Settings.EXCESSIVE_FEV1_DECILINE_RATE.
                        if (LinearRegressionEngine_FEV1_Age.RegrFunctionSlope < Settings.EXCESSIVE_FEV1_DECILINE_RATE)
                            _currParticipantInfo.Obstructions |= ParticipantObstructions.ExcessiveSlope_SET_MASK;

                        //// Second Slope Analysis /////////////////////////////////////////
                        _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.ExcessiveSlopeLast_N_Years_SET_MASK;
                        // This second check compares the trailing-window slope against the same
                        // threshold.
                        if (LinearRegressionEngine_FEV1_Age_LastYears.RegrFunctionSlope < Settings.EXCESSIVE_FEV1_DECILINE_RATE)
                            _currParticipantInfo.Obstructions |= ParticipantObstructions.ExcessiveSlopeLast_N_Years_SET_MASK;
                    }

                    //// Third Analysis /////////////////////////////////////////
                    if (LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly && NumOfTestsIncludedInAnalysis >= 2 && NumOfYearsBetweenFirstAndLastTests >= Settings.MIN_YEARS_BETWEEN_TESTS_TO_DETECT_HIGH_WITHIN_PERSON_VARIATION)
                    {
                        _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.EXCESSIVE_FEV1_VARIABILITY_SET_MASK;
                        // The relative mean square error is turned into a percent before
                        // comparing. Example: 0.06 gives 6, which is flagged when the threshold is
                        // below 6.
                        if (WithinPersonVariation_FEV1_Rel * 100 > Settings.EXCESSIVE_WITHIN_PERSON_VARIATION_PERCENT)
                            _currParticipantInfo.Obstructions |= ParticipantObstructions.EXCESSIVE_FEV1_VARIABILITY_SET_MASK;
                    }

                    //// First Slope Analysis /////////////////////////////////////////
                    if (LinearRegressionEngine_FVC_Age_LastYears.RegressionWasRunSuccessuly)
                    {
                        // Same pair of slope checks for FVC, gated on the trailing-window FVC
                        // regression and compared with Settings.EXCESSIVE_FVC_DECILINE_RATE.
                        _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FVC_ExcessiveSlope_SET_MASK;
                        if (LinearRegressionEngine_FVC_Age.RegrFunctionSlope < Settings.EXCESSIVE_FVC_DECILINE_RATE)
                            _currParticipantInfo.Obstructions |= ParticipantObstructions.FVC_ExcessiveSlope_SET_MASK;

                        //// Second Slope Analysis /////////////////////////////////////////
                        _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FVC_ExcessiveSlopeLast_N_Years_SET_MASK;
                        if (LinearRegressionEngine_FVC_Age_LastYears.RegrFunctionSlope < Settings.EXCESSIVE_FVC_DECILINE_RATE)
                            _currParticipantInfo.Obstructions |= ParticipantObstructions.FVC_ExcessiveSlopeLast_N_Years_SET_MASK;
                    }

                    //// Third Analysis /////////////////////////////////////////
                    if (LinearRegressionEngine_FVC_Age.RegressionWasRunSuccessuly && NumOfTestsIncludedInAnalysis >= 2 && NumOfYearsBetweenFirstAndLastTests >= Settings.MIN_YEARS_BETWEEN_TESTS_TO_DETECT_HIGH_WITHIN_PERSON_VARIATION)
                    {
                        // FVC variability check, with the same gates and threshold as for FEV1.
                        _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.EXCESSIVE_FVC_VARIABILITY_SET_MASK;
                        if (WithinPersonVariation_FVC_Rel * 100 > Settings.EXCESSIVE_WITHIN_PERSON_VARIATION_PERCENT)
                            _currParticipantInfo.Obstructions |= ParticipantObstructions.EXCESSIVE_FVC_VARIABILITY_SET_MASK;
                    }


                    //// IV. LLN Analysis //////////////////////////////////////////////////////////
                    // The Lower Limit of normal computation provide the expected value for the 
                    // FEV1 reading obtained in the latest test based on the reference equations.

                    if (!_currParticipantInfo.HasInvalidRequiredColumnValues)
                    {
                        // The reference-equation checks are skipped when a required participant
                        // column is invalid. They use the newest included test's age and the
                        // participant's Height, which follows the configured height type. The FEV1
                        // LLN check becomes detectable only when the calculation returns true.
                        if (SpirolaFormulas.CalculatePredictedValueOrLLN(ReferenceEquations.PredictedValueTypes.LLN, TestType.FEV1, _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex,
                                                         lastIncludedTest.AgeAtTestDate, _currParticipantInfo.Height, out _lowerConfLimit_LLN_FEV1))
                        {
                            _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FEV1_Below_LLN_SET_MASK;
                            if (lastIncludedTest.FEV1 < _lowerConfLimit_LLN_FEV1)
                                _currParticipantInfo.Obstructions |= ParticipantObstructions.FEV1_Below_LLN_SET_MASK;
                        }


                        // One-sided 99.9% lower limit for FEV1. Its bit is set only when the limit
                        // could be calculated.
                        if (SpirolaFormulas.Calculate_LLN_OneSidedConfidenceInterval(out _lowerConfLimit_01_PercentNormal_FEV1, SpirolaFormulas.STAND_NORMAL_DISTR_99_9_PERCENT_CL_FACTROR, TestType.FEV1, lastIncludedTest.AgeAtTestDate, _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex, _currParticipantInfo.Height))
                        {
                            _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FEV1_Below_01_PercentNormal_SET_MASK;
                            if (lastIncludedTest.FEV1 < _lowerConfLimit_01_PercentNormal_FEV1)
                                _currParticipantInfo.Obstructions |= ParticipantObstructions.FEV1_Below_01_PercentNormal_SET_MASK;
                        }


                        // The return value is not checked here. The bit is marked detectable
                        // anyway, and a limit of zero or below never flags.
                        SpirolaFormulas.CalculatePredictedValueOrLLN(ReferenceEquations.PredictedValueTypes.LLN, TestType.FVC, _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex,
                                                         lastIncludedTest.AgeAtTestDate, _currParticipantInfo.Height, out _lowerConfLimit_LLN_FVC);
                        _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FVC_Below_LLN_SET_MASK;
                        if (_lowerConfLimit_LLN_FVC > 0 && lastIncludedTest.FVC < _lowerConfLimit_LLN_FVC)
                            _currParticipantInfo.Obstructions |= ParticipantObstructions.FVC_Below_LLN_SET_MASK;

                        if (SpirolaFormulas.Calculate_LLN_OneSidedConfidenceInterval(out _lowerConfLimit_01_PercentNormal_FVC, SpirolaFormulas.STAND_NORMAL_DISTR_99_9_PERCENT_CL_FACTROR, TestType.FVC, lastIncludedTest.AgeAtTestDate, _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex, _currParticipantInfo.Height))
                        {
                            _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FVC_Below_01_PercentNormal_SET_MASK;
                            if (lastIncludedTest.FVC < _lowerConfLimit_01_PercentNormal_FVC)
                                _currParticipantInfo.Obstructions |= ParticipantObstructions.FVC_Below_01_PercentNormal_SET_MASK;
                        }

                        //// FEV1/FVC // LLN Analysis //////////////////////////////////////////////////////////
                        if (SpirolaFormulas.CalculatePredictedValueOrLLN(ReferenceEquations.PredictedValueTypes.LLN, TestType.FEV1_FVC,
                                _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex, lastIncludedTest.AgeAtTestDate,
                                _currParticipantInfo.Height, out _lowerConfLimit_LLN_FEV1_FVC_Ratio))
                        {
                            // Compares the same FEV1/FVC ratio used by the 70% check against its
                            // reference LLN.
                            _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK;
                            if (FEV1Fvc_ratio < _lowerConfLimit_LLN_FEV1_FVC_Ratio)
                                _currParticipantInfo.Obstructions |= ParticipantObstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK;
                        }
                        //////////////////////////////////////////////////////////////////////////////////////////

                        if (_numOfYearsBetweenFirstAndLastTests >= 8 && LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly)
                        {
                            // Needs at least 8 years of history. The regression line is carried
                            // forward to age 70 and compared with the 99.9% lower limit at that
                            // age.
                            float participAge = 70;
                            float predict = LinearRegressionEngine_FEV1_Age.GetPredictedVarValueAt(participAge);

                            if (SpirolaFormulas.Calculate_LLN_OneSidedConfidenceInterval(out _lowerConfLimit_01_PercentNormal_FEV1_Age70, SpirolaFormulas.STAND_NORMAL_DISTR_99_9_PERCENT_CL_FACTROR, TestType.FEV1, participAge, _currParticipantInfo.ParticipantRace, _currParticipantInfo.ParticipantSex, _currParticipantInfo.Height))
                            {
                                _currParticipantInfo.DetectableObstructions |= ParticipantObstructions.AgeAt70_Below_01_PercentNormal_SET_MASK;
                                if (predict < _lowerConfLimit_01_PercentNormal_FEV1_Age70)
                                    _currParticipantInfo.Obstructions |= ParticipantObstructions.AgeAt70_Below_01_PercentNormal_SET_MASK;
                            }
                        }
                    }
                    #endregion Calculate Filtered Test Results
                }
                #endregion
            }

            #endregion Core Analysis Methods

            #region Helper Props

            /// <summary>
            /// Mean of all valid heights from the last CalculateStatistics run. It keeps its
            /// previous value when no height is valid.
            /// </summary>
            protected float _meanHeight;
            public float MeanHeight
            {
                get { return _meanHeight; }
            }

            /// <summary>
            /// Valid height of the last test in list order, set from the loop at the top of
            /// CalculateStatistics.
            /// </summary>
            protected float _mostRecentHeight;
            public float MostRecentHeight
            {
                get { return _mostRecentHeight; }
            }

            /// <summary>
            /// -1 when no test with valid required data was found.
            /// </summary>
            public float MinValidFEV1
            {
                get { return _minValidFEV1; }
            }

            public float MaxValidFEV1
            {
                get { return _maxValidFEV1; }
            }

            public float MinValidFVC
            {
                get { return _minValidFVC; }
            }

            public float MaxValidFVC
            {
                get { return _maxValidFVC; }
            }

            /// <summary>
            /// -1 unless the full-history regression ran successfully with more than 2 included
            /// tests.
            /// </summary>
            public float WithinPersonVariation_FEV1
            {
                get { return _withinPersonVariation_FEV1; }
            }

            public float WithinPersonVariation_FEV1_Rel
            {
                get { return _withinPersonVariation_FEV1_Rel; }
            }

            public float WithinPersonVariation_FVC
            {
                get { return _withinPersonVariation_FVC; }
            }

            public float WithinPersonVariation_FVC_Rel
            {
                get { return _withinPersonVariation_FVC_Rel; }
            }

            /// <summary>
            /// Null unless the object was created for individual charts. The entries are ordered by
            /// end test, oldest first.
            /// </summary>
            public List<RegressionAnalysisResultsForTestResult> RegrResultsForLastYears
            {
                get { return _regrResultsForLastYears; }
            }

            public List<RegressionAnalysisResultsForTestResult> RegrResultsForLast_N_Years
            {
                get { return _regrResultsForLast_N_Years; }
            }

            public List<RegressionAnalysisResultsForTestResult> RegrResultsForLastYearsFVC
            {
                get { return _regrResultsForLastYearsFVC; }
            }

            public List<RegressionAnalysisResultsForTestResult> RegrResultsForLast_N_YearsFVC
            {
                get { return _regrResultsForLast_N_YearsFVC; }
            }


            /// <summary>
            /// The engine objects are exposed directly. Calling Reset or Run on them changes the
            /// values that CalculateStatistics left behind.
            /// </summary>
            public ParticipantInfoLinearRegressionEngine_FEV1_Age LinearRegressionEngine_FEV1_Age
            {
                get { return _linearRegressionEngine_FEV1_Age; }
            }

            public ParticipantInfoLinearRegressionEngine_FEV1_Age LinearRegressionEngine_FEV1_Age_Rel
            {
                get { return _linearRegressionEngine_FEV1_Age_Rel; }
            }

            public ParticipantInfoLinearRegressionEngine_FVC_Age LinearRegressionEngine_FVC_Age_Rel
            {
                get { return _linearRegressionEngine_FVC_Age_Rel; }
            }

            public ParticipantInfoLinearRegressionEngine_FVC_Age LinearRegressionEngine_FVC_Age
            {
                get { return _linearRegressionEngine_FVC_Age; }
            }

            public ParticipantInfoLinearRegressionEngine_FEV1_Age LinearRegressionEngine_FEV1_Age_LastYears
            {
                get { return _linearRegressionEngine_FEV1_Age_LastYears; }
            }

            public ParticipantInfoLinearRegressionEngine_FVC_Age LinearRegressionEngine_FVC_Age_LastYears
            {
                get { return _linearRegressionEngine_FVC_Age_LastYears; }
            }
            #endregion
        }

        #endregion
        /// <summary>
        /// Bit flags, combined with | and tested with &amp;. Bits 0 to 11 cover the FEV1-based and
        /// shared checks, and bits 12 to 17 the FVC-only checks.
        /// </summary>
        [System.Flags]
        public enum ParticipantObstructions
        {
            FEV1_Bellow_CYLADOR_CONF_LIMIT_SET_MASK = 0x01, // 0 bit
            FEV1_Above_CYLADOR_CONF_LIMIT_SET_MASK = 0x02, // 1 bit
            ExcessiveSlope_SET_MASK = 0x04, //2 bit
            ExcessiveSlopeLast_N_Years_SET_MASK = 0x08, //3 bit
            AgeAt70_Below_01_PercentNormal_SET_MASK = 0x10, //4 bit
            FEV1_Below_LLN_SET_MASK = 0x20, //5 bit
            FEV1_Below_01_PercentNormal_SET_MASK = 0x40, //6 bit
            FVC_Below_LLN_SET_MASK = 0x80, //7 bit
            FVC_Below_01_PercentNormal_SET_MASK = 0x100, //8 bit
            FEV1_FVC_Ratio_Below_LLN_SET_MASK = 0x200, //9 bit
            FEV1_FVC_Ratio_Below_70Percent_SET_MASK = 0x400, //10 bit
            EXCESSIVE_FEV1_VARIABILITY_SET_MASK = 0x800, //11 bit


            /// <summary>
            /// The FVC counterparts of the confidence-limit, slope, age-70 and variability bits,
            /// placed above the FEV1 bits so the two sets never overlap.
            /// </summary>
            FVC_Bellow_CYLADOR_CONF_LIMIT_SET_MASK = 0x1000, // 12 bit
            FVC_Above_CYLADOR_CONF_LIMIT_SET_MASK = 0x2000, // 13 bit
            FVC_ExcessiveSlope_SET_MASK = 0x4000, //14 bit
            FVC_ExcessiveSlopeLast_N_Years_SET_MASK = 0x8000, //15 bit
            FVC_AgeAt70_Below_01_PercentNormal_SET_MASK = 0x10000, //16 bit
            EXCESSIVE_FVC_VARIABILITY_SET_MASK = 0x20000, //17 bit


            /// <summary>
            /// All bits except FEV1_Above_CYLADOR_CONF_LIMIT, for clearing that flag with a bitwise
            /// AND.
            /// </summary>
            FEV1_Above_CYLADOR_CONF_LIMIT_RESET_MASK = 0x7ffffffd,

            /// <summary>
            /// Zero, the value each analysis starts from before checks add bits.
            /// </summary>
            NoObstructions = 0x000000,
            AllObstructions = 0x7fffffff
        }
    }
}
