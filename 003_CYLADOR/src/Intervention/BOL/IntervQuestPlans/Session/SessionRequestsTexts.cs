using System.Globalization;
using TextFormat = Base_Lib.HelperFunctions.TextFormat;

namespace SPIROLA_Lib.Intervention.BOL.Session
{
    /// <summary>
    /// How the session forms name the requests of a kind: "workplace safety assessment requests",
    /// "lifestyle assessment requests" or "questionnaire requests", as a set of them ("sets of ...")
    /// for the texts about sessions.
    /// </summary>
    public static class SessionRequestsTexts
    {
        /// <summary>
        /// withRequestsWord adds "request(s)" to the kind; asSet names the set of requests a
        /// session is (LongPlural and LongSingleLow always do). Normal, NameOfPluralItems,
        /// TitleCase and LongPlural give the plural, Singular and the set forms a single one;
        /// TitleCase capitalizes every word, OnlyFirstLetterUppercase the first one, the other
        /// wordings are lower case.
        /// </summary>
        public static string GetText(SessionRequestsType sessionRequestsType, TextFormat textFormat, bool withRequestsWord, bool asSet)
        {
            string kind;
            if (sessionRequestsType == SessionRequestsType.IntervPlans_WorkplaceSafety)
                kind = "workplace safety assessment";
            else if (sessionRequestsType == SessionRequestsType.IntervPlans_HealthyWorkenv)
                kind = "lifestyle assessment";
            else if (sessionRequestsType == SessionRequestsType.Questionnaires)
                kind = "questionnaire";
            else
                kind = "";

            string item = withRequestsWord ? (kind + " request").TrimStart() : kind;
            asSet = asSet || textFormat == TextFormat.LongPlural || textFormat == TextFormat.LongSingleLow;
            bool plural = textFormat == TextFormat.Normal || textFormat == TextFormat.NameOfPluralItems ||
                          textFormat == TextFormat.TitleCase || textFormat == TextFormat.LongPlural;

            string text;
            if (asSet)
                text = (plural ? "sets of " : "set of ") + item + "s";
            else
                text = plural ? item + "s" : item;

            if (textFormat == TextFormat.TitleCase)
                return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text);
            if (textFormat == TextFormat.OnlyFirstLetterUppercase || textFormat == TextFormat.UpperCase)
                return textFormat == TextFormat.UpperCase ? text.ToUpperInvariant() : char.ToUpperInvariant(text[0]) + text.Substring(1);
            return text;
        }
    }
}
