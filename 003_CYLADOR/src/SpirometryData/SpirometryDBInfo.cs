/*
 * Loads spirometry test rows from a database table, a query or a pluggable data provider, maps
 * their columns onto a fixed set of standard columns, validates each value and groups the rows
 * into participants with their test results. LoadData drives the load: it builds the column maps,
 * streams records through ParseTestResultDataRow and TryParse, then replaces or merges the
 * participant list. Row validity travels as a uint with one bit per TestResultsColumn value. The
 * nested RiskListAnalysis and SpirometryDataStatistics read the owner's lists and recompute only
 * while their DataChangedSinceLastAnalysis flag is set, and ConfigureParticipants picks the
 * current list and triggers them.
 */
using CYLADOR.SpirolaSettings;
using SpirolaDataProviderBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Base_Lib;
using SPIROLA_Lib.Participant.BOL;
using Base_Lib.AsyncTasks;
using Base_Lib.DB;
using Base_Lib.UserControls;
using SpirolaDataTypes = Base_Lib.DB.NorvovikDataTypes;

namespace CYLADOR.SpirometryData
{
    /// <summary>
    /// Owns every participant list, the column metadata, the operator list and the two analysis
    /// engines for one loaded data set. It is also the RiskListAnalysisFilterUser its own engine
    /// reports to, so filtered risk-list participants arrive through the two explicit interface
    /// methods and land in _participantInfos_InRiskList. The nested analysis and combobox classes
    /// keep a reference back to this object and read its protected list fields at the moment they
    /// run, so they follow list replacements made by a later load.
    /// </summary>
    public class SpirometryDBInfo : RiskListAnalysisFilterUser
    {
        /// <summary>
        /// Standard columns in a fixed order. The numeric value of each member is both its bit
        /// number in every invalid-columns flag set and its index in _standardColumnsMetadata, so
        /// inserting, removing or reordering members shifts every flag bit and every metadata
        /// index. Members before Height describe the participant and members from Height on
        /// describe a single test, which is how the participant and test-result masks are split.
        /// </summary>
        public enum TestResultsColumn
        {
            /// <summary>
            /// Bit 0 of the flag sets. Parsed values are trimmed and upper-cased, and participants
            /// are grouped by this value during a load.
            /// </summary>
            ID, 
            [Description("First Name")]
            First_Name, 
            [Description("Middle Initial")]
            Middle_Initial, 
            [Description("Last Name")]
            Last_Name, 
            /// <summary>
            /// Bit 4. Parsed into CYLADOR.SpirolaSettings.Sex by a case-insensitive comparison with
            /// the male and female spellings configured in the input format.
            /// </summary>
            Sex, 
            /// <summary>
            /// Bit 5. Parsed by matching the text, ignoring case, against every database spelling
            /// configured for each race in the current RacesFormatInfo.
            /// </summary>
            Race, 
            /// <summary>
            /// Bit 6 and the last participant column. Matched in the database under its own name or
            /// under the alias DOB.
            /// </summary>
            BirthDate, 
            /// <summary>
            /// Bit 7 and the first test-result column; _IND_OF_FIRST_TEST_RESULT_COLUMN takes its
            /// value 7, so every member above it counts as participant data.
            /// </summary>
            Height, 
            /// <summary>
            /// When the database has no Age column but has BirthDate, LoadData still gives Age a
            /// data-table slot and ParseTestResultDataRow fills it from the birth date and the test
            /// date.
            /// </summary>
            Age, 
            /// <summary>
            /// FEV1, FVC and their second values FEV12 and FVC2 are stored in millilitres; TryParse
            /// scales litre input by 1000 before checking ranges.
            /// </summary>
            FEV1, 
            FVC, 
            TestDate, 
            FEV12, 
            FVC2, 
            QFEV1, 
            QFVC, 
            QTest, 
            /// <summary>
            /// Non-empty values become keys in the operator list that LoadData builds from the
            /// tests it keeps.
            /// </summary>
            Oper,
            Provider
        }

        /// <summary>
        /// Value 7. A standard column whose enum value is below this sets a bit in the participant
        /// mask and, when matched during a load, increments the participant column counter instead
        /// of the test-result counter.
        /// </summary>
        protected static int _IND_OF_FIRST_TEST_RESULT_COLUMN = (int)TestResultsColumn.Height;
        /// <summary>
        /// Count of TestResultsColumn members, 19, used to size _standardColumnsMetadata and to
        /// reserve room in _columnInfosInDataTable. Static initialisers run before any instance
        /// exists, so the instance field initialiser of _standardColumnsMetadata can read it.
        /// </summary>
        protected static int _MAX_NUM_OF_STANDARD_COLUMNS = Enum.GetValues(typeof(TestResultsColumn)).Length;

        /// <summary>
        /// Starts at 1, so default(TypeOfParticipantsList), value 0, matches no member and
        /// GetParticipantsList returns null for it.
        /// </summary>
        public enum TypeOfParticipantsList
        {
            CurrentParticipantsList = 1, 
            AllLoadedParticipantsList, 
            ParticipantsInRiskList
        }

        /// <summary>
        /// Outcome of LoadData. StartedLoadingData holds while the load runs and the finally block
        /// of LoadData settles it to one of the other four; IsDataLoaded is true only for
        /// DataLoaded, and reloading new test results is offered only from that state.
        /// </summary>
        public enum DataLoadStatus
        {
            StartedLoadingData, 
            ConnectionFailed, 
            DataLoadCanceled, 
            WrongDataFormat, 
            DataLoaded
        }

        protected SpirometryDataStatistics _spirometryDataStatistics;
        protected RiskListAnalysis _riskListAnalysisEngine;
        /// <summary>
        /// The three masks are static but every constructor call recomputes them from the same
        /// enum, so all instances see equal values. The participant mask has bits 0 to 6 set (127),
        /// the required mask has the bits of ID, Sex, Race, Height, FEV1, FVC and TestDate (3761),
        /// and the test-result mask has bits 7 to 30 set.
        /// </summary>
        protected static uint _TEST_RESULT_INVALID_COL_VALUES_FLAGS_MASK;
        protected static uint _PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK;
        protected static uint _REQUIRED_COLUMNS_MASK;
        /// <summary>
        /// Counts of matched standard participant columns, standard test-result columns (a
        /// synthesised Age included) and other database columns in the current data table. Each
        /// entry of _columnInfosInDataTable adds one to exactly one of these, so their sum equals
        /// its length and the first two together mark where the standard entries end.
        /// </summary>
        protected int _numOfParticipantInfoColumnsInTestsDataTable;
        protected int _numOfTestResultColumnsInTestsDataTable;
        protected int _numOfNonStandardColumnsInTestsDataTable;
        /// <summary>
        /// Column descriptors in data-table order: the matched standard columns first, in enum
        /// order, then every non-standard column. ParseTestResultDataRow relies on that order to
        /// tell the two kinds apart by position alone.
        /// </summary>
        protected List<ColumnInfo> _columnInfosInDataTable;
        /// <summary>
        /// Scratch row reused for every record of a load: ParseTestResultDataRow fills it, the
        /// ParticipantInfo and TestResult constructors receive it, and the next record overwrites
        /// it. Sized to the database column count plus 10.
        /// </summary>
        protected object[] _currRowColumnValues;
        /// <summary>
        /// Aliases one of the other lists (all participants, filtered risk list or invalid-data
        /// list). Combobox, statistics and index lookups read it; ConfigureParticipants reassigns
        /// it and a successful load points it back at the all-participants list.
        /// </summary>
        protected ParticipantsList _participantInfos_Curr;
        /// <summary>
        /// ConfigureParticipants only ever sets this flag, so it stays true until a caller clears
        /// it through ParticipantInfosListChanged.
        /// </summary>
        protected bool _participantInfosListChanged;
        protected ParticipantInfosComboboxDataSource _participantInfosComboboxDataSource;
        protected OperatorInfosComboboxDataSource _operatorInfosComboboxDataSource;
        protected DataLoadStatus _dataLoadStatus;
        protected DataTable _spirometryDataTable;
        protected RacesFormatInfo _currRacesFormatInfo;
        protected Settings.InputDataFormat _currInputFormat;
        /// <summary>
        /// Midnight of the day a full data load last completed; a later reload of new test results
        /// starts its date filter here. Null until a full load succeeds and again after
        /// Reset(false), and AllowsReloadNewTestResuls requires it to have a value.
        /// </summary>
        protected DateTime? _testDatesMarkForReloadingNewTestResults;
        /// <summary>
        /// Start time of the latest LoadData call, shared by all instances because it is static. It
        /// is the upper bound for valid test dates and the reference date for the birth-date age
        /// check in TryParse, and before any load it is default(DateTime), so IsTestDateValid then
        /// rejects every date.
        /// </summary>
        private static DateTime _dataLoadStartTime;
        /// <summary>
        /// True when the database TestDate column is DateTime or DateTime?. For table sources only
        /// then can LoadData put dates into the SQL filter and AllowsReloadNewTestResuls allow a
        /// reload of new tests.
        /// </summary>
        protected bool _testDateColumnIsDateTimeType;
        /// <summary>
        /// One descriptor per TestResultsColumn, indexed by the enum value. Built once by the
        /// constructor and reused across loads; Reset(false) sets their positions back to -1 so
        /// each full load matches columns afresh.
        /// </summary>
        protected StandardColumnInfo[] _standardColumnsMetadata = new StandardColumnInfo[_MAX_NUM_OF_STANDARD_COLUMNS];
        /// <summary>
        /// Required columns that the last load could not find or found with an unusable type, plus
        /// BirthDate when neither Age nor BirthDate exists. LoadData clears it at the start of each
        /// load.
        /// </summary>
        protected List<TestResultsColumn> _missingColumns = new List<TestResultsColumn>(30);
        /// <summary>
        /// Operators keyed by their string under OperatorInfo.OperInfoComparer. Reset always puts
        /// an OperatorInfo_AllOperators entry in it, and after a load each entry's
        /// IndInOperatorsList equals its position in key order.
        /// </summary>
        protected SortedList<string, OperatorInfo> _operatorInfos = new SortedList<string, OperatorInfo>(1, (IComparer<string>)OperatorInfo.OperInfoComparer);
        /// <summary>
        /// These lists start empty with capacity 1. A full load replaces all four with new
        /// instances sized for the data, so a list reference taken before a full load is not the
        /// one used after it.
        /// </summary>
        protected ParticipantsList _participantInfos_All = new ParticipantsList(false, 1, false);
        protected ParticipantsList _participantInfos_InRiskList = new ParticipantsList(false, 1, false);
        /// <summary>
        /// Every participant with any obstruction bit in RiskListFilters.NO_FILTER, before the
        /// user's risk-list filter applies; RiskListAnalysis.GenerateRiskList rebuilds it and
        /// filters it into _participantInfos_InRiskList.
        /// </summary>
        protected ParticipantsList _participantInfos_InRiskList_NoFilter = new ParticipantsList(false, 1, false);
        /// <summary>
        /// Rebuilt by ConfigureParticipants only when
        /// _dataChangedSinceInvalidParticipantsListUpdated is set and the invalid-data view is
        /// requested.
        /// </summary>
        protected ParticipantsList _participantInfos_WithInvalidData = new ParticipantsList(false, 1, false);
        /// <summary>
        /// Starts true so the first request for the invalid-data list builds it;
        /// OnSpirometryDataChanged and Reset raise it again.
        /// </summary>
        protected bool _dataChangedSinceInvalidParticipantsListUpdated = true;
        /// <summary>
        /// Holds the keys loadedColumns, idsAreNumeric and columnsToSelect from the last full load
        /// that passed all column checks. A reload of new test results compares the new columns
        /// against loadedColumns and reuses the other two; Reset(false) clears the dictionary.
        /// </summary>
        protected Dictionary<string, object> _cachedDataUsedForDataReload = new Dictionary<string, object>(50);

        /// <summary>
        /// Null means no full data load has completed since the last Reset(false).
        /// </summary>
        public DateTime? TestDatesMarkForReloadingNewTestResults
        {
            get
            {
                return _testDatesMarkForReloadingNewTestResults;
            }
        }

        /// <summary>
        /// Builds the metadata for every standard column and derives the three static masks in one
        /// pass, giving bit i to the column whose enum value is i. It then creates the statistics
        /// and risk-list engines, which keep a back reference to this instance, points the current
        /// list at the all-participants list and wires the two combobox sources.
        /// </summary>
        public SpirometryDBInfo()
        {
            Array columns = Enum.GetValues(typeof(TestResultsColumn));
            _PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK = 0u;
            _TEST_RESULT_INVALID_COL_VALUES_FLAGS_MASK = 0u;
            _REQUIRED_COLUMNS_MASK = 0u;
            // Enum.GetValues returns members in ascending value order, so columnInd equals the
            // enum value and columnFlag, doubled each pass, equals 1 << columnInd; the flag
            // helpers further down rely on that when they shift by (int)column.
            uint columnFlag = 1u;
            int columnInd = 0;
            foreach (TestResultsColumn column in columns)
            {
                // Every column can be found in the database under its enum name; only BirthDate
                // adds a second name, DOB.
                List<string> possibleColumnNames = new List<string>(1);
                bool isRequiredColumn = false;
                Type columnType = SpirolaDataTypes.StringType;
                possibleColumnNames.Add(column.ToString());
                switch (column)
                {
                    case TestResultsColumn.ID:
                    case TestResultsColumn.Sex:
                    case TestResultsColumn.Race:
                        isRequiredColumn = true;
                        columnType = SpirolaDataTypes.StringType;
                        break;
                    case TestResultsColumn.First_Name:
                    case TestResultsColumn.Middle_Initial:
                    case TestResultsColumn.Last_Name:
                    case TestResultsColumn.QFEV1:
                    case TestResultsColumn.QFVC:
                    case TestResultsColumn.QTest:
                    case TestResultsColumn.Oper:
                    case TestResultsColumn.Provider:
                        isRequiredColumn = false;
                        columnType = SpirolaDataTypes.StringType;
                        break;
                    case TestResultsColumn.BirthDate:
                        isRequiredColumn = false;
                        columnType = SpirolaDataTypes.DateType;
                        possibleColumnNames.Add("DOB");
                        break;
                    case TestResultsColumn.Age:
                        isRequiredColumn = false;
                        columnType = SpirolaDataTypes.FloatType;
                        break;
                    case TestResultsColumn.Height:
                        isRequiredColumn = true;
                        columnType = SpirolaDataTypes.FloatType;
                        break;
                    case TestResultsColumn.FEV1:
                    case TestResultsColumn.FVC:
                        isRequiredColumn = true;
                        columnType = SpirolaDataTypes.IntType;
                        break;
                    case TestResultsColumn.TestDate:
                        isRequiredColumn = true;
                        columnType = SpirolaDataTypes.DateType;
                        break;
                    case TestResultsColumn.FEV12:
                    case TestResultsColumn.FVC2:
                        isRequiredColumn = false;
                        columnType = SpirolaDataTypes.IntType;
                        break;
                    default:
                        continue;
                }
                // The same type is passed as parsed type and as initial database type. The
                // StandardColumnInfo constructor stores the database type without going through
                // the ColumnTypeInDB setter, so IsColumnDateTypeInDB stays null until LoadData
                // assigns the real type.
                _standardColumnsMetadata[columnInd] = new StandardColumnInfo(column, possibleColumnNames, isRequiredColumn, columnType, columnType);
                // Indices 0 to 6 fall below Height, so the participant mask ends as 127, binary
                // 1111111.
                if (columnInd < _IND_OF_FIRST_TEST_RESULT_COLUMN)
                {
                    _PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK |= columnFlag;
                }
                // Required columns are ID (bit 0), Sex (4), Race (5), Height (7), FEV1 (9), FVC
                // (10) and TestDate (11), so the mask ends as 1 + 16 + 32 + 128 + 512 + 1024 +
                // 2048 = 3761.
                if (isRequiredColumn)
                {
                    _REQUIRED_COLUMNS_MASK |= columnFlag;
                }
                columnFlag <<= 1;
                columnInd++;
            }
            // Subtracting from int.MaxValue sets bits 7 to 30: 2147483647 - 127 = 2147483520. Bit
            // 31 lies in neither mask.
            _TEST_RESULT_INVALID_COL_VALUES_FLAGS_MASK = (uint)int.MaxValue - _PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK;
            // Both engines read this object's list fields when they run, not when they are built,
            // so creating them before any data exists is enough.
            _spirometryDataStatistics = new SpirometryDataStatistics(this);
            _riskListAnalysisEngine = new RiskListAnalysis(this);
            _participantInfos_Curr = _participantInfos_All;
            _participantInfosComboboxDataSource = new ParticipantInfosComboboxDataSource(this);
            // The operator combobox source keeps this very SortedList instance; LoadData and Reset
            // only clear and refill _operatorInfos, never replace it, so the combobox keeps
            // showing current operators.
            _operatorInfosComboboxDataSource = new OperatorInfosComboboxDataSource(_operatorInfos);
        }

        public bool IsDataLoaded
        {
            get
            {
                return _dataLoadStatus == DataLoadStatus.DataLoaded;
            }
        }

        public ParticipantInfosComboboxDataSource ParticipantInfosComboDataSource
        {
            get
            {
                return _participantInfosComboboxDataSource;
            }
        }

        public OperatorInfosComboboxDataSource OperatorInfosComboDataSource
        {
            get
            {
                return _operatorInfosComboboxDataSource;
            }
        }

        /// <summary>
        /// Bounds are inclusive. TryParse and ParseTestResultDataRow check the same range
        /// (Settings.MIN_ALLOWED_AGE_VALUE..MAX_ALLOWED_AGE_VALUE).
        /// </summary>
        public static bool IsAgeValid(float age)
        {
            return age >= Settings.MIN_ALLOWED_AGE_VALUE && age <= Settings.MAX_ALLOWED_AGE_VALUE;
        }

        /// <summary>
        /// Inclusive bounds in centimetres, the unit TryParse converts inch input to before it
        /// applies the same range.
        /// </summary>
        public static bool IsHeightValid(float heightInCm)
        {
            return heightInCm >= Settings.MIN_ALLOWED_HEIGHT_VALUE && heightInCm <= Settings.MAX_ALLOWED_HEIGHT_VALUE;
        }

        /// <summary>
        /// Inclusive bounds in millilitres, the unit TryParse converts FEV1 and FEV12 to; a litre
        /// value such as 3.2 must first be scaled to 3200 to be judged here.
        /// </summary>
        public static bool IsFEV1Valid(float fev1Value)
        {
            return fev1Value >= Settings.MIN_ALLOWED_FEV1_VALUE && fev1Value <= Settings.MAX_ALLOWED_FEV1_VALUE;
        }

        /// <summary>
        /// Same inclusive rule for FVC and FVC2, also in millilitres.
        /// </summary>
        public static bool IsFVCValid(float fvcValue)
        {
            return fvcValue >= Settings.MIN_ALLOWED_FVC_VALUE && fvcValue <= Settings.MAX_ALLOWED_FVC_VALUE;
        }

        /// <summary>
        /// The upper bound is the start time of the latest LoadData, the same bound TryParse uses
        /// for TestDate, so a date later than that start is invalid even if it is in the past by
        /// now.
        /// </summary>
        public static bool IsTestDateValid(DateTime testDate)
        {
            return testDate >= Settings.MIN_ALLOWED_TEST_DATE && testDate <= _dataLoadStartTime;
        }

        public void ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown typeOfParticipantsShown)
        {
            // Keeps the risk-list filter already stored in the settings and changes only which
            // kind of list is shown.
            ConfigureParticipants(typeOfParticipantsShown, Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter);
        }

