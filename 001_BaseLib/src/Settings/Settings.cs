/*
 * Keeps an application's user settings as key/value entries in the appSettings section of an
 * app.config-style XML file in a per-user folder, and exposes one shared instance through a static
 * accessor. SetAndLoadCurrSettings installs an instance and calls Init, which builds an empty
 * in-memory document and picks the file path. It can then run LoadSettings, which reads the file
 * into a separate document and passes each key/value to the overridable OnNewSettingIsRead.
 * Property setters and SetAppConfigValue write into the in-memory document, and
 * SaveSettingsToAppConfig writes that document to the chosen path. Nested ComplexAppSetting types
 * store structured settings, such as database connection options per connection type, as nested
 * elements, and the date-format fields are static and derived once from the current thread's
 * culture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Text;

using SpirolaDataProviderBase.DB;

using Base_Lib.DB;
using Base_Lib.ExceptionHandling;


namespace Base_Lib.Settings
{
    /// <summary>
    /// Subclasses extend loading and saving through the virtual hooks. The static _currSettings
    /// instance is read by the error-message helper, so SetAndLoadCurrSettings must have run before
    /// a failed save can build its report.
    /// </summary>
    public class Settings
    {
        #region Consts/Readonly
        /// <summary>
        /// Key names used in the appSettings add elements. Each is handled in OnNewSettingIsRead
        /// and written back by the matching property setter or by SaveSettingsToAppConfig.
        /// </summary>
        public class KEYS
        {
            public const string SETTINGS_REVISION_DATE_KEY = "SETTINGS_REVISION_DATE";
            public const string CURR_RACE_FORMAT_KEY = "CURR_RACE_FORMAT";
            public const string HEIGHT_TYPE_KEY = "HEIGHT_TYPE";
        }
        /// <summary>
        /// Limits and defaults offered to other code; nothing in this class reads them.
        /// </summary>
        public const int MIN_VALID_YEAR = 1900;
        public const int MAX_VALID_YEAR = 2150;
        public const int DEFAULT_FONT_SIZE = 11;
        public const int MIN_FONT_SIZE = 8;
        public const int MAX_FONT_SIZE = 28;
        public const int MIN_NUM_OF_RECORDS_PER_GRID_VIEW_PAGE = 50; 
        public const int NUM_OF_RECORDS_PER_GRID_VIEW_PAGE = 100;
        public const string NOT_AVAILABLE_TEXT = "N/A";
        #endregion Consts

        #region Fields
        /// <summary>
        /// Set by the instance constructor, so the static property returns null until a Settings
        /// object has been created.
        /// </summary>
        private static string _EXECUTING_ASSEMBLY_DIRECTORY_PATH;
        public static string EXECUTING_ASSEMBLY_DIRECTORY_PATH
        {
            get { return _EXECUTING_ASSEMBLY_DIRECTORY_PATH; }
        }

        protected static readonly DateTime _DEFAULT_MIN_DATE_TIME_PICKER_DATE = new DateTime(1974, 1, 1);
        public static DateTime DEFAULT_MIN_DATE_TIME_PICKER_DATE
        {
            get { return _DEFAULT_MIN_DATE_TIME_PICKER_DATE; }
        }

        /// <summary>
        /// Starts as an MS Access handler. The setter ignores null, so assigning null through the
        /// property keeps the previous handler.
        /// </summary>
        protected DBMSQueryHandler _adminDBQueryHandler = DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.MS_Access);

        /// <summary>
        ///   Make sure you set this properly, otherwise it may cause crashes! 
        /// </summary>
        public DBMSQueryHandler AdminDBQueryHandler
        {
            get { return _adminDBQueryHandler; }
            set
            {
                if (value != null)
                    _adminDBQueryHandler = value;
            }
        }

        /// <summary>
        /// Makes InitCultureInfo read the culture only once per process. Later LoadSettings calls
        /// or culture changes do not refresh the separator, the format or the displayed date order.
        /// </summary>
        private static bool _cultureSettingsAreInitialized = false;
        private static char _dateSeparator = '/';
        /// <summary>
        /// Fallback values, kept when the culture's short date pattern does not yield all three
        /// date components.
        /// </summary>
        private static string _shortDateFormat = "MM/DD/YYYY";
        protected static US_European_DateFormat _displayedDateFormat = US_European_DateFormat.US_MM_DD_YYYY;

        /// <summary>
        /// Captured by the static field initializer, on whichever thread runs it.
        /// </summary>
        protected static Thread _APPLICATION_MAIN_THREAD = Thread.CurrentThread;
        /// <summary>
        ///   This thread should be the caller of Application.Run! 
        /// </summary>
        public static Thread APPLICATION_MAIN_THREAD
        {
            get { return _APPLICATION_MAIN_THREAD; }
        }

        /// <summary>
        /// Cache for AssemblyProductAttributeValue; null means no usable value has been found yet.
        /// </summary>
        private static string _assemblyProductAttributeValue = null;
        /// <summary>
        /// This field and _appConfigFilePath are set by ConfigureUserSettingsFolder during Init.
        /// Both stay null if no settings folder name is available.
        /// </summary>
        private string _userSettingsFolder = null;
        private string _appConfigFilePath = null;

        /// <summary>
        /// Filled by OnNewSettingIsRead. It stays null if the key is missing or its value does not
        /// parse as a date.
        /// </summary>
        protected DateTime? _loadedSettingsRevisionDate;
        private bool _useWhiteBackgroundForCharts = false;

        protected RaceFormats _currRaceFormat = RaceFormats.US;
        protected HeightFormat _displayedHeightFormat = HeightFormat.Inches;
        protected WeightFormat _displayedWeightFormat = WeightFormat.Pounds;
        /// <summary>
        /// Starts empty in Init and gains entries only from writes into it, such as
        /// SetAppConfigValue. SaveSettingsToAppConfig writes this document, not the one read by
        /// LoadSettings, so keys read from the file but never written here are missing from the
        /// saved file.
        /// </summary>
        private XmlDocument _appConfigXMLDoc;
        /// <summary>
        /// Shared instance installed by SetAndLoadCurrSettings. Static helpers such as
        /// GenerateLoadSaveConfigFileErrorMessage read through it.
        /// </summary>
        protected static Settings _currSettings;
        private HeightType _heightType = HeightType.MOST_RECENT_HEIGHT;
        #endregion Fields

        public static Settings CurrSettings
        {
            get { return _currSettings; }
        }

        #region Constructor
        /// <summary>
        /// Records the entry assembly's directory in the static field; each new instance overwrites
        /// it with the same value.
        /// </summary>
        public Settings()
        {
            _EXECUTING_ASSEMBLY_DIRECTORY_PATH = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// Builds a blank document with a configuration/appSettings skeleton, then chooses the
        /// folder and sets the file path. LoadSettings and SaveSettingsToAppConfig both use that
        /// path, so Init must run before either of them.
        /// </summary>
        public virtual void Init()
        {
            _appConfigXMLDoc = CreateAppConfigXMLDoc(false, null);

            ConfigureUserSettingsFolder();
        }
        #endregion Constructor

        #region Properties
        protected DateTime? LoadedSettingsRevisionDate { get { return _loadedSettingsRevisionDate; } }

        /// <summary>
        /// The base returns null, so SaveSettingsToAppConfig writes no revision date unless a
        /// subclass overrides this property.
        /// </summary>
        protected virtual DateTime? MostRecentSettingsRevisionDate
        {
            get { return null; }
        }
        #endregion Properties

        /// <summary>
        /// The instance is published before Init, so CurrSettings is already set while Init and the
        /// load hooks run. With loadSettingsFromConfigFile false, the in-memory document stays
        /// blank.
        /// </summary>
        public static void SetAndLoadCurrSettings(Settings settings, bool loadSettingsFromConfigFile)
        {
            _currSettings = settings;
            _currSettings.Init();

            if (loadSettingsFromConfigFile)
            {
                _currSettings.LoadSettings();
            }
        }

        /// <summary>
        ///   Load the settings - this read from the App.config (unless a custom file is loaded) file and using the OnNewSettingIsRead method.
        /// </summary>
        public void LoadSettings()
        {
            // Culture data is read first, so the date fields are set before any hook runs.
            // BeforeSettingsReadingStarts runs before the file is opened here.
            InitCultureInfo();
            BeforeSettingsReadingStarts();

            // If loading throws, for example on a missing file or missing read permission, this
            // returns a fresh document with an empty appSettings node. The loop then does nothing
            // and only OnSettingsReadingOver is called.
            XmlDocument loadedAppConfigXmlDoc = LoadAppConfigFileToXML(_appConfigFilePath);

            XmlNode appSettingsNode = GetAppSettings_XmlNode(loadedAppConfigXmlDoc);

            string key;
            string value;
            XmlAttribute attr;
            // Only direct children of appSettings are read. Non-element children such as comments
            // have null Attributes and are skipped, and so are entries with a missing or blank
            // key. A missing value attribute is passed on as null. Example: <add key=" HEIGHT_TYPE
            // " value=" MEAN_HEIGHT "/> reaches OnNewSettingIsRead as HEIGHT_TYPE and MEAN_HEIGHT
            // after trimming.
            foreach (XmlNode node in appSettingsNode)
            {
                // Reset for each node, so a previous entry's value does not carry over when this
                // entry has no value attribute.
                value = null;
                if (node.Attributes == null)
                    continue;
                attr = node.Attributes["key"];
                if ((attr != null) && (attr.Value != null))
                {
                    key = attr.Value.Trim();
                    if (key == "")
                        continue;

                    attr = node.Attributes["value"];
                    if ((attr != null) && (attr.Value != null))
                    {
                        value = attr.Value.Trim();
                    }
                    OnNewSettingIsRead(key, value, node);
                }
            }
            // Receives the document read from disk; after this call, LoadSettings keeps no
            // reference to it.
            OnSettingsReadingOver(loadedAppConfigXmlDoc);
        }

        /// <summary>
        ///   Save the settings the quick way - to the app.config file - this saves all the settings since the last time they loaded or saved!
        /// </summary>
        public bool SaveSettingsToAppConfig()
        {
            // Returns false on any failure. The exception is wrapped with a message naming the
            // file and folder and passed to ExceptionProcessor instead of being rethrown.
            bool success = false;
            try
            {
                if (MostRecentSettingsRevisionDate != null)
                {
                    // The revision date goes into the document just before saving, as a short date
                    // string in the current culture.
                    SetAppConfigValue(Settings.KEYS.SETTINGS_REVISION_DATE_KEY, MostRecentSettingsRevisionDate.Value.ToShortDateString());
                }
                // Runs after the revision date is set and before the write, so an override can
                // still add values to the document.
                BeforeSettingsSavedConfigFile();
                // Writes the whole in-memory document. A null path, left when no folder was
                // configured, makes this throw into the catch below.
                _appConfigXMLDoc.Save(_appConfigFilePath);
                success = true;
            }
            catch (Exception ex)
            {
                var exceptionWAdtnlCaptionText = new ExceptionWithAdditionalInfo(GenerateLoadSaveConfigFileErrorMessage(false), ex);
                ExceptionProcessor.ProcessException(exceptionWAdtnlCaptionText, false);
            }
            return success;
        }

        #region Current Culture Date Format Related
        /// <summary>
        /// Builds a normalized short date format from the culture's pattern and classifies the
        /// order of its components. Traces: "M/d/yyyy" with separator '/' gives MM/dd/yyyy and US;
        /// "dd.MM.yyyy" gives dd.MM.yyyy and European; "yyyy-MM-dd" gives yyyy-MM-dd and the
        /// YYYY_MM_DD value.
        /// </summary>
        private void InitCultureInfo()
        {
            if (_cultureSettingsAreInitialized)
                return;

            _cultureSettingsAreInitialized = true;
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;

            // Only the first character of the separator is kept, so a multi-character separator
            // becomes a single character.
            if ((cultureInfo.DateTimeFormat.DateSeparator != null) && (cultureInfo.DateTimeFormat.DateSeparator.Length > 0))
            {
                _dateSeparator = cultureInfo.DateTimeFormat.DateSeparator[0];
            }

            // If the short date format is valid (we need month, day and year components)
            if ((cultureInfo.DateTimeFormat.ShortDatePattern != null) && (cultureInfo.DateTimeFormat.ShortDatePattern.Length > 0))
            {
                StringBuilder currShortDateFormatSb = new StringBuilder(50);
                char prevComponent = '\0';
                int componentCount = 0;

                int dayComponentIndex = -1;
                int monthComponentIndex = -1;
                int yearComponentIndex = -1;

                for (int i = 0; i < cultureInfo.DateTimeFormat.ShortDatePattern.Length; i++)
                {
                    char currComponent = cultureInfo.DateTimeFormat.ShortDatePattern[i];

                    // Repeated letters of a component are collapsed. prevComponent changes only on
                    // d, M or y, so separators do not reset it; in "dd.MM" the second d is
                    // skipped.
                    if (currComponent.Equals(prevComponent))
                        continue;

                    if ((currComponent.Equals('d')) || (currComponent.Equals('M')) || (currComponent.Equals('y')))
                    {
                        // The culture's separator goes before every component after the first,
                        // whatever separator characters the pattern itself contains.
                        if (componentCount > 0)
                            currShortDateFormatSb.Append(_dateSeparator);
                        // The year is always widened to four characters, so "M/d/yy" becomes
                        // "MM/dd/yyyy"; day and month are always doubled.
                        if (currComponent.Equals('y'))
                        {
                            currShortDateFormatSb.Append("yyyy");
                            yearComponentIndex = componentCount;
                        }
                        else
                        {
                            if (currComponent.Equals('d'))
                                dayComponentIndex = componentCount;
                            else
                                monthComponentIndex = componentCount;

                            currShortDateFormatSb.Append(currComponent);
                            currShortDateFormatSb.Append(currComponent);
                        }
                        componentCount++;

                        // Scanning stops after three components, so any trailing pattern text is
                        // ignored.
                        if (componentCount == 3)
                            break;

                        prevComponent = currComponent;
                    }
                }

                // With fewer than three components, the previous format string and date order stay
                // as they were; only the separator may have changed.
                if (componentCount == 3)
                {
                    // The US format is MM/dd/yyy
                    if ((monthComponentIndex == 0) && (dayComponentIndex == 1) && (yearComponentIndex == 2))
                    {
                        _displayedDateFormat = US_European_DateFormat.US_MM_DD_YYYY;
                    }
                    // The European format is dd/MM/yyy
                    else if ((dayComponentIndex == 0) && (monthComponentIndex == 1) && (yearComponentIndex == 2))
                    {
                        _displayedDateFormat = US_European_DateFormat.EUROPEAN_DD_MM_YYYY;
                    }
                    // Any other component order is treated as the International format (YYYY/MM/DD).
                    else
                    {
                        // This branch catches year-first patterns, and also any other order such
                        // as month, year, day.
                        _displayedDateFormat = US_European_DateFormat.EUROPEAN_YYYY_MM_DD;
                    }

                    _shortDateFormat = currShortDateFormatSb.ToString();
                }
            }
        }
        #endregion Current Culture Date Format Related

        #region Overridable protected methods
        /// <summary>
        /// Returns true when the key is one of the three base keys and false for any other key.
        /// Each branch tolerates a null or unparsable value.
        /// </summary>
        protected virtual bool OnNewSettingIsRead(string key, string value, XmlNode settingNode)
        {
            if (key == KEYS.SETTINGS_REVISION_DATE_KEY)
            {
                // The initial DateTime.Now is overwritten by TryParse. A failed parse leaves
                // _loadedSettingsRevisionDate unchanged.
                DateTime settingsRevisionDate = DateTime.Now;
                if (DateTime.TryParse(value, out settingsRevisionDate))
                {
                    _loadedSettingsRevisionDate = settingsRevisionDate;
                }
                return true;
            }
            if (key == KEYS.CURR_RACE_FORMAT_KEY)
            {
                object enumValObj = HelperFunctions.GetEnumValueByName(value, typeof(RaceFormats));
                if (enumValObj != null)
                {
                    // Assigning through the property also writes the value into the in-memory
                    // document, which is how this loaded key reaches the file on the next save. An
                    // unknown name keeps the current race format.
                    CurrRaceFormat = (RaceFormats)enumValObj;
                }
                return true;
            }
            if (key == KEYS.HEIGHT_TYPE_KEY)
            {
                object enumValObj = HelperFunctions.GetEnumValueByName(value, typeof(HeightType));
                if (enumValObj != null)
                {
                    HeightTypeInUse = (HeightType)enumValObj;
                }
                else
                {
                    // Unlike race format, an unknown or missing height type resets to
                    // MOST_RECENT_HEIGHT instead of keeping the current value.
                    HeightTypeInUse = HeightType.MOST_RECENT_HEIGHT;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        ///   Called at the beginning of reading new settings (after successfully reading the settings .XML).
        /// </summary>
        protected virtual void BeforeSettingsReadingStarts()
        {
        }

        /// <summary>
        ///   Can be overridden in inheriting classes to perform an action after all the settings are read.
        /// </summary>
        protected virtual void OnSettingsReadingOver(XmlDocument loadedAppConfigXmlDoc)
        {
        }

        /// <summary>
        ///   Normally, user-specific settings are saved in appdata folder. When this returns true, the app should save the settings in the same folder as the App.exe.
        /// </summary>
        protected virtual bool SettingsSavedInExeLocalFolder
        {
            get { return false; }
        }

        /// <summary>
        ///   Returns the name of the settings folder (the product name of the entry assembly by default).
        /// </summary>
        protected virtual string GetSettingsFolderName()
        {
            // When the exe-local flag is set, this returns a full directory path, not a folder
            // name. ConfigureUserSettingsFolder checks that flag itself before calling here.
            if (SettingsSavedInExeLocalFolder)
                return Path.GetDirectoryName(Application.ExecutablePath);
            // Null when the product lookup gives null or an empty string.
            // ConfigureUserSettingsFolder then stops without setting a path.
            return AssemblyProductAttributeValue;
        }

        protected virtual void BeforeSettingsSavedConfigFile()
        {
        }
        #endregion Overridable protected methods

        #region Public properties that provide access to the loaded settings configuration file.
        /// <summary>
        /// The setters of CurrRaceFormat and HeightTypeInUse store the enum member name in the
        /// in-memory document under their keys. The display-format properties below only change
        /// fields and are never saved.
        /// </summary>
        public RaceFormats CurrRaceFormat
        {
            get { return _currRaceFormat; }
            set
            {
                _currRaceFormat = value;
                SetAppConfigValue(Settings.KEYS.CURR_RACE_FORMAT_KEY, (value).ToString());
            }
        }

        public HeightType HeightTypeInUse
        {
            get { return _heightType; }
            set
            {
                _heightType = value;
                SetAppConfigValue(Settings.KEYS.HEIGHT_TYPE_KEY, (value).ToString());
            }
        }

        /// <summary>
        /// Backed by a static field, so setting it on any instance changes it for all instances.
        /// The first LoadSettings call may overwrite it from the culture.
        /// </summary>
        public US_European_DateFormat DisplayedDateFormat
        {
            get { return _displayedDateFormat; }
            set { _displayedDateFormat = value; }
        }

        public HeightFormat DisplayedHeightFormat
        {
            get { return _displayedHeightFormat; }
            set { _displayedHeightFormat = value; }
        }

        public WeightFormat DisplayedWeightFormat
        {
            get { return _displayedWeightFormat; }
            set { _displayedWeightFormat = value; }
        }

        /// <summary>
        /// Derived from the culture by InitCultureInfo; it is '/' until then.
        /// </summary>
        public char DateSeparator
        {
            get { return _dateSeparator; }
        }

        public string ShortDateFormat
        {
            get { return _shortDateFormat; }
        }
        #endregion Properties for accessing the loaded settings configuration file.

        #region Loading/Saving user settings in the config XML
        private static XmlDocument LoadAppConfigFileToXML(string appConfigFilePath)
        {
            return CreateAppConfigXMLDoc(true, appConfigFilePath);
        }

        /// <summary>
        /// Returns a document that has a configuration element with an appSettings child. If
        /// loadFromSettingsFile is false, or loading throws, it starts from a fresh document with
        /// an XML declaration, and a partly loaded document is discarded. A successfully loaded
        /// file keeps its own declaration, if it has one.
        /// </summary>
        private static XmlDocument CreateAppConfigXMLDoc(bool loadFromSettingsFile, string appConfigFilePath)
        {
            XmlDocument _loadedAppConfigXmlDoc = new XmlDocument();

            bool loadFailed = false;
            if (loadFromSettingsFile)
            {
                // Loading may fail, e.g. when there are not enough permissions to read from the path
                try
                {
                    _loadedAppConfigXmlDoc.Load(appConfigFilePath);
                }
                catch
                {
                    loadFailed = true;
                }
            }

            if ((!loadFromSettingsFile) || loadFailed)
            {
                if (loadFailed)
                {
                    _loadedAppConfigXmlDoc = new XmlDocument();
                }

                // Add the top declaration node
                XmlDeclaration topDeclarationNode = _loadedAppConfigXmlDoc.CreateXmlDeclaration("1.0", "unicode", null);
                // The document has no root element yet, so the declaration simply becomes the
                // first node, ahead of the configuration element added below.
                _loadedAppConfigXmlDoc.InsertBefore(topDeclarationNode, _loadedAppConfigXmlDoc.DocumentElement);
            }

            // Solution for the error in selecting the <configuration> node with XPath, since we 
            // can't define the namespace in the app.config file: 
            // http://social.msdn.microsoft.com/forums/en-US/winforms/thread/a0c83dae-d027-4cb1-ba95-123fec805ca3/

            XmlNode configElement = null;
            XmlNode appSettingsNode = null;
            // Takes the first configuration element anywhere in document order, without a
            // namespace-sensitive XPath query from the root.
            var list = _loadedAppConfigXmlDoc.GetElementsByTagName("configuration");
            if (list != null && list.Count > 0)
            {
                configElement = list[0];
            }
            if (configElement == null)
            {
                configElement = _loadedAppConfigXmlDoc.CreateElement("configuration");
                _loadedAppConfigXmlDoc.AppendChild(configElement);
            }
            // Only a direct appSettings child of that element is accepted; if there is none, an
            // empty one is appended.
            appSettingsNode = configElement.SelectSingleNode("appSettings");
            if (appSettingsNode == null)
            {
                appSettingsNode = _loadedAppConfigXmlDoc.CreateElement("appSettings");
                configElement.AppendChild(appSettingsNode);
            }

            return _loadedAppConfigXmlDoc;
        }

        /// <summary>
        /// Reads CurrSettings, so the message shows the shared instance's file path and folder, not
        /// those of the instance being saved.
        /// </summary>
        private static string GenerateLoadSaveConfigFileErrorMessage(bool generateLoadErrorMessage)
        {
            return string.Format("Failed to {0} the configuration file '{1}'." + Environment.NewLine +
                                    "Please contact the system administrator, to make sure the folder '{3}' exists, and that you have read/write permissions on it!", (generateLoadErrorMessage ? "load the settings from" : "save the settings to"),
                                                                                                                                                       CurrSettings.AppConfigFilePath, Environment.NewLine, CurrSettings.UserSettingsFolder);
        }

        /// <summary>
        /// The object overloads turn null into an empty string and other values into their ToString
        /// text. The overloads without a flag do not save.
        /// </summary>
        protected void SetAppConfigValue(string key, object value)
        {
            SetAppConfigValue(key, value, false);
        }

        protected void SetAppConfigValue(string key, object value, bool saveAfterSetting)
        {
            SetAppConfigValue(key, value == null ? string.Empty : value.ToString(), saveAfterSetting);
        }

        protected void SetAppConfigValue(string key, string value)
        {
            SetAppConfigValue(key, value, false);
        }

        /// <summary>
        /// Finds the add element with this exact, case-sensitive key under
        /// /configuration/appSettings, creating it with a key attribute when absent. Then it
        /// creates or overwrites the value attribute. It does nothing when the document has no
        /// appSettings node. Example: SetAppConfigValue("HEIGHT_TYPE", "MEAN_HEIGHT") on a blank
        /// document yields &lt;add key="HEIGHT_TYPE" value="MEAN_HEIGHT" /&gt;.
        /// </summary>
        protected void SetAppConfigValue(string key, string value, bool saveAfterSetting)
        {
            XmlAttribute attribute = null;
            XmlNode addNodeSearchedForInAppConfig = _appConfigXMLDoc.SelectSingleNode("/configuration/appSettings/add[@key = '" + key + "']");

            // If a settings option doesn't exist in the app.config, add it.
            if (addNodeSearchedForInAppConfig == null)
            {
                XmlNode appSettingsNode = AppConfigXMLDoc.SelectSingleNode("/configuration/appSettings");
                if (appSettingsNode == null)
                    return;

                // The new element is appended after existing entries, so keys appear in the file
                // in the order they were first written.
                addNodeSearchedForInAppConfig = _appConfigXMLDoc.CreateElement("add");
                appSettingsNode.AppendChild(addNodeSearchedForInAppConfig);

                attribute = AppConfigXMLDoc.CreateAttribute("key");
                attribute.Value = key;
                addNodeSearchedForInAppConfig.Attributes.Append(attribute);
            }

            // Check if an attribute with the value already exists. If it doesn't, create one.
            attribute = addNodeSearchedForInAppConfig.Attributes["value"];
            if (attribute == null)
            {
                attribute = AppConfigXMLDoc.CreateAttribute("value");
                addNodeSearchedForInAppConfig.Attributes.Append(attribute);
            }
            // Assign the attribute's value.
            attribute.Value = value;

            // With saveAfterSetting true, the whole document is written at once.
            // SaveSettingsToAppConfig's success flag is not passed back to the caller of this
            // method.
            if (saveAfterSetting)
            {
                SaveSettingsToAppConfig();
            }
        }

        /// <summary>
        /// The instance overloads query AppConfigXMLDoc, the in-memory document, so they see only
        /// values written since Init, not the file contents read by LoadSettings.
        /// </summary>
        public XmlNode GetXmlNodeInAppConfig(string key)
        {
            return Settings.GetXmlNodeInAppConfig(AppConfigXMLDoc, key);
        }

        public static XmlNode GetXmlNodeInAppConfig(XmlDocument appConfigXmlDoc, string key)
        {
            return appConfigXmlDoc.SelectSingleNode("/configuration/appSettings/add[@key = '" + key + "']");
        }

        public string GetAppConfigValue(string key)
        {
            return GetAppConfigValue(AppConfigXMLDoc, key);
        }

        public string GetAppConfigValue(string key, string defaultValue)
        {
            return GetAppConfigValue(AppConfigXMLDoc, key, defaultValue);
        }

        public static string GetAppConfigValue(XmlDocument appConfigXmlDoc, string key)
        {
            return GetAppConfigValue(appConfigXmlDoc, key, null);
        }

        /// <summary>
        /// Returns defaultValue when the add element or its value attribute is missing. An existing
        /// but empty value attribute returns an empty string, not the default.
        /// </summary>
        public static string GetAppConfigValue(XmlDocument appConfigXmlDoc, string key, string defaultValue)
        {
            XmlNode xmlNode = GetXmlNodeInAppConfig(appConfigXmlDoc, key);
            if (xmlNode != null)
            {
                XmlAttribute settingValueAttr = xmlNode.Attributes["value"];
                if (settingValueAttr == null)
                    return defaultValue;
                return settingValueAttr.Value;
            }
            return defaultValue;
        }
        #endregion Loading/Saving user settings in the config XML


        /// <summary>
        ///   Determines the settings (config XML) folder path and opens the settings file path.
        /// </summary>
        protected void ConfigureUserSettingsFolder()
        {
            // In exe-local mode, the folder is neither created nor checked.
            if (SettingsSavedInExeLocalFolder)
            {
                _userSettingsFolder = Path.GetDirectoryName(Application.ExecutablePath);
            }
            else
            {
                // A null folder name leaves _userSettingsFolder and _appConfigFilePath null,
                // because the method returns before the path is built.
                string appNameFolder = GetSettingsFolderName();
                if (appNameFolder == null)
                    return;

                // Tries two roots. If creating LocalApplicationData\name succeeds, the loop breaks
                // at once. If it fails, that path is remembered and ApplicationData\name is tried
                // next. If that also fails, the folder reverts to the first path, so the file path
                // is set even when neither folder could be created.
                int folderCheckCount = 0;
                string programDataFolderPath = string.Empty;
                do
                {
                    Environment.SpecialFolder folderToCheck;

                    // 1st time, check the Local AppData folder
                    if (folderCheckCount == 0)
                        folderToCheck = Environment.SpecialFolder.LocalApplicationData;
                    // 2nd time, check the AppData roaming folder.
                    else
                        folderToCheck = Environment.SpecialFolder.ApplicationData;

                    string folderFFolderPath = Environment.GetFolderPath(folderToCheck);
                    _userSettingsFolder = Path.Combine(folderFFolderPath, appNameFolder);

                    try
                    {
                        // An existing folder is accepted without any write test; only a failed
                        // creation counts as failure.
                        if (!Directory.Exists(_userSettingsFolder))
                            Directory.CreateDirectory(_userSettingsFolder);

                        // We have write permissions - we can use that folder from now on!
                        break;
                    }
                    // Unsuccessful attempt to create the folder - we don't have writing permissions.
                    catch (Exception)
                    {
                    }

                    if (folderCheckCount == 0)
                    {
                        programDataFolderPath = _userSettingsFolder;
                    }
                    else
                    {
                        _userSettingsFolder = programDataFolderPath;
                    }
                    folderCheckCount++;
                }
                while (folderCheckCount < 2);
            }
            // The path is joined with a backslash, and the file name is always app.config.
            _appConfigFilePath = string.Format("{0}\\app.config", _userSettingsFolder);
        }

        public string UserSettingsFolder
        {
            get { return _userSettingsFolder; }
        }

        public string AppConfigFilePath
        {
            get { return _appConfigFilePath; }
        }

        /// <summary>
        /// Looked up from the entry assembly and cached. An empty result is stored as null, so in
        /// that case the lookup runs again on every access.
        /// </summary>
        public static string AssemblyProductAttributeValue
        {
            get
            {
                if (_assemblyProductAttributeValue == null)
                {
                    _assemblyProductAttributeValue = HelperFunctions.GetAssemblyAttributeInfo(HelperFunctions.AssemblyInfoType.Product, Assembly.GetEntryAssembly());
                    if (_assemblyProductAttributeValue == string.Empty)
                        _assemblyProductAttributeValue = null;
                }
                return _assemblyProductAttributeValue;
            }
        }

        #region Methods for managing app.config AppSettings XmlNode
        /// <summary>
        /// Uses an absolute path from the document root. It returns null if the root is not
        /// configuration or has no appSettings child.
        /// </summary>
        public static XmlNode GetAppSettings_XmlNode(XmlDocument appConfigXMLDoc)
        {
            return appConfigXMLDoc.SelectSingleNode("/configuration/appSettings");
        }

        public XmlNode GetAppSettings_XmlNode()
        {
            return GetAppSettings_XmlNode(AppConfigXMLDoc);
        }
        #endregion Methods for managing app.config AppSettings XmlNode

        /// <summary>
        ///   Whether the generated charts should have a white background.
        /// </summary>
        public bool UseWhiteBackgroundForCharts
        {
            get { return _useWhiteBackgroundForCharts; }
            set { _useWhiteBackgroundForCharts = value; }
        }

        /// <summary>
        /// Null until Init runs; this is the same document that saving writes.
        /// </summary>
        public XmlDocument AppConfigXMLDoc 
        {
            get { return _appConfigXMLDoc; } 
        }

        #region Complex App Settings (i.e. those which do not exist as raw key/values in the reference XML file)
        /// <summary>
        /// Base for settings stored as nested elements instead of one key/value. Subclasses supply
        /// the load logic and the write-out logic; AddSettingToXml places or replaces the element
        /// and then calls ConfigureElementAfterAddedToXml to fill it.
        /// </summary>
        public abstract class ComplexAppSetting
        {
            protected string _nodeNameInXml = string.Empty;
            public string NodeNameInXml
            {
                get { return _nodeNameInXml; }
            }

            public ComplexAppSetting(string nodeNameInXml)
            {
                _nodeNameInXml = nodeNameInXml;
            }

            #region Abstract Methods
            protected abstract void LoadSettingFromXml_Abstr(XmlNode settingNode);
            protected abstract void ConfigureElementAfterAddedToXml(XmlNode settingsNode);
            #endregion Abstract Methods

            #region Public Methods
            public void LoadSettingFromXml(XmlNode settingNode)
            {
                LoadSettingFromXml_Abstr(settingNode);
            }

            /// <summary>
            /// Placement depends on the parent. Under the document's appSettings node, the setting
            /// becomes an add element whose key is the node name; under any other parent, it
            /// becomes an element named after the setting. An existing element for the same name is
            /// removed first, so repeated calls replace the entry instead of duplicating it.
            /// Example: ConnectionOptions under appSettings becomes &lt;add key="ConnectionOptions"
            /// ...&gt; filled by the subclass.
            /// </summary>
            public void AddSettingToXml(XmlNode parentNodeOfSettingNode)
            {
                XmlDocument xmlDoc = parentNodeOfSettingNode.OwnerDocument;
                XmlNode appSettingsXmlNode = GetAppSettings_XmlNode(xmlDoc);

                XmlNode xmlNode;

                // A reference comparison with the node found from the root, so an appSettings
                // element elsewhere in the document counts as an ordinary parent.
                if (parentNodeOfSettingNode == appSettingsXmlNode)
                {
                    xmlNode = GetXmlNodeInAppConfig(xmlDoc, _nodeNameInXml);
                }
                else
                {
                    xmlNode = parentNodeOfSettingNode.SelectSingleNode(_nodeNameInXml);
                }

                if (xmlNode != null)
                {
                    parentNodeOfSettingNode.RemoveChild(xmlNode);
                }

                if (parentNodeOfSettingNode == appSettingsXmlNode)
                {
                    xmlNode = xmlDoc.CreateElement("add");
                    XmlAttribute keyAttr = xmlDoc.CreateAttribute("key");
                    keyAttr.Value = _nodeNameInXml;
                    xmlNode.Attributes.Append(keyAttr);
                }
                else
                {
                    xmlNode = parentNodeOfSettingNode.OwnerDocument.CreateElement(_nodeNameInXml);
                }

                parentNodeOfSettingNode.AppendChild(xmlNode);

                ConfigureElementAfterAddedToXml(xmlNode);
            }
            #endregion Public Methods

            #region Static Methods
            public static void AddChildNodeToXmlNode(XmlNode currNode, string addedNodeName, string attributeName, object attributeValue)
            {
                AddChildNodeToXmlNode(currNode, addedNodeName, new string[] { attributeName }, new object[] { attributeValue });
            }

            /// <summary>
            /// Creates one child element and adds one attribute per name, pairing names and values
            /// by index. Values are trimmed and null becomes empty. attributeValues needs at least
            /// as many entries as attributeNames.
            /// </summary>
            public static void AddChildNodeToXmlNode(XmlNode currNode, string addedNodeName, IList<string> attributeNames, IList<object> attributeValues)
            {
                XmlDocument xmlDoc = currNode.OwnerDocument;

                XmlNode appSettingsNode = xmlDoc.CreateElement(addedNodeName);
                currNode.AppendChild(appSettingsNode);

                for (int i = 0; i < attributeNames.Count; i++)
                {
                    string attributeName = attributeNames[i];
                    object attributeValueObj = attributeValues[i];
                    string attributeValue = attributeValueObj == null ? string.Empty : attributeValueObj.ToString().Trim();

                    // add/make the key and value attributes
                    XmlAttribute keyAttr = xmlDoc.CreateAttribute(attributeName);
                    keyAttr.Value = attributeValue;
                    appSettingsNode.Attributes.Append(keyAttr);
                }
            }

            /// <summary>
            /// Returns null for a missing, empty or whitespace-only attribute; otherwise returns
            /// the trimmed value.
            /// </summary>
            public static string ReadXmlAttributeValue(XmlNode xmlNode, string attributeName)
            {
                if (xmlNode.Attributes[attributeName] != null && xmlNode.Attributes[attributeName].Value != null)
                {
                    string attributeValue = xmlNode.Attributes[attributeName].Value.Trim();
                    if (attributeValue == string.Empty)
                        return null;
                    return attributeValue;
                }
                return null;
            }
            #endregion Static Methods
        }

        /// <summary>
        /// Holds one DBConnectionOptions per connection type, plus which type is current. The value
        /// -1 cast to the enum marks that no type is selected.
        /// </summary>
        public class DBConnOptionsSettings : ComplexAppSetting
        {
            protected DBConnectionOptions.Connection_Type _currDBConnType = (DBConnectionOptions.Connection_Type)(-1);
            public DBConnOptionsSettings()
                : base("ConnectionOptions")
            {
                // The list is filled in Enum.GetValues order and later indexed by casting a
                // connection type to int, so each supported member's value must equal its position
                // here. Members that reach the default case get no entry.
                var connTypes = (DBConnectionOptions.Connection_Type[])Enum.GetValues(typeof(DBConnectionOptions.Connection_Type));
                _listOfCachedDBConnOptions = new List<DBConnectionOptions>(connTypes.Length);

                DBConnectionOptions dbConnOptions;
                foreach (var connectionType in connTypes)
                {
                    switch (connectionType)
                    {
                        case DBConnectionOptions.Connection_Type.MSAccess:
                            dbConnOptions = DBConnectionOptions.CreateMSAccessDBConnOptions(string.Empty);
                            break;
                        case DBConnectionOptions.Connection_Type.SQLServer:
                            dbConnOptions = DBConnectionOptions.CreateSQLServerDBConnOptions(string.Empty, string.Empty, string.Empty, string.Empty, true, false);
                            break;
                        case DBConnectionOptions.Connection_Type.ODBC:
                            dbConnOptions = DBConnectionOptions.CreateOdbcDBConnOptions(string.Empty, string.Empty, string.Empty, DBConnectionOptions.ODBC_DatasourceType.SystemDatasource);
                            break;
                        default:
                            continue;
                    }
                    _listOfCachedDBConnOptions.Add(dbConnOptions);
                }
            }

            public void SetConnectionType(DBConnectionOptions.Connection_Type connection_Type)
            {
                _currDBConnType = connection_Type;
            }

            /// <summary>
            /// Returns null only for the -1 marker; any other value indexes the list directly.
            /// </summary>
            public DBConnectionOptions GetCachedDBConnOptions(DBConnectionOptions.Connection_Type connectionType)
            {
                if (connectionType == (DBConnectionOptions.Connection_Type)(-1))
                    return null;
                return _listOfCachedDBConnOptions[(int)connectionType];
            }

            protected List<DBConnectionOptions> _listOfCachedDBConnOptions;
            /// <summary>
            /// The getter returns null when no type is selected. The setter replaces the cached
            /// entry for value.ConnectionType and selects that type; assigning null only clears the
            /// selection and keeps every cached entry.
            /// </summary>
            public DBConnectionOptions CurrDBConnectionOptions
            {
                get
                {
                    return (_currDBConnType == (DBConnectionOptions.Connection_Type)(-1) ? null : _listOfCachedDBConnOptions[(int)_currDBConnType]);
                }
                set
                {
                    if (value == null)
                    {
                        _currDBConnType = (DBConnectionOptions.Connection_Type)(-1);
                        return;
                    }
                    _currDBConnType = value.ConnectionType;
                    _listOfCachedDBConnOptions[(int)_currDBConnType] = value;
                }
            }

            /// <summary>
            /// Reads the layout written by ConfigureElementAfterAddedToXml. The currConnType
            /// attribute selects the current type when it names an enum member. Each child element
            /// named after a connection type updates that type's cached options from its children's
            /// value attributes, and other element names are skipped.
            /// </summary>
            protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
            {
                XmlAttribute attr;
                object dbConnTypeAsObj = null;

                attr = settingNode.Attributes["currConnType"];
                if (attr != null && attr.Value != null)
                {
                    dbConnTypeAsObj = HelperFunctions.GetEnumValueByName(attr.Value, typeof(DBConnectionOptions.Connection_Type));
                    if (dbConnTypeAsObj != null)
                    {
                        SetConnectionType((DBConnectionOptions.Connection_Type)dbConnTypeAsObj);
                    }
                }

                // Example: <ConnectionOptions currConnType="SQLServer"><SQLServer><UserName
                // value="user1"/><SQLServerAuthentication
                // value="1"/></SQLServer></ConnectionOptions> selects SQL Server and sets its user
                // name and authentication flag.
                foreach (XmlNode dbConnTypeNode in settingNode.ChildNodes)
                {
                    dbConnTypeAsObj = HelperFunctions.GetEnumValueByName(dbConnTypeNode.Name, typeof(DBConnectionOptions.Connection_Type));
                    if (dbConnTypeAsObj == null)
                        continue;

                    var connType = (DBConnectionOptions.Connection_Type)dbConnTypeAsObj;
                    if (connType == (DBConnectionOptions.Connection_Type)(-1))
                        continue;
                    DBConnectionOptions dbConnOptions = _listOfCachedDBConnOptions[(int)connType];

                    foreach (XmlNode node in dbConnTypeNode.ChildNodes)
                    {
                        string innerNodeName = node.Name;
                        // Inner elements without a value attribute are skipped. Inner names match
                        // case-insensitively, and the cached options object is edited in place.
                        attr = node.Attributes["value"];
                        if (attr == null || attr.Value == null)
                            continue;

                        string attrValue = attr.Value;
                        if (string.Compare(innerNodeName, "UserName", true) == 0)
                        {
                            dbConnOptions.UserName = attrValue;
                        }
                        else if (string.Compare(innerNodeName, "DataSource", true) == 0)
                        {
                            dbConnOptions.DataSource = attrValue;
                        }
                        else if (string.Compare(innerNodeName, "DatabaseName", true) == 0)
                        {
                            // Database name, both flags and the network protocol apply only to SQL
                            // Server entries; other types ignore these elements. A flag is true
                            // only for the exact text "1".
                            if(connType == DBConnectionOptions.Connection_Type.SQLServer)
                                dbConnOptions.DatabaseName = attrValue;
                        }
                        else if (string.Compare(innerNodeName, "SQLServerAuthentication", true) == 0)
                        {
                            if (connType == DBConnectionOptions.Connection_Type.SQLServer)
                                dbConnOptions.UseSQLServerAuthentication = attrValue == "1";
                        }
                        else if (string.Compare(innerNodeName, "EncryptConnection", true) == 0)
                        {
                            if (connType == DBConnectionOptions.Connection_Type.SQLServer)
                                dbConnOptions.EncryptSQLServerConnection = attrValue == "1";
                        }
                        else if (string.Compare(innerNodeName, "NetworkProtocol", true) == 0)
                        {
                            if (connType == DBConnectionOptions.Connection_Type.SQLServer)
                            {
                                var networkProtocolAsObj = HelperFunctions.GetEnumValueByName(attrValue, typeof(DBConnectionOptions.NetworkProtocol));
                                if (networkProtocolAsObj != null)
                                    dbConnOptions.SqlConnNetworkProtocol = (DBConnectionOptions.NetworkProtocol)networkProtocolAsObj;
                            }
                        }
                        else if (string.Compare(innerNodeName, "DatasourceType", true) == 0)
                        {
                            // Applied for any connection type whose element contains a
                            // DatasourceType child.
                            var dsTypeAsObj = HelperFunctions.GetEnumValueByName(attrValue, typeof(DBConnectionOptions.ODBC_DatasourceType));
                            if (dsTypeAsObj != null)
                                dbConnOptions.OdbcDatasourceType = (DBConnectionOptions.ODBC_DatasourceType)dsTypeAsObj;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes currConnType as the enum's ToString text, then one child per cached options
            /// object, named by its ConnectionType. Each child holds one element per option, with
            /// the option in a value attribute. Every type gets UserName and DataSource; SQL Server
            /// adds the database name, both flags as "1" or "0" and the network protocol; ODBC adds
            /// the datasource type.
            /// </summary>
            protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
            {
                XmlDocument xmlDoc = settingsNode.OwnerDocument;

                XmlAttribute keyAttr = xmlDoc.CreateAttribute("currConnType");
                keyAttr.Value = _currDBConnType.ToString();
                settingsNode.Attributes.Append(keyAttr);

                XmlNode currNode;
                foreach (DBConnectionOptions dbConnOptions in _listOfCachedDBConnOptions)
                {
                    currNode = xmlDoc.CreateElement(dbConnOptions.ConnectionType.ToString());
                    settingsNode.AppendChild(currNode);

                    List<string> connOptionNames = new List<string>(10);
                    List<string> connOptionValues = new List<string>(10);

                    connOptionNames.Add("UserName");
                    connOptionValues.Add(dbConnOptions.UserName);

                    connOptionNames.Add("DataSource");
                    connOptionValues.Add(dbConnOptions.DataSource);
                    
                    switch (dbConnOptions.ConnectionType)
                    {
                        case DBConnectionOptions.Connection_Type.MSAccess:
                            break;
                        case DBConnectionOptions.Connection_Type.SQLServer:
                            connOptionNames.Add("DatabaseName");
                            connOptionValues.Add(dbConnOptions.DatabaseName);

                            connOptionNames.Add("SQLServerAuthentication");
                            connOptionValues.Add(dbConnOptions.UseSQLServerAuthentication ? "1" : "0");

                            connOptionNames.Add("EncryptConnection");
                            connOptionValues.Add(dbConnOptions.EncryptSQLServerConnection ? "1" : "0");

                            connOptionNames.Add("NetworkProtocol");
                            connOptionValues.Add(dbConnOptions.SqlConnNetworkProtocol.ToString());
                            break;
                        case DBConnectionOptions.Connection_Type.ODBC:
                            connOptionNames.Add("DatasourceType");
                            connOptionValues.Add(dbConnOptions.OdbcDatasourceType.ToString());
                            break;
                    }

                    for (int i = 0; i < connOptionNames.Count; i++)
                    {
                        var connOptionName = connOptionNames[i];
                        var connOptionValue = connOptionValues[i];
                        // Null option values are written as empty strings, so reading the settings
                        // back sets those options to empty text, not null.
                        if (connOptionValue == null)
                            connOptionValue = string.Empty;

                        XmlNode connOptionXmlNode = xmlDoc.CreateElement(connOptionName);
                        XmlAttribute valueAttr = xmlDoc.CreateAttribute("value");
                        valueAttr.Value = connOptionValue;
                        connOptionXmlNode.Attributes.Append(valueAttr);
                        currNode.AppendChild(connOptionXmlNode);
                    }
                }
            }
        }
        #endregion Complex App Settings (i.e. those which do not exist as raw key/values in the reference XML file)

        #region Enums
        /// <summary>
        /// Members are stored by name through ToString and read back by name, so renaming a member
        /// makes saved values unreadable. For this enum, an unreadable value falls back to
        /// MOST_RECENT_HEIGHT.
        /// </summary>
        public enum HeightType
        {
            [Description("MEAN HEIGHT")]
            MEAN_HEIGHT,
            [Description("MOST RECENT HEIGHT")]
            MOST_RECENT_HEIGHT
        }

        /// <summary>
        /// For race format, an unreadable stored value leaves the current setting, which starts as
        /// US.
        /// </summary>
        public enum RaceFormats
        {
            [Description("US Format")]
            US,
            [Description("European Format")]
            European
        }
        #endregion
    }
}
