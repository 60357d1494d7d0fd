/*
 * Holds the program's settings as one shared instance that stays null until
 * InitAndLoadSpirolaSettings creates it and loads the settings file. While loading, each setting
 * read is offered to the base class first, and the admin database path is taken from the
 * AdminDBPath key.
 */
using SPIROLA_Lib.Settings;
using System.Xml;

namespace SyroLia
{
    public class Settings_SPIROLA: Base_Lib.Settings.Settings
    {
        public static string _receivedRequestsFolder;

        static public Settings_SPIROLA CurrSettings
        {
          get { return _currSettingsCust; }
        }

        static private Settings_SPIROLA _currSettingsCust = null;

        public static void InitAndLoadSpirolaSettings()
        {
          _currSettingsCust = new Settings_SPIROLA();
          _currSettingsCust.LoadSettings();
        }

        protected override bool OnNewSettingIsRead(string key, string value, XmlNode settingNode)
        {
          if (base.OnNewSettingIsRead(key, value, settingNode))
          {
              return true;
          }

          if (string.Compare(key, "AdminDBPath", true) == 0)
          {
            SpirolaAdminDBPath = value;
          }

          // Returns true for every key, whether or not it is recognised.
          return true;
        }

        protected override string GetSettingsFolderName()
        {
          return "SPIROLA";
        }

        protected static string _spirolaAdminDBPath = string.Empty;
        public static string SpirolaAdminDBPath 
        {
          get
          {
            return _spirolaAdminDBPath;
          }
          protected set
          {
            // Null is ignored and the value is trimmed; it is stored only when it differs
            // case-insensitively, so with C:\Db stored, " c:\db " leaves it unchanged.
            if (value == null) return;

            value = value.Trim();

            if(string.Compare(value, SpirolaAdminDBPath, true) != 0)   //changing value
            { 
              _spirolaAdminDBPath = value;
            }
          }
        }
    }
}