        /// <summary>
        /// Switches which list is "current" and refreshes the data it depends on. When the stored
        /// filter type is NotInitialized, the call does nothing and changes no settings.
        /// </summary>
        public void ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown typeOfParticipantsShown, ParticipantInfo.ParticipantObstructions riskListParticpnatsFilter)
        {
            if (Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow == Settings.ParticipantsFilter.TypeOfParticipantsShown.NotInitialized)
            {
                return;
            }
            // The settings object reports through its two Changed flags whether the type or filter
            // just assigned differs from before; any such change marks the shown list as changed.
            Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow = typeOfParticipantsShown;
            Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter = riskListParticpnatsFilter;
            _participantInfosListChanged |= Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShowChanged || Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilterChanged;
            try
            {
                // The invalid-data list is rebuilt only when data changed since its last build,
                // and this branch returns before the statistics block, so statistics are not
                // recomputed when this view is chosen.
                if (typeOfParticipantsShown == Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithInvalidData)
                {
                    _participantInfos_Curr = _participantInfos_WithInvalidData;
                    if (_dataChangedSinceInvalidParticipantsListUpdated)
                    {
                        _participantInfos_WithInvalidData.Clear();
                        foreach (ParticipantInfo participantInfo in _participantInfos_All)
                        {
                            // A negative count means the participant has not yet counted its
                            // invalid tests; the count is computed on demand while scanning.
                            if (participantInfo.NumOfTestResultsWithInvalidData < 0)
                            {
                                participantInfo.CalculateNumOfTestResultsWithInvalidData();
                            }
                            // A participant enters the list when a required participant column is
                            // invalid or at least one of its tests has invalid data; AddSorted
                            // keeps the list ordered.
                            if (participantInfo.HasInvalidRequiredColumnValues || participantInfo.NumOfTestResultsWithInvalidData > 0)
                            {
                                _participantInfos_WithInvalidData.AddSorted(participantInfo);
                            }
                        }
                        _dataChangedSinceInvalidParticipantsListUpdated = false;
                        _participantInfosListChanged = true;
                    }
                    return;
                }
                // For the risk list, data changes since the last risk analysis also count as a
                // list change; GenerateRiskList then refreshes its counts and refills
                // _participantInfos_InRiskList through the filter-user callbacks of this object.
                if (typeOfParticipantsShown == Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions)
                {
                    _participantInfos_Curr = _participantInfos_InRiskList;
                    _participantInfosListChanged |= _riskListAnalysisEngine.DataChangedSinceLastAnalysis;
                    _riskListAnalysisEngine.GenerateRiskList(riskListParticpnatsFilter);
                }
                else
                {
                    _participantInfos_Curr = _participantInfos_All;
                }
                // DataChangedSinceLastAnalysis is forced true because AnalyseData does nothing
                // unless it is set, and switching lists alone does not set it.
                if (_participantInfosListChanged || _spirometryDataStatistics.DataChangedSinceLastAnalysis)
                {
                    _spirometryDataStatistics.DataChangedSinceLastAnalysis = true;
                    _spirometryDataStatistics.AnalyseData();
                }
            }
            finally
            {
                // Runs even when the analysis throws. The settings' Changed flags are cleared only
                // when the list counted as changed, which is the case whenever either flag was set
                // on entry.
                if (_participantInfosListChanged)
                {
                    Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShowChanged = false;
                    Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilterChanged = false;
                }
            }
        }

        /// <summary>
        /// FilterRiskListParticipants calls this before adding anyone, so the filtered risk list is
        /// rebuilt from empty on each filtering pass.
        /// </summary>
        void RiskListAnalysisFilterUser.OnRiskListAnalysisFilterInitialize()
        {
            _participantInfos_InRiskList.Clear();
        }

        /// <summary>
        /// Receives each participant that passes the risk-list filter; AddSorted keeps the filtered
        /// list ordered.
        /// </summary>
        void RiskListAnalysisFilterUser.OnNewParticipantToBeAddedToFilter(ParticipantInfo participantInfo)
        {
            _participantInfos_InRiskList.AddSorted(participantInfo);
        }

        /// <summary>
        /// Adds a nullable string Race column when the table has none, leaving existing columns
        /// untouched; rows already in the table get DBNull in the new column.
        /// </summary>
        protected void AddMissingColumnsToLoadedDataTable(DataTable loadedTestResultsDataTable)
        {
            if (loadedTestResultsDataTable.Columns[TestResultsColumn.Race.ToString()] == null)
            {
                DataColumn raceColumn = new DataColumn(TestResultsColumn.Race.ToString());
                raceColumn.DataType = typeof(string);
                raceColumn.AllowDBNull = true;
                loadedTestResultsDataTable.Columns.Add(raceColumn);
            }
        }

        /// <summary>
        /// Runs one full load or one reload of new test results. Outcomes are reported through
        /// SpirometryDataLoadStatus, not a return value: early returns on bad columns, a changed
        /// structure or cancellation leave a status other than DataLoaded, and the finally block
        /// then discards the data with Reset(false). Exceptions set ConnectionFailed and are
        /// rethrown. With loadOnlyMetadata the column maps are built and the status becomes
        /// DataLoaded, but no records are read.
        /// </summary>
        public void LoadData(bool loadOnlyMetadata, LoadSpirometryDataArgs loadSpirometryDataArgs)
        {
            // Taken before any parsing, so every row of this load is judged against the same upper
            // bound for test dates; being static, it also moves the bound TryParse applies to
            // later edits.
            _dataLoadStartTime = DateTime.Now;
            // Midnight of today; it becomes the reload mark only if this turns out to be a full
            // load that read records.
            DateTime dataLoadStartDate = new DateTime(_dataLoadStartTime.Year, _dataLoadStartTime.Month, _dataLoadStartTime.Day);
            SpirolaDBConnection spirolaDBConnection = loadSpirometryDataArgs.SpirolaDBConnection;
            SpirolaDataProviderBase.DB.DBMSQueryHandler dbmsQueryHandler = spirolaDBConnection.DatabaseInfo.DBConnectionOptions.DbmsQueryHandler;
            Settings.SpirolaDatabaseSettings.SpirolaDataProviderType dataProviderType = loadSpirometryDataArgs.SpirolaDataProviderType;
            bool reloadNewTestResults = loadSpirometryDataArgs.KeepCurrDataAndAddNewTestResults;
            DateTime? testResultsDate_Start = loadSpirometryDataArgs.TestResultsDate_Start;
            DateTime? testResultsDate_End = loadSpirometryDataArgs.TestResultsDate_End;
            // Remembers the day-truncated requested start, so a full load can restore it after the
            // reload branch below moved the start to the reload mark.
            DateTime? requestedTestResultsDate_Start = testResultsDate_Start;
            bool dbStructureChanged = false;
            SpirolaDataProviderBase.ISpirolaDataProvider spirolaDataProvider = null;
            ISpirolaDataProvider spirolaDataProviderWithConnection = null;
            ParticipantsSelectorOnDataLoad participantsSelector = null;
            IList<string> listOfPartIdsToLoad = null;
            // The start is truncated to 00:00:00.000 and the end widened to 23:59:59.999 of their
            // days, so a range given as 14:20 on one day through 09:00 on another covers both days
            // whole.
            if (testResultsDate_Start.HasValue)
            {
                testResultsDate_Start = new DateTime(testResultsDate_Start.Value.Year, testResultsDate_Start.Value.Month, testResultsDate_Start.Value.Day, 0, 0, 0, 0);
                requestedTestResultsDate_Start = testResultsDate_Start;
            }
            if (testResultsDate_End.HasValue)
            {
                testResultsDate_End = new DateTime(testResultsDate_End.Value.Year, testResultsDate_End.Value.Month, testResultsDate_End.Value.Day, 23, 59, 59, 999);
            }
            // A reload of new tests needs loaded data and AllowsReloadNewTestResuls. The start
            // moves to the reload mark when no start was given or the given start is earlier than
            // the mark, so a request starting a week before the mark reads from the mark; a start
            // on or after the mark turns the request into a full load. AllowsReloadNewTestResuls
            // requires the mark to have a value, so reading .Value here cannot fail.
            if (SpirometryDataLoadStatus == DataLoadStatus.DataLoaded && reloadNewTestResults)
            {
                if (!AllowsReloadNewTestResuls)
                {
                    reloadNewTestResults = false;
                }
                else if (!testResultsDate_Start.HasValue || testResultsDate_Start.Value < _testDatesMarkForReloadingNewTestResults.Value)
                {
                    testResultsDate_Start = _testDatesMarkForReloadingNewTestResults;
                }
                else
                {
                    reloadNewTestResults = false;
                }
            }
            else
            {
                reloadNewTestResults = false;
            }
            // From here on the status is StartedLoadingData; any exit that does not reach
            // DataLoaded or ConnectionFailed is settled by the finally block.
            _dataLoadStatus = DataLoadStatus.StartedLoadingData;
            // In single-participant start mode the selector and any caller ID list are ignored and
            // only the participant from the start parameters is loaded.
            if (SPIROLA_Lib.Settings.Settings.StartMode != SPIROLA_Lib.Settings.SpirolaStartMode.SingleParticipant)
            {
                // A selector is kept only when it has a filter; a null selector later means loaded
                // participants are taken without filtering.
                if (loadSpirometryDataArgs.ParticipantsSelectorOnDataLoad != null && loadSpirometryDataArgs.ParticipantsSelectorOnDataLoad.HasFilter)
                {
                    participantsSelector = loadSpirometryDataArgs.ParticipantsSelectorOnDataLoad;
                }
                listOfPartIdsToLoad = loadSpirometryDataArgs.ListOfPartIdsToLoad;
            }
            else
            {
                listOfPartIdsToLoad = new string[] { SPIROLA_Lib.Settings.Settings.StartParameters.ParticipantId };
            }
            // For provider sources the provider assembly path is published in a static setting
            // while the load runs; the finally block sets it back to null.
            if (loadSpirometryDataArgs.DataProviderArgs != null)
            {
                spirolaDataProvider = loadSpirometryDataArgs.DataProviderArgs.SpirolaDataProvider;
                // Null when the provider does not implement the unqualified ISpirolaDataProvider;
                // that decides which OnInitForDataLoading overload is called below.
                spirolaDataProviderWithConnection = spirolaDataProvider as ISpirolaDataProvider;
                CYLADOR.SpirolaSettings.SpirolaDataProvider.CurrSpirolaDataProviderFilePath = spirolaDataProvider.GetType().Assembly.Location;
            }
            DbDataReader spirolaTableDataReader = null;
            try
            {
                try
                {
                    bool idsAreNumeric = false;
                    // TryParse reads _currInputFormat for the Sex spellings and
                    // _currRacesFormatInfo for race spellings, so both are taken from the settings
                    // before any row is parsed.
                    _currInputFormat = Settings.CurrSettings.DbSettings.InputDataFormat;
                    _currRacesFormatInfo = Settings.CurrSettings.DbSettings.InputDataFormat.RacesFormatInfos.GetCurrRacesFormatInfo();
                    _missingColumns.Clear();
                    DataTable loadedColumnsTable = null;
                    StringBuilder message = null;
                    string sqlQuery = null;
                    string columnsToSelect = null;
                    // A table source reads a single row with SELECT TOP 1 * only to learn column
                    // names and types. FullTableName is inserted into the SQL text as given.
                    if (dataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                    {
                        sqlQuery = string.Format("SELECT TOP 1 * FROM {0} ", loadSpirometryDataArgs.SpirolaTableOrQueryInfo.FullTableName);
                        loadedColumnsTable = Base_Lib.DB.HelperDBFunctions.GetDataTable(spirolaDBConnection, CommandType.Text, sqlQuery);
                    }
                    else
                    {
                        // A provider is initialised once per DataProviderArgs; later loads with
                        // the same args, reloads included, reuse the stored column collection.
                        // Providers that cast to the unqualified ISpirolaDataProvider receive the
                        // SpirolaDBConnection wrapper, others the raw connection plus the
                        // connection options, together with the ID list and the normalised date
                        // range.
                        if (!loadSpirometryDataArgs.DataProviderArgs.DataProviderIsInitialized)
                        {
                            DataColumnCollection providerColumns = null;
                            int numOfTestResults = -1;
                            if (spirolaDataProviderWithConnection != null)
                            {
                                spirolaDataProviderWithConnection.OnInitForDataLoading(spirolaDBConnection, listOfPartIdsToLoad, testResultsDate_Start, testResultsDate_End, out providerColumns, out numOfTestResults);
                            }
                            else
                            {
                                spirolaDataProvider.OnInitForDataLoading(spirolaDBConnection.Connection, spirolaDBConnection.DatabaseInfo.DBConnectionOptions, listOfPartIdsToLoad, testResultsDate_Start, testResultsDate_End, out providerColumns, out numOfTestResults);
                            }
                            loadSpirometryDataArgs.DataProviderArgs.InitAfterProviderWasInitialised(providerColumns, numOfTestResults);
                        }
                        // Provider columns are copied by name and type into an empty table, so
                        // both source kinds continue with one DataColumnCollection; a table with
                        // no rows also keeps the capacity estimates below small.
                        loadedColumnsTable = new DataTable();
                        if (loadSpirometryDataArgs.DataProviderArgs.DataProviderIsInitialized)
                        {
                            foreach (DataColumn providerColumn in loadSpirometryDataArgs.DataProviderArgs.SpirolaTableColumns)
                            {
                                loadedColumnsTable.Columns.Add(new DataColumn(providerColumn.ColumnName, providerColumn.DataType));
                            }
                        }
                    }
                    DataColumnCollection loadedColumns = loadedColumnsTable.Columns;
                    List<DataColumn> unsupportedColumns = new List<DataColumn>(loadedColumns.Count >> 1);
                    foreach (DataColumn column in loadedColumns)
                    {
                        if (!SupportedSpirolaDBColTypes.ColumnTypeIsSupported(column.DataType))
                        {
                            unsupportedColumns.Add(column);
                        }
                    }
                    // Unsupported column types are handled by source kind: a table source drops
                    // those columns and continues, so a required column of such a type is later
                    // reported as missing, while a provider source stops the load with a message
                    // listing the columns and the supported types.
                    if (unsupportedColumns.Count > 0)
                    {
                        if (dataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                        {
                            foreach (DataColumn unsupportedColumn in unsupportedColumns)
                            {
                                loadedColumns.Remove(unsupportedColumn);
                            }
                        }
                        else
                        {
                            message = new StringBuilder(1000);
                            if (unsupportedColumns.Count == 1)
                            {
                                message.Append("Column '");
                                message.Append(unsupportedColumns[0].ColumnName);
                                message.Append("' has wrong data type");
                            }
                            else
                            {
                                message.Append("The following columns have wrong data types: ");
                                for (int unsupportedColInd = 0; unsupportedColInd < unsupportedColumns.Count; unsupportedColInd++)
                                {
                                    if (unsupportedColInd > 0)
                                    {
                                        message.Append(", ");
                                    }
                                    message.Append("'");
                                    message.Append(unsupportedColumns[unsupportedColInd].ColumnName);
                                    message.Append("'");
                                }
                            }
                            message.Append("!");
                            message.Append(Environment.NewLine);
                            message.Append("Spirola database columns can have only the following types: ");
                            message.Append(SupportedSpirolaDBColTypes.GenerateListOfSupportedColumnTypes());
                            message.Append(".");
                            CustomMessageBox.Show(message.ToString(), "Wrong column type(s)...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // Returns with status StartedLoadingData; the finally block turns it
                            // into WrongDataFormat and runs Reset(false), so previously loaded
                            // data is discarded too.
                            return;
                        }
                    }
                    // A reload compares the current columns with those cached at the last full
                    // load: first the count, then the name and type at each position. Any
                    // difference cancels the reload with a message asking for a full load.
                    if (reloadNewTestResults)
                    {
                        DataColumnCollection previouslyLoadedColumns = (DataColumnCollection)_cachedDataUsedForDataReload["loadedColumns"];
                        if (previouslyLoadedColumns == null || previouslyLoadedColumns.Count != loadedColumns.Count)
                        {
                            dbStructureChanged = true;
                        }
                        else
                        {
                            for (int colInd = 0; colInd < loadedColumns.Count; colInd++)
                            {
                                DataColumn previousColumn = previouslyLoadedColumns[colInd];
                                DataColumn currColumn = loadedColumns[colInd];
                                if (previousColumn.ColumnName != currColumn.ColumnName || previousColumn.DataType != currColumn.DataType)
                                {
                                    dbStructureChanged = true;
                                    break;
                                }
                            }
                        }
                        if (dbStructureChanged)
                        {
                            reloadNewTestResults = false;
                            CustomMessageBox.Show(string.Format("Failed to reload new test results since the database structure changed after the database was opened last time.{0}Please, reload all test results instead!", Environment.NewLine), "Failed to load test results...");
                            // On this path dbStructureChanged is true, so the finally block keeps
                            // status StartedLoadingData instead of WrongDataFormat; Reset(false)
                            // still runs and drops the loaded data.
                            return;
                        }
                    }
                    // Reset(true) keeps the participant list, the column maps and the cached query
                    // pieces, so the reload reuses the ID kind and the select list of the last
                    // full load and builds no new data table.
                    if (reloadNewTestResults)
                    {
                        Reset(true);
                        idsAreNumeric = (bool)_cachedDataUsedForDataReload["idsAreNumeric"];
                        columnsToSelect = (string)_cachedDataUsedForDataReload["columnsToSelect"];
                    }
                    else
                    {
                        // A full load starts from scratch. Reset(false) sets every standard
                        // descriptor's positions to -1, and the matching below depends on that to
                        // tell found columns from absent ones.
                        Reset(false);
                        // Undoes the move to the reload mark made above, so a full load uses the
                        // start the caller asked for.
                        testResultsDate_Start = requestedTestResultsDate_Start;
                        _spirometryDataTable = new DataTable("SPIROLA_DATABASE");
                        _columnInfosInDataTable = new List<ColumnInfo>(loadedColumns.Count + _MAX_NUM_OF_STANDARD_COLUMNS);
                        // Each database column gives exactly one data-table entry and a
                        // synthesised Age can add one more, so ten spare slots cover the row
                        // buffer.
                        _currRowColumnValues = new object[loadedColumns.Count + 10];
                        DataColumnWrapper[] columnWrappers = new DataColumnWrapper[loadedColumns.Count];
                        int indInDataTableRow = 0;
                        StringBuilder columnsToSelectBuilder = new StringBuilder(2000);
                        // Builds the explicit select list for table sources in database column
                        // order, so positions in a reader row match positions in loadedColumns,
                        // which IndInDBDataRow depends on.
                        for (int colInd = 0; colInd < loadedColumns.Count; colInd++)
                        {
                            columnWrappers[colInd] = new DataColumnWrapper(loadedColumns[colInd]);
                            if (dataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                            {
                                if (colInd > 0)
                                {
                                    columnsToSelectBuilder.Append(", ");
                                }
                                string columnName = loadedColumns[colInd].ColumnName;
                                // Names with special characters are bracketed part by part around
                                // dots, leaving a part as it is at an end that already has [ or ].
                                // Example: Test Date becomes [Test Date], and a name that is
                                // already [Test Date] stays unchanged.
                                if (DatabaseTableInfo.ObjectNameContainsSpecialChars(columnName))
                                {
                                    StringBuilder quotedColumnName = new StringBuilder(columnName.Length << 1);
                                    string[] nameParts = columnName.Split(new char[] { '.' });
                                    for (int partInd = 0; partInd < nameParts.Length; partInd++)
                                    {
                                        string namePart = nameParts[partInd];
                                        if (namePart != string.Empty)
                                        {
                                            if (partInd > 0)
                                            {
                                                quotedColumnName.Append(".");
                                            }
                                            if (namePart[0] != '[')
                                            {
                                                quotedColumnName.Append("[");
                                            }
                                            quotedColumnName.Append(namePart);
                                            if (namePart[namePart.Length - 1] != ']')
                                            {
                                                quotedColumnName.Append("]");
                                            }
                                        }
                                    }
                                    columnName = quotedColumnName.ToString();
                                }
                                columnsToSelectBuilder.Append(columnName);
                            }
                        }
                        columnsToSelect = columnsToSelectBuilder.ToString();
                        // Standard columns are matched in enum order, so they take the first
                        // data-table positions in that order. BirthDate (6) is therefore settled
                        // before Age (8) checks whether it exists.
                        for (int standardColInd = 0; standardColInd < _standardColumnsMetadata.Length; standardColInd++)
                        {
                            StandardColumnInfo standardColumnInfo = _standardColumnsMetadata[standardColInd];
                            for (int colInd = 0; colInd < loadedColumns.Count; colInd++)
                            {
                                int numOfPossibleColumnNames = standardColumnInfo.NumOfPossibleColumnNamesInDB;
                                DataColumn column = loadedColumns[colInd];
                                for (int nameInd = 0; nameInd < numOfPossibleColumnNames; nameInd++)
                                {
                                    // Names compare case-insensitively. On a match the descriptor
                                    // takes the matching alias as its current name, the database
                                    // type, the database position and the next data-table
                                    // position, and the wrapper marks the database column as
                                    // claimed.
                                    if (string.Compare(column.ColumnName, standardColumnInfo.GetColumnNameInDB(nameInd), true) == 0)
                                    {
                                        standardColumnInfo.SetPossibleColumnNameInDB_AsCurrColName(nameInd);
                                        // Assigning through the property also sets
                                        // IsColumnDateTypeInDB, true only for exactly DateTime;
                                        // TryParse then casts such date values directly instead of
                                        // parsing their text.
                                        standardColumnInfo.ColumnTypeInDB = column.DataType;
                                        if ((int)standardColumnInfo.Column < _IND_OF_FIRST_TEST_RESULT_COLUMN)
                                        {
                                            _numOfParticipantInfoColumnsInTestsDataTable++;
                                        }
                                        else
                                        {
                                            _numOfTestResultColumnsInTestsDataTable++;
                                        }
                                        columnWrappers[colInd].StandColumnInfo = standardColumnInfo;
                                        standardColumnInfo.IndInDBDataRow = colInd;
                                        standardColumnInfo.IndInDataTableRow = indInDataTableRow;
                                        _columnInfosInDataTable.Add(standardColumnInfo);
                                        // Standard data-table columns are typed object so a cell
                                        // can hold the parsed value or, for invalid input, the raw
                                        // value or a text such as 250cm.
                                        _spirometryDataTable.Columns.Add(new DataColumn(HelperFunctions.EnumToString(standardColumnInfo.Column), typeof(object)));
                                        indInDataTableRow++;
                                        Type columnDataType = column.DataType;
                                        // Any integer or floating database type for ID makes IDs
                                        // numeric: participants are then keyed and compared as
                                        // long values and the SQL filter writes IDs without
                                        // quotes.
                                        if (standardColumnInfo.Column == TestResultsColumn.ID)
                                        {
                                            if (columnDataType == typeof(decimal) || columnDataType == typeof(double) || columnDataType == typeof(float) || columnDataType == typeof(short) || columnDataType == typeof(ushort) || columnDataType == typeof(int) || columnDataType == typeof(uint) || columnDataType == typeof(long) || columnDataType == typeof(ulong))
                                            {
                                                idsAreNumeric = true;
                                            }
                                        }
                                        else if (standardColumnInfo.Column == TestResultsColumn.TestDate && (columnDataType == typeof(DateTime) || columnDataType == typeof(DateTime?)))
                                        {
                                            _testDateColumnIsDateTimeType = true;
                                        }
                                        // Leaves the alias loop after the first matching alias for
                                        // this database column; the scan over the remaining
                                        // database columns goes on.
                                        break;
                                    }
                                }
                            }
                            // Without an Age column, Age is computed per row from BirthDate and
                            // TestDate, so it gets a data-table slot immediately after the
                            // standard columns matched before it, but no database position, which
                            // stays -1. With neither column, BirthDate is reported missing
                            // although it is not itself required.
                            if (standardColumnInfo.Column == TestResultsColumn.Age && standardColumnInfo.IndInDataTableRow < 0)
                            {
                                if (_standardColumnsMetadata[(int)TestResultsColumn.BirthDate].IndInDataTableRow < 0)
                                {
                                    _missingColumns.Add(TestResultsColumn.BirthDate);
                                }
                                else
                                {
                                    standardColumnInfo.IndInDataTableRow = indInDataTableRow;
                                    _columnInfosInDataTable.Add(standardColumnInfo);
                                    _spirometryDataTable.Columns.Add(new DataColumn(HelperFunctions.EnumToString(standardColumnInfo.Column), typeof(object)));
                                    indInDataTableRow++;
                                    _numOfTestResultColumnsInTestsDataTable++;
                                }
                            }
                        }
                        // Every database column not claimed by a standard column becomes a
                        // non-standard column with its own database type, placed after all
                        // standard ones; it counts as required when the database forbids nulls in
                        // it.
                        for (int colInd = 0; colInd < loadedColumns.Count; colInd++)
                        {
                            DataColumnWrapper columnWrapper = columnWrappers[colInd];
                            if (columnWrapper.StandColumnInfo == null)
                            {
                                _numOfNonStandardColumnsInTestsDataTable++;
                                DataColumn column = columnWrapper.WrappedDataColumn;
                                NonStandardColumnInfo nonStandardColumnInfo = new NonStandardColumnInfo(column.ColumnName, !column.AllowDBNull, column.DataType);
                                nonStandardColumnInfo.IndInDBDataRow = colInd;
                                nonStandardColumnInfo.IndInDataTableRow = indInDataTableRow;
                                _columnInfosInDataTable.Add(nonStandardColumnInfo);
                                _spirometryDataTable.Columns.Add(new DataColumn(nonStandardColumnInfo.ColumnNameInDB, nonStandardColumnInfo.ColumnTypeInDB));
                                indInDataTableRow++;
                            }
                        }
                        // Required columns left without a position are missing. For a custom
                        // provider a TestDate column that is not DateTime is also added to the
                        // missing list, after a warning.
                        for (int standardColInd = 0; standardColInd < _standardColumnsMetadata.Length; standardColInd++)
                        {
                            StandardColumnInfo standardColumnInfo = _standardColumnsMetadata[standardColInd];
                            if (standardColumnInfo.IndInDataTableRow < 0)
                            {
                                if (standardColumnInfo.IsRequiredColumn)
                                {
                                    _missingColumns.Add(standardColumnInfo.Column);
                                }
                            }
                            else if (standardColumnInfo.Column == TestResultsColumn.TestDate && dataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider && !_testDateColumnIsDateTimeType)
                            {
                                CustomMessageBox.Show(string.Format("The column {0} should have Date/Time type in test results database table!", standardColumnInfo.ColumnNameInDB), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                _missingColumns.Add(standardColumnInfo.Column);
                            }
                        }
                        // Any missing column ends the load with WrongDataFormat and a message
                        // naming each such column; the cache is not written on this path.
                        if (_missingColumns.Count > 0)
                        {
                            _dataLoadStatus = DataLoadStatus.WrongDataFormat;
                            message = new StringBuilder(1000);
                            message.Append("Wrong data format.");
                            message.Append(Environment.NewLine);
                            message.Append("Please check that all the columns required by SPIROLA and specified in user manual are present in table '");
                            message.Append(loadSpirometryDataArgs.SpirolaTableOrQueryInfo != null ? loadSpirometryDataArgs.SpirolaTableOrQueryInfo.FullTableName : string.Empty);
                            message.Append("' in database ");
                            message.Append(spirolaDBConnection.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription());
                            message.Append("!");
                            int numOfMissingColumns = NumOfMissingColumns;
                            if (numOfMissingColumns > 0)
                            {
                                message.Append(Environment.NewLine);
                                message.Append("The following columns are either missing from the database or have wrong data types: ");
                                for (int missingColInd = 0; missingColInd < numOfMissingColumns; missingColInd++)
                                {
                                    if (missingColInd != 0)
                                    {
                                        message.Append(", ");
                                    }
                                    message.Append("'");
                                    message.Append(_missingColumns[missingColInd].ToString());
                                    message.Append("'");
                                }
                                message.Append(".");
                            }
                            CustomMessageBox.Show(message.ToString(), "Some columns missing...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        // Cached only after every column check passed, for comparison and reuse by
                        // a later reload of new tests.
                        _cachedDataUsedForDataReload["loadedColumns"] = loadedColumns;
                        _cachedDataUsedForDataReload["idsAreNumeric"] = idsAreNumeric;
                        _cachedDataUsedForDataReload["columnsToSelect"] = columnsToSelect;
                    }
                    // Cancellation is polled here and once per record. A cancel sets
                    // DataLoadCanceled, which the finally block turns into WrongDataFormat
                    // followed by Reset(false).
                    if (AsyncTasksManager.AsyncTasksManagerInstance.CurrTaskStopRequestedStatus != AsyncTasksManager.TaskStopRequestedStatus.TaskStopNotRequested)
                    {
                        _dataLoadStatus = DataLoadStatus.DataLoadCanceled;
                    }
                    else
                    {
                        // True for a full load without a selector: loaded participants then
                        // replace the list directly and operators are registered while reading.
                        // Otherwise both happen in the merge step below.
                        bool loadAllParticipants = !reloadNewTestResults && participantsSelector == null;
                        if (!loadOnlyMetadata)
                        {
                            if (dataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                            {
                                StringBuilder whereClause = new StringBuilder();
                                DateTime? filterDate_Start = null;
                                DateTime? filterDate_End = null;
                                // Date limits go into the SQL only when the DBMS kind is known and
                                // TestDate is a DateTime column; otherwise rows of every date are
                                // read.
                                if (dbmsQueryHandler.IsKnownDataseType && _testDateColumnIsDateTimeType)
                                {
                                    filterDate_Start = testResultsDate_Start;
                                    filterDate_End = testResultsDate_End;
                                }
                                if ((listOfPartIdsToLoad != null && listOfPartIdsToLoad.Count > 0) || filterDate_Start.HasValue || filterDate_End.HasValue)
                                {
                                    // Filters on the literal column names ID and TestDate; text
                                    // IDs are wrapped in single quotes, numeric ones are not. An
                                    // empty filter string adds no WHERE clause.
                                    string filter = SpirolaDataProviderBase.DB.HelperDBFunctions.GenerateFilterStrForSelectingTestResults("ID", "TestDate", idsAreNumeric ? string.Empty : "'", dbmsQueryHandler.DateTypeValuesWrapper, listOfPartIdsToLoad, filterDate_Start, filterDate_End);
                                    if (!string.IsNullOrEmpty(filter))
                                    {
                                        whereClause.Append(" WHERE ");
                                        whereClause.Append(filter);
                                    }
                                }
                                sqlQuery = string.Format("SELECT {0} FROM {1} {2}", columnsToSelect, loadSpirometryDataArgs.SpirolaTableOrQueryInfo.FullTableName, whereClause.ToString());
                                // Stored-procedure sources are executed with
                                // CommandType.StoredProcedure, all others as text.
                                CommandType commandType = loadSpirometryDataArgs.SpirolaTableOrQueryInfo.TblType == DatabaseTableInfo.TableType.StoredProc ? CommandType.StoredProcedure : CommandType.Text;
                                spirolaTableDataReader = SpirolaDataProviderBase.DB.HelperDBFunctions.GetDataReader(spirolaDBConnection.Connection, commandType, sqlQuery);
                            }
                            // Only initial capacities. loadedColumnsTable holds at most the single
                            // TOP 1 row, or none for providers, so the operator capacity comes to
                            // 200 unless more operators already exist; Math.Max with the current
                            // count keeps the capacity from going below Count, which SortedList
                            // rejects.
                            _operatorInfos.Capacity = Math.Max(_operatorInfos.Count, Math.Max(200, loadedColumnsTable.Rows.Count / 500));
                            if (!reloadNewTestResults)
                            {
                                // A full load gives all four lists new instances created with this
                                // load's idsAreNumeric; a reload keeps the existing ones.
                                _participantInfos_All = new ParticipantsList(false, Math.Max(_participantInfos_All.Count, loadedColumnsTable.Rows.Count), idsAreNumeric);
                                _participantInfos_InRiskList = new ParticipantsList(false, Math.Max(_participantInfos_InRiskList.Count, 500), idsAreNumeric);
                                _participantInfos_InRiskList_NoFilter = new ParticipantsList(false, Math.Max(_participantInfos_InRiskList_NoFilter.Count, 500), idsAreNumeric);
                                _participantInfos_WithInvalidData = new ParticipantsList(false, Math.Max(_participantInfos_WithInvalidData.Count, 500), idsAreNumeric);
                            }
                            ParticipantInfo participantInfo = null;
                            // Loaded participants are collected in a sorted dictionary keyed by
                            // numeric ID or ordered by ParticipantsComparer, so they come out in
                            // the order that list population and the merge expect.
                            SortedDictionary<long, ParticipantInfo> participantsByNumericId = null;
                            SortedDictionary<ParticipantInfoBasic, ParticipantInfo> participantsById = null;
                            if (idsAreNumeric)
                            {
                                participantsByNumericId = new SortedDictionary<long, ParticipantInfo>();
                            }
                            else
                            {
                                participantsById = new SortedDictionary<ParticipantInfoBasic, ParticipantInfo>((IComparer<ParticipantInfoBasic>)ParticipantsComparer.Comparer);
                            }
                            // ID position in the raw record; reader rows and provider arrays both
                            // follow database column order.
                            int idIndInDBDataRow = _standardColumnsMetadata[(int)TestResultsColumn.ID].IndInDBDataRow;
                            ParticipantInfo prevParticipantInfo = null;
                            long prevParticipantIdNumeric = -1L;
                            string participantId = null;
                            long participantIdNumeric = -1L;
                            bool recordRead = false;
                            object idValue = null;
                            DbDataReader dataReader = null;
                            object[] record = null;
                            // Two reading modes: a DbDataReader, for table sources and providers
                            // whose RecordRetreiveFunctionType is GetDataReader, or provider
                            // arrays from GetNextRecord until it returns null. The first record is
                            // read before the loop, so each pass can read the next record and know
                            // whether the current participant was the last.
                            if (dataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable || spirolaDataProvider.RecordRetreiveFunctionType == RecordRetreiveFunctionType.GetDataReader)
                            {
                                if (dataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                                {
                                    dataReader = spirolaTableDataReader;
                                }
                                else
                                {
                                    dataReader = spirolaDataProvider.GetDataReader();
                                }
                                if (dataReader != null && dataReader.Read())
                                {
                                    idValue = dataReader[idIndInDBDataRow];
                                    recordRead = true;
                                }
                            }
                            else
                            {
                                record = spirolaDataProvider.GetNextRecord();
                                if (record != null)
                                {
                                    idValue = record[idIndInDBDataRow];
                                    recordRead = true;
                                }
                            }
                            // One lookup key reused for every text ID; only its Id_Company changes
                            // per row, and the dictionary stores ParticipantInfo objects as keys,
                            // never this one.
                            ParticipantInfoBasic participantIdKey = new ParticipantInfoBasic("0");
                            while (recordRead)
                            {
                                // Cancelling returns at once; participants read so far exist only
                                // in the local dictionary, so none of them reach the lists.
                                if (AsyncTasksManager.AsyncTasksManagerInstance.CurrTaskStopRequestedStatus != AsyncTasksManager.TaskStopRequestedStatus.TaskStopNotRequested)
                                {
                                    _dataLoadStatus = DataLoadStatus.DataLoadCanceled;
                                    return;
                                }
                                object parsedId;
                                uint invalidColumnsFlags = 0u;
                                participantInfo = null;
                                // TryParse trims and upper-cases the ID; a null or empty ID fails
                                // because ID is required, and such a row adds no participant and
                                // no test.
                                if (TryParse(TestResultsColumn.ID, idValue, out parsedId, null))
                                {
                                    participantId = (string)parsedId;
                                    if (idsAreNumeric)
                                    {
                                        participantIdNumeric = long.Parse(participantId);
                                        // Consecutive rows of one participant reuse the previous
                                        // participant without a dictionary lookup; rows of a
                                        // participant seen earlier but not just before are found
                                        // through the dictionary.
                                        if (prevParticipantInfo != null && participantIdNumeric == prevParticipantIdNumeric)
                                        {
                                            participantInfo = prevParticipantInfo;
                                        }
                                        else
                                        {
                                            participantsByNumericId.TryGetValue(participantIdNumeric, out participantInfo);
                                        }
                                    }
                                    else
                                    {
                                        participantIdKey.Id_Company = participantId;
                                        // Text IDs compare case-insensitively for the shortcut;
                                        // ParticipantsComparer decides equality for the
                                        // dictionary.
                                        if (prevParticipantInfo != null && string.Compare(participantId, prevParticipantInfo.Id_Company, true) == 0)
                                        {
                                            participantInfo = prevParticipantInfo;
                                        }
                                        else
                                        {
                                            participantsById.TryGetValue(participantIdKey, out participantInfo);
                                        }
                                    }
                                    // Parses the whole row into _currRowColumnValues by data-table
                                    // position. A known participant is passed along, so a valid
                                    // birth date it already holds is used for the age.
                                    ParseTestResultDataRow(true, record, dataReader, _currRowColumnValues, participantInfo, out invalidColumnsFlags, null);
                                    // The first row of an ID creates the participant from that
                                    // row's values; later rows update it through
                                    // ModifyParticipantInfoFromDataRowValues.
                                    if (participantInfo == null)
                                    {
                                        if (idsAreNumeric)
                                        {
                                            participantInfo = new ParticipantInfo(this, participantId, participantIdNumeric, _currRowColumnValues, invalidColumnsFlags);
                                            participantsByNumericId.Add(participantIdNumeric, participantInfo);
                                        }
                                        else
                                        {
                                            participantInfo = new ParticipantInfo(this, participantId, (long?)null, _currRowColumnValues, invalidColumnsFlags);
                                            participantsById.Add(participantInfo, participantInfo);
                                        }
                                    }
                                    else
                                    {
                                        participantInfo.ModifyParticipantInfoFromDataRowValues(false, _currRowColumnValues, invalidColumnsFlags);
                                    }
                                    // The test index is the participant's test count before
                                    // adding, so tests are numbered 0, 1, 2 in reading order.
                                    ParticipantInfo.TestResult testResult = new ParticipantInfo.TestResult(participantInfo, participantInfo.NumOfTests, _currRowColumnValues, invalidColumnsFlags);
                                    participantInfo.AddTestResult(testResult);
                                    if (loadAllParticipants)
                                    {
                                        AddOperatorOnTestResultLoaded(testResult);
                                    }
                                }
                                else
                                {
                                    SetColumnValidityStatus(false, TestResultsColumn.ID, ref invalidColumnsFlags);
                                }
                                // When the ID changes, the previous participant is told that all
                                // its rows were read; the participant of the final record gets the
                                // same call once no further record exists.
                                if (prevParticipantInfo != null && participantInfo != prevParticipantInfo)
                                {
                                    prevParticipantInfo.OnAllParticipantDataReadFromDB();
                                }
                                recordRead = false;
                                idValue = null;
                                if (dataReader != null)
                                {
                                    if (dataReader.Read())
                                    {
                                        idValue = dataReader[idIndInDBDataRow];
                                        recordRead = true;
                                    }
                                }
                                else
                                {
                                    record = spirolaDataProvider.GetNextRecord();
                                    if (record != null)
                                    {
                                        idValue = record[idIndInDBDataRow];
                                        recordRead = true;
                                    }
                                }
                                if (participantInfo != null && !recordRead)
                                {
                                    participantInfo.OnAllParticipantDataReadFromDB();
                                }
                                // prevParticipantIdNumeric also keeps its value for text IDs,
                                // where only the numeric branch reads it.
                                prevParticipantInfo = participantInfo;
                                prevParticipantIdNumeric = participantIdNumeric;
                            }
                            ICollection<ParticipantInfo> loadedParticipants = null;
                            if (idsAreNumeric)
                            {
                                loadedParticipants = participantsByNumericId.Values;
                            }
                            else
                            {
                                loadedParticipants = participantsById.Values;
                            }
                            // The dictionary values are copied into an array in ascending key
                            // order, the order both PopulateFromSortedParticipants and the merge
                            // rely on.
                            ParticipantInfo[] loadedParticipantsArray = new ParticipantInfo[loadedParticipants.Count];
                            loadedParticipants.CopyTo(loadedParticipantsArray, 0);
                            loadedParticipants = null;
                            if (loadAllParticipants)
                            {
                                // Full unfiltered load: the list is filled directly from the
                                // sorted array, and operators were already registered while
                                // reading.
                                _participantInfos_All.PopulateFromSortedParticipants((ICollection<ParticipantInfo>)loadedParticipantsArray);
                            }
                            else
                            {
                                // Merges two ascending sequences, the current list and the loaded
                                // array. On a full load with a selector the current list is empty
                                // after Reset(false), so the merge only filters loaded
                                // participants. On a reload, equal IDs are combined, current-only
                                // participants are kept and loaded-only ones are added unless a
                                // selector is set. Example: current 1, 3, 5 and loaded 3, 4 give
                                // 1, 3, 4, 5.
                                ParticipantsList mergedParticipants = new ParticipantsList(false, Math.Max(_participantInfos_All.Count, loadedParticipantsArray.Length), idsAreNumeric);
                                int currInd = 0;
                                int loadedInd = 0;
                                int numOfCurrParticipants = _participantInfos_All.Count;
                                int numOfLoadedParticipants = loadedParticipantsArray.Length;
                                while (currInd < numOfCurrParticipants || loadedInd < numOfLoadedParticipants)
                                {
                                    ParticipantsSelectorOnDataLoad selectorToApply = null;
                                    if (currInd < numOfCurrParticipants && loadedInd < numOfLoadedParticipants)
                                    {
                                        ParticipantInfo currParticipant = _participantInfos_All[currInd];
                                        ParticipantInfo loadedParticipant = loadedParticipantsArray[loadedInd];
                                        long comparison;
                                        if (idsAreNumeric)
                                        {
                                            // Numeric IDs compare by the sign of their difference,
                                            // text IDs by the comparer the dictionary used, so
                                            // both sequences share one order.
                                            comparison = currParticipant.Id_Company_Numeric - loadedParticipant.Id_Company_Numeric;
                                        }
                                        else
                                        {
                                            comparison = participantsById.Comparer.Compare(currParticipant, loadedParticipant);
                                        }
                                        if (comparison == 0L)
                                        {
                                            // RemoveTestResultsAfter is given the reload start
                                            // before Join adds the loaded tests. Equal IDs occur
                                            // only on a reload, whose start is the reload mark, so
                                            // testResultsDate_Start has a value here.
                                            currParticipant.RemoveTestResultsAfter(testResultsDate_Start.Value);
                                            currParticipant.Join(loadedParticipant);
                                            participantInfo = currParticipant;
                                            currInd++;
                                            loadedInd++;
                                        }
                                        else if (comparison < 0L)
                                        {
                                            participantInfo = currParticipant;
                                            currInd++;
                                        }
                                        else
                                        {
                                            if (reloadNewTestResults)
                                            {
                                                participantInfo = participantsSelector == null ? loadedParticipant : null;
                                            }
                                            else
                                            {
                                                participantInfo = loadedParticipant;
                                                selectorToApply = participantsSelector;
                                            }
                                            loadedInd++;
                                        }
                                    }
                                    else if (currInd < numOfCurrParticipants)
                                    {
                                        participantInfo = _participantInfos_All[currInd];
                                        currInd++;
                                    }
                                    else
                                    {
                                        if (reloadNewTestResults)
                                        {
                                            participantInfo = participantsSelector == null ? loadedParticipantsArray[loadedInd] : null;
                                        }
                                        else
                                        {
                                            participantInfo = loadedParticipantsArray[loadedInd];
                                            selectorToApply = participantsSelector;
                                        }
                                        loadedInd++;
                                    }
                                    // A kept participant goes into the merged list and every one
                                    // of its tests registers its operator, rebuilding the operator
                                    // list that Reset emptied.
                                    if (participantInfo != null && (selectorToApply == null || selectorToApply.ParticipantShouldBeSelected(participantInfo)))
                                    {
                                        mergedParticipants.AddSorted(participantInfo);
                                        int numOfTests = participantInfo.NumOfTests;
                                        for (int testInd = 0; testInd < numOfTests; testInd++)
                                        {
                                            AddOperatorOnTestResultLoaded(participantInfo.GetTestResult(testInd));
                                        }
                                    }
                                }
                                _participantInfos_All = mergedParticipants;
                                _participantInfos_All.TrimExess();
                            }
                            // Each operator learns its position in the sorted operator list, the
                            // all-operators entry added by Reset included.
                            IList<OperatorInfo> operatorInfos = _operatorInfos.Values;
                            for (int operatorInd = 0; operatorInd < NumOfOperators; operatorInd++)
                            {
                                operatorInfos[operatorInd].IndInOperatorsList = operatorInd;
                            }
                        }
                        // Also reached with loadOnlyMetadata, so DataLoaded can mean column
                        // metadata without any participants.
                        _dataLoadStatus = DataLoadStatus.DataLoaded;
                    }
                }
                catch (Exception)
                {
                    // For custom providers the user is told which provider assembly failed; for
                    // every source the status becomes ConnectionFailed and the exception
                    // propagates once the finally block has run.
                    if (loadSpirometryDataArgs.SpirolaDataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider)
                    {
                        StringBuilder errorMessage = new StringBuilder(2000);
                        string dataProviderFileName = Path.GetFileName(loadSpirometryDataArgs.DataProviderArgs.SpirolaDataProviderAssembly.Location);
                        errorMessage.Append("Spirola failed to load data from the database.");
                        errorMessage.Append(Environment.NewLine);
                        errorMessage.Append("The error was caused by spirola data provider: '");
                        errorMessage.Append(dataProviderFileName);
                        errorMessage.Append("'.");
                        errorMessage.Append(Environment.NewLine);
                        errorMessage.Append(Environment.NewLine);
                        errorMessage.Append("To resolve the problem, please open the database again by clicking on the 'File' menu and then on the 'Open Database' menu and select a different database, or a different spirola data provider, or consult an organization, that developed the spirola data provider.");
                        errorMessage.Append(Environment.NewLine);
                        errorMessage.Append(Environment.NewLine);
                        errorMessage.Append("Also, make sure that the database you are trying to open exists and you have security permissions to open it.");
                        CustomMessageBox.Show(errorMessage.ToString(), "Failed to load data...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    _dataLoadStatus = DataLoadStatus.ConnectionFailed;
                    throw;
                }
            }
            finally
            {
                // Errors while closing the table reader are swallowed, so they cannot replace an
                // exception already in flight or the load's outcome.
                if (spirolaTableDataReader != null)
                {
                    try
                    {
                        spirolaTableDataReader.Close();
                    }
                    catch
                    {
                    }
                }
                // Any result other than DataLoaded clears the data with Reset(false).
                // ConnectionFailed is kept; every other status, DataLoadCanceled included, becomes
                // WrongDataFormat, except after a structure change found during a reload, which
                // keeps StartedLoadingData.
                if (SpirometryDataLoadStatus != DataLoadStatus.DataLoaded)
                {
                    if (SpirometryDataLoadStatus != DataLoadStatus.ConnectionFailed)
                    {
                        if (!loadSpirometryDataArgs.KeepCurrDataAndAddNewTestResults || !dbStructureChanged)
                        {
                            SpirometryDataLoadStatus = DataLoadStatus.WrongDataFormat;
                        }
                    }
                    Reset(false);
                }
                else
                {
                    // On success the all-participants list becomes current again, whichever list
                    // was shown before. The reload mark moves to today's midnight only after a
                    // full load that read records; a reload keeps the earlier mark, so repeated
                    // reloads each start from the last full load.
                    _participantInfos_Curr = _participantInfos_All;
                    if (!loadOnlyMetadata && !reloadNewTestResults)
                    {
                        _testDatesMarkForReloadingNewTestResults = dataLoadStartDate;
                    }
                }
                CYLADOR.SpirolaSettings.SpirolaDataProvider.CurrSpirolaDataProviderFilePath = null;
                // A full garbage collection runs after every load attempt, successful or not.
                GC.Collect();
            }
        }

        /// <summary>
        /// Registers each distinct non-empty operator string once under OperInfoComparer; null and
        /// empty strings are skipped. LoadData assigns the positions afterwards.
        /// </summary>
        private void AddOperatorOnTestResultLoaded(ParticipantInfo.TestResult testResult)
        {
            if (testResult.Oper != null && testResult.Oper != string.Empty)
            {
                OperatorInfo operatorInfo = null;
                _operatorInfos.TryGetValue(testResult.Oper, out operatorInfo);
                if (operatorInfo == null)
                {
                    operatorInfo = new OperatorInfo(this, testResult.Oper);
                    _operatorInfos.Add(testResult.Oper, operatorInfo);
                }
            }
        }

        /// <summary>
        /// Entry point for edited rows: values are read by data-table position instead of database
        /// position, and validation messages go to errorMessages when it is not null.
        /// </summary>
        public void ParseTestResultDataRowOnDataModified(object[] testResultColumnValues, object[] testResultDataRowParsedValues, ParticipantInfo currParticipantInfo, out uint invalidColumnsFlags, List<string> errorMessages)
        {
            ParseTestResultDataRow(false, testResultColumnValues, null, testResultDataRowParsedValues, currParticipantInfo, out invalidColumnsFlags, errorMessages);
        }

        /// <summary>
        /// Fills testResultDataRowParsedValues in data-table order and returns the invalid-columns
        /// bits. On load, values come by database position from the reader when one is given, else
        /// from the provider array; on edits they come by data-table position from
        /// testResultColumnValues. Standard columns go through TryParse, a failed parse sets that
        /// column's bit, non-standard values are copied unchecked, and the age is settled last.
        /// </summary>
        protected void ParseTestResultDataRow(bool isOnDataLoad, object[] testResultColumnValues, DbDataReader dbDataReader, object[] testResultDataRowParsedValues, ParticipantInfo currParticipantInfo, out uint invalidColumnsFlags, List<string> errorMessages)
        {
            invalidColumnsFlags = 0u;
            DateTime? testDate = null;
            DateTime? dateOfBirth = null;
            float ageAtTestDate = -1f;
            bool ageColumnHasValue = false;
            int numOfStandardColumns = NumOfStandardColumnsInTestsDataTable;
            for (int colInd = 0; colInd < _columnInfosInDataTable.Count; colInd++)
            {
                ColumnInfo columnInfo = _columnInfosInDataTable[colInd];
                object columnValue = null;
                object parsedValue = null;
                if (isOnDataLoad)
                {
                    // A synthesised Age column has no database position, so its raw value stays
                    // null on load and TryParse treats it as an empty optional value.
                    if (columnInfo.IndInDBDataRow >= 0)
                    {
                        if (dbDataReader != null)
                        {
                            columnValue = dbDataReader[columnInfo.IndInDBDataRow];
                        }
                        else
                        {
                            columnValue = testResultColumnValues[columnInfo.IndInDBDataRow];
                        }
                    }
                }
                else
                {
                    columnValue = testResultColumnValues[columnInfo.IndInDataTableRow];
                }
                // The first NumOfStandardColumnsInTestsDataTable descriptors are standard columns
                // because LoadData adds all of them before any non-standard one.
                if (colInd < numOfStandardColumns)
                {
                    StandardColumnInfo standardColumnInfo = (StandardColumnInfo)columnInfo;
                    if (TryParse(standardColumnInfo.Column, columnValue, out parsedValue, errorMessages))
                    {
                        if (standardColumnInfo.Column == TestResultsColumn.Age && parsedValue != null && parsedValue.ToString() != string.Empty)
                        {
                            ageColumnHasValue = true;
                        }
                    }
                    else
                    {
                        SetColumnValidityStatus(false, standardColumnInfo.Column, ref invalidColumnsFlags);
                    }
                    // A null parse result keeps the raw value, which also covers empty optional
                    // values; a failed range check stores the text TryParse produced, such as
                    // 250cm for an out-of-range height.
                    if (parsedValue == null)
                    {
                        testResultDataRowParsedValues[columnInfo.IndInDataTableRow] = columnValue;
                    }
                    else
                    {
                        testResultDataRowParsedValues[columnInfo.IndInDataTableRow] = parsedValue;
                    }
                }
                else
                {
                    testResultDataRowParsedValues[columnInfo.IndInDataTableRow] = columnValue;
                }
            }
            StandardColumnInfo birthDateColumnInfo = _standardColumnsMetadata[(int)TestResultsColumn.BirthDate];
            StandardColumnInfo ageColumnInfo = _standardColumnsMetadata[(int)TestResultsColumn.Age];
            StandardColumnInfo testDateColumnInfo = _standardColumnsMetadata[(int)TestResultsColumn.TestDate];
            // TestDate is read back only when its bit is clear, and a valid TestDate cell holds a
            // DateTime, either cast directly or parsed by TryParse.
            if (IsColumnValueValid(TestResultsColumn.TestDate, invalidColumnsFlags))
            {
                testDate = (DateTime)testResultDataRowParsedValues[testDateColumnInfo.IndInDataTableRow];
            }
            // Birth date preference: the participant's stored birth date when it is valid, else
            // this row's BirthDate cell, whose value is turned back into text and parsed with the
            // configured date format.
            if (currParticipantInfo != null && currParticipantInfo.IsColumnValueValid(TestResultsColumn.BirthDate))
            {
                dateOfBirth = currParticipantInfo.DateOfBirth;
            }
            else if (birthDateColumnInfo.IndInDataTableRow > 0 && IsColumnValueValid(TestResultsColumn.BirthDate, invalidColumnsFlags))
            {
                object birthDateValue = testResultDataRowParsedValues[birthDateColumnInfo.IndInDataTableRow];
                string birthDateStr = birthDateValue == null ? string.Empty : birthDateValue.ToString();
                DateTime parsedBirthDate;
                if (birthDateStr != string.Empty && HelperFunctions.TryParseDate(birthDateStr, Settings.CurrSettings.DbSettings.InputDataFormat.DateFormat_US_European, out parsedBirthDate))
                {
                    dateOfBirth = parsedBirthDate;
                }
            }
            // The age computed from the dates wins when it lies inside the allowed range;
            // otherwise a non-empty Age column value is used. With both dates valid, the computed
            // age replaces whatever the Age column holds.
            bool ageIsSet = false;
            if (dateOfBirth.HasValue && testDate.HasValue)
            {
                ageAtTestDate = ParticipantInfo.GetAgeAtDate(testDate.Value, dateOfBirth);
                if (IsAgeValid(ageAtTestDate))
                {
                    ageIsSet = true;
                }
            }
            if (!ageIsSet && ageColumnHasValue)
            {
                // The cast holds because ageColumnHasValue is set only after a successful Age
                // parse, and a successful Age parse stores a float.
                ageAtTestDate = (float)testResultDataRowParsedValues[ageColumnInfo.IndInDataTableRow];
                ageIsSet = true;
            }
            // The chosen age overwrites the Age cell. When no age can be found the cell keeps its
            // parsed or raw value and only a message is added, with no flag bit set here.
            if (ageIsSet)
            {
                testResultDataRowParsedValues[ageColumnInfo.IndInDataTableRow] = ageAtTestDate;
                return;
            }
            if (errorMessages != null)
            {
                errorMessages.Add(string.Format("Age of the participant at test date should be a number between {0} and {1}!", Settings.MIN_ALLOWED_AGE_VALUE, Settings.MAX_ALLOWED_AGE_VALUE));
            }
        }

        /// <summary>
        /// Converts one raw value of a standard column into its stored form and reports validity.
        /// The value is handled as trimmed text first. Empty values fail for required columns and
        /// pass with a null or empty result for optional ones. On failure parsedValue can still
        /// carry a displayable value, such as an out-of-range number with its unit, and messages
        /// are added only when errorMessages is not null.
        /// </summary>
        public bool TryParse(TestResultsColumn testResultsColumn, object dbColumnValue, out object parsedValue, List<string> errorMessages)
        {
            parsedValue = null;
            bool valueOutOfRange = false;
            string valueStr = dbColumnValue == null ? null : dbColumnValue.ToString().Trim();
            StandardColumnInfo columnInfo = _standardColumnsMetadata[(int)testResultsColumn];
            Type columnType = columnInfo.ColumnType;
            // Treated as false until LoadData assigns a real database type through ColumnTypeInDB.
            bool isDateTypeInDB = columnInfo.IsColumnDateTypeInDB.HasValue ? columnInfo.IsColumnDateTypeInDB.Value : false;
            bool isRequiredColumn = columnInfo.IsRequiredColumn;
            // The display name is built only when messages are collected.
            string columnName = errorMessages != null ? HelperFunctions.EnumToString(testResultsColumn) : null;
            if (string.IsNullOrEmpty(valueStr))
            {
                if (isRequiredColumn)
                {
                    // For Race the message is left out when a default race other than Unknown is
                    // configured, but the empty value still fails.
                    if (testResultsColumn != TestResultsColumn.Race || Settings.CurrSettings.DbSettings.InputDataFormat.DefaultRaceIfNoRaceDataAvailable == CYLADOR.SpirolaSettings.Race.Unknown)
                    {
                        if (errorMessages != null)
                        {
                            errorMessages.Add(string.Format("Column '{0}' should have non-empty value!", columnName));
                        }
                    }
                    return false;
                }
            }
            if (columnType == SpirolaDataTypes.StringType)
            {
                if (testResultsColumn == TestResultsColumn.ID)
                {
                    // IDs are stored upper-case; FindIndOfParticipant upper-cases its search ID
                    // the same way.
                    parsedValue = valueStr.ToUpper();
                }
                else if (testResultsColumn == TestResultsColumn.Sex)
                {
                    if (string.Compare(valueStr, _currInputFormat.SexValueForMales, true) == 0)
                    {
                        parsedValue = CYLADOR.SpirolaSettings.Sex.Male;
                    }
                    else if (string.Compare(valueStr, _currInputFormat.SexValueForFemales, true) == 0)
                    {
                        parsedValue = CYLADOR.SpirolaSettings.Sex.Female;
                    }
                    else
                    {
                        if (errorMessages != null)
                        {
                            errorMessages.Add(string.Format("Column '{0}' should have one of the following values: F, M!", columnName));
                        }
                        return false;
                    }
                }
                else if (testResultsColumn == TestResultsColumn.Race)
                {
                    // The first race, in RacesFormatInfo.AllRaces order, whose configured database
                    // spellings include the value wins; a value matching none fails.
                    foreach (CYLADOR.SpirolaSettings.Race race in RacesFormatInfo.AllRaces)
                    {
                        List<string> raceValuesInDB = _currRacesFormatInfo.GetColValuesInDBForRace(race);
                        foreach (string raceValueInDB in raceValuesInDB)
                        {
                            if (string.Compare(valueStr, raceValueInDB, true) == 0)
                            {
                                parsedValue = race;
                                return true;
                            }
                        }
                    }
                    if (errorMessages != null)
                    {
                        errorMessages.Add(string.Format("Column '{0}' does not have valid value for race!", columnName));
                    }
                    return false;
                }
                else
                {
                    parsedValue = valueStr;
                }
            }
            else if (columnType == SpirolaDataTypes.DateType)
            {
                // A DateTime-typed database column is cast directly; any other type is parsed as
                // text with the configured date format.
                if (dbColumnValue != null && valueStr != string.Empty)
                {
                    DateTime dateValue;
                    if (isDateTypeInDB)
                    {
                        dateValue = (DateTime)dbColumnValue;
                    }
                    else if (!HelperFunctions.TryParseDate(valueStr, Settings.CurrSettings.DbSettings.InputDataFormat.DateFormat_US_European, out dateValue))
                    {
                        if (errorMessages != null)
                        {
                            errorMessages.Add(string.Format("Column '{0}' should be a valid date!", columnName));
                        }
                        return false;
                    }
                    parsedValue = dateValue;
                    if (testResultsColumn == TestResultsColumn.TestDate)
                    {
                        // TestDate must lie between MIN_ALLOWED_TEST_DATE and the start of the
                        // current load, both inclusive.
                        if (dateValue < Settings.MIN_ALLOWED_TEST_DATE || dateValue > _dataLoadStartTime)
                        {
                            if (errorMessages != null)
                            {
                                errorMessages.Add(string.Format("Column '{0}' should be a valid date, between {1} and {2}!", columnName, Settings.MIN_ALLOWED_TEST_DATE, _dataLoadStartTime));
                            }
                            return false;
                        }
                    }
                    else if (testResultsColumn == TestResultsColumn.BirthDate && ParticipantInfo.GetAgeAtDate(_dataLoadStartTime, dateValue) < Settings.MIN_ALLOWED_AGE_VALUE)
                    {
                        // A birth date fails when the age it gives at the load start is below
                        // MIN_ALLOWED_AGE_VALUE; no upper age limit is checked for it here.
                        if (errorMessages != null)
                        {
                            errorMessages.Add(string.Format("The participant age at test date is less then {0}!", Settings.MIN_ALLOWED_AGE_VALUE));
                        }
                        return false;
                    }
                }
                else if (isRequiredColumn)
                {
                    return false;
                }
            }
            else if (columnType == SpirolaDataTypes.FloatType || columnType == SpirolaDataTypes.DoubleType || columnType == SpirolaDataTypes.IntType || columnType == SpirolaDataTypes.ShortIntType)
            {
                double numericValue = -1d;
                if (dbColumnValue != null && valueStr != string.Empty)
                {
                    // double.TryParse without a culture uses the current culture, so the decimal
                    // separator follows the machine's settings.
                    if (!double.TryParse(valueStr, out numericValue))
                    {
                        if (errorMessages != null)
                        {
                            errorMessages.Add(string.Format("Column '{0}' should be a valid numeric value!", columnName));
                        }
                        return false;
                    }
                    if (testResultsColumn == TestResultsColumn.FEV1 || testResultsColumn == TestResultsColumn.FEV12 || testResultsColumn == TestResultsColumn.FVC || testResultsColumn == TestResultsColumn.FVC2)
                    {
                        // Litre input is scaled to millilitres before the range checks. Example:
                        // 3.4567 L becomes 3456.7 mL, stays 3456.7 after rounding to two decimals
                        // and is stored as the int 3456, since the cast truncates.
                        if (Settings.CurrSettings.DbSettings.InputDataFormat.LungFunctionUnits == Base_Lib.LungFunctionFormat.Liters)
                        {
                            numericValue *= 1000d;
                        }
                        if (testResultsColumn == TestResultsColumn.FEV1 || testResultsColumn == TestResultsColumn.FEV12)
                        {
                            if (numericValue < Settings.MIN_ALLOWED_FEV1_VALUE || numericValue > Settings.MAX_ALLOWED_FEV1_VALUE)
                            {
                                if (errorMessages != null)
                                {
                                    errorMessages.Add(string.Format("Column '{0}' should have numeric value between {1} and {2}!", columnName, Settings.MIN_ALLOWED_FEV1_VALUE, Settings.MAX_ALLOWED_FEV1_VALUE));
                                }
                                valueOutOfRange = true;
                            }
                        }
                        else if (numericValue < Settings.MIN_ALLOWED_FVC_VALUE || numericValue > Settings.MAX_ALLOWED_FVC_VALUE)
                        {
                            if (errorMessages != null)
                            {
                                errorMessages.Add(string.Format("Column '{0}' should have numeric value between {1} and {2}!", columnName, Settings.MIN_ALLOWED_FVC_VALUE, Settings.MAX_ALLOWED_FVC_VALUE));
                            }
                            valueOutOfRange = true;
                        }
                        // An out-of-range lung value fails but leaves the millilitre value as text
                        // for display, for example 9500mL for an input of 9.5 L.
                        if (valueOutOfRange)
                        {
                            parsedValue = string.Format("{0}mL", Math.Round(numericValue, 2));
                            return false;
                        }
                    }
                    else if (testResultsColumn == TestResultsColumn.Height)
                    {
                        // Inch input is converted to centimetres before the range check, for
                        // example 70 in to 177.8 cm.
                        if (Settings.CurrSettings.DbSettings.InputDataFormat.HeightFormat == Base_Lib.HeightFormat.Inches)
                        {
                            numericValue *= 2.54;
                        }
                        if (numericValue < Settings.MIN_ALLOWED_HEIGHT_VALUE || numericValue > Settings.MAX_ALLOWED_HEIGHT_VALUE)
                        {
                            if (errorMessages != null)
                            {
                                errorMessages.Add(string.Format("Column '{0}' should have numeric value between {1} and {2}!", columnName, Settings.MIN_ALLOWED_HEIGHT_VALUE, Settings.MAX_ALLOWED_HEIGHT_VALUE));
                            }
                            parsedValue = string.Format("{0}cm", Math.Round(numericValue, 2));
                            return false;
                        }
                    }
                    else if (testResultsColumn == TestResultsColumn.Age)
                    {
                        if (numericValue < Settings.MIN_ALLOWED_AGE_VALUE || numericValue > Settings.MAX_ALLOWED_AGE_VALUE)
                        {
                            if (errorMessages != null)
                            {
                                errorMessages.Add(string.Format("Column '{0}' should have numeric value between {1} and {2}!", columnName, Settings.MIN_ALLOWED_AGE_VALUE, Settings.MAX_ALLOWED_AGE_VALUE));
                            }
                            // An out-of-range Age fails but keeps the number, as a double, in
                            // parsedValue.
                            parsedValue = numericValue;
                            return false;
                        }
                    }
                    // Rounded to two decimals before the cast: FloatType columns (Height, Age)
                    // keep the fraction, IntType columns (FEV1, FVC, FEV12, FVC2) lose it.
                    numericValue = Math.Round(numericValue, 2);
                    if (columnType == SpirolaDataTypes.DoubleType)
                    {
                        parsedValue = numericValue;
                    }
                    if (columnType == SpirolaDataTypes.FloatType)
                    {
                        parsedValue = (float)numericValue;
                    }
                    else if (columnType == SpirolaDataTypes.IntType)
                    {
                        parsedValue = (int)numericValue;
                    }
                    else
                    {
                        parsedValue = (long)numericValue;
                    }
                    return !valueOutOfRange;
                }
                if (isRequiredColumn)
                {
                    if (errorMessages != null)
                    {
                        errorMessages.Add(string.Format("Column '{0}' should have non-empty value!", columnName));
                    }
                    return false;
                }
            }
            // Accepted strings and empty optional values end here as valid.
            return true;
        }

        /// <summary>
        /// The index is a data-table position, matching the columns of SpirometryDataTable.
        /// </summary>
        public ColumnInfo GetColumnInfoAt(int colInd)
        {
            return _columnInfosInDataTable[colInd];
        }

        public bool ParticipantInfosListChanged
        {
            get
            {
                return _participantInfosListChanged;
            }
            set
            {
                _participantInfosListChanged = value;
            }
        }

        /// <summary>
        /// The protected setter lets the finally block of LoadData rewrite the outcome.
        /// </summary>
        public DataLoadStatus SpirometryDataLoadStatus
        {
            get
            {
                return _dataLoadStatus;
            }
            protected set
            {
                _dataLoadStatus = value;
            }
        }

        public SpirometryDataStatistics DataStatistics
        {
            get
            {
                return _spirometryDataStatistics;
            }
        }

        public RiskListAnalysis RiskListAnalysisEngine
        {
            get
            {
                return _riskListAnalysisEngine;
            }
        }

        /// <summary>
        /// Marks every derived view stale, so the next ConfigureParticipants or GenerateRiskList
        /// recomputes statistics, risk counts and the invalid-data list.
        /// </summary>
        public void OnSpirometryDataChanged()
        {
            _spirometryDataStatistics.DataChangedSinceLastAnalysis = true;
            _riskListAnalysisEngine.DataChangedSinceLastAnalysis = true;
            _dataChangedSinceInvalidParticipantsListUpdated = true;
        }

        /// <summary>
        /// Both modes mark statistics, risk list and invalid-data list stale, empty the risk and
        /// invalid-data lists, rebuild the operator list with only the all-operators entry and
        /// detach the shared current participant and operator statistics. Reset(false) also drops
        /// the loaded participants, the data table, the reload cache and mark, the column counters
        /// and every standard column position.
        /// </summary>
        protected void Reset(bool isReloadNewTestResultsOper)
        {
            _spirometryDataStatistics.DataChangedSinceLastAnalysis = true;
            _riskListAnalysisEngine.DataChangedSinceLastAnalysis = true;
            _dataChangedSinceInvalidParticipantsListUpdated = true;
            if (!isReloadNewTestResultsOper)
            {
                _testDatesMarkForReloadingNewTestResults = null;
                _testDateColumnIsDateTimeType = false;
                _spirometryDataTable = null;
                _cachedDataUsedForDataReload.Clear();
                _numOfParticipantInfoColumnsInTestsDataTable = 0;
                _numOfTestResultColumnsInTestsDataTable = 0;
                _numOfNonStandardColumnsInTestsDataTable = 0;
                _participantInfos_All.Clear();
                foreach (StandardColumnInfo standardColumnInfo in _standardColumnsMetadata)
                {
                    standardColumnInfo.Reset();
                }
            }
            _participantInfos_InRiskList.Clear();
            _participantInfos_WithInvalidData.Clear();
            _operatorInfos.Clear();
            OperatorInfo_AllOperators allOperators = new OperatorInfo_AllOperators(this);
            _operatorInfos.Add(allOperators.Id, allOperators);
            // Leaves the static current-participant and current-operator statistics holding no
            // participant or operator from the data being replaced.
            ParticipantInfo.CurrParticipantStatistics.SetParticipantInfo(null, false);
            OperatorInfo.CurrOperatorStatistics.SetOperatorInfo(null, false);
        }

        /// <summary>
        /// Bits 7 to 30 set; ANDed with a row's flags it keeps only the test-result columns.
        /// </summary>
        public static uint TEST_RESULT_INVALID_COL_VALUES_FLAGS_MASK
        {
            get
            {
                return _TEST_RESULT_INVALID_COL_VALUES_FLAGS_MASK;
            }
        }

        /// <summary>
        /// Bits 0 to 6 set, the participant columns ID through BirthDate.
        /// </summary>
        public static uint PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK
        {
            get
            {
                return _PARTICIPANT_INFO_INVALID_COL_VALUES_FLAGS_MASK;
            }
        }

        /// <summary>
        /// Value 3761: the bits of ID, Sex, Race, Height, FEV1, FVC and TestDate.
        /// </summary>
        public static uint REQUIRED_COLUMNS_MASK
        {
            get
            {
                return _REQUIRED_COLUMNS_MASK;
            }
        }

        public int NumOfParticipants_All
        {
            get
            {
                return _participantInfos_All.Count;
            }
        }

        public int NumOfParticipants_InRiskList_Filtered
        {
            get
            {
                return _participantInfos_InRiskList.Count;
            }
        }

        /// <summary>
        /// Size of the risk list before the user's filter, as last rebuilt by GenerateRiskList.
        /// </summary>
        public int NumOfParticipants_InRiskList_NotFiltered
        {
            get
            {
                return _participantInfos_InRiskList_NoFilter.Count;
            }
        }

        /// <summary>
        /// Count of whichever list ConfigureParticipants or the last successful load made current.
        /// </summary>
        public int NumOfParticipants_Curr
        {
            get
            {
                return _participantInfos_Curr.Count;
            }
        }

        public int NumOfOperators
        {
            get
            {
                return _operatorInfos.Count;
            }
        }

        /// <summary>
        /// Returns the live list object, not a copy. A full load replaces the lists, and
        /// ConfigureParticipants can change which object the current list is.
        /// </summary>
        public ParticipantsList GetParticipantsList(TypeOfParticipantsList typeOfParticipantsList)
        {
            if (typeOfParticipantsList == TypeOfParticipantsList.CurrentParticipantsList)
            {
                return _participantInfos_Curr;
            }
            if (typeOfParticipantsList == TypeOfParticipantsList.AllLoadedParticipantsList)
            {
                return _participantInfos_All;
            }
            if (typeOfParticipantsList == TypeOfParticipantsList.ParticipantsInRiskList)
            {
                return _participantInfos_InRiskList;
            }
            return null;
        }

        public ParticipantInfo GetParticipantInfoFromAllPartsAt(int index)
        {
            return _participantInfos_All[index];
        }

        public ParticipantInfo GetParticipantInfoFromRiskListAt(int index)
        {
            return _participantInfos_InRiskList[index];
        }

        public ParticipantInfo GetParticipantInfoFromCurrPartsAt(int index)
        {
            return _participantInfos_Curr[index];
        }

        /// <summary>
        /// Index into the operator list in key order; after a load it equals the operator's
        /// IndInOperatorsList.
        /// </summary>
        public OperatorInfo GetOperatorInfoAt(int index)
        {
            return _operatorInfos.Values[index];
        }

        public DataTable SpirometryDataTable
        {
            get
            {
                return _spirometryDataTable;
            }
        }

        /// <summary>
        /// Reloading new tests is offered only after a completed full load outside
        /// single-participant mode. Custom providers qualify then; table sources also need a known
        /// DBMS kind with a date value wrapper and a DateTime TestDate column, so LoadData can put
        /// the start date into the SQL filter.
        /// </summary>
        public bool AllowsReloadNewTestResuls
        {
            get
            {
                if (SpirometryDataLoadStatus == DataLoadStatus.DataLoaded)
                {
                    if (TestDatesMarkForReloadingNewTestResults.HasValue && SPIROLA_Lib.Settings.Settings.StartMode != SPIROLA_Lib.Settings.SpirolaStartMode.SingleParticipant)
                    {
                        return Settings.CurrSettings.DbSettings.DataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider
                            || (Settings.CurrSettings.DbSettings.DBConnectionOptions.DbmsQueryHandler.IsKnownDataseType && Settings.CurrSettings.DbSettings.DBConnectionOptions.DbmsQueryHandler.DateTypeValuesWrapper != null && _testDateColumnIsDateTimeType);
                    }
                }
                return false;
            }
        }

        public int NumOfParticipantInfoColumnsInTestsDataTable
        {
            get
            {
                return _numOfParticipantInfoColumnsInTestsDataTable;
            }
        }

        public int NumOfTestResultColumnsInTestsDataTable
        {
            get
            {
                return _numOfTestResultColumnsInTestsDataTable;
            }
        }

        public int NumOfNonStandardColumnsInTestsDataTable
        {
            get
            {
                return _numOfNonStandardColumnsInTestsDataTable;
            }
        }

        /// <summary>
        /// Number of columns in SpirometryDataTable: the standard ones, a synthesised Age included,
        /// plus the non-standard ones.
        /// </summary>
        public int NumOfColumnsInTestsDatatable
        {
            get
            {
                return NumOfStandardColumnsInTestsDataTable + NumOfNonStandardColumnsInTestsDataTable;
            }
        }

        public int NumOfStandardColumnsInTestsDataTable
        {
            get
            {
                return NumOfParticipantInfoColumnsInTestsDataTable + NumOfTestResultColumnsInTestsDataTable;
            }
        }

        /// <summary>
        /// Data-table position of a standard column, or -1 after Reset(false) when the column is
        /// absent from the load. Before the first load the position is the int default 0.
        /// </summary>
        public int GetIndOfColumnInTestsDataTable(TestResultsColumn testResultsColumn)
        {
            return _standardColumnsMetadata[(int)testResultsColumn].IndInDataTableRow;
        }

        public Type ColumnType(TestResultsColumn testResultsColumn)
        {
            return _standardColumnsMetadata[(int)testResultsColumn].ColumnType;
        }

        /// <summary>
        /// True when the column has a data-table slot, which includes a synthesised Age without a
        /// database column.
        /// </summary>
        public bool ColumnExistsInTestsDataTable(TestResultsColumn testResultsColumn)
        {
            return _standardColumnsMetadata[(int)testResultsColumn].IndInDataTableRow >= 0;
        }

        public int FindIndOfParticipant(bool searchOnlyCurrPartisipantsList, string participantId)
        {
            return FindIndOfParticipant(searchOnlyCurrPartisipantsList, participantId, null, null);
        }

        /// <summary>
        /// IDs are trimmed and upper-cased to match stored IDs, and a null or blank ID gives -1.
        /// Without names, the list's own ID search returns the first matching index. With a name, a
        /// linear scan compares IDs exactly and names ignoring case; if either name is null only
        /// the ID has to match.
        /// </summary>
        protected int FindIndOfParticipant(bool searchOnlyCurrPartisipantsList, string participantId, string participantFirstName, string participantLastName)
        {
            if (participantId != null)
            {
                participantId = participantId.Trim();
            }
            if (participantId == null || participantId == string.Empty)
            {
                return -1;
            }
            participantId = participantId.ToUpper();
            ParticipantsList participantsList = searchOnlyCurrPartisipantsList ? _participantInfos_Curr : _participantInfos_All;
            int numOfParticipants = participantsList.Count;
            if (participantFirstName != null)
            {
                participantFirstName = participantFirstName.Trim();
            }
            if (participantLastName != null)
            {
                participantLastName = participantLastName.Trim();
            }
            if (string.IsNullOrEmpty(participantFirstName) && string.IsNullOrEmpty(participantLastName))
            {
                int participantInd;
                participantsList.FindFirstParticipantInfoWithId(participantId, out participantInd);
                return participantInd;
            }
            for (int participantInd = 0; participantInd < numOfParticipants; participantInd++)
            {
                ParticipantInfo participantInfo = participantsList[participantInd];
                if (participantInfo.Id_Company == participantId)
                {
                    if (participantFirstName == null || participantLastName == null || (string.Compare(participantInfo.FirstName, participantFirstName, true) == 0 && string.Compare(participantInfo.LastName, participantLastName, true) == 0))
                    {
                        return participantInd;
                    }
                }
            }
            return -1;
        }

        public ParticipantInfo FindParticipantInfo(bool searchOnlyCurrPartisipantsList, string participantId)
        {
            return FindParticipantInfo(searchOnlyCurrPartisipantsList, participantId, null, null);
        }

        /// <summary>
        /// Reads from the same list that the index search used, so the index always refers to that
        /// list.
        /// </summary>
        public ParticipantInfo FindParticipantInfo(bool searchOnlyCurrPartisipantsList, string participantId, string participantFirstName, string participantLastName)
        {
            int participantInd = FindIndOfParticipant(searchOnlyCurrPartisipantsList, participantId, participantFirstName, participantLastName);
            if (participantInd < 0)
            {
                return null;
            }
            ParticipantsList participantsList = searchOnlyCurrPartisipantsList ? _participantInfos_Curr : _participantInfos_All;
            return participantsList[participantInd];
        }

        public int NumOfMissingColumns
        {
            get
            {
                return _missingColumns.Count;
            }
        }

        public TestResultsColumn MissingColumnAt(int missingColumnInd)
        {
            return _missingColumns[missingColumnInd];
        }

        /// <summary>
        /// Example: Race is 5, and bit 5 of 3761 is set, so Race is required.
        /// </summary>
        public static bool IsColumnValueRequired(TestResultsColumn column)
        {
            return ((_REQUIRED_COLUMNS_MASK >> (int)column) & 1u) != 0u;
        }

        /// <summary>
        /// Zero means no invalid bits, so every column is valid.
        /// </summary>
        public static void SetAllColumnsToValid(out int invalidColumnsFlags)
        {
            invalidColumnsFlags = 0;
        }

        public static bool AllColumnsAreValid(int invalidColumnsFlags)
        {
            return invalidColumnsFlags == 0;
        }

        /// <summary>
        /// Tests bit number (int)column. Example: flags 16 mark Sex (4) invalid, so this gives
        /// false for Sex and true for ID.
        /// </summary>
        public static bool IsColumnValueValid(TestResultsColumn column, uint invalidColumnsFlags)
        {
            return ((invalidColumnsFlags >> (int)column) & 1u) == 0u;
        }

        /// <summary>
        /// Valid clears the bit by ANDing with uint.MaxValue minus the flag, which equals the
        /// flag's complement; invalid ORs it in. Example: FEV1 is 9, flag 512, so flags 512 become
        /// 0 when set valid.
        /// </summary>
        public static void SetColumnValidityStatus(bool setToValid, TestResultsColumn column, ref uint invalidColumnsFlags)
        {
            uint columnFlag = 1u << (int)column;
            if (setToValid)
            {
                invalidColumnsFlags = invalidColumnsFlags & (uint.MaxValue - columnFlag);
                return;
            }
            invalidColumnsFlags = invalidColumnsFlags | columnFlag;
        }

        /// <summary>
        /// Counts participants by analysis outcome and obstruction group, rebuilds the unfiltered
        /// risk list and hands the filtered subset to a RiskListAnalysisFilterUser. Counts and the
        /// unfiltered list are recomputed only while DataChangedSinceLastAnalysis is true;
        /// filtering also reruns when the filter stored in the settings changed.
        /// </summary>
        public class RiskListAnalysis
        {
            /// <summary>
            /// Obstruction masks for grouping risk-list participants; a participant belongs to a
            /// group when its Obstructions shares any bit with the group's mask.
            /// </summary>
            public class RiskListFilters
            {
                /// <summary>
                /// This mask decides membership in the unfiltered risk list itself.
                /// </summary>
                protected static ParticipantInfo.ParticipantObstructions _NO_FILTER = ParticipantInfo.ParticipantObstructions.FEV1_Above_CYLADOR_CONF_LIMIT_RESET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _EMPTY_RISK_LIST_FILTER = ParticipantInfo.ParticipantObstructions.NoObstructions;
                protected static ParticipantInfo.ParticipantObstructions _FEV1_BELOW_CYLADOR_FILTER = ParticipantInfo.ParticipantObstructions.FEV1_Bellow_CYLADOR_CONF_LIMIT_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _EXCESSIVE_SLOPE_FILTER = ParticipantInfo.ParticipantObstructions.ExcessiveSlope_SET_MASK | ParticipantInfo.ParticipantObstructions.ExcessiveSlopeLast_N_Years_SET_MASK | ParticipantInfo.ParticipantObstructions.AgeAt70_Below_01_PercentNormal_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _FVC_BELOW_CYLADOR_FILTER = ParticipantInfo.ParticipantObstructions.FVC_Bellow_CYLADOR_CONF_LIMIT_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _FVC_EXCESSIVE_SLOPE_FILTER = ParticipantInfo.ParticipantObstructions.FVC_ExcessiveSlope_SET_MASK | ParticipantInfo.ParticipantObstructions.FVC_ExcessiveSlopeLast_N_Years_SET_MASK | ParticipantInfo.ParticipantObstructions.FVC_AgeAt70_Below_01_PercentNormal_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _FEV1_BELOW_LLN_FILTER = ParticipantInfo.ParticipantObstructions.FEV1_Below_LLN_SET_MASK | ParticipantInfo.ParticipantObstructions.FEV1_Below_01_PercentNormal_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _FVC_BELOW_LLN_FILTER = ParticipantInfo.ParticipantObstructions.FVC_Below_LLN_SET_MASK | ParticipantInfo.ParticipantObstructions.FVC_Below_01_PercentNormal_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _FEV1_FVC_RATIO_BELOW_LLN_FILTER = ParticipantInfo.ParticipantObstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK | ParticipantInfo.ParticipantObstructions.FEV1_FVC_Ratio_Below_70Percent_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _EXCESSIVE_FEV1_VARIABILITY_FILTER = ParticipantInfo.ParticipantObstructions.EXCESSIVE_FEV1_VARIABILITY_SET_MASK;
                protected static ParticipantInfo.ParticipantObstructions _EXCESSIVE_FVC_VARIABILITY_FILTER = ParticipantInfo.ParticipantObstructions.EXCESSIVE_FVC_VARIABILITY_SET_MASK;

                public static ParticipantInfo.ParticipantObstructions NO_FILTER
                {
                    get
                    {
                        return _NO_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions EMPTY_RISK_LIST_FILTER
                {
                    get
                    {
                        return _EMPTY_RISK_LIST_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions FEV1_BELOW_CYLADOR_FILTER
                {
                    get
                    {
                        return _FEV1_BELOW_CYLADOR_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions EXCESSIVE_SLOPE_FILTER
                {
                    get
                    {
                        return _EXCESSIVE_SLOPE_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions FVC_BELOW_CYLADOR_FILTER
                {
                    get
                    {
                        return _FVC_BELOW_CYLADOR_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions FVC_EXCESSIVE_SLOPE_FILTER
                {
                    get
                    {
                        return _FVC_EXCESSIVE_SLOPE_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions FEV1_BELOW_LLN_FILTER
                {
                    get
                    {
                        return _FEV1_BELOW_LLN_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions FVC_BELOW_LLN_FILTER
                {
                    get
                    {
                        return _FVC_BELOW_LLN_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions FEV1_FVC_RATIO_BELOW_LLN_FILTER
                {
                    get
                    {
                        return _FEV1_FVC_RATIO_BELOW_LLN_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions EXCESSIVE_FEV1_VARIABILITY_FILTER
                {
                    get
                    {
                        return _EXCESSIVE_FEV1_VARIABILITY_FILTER;
                    }
                }

                public static ParticipantInfo.ParticipantObstructions EXCESSIVE_FVC_VARIABILITY_FILTER
                {
                    get
                    {
                        return _EXCESSIVE_FVC_VARIABILITY_FILTER;
                    }
                }
            }

            protected SpirometryDBInfo _spirometryDBInfo;
            protected int _numOfParticipantsWithTwoOrMoreObservations;
            protected int _numOfParticipantsWith_FEV1_RegrAnalysis;
            protected int _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError;
            protected int _numOfParticipantsWith_FEV1_RegrAnalysis_N_YearsFollowup;
            protected int _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError_N_YearsFollowup;
            protected int _numOfParticipantsWithFEV1BelowCYLADOR;
            protected int _numOfParticipantsWithExcessiveSlope;
            protected int _numOfParticipantsWith_FVC_RegrAnalysis;
            protected int _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError;
            protected int _numOfParticipantsWith_FVC_RegrAnalysis_N_YearsFollowup;
            protected int _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError_N_YearsFollowup;
            protected int _numOfParticipantsWithFVCBelowCYLADOR;
            protected int _numOfParticipantsWithExcessiveSlopeFVC;
            protected int _numOfParticipantsWithFEV1BelowLLN;
            protected int _numOfParticipantsWithFVCBelowLLN;
            protected int _numOfParticipantsWithFEV1_FVC_RatioBelowLLN;
            protected int _numOfParticipantsWithExcessive_FEV1_Variability;
            protected int _numOfParticipantsWithExcessive_FVC_Variability;
            /// <summary>
            /// Starts true so the first GenerateRiskList runs the counts.
            /// </summary>
            protected bool _dataChangedSinceLastAnalysis = true;

            public bool DataChangedSinceLastAnalysis
            {
                get
                {
                    return _dataChangedSinceLastAnalysis;
                }
                set
                {
                    _dataChangedSinceLastAnalysis = value;
                }
            }

            public RiskListAnalysis(SpirometryDBInfo spirometryDBInfo)
            {
                _spirometryDBInfo = spirometryDBInfo;
            }

            /// <summary>
            /// Initialises the user, then passes each unfiltered risk-list participant whose
            /// Obstructions shares a bit with the filter, in list order. With SpirometryDBInfo as
            /// user this refills _participantInfos_InRiskList.
            /// </summary>
            public void FilterRiskListParticipants(ParticipantInfo.ParticipantObstructions filterForParticipantsWithObstructions, RiskListAnalysisFilterUser riskListAnalysisFilterUser)
            {
                riskListAnalysisFilterUser.OnRiskListAnalysisFilterInitialize();
                foreach (ParticipantInfo participantInfo in _spirometryDBInfo._participantInfos_InRiskList_NoFilter)
                {
                    if ((participantInfo.Obstructions & filterForParticipantsWithObstructions) > (ParticipantInfo.ParticipantObstructions)0)
                    {
                        riskListAnalysisFilterUser.OnNewParticipantToBeAddedToFilter(participantInfo);
                    }
                }
            }

            /// <summary>
            /// Stores the filter in the settings first; whether filtering reruns below is read from
            /// the settings' filter-changed flag.
            /// </summary>
            public void GenerateRiskList(ParticipantInfo.ParticipantObstructions riskListParticpnatsFilter)
            {
                Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter = riskListParticpnatsFilter;
                if (_dataChangedSinceLastAnalysis)
                {
                    _numOfParticipantsWithTwoOrMoreObservations = 0;
                    _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError = 0;
                    _numOfParticipantsWith_FEV1_RegrAnalysis = 0;
                    _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError = 0;
                    _numOfParticipantsWith_FVC_RegrAnalysis = 0;
                    _numOfParticipantsWith_FEV1_RegrAnalysis_N_YearsFollowup = 0;
                    _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError_N_YearsFollowup = 0;
                    _numOfParticipantsWith_FVC_RegrAnalysis_N_YearsFollowup = 0;
                    _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError_N_YearsFollowup = 0;
                    _numOfParticipantsWithFEV1BelowCYLADOR = 0;

                    _numOfParticipantsWithExcessiveSlope = 0;
                    _numOfParticipantsWithFVCBelowCYLADOR = 0;
                    _numOfParticipantsWithExcessiveSlopeFVC = 0;
                    _numOfParticipantsWithFEV1BelowLLN = 0;
                    _numOfParticipantsWithFVCBelowLLN = 0;
                    _numOfParticipantsWithFEV1_FVC_RatioBelowLLN = 0;
                    _numOfParticipantsWithExcessive_FEV1_Variability = 0;
                    _numOfParticipantsWithExcessive_FVC_Variability = 0;
                    // One statistics object is reused for all participants; SetParticipantInfo
                    // loads it for each one in turn.
                    ParticipantInfo.ParticipantInfoStatistics participantInfoStatistics = new ParticipantInfo.ParticipantInfoStatistics(false);
                    _spirometryDBInfo._participantInfos_InRiskList_NoFilter.Clear();
                    for (int i = 0; i < _spirometryDBInfo.NumOfParticipants_All; i++)
                    {
                        ParticipantInfo participantInfo = _spirometryDBInfo.GetParticipantInfoFromAllPartsAt(i);
                        participantInfoStatistics.SetParticipantInfo(participantInfo, true);
                        // The regression counters nest: two or more tests in analysis, then a
                        // successful FEV1 or FVC regression, then the last-years regression or
                        // three or more tests. Example: a participant with three tests in analysis
                        // and both FEV1 regressions run adds one to all four FEV1 regression
                        // counters.
                        if (participantInfoStatistics.NumOfTestsIncludedInAnalysis >= 2)
                        {
                            _numOfParticipantsWithTwoOrMoreObservations++;
                            if (participantInfoStatistics.LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly)
                            {
                                _numOfParticipantsWith_FEV1_RegrAnalysis++;
                                if (participantInfoStatistics.LinearRegressionEngine_FEV1_Age_LastYears.RegressionWasRunSuccessuly)
                                {
                                    _numOfParticipantsWith_FEV1_RegrAnalysis_N_YearsFollowup++;
                                }
                                if (participantInfoStatistics.NumOfTestsIncludedInAnalysis >= 3)
                                {
                                    _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError++;
                                    if (participantInfoStatistics.LinearRegressionEngine_FEV1_Age_LastYears.RegressionWasRunSuccessuly)
                                    {
                                        _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError_N_YearsFollowup++;
                                    }
                                }
                            }
                            if (participantInfoStatistics.LinearRegressionEngine_FVC_Age.RegressionWasRunSuccessuly)
                            {
                                _numOfParticipantsWith_FVC_RegrAnalysis++;
                                if (participantInfoStatistics.LinearRegressionEngine_FVC_Age_LastYears.RegressionWasRunSuccessuly)
                                {
                                    _numOfParticipantsWith_FVC_RegrAnalysis_N_YearsFollowup++;
                                }
                                if (participantInfoStatistics.NumOfTestsIncludedInAnalysis >= 3)
                                {
                                    _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError++;
                                    if (participantInfoStatistics.LinearRegressionEngine_FVC_Age_LastYears.RegressionWasRunSuccessuly)
                                    {
                                        _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError_N_YearsFollowup++;
                                    }
                                }
                            }
                        }
                        // Group counts include only participants in the unfiltered risk list, and
                        // one participant can add to several groups.
                        if ((participantInfo.Obstructions & RiskListFilters.NO_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                        {
                            _spirometryDBInfo._participantInfos_InRiskList_NoFilter.AddSorted(participantInfo);
                            if ((participantInfo.Obstructions & RiskListFilters.FEV1_BELOW_CYLADOR_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithFEV1BelowCYLADOR++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.EXCESSIVE_SLOPE_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithExcessiveSlope++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.FVC_BELOW_CYLADOR_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithFVCBelowCYLADOR++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.FVC_EXCESSIVE_SLOPE_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithExcessiveSlopeFVC++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.FEV1_BELOW_LLN_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithFEV1BelowLLN++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.FVC_BELOW_LLN_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithFVCBelowLLN++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.FEV1_FVC_RATIO_BELOW_LLN_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithFEV1_FVC_RatioBelowLLN++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.EXCESSIVE_FEV1_VARIABILITY_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithExcessive_FEV1_Variability++;
                            }
                            if ((participantInfo.Obstructions & RiskListFilters.EXCESSIVE_FVC_VARIABILITY_FILTER) > (ParticipantInfo.ParticipantObstructions)0)
                            {
                                _numOfParticipantsWithExcessive_FVC_Variability++;
                            }
                        }
                    }
                }
                // Filtering reruns after a data change or a filter change; otherwise the filtered
                // list from the last pass stays.
                if (_dataChangedSinceLastAnalysis || Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilterChanged)
                {
                    FilterRiskListParticipants(riskListParticpnatsFilter, _spirometryDBInfo);
                }
                _dataChangedSinceLastAnalysis = false;
            }

            /// <summary>
            /// Counts all loaded participants, whichever list is shown.
            /// </summary>
            public int NumOParticipantsAnalysed
            {
                get
                {
                    return _spirometryDBInfo.NumOfParticipants_All;
                }
            }

            public int NumOfParticipantsInRiskList
            {
                get
                {
                    return _spirometryDBInfo.NumOfParticipants_InRiskList_NotFiltered;
                }
            }

            public int NumOfParticipantsWithTwoOrMoreObservations
            {
                get
                {
                    return _numOfParticipantsWithTwoOrMoreObservations;
                }
            }

            public int NumOfParticipantsWith_FEV1_RegrAnalysis
            {
                get
                {
                    return _numOfParticipantsWith_FEV1_RegrAnalysis;
                }
            }

            public int NumOfParticipantsWith_FEV1_RegrAnalysisAndRegrError
            {
                get
                {
                    return _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError;
                }
            }

            public int NumOfParticipantsWith_FEV1_RegrAnalysis_N_YearsFollowup
            {
                get
                {
                    return _numOfParticipantsWith_FEV1_RegrAnalysis_N_YearsFollowup;
                }
            }

            public int NumOfParticipantsWith_FEV1_RegrAnalysisAndRegrError_N_YearsFollowup
            {
                get
                {
                    return _numOfParticipantsWith_FEV1_RegrAnalysisAndRegrError_N_YearsFollowup;
                }
            }

            public int NumOfParticipantsWith_FVC_RegrAnalysis
            {
                get
                {
                    return _numOfParticipantsWith_FVC_RegrAnalysis;
                }
            }

            public int NumOfParticipantsWith_FVC_RegrAnalysisAndRegrError
            {
                get
                {
                    return _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError;
                }
            }

            public int NumOfParticipantsWith_FVC_RegrAnalysis_N_YearsFollowup
            {
                get
                {
                    return _numOfParticipantsWith_FVC_RegrAnalysis_N_YearsFollowup;
                }
            }

            public int NumOfParticipantsWith_FVC_RegrAnalysisAndRegrError_N_YearsFollowup
            {
                get
                {
                    return _numOfParticipantsWith_FVC_RegrAnalysisAndRegrError_N_YearsFollowup;
                }
            }

            public int NumOfParticipantsWithFEV1BelowCYLADOR
            {
                get
                {
                    return _numOfParticipantsWithFEV1BelowCYLADOR;
                }
            }

            /// <summary>
            /// Percentage of participants with two or more observations. Example: 12 of 48 gives
            /// 25. A zero denominator makes the float division return NaN or infinity rather than
            /// throw.
            /// </summary>
            public float PercentageOfParticipantsWithFEV1BelowCYLADOR
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithFEV1BelowCYLADOR / (float)NumOfParticipantsWithTwoOrMoreObservations);
                }
            }

            public int NumOfParticipantsWithExcessiveSlope
            {
                get
                {
                    return _numOfParticipantsWithExcessiveSlope;
                }
            }

            /// <summary>
            /// The denominator is the count with a successful FEV1 last-years regression, not all
            /// analysed participants.
            /// </summary>
            public float PercentageOfParticipantsWithExcessiveSlope
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithExcessiveSlope / (float)NumOfParticipantsWith_FEV1_RegrAnalysis_N_YearsFollowup);
                }
            }

            public int NumOfParticipantsWithFVCBelowCYLADOR
            {
                get
                {
                    return _numOfParticipantsWithFVCBelowCYLADOR;
                }
            }

            /// <summary>
            /// Same denominator as the FEV1 counterpart: participants with two or more
            /// observations.
            /// </summary>
            public float PercentageOfParticipantsWithFVCBelowCYLADOR
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithFVCBelowCYLADOR / (float)NumOfParticipantsWithTwoOrMoreObservations);
                }
            }

            public int NumOfParticipantsWithExcessiveSlopeFVC
            {
                get
                {
                    return _numOfParticipantsWithExcessiveSlopeFVC;
                }
            }

            /// <summary>
            /// The denominator is the count with a successful FVC last-years regression.
            /// </summary>
            public float PercentageOfParticipantsWithExcessiveSlopeFVC
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithExcessiveSlopeFVC / (float)NumOfParticipantsWith_FVC_RegrAnalysis_N_YearsFollowup);
                }
            }

            public int NumOfParticipantsWithExcessive_FEV1_Variability
            {
                get
                {
                    return _numOfParticipantsWithExcessive_FEV1_Variability;
                }
            }

            /// <summary>
            /// Relative to participants with a successful FEV1 regression and three or more tests.
            /// </summary>
            public float PercentageOfParticipantsWithExcessive_FEV1_Variability
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithExcessive_FEV1_Variability / (float)NumOfParticipantsWith_FEV1_RegrAnalysisAndRegrError);
                }
            }

            public int NumOfParticipantsWithExcessive_FVC_Variability
            {
                get
                {
                    return _numOfParticipantsWithExcessive_FVC_Variability;
                }
            }

            /// <summary>
            /// Relative to participants with a successful FVC regression and three or more tests.
            /// </summary>
            public float PercentageOfParticipantsWithExcessive_FVC_Variability
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithExcessive_FVC_Variability / (float)NumOfParticipantsWith_FVC_RegrAnalysisAndRegrError);
                }
            }

            public int NumOfParticipantsWithFEV1BelowLLN
            {
                get
                {
                    return _numOfParticipantsWithFEV1BelowLLN;
                }
            }

            /// <summary>
            /// Relative to every loaded participant, unlike the regression-based percentages above.
            /// </summary>
            public float PercentageOfParticipantsWithFEV1BelowLLN
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithFEV1BelowLLN / (float)NumOParticipantsAnalysed);
                }
            }

            public int NumOfParticipantsWithFVCBelowLLN
            {
                get
                {
                    return _numOfParticipantsWithFVCBelowLLN;
                }
            }

            public float PercentageOfParticipantsWithFVCBelowLLN
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithFVCBelowLLN / (float)NumOParticipantsAnalysed);
                }
            }

            public int NumOfParticipantsWithFEV1_FVC_RatioBelowLLN
            {
                get
                {
                    return _numOfParticipantsWithFEV1_FVC_RatioBelowLLN;
                }
            }

            public float PercentageOfParticipantsWithFEV1_FVC_RatioBelowLLN
            {
                get
                {
                    return 100f * ((float)NumOfParticipantsWithFEV1_FVC_RatioBelowLLN / (float)NumOParticipantsAnalysed);
                }
            }
        }

        /// <summary>
        /// Links one database column to the standard descriptor it matched during LoadData's column
        /// mapping; a null StandColumnInfo marks the column as non-standard.
        /// </summary>
        private class DataColumnWrapper
        {
            private DataColumn _wrappedDataColumn;
            private StandardColumnInfo _standColumnInfo;

            public DataColumnWrapper(DataColumn wrappedDataColumn)
            {
                _wrappedDataColumn = wrappedDataColumn;
            }

            public DataColumn WrappedDataColumn
            {
                get
                {
                    return _wrappedDataColumn;
                }
            }

            public StandardColumnInfo StandColumnInfo
            {
                get
                {
                    return _standColumnInfo;
                }
                set
                {
                    _standColumnInfo = value;
                }
            }
        }

        /// <summary>
        /// Describes one data-table column: its database name, parsed type, database type, whether
        /// it is required, and its positions in database rows and data-table rows. Reset sets both
        /// positions to -1; until Reset first runs they hold the int default 0.
        /// </summary>
        public abstract class ColumnInfo
        {
            public abstract bool IsStandardColumn
            {
                get;
            }

            protected string _columnNameInDB;
            protected bool _isRequiredColumn;
            protected Type _columnType;
            protected Type _columnTypeInDB;
            /// <summary>
            /// Null means the database type is unknown; only the ColumnTypeInDB setter changes it.
            /// </summary>
            protected System.Nullable<bool> _isColumnDateTypeInDB = null;
            protected int _indInDataTableRow;
            protected int _indInDBDataRow;

            public ColumnInfo(string columnNameInDB, bool isRequiredColumn, Type columnType)
            {
                _columnNameInDB = columnNameInDB;
                _isRequiredColumn = isRequiredColumn;
                _columnType = columnType;
            }

            public string ColumnNameInDB
            {
                get
                {
                    return _columnNameInDB;
                }
            }

            public Type ColumnType
            {
                get
                {
                    return _columnType;
                }
                set
                {
                    _columnType = value;
                }
            }

            /// <summary>
            /// Setting the database type also records whether it is exactly DateTime; DateTime?
            /// counts as not DateTime here, and null makes the record null.
            /// </summary>
            public virtual Type ColumnTypeInDB
            {
                get
                {
                    return _columnTypeInDB;
                }
                set
                {
                    _columnTypeInDB = value;
                    if (ColumnTypeInDB != null)
                    {
                        if (ColumnTypeInDB == typeof(DateTime))
                        {
                            _isColumnDateTypeInDB = true;
                        }
                        else
                        {
                            _isColumnDateTypeInDB = false;
                        }
                    }
                    else
                    {
                        _isColumnDateTypeInDB = null;
                    }
                }
            }

            public System.Nullable<bool> IsColumnDateTypeInDB
            {
                get
                {
                    return _isColumnDateTypeInDB;
                }
            }

            public bool IsRequiredColumn
            {
                get
                {
                    return _isRequiredColumn;
                }
            }

            public int IndInDataTableRow
            {
                get
                {
                    return _indInDataTableRow;
                }
                set
                {
                    _indInDataTableRow = value;
                }
            }

            public int IndInDBDataRow
            {
                get
                {
                    return _indInDBDataRow;
                }
                set
                {
                    _indInDBDataRow = value;
                }
            }

            /// <summary>
            /// Marks the column as absent until LoadData's matching assigns new positions.
            /// </summary>
            public void Reset()
            {
                IndInDataTableRow = -1;
                IndInDBDataRow = -1;
            }
        }

        /// <summary>
        /// Descriptor of one TestResultsColumn with the names it may have in the database; the
        /// first name is the default and a matched alias becomes the current name.
        /// </summary>
        public class StandardColumnInfo : ColumnInfo
        {
            protected TestResultsColumn _column;
            protected List<string> _possibleColumnNamesInDB;

            public StandardColumnInfo(TestResultsColumn column, List<string> possibleColumnNamesInDB, bool isRequiredColumn, Type columnType, Type columnTypeInDB)
                : base(possibleColumnNamesInDB[0], isRequiredColumn, columnType)
            {
                _column = column;
                _possibleColumnNamesInDB = possibleColumnNamesInDB;
                // Written to the field directly, so IsColumnDateTypeInDB stays null until LoadData
                // sets ColumnTypeInDB.
                _columnTypeInDB = columnTypeInDB;
            }

            public override bool IsStandardColumn
            {
                get
                {
                    return true;
                }
            }

            public TestResultsColumn Column
            {
                get
                {
                    return _column;
                }
            }

            public int NumOfPossibleColumnNamesInDB
            {
                get
                {
                    return _possibleColumnNamesInDB.Count;
                }
            }

            public string GetColumnNameInDB(int columnNameIndex)
            {
                return _possibleColumnNamesInDB[columnNameIndex];
            }

            /// <summary>
            /// Makes ColumnNameInDB and the messages built from it use the alias that matched, such
            /// as DOB.
            /// </summary>
            public void SetPossibleColumnNameInDB_AsCurrColName(int columnNameIndex)
            {
                _columnNameInDB = _possibleColumnNamesInDB[columnNameIndex];
            }
        }

        /// <summary>
        /// Descriptor of a database column outside the standard set; parsed and database types are
        /// the same, and ParseTestResultDataRow copies its values without parsing.
        /// </summary>
        public class NonStandardColumnInfo : ColumnInfo
        {
            public NonStandardColumnInfo(string columnName, bool isRequiredColumn, Type columnType)
                : base(columnName, isRequiredColumn, columnType)
            {
                _columnTypeInDB = columnType;
            }

            public override bool IsStandardColumn
            {
                get
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Pairs a column descriptor with a value for that column; the value can be replaced, the
        /// descriptor cannot.
        /// </summary>
        public class ColumnValueInfo
        {
            protected ColumnInfo _columnInfo;
            protected object _columnValue;

            public ColumnValueInfo(ColumnInfo columnInfo, object columnValue)
            {
                _columnInfo = columnInfo;
                _columnValue = columnValue;
            }

            public object ColumnValue
            {
                get
                {
                    return _columnValue;
                }
                set
                {
                    _columnValue = value;
                }
            }

            public ColumnInfo ColumnInfo
            {
                get
                {
                    return _columnInfo;
                }
            }
        }

        /// <summary>
        /// Read-only list view over the shared operator SortedList, showing each operator's
        /// ToString in key order; writes through the indexer throw.
        /// </summary>
        public sealed class OperatorInfosComboboxDataSource : CYLADOR.Library.ReadOnlyListControlDataSource
        {
            private SortedList<string, OperatorInfo> _operatorInfos;

            public OperatorInfosComboboxDataSource(SortedList<string, OperatorInfo> operatorInfos)
            {
                _operatorInfos = operatorInfos;
            }

            public override object this[int index]
            {
                get
                {
                    return _operatorInfos.Values[index].ToString();
                }
                set
                {
                    throw new Exception("No modification of list elements allowed");
                }
            }

            public override int Count
            {
                get
                {
                    return _operatorInfos.Count;
                }
            }

            public override bool Contains(object item)
            {
                return IndexOf(item) >= 0;
            }

            /// <summary>
            /// The key "0" maps to position 0 without a lookup; other keys give their position in
            /// the sorted list or -1. Items that are not strings throw on the cast.
            /// </summary>
            public override int IndexOf(object item)
            {
                string operatorKey = (string)item;
                if (operatorKey == "0")
                {
                    return 0;
                }
                return _operatorInfos.IndexOfKey(operatorKey);
            }
        }

        /// <summary>
        /// List view for a participant combobox: position 0 is a prompt, and position i shows
        /// participant i - 1 of the current list, read at call time so it follows list switches.
        /// Writes through the indexer are ignored.
        /// </summary>
        public sealed class ParticipantInfosComboboxDataSource : CYLADOR.Library.ReadOnlyListControlDataSource
        {
            private SpirometryDBInfo _spirometryDBInfo;
            private List<ParticipantInfo> _participantInfos;

            public ParticipantInfosComboboxDataSource(SpirometryDBInfo spirometryDBInfo)
            {
                _spirometryDBInfo = spirometryDBInfo;
            }

            public override object this[int index]
            {
                get
                {
                    if (index == 0)
                    {
                        return "--Select a participant--";
                    }
                    return _spirometryDBInfo._participantInfos_Curr[index - 1].ToString();
                }
                set
                {
                }
            }

            public override int Count
            {
                get
                {
                    return 1 + (_spirometryDBInfo._participantInfos_Curr != null ? _spirometryDBInfo._participantInfos_Curr.Count : 0);
                }
            }

            public override bool Contains(object item)
            {
                return IndexOf((string)item) >= 0;
            }

            /// <summary>
            /// Returns the position within the current list, counted from 0 without the prompt
            /// entry, by case-insensitive ID comparison; -1 when no participant matches.
            /// </summary>
            public override int IndexOf(object item)
            {
                int index = 0;
                string participantId = (string)item;
                foreach (ParticipantInfo participantInfo in _spirometryDBInfo._participantInfos_Curr)
                {
                    if (string.Compare(((object)participantInfo.Id_Company).ToString(), participantId, true) == 0)
                    {
                        return index;
                    }
                    index++;
                }
                return -1;
            }
        }

        /// <summary>
        /// Aggregates the current participant list into per-year means, overall means of the yearly
        /// means, value ranges, group mean slopes and within-person variation of FEV1 and FVC.
        /// AnalyseData recomputes only while DataChangedSinceLastAnalysis is true.
        /// </summary>
        public class SpirometryDataStatistics
        {
            /// <summary>
            /// Figures for one calendar year. AnalyseData first adds running sums into the mean
            /// fields and then divides them into means; CalculateWithinPersonStandDev fills the
            /// within-person fields.
            /// </summary>
            public class StatisticsForSpecificYear
            {
                protected int _year;
                protected int _numOfTests;
                protected float _meanFEV1;
                protected float _meanFVC;
                protected float _meanFEV1_Predicted;
                protected float _meanFVC_Predicted;
                protected float _meanFEV1_PercentPredicted;
                protected float _meanFVC_PercentPredicted;
                protected float _meanFEV1_Z_Score;
                protected float _meanFVC_Z_Score;
                protected int _numOfWithinPersonVarStDevElements;
                protected double _withinPersonStDev;
                protected double _withinPersonStDev_Relative;
                protected int _numOfWithinPersonVarStDevElementsFVC;
                protected double _withinPersonStDevFVC;
                protected double _withinPersonStDev_RelativeFVC;

                public StatisticsForSpecificYear(int year)
                {
                    _year = year;
                }

                public int Year
                {
                    get
                    {
                        return _year;
                    }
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

                public float MeanFEV1
                {
                    get
                    {
                        return _meanFEV1;
                    }
                    set
                    {
                        _meanFEV1 = value;
                    }
                }

                public float MeanFVC
                {
                    get
                    {
                        return _meanFVC;
                    }
                    set
                    {
                        _meanFVC = value;
                    }
                }

                public float MeanFEV1_Predicted
                {
                    get
                    {
                        return _meanFEV1_Predicted;
                    }
                    set
                    {
                        _meanFEV1_Predicted = value;
                    }
                }

                public float MeanFVC_Predicted
                {
                    get
                    {
                        return _meanFVC_Predicted;
                    }
                    set
                    {
                        _meanFVC_Predicted = value;
                    }
                }

                public float MeanFEV1_PercentPredicted
                {
                    get
                    {
                        return _meanFEV1_PercentPredicted;
                    }
                    set
                    {
                        _meanFEV1_PercentPredicted = value;
                    }
                }

                public float MeanFVC_PercentPredicted
                {
                    get
                    {
                        return _meanFVC_PercentPredicted;
                    }
                    set
                    {
                        _meanFVC_PercentPredicted = value;
                    }
                }

                public float MeanFEV1_Z_Score
                {
                    get
                    {
                        return _meanFEV1_Z_Score;
                    }
                    set
                    {
                        _meanFEV1_Z_Score = value;
                    }
                }

                public float MeanFVC_Z_Score
                {
                    get
                    {
                        return _meanFVC_Z_Score;
                    }
                    set
                    {
                        _meanFVC_Z_Score = value;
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

                public int NumOfWithinPersonVarStDevElementsFVC
                {
                    get
                    {
                        return _numOfWithinPersonVarStDevElementsFVC;
                    }
                    set
                    {
                        _numOfWithinPersonVarStDevElementsFVC = value;
                    }
                }

                public double WithinPersonStDevFVC
                {
                    get
                    {
                        return _withinPersonStDevFVC;
                    }
                    set
                    {
                        _withinPersonStDevFVC = value;
                    }
                }

                public double WithinPersonStDev_RelativeFVC
                {
                    get
                    {
                        return _withinPersonStDev_RelativeFVC;
                    }
                    set
                    {
                        _withinPersonStDev_RelativeFVC = value;
                    }
                }
            }

            private SpirometryDBInfo _spirometryDBInfo;
            private int _numOfTestsInAnalysis;
            private int _numOfTestsInAnalysis_AllParticipants;
            private int _numOfTestsInAnalysisFVC;
            private int _numOfTestsInAnalysis_AllParticipantsFVC;
            protected bool _dataHasChanged;
            protected float _meanGroupSlope;
            protected float _meanGroupWithinPersonVariation;
            protected float _meanGroupWithinPersonVariation_Rel;
            protected int _numOfMeanGroupSlopeElements;
            protected int _numOfMeanGroupWithinPersonVariationElements;
            protected float _meanGroupSlopeFVC;
            protected float _meanGroupWithinPersonVariationFVC;
            protected float _meanGroupWithinPersonVariation_RelFVC;
            protected int _numOfMeanGroupSlopeElementsFVC;
            protected int _numOfMeanGroupWithinPersonVariationElementsFVC;
            protected float _meanFEV1;
            protected float _meanFVC;
            protected float _meanFEV1_Predicted;
            protected float _meanFVC_Predicted;
            protected float _meanFEV1_Z_Score;
            protected float _meanFVC_Z_Score;
            protected float _meanFEV1_Z_Score_Min;
            protected float _meanFVC_Z_Score_Min;
            protected float _meanFEV1_Z_Score_Max;
            protected float _meanFVC_Z_Score_Max;
            protected float _minValidFEV1;
            protected float _maxValidFEV1;
            protected float _minValidFVC;
            protected float _maxValidFVC;
            protected DateTime _earliestValidTestDate;
            protected DateTime _latestValidTestDate;
            protected int _numOfWithinPersonVarStDevElements;
            protected int _numOfWithinPersonVarStDevElements_AllParticipants;
            protected double _withinPersonStDev;
            protected double _withinPersonStDev_AllParticipants;
            protected double _withinPersonStDev_Relative;
            protected double _withinPersonStDev_Relative_AllParticipants;
            protected int _numOfWithinPersonVarStDevElementsFVC;
            protected int _numOfWithinPersonVarStDevElements_AllParticipantsFVC;
            protected double _withinPersonStDevFVC;
            protected double _withinPersonStDev_AllParticipantsFVC;
            protected double _withinPersonStDev_RelativeFVC;
            protected double _withinPersonStDev_Relative_AllParticipantsFVC;
            protected StatisticsForSpecificYear[] _yearStatistics;
            /// <summary>
            /// Starts true so the first AnalyseData runs.
            /// </summary>
            protected bool _dataChangedSinceLastAnalysis = true;

            public bool DataChangedSinceLastAnalysis
            {
                get
                {
                    return _dataChangedSinceLastAnalysis;
                }
                set
                {
                    _dataChangedSinceLastAnalysis = value;
                }
            }

            /// <summary>
            /// Reset runs before the back reference is stored; it touches only this object's own
            /// fields and the settings.
            /// </summary>
            public SpirometryDataStatistics(SpirometryDBInfo spirometryDBInfo)
            {
                Reset();
                _spirometryDBInfo = spirometryDBInfo;
            }

            /// <summary>
            /// One pass over the current list adds each counted test into its year and collects
            /// each participant's slope and within-person variation; yearly sums then become means
            /// and the overall figures are derived from them.
            /// </summary>
            public void AnalyseData()
            {
                if (DataChangedSinceLastAnalysis)
                {
                    Reset();
                    ParticipantInfo.ParticipantInfoStatistics participantInfoStatistics = new ParticipantInfo.ParticipantInfoStatistics(false);
                    {
                        foreach (ParticipantInfo participantInfo in _spirometryDBInfo._participantInfos_Curr)
                        {
                            int numOfTests = participantInfo.NumOfTests;
                            for (int i = 0; i < numOfTests; i++)
                            {
                                ParticipantInfo.TestResult testResult = participantInfo.GetTestResult(i);
                                UpdateStatisticsWithTestResult(testResult);
                            }
                            // Slopes and variation come from each participant's own regressions;
                            // only participants whose regression ran contribute, and variation
                            // only when it is not negative.
                            participantInfoStatistics.SetParticipantInfo(participantInfo, true);
                            if (participantInfoStatistics.LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly)
                            {
                                _meanGroupSlope += participantInfoStatistics.LinearRegressionEngine_FEV1_Age.RegrFunctionSlope;
                                _numOfMeanGroupSlopeElements++;
                                if (participantInfoStatistics.WithinPersonVariation_FEV1 >= 0)
                                {
                                    _meanGroupWithinPersonVariation += participantInfoStatistics.WithinPersonVariation_FEV1;
                                    _meanGroupWithinPersonVariation_Rel += participantInfoStatistics.WithinPersonVariation_FEV1_Rel;
                                    _numOfMeanGroupWithinPersonVariationElements++;
                                }
                            }
                            if (participantInfoStatistics.LinearRegressionEngine_FVC_Age.RegressionWasRunSuccessuly)
                            {
                                _meanGroupSlopeFVC += participantInfoStatistics.LinearRegressionEngine_FVC_Age.RegrFunctionSlope;
                                _numOfMeanGroupSlopeElementsFVC++;
                                if (participantInfoStatistics.WithinPersonVariation_FVC >= 0)
                                {
                                    _meanGroupWithinPersonVariationFVC += participantInfoStatistics.WithinPersonVariation_FVC;
                                    _meanGroupWithinPersonVariation_RelFVC += participantInfoStatistics.WithinPersonVariation_FVC_Rel;
                                    _numOfMeanGroupWithinPersonVariationElementsFVC++;
                                }
                            }
                        }
                        // With no counted test the date trackers stay crossed; the range then
                        // falls back to the load start and the first day of the same month ten
                        // years earlier, and the year loop below finds only empty slots.
                        if (_earliestValidTestDate > _latestValidTestDate)
                        {
                            _latestValidTestDate = SpirometryDBInfo._dataLoadStartTime;
                            _earliestValidTestDate = new DateTime(_latestValidTestDate.Year - 10, _latestValidTestDate.Month, 1);
                        }
                        // Sums become means only when there were elements, so with none the group
                        // figures stay 0.
                        if (_numOfMeanGroupSlopeElements > 0)
                        {
                            _meanGroupSlope /= _numOfMeanGroupSlopeElements;
                            if (_numOfMeanGroupWithinPersonVariationElements > 0)
                            {
                                _meanGroupWithinPersonVariation /= _numOfMeanGroupWithinPersonVariationElements;
                                _meanGroupWithinPersonVariation_Rel /= _numOfMeanGroupWithinPersonVariationElements;
                            }
                        }
                        if (_numOfMeanGroupSlopeElementsFVC > 0)
                        {
                            _meanGroupSlopeFVC /= _numOfMeanGroupSlopeElementsFVC;
                            if (_numOfMeanGroupWithinPersonVariationElementsFVC > 0)
                            {
                                _meanGroupWithinPersonVariationFVC /= _numOfMeanGroupWithinPersonVariationElementsFVC;
                                _meanGroupWithinPersonVariation_RelFVC /= _numOfMeanGroupWithinPersonVariationElementsFVC;
                            }
                        }
                        // Min and max stay crossed when nothing was counted; -1 then marks both as
                        // unavailable.
                        if (_minValidFEV1 > _maxValidFEV1)
                        {
                            _minValidFEV1 = -1f;
                            _maxValidFEV1 = -1f;
                        }
                        if (_minValidFVC > _maxValidFVC)
                        {
                            _minValidFVC = -1f;
                            _maxValidFVC = -1f;
                        }
                        // Year slots are indexed by year minus the year of MIN_ALLOWED_TEST_DATE;
                        // only years from the earliest to the latest counted test are visited, and
                        // empty slots are skipped.
                        int firstYearInd = _earliestValidTestDate.Year - Settings.MIN_ALLOWED_TEST_DATE.Year;
                        int lastYearInd = _latestValidTestDate.Year - Settings.MIN_ALLOWED_TEST_DATE.Year;
                        int numOfYearsWithTests = 0;
                        _meanFEV1 = 0f;
                        _meanFVC = 0f;
                        _meanFEV1_Predicted = 0f;
                        _meanFVC_Predicted = 0f;
                        _meanFEV1_Z_Score = 0f;
                        _meanFVC_Z_Score = 0f;
                        for (int j = firstYearInd; j <= lastYearInd; j++)
                        {
                            StatisticsForSpecificYear statisticsForSpecificYear = _yearStatistics[j];
                            if (statisticsForSpecificYear != null)
                            {
                                // Within-person variation for the year is computed before the
                                // year's sums are divided, and it also accumulates the overall
                                // within-person sums.
                                CalculateWithinPersonStandDev(statisticsForSpecificYear.Year);
                                // The overall means average the yearly means, each year weighing
                                // the same. Example: 10 tests averaging 3000 in one year and 2
                                // tests averaging 2000 in another give 2500, not 2833.
                                statisticsForSpecificYear.MeanFEV1 /= statisticsForSpecificYear.NumOfTests;
                                _meanFEV1 += statisticsForSpecificYear.MeanFEV1;
                                statisticsForSpecificYear.MeanFVC /= statisticsForSpecificYear.NumOfTests;
                                _meanFVC += statisticsForSpecificYear.MeanFVC;
                                statisticsForSpecificYear.MeanFEV1_Predicted /= statisticsForSpecificYear.NumOfTests;
                                _meanFEV1_Predicted += statisticsForSpecificYear.MeanFEV1_Predicted;
                                statisticsForSpecificYear.MeanFVC_Predicted /= statisticsForSpecificYear.NumOfTests;
                                _meanFVC_Predicted += statisticsForSpecificYear.MeanFVC_Predicted;
                                statisticsForSpecificYear.MeanFEV1_Z_Score = statisticsForSpecificYear.MeanFEV1_Z_Score / statisticsForSpecificYear.NumOfTests;
                                _meanFEV1_Z_Score += statisticsForSpecificYear.MeanFEV1_Z_Score;
                                if (_meanFEV1_Z_Score_Min > statisticsForSpecificYear.MeanFEV1_Z_Score)
                                {
                                    _meanFEV1_Z_Score_Min = statisticsForSpecificYear.MeanFEV1_Z_Score;
                                }
                                if (_meanFEV1_Z_Score_Max < statisticsForSpecificYear.MeanFEV1_Z_Score)
                                {
                                    _meanFEV1_Z_Score_Max = statisticsForSpecificYear.MeanFEV1_Z_Score;
                                }
                                statisticsForSpecificYear.MeanFVC_Z_Score = statisticsForSpecificYear.MeanFVC_Z_Score / statisticsForSpecificYear.NumOfTests;
                                _meanFVC_Z_Score += statisticsForSpecificYear.MeanFVC_Z_Score;
                                if (_meanFVC_Z_Score_Min > statisticsForSpecificYear.MeanFVC_Z_Score)
                                {
                                    _meanFVC_Z_Score_Min = statisticsForSpecificYear.MeanFVC_Z_Score;
                                }
                                if (_meanFVC_Z_Score_Max < statisticsForSpecificYear.MeanFVC_Z_Score)
                                {
                                    _meanFVC_Z_Score_Max = statisticsForSpecificYear.MeanFVC_Z_Score;
                                }
                                // The summed ratios are scaled by 100 to percentages. Example:
                                // ratios 0.9 and 1.1 give (0.9 + 1.1) * 100 / 2 = 100.
                                statisticsForSpecificYear.MeanFEV1_PercentPredicted = statisticsForSpecificYear.MeanFEV1_PercentPredicted * 100f / statisticsForSpecificYear.NumOfTests;
                                statisticsForSpecificYear.MeanFVC_PercentPredicted = statisticsForSpecificYear.MeanFVC_PercentPredicted * 100f / statisticsForSpecificYear.NumOfTests;
                                numOfYearsWithTests++;
                            }
                        }
                        // When no year holds tests, numOfYearsWithTests is 0 and each of these
                        // divisions is 0 over 0, which gives NaN.
                        _meanFEV1 /= (float)numOfYearsWithTests;
                        _meanFVC /= (float)numOfYearsWithTests;
                        _meanFEV1_Predicted /= (float)numOfYearsWithTests;
                        _meanFVC_Predicted /= (float)numOfYearsWithTests;
                        _meanFEV1_Z_Score /= (float)numOfYearsWithTests;
                        _meanFVC_Z_Score /= (float)numOfYearsWithTests;
                        // The overall standard deviation needs more than 10 pairs, else it is -1.
                        // It is the square root of the summed squared differences over twice the
                        // pair count. Example: 12 pairs summing to 240000 give sqrt(240000 / 24) =
                        // 100.
                        if (_numOfWithinPersonVarStDevElements > 10)
                        {
                            int doubledNumOfElements = _numOfWithinPersonVarStDevElements << 1;
                            _withinPersonStDev = Math.Sqrt(_withinPersonStDev / (double)doubledNumOfElements);
                            _withinPersonStDev_Relative = Math.Sqrt(_withinPersonStDev_Relative / (double)doubledNumOfElements);
                        }
                        else
                        {
                            _withinPersonStDev = -1.0;
                            _withinPersonStDev_Relative = -1.0;
                        }
                        // The _AllParticipants copies are refreshed only while all participants
                        // are shown, so they keep the last all-participant figures while another
                        // list is shown.
                        if (Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow == Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants)
                        {
                            _numOfTestsInAnalysis_AllParticipants = _numOfTestsInAnalysis;
                            _numOfWithinPersonVarStDevElements_AllParticipants = _numOfWithinPersonVarStDevElements;
                            _withinPersonStDev_AllParticipants = _withinPersonStDev;
                            _withinPersonStDev_Relative_AllParticipants = _withinPersonStDev_Relative;
                        }
                        if (_numOfWithinPersonVarStDevElementsFVC > 10)
                        {
                            int doubledNumOfElements = _numOfWithinPersonVarStDevElementsFVC << 1;
                            _withinPersonStDevFVC = Math.Sqrt(_withinPersonStDevFVC / (double)doubledNumOfElements);
                            _withinPersonStDev_RelativeFVC = Math.Sqrt(_withinPersonStDev_RelativeFVC / (double)doubledNumOfElements);
                        }
                        else
                        {
                            _withinPersonStDevFVC = -1.0;
                            _withinPersonStDev_RelativeFVC = -1.0;
                        }
                        if (Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow == Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants)
                        {
                            _numOfTestsInAnalysis_AllParticipantsFVC = _numOfTestsInAnalysisFVC;
                            _numOfWithinPersonVarStDevElements_AllParticipantsFVC = _numOfWithinPersonVarStDevElementsFVC;
                            _withinPersonStDev_AllParticipantsFVC = _withinPersonStDevFVC;
                            _withinPersonStDev_Relative_AllParticipantsFVC = _withinPersonStDev_RelativeFVC;
                        }
                        DataChangedSinceLastAnalysis = false;
                    }
                }
            }

            /// <summary>
            /// Zeroes sums and counts and crosses the min/max trackers with extreme sentinels, so
            /// the first value sets both ends. Allocates year slots from the year of
            /// MIN_ALLOWED_TEST_DATE through next year.
            /// </summary>
            private void Reset()
            {
                _numOfTestsInAnalysis = 0;
                _withinPersonStDev = 0.0;
                _withinPersonStDev_Relative = 0.0;
                _numOfWithinPersonVarStDevElements = 0;
                _numOfTestsInAnalysisFVC = 0;
                _withinPersonStDevFVC = 0.0;
                _withinPersonStDev_RelativeFVC = 0.0;
                _numOfWithinPersonVarStDevElementsFVC = 0;
                _yearStatistics = new StatisticsForSpecificYear[DateTime.Now.Year - Settings.MIN_ALLOWED_TEST_DATE.Year + 2];
                _minValidFEV1 = float.MaxValue;
                _maxValidFEV1 = float.MinValue;
                _minValidFVC = float.MaxValue;
                _maxValidFVC = float.MinValue;
                _earliestValidTestDate = DateTime.MaxValue;
                _latestValidTestDate = DateTime.MinValue;
                _meanGroupSlope = 0f;
                _meanGroupWithinPersonVariation = 0f;
                _meanGroupWithinPersonVariation_Rel = 0f;
                _numOfMeanGroupSlopeElements = 0;
                _numOfMeanGroupWithinPersonVariationElements = 0;
                _meanGroupSlopeFVC = 0f;
                _meanGroupWithinPersonVariationFVC = 0f;
                _meanGroupWithinPersonVariation_RelFVC = 0f;
                _numOfMeanGroupSlopeElementsFVC = 0;
                _numOfMeanGroupWithinPersonVariationElementsFVC = 0;
                _meanFEV1_Z_Score_Min = float.MaxValue;
                _meanFVC_Z_Score_Min = float.MaxValue;
                _meanFEV1_Z_Score_Max = float.MinValue;
                _meanFVC_Z_Score_Max = float.MinValue;
            }

            /// <summary>
            /// Counts a test only when HasInvalidRequiredColumnValues is false for both its
            /// participant and the test itself.
            /// </summary>
            private void UpdateStatisticsWithTestResult(ParticipantInfo.TestResult testResult)
            {
                if (!testResult.ParticipantInfo.HasInvalidRequiredColumnValues && !testResult.HasInvalidRequiredColumnValues)
                {
                    ModifyMinMaxValue(testResult.TestDate, ref _earliestValidTestDate, ref _latestValidTestDate);
                    ModifyMinMaxValue(testResult.FEV1, ref _minValidFEV1, ref _maxValidFEV1);
                    // Second measurements widen the FEV1 and FVC ranges but do not enter the
                    // means.
                    if (testResult.FEV1_2.HasValue)
                    {
                        ModifyMinMaxValue(testResult.FEV1_2.Value, ref _minValidFEV1, ref _maxValidFEV1);
                    }
                    ModifyMinMaxValue(testResult.FVC, ref _minValidFVC, ref _maxValidFVC);
                    if (testResult.FVC_2.HasValue)
                    {
                        ModifyMinMaxValue(testResult.FVC_2.Value, ref _minValidFVC, ref _maxValidFVC);
                    }
                    int yearInd = testResult.TestDate.Year - Settings.MIN_ALLOWED_TEST_DATE.Year;
                    StatisticsForSpecificYear statisticsForSpecificYear = _yearStatistics[yearInd];
                    if (statisticsForSpecificYear == null)
                    {
                        statisticsForSpecificYear = new StatisticsForSpecificYear(testResult.TestDate.Year);
                        _yearStatistics[yearInd] = statisticsForSpecificYear;
                    }
                    statisticsForSpecificYear.MeanFEV1 += testResult.FEV1;
                    statisticsForSpecificYear.MeanFVC += testResult.FVC;
                    float fev1Predicted = 0f;
                    float fvcPredicted = 0f;
                    float fev1ZScore;
                    float fev1OtherValue;
                    float fvcZScore;
                    float fvcOtherValue;
                    // Z-score and predicted value come from SpirolaFormulas using age at test
                    // date, race, sex and height.
                    SpirolaFormulas.Calculate_Z_Score(out fev1ZScore, out fev1OtherValue, out fev1Predicted, testResult.FEV1, TestType.FEV1, testResult.AgeAtTestDate, testResult.ParticipantInfo.ParticipantRace, testResult.ParticipantInfo.ParticipantSex, testResult.Height);
                    SpirolaFormulas.Calculate_Z_Score(out fvcZScore, out fvcOtherValue, out fvcPredicted, testResult.FVC, TestType.FVC, testResult.AgeAtTestDate, testResult.ParticipantInfo.ParticipantRace, testResult.ParticipantInfo.ParticipantSex, testResult.Height);
                    statisticsForSpecificYear.MeanFEV1_Predicted += fev1Predicted;
                    statisticsForSpecificYear.MeanFVC_Predicted += fvcPredicted;
                    statisticsForSpecificYear.MeanFEV1_Z_Score += fev1ZScore;
                    statisticsForSpecificYear.MeanFVC_Z_Score += fvcZScore;
                    // Adds this test's own measured/predicted ratio. The later division by
                    // NumOfTests yields a mean of these ratios.
                    statisticsForSpecificYear.MeanFEV1_PercentPredicted += testResult.FEV1 / fev1Predicted;
                    statisticsForSpecificYear.MeanFVC_PercentPredicted += testResult.FVC / fvcPredicted;
                    statisticsForSpecificYear.NumOfTests++;
                    // The FEV1 and FVC test counters always advance together.
                    _numOfTestsInAnalysis++;
                    _numOfTestsInAnalysisFVC++;
                }
            }

            /// <summary>
            /// Collects pairs of consecutive tests of each current participant, counting only tests
            /// with a valid FEV1 and pairs whose earlier test falls in the given year. A pair
            /// counts when its difference is above zero and below the configured maximum and the
            /// later test lies within the configured number of days. Each pair adds its squared
            /// difference and squared relative difference to this year and to the overall sums.
            /// </summary>
            private void CalculateWithinPersonStandDev(int year)
            {
                int yearInd = year - Settings.MIN_ALLOWED_TEST_DATE.Year;
                StatisticsForSpecificYear statisticsForSpecificYear = _yearStatistics[yearInd];
                statisticsForSpecificYear.NumOfWithinPersonVarStDevElements = 0;
                statisticsForSpecificYear.WithinPersonStDev = 0.0;
                statisticsForSpecificYear.WithinPersonStDev_Relative = 0.0;
                statisticsForSpecificYear.NumOfWithinPersonVarStDevElementsFVC = 0;
                statisticsForSpecificYear.WithinPersonStDevFVC = 0.0;
                statisticsForSpecificYear.WithinPersonStDev_RelativeFVC = 0.0;
                if (statisticsForSpecificYear != null)
                {
                    foreach (ParticipantInfo participantInfo in _spirometryDBInfo._participantInfos_Curr)
                    {
                        ParticipantInfo.TestResult prevTestResult = null;
                        int numOfTests = participantInfo.NumOfTests;
                        for (int i = 0; i < numOfTests; i++)
                        {
                            ParticipantInfo.TestResult testResult = participantInfo.GetTestResult(i);
                            if (testResult.IsColumnValueValid(TestResultsColumn.FEV1))
                            {
                                // Pairs belong to the year of the earlier test, so calling this
                                // once per year adds each pair to the overall sums at most once.
                                if (prevTestResult != null && prevTestResult.TestDate.Year == year)
                                {
                                    double fev1Diff = Math.Abs(testResult.FEV1 - prevTestResult.FEV1);
                                    if (fev1Diff > 0.0 && fev1Diff < Settings.MAX_FEV1_DIFFERENCE_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV && prevTestResult.TestDate.AddDays(Settings.MAX_NUM_DAYS_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV) >= testResult.TestDate)
                                    {
                                        double fev1DiffSquared = fev1Diff * fev1Diff;
                                        // The relative difference uses the earlier test as base.
                                        // Example: 3000 then 2900 gives 100 / 3000, about 0.033,
                                        // which squares to about 0.0011.
                                        double fev1DiffRelSquared = fev1Diff / (double)prevTestResult.FEV1;
                                        fev1DiffRelSquared *= fev1DiffRelSquared;
                                        _withinPersonStDev += fev1DiffSquared;
                                        _withinPersonStDev_Relative += fev1DiffRelSquared;
                                        _numOfWithinPersonVarStDevElements++;
                                        statisticsForSpecificYear.WithinPersonStDev += fev1DiffSquared;
                                        statisticsForSpecificYear.WithinPersonStDev_Relative += fev1DiffRelSquared;
                                        statisticsForSpecificYear.NumOfWithinPersonVarStDevElements++;
                                    }
                                }
                                // FVC pairs use the same chain of tests as FEV1, so a test with an
                                // invalid FEV1 is skipped for FVC too.
                                if (prevTestResult != null && prevTestResult.TestDate.Year == year)
                                {
                                    double fvcDiff = Math.Abs(testResult.FVC - prevTestResult.FVC);
                                    if (fvcDiff > 0.0 && fvcDiff < Settings.MAX_FVC_DIFFERENCE_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV && prevTestResult.TestDate.AddDays(Settings.MAX_NUM_DAYS_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV) >= testResult.TestDate)
                                    {
                                        double fvcDiffSquared = fvcDiff * fvcDiff;
                                        double fvcDiffRelSquared = fvcDiff / (double)prevTestResult.FVC;
                                        fvcDiffRelSquared *= fvcDiffRelSquared;
                                        _withinPersonStDevFVC += fvcDiffSquared;
                                        _withinPersonStDev_RelativeFVC += fvcDiffRelSquared;
                                        _numOfWithinPersonVarStDevElementsFVC++;
                                        statisticsForSpecificYear.WithinPersonStDevFVC += fvcDiffSquared;
                                        statisticsForSpecificYear.WithinPersonStDev_RelativeFVC += fvcDiffRelSquared;
                                        statisticsForSpecificYear.NumOfWithinPersonVarStDevElementsFVC++;
                                    }
                                }
                                prevTestResult = testResult;
                            }
                        }
                    }
                }
                // A per-year standard deviation needs just one pair, unlike the overall figure,
                // which needs more than 10.
                if (statisticsForSpecificYear.NumOfWithinPersonVarStDevElements > 0)
                {
                    int doubledNumOfElements = statisticsForSpecificYear.NumOfWithinPersonVarStDevElements << 1;
                    statisticsForSpecificYear.WithinPersonStDev = Math.Sqrt(statisticsForSpecificYear.WithinPersonStDev / (double)doubledNumOfElements);
                    statisticsForSpecificYear.WithinPersonStDev_Relative = Math.Sqrt(statisticsForSpecificYear.WithinPersonStDev_Relative / (double)doubledNumOfElements);
                }
                if (statisticsForSpecificYear.NumOfWithinPersonVarStDevElementsFVC > 0)
                {
                    int doubledNumOfElementsFVC = statisticsForSpecificYear.NumOfWithinPersonVarStDevElementsFVC << 1;
                    statisticsForSpecificYear.WithinPersonStDevFVC = Math.Sqrt(statisticsForSpecificYear.WithinPersonStDevFVC / (double)doubledNumOfElementsFVC);
                    statisticsForSpecificYear.WithinPersonStDev_RelativeFVC = Math.Sqrt(statisticsForSpecificYear.WithinPersonStDev_RelativeFVC / (double)doubledNumOfElementsFVC);
                }
            }

            /// <summary>
            /// Both checks run, so the first value replaces both sentinels at once.
            /// </summary>
            private void ModifyMinMaxValue(float newValue, ref float currMinValue, ref float currMaxValue)
            {
                if (newValue < currMinValue)
                {
                    currMinValue = newValue;
                }
                if (newValue > currMaxValue)
                {
                    currMaxValue = newValue;
                }
            }

            private void ModifyMinMaxValue(DateTime newValue, ref DateTime currMinValue, ref DateTime currMaxValue)
            {
                if (newValue < currMinValue)
                {
                    currMinValue = newValue;
                }
                if (newValue > currMaxValue)
                {
                    currMaxValue = newValue;
                }
            }

            public int NumOfTestsInAnalysis
            {
                get
                {
                    return _numOfTestsInAnalysis;
                }
            }

            public int NumOfTestsInAnalysis_AllParticipants
            {
                get
                {
                    return _numOfTestsInAnalysis_AllParticipants;
                }
            }

            public int NumOfTestsInAnalysisFVC
            {
                get
                {
                    return _numOfTestsInAnalysisFVC;
                }
            }

            public int NumOfTestsInAnalysis_AllParticipantsFVC
            {
                get
                {
                    return _numOfTestsInAnalysis_AllParticipantsFVC;
                }
            }

            public float MinValidFEV1
            {
                get
                {
                    return _minValidFEV1;
                }
            }

            public float MaxValidFEV1
            {
                get
                {
                    return _maxValidFEV1;
                }
            }

            public float MinValidFVC
            {
                get
                {
                    return _minValidFVC;
                }
            }

            public float MaxValidFVC
            {
                get
                {
                    return _maxValidFVC;
                }
            }

            public DateTime EarliestValidTestDate
            {
                get
                {
                    return _earliestValidTestDate;
                }
            }

            public DateTime LatestValidTestDate
            {
                get
                {
                    return _latestValidTestDate;
                }
            }

            /// <summary>
            /// Returns null for a year outside the slot range or a year without counted tests.
            /// </summary>
            public StatisticsForSpecificYear GetStatisticsForSpecificYear(int year)
            {
                int yearInd = year - Settings.MIN_ALLOWED_TEST_DATE.Year;
                if (yearInd < 0 || yearInd >= _yearStatistics.Length)
                {
                    return null;
                }
                return _yearStatistics[yearInd];
            }

            public int GetNumOfValidObservationsForYear(int year)
            {
                StatisticsForSpecificYear statisticsForSpecificYear = GetStatisticsForSpecificYear(year);
                if (statisticsForSpecificYear == null)
                {
                    return 0;
                }
                return statisticsForSpecificYear.NumOfTests;
            }

            /// <summary>
            /// Counts FEV1 pairs only.
            /// </summary>
            public int GetNumOfValidObservationsForYear_WithinPersonVar(int year)
            {
                StatisticsForSpecificYear statisticsForSpecificYear = GetStatisticsForSpecificYear(year);
                if (statisticsForSpecificYear == null)
                {
                    return 0;
                }
                return statisticsForSpecificYear.NumOfWithinPersonVarStDevElements;
            }

            public int NumOfWithinPersonVarStDevElements
            {
                get
                {
                    return _numOfWithinPersonVarStDevElements;
                }
            }

            public int NumOfWithinPersonVarStDevElements_AllParticipants
            {
                get
                {
                    return _numOfWithinPersonVarStDevElements_AllParticipants;
                }
            }

            public double WithinPersonStDev
            {
                get
                {
                    return _withinPersonStDev;
                }
            }

            public double WithinPersonStDev_Relative
            {
                get
                {
                    return _withinPersonStDev_Relative;
                }
            }

            public double WithinPersonStDev_AllParticipants
            {
                get
                {
                    return _withinPersonStDev_AllParticipants;
                }
            }

            public double WithinPersonStDev_Relative_AllParticipants
            {
                get
                {
                    return _withinPersonStDev_Relative_AllParticipants;
                }
            }

            public int NumOfWithinPersonVarStDevElementsFVC
            {
                get
                {
                    return _numOfWithinPersonVarStDevElementsFVC;
                }
            }

            public int NumOfWithinPersonVarStDevElements_AllParticipantsFVC
            {
                get
                {
                    return _numOfWithinPersonVarStDevElements_AllParticipantsFVC;
                }
            }

            public double WithinPersonStDevFVC
            {
                get
                {
                    return _withinPersonStDevFVC;
                }
            }

            public double WithinPersonStDev_RelativeFVC
            {
                get
                {
                    return _withinPersonStDev_RelativeFVC;
                }
            }

            public double WithinPersonStDev_AllParticipantsFVC
            {
                get
                {
                    return _withinPersonStDev_AllParticipantsFVC;
                }
            }

            public double WithinPersonStDev_Relative_AllParticipantsFVC
            {
                get
                {
                    return _withinPersonStDev_Relative_AllParticipantsFVC;
                }
            }

            public float MeanGroupSlope
            {
                get
                {
                    return _meanGroupSlope;
                }
            }

            public float MeanGroupSlope_FVC
            {
                get
                {
                    return _meanGroupSlopeFVC;
                }
            }

            public float MeanGroupWithinPersonVariation
            {
                get
                {
                    return _meanGroupWithinPersonVariation;
                }
            }

            public float MeanGroupWithinPersonVariation_FVC
            {
                get
                {
                    return _meanGroupWithinPersonVariationFVC;
                }
            }

            public float MeanGroupWithinPersonVariation_Rel
            {
                get
                {
                    return _meanGroupWithinPersonVariation_Rel;
                }
            }

            public float MeanGroupWithinPersonVariation_Rel_FVC
            {
                get
                {
                    return _meanGroupWithinPersonVariation_RelFVC;
                }
            }

            public float MeanFEV1
            {
                get
                {
                    return _meanFEV1;
                }
            }

            public float MeanFVC
            {
                get
                {
                    return _meanFVC;
                }
            }

            public float MeanFEV1_Predicted
            {
                get
                {
                    return _meanFEV1_Predicted;
                }
            }

            public float MeanFVC_Predicted
            {
                get
                {
                    return _meanFVC_Predicted;
                }
            }

            public float MeanFEV1_Z_Score
            {
                get
                {
                    return _meanFEV1_Z_Score;
                }
            }

            public float MeanFVC_Z_Score
            {
                get
                {
                    return _meanFVC_Z_Score;
                }
            }

            public float MeanFEV1_Z_Score_Min
            {
                get
                {
                    return _meanFEV1_Z_Score_Min;
                }
            }

            public float MeanFEV1_Z_Score_Max
            {
                get
                {
                    return _meanFEV1_Z_Score_Max;
                }
            }

            public float MeanFVC_Z_Score_Min
            {
                get
                {
                    return _meanFVC_Z_Score_Min;
                }
            }

            public float MeanFVC_Z_Score_Max
            {
                get
                {
                    return _meanFVC_Z_Score_Max;
                }
            }

            public int NumOfMeanGroupSlopeElements
            {
                get
                {
                    return _numOfMeanGroupSlopeElements;
                }
            }

            public int NumOfMeanGroupSlopeElements_FVC
            {
                get
                {
                    return _numOfMeanGroupSlopeElementsFVC;
                }
            }

            public int NumOfMeanGroupWithinPersonVariationElements
            {
                get
                {
                    return _numOfMeanGroupWithinPersonVariationElements;
                }
            }
        }

        /// <summary>
        /// Input for LoadData. The public constructors fix the source kind: a DatabaseTableInfo
        /// selects a table or query source and a DataProviderArgs selects a custom provider, with
        /// the other reference left null; LoadData reads only the one that matches the kind.
        /// </summary>
        public class LoadSpirometryDataArgs
        {
            protected SpirolaDBConnection _spirolaDBConnection;
            protected ParticipantsSelectorOnDataLoad _participantsSelectorOnDataLoad;
            protected IList<string> _listOfPartIdsToLoad;
            protected DateTime? _testResultsDate_Start;
            protected DateTime? _testResultsDate_End;
            protected Settings.SpirolaDatabaseSettings.SpirolaDataProviderType _spirolaDataProviderType;
            protected DatabaseTableInfo _spirolaTableOrQueryInfo;
            protected bool _keepCurrDataAndAddNewTestResults;
            protected DataProviderArgs _dataProviderArgs;

            public LoadSpirometryDataArgs(SpirolaDBConnection spirolaDBConnection, bool keepCurrDataAndAddNewTestResults, ParticipantsSelectorOnDataLoad participantsSelectorOnDataLoad, IList<string> listOfPartIdsToLoad, System.Nullable<DateTime> testResultsDate_Start, System.Nullable<DateTime> testResultsDate_End, DatabaseTableInfo spirolaTableOrQueryInfo)
                : this(spirolaDBConnection, keepCurrDataAndAddNewTestResults, participantsSelectorOnDataLoad, listOfPartIdsToLoad, testResultsDate_Start, testResultsDate_End, Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable, spirolaTableOrQueryInfo, null)
            {
            }

            public LoadSpirometryDataArgs(SpirolaDBConnection spirolaDBConnection, bool keepCurrDataAndAddNewTestResults, ParticipantsSelectorOnDataLoad participantsSelectorOnDataLoad, IList<string> listOfPartIdsToLoad, System.Nullable<DateTime> testResultsDate_Start, System.Nullable<DateTime> testResultsDate_End, DataProviderArgs dataProviderArgs)
                : this(spirolaDBConnection, keepCurrDataAndAddNewTestResults, participantsSelectorOnDataLoad, listOfPartIdsToLoad, testResultsDate_Start, testResultsDate_End, Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider, null, dataProviderArgs)
            {
            }

            protected LoadSpirometryDataArgs(SpirolaDBConnection spirolaDBConnection, bool keepCurrDataAndAddNewTestResults, ParticipantsSelectorOnDataLoad participantsSelectorOnDataLoad, IList<string> listOfPartIdsToLoad, System.Nullable<DateTime> testResultsDate_Start, System.Nullable<DateTime> testResultsDate_End, Settings.SpirolaDatabaseSettings.SpirolaDataProviderType spirolaDataProviderType, DatabaseTableInfo spirolaTableOrQueryInfo, DataProviderArgs dataProviderArgs)
            {
                _spirolaDBConnection = spirolaDBConnection;
                _keepCurrDataAndAddNewTestResults = keepCurrDataAndAddNewTestResults;
                _participantsSelectorOnDataLoad = participantsSelectorOnDataLoad;
                _listOfPartIdsToLoad = listOfPartIdsToLoad;
                _testResultsDate_Start = testResultsDate_Start;
                _testResultsDate_End = testResultsDate_End;
                _spirolaDataProviderType = spirolaDataProviderType;
                _spirolaTableOrQueryInfo = spirolaTableOrQueryInfo;
                _dataProviderArgs = dataProviderArgs;
            }

            /// <summary>
            /// The connection is the only argument that can change after construction.
            /// </summary>
            public SpirolaDBConnection SpirolaDBConnection
            {
                get
                {
                    return _spirolaDBConnection;
                }
                set
                {
                    _spirolaDBConnection = value;
                }
            }

            public bool KeepCurrDataAndAddNewTestResults
            {
                get
                {
                    return _keepCurrDataAndAddNewTestResults;
                }
            }

            public Settings.SpirolaDatabaseSettings.SpirolaDataProviderType SpirolaDataProviderType
            {
                get
                {
                    return _spirolaDataProviderType;
                }
            }

            public DatabaseTableInfo SpirolaTableOrQueryInfo
            {
                get
                {
                    return _spirolaTableOrQueryInfo;
                }
            }

            public DataProviderArgs DataProviderArgs
            {
                get
                {
                    return _dataProviderArgs;
                }
            }

            public ParticipantsSelectorOnDataLoad ParticipantsSelectorOnDataLoad
            {
                get
                {
                    return _participantsSelectorOnDataLoad;
                }
            }

            public IList<string> ListOfPartIdsToLoad
            {
                get
                {
                    return _listOfPartIdsToLoad;
                }
            }

            public DateTime? TestResultsDate_Start
            {
                get
                {
                    return _testResultsDate_Start;
                }
            }

            public DateTime? TestResultsDate_End
            {
                get
                {
                    return _testResultsDate_End;
                }
            }
        }

        /// <summary>
        /// Wraps a provider plus what its first initialisation returned. LoadData initialises the
        /// provider once and then relies on DataProviderIsInitialized to reuse the stored columns
        /// on later loads.
        /// </summary>
        public class DataProviderArgs
        {
            protected bool _dataProviderIsInitialized;
            protected System.Data.DataColumnCollection _spirolaTableColumns;
            protected SpirolaDataProviderBase.ISpirolaDataProvider _spirolaDataProvider;
            /// <summary>
            /// -1 until InitAfterProviderWasInitialised stores the provider's count.
            /// </summary>
            protected int _numOfTestResults = -1;

            public DataProviderArgs(SpirolaDataProviderBase.ISpirolaDataProvider spirolaDataProvider)
            {
                SpirolaDataProvider = spirolaDataProvider;
            }

            /// <summary>
            /// Called after the provider's OnInitForDataLoading; marks the args as initialised, so
            /// later loads skip that call.
            /// </summary>
            public void InitAfterProviderWasInitialised(System.Data.DataColumnCollection spirolaTableColumns, int numOfTestResults)
            {
                _spirolaTableColumns = spirolaTableColumns;
                _numOfTestResults = numOfTestResults;
                _dataProviderIsInitialized = true;
            }

            public SpirolaDataProviderBase.ISpirolaDataProvider SpirolaDataProvider
            {
                get
                {
                    return _spirolaDataProvider;
                }
                protected set
                {
                    if (value == _spirolaDataProvider)
                    {
                        return;
                    }
                    _spirolaDataProvider = value;
                }
            }

            public bool DataProviderIsInitialized
            {
                get
                {
                    return _dataProviderIsInitialized;
                }
            }

            public DataColumnCollection SpirolaTableColumns
            {
                get
                {
                    return _spirolaTableColumns;
                }
            }

            public int NumOfTestResults
            {
                get
                {
                    return _numOfTestResults;
                }
            }

            /// <summary>
            /// Null without a provider; LoadData's error message takes the file name from its
            /// Location.
            /// </summary>
            public System.Reflection.Assembly SpirolaDataProviderAssembly
            {
                get
                {
                    if (_spirolaDataProvider != null)
                    {
                        return _spirolaDataProvider.GetType().Assembly;
                    }
                    return null;
                }
            }
        }
    }
}
