/*
 * Keeps the program's settings in one subclass of the Base_Lib settings class: fixed limits and
 * thresholds as constants, static dates and paths, and a tree of ComplexAppSetting objects that
 * each load and save their own XML node. The base class drives a read in steps.
 * BeforeSettingsReadingStarts sets chart defaults, OnNewSettingIsRead routes each top-level key to
 * its sub-setting, and OnSettingsReadingOver migrates old keys and fills gaps. Saving runs through
 * BeforeSettingsSavedConfigFile, which asks each sub-setting to append its node. Init must run
 * before a read, because DbSettings stays null until Init creates it.
 */
using System;
using System.Collections.Generic;
using Base_Lib.Settings;
using System.Xml;
using CYLADOR.ReferenceEq;
using Base_Lib.DB;
using System.IO;
using Base_Lib;
using System.Windows.Forms;
using SpirolaDataProviderBase.DB;
using SpirolaDataProviderBase;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using DBConnOptionsSettings = Base_Lib.Settings.Settings.DBConnOptionsSettings;
using ParticipantObstructions = CYLADOR.SpirometryData.ParticipantInfo.ParticipantObstructions;
using RiskListFilters = CYLADOR.SpirometryData.SpirometryDBInfo.RiskListAnalysis.RiskListFilters;


namespace CYLADOR.SpirolaSettings
{
    /// <summary>
    /// The live instance is reached through CurrSettings. Most members belong to the instance,
    /// while the limits, dates, template paths and start parameters are static and shared by the
    /// whole process.
    /// </summary>
    public class Settings : Base_Lib.Settings.Settings
    {
        /// <summary>
        /// Plain counts kept as literals; nothing in this class derives them from an enum, so they
        /// stay as written if the set of test types or races changes.
        /// </summary>
        public const int NumOfTestTypes = 3;
        public const int NumOfRaces = 3;

        public const int NUM_OF_OF_RECENT_YEARS_TO_TRACK_CLOSELY = 8;

        /// <summary>
        /// Written as a sum of days, 365 + 182, which the compiler folds into the single constant
        /// 547.
        /// </summary>
        public const int MAX_NUM_DAYS_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV = 365 + 182;

        /// <summary>
        /// The FEV1 and FVC limits are separate constants that share the value 1700, so changing
        /// one leaves the other untouched.
        /// </summary>
        public const int MAX_FEV1_DIFFERENCE_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV = 1700;
        public const int MAX_FVC_DIFFERENCE_BETWEEN_TESTS_FOR_WITHIN_PERS_ST_DEV = 1700;

        /// <summary>
        /// Both decline-rate thresholds are stored as negative numbers (-90), while the variation
        /// thresholds that follow are positive. Each absolute variation threshold has a percentage
        /// counterpart set to 5.
        /// </summary>
        public const int EXCESSIVE_FEV1_DECILINE_RATE = -90;
        public const int EXCESSIVE_FVC_DECILINE_RATE = -90;
        public const int EXCESSIVE_WITHIN_PERSON_VARIATION = 250;
        public const int EXCESSIVE_PROGRAM_PERSON_VARIATION = 180;
        public const int EXCESSIVE_WITHIN_PERSON_VARIATION_PERCENT = 5;
        public const int EXCESSIVE_PROGRAM_PERSON_VARIATION_PERCENT = 5;

        public const int MIN_NUM_OF_ST_DEV_COMPONENTS_FOR_VALID_STATISIC = 50;


        /// <summary>
        /// Measurement bounds are floats, unlike the integer thresholds above. FEV1 and FVC share
        /// the lower bound of 100, but FVC allows up to 9000 against 8000 for FEV1.
        /// </summary>
        public const float MIN_ALLOWED_FEV1_VALUE = 100;
        public const float MAX_ALLOWED_FEV1_VALUE = 8000;
        public const float MIN_ALLOWED_FVC_VALUE = 100;
        public const float MAX_ALLOWED_FVC_VALUE = 9000;

        /// <summary>
        /// Height and age bounds follow the same min/max pattern as the measurement bounds, again
        /// as floats.
        /// </summary>
        public const float MIN_ALLOWED_HEIGHT_VALUE = 130;
        public const float MAX_ALLOWED_HEIGHT_VALUE = 215;

        public const float MIN_ALLOWED_AGE_VALUE = 15;
        public const float MAX_ALLOWED_AGE_VALUE = 100;

        // Used to decide whether linear regression or mean should be computed when decline rate is estimated.
        public const int MIN_YEARS_BETWEEN_TESTS_TO_RUN_REGR = 4;

        /// <summary>
        /// Holds the same four years as MIN_YEARS_BETWEEN_TESTS_TO_RUN_REGR but is a separate
        /// constant, so changing one leaves the other as it is.
        /// </summary>
        public const int MIN_YEARS_BETWEEN_TESTS_TO_DETECT_HIGH_WITHIN_PERSON_VARIATION = 4;

        /// <summary>
        /// DEFAULT_ADMIN_DB_FILE_NAME is used twice in this class: for the admin template path in
        /// Init, and for the fallback admin database beside the executable in
        /// OnSettingsReadingOver.
        /// </summary>
        public const string SPROLA_DATA_PROVIDERS_DIR_NAME = "Spirola Data Providers";
        public const string DEFAULT_ADMIN_DB_FILE_NAME = "SPIROLA_Admin.mdb";
        public const string RISK_LIST_TABLE_NAMES_PREFFIX = "RL_";
        public const string RISK_LIST_TABLE_NAME_SUFFIX = "RISK_LIST";
        public const string RISK_LIST_SUMMARY_TABLE_NAME_SUFFIX = "RISK_LIST_SUMMARY";
        public const string SpirolaDataProviderBaseAssemblyFileName = "SpirolaDataProviderBase.dll";

        // Maximal repeatability of FEV1 and FVC values.
        public const int MAX_DIFF_BETWEEN_FEV1_VALUES_REPATIBILITY_TEST = 150;
        public const int MAX_DIFF_BETWEEN_FVC_VALUES_REPATIBILITY_TEST = 150;

        /// <summary>
        /// Static paths left null until Init fills them from the executable's directory and the
        /// system temp folder. Reading them before Init gives null.
        /// </summary>
        public static string ACCESS_TEMPLATE_FILE_PATH;
        public static string ADMIN_DB_TEMPLATE_FILE_PATH;

        public static string TEMP_FOLDER_PATH;
        public static string TEMPLATE_FILES_DIR_PATH;

        /// <summary>
        /// Changed only through SetAdminDbFilePath, which also derives the six request folders and
        /// the admin connection options from it, keeping all seven in step.
        /// </summary>
        private string _adminDbFilePath = null;

        /// <summary>
        /// Derived from the admin database folder whenever the admin path changes. The public
        /// setters can point them elsewhere, but the next accepted admin path overwrites all six
        /// again.
        /// </summary>
        private string _sentWorkplaceSafetyRequestsFolder = null;
        private string _receivedWorkplaceSafetyRequestsFolder = null;

        private string _sentHealthyLifestyleRequestsFolder = null;
        private string _receivedHealthyLifestyleRequestsFolder = null;

        private string _sentQuestionnairesFolder = null;
        private string _receivedQuestionnairesFolder = null;

        /// <summary>
        /// Rebuilt as MS Access options for the admin file each time SetAdminDbFilePath accepts a
        /// new path; null until then.
        /// </summary>
        protected DBConnectionOptions _adminDBConnectionOptions = null;

        /// <summary>
        /// Created in Init rather than by an initializer, with this instance passed through to the
        /// data providers; null until Init runs.
        /// </summary>
        protected SpirolaDatabaseSettings _dbSettings;

        /// <summary>
        /// Cache written by every read of CurrSettings; nothing else in the class reads it.
        /// </summary>
        private static Settings _currSettingsCust;

        /// <summary>
        /// The sub-setting objects below are created with the instance, and no setter in this class
        /// replaces them. Their getters hand out the same objects, which callers then change in
        /// place.
        /// </summary>
        private ReferenceEquations_All _referenceEquations = new ReferenceEquations_All();

        /// <summary>
        /// Neither saved nor loaded by this class, unlike the chart, statistics, database,
        /// reference equation and questionnaire options.
        /// </summary>
        private ParticipantsFilter _shownParticipantsFilter = new ParticipantsFilter();

        private StatisticalCalcParameters _CYLADOR_LLN_Parameters = new StatisticalCalcParameters();
        private EvaluationChartOptions _chartOptions = new EvaluationChartOptions();


        /// <summary>
        /// The three grade objects are likewise neither saved nor loaded here.
        /// </summary>
        protected QualityControlGrades _fev1_QC_Grades = new QualityControlGrades(2);
        protected QualityControlGrades _fvc_QC_Grades = new QualityControlGrades(2);
        protected QualityControlGrades _entireTest_QC_Grades = new QualityControlGrades(1);

        private QuestionnaireOptions _questOptions = new QuestionnaireOptions();

        /// <summary>
        /// Static values fixed when the type is initialized. The minimum test date is a constant.
        /// The loaded date is the clock at that moment and can be moved by
        /// RefreshSpirolaDBLoadedDate. The follow-up year is five years past the year at
        /// initialization and is never recomputed.
        /// </summary>
        protected static DateTime _MIN_ALLOWED_TEST_DATE = new DateTime(1950, 1, 1);
        protected static DateTime _SPIROLA_DB_LOADED_DATE = DateTime.Now;
        protected static int _MAX_FOLLOWUP_YEAR = DateTime.Now.Year + 5;

        /// <summary>
        /// Taken once, at type initialization; no member changes it afterwards.
        /// </summary>
        protected static DateTime _applicationStartDate = DateTime.Now;

        public static DateTime MIN_ALLOWED_TEST_DATE
        {
            get { return _MIN_ALLOWED_TEST_DATE; }
        }

        public static DateTime SPIROLA_DB_LOADED_DATE
        {
            get{return _SPIROLA_DB_LOADED_DATE;}
        }

        /// <summary>
        /// Same value as SPIROLA_DB_LOADED_DATE, so every RefreshSpirolaDBLoadedDate call also
        /// moves this upper bound forward to the current time.
        /// </summary>
        public static DateTime MAX_ALLOWED_TEST_DATE
        {
            get { return SPIROLA_DB_LOADED_DATE; }
        }

        public static int MAX_FOLLOWUP_YEAR
        {
            get { return _MAX_FOLLOWUP_YEAR; }
        }

        public static DateTime APPLICATION_START_DATE
        {
            get { return _applicationStartDate; }
        }

        /// <summary>
        /// Values given on the command line, e.g. "ParticipantId=42".
        /// </summary>
        public class StartParametersInfo
        {
            /// <summary>
            /// Empty by default, which makes StartMode report LoadDatabase until something assigns
            /// an id.
            /// </summary>
            public string ParticipantId = string.Empty;
        }

        /// <summary>
        /// A start with a participant id (the argument, or handed over by a second start) loads only
        /// that participant.
        /// </summary>
        public static SPIROLA_Lib.Settings.SpirolaStartMode StartMode
        {
            // IsNullOrEmpty does not trim, so an id made only of spaces still selects
            // SingleParticipant.
            get { return string.IsNullOrEmpty(StartParameters.ParticipantId) ? SPIROLA_Lib.Settings.SpirolaStartMode.LoadDatabase : SPIROLA_Lib.Settings.SpirolaStartMode.SingleParticipant; }
        }

        /// <summary>
        /// The reference is readonly, but ParticipantId is a plain public field, so the id is set
        /// by assigning StartParameters.ParticipantId directly.
        /// </summary>
        public static readonly StartParametersInfo StartParameters = new StartParametersInfo();

