using System;
using System.Xml;
using Base_Lib;
using System.IO;
using System.Windows.Forms;
using Base_Lib.Settings;

namespace SyroLia
{
    public class Settings : CYLADOR.SpirolaSettings.Settings
    {
        #region Fields

        // The shadow property for the current settings
        private static Settings _currSettingsCust = null;

        /// <summary>
        /// The current settings, cast as the appropriate data type for this applicaiton
        /// </summary>
        public static new Settings CurrSettings
        {
            get
            {
                if (_currSettingsCust == null)
                {
                    // The base instance is cached only once it casts to this type. While it is
                    // null or of another type, every read tries the cast again.
                    _currSettingsCust = Base_Lib.Settings.Settings._currSettings as Settings;
                }
                return _currSettingsCust;
            }
        }

        // Shadow properties for some of the fields

        protected string _mostRecentlyLoadedRequestsFilePath = String.Empty;

        protected string _requestsDatabaseFolderPath = String.Empty;

        protected long? _requestsSessionId = null;

        #endregion

        #region Inner types

        /// <summary>
        /// Keys to the settings
        /// </summary>
        public class KEYS
        {
            // Then, the ones used in this app
            public const string MOST_RECENTLY_LOADED_REQUESTS_PATH_KEY = "MOST_RECENTLY_LOADED_REQUESTS_PATH";
            public const string REQUESTS_DATABASE_FOLDER_PATH_KEY = "REQUESTS_DATABASE_FOLDER_PATH";
            public const string REQUESTS_SESSION_ID_KEY = "REQUESTS_SESSION_ID";
        }

        #endregion

        #region Properties

        public string MostRecentlyLoadedRequestsFilePath
        {
            get { return _mostRecentlyLoadedRequestsFilePath; }
            set
            {
                if (value != null)
                {
                    // Get rid of leading and trailing spaces, which sometimes show up
                    _mostRecentlyLoadedRequestsFilePath = value.Trim();
                    // Each set writes to the config at once, so a trimmed value replaces the one
                    // that was read.
                    this.SetAppConfigValue(KEYS.MOST_RECENTLY_LOADED_REQUESTS_PATH_KEY, MostRecentlyLoadedRequestsFilePath);
                }
            }
        }

        public string RequestsDatabaseFolderPath
        {
            get { return _requestsDatabaseFolderPath; }
            set
            {
                string prevFolderPath = _requestsDatabaseFolderPath;
                if (value != null)
                {
                    // Get rid of leading and trailing spaces, which sometimes show up
                    _requestsDatabaseFolderPath = value.Trim();
                    this.SetAppConfigValue(KEYS.REQUESTS_DATABASE_FOLDER_PATH_KEY, RequestsDatabaseFolderPath);
                }

                // If the folder has changed, make sure the new folder exists
                if (string.Compare(_requestsDatabaseFolderPath, prevFolderPath, true) != 0)
                {
                    try
                    {
                        if (!Directory.Exists(_requestsDatabaseFolderPath))
                        {
                            Directory.CreateDirectory(_requestsDatabaseFolderPath);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A folder that can't be created is reported without rethrowing, and the
                        // path stays stored, so later reads and writes under it can still fail.
                        Base_Lib.ExceptionHandling.ExceptionProcessor.ProcessException(exc, false);
                    }
                }
            }
        }

        /// <summary>
        /// The session ID. When the database is not included, this is set only when a checklist is loaded.
        /// When the database is included, this is set only when a checklist is saved or submitted, including if it's updated.
        /// If a checklist identifies itself as needing to be saved, but has been saved or updated by another instance of the app,
        /// Then the value of this field will have changed, and we won't need to save the checklist.
        /// </summary>
        public long? RequestsSessionId
        {
            get
            {
                return _requestsSessionId;
            }
            set
            {
                _requestsSessionId = value;
                // I don't normally set a setting immediately when I make a change to a prop, but in this case, since I need
                // to get the updated value right away, I do it here.
                this.SetAppConfigValue(KEYS.REQUESTS_SESSION_ID_KEY, RequestsSessionId.ToString());
            }
        }

        #endregion

        #region Constructors and other init methods

        public Settings() : base() { }

        #endregion

        #region Methods

        protected override bool OnNewSettingIsRead(string key, string value, XmlNode settingNode)
        {
            // Let the base try first
            if (base.OnNewSettingIsRead(key, value, settingNode))
            {
                return true;
            }

            // For now, whether it's custom or not, I'll just handle it all as a string
            long tempLong = -1;
            if (string.Compare(key, KEYS.REQUESTS_DATABASE_FOLDER_PATH_KEY, true) == 0)
            {
                // Going through the property, not the field, trims the value, writes it back to
                // the config and creates the folder if it is missing.
                this.RequestsDatabaseFolderPath = value;
            }
            else if (string.Compare(key, KEYS.MOST_RECENTLY_LOADED_REQUESTS_PATH_KEY, true) == 0)
            {
                MostRecentlyLoadedRequestsFilePath = value;
            }
            else if (string.Compare(key, KEYS.REQUESTS_SESSION_ID_KEY, true) == 0)
            {
                // A value that isn't a valid long is skipped, and the session ID keeps its
                // previous value.
                if (long.TryParse(value, out tempLong))
                {
                    this.RequestsSessionId = tempLong;
                }
            }
            else
            {
                // False tells the caller this key was not recognised here.
                return false;
            }
            return true;
        }

        protected override void OnSettingsReadingOver(XmlDocument loadedAppConfigXmlDoc)
        {
            base.OnSettingsReadingOver(loadedAppConfigXmlDoc);
            // Runs after every key has been read, so a stored folder path always wins. Only an
            // empty or absent value falls back to a "Requests" folder beside the program, and that
            // assignment creates the folder.
            if (this._requestsDatabaseFolderPath == String.Empty)
            {
                this.RequestsDatabaseFolderPath = Path.Combine(Application.StartupPath, "Requests");
            }
        }

        protected override string GetSettingsFolderName()
        {
            // The name of the folder that holds this application's settings.
            return "SyroLia";
        }

        #endregion
    }
}
