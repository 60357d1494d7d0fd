using System;

namespace Base_Lib.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The enum value's Description text, as HelperFunctions.EnumToString gives it.
        /// </summary>
        public static string EnumToString(this Enum enumValue)
        {
            return HelperFunctions.EnumToString(enumValue);
        }
    }
}