        /// <summary>
        /// The type the administrative database is opened as (SpirolaDBConnection checks it
        /// against the type the file records).
        /// </summary>
        public static SpirolaDBConnection.DatabaseType CurrAdminDBType
        {
            get { return SpirolaDBConnection.DatabaseType.SpirolaAdminDB; }
        }

        /// <summary>
        /// The connection string of the administrative database, built from AdminDBConnectionOptions.
        /// </summary>
        public static string ConnectionStrForAdminDb
        {
            // Requires CurrSettings to be this subclass and an admin path to have been accepted.
            // Otherwise CurrSettings or AdminDBConnectionOptions is null, and reading
            // ConnectionString throws a NullReferenceException.
            get { return CurrSettings.AdminDBConnectionOptions.ConnectionString; }
        }

        /// <summary>
        /// The participant's name as the intervention and questionnaire forms show it.
        /// </summary>
        public static string GenerateParticipantNameForInterForms(SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo)
        {
            // A null name is replaced by NOT_AVAILABLE_TEXT from the base class, while an empty
            // string is passed through unchanged.
            string name = participantInfo.GenerateParticipantName();
            return name ?? NOT_AVAILABLE_TEXT;
        }

        /// <summary>
        /// The controls' styles, reached as Settings.ControlStyles.
        /// </summary>
        public class ControlStyles : Base_Lib.Styles.ControlStyles
        {
        }

        /// <summary>
        /// Casts the base class's current settings object with 'as', so the result is null when
        /// that object is not this subclass. The cast result is also stored in _currSettingsCust on
        /// every call.
        /// </summary>
        public static Settings CurrSettings
        {
            get
            {
                _currSettingsCust = Settings._currSettings as Settings;
                return _currSettingsCust;
            }
        }

        /// <summary>
        /// All fields get their values from initializers; the template paths and DbSettings are
        /// left for Init.
        /// </summary>
        public Settings()
        {
        }

        /// <summary>
        /// Moves the loaded date, and with it MAX_ALLOWED_TEST_DATE, to the current time.
        /// </summary>
        public static void RefreshSpirolaDBLoadedDate()
        {
            _SPIROLA_DB_LOADED_DATE = DateTime.Now;
        }

        /// <summary>
        /// The base class initializes first. The template paths then build on
        /// EXECUTING_ASSEMBLY_DIRECTORY_PATH, which comes from the base class.
        /// </summary>
        public override void Init()
        {
            base.Init();

            // Template files are looked up in a 'Template Files' folder beside the executable. The
            // admin template shares the file name of the default admin database.
            TEMPLATE_FILES_DIR_PATH = Path.Combine(EXECUTING_ASSEMBLY_DIRECTORY_PATH, "Template Files");
            ACCESS_TEMPLATE_FILE_PATH = Path.Combine(TEMPLATE_FILES_DIR_PATH, "AccessFileTemplate.mdb");
            ADMIN_DB_TEMPLATE_FILE_PATH = Path.Combine(TEMPLATE_FILES_DIR_PATH, DEFAULT_ADMIN_DB_FILE_NAME);
            // Only the path is computed; the Spirola temp folder is not created here.
            TEMP_FOLDER_PATH = Path.Combine(Path.GetTempPath(), "Spirola");

            // Reading the config depends on this object, since OnNewSettingIsRead and
            // OnSettingsReadingOver both go through DbSettings.
            _dbSettings = new SpirolaDatabaseSettings(this);
        }

        /// <summary>
        /// A fixed revision date. A config saved without a revision date, or with an earlier one,
        /// goes through the migration block in OnSettingsReadingOver.
        /// </summary>
        protected override DateTime? MostRecentSettingsRevisionDate
        {
            get { return new DateTime(2010, 8, 18); }
        }

        protected override string GetSettingsFolderName()
        {
            return "SPIROLA";
        }

        /// <summary>
        /// Runs before the config is read. EvaluationChartOptions loads only individual-chart
        /// flags, so the four group charts selected here stay selected after reading.
        /// </summary>
        protected override void BeforeSettingsReadingStarts()
        {
            base.BeforeSettingsReadingStarts();

            ChartOptions.IsGroupFEV1Means_Selected = true;
            ChartOptions.IsGroupFVCMeans_Selected = true;
            ChartOptions.IsGroupWithinPersonVariation_Selected = true;
            ChartOptions.IsGroupWithinPersonVariationFVC_Selected = true;
        }

        /// <summary>
        /// Runs after every key has been dispatched. It migrates keys from older configs, forces
        /// minimum chart selections, supplies a default admin path, clears dataset filter dates
        /// when the filter is off, and creates data provider directories.
        /// </summary>
        protected override void OnSettingsReadingOver(XmlDocument loadedAppConfigXmlDoc)
        {
            base.OnSettingsReadingOver(loadedAppConfigXmlDoc);

            XmlNode node;
            XmlAttribute attrib;

            // Migration runs only for configs with no revision date or one older than
            // MostRecentSettingsRevisionDate. It reads the old flat SpirometryDBPath and
            // SpirometryDBTable keys straight from the loaded document.
            if (!LoadedSettingsRevisionDate.HasValue || LoadedSettingsRevisionDate < MostRecentSettingsRevisionDate)
            {
                // The old table key is honored only when an old database path was found in the
                // same file, so a table name is never paired with a connection from another
                // source.
                bool dbPathRead = false;

                node = GetXmlNodeInAppConfig(loadedAppConfigXmlDoc, OLD_VESRIONS_KEYS.SPIROMETRY_DB_FILE_PATH_KEY);
                if (node != null)
                {
                    attrib = node.Attributes["value"];
                    // A missing value attribute, or a value that is blank after trimming, leaves
                    // the database settings as they were loaded.
                    if (attrib != null && attrib.Value != null)
                    {
                        string dbPath = attrib.Value.Trim();
                        if (dbPath != string.Empty)
                        {
                            dbPathRead = true;

                            // Clears any table loaded from the newer SPIROLA_DB node first. The
                            // setter accepts null, and the old table key below may set the table
                            // again.
                            DbSettings.SpirolaTableInfo = null;

                            // Takes the cached MS Access options, points them at the old path, and
                            // blanks the user name and both passwords. It then makes them the
                            // current connection options.
                            DBConnectionOptions connOptions = DbSettings.GetCachedDBConnOptions(DBConnectionOptions.Connection_Type.MSAccess);
                            connOptions.DataSource = dbPath;
                            connOptions.UserName = string.Empty;
                            connOptions.Password = string.Empty;
                            connOptions.MSAccessDBPassword = string.Empty;
                            DbSettings.DBConnectionOptions = connOptions;
                        }
                    }
                }

                node = GetXmlNodeInAppConfig(loadedAppConfigXmlDoc, OLD_VESRIONS_KEYS.SPIROMETRY_DB_TABLE_KEY);
                if (node != null && dbPathRead)
                {
                    attrib = node.Attributes["value"];
                    if (attrib != null && attrib.Value != null)
                    {
                        string tableName = attrib.Value.Trim();
                        if (tableName != string.Empty)
                            DbSettings.SpirolaTableInfo = new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, tableName, null);
                    }
                }

                // Cleans table names from pre-revision configs, whether they came from the old key
                // above or from the SPIROLA_DB node.
                if (DbSettings.SpirolaTableInfo != null && !string.IsNullOrEmpty(DbSettings.SpirolaTableInfo.TableName))
                {
                    if (!LoadedSettingsRevisionDate.HasValue || LoadedSettingsRevisionDate < new DateTime(2010, 8, 18))
                    {
                        // Square brackets are dropped and the name is split at the first dot into
                        // schema and table. Example: '[dbo].[Tests]' becomes 'dbo.Tests', giving
                        // schema 'dbo' and table 'Tests'; 'a.b.c' gives schema 'a' and table
                        // 'b.c'.
                        string tableName = DbSettings.SpirolaTableInfo.TableName.Replace("[", string.Empty).Replace("]", string.Empty);
                        string tableSchema = null;

                        int dotInd = tableName.IndexOf(".");
                        // A dot at the first or last position is not treated as a separator, so
                        // '.Tests' and 'Tests.' keep the dot in the table name.
                        if (dotInd > 0 && dotInd < tableName.Length - 1)
                        {
                            tableSchema = tableName.Substring(0, dotInd).Trim();
                            tableName = tableName.Substring(dotInd + 1).Trim();
                        }

                        // The table info is rebuilt, as a Table, only when cleaning changed the
                        // name. Example: '[Tests]' becomes 'Tests' with a null schema, while
                        // 'Tests' alone keeps its loaded type and schema.
                        if (tableName != DbSettings.SpirolaTableInfo.TableName)
                            DbSettings.SpirolaTableInfo = new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, tableName, tableSchema);
                    }
                }
            }

            // Fewer than two selected individual charts turns all four on. Example: a config
            // selecting only FEV1 leaves the count at 1, so FVC, percent predicted and reports are
            // selected as well.
            if (ChartOptions.NumOfIndividualEvalChartsSelected < 2)
                ChartOptions.SetAllIndividualEvalChartsSelected();

            // Guarantees at least one group chart. With the four selections made before reading,
            // this applies only if something has deselected all of them.
            if (ChartOptions.NumOfGroupEvalChartsSelected == 0)
                ChartOptions.IsGroupFEV1Means_Selected = true;

            // Without an AdminDBPath key, the admin database is assumed beside the executable.
            // rememberSelection true then writes that path into the app config.
            if (AdminDbFilePath == null)
                SetAdminDbFilePath(Path.Combine(Application.StartupPath, DEFAULT_ADMIN_DB_FILE_NAME), true);

            // The dataset filter loader sets the flag without resetting dates, so dates can arrive
            // while the filter is off. This call clears all four in that case.
            if (!DbSettings.DatasetFilter.UseFirstLastTestRange)
                DbSettings.DatasetFilter.SetUseFirstLastTestRange(false, true);

