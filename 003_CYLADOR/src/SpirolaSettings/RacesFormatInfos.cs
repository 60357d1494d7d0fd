using System;
using System.Collections.Generic;
using System.Xml;

using Base_Lib;
using RaceFormats = Base_Lib.Settings.Settings.RaceFormats;

namespace CYLADOR.SpirolaSettings
{
    /// <summary>
    /// For one race format, the values of the race column in the data that stand for each race.
    /// By default a race is written as its name or its description, e.g. "Black" or "African-A".
    /// </summary>
    public class RacesFormatInfo
    {
        protected SortedList<Race, List<string>> _colValuesInDBForRaces = new SortedList<Race, List<string>>();

        /// <summary>
        /// The races that the data can name; Unknown is what is left when none matches.
        /// </summary>
        public static IEnumerable<Race> AllRaces
        {
            get
            {
                foreach (Race race in Enum.GetValues(typeof(Race)))
                {
                    if (race != Race.Unknown)
                        yield return race;
                }
            }
        }

        public RacesFormatInfo()
        {
            foreach (Race race in AllRaces)
                _colValuesInDBForRaces[race] = new List<string>(new string[] { race.ToString(), HelperFunctions.EnumToString(race) });
        }

        /// <summary>
        /// The list itself, so a caller may change the values.
        /// </summary>
        public List<string> GetColValuesInDBForRace(Race race)
        {
            return _colValuesInDBForRaces[race];
        }

        public void CopyFrom(RacesFormatInfo racesFormatInfo)
        {
            foreach (Race race in AllRaces)
            {
                _colValuesInDBForRaces[race].Clear();
                _colValuesInDBForRaces[race].AddRange(racesFormatInfo.GetColValuesInDBForRace(race));
            }
        }
    }

    /// <summary>
    /// One RacesFormatInfo per race format, saved with the input data format. Each format is an
    /// element holding one element per race with the race's values, separated by ';'.
    /// </summary>
    public class RacesFormatInfos : Base_Lib.Settings.Settings.ComplexAppSetting
    {
        protected SortedList<RaceFormats, RacesFormatInfo> _racesFormatInfos = new SortedList<RaceFormats, RacesFormatInfo>();

        public RacesFormatInfos() : base("RacesFormatInfos")
        {
            foreach (RaceFormats raceFormat in Enum.GetValues(typeof(RaceFormats)))
                _racesFormatInfos[raceFormat] = new RacesFormatInfo();
        }

        public RacesFormatInfo GetRacesFormatInfo(RaceFormats raceFormat)
        {
            return _racesFormatInfos[raceFormat];
        }

        public RacesFormatInfo GetCurrRacesFormatInfo()
        {
            return GetRacesFormatInfo(Settings.CurrSettings.CurrRaceFormat);
        }

        public void CopyFrom(RacesFormatInfos racesFormatInfos)
        {
            foreach (RaceFormats raceFormat in _racesFormatInfos.Keys)
                _racesFormatInfos[raceFormat].CopyFrom(racesFormatInfos.GetRacesFormatInfo(raceFormat));
        }

        protected override void LoadSettingFromXml_Abstr(XmlNode settingNode)
        {
            foreach (XmlNode formatNode in settingNode.ChildNodes)
            {
                object raceFormat = HelperFunctions.GetEnumValueByName(formatNode.Name, typeof(RaceFormats));
                if (raceFormat == null)
                    continue;

                foreach (XmlNode raceNode in formatNode.ChildNodes)
                {
                    object race = HelperFunctions.GetEnumValueByName(raceNode.Name, typeof(Race));
                    string values = ReadXmlAttributeValue(raceNode, "values");
                    if (race == null || (Race)race == Race.Unknown || values == null)
                        continue;

                    List<string> valuesInDB = _racesFormatInfos[(RaceFormats)raceFormat].GetColValuesInDBForRace((Race)race);
                    valuesInDB.Clear();
                    foreach (string value in values.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        valuesInDB.Add(value.Trim());
                }
            }
        }

        protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
        {
            foreach (KeyValuePair<RaceFormats, RacesFormatInfo> formatInfo in _racesFormatInfos)
            {
                XmlNode formatNode = settingsNode.OwnerDocument.CreateElement(formatInfo.Key.ToString());
                settingsNode.AppendChild(formatNode);

                foreach (Race race in RacesFormatInfo.AllRaces)
                    AddChildNodeToXmlNode(formatNode, race.ToString(), "values", String.Join(";", formatInfo.Value.GetColValuesInDBForRace(race).ToArray()));
            }
        }
    }
}
