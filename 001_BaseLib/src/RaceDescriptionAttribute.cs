/*
 * Lets an enum or enum field, repeatedly on the same target, pair a description text with a
 * Settings.RaceFormats value. The text goes to the base DescriptionAttribute and is also stored
 * here, where the overridden Description returns it.
 */
using System;

using Base_Lib.Settings;
using System.ComponentModel;

namespace Base_Lib
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field, AllowMultiple=true)]
    public class RaceDescriptionAttribute : DescriptionAttribute
    {
        protected Settings.Settings.RaceFormats _raceFormat;
        protected string _raceDescription;

        public RaceDescriptionAttribute(string raceDescription, Settings.Settings.RaceFormats raceFormat):base(raceDescription)
         {
            _raceFormat = raceFormat;
            _raceDescription = raceDescription;
        }

        public override string Description
        {
            get
            {
                return _raceDescription;
            }
        }

        public Settings.Settings.RaceFormats RaceFormat
        {
            get
            {
                return _raceFormat;
            }
        }

    }

}