            // Directory setup runs only when at least one data provider is registered.
            IList<SpirolaDataProvider> providers = SpirolaDataProviders.RegisteredProviders.Values;
            if (providers != null && providers.Count > 0)
            {
                // The shared home directory is created first. If that fails, the catch below
                // reports it and no provider directory is attempted.
                string dirPath = DbSettings.SpirolaDataProviders.ProvidersHomeDirectoryForUserFiles;
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                    if (!dirInfo.Exists)
                        dirInfo.Create();

                    for (int providerInd = 0; providerInd < providers.Count; providerInd++)
                    {
                        SpirolaDataProvider provider = providers[providerInd];
                        // A failure for one provider's directory is swallowed, so the loop
                        // continues with the remaining providers.
                        try
                        {
                            DirectoryInfo providerDirInfo = new DirectoryInfo(provider.DedicatedDirPathForProviderSettings);
                            if (!providerDirInfo.Exists)
                                providerDirInfo.Create();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Shows a message naming the directory, then hands the exception to
                    // ExceptionProcessor; the rest of the reading step has already run.
                    CustomMessageBox.Show(string.Format("Failed to create directory '{0}'!", dirPath), "Failed to create directory...",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ExceptionProcessor.ProcessException(ex, false);
                }
            }
        }

        /// <summary>
        /// Returns true when the key was handled. The base class gets the first chance, and keys
        /// are compared case-insensitively.
        /// </summary>
        protected override bool OnNewSettingIsRead(string key, string value, XmlNode settingNode)
        {
            if (base.OnNewSettingIsRead(key, value, settingNode))
                return true;

            // The complex keys come before the null check on value because each sub-setting reads
            // its data from settingNode itself, not from value.
            if (string.Compare(key, KEYS.CHART_OPTIONS_KEY, true) == 0)
            {
                ChartOptions.LoadSettingFromXml(settingNode);
                return true;
            }
            if (string.Compare(key, KEYS.PARAMS_IN_STAT_CALC_KEY, true) == 0)
            {
                CYLADOR_LLN_Params.LoadSettingFromXml(settingNode);
                return true;
            }
            if (string.Compare(key, KEYS.SPIROLA_DB_KEY, true) == 0)
            {
                DbSettings.LoadSettingFromXml(settingNode);
                return true;
            }
            if (string.Compare(key, KEYS.REFERENCE_EQUATIONS_KEY, true) == 0)
            {
                ReferenceEquations.LoadSettingFromXml(settingNode);
                return true;
            }
            if (string.Compare(key, KEYS.QUESTIONNAIRE_OPTIONS_KEY, true) == 0)
            {
                QuestOptions.LoadSettingFromXml(settingNode);
                return true;
            }

            if (value == null)
                return false;

            // AdminDBPath goes through SetAdminDbFilePath with rememberSelection true, so the path
            // is written back into the app config as soon as it is read.
            if (string.Compare(key, "AdminDBPath", true) == 0)
            {
                SetAdminDbFilePath(value, true);
                return true;
            }

            // Any other key is reported as unhandled to the caller.
            return false;
        }

        /// <summary>
        /// Appends the five complex settings to the appSettings node in a fixed order. The admin
        /// path is not among them because SetAdminDbFilePath stores it as a plain app config value.
        /// </summary>
        protected override void BeforeSettingsSavedConfigFile()
        {
            base.BeforeSettingsSavedConfigFile();

            XmlNode appSettingsNode = GetAppSettings_XmlNode();

            ChartOptions.AddSettingToXml(appSettingsNode);
            CYLADOR_LLN_Params.AddSettingToXml(appSettingsNode);
            ReferenceEquations.AddSettingToXml(appSettingsNode);
            DbSettings.AddSettingToXml(appSettingsNode);
            QuestOptions.AddSettingToXml(appSettingsNode);
        }

        /// <summary>
        /// Returns the folder of the current MS Access database when that file exists, or else the
        /// executable's folder. Example: an existing DataSource 'C:\Data\tests.mdb' gives
        /// 'C:\Data', while a deleted file or a non-Access connection gives
        /// Application.StartupPath. File.Exists returns false for a null path.
        /// </summary>
        public static string GetInitialDirectoryForSpirolaDB()
        {
            DBConnectionOptions connOptions = CurrSettings.DbSettings.DBConnectionOptions;

            if (connOptions != null && connOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess &&
                connOptions.DataSource != string.Empty && File.Exists(connOptions.DataSource))
            {
                return Path.GetDirectoryName(connOptions.DataSource);
            }

            return Application.StartupPath;
        }

        /// <summary>
        /// Read-only. A new path goes through SetAdminDbFilePath, so the derived folders and
        /// connection options follow it.
        /// </summary>
        public string AdminDbFilePath
        {
            get { return _adminDbFilePath; }
        }

        public string SentWorkplaceSafetyRequestsFolder
        {
            get { return _sentWorkplaceSafetyRequestsFolder; }
            set { _sentWorkplaceSafetyRequestsFolder = value; }
        }

        public string ReceivedWorkplaceSafetyRequestsFolder
        {
            get { return _receivedWorkplaceSafetyRequestsFolder; }
            set { _receivedWorkplaceSafetyRequestsFolder = value; }
        }

        public string SentHealthyLifestyleRequestsFolder
        {
            get { return _sentHealthyLifestyleRequestsFolder; }
            set { _sentHealthyLifestyleRequestsFolder = value; }
        }

        public string ReceivedHealthyLifestyleRequestsFolder
        {
            get { return _receivedHealthyLifestyleRequestsFolder; }
            set { _receivedHealthyLifestyleRequestsFolder = value; }
        }

        public string SentQuestionnairesFolder
        {
            get { return _sentQuestionnairesFolder; }
            set { _sentQuestionnairesFolder = value; }
        }

        public string ReceivedQuestionnairesFolder
        {
            get { return _receivedQuestionnairesFolder; }
            set { _receivedQuestionnairesFolder = value; }
        }

        /// <summary>
        /// Exposed without setters, so these grade objects cannot be swapped through the
        /// properties.
        /// </summary>
        public QualityControlGrades FEV1_QC_Grades
        {
            get { return _fev1_QC_Grades; }
        }

        public QualityControlGrades FVC_QC_Grades
        {
            get { return _fvc_QC_Grades; }
        }

        public QualityControlGrades EntireTest_QC_Grades
        {
            get { return _entireTest_QC_Grades; }
        }

        /// <summary>
        /// Accepts a path only if it is non-empty and differs from the current one, ignoring case.
        /// It then derives the six request folders from the path's directory and rebuilds the admin
        /// connection options. Example: 'C:\Spirola\Admin.mdb' gives a sent safety folder of
        /// 'C:\Spirola\SentRequests\SafetyRequests'.
        /// </summary>
        public void SetAdminDbFilePath(string adminDbFilePath, bool rememberSelection)
        {
            // The same path in different case, such as 'admin.mdb' versus 'ADMIN.MDB', is treated
            // as unchanged, so nothing is recomputed.
            if (adminDbFilePath != null && adminDbFilePath != "" && string.Compare(adminDbFilePath, _adminDbFilePath, true) != 0)
            {
                _adminDbFilePath = adminDbFilePath;

                // For a bare file name, GetDirectoryName returns an empty string, and Path.Combine
                // then yields relative folders such as 'SentRequests\SafetyRequests'.
                string adminDbDir = Path.GetDirectoryName(_adminDbFilePath);

                // The subfolder parts use a hard-coded backslash inside the second argument. Sent
                // and received folders mirror each other for safety requests, healthy lifestyle
                // requests and questionnaires.
                _sentWorkplaceSafetyRequestsFolder = Path.Combine(adminDbDir, "SentRequests\\SafetyRequests");
                _receivedWorkplaceSafetyRequestsFolder = Path.Combine(adminDbDir, "ReceivedRequests\\SafetyRequests");
                _sentHealthyLifestyleRequestsFolder = Path.Combine(adminDbDir, "SentRequests\\HealthyLifestyleRequests");
                _receivedHealthyLifestyleRequestsFolder = Path.Combine(adminDbDir, "ReceivedRequests\\HealthyLifestyleRequests");
                _sentQuestionnairesFolder = Path.Combine(adminDbDir, "SentRequests\\Questionnaires");
                _receivedQuestionnairesFolder = Path.Combine(adminDbDir, "ReceivedRequests\\Questionnaires");

                _adminDBConnectionOptions = DBConnectionOptions.CreateMSAccessDBConnOptions(AdminDbFilePath);
            }

            // Runs even when the path was rejected, writing whatever AdminDbFilePath now holds.
            // That can still be null if no path was ever accepted.
            if (rememberSelection)
                SetAppConfigValue("AdminDBPath", AdminDbFilePath);
        }

        /// <summary>
        /// Null until SetAdminDbFilePath first accepts a path.
        /// </summary>
        public DBConnectionOptions AdminDBConnectionOptions
        {
            get { return _adminDBConnectionOptions; }
        }

        /// <summary>
        /// Null until Init has run.
        /// </summary>
        public SpirolaDatabaseSettings DbSettings
        {
            get { return _dbSettings; }
        }

        public ReferenceEquations_All ReferenceEquations
        {
            get { return _referenceEquations; }
        }

        public EvaluationChartOptions ChartOptions
        {
            get { return _chartOptions; }
        }

        public QuestionnaireOptions QuestOptions
        {
            get { return _questOptions; }
        }

        public ParticipantsFilter ShownParticipantsFilter
        {
            get { return _shownParticipantsFilter; }
        }

        public StatisticalCalcParameters CYLADOR_LLN_Params
        {
            get { return _CYLADOR_LLN_Parameters; }
        }

        /// <summary>
        /// Keys of older config layouts. This class reads only SPIROMETRY_DB_FILE_PATH_KEY and
        /// SPIROMETRY_DB_TABLE_KEY, during migration in OnSettingsReadingOver.
        /// </summary>
        protected class OLD_VESRIONS_KEYS
        {
            public const string CUSTOM_REFERENCE_EQUATIONS_KEY = "CustomRefEquations";

            public const string SPIROMETRY_DB_FILE_PATH_KEY = "SpirometryDBPath";

            public const string SPIROMETRY_DB_TABLE_KEY = "SpirometryDBTable";
            public const string SHOW_PROJECTED_REGR_LINE_KEY = "SHOW_PROJECTED_REGR_LINE";

            public const string FEV1_ACOEM_KEY = "FEV1_ACOEM";
            public const string FEV1_CYLADOR_KEY = "FEV1_CYLADOR";
            public const string FEV1_LLDR_KEY = "FEV1_LLDr";
            public const string FEV1_ACCP_KEY = "ACCP";

            public const string FEV1_LLN_KEY = "FEV1_LLN";
            public const string FEV1_01_PERCENTILE_KEY = "FEV1_01_PERCENTILE";
            public const string FVC_LLN_KEY = "FVC_LLN";
            public const string FVC_01_PERCENTILE_KEY = "FVC_01_PERCENTILE";

            public const string REF_RATE_KEY = "RefRate";
            public const string SIGMAW_KEY = "SIGMAw";
            public const string SIGMAWR_KEY = "SIGMAwr";
            public const string SIGMAB_KEY = "SIGMAb";
            public const string SIGMABR_KEY = "SIGMAbr";
            public const string CUSTOM_LLN_KEY = "CustomLLN";

            public const string LAST_TEST_RANGE_START_KEY = "LAST_TEST_RANGE_START";
            public const string LAST_TEST_RANGE_END_KEY = "LAST_TEST_RANGE_END";
            public const string FIRST_TEST_RANGE_START_KEY = "FIRST_TEST_RANGE_START";
            public const string FIRST_TEST_RANGE_END_KEY = "FIRST_TEST_RANGE_END";
            public const string USE_FIRST_LAST_TEST_FILTER_KEY = "USE_FIRST_LAST_TEST_FILTER";
            public const string REFERENCE_EQUATIONS_TYPE_KEY = "REFERENCE_EQUATIONS_TYPE";
            public const string REFERENCE_EQUATIONS_DATA_KEY = "REFERENCE_EQUATIONS_DATA";


            public const string INPUT_US_EUROPEAN_DATE_FORMAT_KEY = "INPUT_US_EUROPEAN_DATE_FORMAT";
            public const string INPUT_HEIGHT_FORMAT_KEY = "INPUT_HEIGHT_FORMAT";
            public const string INPUT_WEIGHT_FORMAT_KEY = "INPUT_WEIGHT_FORMAT";
            public const string INPUT_LUNG_FUNCTION_UNITS_KEY = "INPUT_LUNG_FUNCTION_UNITS";
            public const string DEFAULT_INPUT_RACE_IF_NO_RACE_DATA_KEY = "DEFAULT_INPUT_RACE_IF_NO_RACE_DATA";
            public const string INPUT_RACE_FORMAT_INFO_US_KEY = "INPUT_RACE_FORMAT_INFO_US";
            public const string INPUT_RACE_FORMAT_INFO_EURO_KEY = "INPUT_RACE_FORMAT_INFO_EURO";
        }



        /// <summary>
        /// Top-level config keys, matched case-insensitively in OnNewSettingIsRead. Four of them
        /// are the same strings the matching sub-settings pass to their base constructors:
        /// SPIROLA_DB, CHART_OPTIONS, PARAMS_IN_STAT_CALC and QUESTIONNAIRE_OPTIONS.
        /// </summary>
        public class KEYS
        {
            public const string CHART_OPTIONS_KEY = "CHART_OPTIONS";
            public const string PARAMS_IN_STAT_CALC_KEY = "PARAMS_IN_STAT_CALC";
            public const string SPIROLA_DB_KEY = "SPIROLA_DB";
            public const string REFERENCE_EQUATIONS_KEY = "REFERENCE_EQUATIONS";
            public const string QUESTIONNAIRE_OPTIONS_KEY = "QUESTIONNAIRE_OPTIONS";
        }

        /// <summary>
        /// Holds one static flag, false by default; nothing in this class reads or writes it.
        /// </summary>
        protected class PrevVesrionsSettings
        {
            protected static bool _useCentimeters = false;
            
            public static bool UseCentimeters
            {
                get { return _useCentimeters; }
                set { _useCentimeters = value; }
            }
        }


        // ----- Special Subnodes - Begin -----

        public class SpirolaDatabaseSettings : Base_Lib.Settings.Settings.ComplexAppSetting
        {
            public enum SpirolaDataProviderType { SpirolaTable, CustomDataProvider };

            private InputDataFormat _inputDataFormat;
            private DatasetFilter _datasetFilter;
            protected DBConnOptionsSettings _dbConnOptionsSettings;
            protected SpirolaDataProviderType _dataProviderType;
            protected DatabaseTableInfo _spirolaTableInfo;
            protected string _spirolaDataProviderPath;
            
            protected SpirolaDataProviders _spirolaDataProviders;


            /// <summary>
            /// Starts in table mode with no table, so DataCanBeLoaded is false until a table is
            /// set. The providers object receives the owning settings.
            /// </summary>
            public SpirolaDatabaseSettings(Settings settings)
                : base("SPIROLA_DB")
            {
                _spirolaDataProviders = new SpirolaDataProviders(settings);
                _inputDataFormat = new InputDataFormat();
                _datasetFilter = new DatasetFilter();

                _dbConnOptionsSettings =  new DBConnOptionsSettings();

                _dataProviderType = SpirolaDataProviderType.SpirolaTable;
                _spirolaTableInfo = null;
                
                _spirolaDataProviderPath = string.Empty;
            }

            /// <summary>
            /// Maps each child node name, ignoring case, to an index from 0 to 5 and skips any
            /// other name. Indexes 0 and 1 carry their data in attributes of the child itself;
            /// indexes 2 to 5 hand the whole child node to the matching sub-setting.
            /// </summary>
            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                object objToAssignFromPareJsonProval = null;

                int selectedProviderInd;

                string strValue;
                string tableSchema;
                string tableType;
                Base_Lib.DB.DatabaseTableInfo.TableType tableTypeEnum;

                object tableTypeValAsObj;

                foreach (XmlNode subNode in settingNode.ChildNodes)
                {
                    // Reset for each child, so one node's match never carries over to the next.
                    selectedProviderInd = -1;

                    if (string.Compare(subNode.Name, "DataProviderType", true) == 0)
                        selectedProviderInd = 0;
                    else if (string.Compare(subNode.Name, "SpirolaTable", true) == 0)
                        selectedProviderInd = 1;
                    else if (string.Compare(subNode.Name, "SpirolaDataProviders", true) == 0)
                        selectedProviderInd = 2;
                    else if (string.Compare(subNode.Name, "DatasetFilter", true) == 0)
                        selectedProviderInd = 3;
                    else if (string.Compare(subNode.Name, "ConnectionOptions", true) == 0)
                        selectedProviderInd = 4;
                    else if (string.Compare(subNode.Name, "InputDataFormat", true) == 0)
                        selectedProviderInd = 5;
                    else
                        continue;

                    if (selectedProviderInd <= 1)
                    {
                        // A child without a value attribute is ignored, leaving the provider type
                        // or table as it was.
                        strValue = ReadXmlAttributeValue(subNode, "value");

                        if (strValue != null)
                        {
                            if (selectedProviderInd == 0)
                            {
                                // The provider type is stored by enum name; a name that matches no
                                // member leaves the type unchanged.
                                objToAssignFromPareJsonProval =
                                    HelperFunctions.GetEnumValueByName(strValue, typeof(SpirolaDatabaseSettings.SpirolaDataProviderType));
                                if (objToAssignFromPareJsonProval != null)
                                    _dataProviderType = (SpirolaDatabaseSettings.SpirolaDataProviderType)objToAssignFromPareJsonProval;
                            }
                            else if (selectedProviderInd == 1)
                            {
                                // The table node holds the name in value, plus optional
                                // table_schema and table_type attributes.
                                tableSchema = ReadXmlAttributeValue(subNode, "table_schema");
                                tableType = ReadXmlAttributeValue(subNode, "table_type");

                                tableTypeEnum = Base_Lib.DB.DatabaseTableInfo.TableType.Table;

                                // An empty table name leaves the previous table info in place. The
                                // type starts as Table, and a parsed type is kept unless it is
                                // None, which is turned back into Table, so the setter never
                                // rejects the info for its type.
                                if (!string.IsNullOrEmpty(strValue))
                                {
                                    tableTypeValAsObj = HelperFunctions.GetEnumValueByName(tableType, typeof(Base_Lib.DB.DatabaseTableInfo.TableType));
                                    if (tableTypeValAsObj != null)
                                    {
                                        tableTypeEnum = (Base_Lib.DB.DatabaseTableInfo.TableType)tableTypeValAsObj;
                                        if (tableTypeEnum == Base_Lib.DB.DatabaseTableInfo.TableType.None)
                                            tableTypeEnum = Base_Lib.DB.DatabaseTableInfo.TableType.Table;
                                    }

                                    // Goes through the setter, which would also drop an empty
                                    // name.
                                    SpirolaTableInfo = new Base_Lib.DB.DatabaseTableInfo(tableTypeEnum, strValue, tableSchema);
                                }
                            }
                        }
                    }
                    else if (selectedProviderInd == 2)
                        _spirolaDataProviders.LoadSettingFromXml(subNode);
                    else if (selectedProviderInd == 3)
                        _datasetFilter.LoadSettingFromXml(subNode);
                    else if (selectedProviderInd == 4)
                        ((Base_Lib.Settings.Settings.ComplexAppSetting)_dbConnOptionsSettings).LoadSettingFromXml(subNode);
                    else if (selectedProviderInd == 5)
                        _inputDataFormat.LoadSettingFromXml(subNode);
                }
            }


            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                int i;

                string nodeNameInXml;
                
                List<string> attribNames;
                List<object> attribVals;

                // Two passes write the attribute-only children. Pass 0 always writes
                // DataProviderType; pass 1 writes SpirolaTable only when a table is set, so a
                // config saved without a table has no SpirolaTable node and a later load leaves
                // the table null.
                for (i = 0; i < 2; i++)
                {
                    nodeNameInXml = null;

                    attribNames = null;
                    attribVals = null;

                    if (i == 0)
                    {
                        nodeNameInXml = "DataProviderType";

                        attribNames = new List<string>(1);
                        attribVals = new List<object>(1);

                        attribNames.Add("value");
                        // Written by enum name, matching the name lookup in the loader.
                        attribVals.Add(DataProviderType.ToString());
                    }
                    else if (i == 1)
                    {
                        if (SpirolaTableInfo != null)
                        {
                            nodeNameInXml = "SpirolaTable";

                            attribNames = new List<string>(3);
                            attribVals = new List<object>(3);

                            attribNames.Add("value");
                            attribVals.Add(SpirolaTableInfo.TableName);
                        
                            attribNames.Add("table_type");
                            attribVals.Add(SpirolaTableInfo.TblType.ToString());

                            attribNames.Add("table_schema");
                            // A null or empty schema is written as an empty string rather than
                            // leaving the attribute out.
                            attribVals.Add(!string.IsNullOrEmpty(SpirolaTableInfo.TableSchema) ? SpirolaTableInfo.TableSchema : string.Empty);
                        }
                    }
                    else
                        return;

                    if (nodeNameInXml != null)
                        AddChildNodeToXmlNode(settingsNode, nodeNameInXml, attribNames, attribVals);
                }

                // Order does not matter to the loader, which matches these children by name.
                _spirolaDataProviders.AddSettingToXml(settingsNode);
                _datasetFilter.AddSettingToXml(settingsNode);
                ((Base_Lib.Settings.Settings.ComplexAppSetting)_dbConnOptionsSettings).AddSettingToXml(settingsNode);
                _inputDataFormat.AddSettingToXml(settingsNode);
            }


