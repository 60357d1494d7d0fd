/*
 * Converts YesNoValue to and from database text. Undefined is written as the literal "null" and
 * other values as their integer. When reading, trimmed "1" and "0" map to Yes and No, and anything
 * else, including null, maps to Undefined.
 */
using System;

namespace CYLADOR.Library
{
    public class YesNoValueFunctions
    {
        public static string ToDBStringValue(YesNoValue yesNoValue)
        {
            if (yesNoValue == YesNoValue.Undefined)
                return "null";

            return ((int)yesNoValue).ToString();
        }

        public static YesNoValue GenerateFromDBStringValue(object dbValue)
        {
            if (dbValue == null)
                return YesNoValue.Undefined;

            String dbStrValue = dbValue.ToString().Trim();

            if (dbStrValue == "1")
                return YesNoValue.Yes;

            if (dbStrValue == "0")
                return YesNoValue.No;

            return YesNoValue.Undefined;
        }


    }
}
