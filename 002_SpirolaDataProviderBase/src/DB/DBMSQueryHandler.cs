/*
 * Supplies per-database rules for writing literal values into SQL text: the wrapper around string
 * and date values, the null literal, a description, and whether the type is known.
 * DBConnectionOptions holds one handler, defaulting to Unknown_DBMSQueryHandler, and the helper
 * functions take wrappers like these as plain arguments. Subclasses override only properties,
 * except the Access handler, which also replaces the date conversion. A null wrapper means values
 * are written bare, because appending a null string to a StringBuilder adds nothing.
 */
using System;
using System.Linq;
using System.Text;

namespace SpirolaDataProviderBase.DB
{
    public abstract class DBMSQueryHandler
    {
        public abstract String DatabaseTypeDescription { get; }

        public virtual string StringTypeValuesWrapper { get { return ("'"); } }
        public virtual string DateTypeValuesWrapper { get { return ("'"); } }
        public virtual String NullValue { get { return ("null"); } }
        public virtual bool IsKnownDataseType{ get { return (true); } }

        /// <summary>
        /// Wraps the culture-dependent short date in DateTypeValuesWrapper, adding a space and the
        /// long time unless disregardTimePart is true. When the wrapper is null, as in several
        /// subclasses, the date is written bare. A missing value gives the literal "Null", not the
        /// NullValue property.
        /// </summary>
        public virtual string ConvertDateTimeValueToDBValue(DateTime? dateTime, bool disregardTimePart)
        {
            if (dateTime.HasValue)
            {
                StringBuilder strBld = new StringBuilder(50);

                strBld.Append(DateTypeValuesWrapper);

                strBld.Append(dateTime.Value.ToShortDateString());
                if (!disregardTimePart)
                {
                    strBld.Append(" ");
                    strBld.Append(dateTime.Value.ToLongTimeString());
                }

                strBld.Append(DateTypeValuesWrapper);

                return (strBld.ToString());
            }
            else
            {
                return ("Null");
            }
        }
    }

    #region Unknown_DBMSQueryHandler class

    /// <summary>
    /// The default handler: IsKnownDataseType is false, and the wrappers and null literal are all
    /// null, so values formatted through it are written unwrapped.
    /// </summary>
    public class Unknown_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("Unknown Database"); } }
        public override bool IsKnownDataseType { get { return (false); } }

        public override String DateTypeValuesWrapper { get { return (null); } }
        public override String NullValue { get { return (null); } }
        public override string StringTypeValuesWrapper { get { return (null); } }
    }

    #endregion

    #region MSAccess_DBMSQueryHandler class

    public class MSAccess_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("MS Access Database"); } }

        public override String DateTypeValuesWrapper { get { return ("#"); } }

        /// <summary>
        /// Access reads # literals month first whatever the culture, so the date is written in a
        /// fixed month-first form.
        /// </summary>
        public override string ConvertDateTimeValueToDBValue(DateTime? dateTime, bool disregardTimePart)
        {
            // A null value goes through the base method and so produces "Null". Otherwise the
            // format is fixed and ignores DateTypeValuesWrapper; HH gives a 24-hour time, and
            // InvariantCulture keeps "/" and ":" as the separators.
            if (!dateTime.HasValue)
                return base.ConvertDateTimeValueToDBValue(dateTime, disregardTimePart);
            return "#" + dateTime.Value.ToString(disregardTimePart ? "MM/dd/yyyy" : "MM/dd/yyyy HH:mm:ss",
                System.Globalization.CultureInfo.InvariantCulture) + "#";
        }
    }

    #endregion

    #region MSSQLServer_DBMSQueryHandler class

    /// <summary>
    /// Differs from the base only in its description; the date wrapper override returns the same
    /// single quote.
    /// </summary>
    public class MSSQLServer_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("MS SQL Server Database"); } }

        public override String DateTypeValuesWrapper { get { return ("'"); } }
    }

    #endregion

    #region ODBC_Oracle_DBMSQueryHandler class

    /// <summary>
    /// Like the ODBC and file handlers below it, overrides only the description and sets the
    /// wrappers and null literal to null, so the base date conversion gives unwrapped,
    /// culture-dependent text.
    /// </summary>
    public class ODBC_Oracle_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("Oracle Database"); } }

        public override String DateTypeValuesWrapper { get { return (null); } }
        public override String NullValue { get { return (null); } }
        public override string StringTypeValuesWrapper { get { return (null); } }
    }

    #endregion

    #region ODBC_InterSystemsCache_DBMSQueryHandler class

    public class ODBC_InterSystemsCache_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("InterSystems Cache Database"); } }

        public override String DateTypeValuesWrapper { get { return (null); } }
        public override String NullValue { get { return (null); } }
        public override string StringTypeValuesWrapper { get { return (null); } }
    }

    #endregion

    #region Excel_DBMSQueryHandler class

    public class Excel_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("MS Excel File"); } }

        public override String DateTypeValuesWrapper { get { return (null); } }
        public override String NullValue { get { return (null); } }
        public override string StringTypeValuesWrapper { get { return (null); } }
    }

    #endregion

    #region ODBC_Text_DBMSQueryHandler class

    public class ODBC_Text_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("Text File"); } }

        public override String DateTypeValuesWrapper { get { return (null); } }
        public override String NullValue { get { return (null); } }
        public override string StringTypeValuesWrapper { get { return (null); } }
    }

    #endregion

    #region ODBC_SAS_DBMSQueryHandler class

    public class ODBC_SAS_DBMSQueryHandler : DBMSQueryHandler
    {
        public override String DatabaseTypeDescription { get { return ("SAS Files"); } }

        public override String DateTypeValuesWrapper { get { return (null); } }
        public override String NullValue { get { return (null); } }
        public override string StringTypeValuesWrapper { get { return (null); } }
    }

    #endregion
}