            /// <summary>
            /// Passes through to the connection options holder's current options; the migration in
            /// OnSettingsReadingOver assigns through this setter.
            /// </summary>
            public DBConnectionOptions DBConnectionOptions
            {
                get { return _dbConnOptionsSettings.CurrDBConnectionOptions; }
                set { _dbConnOptionsSettings.CurrDBConnectionOptions = value; }
            }

            public SpirolaDataProviders SpirolaDataProviders
            {
                get { return _spirolaDataProviders; }
            }

            #region DatasetFilter

            public InputDataFormat InputDataFormat
            {
                get { return _inputDataFormat; }
            }

            public DatasetFilter DatasetFilter
            {
                get { return _datasetFilter; }
            }

            #endregion

            /// <summary>
            /// Returns the options kept for one connection type. The migration edits the MS Access
            /// entry and then assigns it as current.
            /// </summary>
            public DBConnectionOptions GetCachedDBConnOptions(DBConnectionOptions.Connection_Type connectionType)
            {
                return _dbConnOptionsSettings.GetCachedDBConnOptions(connectionType);
            }

            public SpirolaDataProviderType DataProviderType
            {
                get
                {
                    return _dataProviderType;
                }
                set
                {
                    _dataProviderType = value;
                }
            }

            public DatabaseTableInfo SpirolaTableInfo
            {
                get { return _spirolaTableInfo; }

                set
                {
                    // Accepts null to clear, or an info with a non-empty name and a type other
                    // than None (&& binds tighter than ||). Anything else is ignored silently, and
                    // the old value stays.
                    if (value==null || !string.IsNullOrEmpty(value.TableName) && value.TblType != DatabaseTableInfo.TableType.None)
                        _spirolaTableInfo = value;
                }
            }

            public bool DataCanBeLoaded
            {
                get
                {
                    // True only with connection options that have their required parameters, plus
                    // a source for the chosen mode: a table in table mode, or a selected provider
                    // in custom provider mode. Example: custom mode with no provider selected
                    // gives false even if a table is set.
                    return DBConnectionOptions!=null && DBConnectionOptions.HasRequiredParameters &&
                        (DataProviderType == SpirolaDataProviderType.SpirolaTable && SpirolaTableInfo != null ||
                            DataProviderType == SpirolaDataProviderType.CustomDataProvider && SpirolaDataProviders.SelectedDataProvider != null);
                }
            }
        }
        // ----- Special Subnodes - End -----




        public class ParticipantsFilter
        {
            public enum TypeOfParticipantsShown { NotInitialized, AllParticipants, ParticipantsWithObstrtuctions,
                                                  ParticipantsWithInvalidData
                                                }
            protected TypeOfParticipantsShown _typeOfParticipantsToShow = TypeOfParticipantsShown.AllParticipants;
            /// <summary>
            /// Starts with all participants and RiskListFilters.NO_FILTER.
            /// </summary>
            protected ParticipantObstructions _riskListParticpnatsFilter = RiskListFilters.NO_FILTER;

            protected bool _typeOfParticipantsToShowChanged = true;
            protected bool _riskListParticpnatsFilterChanged = true;

            public TypeOfParticipantsShown TypeOfParticipantsToShow
            {
                get { return _typeOfParticipantsToShow;}
                set
                {
                    // Setting the same value again leaves the flag as it was; the setter only
                    // raises the flag, never clears it.
                    if (_typeOfParticipantsToShow != value)
                        _typeOfParticipantsToShowChanged = true;
                    _typeOfParticipantsToShow = value;
                }
            }

            public ParticipantObstructions RiskListParticpnatsFilter
            {
                get { return _riskListParticpnatsFilter; }
                set
                {
                    if (_riskListParticpnatsFilter != value)
                        _riskListParticpnatsFilterChanged = true;
                    _riskListParticpnatsFilter = value;
                }
            }

            public bool TypeOfParticipantsToShowChanged
            {
                get{ return _typeOfParticipantsToShowChanged; }
                // Public setters let the consumer reset the flag after acting on the change.
                set{ _typeOfParticipantsToShowChanged=value;}
            }

            public bool RiskListParticpnatsFilterChanged
            {
                get { return _riskListParticpnatsFilterChanged; }
                set { _riskListParticpnatsFilterChanged = value; }
            }
        }


        /// <summary>
        /// Chart display state: a mode, an optional single chart per mode, and per-type selection
        /// flags with running counts. The counts must equal the number of true flags, and only
        /// SetIndividualEvalChartSelected and SetGroupEvalChartSelected keep them in step.
        /// </summary>
        public class EvaluationChartOptions : Base_Lib.Settings.Settings.ComplexAppSetting
        {
            public enum ChartsMode { NoCharts, IndividualEvalCharts, GroupEvalCharts, OtherSingleModeEvalCharts}
            /// <summary>
            /// None is -1, so FEV1 through Reports and FEV1_Means through WithinPersonVariationFVC
            /// map to array indexes 0 to 3.
            /// </summary>
            public enum IndividualEvalChartTypes { None = -1, FEV1, FVC, PercentPrediced, Reports }

            public enum GroupEvalChartTypes { None = -1, FEV1_Means, FVC_Means, WithinPersonVariation, WithinPersonVariationFVC }
            public enum OtherSingleModeEvalChartTypes { QualityControlEvaluation }

            protected int _numOfIndividualEvalChartsSelected;
            protected int _numOfGroupEvalChartsSelected;

            protected DisplayedCurvesOptions _displayedCurves = new DisplayedCurvesOptions();
            
            protected ChartsMode _chartsMode;

            /// <summary>
            /// None means no single chart is forced, and the selection flags decide.
            /// </summary>
            protected IndividualEvalChartTypes _individualEvalChartTypeInSingleChartMode = IndividualEvalChartTypes.None;

            /// <summary>
            /// These instance initializers use static counts declared further down. Static fields
            /// are initialized before any instance exists, so the arrays get their length from
            /// them.
            /// </summary>
            protected bool[] _isIndividualEvalChartSelected = new bool[_numOfIndividualEvalCharts];
            protected bool[] _isGroupEvalChartSelected = new bool[_numOfGroupEvalCharts];

            protected GroupEvalChartTypes _groupEvalChartTypeInSingleChartMode = GroupEvalChartTypes.None;
            protected OtherSingleModeEvalChartTypes _currOtherSingleModeEvalChartType;

            /// <summary>
            /// Sized from the enum member names, so adding a member to an enum grows these counts
            /// and the arrays with it.
            /// </summary>
            protected static int _numOfIndividualEvalCharts = Enum.GetNames(typeof(IndividualEvalChartTypes)).Length;
            protected static int _numOfGroupEvalCharts = Enum.GetNames(typeof(GroupEvalChartTypes)).Length;
            protected static int _numOfOtherSingleModeEvalCharts = Enum.GetNames(typeof(OtherSingleModeEvalChartTypes)).Length;

            /// <summary>
            /// Starts with no charts, so NumOfEvalChartsToShow is 0 until a mode is set.
            /// </summary>
            public EvaluationChartOptions() : base("CHART_OPTIONS")
            {   
             CurrChartsMode = ChartsMode.NoCharts;
            }

            public DisplayedCurvesOptions DisplayedCurves
            {
                get{return _displayedCurves;}
            }

            public ChartsMode CurrChartsMode
            {
                get { return _chartsMode; }
                set{_chartsMode=value;}
            }

            public IndividualEvalChartTypes IndividualEvalChartTypeInSingleChartMode
            {
                get{return _individualEvalChartTypeInSingleChartMode;}
                set { _individualEvalChartTypeInSingleChartMode = value; }
            }

            public GroupEvalChartTypes GroupEvalChartTypeInSingleChartMode
            {
                get { return _groupEvalChartTypeInSingleChartMode; }
                set { _groupEvalChartTypeInSingleChartMode = value; }
            }

            public OtherSingleModeEvalChartTypes CurrOtherSingleModeEvalChartType
            {
                get { return _currOtherSingleModeEvalChartType; }
                set { _currOtherSingleModeEvalChartType = value; }
            }

            /// <summary>
            /// Counts the charts for the current mode. Example: IndividualEvalCharts with no single
            /// chart and three flags set gives 3; with IndividualEvalChartTypeInSingleChartMode set
            /// to FVC it gives 1; OtherSingleModeEvalCharts always gives 1.
            /// </summary>
            public int NumOfEvalChartsToShow
            {
                get
                {
                    if (CurrChartsMode == ChartsMode.NoCharts)
                        return 0;
                    else if (CurrChartsMode == ChartsMode.IndividualEvalCharts)
                    {
                        if (IndividualEvalChartTypeInSingleChartMode == IndividualEvalChartTypes.None)
                            return _numOfIndividualEvalChartsSelected;
                        else
                            return 1;
                    }
                    else if (CurrChartsMode == ChartsMode.GroupEvalCharts)
                    {
                        if (GroupEvalChartTypeInSingleChartMode == GroupEvalChartTypes.None)
                            return _numOfGroupEvalChartsSelected;
                        else
                            return 1;
                    }

                    else // if (CurrChartsMode == ChartsMode.OtherSingleModeEvalCharts)
                        return 1;
                }
            }

            public int NumOfIndividualEvalChartsSelected
            {
                get { return _numOfIndividualEvalChartsSelected; }
            }

            public int NumOfGroupEvalChartsSelected
            {
                get { return _numOfGroupEvalChartsSelected; }
            }

            public static int NumOfIndividualEvalCharts
            {
                get { return _numOfIndividualEvalCharts; }
            }

            public static int NumOfGroupEvalCharts
            {
                get { return _numOfGroupEvalCharts; }
            }

            public static int NumOfOtherSingleModeEvalCharts
            {
                get { return _numOfOtherSingleModeEvalCharts; }
            }

            /// <summary>
            /// True only in IndividualEvalCharts mode, either for the forced single chart or, when
            /// none is forced, for any selected chart. Example: forcing FVC makes FEV1 false even
            /// when FEV1 is selected.
            /// </summary>
            public bool IndividualEvalChartShouldBeShown(IndividualEvalChartTypes individualEvalChartType)
            {
                if (CurrChartsMode == ChartsMode.IndividualEvalCharts)
                {
                    if (individualEvalChartType == IndividualEvalChartTypeInSingleChartMode ||
                       (IndividualEvalChartTypeInSingleChartMode == IndividualEvalChartTypes.None && IsIndividualEvalChartSelected(individualEvalChartType)))
                        return true;
                }

                return false;
            }

            /// <summary>
            /// Mirrors IndividualEvalChartShouldBeShown for GroupEvalCharts mode and the group
            /// selection flags.
            /// </summary>
            public bool GroupEvalChartShouldBeShown(GroupEvalChartTypes groupEvalChartType)
            {
                if (CurrChartsMode == ChartsMode.GroupEvalCharts)
                {
                    if (groupEvalChartType == GroupEvalChartTypeInSingleChartMode ||
                        (GroupEvalChartTypeInSingleChartMode == GroupEvalChartTypes.None && IsGroupEvalChartSelected(groupEvalChartType)))
                        return true;
                }

                return false;
            }

            protected bool IsIndividualEvalChartSelected(IndividualEvalChartTypes individualEvalChartType)
            {
                return _isIndividualEvalChartSelected[(int)individualEvalChartType];
            }

            protected bool IsGroupEvalChartSelected(GroupEvalChartTypes groupEvalChartType)
            {
                return _isGroupEvalChartSelected[(int)groupEvalChartType];
            }

            /// <summary>
            /// Goes through the setters, so the count ends at four from any starting state.
            /// </summary>
            public void SetAllIndividualEvalChartsSelected()
            {
                IsIndividualFEV1_Selected = true;
                IsIndividualFVC_Selected = true;
                IsIndividualPercentPredicted_Selected = true;
                IsIndividualReports_Selected = true;
            }

            /// <summary>
            /// Adjusts the count only when the flag actually changes. Example: selecting FEV1 twice
            /// leaves the count at 1, and deselecting it then brings the count to 0.
            /// </summary>
            protected void SetIndividualEvalChartSelected(IndividualEvalChartTypes individualEvalChartType, bool selectEvalChart)
            {
                bool isCurrlySelected = IsIndividualEvalChartSelected(individualEvalChartType);
                if (selectEvalChart != isCurrlySelected)
                {
                    _isIndividualEvalChartSelected[(int)individualEvalChartType] = selectEvalChart;

                    if (selectEvalChart == true)
                        _numOfIndividualEvalChartsSelected++;
                    else
                        _numOfIndividualEvalChartsSelected--;

                }
            }

            /// <summary>
            /// Same bookkeeping as the individual version, applied to the group array and count.
            /// </summary>
            protected void SetGroupEvalChartSelected(GroupEvalChartTypes groupEvalChartType, bool selectEvalChart)
            {
                bool isCurrlySelected = IsGroupEvalChartSelected(groupEvalChartType);
                if (selectEvalChart != isCurrlySelected)
                {
                    _isGroupEvalChartSelected[(int)groupEvalChartType] = selectEvalChart;

                    if (selectEvalChart == true)
                        _numOfGroupEvalChartsSelected++;
                    else
                        _numOfGroupEvalChartsSelected--;
                }
            }

            #region IndividualEvalCharts

            /// <summary>
            /// Each property maps one enum member onto the selection helpers, so setting it also
            /// keeps the individual count right.
            /// </summary>
            public bool IsIndividualFEV1_Selected
            {
                get
                {
                    return IsIndividualEvalChartSelected(IndividualEvalChartTypes.FEV1);
                }
                set
                {
                    SetIndividualEvalChartSelected(IndividualEvalChartTypes.FEV1, value);
                }
            }

            public bool IsIndividualFVC_Selected
            {
                get
                {
                    return IsIndividualEvalChartSelected(IndividualEvalChartTypes.FVC);
                }
                set
                {
                    SetIndividualEvalChartSelected(IndividualEvalChartTypes.FVC, value);
                }
            }

            public bool IsIndividualPercentPredicted_Selected
            {
                get
                {
                    return IsIndividualEvalChartSelected(IndividualEvalChartTypes.PercentPrediced);
                }
                set
                {
                    SetIndividualEvalChartSelected(IndividualEvalChartTypes.PercentPrediced, value);
                }
            }

            public bool IsIndividualReports_Selected
            {
                get
                {
                    return IsIndividualEvalChartSelected(IndividualEvalChartTypes.Reports);
                }
                set
                {
                    SetIndividualEvalChartSelected(IndividualEvalChartTypes.Reports, value);
                }
            }
            #endregion // IndividualEvalCharts

            #region GroupEvalCharts

            /// <summary>
            /// Same pattern for the group charts; these four are the ones
            /// BeforeSettingsReadingStarts selects.
            /// </summary>
            public bool IsGroupFEV1Means_Selected
            {
                get
                {
                    return IsGroupEvalChartSelected(GroupEvalChartTypes.FEV1_Means);
                }
                set
                {
                    SetGroupEvalChartSelected(GroupEvalChartTypes.FEV1_Means, value);
                }
            }

            public bool IsGroupFVCMeans_Selected
            {
                get
                {
                    return IsGroupEvalChartSelected(GroupEvalChartTypes.FVC_Means);
                }
                set
                {
                    SetGroupEvalChartSelected(GroupEvalChartTypes.FVC_Means, value);
                }
            }

            public bool IsGroupWithinPersonVariation_Selected
            {
                get
                {
                    return IsGroupEvalChartSelected(GroupEvalChartTypes.WithinPersonVariation);
                }
                set
                {
                    SetGroupEvalChartSelected(GroupEvalChartTypes.WithinPersonVariation, value);
                }
            }

            public bool IsGroupWithinPersonVariationFVC_Selected
            {
                get
                {
                    return IsGroupEvalChartSelected(GroupEvalChartTypes.WithinPersonVariationFVC);
                }
                set
                {
                    SetGroupEvalChartSelected(GroupEvalChartTypes.WithinPersonVariationFVC, value);
                }
            }

            #endregion // GroupEvalCharts

            #region Load and save setting from/to config file.

            /// <summary>
            /// Hands the DisplayedCurves child to that object and reads the four individual-chart
            /// flags from the other children. A missing value attribute, or one that
            /// Boolean.TryParse rejects, leaves the flag unchanged.
            /// </summary>
            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                string nodeName;

                foreach (XmlNode subNode in settingNode.ChildNodes)
                {
                    nodeName = subNode.Name;

                    if (string.Compare(nodeName, DisplayedCurves.NodeNameInXml, true) == 0)
                        DisplayedCurves.LoadSettingFromXml(subNode);
                    else
                    {
                        string val = ReadXmlAttributeValue(subNode, "value");
                        if (val != null)
                        {
                            bool boolVal;
                            if (Boolean.TryParse(val, out boolVal))
                            {
                                if (string.Compare(nodeName, "ShowIndividualFEV1", true) == 0)
                                    IsIndividualFEV1_Selected = boolVal;
                                else if (string.Compare(nodeName, "ShowIndividualFVC", true) == 0)
                                    IsIndividualFVC_Selected = boolVal;
                                else if (string.Compare(nodeName, "ShowIndividualPercPred", true) == 0)
                                    IsIndividualPercentPredicted_Selected = boolVal;
                                else if (string.Compare(nodeName, "ShowIndividualReports", true) == 0)
                                    IsIndividualReports_Selected = boolVal;
                                else
                                    return;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Writes the four individual flags and the curves node. Chart mode, single-chart
            /// choices and group flags are not written, so they come from the constructor and
            /// BeforeSettingsReadingStarts on each load.
            /// </summary>
            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                AddChildNodeToXmlNode(settingsNode, "ShowIndividualFEV1", "value", IsIndividualFEV1_Selected);
                AddChildNodeToXmlNode(settingsNode, "ShowIndividualFVC", "value", IsIndividualFVC_Selected);
                AddChildNodeToXmlNode(settingsNode, "ShowIndividualPercPred", "value", IsIndividualPercentPredicted_Selected);
                AddChildNodeToXmlNode(settingsNode, "ShowIndividualReports", "value", IsIndividualReports_Selected);
                
                DisplayedCurves.AddSettingToXml(settingsNode);
            }
            #endregion //  Load and save setting from/to config file.
        }


        /// <summary>
        /// Which limit curves the charts draw. Field initializers match the *_Default constants:
        /// everything on except FEV1_CYLADOR, FVC_CYLADOR_Absolute and the projected regression line.
        /// </summary>
        public class DisplayedCurvesOptions : Base_Lib.Settings.Settings.ComplexAppSetting
        {
            public const bool ShowProjectedRegrLine_Default = false;
            
            public const bool FEV1_ACOEM_Default = true;
            public const bool FEV1_CYLADOR_Default = false;
            public const bool FEV1_LLDr_Default = true;
            public const bool FEV1_LLN_Default = true;
            public const bool FEV1_01_PERCENTILE_Default = true;
            public const bool FEV1_PV_Default = true;
            public const bool FEV1_ACCP_Default = true;

            public const bool FVC_LLN_Default = true;
            public const bool FVC_01_PERCENTILE_Default = true;

            public const bool FVC_CYLADOR_Absolute_Default = false;
            public const bool FVC_CYLADOR_Relative_Default = true;
            public const bool FVC_Rate_Decline_Default = true;

            /// <summary>
            /// These three have no initializer and start false, the C# default, which matches their
            /// *_Default constants.
            /// </summary>
            private bool _showProjectedRegrLine;

            private bool _FEV1_CYLADOR;
            private bool _FVC_CYLADOR_Absolute;

            private bool _FEV1_ACOEM = true;
            private bool _FEV1_LLDr = true;
            private bool _FEV1_LLN = true;
            private bool _FEV1_01_PERCENTILE = true;
            private bool _FEV1_PV = true;
            private bool _FEV1_ACCP = true;

            private bool _FVC_LLN = true;
            private bool _FVC_01_PERCENTILE = true;
            private bool _FVC_CYLADOR_Relative = true;
            private bool _FVC_Rate_Decline = true;

            private Settings _settings;

            public DisplayedCurvesOptions() : base("DisplayedCurves") 
            {
            }

            public bool ShowProjectedRegrLine
            {
                get { return _showProjectedRegrLine; }
                set { _showProjectedRegrLine = value; }
            }

            public bool FEV1_ACOEM
            {
                get { return _FEV1_ACOEM; }
                set { _FEV1_ACOEM = value; }
            }

            public bool FEV1_CYLADOR
            {
                get { return _FEV1_CYLADOR; }
                set { _FEV1_CYLADOR = value; }
            }

            public bool FEV1_LLDr
            {
                get { return _FEV1_LLDr; }
                set { _FEV1_LLDr = value; }
            }

            public bool FEV1_LLN
            {
                get { return _FEV1_LLN; }
                set { _FEV1_LLN = value; }
            }

            public bool FEV1_01_PERCENTILE
            {
                get { return _FEV1_01_PERCENTILE; }
                set { _FEV1_01_PERCENTILE = value; }
            }

            public bool FEV1_ACCP
            {
                get { return _FEV1_ACCP; }
                set { _FEV1_ACCP = value; }
            }

            public bool FVC_LLN
            {
                get { return _FVC_LLN; }
                set { _FVC_LLN = value; }
            }

            public bool FVC_01_PERCENTILE
            {
                get { return _FVC_01_PERCENTILE; }
                set { _FVC_01_PERCENTILE = value; }
            }

            public bool FVC_CYLADOR_Absolute
            {
                get { return _FVC_CYLADOR_Absolute; }
                set { _FVC_CYLADOR_Absolute = value; }
            }

            public bool FVC_CYLADOR_Relative
            {
                get { return _FVC_CYLADOR_Relative; }
                set { _FVC_CYLADOR_Relative = value; }
            }

            public bool FVC_Rate_Decline
            {
                get { return _FVC_Rate_Decline; }
                set { _FVC_Rate_Decline = value; }
            }

            /// <summary>
            /// Matches each child name case-insensitively; a value that Boolean.TryParse rejects
            /// leaves the curve at its current setting. Some XML names differ from the property
            /// names, such as 'ProjectedRegrLine' for ShowProjectedRegrLine and 'FEV1_LLDR' for
            /// FEV1_LLDr.
            /// </summary>
            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                string nodeName;

                foreach (XmlNode subNode in settingNode.ChildNodes)
                {
                    nodeName = subNode.Name;

                    string val = ReadXmlAttributeValue(subNode, "value");
                    if (val != null)
                    {
                        bool boolVal;
                        if (Boolean.TryParse(val, out boolVal))
                        {
                            if (string.Compare(nodeName, "ProjectedRegrLine", true) == 0)
                                ShowProjectedRegrLine = boolVal;
                            else if (string.Compare(nodeName, "FEV1_ACOEM", true) == 0)
                                FEV1_ACOEM = boolVal;
                            else if (string.Compare(nodeName, "FEV1_CYLADOR", true) == 0)
                                FEV1_CYLADOR = boolVal;
                            else if (string.Compare(nodeName, "FEV1_LLDR", true) == 0)
                                FEV1_LLDr = boolVal;
                            else if (string.Compare(nodeName, "FEV1_LLN", true) == 0)
                                FEV1_LLN = boolVal;
                            else if (string.Compare(nodeName, "FEV1_01_Percentile", true) == 0)
                                FEV1_01_PERCENTILE = boolVal;
                            else if (string.Compare(nodeName, "FEV1_ACCP", true) == 0)
                                FEV1_ACCP = boolVal;
                            else if (string.Compare(nodeName, "FVC_LLN", true) == 0)
                                FVC_LLN = boolVal;
                            else if (string.Compare(nodeName, "FVC_01_Percentile", true) == 0)
                                FVC_01_PERCENTILE = boolVal;
                            else if (string.Compare(nodeName, "FVC_CYLADOR_Absolute", true) == 0)
                                FVC_CYLADOR_Absolute = boolVal;
                            else if (string.Compare(nodeName, "FVC_CYLADOR_Relative", true) == 0)
                                FVC_CYLADOR_Relative = boolVal;
                            else if (string.Compare(nodeName, "FVC_Rate_Decline", true) == 0)
                                FVC_Rate_Decline = boolVal;
                            else
                                return;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes twelve flags. The child names must match the strings the loader compares
            /// against, apart from case.
            /// </summary>
            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                AddChildNodeToXmlNode(settingsNode, "ProjectedRegrLine", "value", ShowProjectedRegrLine);
                
                AddChildNodeToXmlNode(settingsNode, "FEV1_ACOEM", "value", FEV1_ACOEM);
                AddChildNodeToXmlNode(settingsNode, "FEV1_CYLADOR", "value", FEV1_CYLADOR);
                AddChildNodeToXmlNode(settingsNode, "FEV1_LLDR", "value", FEV1_LLDr);
                AddChildNodeToXmlNode(settingsNode, "FEV1_LLN", "value",FEV1_LLN);
                AddChildNodeToXmlNode(settingsNode, "FEV1_01_Percentile", "value",FEV1_01_PERCENTILE);
                AddChildNodeToXmlNode(settingsNode, "FEV1_ACCP", "value", FEV1_ACCP);

                AddChildNodeToXmlNode(settingsNode, "FVC_LLN", "value", FVC_LLN);
                AddChildNodeToXmlNode(settingsNode, "FVC_01_Percentile", "value", FVC_01_PERCENTILE);
                AddChildNodeToXmlNode(settingsNode, "FVC_CYLADOR_Absolute", "value", FVC_CYLADOR_Absolute);
                AddChildNodeToXmlNode(settingsNode, "FVC_CYLADOR_Relative", "value", FVC_CYLADOR_Relative);
                AddChildNodeToXmlNode(settingsNode, "FVC_Rate_Decline", "value", FVC_Rate_Decline);
            }
       }
        

        /// <summary>
        /// Reference rates and standard deviation parameters for the decline limits. Fields
        /// start at the *_Default constants.
        /// </summary>
        public class StatisticalCalcParameters : Base_Lib.Settings.Settings.ComplexAppSetting
        {
            public const double RefRate_Default = 40;
            public const double RefRateFVC_Default = 40;
            public const double SIGMAw_Default = 160;
            public const double SIGMAwr_Default = 0.04;
            public const double SIGMAb_Default = 37;
            public const double SIGMAbr_Default = 0.01;
            public const double SIGMAw_fvc_Default = 170; 
            public const double SIGMAwr_fvc_Default = 0.03;

            /// <summary>
            /// No initializer, so CustomLLN starts false; every double starts at its *_Default
            /// constant.
            /// </summary>
            private bool _CustomLLN;

            private double _RefRate = RefRate_Default;
            private double _RefRateFVC = RefRateFVC_Default;

            private double _SIGMAw = SIGMAw_Default;
            private double _SIGMAwr = SIGMAwr_Default;

            private double _SIGMAb = SIGMAb_Default;
            private double _SIGMAbr = SIGMAbr_Default;

            private double _SIGMAw_fvc = SIGMAw_fvc_Default;
            private double _SIGMAwr_fvc = SIGMAwr_fvc_Default;

            public StatisticalCalcParameters() : base("PARAMS_IN_STAT_CALC") 
            {
            }



            public double RefRate
            {
                get { return _RefRate; }
                set { _RefRate = value; }
            }

            public double RefRateFVC
            {
                get { return _RefRateFVC; }
                set { _RefRateFVC = value; }
            }

            public double SIGMAw
            {
                get {return _SIGMAw; }
                set { _SIGMAw = value; }
            }

            public double SIGMAwr
            {
                get { return _SIGMAwr; }
                set { _SIGMAwr = value; }
            }

            public double SIGMAw_FVC
            {
                get { return _SIGMAw_fvc; }
                set { _SIGMAw_fvc = value; }
            }

            public double SIGMAwr_FVC
            {
                get { return _SIGMAwr_fvc; }
                set { _SIGMAwr_fvc = value; }
            }


            public double SIGMAb
            {
                get { return _SIGMAb; }
                set { _SIGMAb = value; }
            }

            public double SIGMAbr
            {
                get { return _SIGMAbr; }
                set { _SIGMAbr = value; }
            }

            public bool CustomLLN
            {
                get { return _CustomLLN; }
                set { _CustomLLN = value; }
            }

            /// <summary>
            /// CustomLLN is parsed as a bool, and every other child as a double through
            /// Double.TryParse, which uses the current culture. A missing or unparseable value
            /// leaves the field at its current value.
            /// </summary>
            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                string nodeName, attributeVal;
                bool boolVal;
                double dblVal;
                
                foreach (XmlNode subNode in settingNode.ChildNodes)
                {
                    nodeName = subNode.Name;
                    attributeVal = ReadXmlAttributeValue(subNode, "value");
                    if (attributeVal !=null)
                        {
                        if (string.Compare(nodeName, "CustomLLN", true) == 0)
                        {
                            if (Boolean.TryParse(attributeVal, out boolVal))
                                CustomLLN = boolVal;
                        }
                        else if (Double.TryParse(attributeVal, out dblVal))
                        {
                            if (string.Compare(nodeName, "RefRate", true) == 0)
                                RefRate = dblVal;
                            else if (string.Compare(nodeName, "RefRateFVC", true) == 0)
                                RefRateFVC = dblVal;
                            else if (string.Compare(nodeName, "SIGMAw", true) == 0)
                                SIGMAw = dblVal;
                            else if (string.Compare(nodeName, "SIGMAwr", true) == 0)
                                SIGMAwr = dblVal;
                            else if (string.Compare(nodeName, "SIGMAb", true) == 0)
                                SIGMAb = dblVal;
                            else if (string.Compare(nodeName, "SIGMAbr", true) == 0)
                                SIGMAbr = dblVal;
                            else if (string.Compare(nodeName, "SIGMAw_FVC", true) == 0)
                                SIGMAw_FVC = dblVal;
                            else if (string.Compare(nodeName, "SIGMAwr_FVC", true) == 0)
                                SIGMAwr_FVC = dblVal;
                            else
                                return;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes the same nine names the loader reads.
            /// </summary>
            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                AddChildNodeToXmlNode(settingsNode, "CustomLLN", "value", CustomLLN);

                AddChildNodeToXmlNode(settingsNode, "RefRate", "value", RefRate);
                AddChildNodeToXmlNode(settingsNode, "RefRateFVC", "value", RefRateFVC);
                AddChildNodeToXmlNode(settingsNode, "SIGMAw", "value", SIGMAw);
                AddChildNodeToXmlNode(settingsNode, "SIGMAwr", "value", SIGMAwr);
                AddChildNodeToXmlNode(settingsNode, "SIGMAb", "value", SIGMAb);
                AddChildNodeToXmlNode(settingsNode, "SIGMAbr", "value", SIGMAbr);
                AddChildNodeToXmlNode(settingsNode, "SIGMAw_FVC", "value", SIGMAw_FVC);
                AddChildNodeToXmlNode(settingsNode, "SIGMAwr_FVC", "value", SIGMAwr_FVC);
            }
        }

        /// <summary>
        /// Optional date ranges for the first and the last test, switched on and off by one flag.
        /// The flag is stored as an attribute of the node itself, and each date as a child node.
        /// </summary>
        public class DatasetFilter : Base_Lib.Settings.Settings.ComplexAppSetting
        {
            protected bool _useFirstLastTestRange;

            protected DateTime? _firstTestRange_Start = null;
            protected DateTime? _firstTestRange_End = null;
            protected DateTime? _lastTestRange_Start = null;
            protected DateTime? _lastTestRange_End = null;

            public DatasetFilter() : base("DatasetFilter") { }

            /// <summary>
            /// Turns the filter off and clears all four dates.
            /// </summary>
            public void Reset()
            {
                SetUseFirstLastTestRange(false, true);
            }

            /// <summary>
            /// True when the filter is off, or when it is on with all four dates null. Example: on,
            /// with only LastTestRange_End set, gives false.
            /// </summary>
            public bool HasNoFilter
            {
                get
                {
                    if (UseFirstLastTestRange)
                    {

                        if (FirstTestRange_Start == null && FirstTestRange_End == null &&
                            LastTestRange_Start == null && LastTestRange_End == null)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return true;
                }
            }

            #region Copying.
            /// <summary>
            /// Dates are copied before the flag, and the flag is then set with reset true. Copying
            /// a filter that is off therefore ends with all four dates null, whatever the source
            /// held.
            /// </summary>
            public void CopyFrom(DatasetFilter datasetFilter)
            {
                this.FirstTestRange_Start = datasetFilter.FirstTestRange_Start;
                this.FirstTestRange_End = datasetFilter.FirstTestRange_End;
                this.LastTestRange_Start = datasetFilter.LastTestRange_Start;
                this.LastTestRange_End = datasetFilter.LastTestRange_End;

                this.SetUseFirstLastTestRange(datasetFilter.UseFirstLastTestRange, true);
            }
            #endregion

            #region Getters/Setters
            /// <summary>
            /// No setter. The flag changes through SetUseFirstLastTestRange, which can clear the
            /// dates at the same time.
            /// </summary>
            public bool UseFirstLastTestRange
            {
                get { return _useFirstLastTestRange; }
            }


            /// <summary>
            /// Turning the filter off with resetDateRangesIfFalse true nulls all four dates. With
            /// false, or when turning the filter on, the dates are kept.
            /// </summary>
            public void SetUseFirstLastTestRange(bool useFirstLastTestRange, bool resetDateRangesIfFalse)
            {
                _useFirstLastTestRange = useFirstLastTestRange;

                if (UseFirstLastTestRange == false)
                {
                    if(resetDateRangesIfFalse)
                    {
                        FirstTestRange_Start = null;
                        FirstTestRange_End = null;
                        LastTestRange_Start = null;
                        LastTestRange_End = null;
                    }
                }
            }

            public DateTime? FirstTestRange_Start
            {
                get { return _firstTestRange_Start; }
                set { _firstTestRange_Start = value; }
            }

            public DateTime? FirstTestRange_End
            {
                get { return _firstTestRange_End; }
                set { _firstTestRange_End = value; }
            }


            public DateTime? LastTestRange_Start
            {
                get { return _lastTestRange_Start; }
                set { _lastTestRange_Start = value; }
            }

            public DateTime? LastTestRange_End
            {
                get { return _lastTestRange_End; }
                set { _lastTestRange_End = value; }
            }
            #endregion

            #region Save/Load To XML

            /// <summary>
            /// A missing or unparseable UseFirstLastTestFilter attribute leaves the flag as it was.
            /// The flag is set without clearing dates, and OnSettingsReadingOver clears them
            /// afterwards if the filter is off.
            /// </summary>
            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                XmlDocument configFileXmlDoc = settingNode.OwnerDocument;

                XmlAttribute attribute;
                XmlNode xmlNode;
                xmlNode = settingNode;
                attribute = xmlNode.Attributes["UseFirstLastTestFilter"];
                if (attribute != null)
                {
                    if (attribute.Value != null)
                    {
                        bool useFirstLastTestRange;
                        if (Boolean.TryParse(attribute.Value, out useFirstLastTestRange))
                            this.SetUseFirstLastTestRange(useFirstLastTestRange, false);
                    }
                }

                DateTime dateTime;

                string nodeNameInXml, attributeValInXml;
                foreach (XmlNode subNode in xmlNode.ChildNodes)
                {
                        nodeNameInXml = subNode.Name;
                        attributeValInXml = string.Empty;

                        attribute = subNode.Attributes["value"];
                        if (attribute != null && attribute.Value != null)
                            attributeValInXml = attribute.Value.Trim();

                        // Missing or blank values are skipped, so a date saved as empty stays
                        // null. A value that HelperFunctions.TryParseDate rejects leaves the date
                        // unchanged.
                        if (attributeValInXml != string.Empty)
                        {
                            if (string.Compare(nodeNameInXml, "FirstTestRangeStart", true) == 0 ||
                                string.Compare(nodeNameInXml, "FirstTestRangeEnd", true) == 0 ||
                                string.Compare(nodeNameInXml, "LastTestRangeStart", true) == 0 ||
                                string.Compare(nodeNameInXml, "LastTestRangeEnd") == 0)
                            {
                                if (HelperFunctions.TryParseDate(attributeValInXml, out dateTime))
                                {
                                    if (string.Compare(nodeNameInXml, "FirstTestRangeStart", true) == 0)
                                        this.FirstTestRange_Start = dateTime;
                                    else if (string.Compare(nodeNameInXml, "FirstTestRangeEnd", true) == 0)
                                        this.FirstTestRange_End = dateTime;
                                    else if (string.Compare(nodeNameInXml, "LastTestRangeStart", true) == 0)
                                        this.LastTestRange_Start = dateTime;
                                    else if (string.Compare(nodeNameInXml, "LastTestRangeEnd", true) == 0)
                                        this.LastTestRange_End = dateTime;
                                }
                            }
                        }
                }
            }

            /// <summary>
            /// Writes the flag as 'True' or 'False', which Boolean.TryParse reads back, then always
            /// writes all four date children.
            /// </summary>
            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                XmlNode xmlNode;
                XmlDocument configFileXmlDoc = settingsNode.OwnerDocument;

                xmlNode = settingsNode;
                XmlAttribute att = configFileXmlDoc.CreateAttribute("UseFirstLastTestFilter");
                att.Value = this.UseFirstLastTestRange.ToString();
                xmlNode.Attributes.Append(att);



                XmlNode subNode;

                int tableInd;
                string tableXmlNodeName, dateAsStr;
                DateTime? dateVal;

                for (tableInd = 0; tableInd < 4; tableInd++)
                {
                    tableXmlNodeName = null;
                    dateAsStr = null;
                    dateVal = null;

                    if (tableInd < 4)
                    {
                        if (tableInd == 0)
                        {
                            tableXmlNodeName = "FirstTestRangeStart";
                            dateVal = this.FirstTestRange_Start;
                        }
                        else if (tableInd == 1)
                        {
                            tableXmlNodeName = "FirstTestRangeEnd";
                            dateVal = this.FirstTestRange_End;
                        }
                        else if (tableInd == 2)
                        {
                            tableXmlNodeName = "LastTestRangeStart";
                            dateVal = this.LastTestRange_Start;
                        }
                        else
                        {
                            tableXmlNodeName = "LastTestRangeEnd";
                            dateVal = this.LastTestRange_End;
                        }

                        // A null date is written as an empty value, which the loader skips. A set
                        // date is written with DateTime.ToString, the current culture's general
                        // format.
                        if (dateVal != null)
                            dateAsStr = dateVal.ToString();
                        else
                            dateAsStr = string.Empty;

                        subNode = configFileXmlDoc.CreateElement(tableXmlNodeName);
                        xmlNode.AppendChild(subNode);

                        att = configFileXmlDoc.CreateAttribute("value");
                        att.Value = dateAsStr;
                        subNode.Attributes.Append(att);
                    }
                }
            }
            #endregion
        }




        /// <summary>
        /// One choice stored as a CirclesCheckMode attribute on the node, written by enum name and
        /// read back by name; a name matching no member keeps the current mode. The Description
        /// attributes hold display text for each mode.
        /// </summary>
        public sealed class QuestionnaireOptions : Base_Lib.Settings.Settings.ComplexAppSetting
        {
            public enum CirclesCheckModeEnum { [System.ComponentModel.Description("Circles Firmly Filled")] CirclesFirmlyFilled, [System.ComponentModel.Description("Circles Filled or Crossed Out")] CirclesFilledOrCrossedOut };
                          
            protected CirclesCheckModeEnum _circlesCheckMode;
            /// <summary>
            /// The public field is what save and load use. As a field, it starts at the first
            /// member, CirclesFirmlyFilled.
            /// </summary>
            public CirclesCheckModeEnum CirclesCheckMode;

            public QuestionnaireOptions() : base("QUESTIONNAIRE_OPTIONS") { }

            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                XmlDocument xmlDoc = settingsNode.OwnerDocument;
                XmlAttribute xmlAttrib;

                xmlAttrib = xmlDoc.CreateAttribute("CirclesCheckMode");
                xmlAttrib.Value = this.CirclesCheckMode.ToString();

                settingsNode.Attributes.Append(xmlAttrib);
            }

            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                if (settingNode.Attributes["CirclesCheckMode"] != null && settingNode.Attributes["CirclesCheckMode"].Value != null)
                {
                    object val = HelperFunctions.GetEnumValueByName(settingNode.Attributes["CirclesCheckMode"].Value, typeof(CirclesCheckModeEnum));
                    if(val!=null)
                        CirclesCheckMode = (CirclesCheckModeEnum)val;
                }
            }
        }


        /// <summary>
        /// Settings for reading imported raw data: date order, the units for lung function, height
        /// and weight, the strings that mean male and female, the default race and per-race format
        /// infos.
        /// </summary>
        public sealed class InputDataFormat  : Base_Lib.Settings.Settings.ComplexAppSetting
        {
            private Base_Lib.US_European_DateFormat _dateFormat_US_European;
            private HeightFormat _heightFormat;
            private WeightFormat _weightFormat;
            private String _sexValueForMales;
            private String _sexValueForFemales;
            private LungFunctionFormat _lungFunctionUnits;
            private Race _defaultRaceIfNoRaceDataAvailable;
            private RacesFormatInfos _racesFormatInfos;

            /// <summary>
            /// Starts from US-style defaults: US dates, milliliters, inches, pounds, "M"/"F" and
            /// White.
            /// </summary>
            public InputDataFormat() : base("InputDataFormat")
            {
                SetToDefault();
            }

            /// <summary>
            /// Replaces RacesFormatInfos with a new instance, so references to the old one taken
            /// before this call no longer belong to this object.
            /// </summary>
            public void SetToDefault()
            {
                DateFormat_US_European = US_European_DateFormat.US_MM_DD_YYYY;
                LungFunctionUnits = LungFunctionFormat.Milliliters;
                HeightFormat = HeightFormat.Inches;
                WeightFormat = WeightFormat.Pounds;
                _sexValueForMales = "M";
                _sexValueForFemales = "F";
                DefaultRaceIfNoRaceDataAvailable = Race.White;
                _racesFormatInfos = new RacesFormatInfos();
            }

            /// <summary>
            /// Sex values pass through SetSexValue, so an empty source value keeps the current one.
            /// The race format infos are copied into the existing instance rather than shared.
            /// </summary>
            public void CopyFrom(InputDataFormat inputOutputDataFormat)
            {
                DateFormat_US_European = inputOutputDataFormat.DateFormat_US_European;
                LungFunctionUnits = inputOutputDataFormat.LungFunctionUnits;
                HeightFormat = inputOutputDataFormat.HeightFormat;
                WeightFormat = inputOutputDataFormat.WeightFormat;
                SexValueForMales = inputOutputDataFormat.SexValueForMales;
                SexValueForFemales = inputOutputDataFormat.SexValueForFemales;
                DefaultRaceIfNoRaceDataAvailable = inputOutputDataFormat.DefaultRaceIfNoRaceDataAvailable;

                _racesFormatInfos.CopyFrom(inputOutputDataFormat.RacesFormatInfos);
            }

            public Base_Lib.US_European_DateFormat DateFormat_US_European
            {
                get { return _dateFormat_US_European; }
                set { _dateFormat_US_European = value; }
            }

            public LungFunctionFormat LungFunctionUnits
            {
                get { return _lungFunctionUnits; }
                set { _lungFunctionUnits = value; }
            }


            public HeightFormat HeightFormat
            {
                get { return _heightFormat; }
                set { _heightFormat = value; }
            }

            public WeightFormat WeightFormat
            {
                get { return _weightFormat; }
                set { _weightFormat = value; }
            }

            /// <summary>
            /// Trims the input, cuts it to the first 20 characters, and ignores null or blank
            /// input. Example: '  Male  ' stores 'Male', a 25-character value keeps its first 20,
            /// and '   ' changes nothing.
            /// </summary>
            protected void SetSexValue(string sexValue, bool isValueForMales)
            {
                string valCopy = sexValue == null ? string.Empty : sexValue.Trim();
                if (valCopy.Length > 20)
                    valCopy = valCopy.Substring(0, 20);
                else if(valCopy==string.Empty)
                    return;

                if (isValueForMales)
                    _sexValueForMales = valCopy;
                else
                    _sexValueForFemales = valCopy;
            }

            ///<summary>Value of Sex, indicating that person is Male</summary>
            public string SexValueForMales
            {
                get { return _sexValueForMales; }
                set { SetSexValue(value, true); }
            }

            ///<summary>Value of Sex, indicating that person is Female</summary>
            public string SexValueForFemales
            {
                get { return _sexValueForFemales; }
                set { SetSexValue(value, false); }
            }

            public Race DefaultRaceIfNoRaceDataAvailable
            {
                get { return _defaultRaceIfNoRaceDataAvailable; }
                set { _defaultRaceIfNoRaceDataAvailable = value; }
            }

            /// <summary>
            /// Read-only. CopyFrom writes into this instance, while SetToDefault swaps it for a new
            /// one.
            /// </summary>
            public RacesFormatInfos RacesFormatInfos { get { return _racesFormatInfos; } }

            /// <summary>
            /// Enum-valued children need an integer value, converted by number through
            /// HelperFunctions.GetEnumValue, and a null result keeps the field. The two sex
            /// children skip the integer check and take the raw string.
            /// </summary>
            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                XmlNode xmlNode;
                xmlNode = settingNode;
                XmlDocument configFileXmlDoc = xmlNode.OwnerDocument;

                string settingNodeName;
                object configVal;
                string strVal;
                int intVal;

                foreach (XmlNode subNode in xmlNode.ChildNodes)
                {
                    settingNodeName = subNode.Name;

                    if (string.Compare(settingNodeName, "DateFormat", true) == 0 ||
                        string.Compare(settingNodeName, "LungFunctionUnits", true) == 0 || 
                        string.Compare(settingNodeName, "HeightUnits", true) == 0 || 
                        string.Compare(settingNodeName, "WeightUnits", true) == 0 || 
                        string.Compare(settingNodeName, "SexValueForMales", true) == 0 ||
                        string.Compare(settingNodeName, "SexValueForFemales", true) == 0 ||
                        string.Compare(settingNodeName, "DefaultRace", true) == 0
                        )
                    {
                        strVal = ReadXmlAttributeValue(subNode, "value");
                        // For the sex nodes the integer parse still runs first, but its failure
                        // does not matter because the name tests that follow let the node through.
                        if (strVal != null && (Int32.TryParse(strVal, out intVal) ||
                            string.Compare(settingNodeName, "SexValueForMales", true) == 0 ||
                            string.Compare(settingNodeName, "SexValueForFemales", true) == 0))
                        {
                            if (string.Compare(settingNodeName, "DateFormat", true) == 0)
                            {
                                configVal = HelperFunctions.GetEnumValue(intVal, typeof(US_European_DateFormat));
                                if (configVal != null) DateFormat_US_European = (US_European_DateFormat)configVal;
                            }
                            else if (string.Compare(settingNodeName, "LungFunctionUnits", true) == 0)
                            {
                                configVal = HelperFunctions.GetEnumValue(intVal, typeof(LungFunctionFormat));
                                if (configVal != null) LungFunctionUnits = (LungFunctionFormat)configVal;
                            }
                            else if (string.Compare(settingNodeName, "HeightUnits", true) == 0)
                            {
                                configVal = HelperFunctions.GetEnumValue(intVal, typeof(HeightFormat));
                                if (configVal != null) HeightFormat = (HeightFormat)configVal;
                            }
                            else if (string.Compare(settingNodeName, "WeightUnits", true) == 0)
                            {
                                configVal = HelperFunctions.GetEnumValue(intVal, typeof(WeightFormat));
                                if (configVal != null) WeightFormat = (WeightFormat)configVal;
                            }
                            else if (string.Compare(settingNodeName, "SexValueForMales", true) == 0)
                            {
                                SexValueForMales = strVal;
                            }
                            else if (string.Compare(settingNodeName, "SexValueForFemales", true) == 0)
                            {
                                SexValueForFemales = strVal;
                            }
                            else if (string.Compare(settingNodeName, "DefaultRace", true) == 0) {
                                configVal = HelperFunctions.GetEnumValue(intVal, typeof(Race));
                                if (configVal != null) DefaultRaceIfNoRaceDataAvailable = (Race) configVal;
                            }
                        }
                    }
                    else if (string.Compare(settingNodeName, this.RacesFormatInfos.NodeNameInXml, true) == 0)
                    {
                        this.RacesFormatInfos.LoadSettingFromXml(subNode);
                    } 
                }
            }

            /// <summary>
            /// Enums are written as their integer values, matching the integer parse in the loader.
            /// Renumbering an enum member changes how existing saved files are read.
            /// </summary>
            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                XmlNode xmlNode;
                xmlNode = settingsNode;

                AddChildNodeToXmlNode(xmlNode, "DateFormat", "value", (int)DateFormat_US_European);
                AddChildNodeToXmlNode(xmlNode, "LungFunctionUnits", "value", (int)LungFunctionUnits);
                AddChildNodeToXmlNode(xmlNode, "HeightUnits", "value", (int)HeightFormat);
                AddChildNodeToXmlNode(xmlNode, "WeightUnits", "value", (int)WeightFormat);
                AddChildNodeToXmlNode(xmlNode, "SexValueForMales", "value", SexValueForMales);
                AddChildNodeToXmlNode(xmlNode, "SexValueForFemales", "value", SexValueForFemales);
                AddChildNodeToXmlNode(xmlNode, "DefaultRace", "value", (int) DefaultRaceIfNoRaceDataAvailable);

                this.RacesFormatInfos.AddSettingToXml(xmlNode);
            }
        }
    }
}
