/*
 * Static helpers for a Windows Forms application: file-name and directory checks, image loading,
 * rising IDs, assembly attribute lookup, date formatting and parsing, enum-to-text mapping, form
 * placement, file dialogs, and small text, font and backup utilities. The date methods form one
 * chain in which every TryParseDate overload ends in the six-out-parameter parser and every
 * ConvertDateToStr overload ends in the nullable-part formatter. Unless a format is passed, order
 * and separator come from Settings.Settings.CurrSettings. The dialog methods share static fields
 * under _synchObject: ShowFileDialog registers the dialog it shows, PromptForCloseFileDialog can
 * flag it with a callback, and ShowFileDialog consumes the flag once ShowDialog returns.
 * GenerateID keeps its last result in a static field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.UserControls;
using Base_Lib.Settings;

using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Reflection.Emit;
using System.Threading;
using System.Text.RegularExpressions;
using SpirolaDataProviderBase;

using Base_Lib.Drawing;

namespace Base_Lib
{
    /// <summary>
    /// Holds only static members and no instance state, so it is used without creating an instance.
    /// </summary>
    public class HelperFunctions
    {
        /// <summary>
        /// Returns false when the name contains any character the platform reports as invalid in a
        /// file name, and true otherwise, so an empty string passes. Directory separators are in
        /// that set, so pass a bare name and not a path.
        /// </summary>
        public static bool IsValidFilename(string fileName)
        {
            // The invalid characters are escaped and wrapped in one character class, so a single
            // match anywhere marks the name invalid; the regex is rebuilt on each call.
            Regex regexInvalidFileName = new Regex("[" + Regex.Escape(new String(System.IO.Path.GetInvalidFileNameChars())) + "]");
            if (regexInvalidFileName.IsMatch(fileName))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Judges the directory by its ACL. The result is true when no Deny rule appears among
        /// explicit and inherited rules, and false when any Deny rule is found or reading the ACL
        /// fails. Allow rules are not examined, and the Deny test ignores which identity or right a
        /// rule covers.
        /// </summary>
        public static bool CanWriteInDirectory(string directoryPath)
        {
            bool canWriteToDir = false;

            try
            {
                AuthorizationRuleCollection authorizationRuleCollection;
                try
                {
                    // Explicit and inherited rules are both requested, named as NTAccount; a
                    // missing directory or an unreadable ACL goes to the generic catch below, is
                    // rethrown and ends as false.
                    authorizationRuleCollection = Directory.GetAccessControl(directoryPath).GetAccessRules(true, true, typeof(NTAccount));
                }
                catch (PlatformNotSupportedException)
                {
                    // Mono keeps no access rules on Unix, so no Deny rule can stand in the way of
                    // a directory that exists.
                    return Directory.Exists(directoryPath);
                }
                catch (Exception e)
                {
                    throw new Exception("No permission ", e);
                }

                // A Deny rule is signalled by throwing, so the outer catch turns it into false.
                foreach (FileSystemAccessRule rule in authorizationRuleCollection)
                {
                    if (rule.AccessControlType == AccessControlType.Deny)
                    {
                        throw new Exception("User lacks proper permissions to read/write this directory.");
                    }
                }

                canWriteToDir = true;
            }
            catch (UnauthorizedAccessException)
            {
                // Both catches give the same result: every failure, including the exceptions
                // thrown above on purpose, is returned as false and not propagated.
                canWriteToDir = false;
            }
            catch (Exception)
            {
                canWriteToDir = false;
            }

            return canWriteToDir;
        }

        /// <summary>
        /// Loads an image without keeping the file open. The bytes are copied into a MemoryStream
        /// and the image is built from that copy, so the file can be moved or replaced while the
        /// image is in use. The MemoryStream is left open because GDI+ reads from the source stream
        /// for the image's lifetime.
        /// </summary>
        public static Image GetImageFromFile(string filePath)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            MemoryStream memoryStream = new MemoryStream();
            byte[] buffer = new byte[81920];
            int bytesRead;
            // Copies in 80 KB chunks until Read returns 0 at end of file.
            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                memoryStream.Write(buffer, 0, bytesRead);
            }
            Image img = Image.FromStream(memoryStream);
            try
            {
                // The file stream is closed only after the image exists; an error from Close is
                // ignored because the bytes are already copied.
                fileStream.Close();
            }
            catch
            {
            }

            return img;
        }

        /// <summary>
        /// Builds the image straight from the file and hands the open FileStream to the caller, who
        /// owns it: it must stay open while the image is used and be closed afterwards, and the
        /// file stays open until then.
        /// </summary>
        public static Image GetImageFromFile(string filePath, out FileStream fileStream)
        {
            Image img = null;

            fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            img = Image.FromStream(fileStream);

            return img;
        }

        /// <summary>
        /// Last ID returned by GenerateID; it starts at 0, so the first call returns the current
        /// tick count as is.
        /// </summary>
        protected static long generatedID_Prev = 0;
        /// <summary>
        /// Returns the DateTime.Now tick count, raised to one past the previous result when the
        /// clock has not moved on or has gone back, so successive calls return strictly rising
        /// values. Example: three calls within the same tick T return T, T+1 and T+2.
        /// </summary>
        public static long GenerateID()
        {
            long id = DateTime.Now.Ticks;
            if (generatedID_Prev >= id)
            {
                id = generatedID_Prev + 1;
            }
            generatedID_Prev = id;
            return id;
        }

        /// <summary>
        /// 0 gives the "No record" text and 1 the singular; any other value, negatives included,
        /// gives the plural with the number, e.g. 25 gives "25 records found.".
        /// </summary>
        public static string GenerateNumOfRecordsFoundTextForTables(int numOfRecordsInTable)
        {
            if (numOfRecordsInTable == 0)
            {
                return "No record found.";
            }
            else if (numOfRecordsInTable == 1)
            {
                return "1 record found.";
            }
            else
            {
                return string.Format("{0} records found.", numOfRecordsInTable);
            }
        }

        /// <summary>
        /// Selects which assembly attribute GetAssemblyAttributeInfo reads; each value maps to one
        /// attribute type and one string property.
        /// </summary>
        public enum AssemblyInfoType
        {
            Product,
            ProductWithoutVersion,
            AssemblyCopyright,
            AssemblyCompany,
            AssemblyDescription,
            AssemblyTitle,
            SpirolaDataProviderClass
        }
        /// <summary>
        /// Picks the attribute type for the requested value, reads only the first instance declared
        /// directly on the assembly (inherit is false), and returns its text. An unknown value or a
        /// missing attribute gives an empty string. For AssemblyTitle, a title that is blank after
        /// trimming falls back to the assembly's file name without extension.
        /// </summary>
        public static string GetAssemblyAttributeInfo(AssemblyInfoType assemblyInfoType, System.Reflection.Assembly assembly)
        {
            Type attribType;
            if (assemblyInfoType == AssemblyInfoType.Product)
            {
                attribType = typeof(AssemblyProductAttribute);
            }
            else if (assemblyInfoType == AssemblyInfoType.ProductWithoutVersion)
            {
                attribType = typeof(AssemblyProductWithoutVersionAttribute);
            }
            else if (assemblyInfoType == AssemblyInfoType.AssemblyCopyright)
            {
                attribType = typeof(AssemblyCopyrightAttribute);
            }
            else if (assemblyInfoType == AssemblyInfoType.AssemblyCompany)
            {
                attribType = typeof(AssemblyCompanyAttribute);
            }
            else if (assemblyInfoType == AssemblyInfoType.AssemblyDescription)
            {
                attribType = typeof(AssemblyDescriptionAttribute);
            }
            else if (assemblyInfoType == AssemblyInfoType.AssemblyTitle)
            {
                attribType = typeof(AssemblyTitleAttribute);
            }
            else if (assemblyInfoType == AssemblyInfoType.SpirolaDataProviderClass)
            {
                attribType = typeof(SpirolaProviderClassAttribute);
            }
            else
            {
                return String.Empty;
            }

            object[] attributes = assembly.GetCustomAttributes(attribType, false);
            if (attributes.Length == 0)
            {
                return String.Empty;
            }

            // This second chain must stay in step with the first: each cast assumes the attribute
            // type chosen above for the same value, so a new value needs a branch in both chains.
            object attrib = attributes[0];
            if (assemblyInfoType == AssemblyInfoType.Product)
            {
                return ((AssemblyProductAttribute)attrib).Product;
            }
            if (assemblyInfoType == AssemblyInfoType.ProductWithoutVersion)
            {
                return ((AssemblyProductWithoutVersionAttribute)attrib).ProductWithoutVersion;
            }
            if (assemblyInfoType == AssemblyInfoType.AssemblyCopyright)
            {
                return ((AssemblyCopyrightAttribute)attrib).Copyright;
            }
            if (assemblyInfoType == AssemblyInfoType.AssemblyCompany)
            {
                return ((AssemblyCompanyAttribute)attrib).Company;
            }
            if (assemblyInfoType == AssemblyInfoType.AssemblyDescription)
            {
                return ((AssemblyDescriptionAttribute)attrib).Description;
            }
            if (assemblyInfoType == AssemblyInfoType.AssemblyTitle)
            {
                string assemblyTitle = ((AssemblyTitleAttribute)attrib).Title.Trim();
                if (assemblyTitle == String.Empty)
                {
                    // CodeBase is a file URI; Path.GetFileNameWithoutExtension keeps the text
                    // after the last separator, so a CodeBase ending in /Tool.dll gives Tool.
                    assemblyTitle = Path.GetFileNameWithoutExtension(assembly.CodeBase);
                }
                return assemblyTitle;
            }
            if (assemblyInfoType == AssemblyInfoType.SpirolaDataProviderClass)
            {
                return ((SpirolaProviderClassAttribute)attrib).ProviderClassName;
            }

            return String.Empty;
        }

        /// <summary>
        /// Read only by RoundDate, where any value other than RoundToStartOfTheDay rounds to the
        /// end of the day.
        /// </summary>
        public enum DateRoundingOptions
        {
            RoundToStartOfTheDay = 1,
            RoundToEndOfTheDay = 2
        }
        /// <summary>
        /// Turns a boxed decimal into a long when it holds a whole number, otherwise null. The
        /// value is written with the current culture and parsed back with the same culture,
        /// allowing a decimal point but no sign. So 12.00m gives 12, 12.5m gives null because
        /// non-zero fraction digits fail the parse, and any negative value gives null. A non-null
        /// object that is not a boxed decimal makes the cast throw.
        /// </summary>
        public static long? ConvertDecimalToLong(object decimalValue)
        {
            // Null or an object whose text is empty, such as DBNull, gives null before the decimal
            // cast is tried.
            if ((decimalValue == null) || (decimalValue.ToString().Length == 0))
            {
                return null;
            }

            long longValue;
            if (Int64.TryParse(((decimal)decimalValue).ToString(), System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent, null, out longValue))
            {
                return longValue;
            }

            return null;
        }

        /// <summary>
        /// Keeps the calendar day and replaces the time with 00:00:00 for the start or 23:59:00 for
        /// the end (seconds stay zero); the new value's Kind is Unspecified.
        /// </summary>
        public static DateTime RoundDate(DateTime date, DateRoundingOptions dateRoundingOptions)
        {
            int hour;
            int minute;
            if (dateRoundingOptions == DateRoundingOptions.RoundToStartOfTheDay)
            {
                hour = 0;
                minute = 0;
            }
            else
            {
                hour = 23;
                minute = 59;
            }
            return new DateTime(date.Year, date.Month, date.Day, hour, minute, 0);
        }

        /// <summary>
        /// Two nulls count as similar and exactly one null does not; otherwise only the calendar
        /// day is compared, so different times on the same day match.
        /// </summary>
        public static bool DatesAreSimilar(DateTime? date1, DateTime? date2)
        {
            if ((!date1.HasValue) && (!date2.HasValue))
            {
                return true;
            }
            if ((!date1.HasValue) || (!date2.HasValue))
            {
                return false;
            }
            return ((DateTime)date1).Date == ((DateTime)date2).Date;
        }

        /// <summary>
        /// Uses the order and separator from the current settings; the separator setting is
        /// converted to a string here.
        /// </summary>
        public static string ConvertDateToStr(DateTime dateTime)
        {
            return ConvertDateToStr(dateTime, Settings.Settings.CurrSettings.DisplayedDateFormat, Convert.ToString(Settings.Settings.CurrSettings.DateSeparator));
        }

        /// <summary>
        /// All three parts come from a DateTime, so none of them is ever blanked.
        /// </summary>
        public static string ConvertDateToStr(DateTime dateTime, US_European_DateFormat dateFormat, string dateSeparator)
        {
            return ConvertDateToStr(dateTime.Year, dateTime.Month, dateTime.Day, dateFormat, dateSeparator);
        }

        /// <summary>
        /// Builds the text from up to three nullable parts. US is month-day-year,
        /// EUROPEAN_DD_MM_YYYY is day-month-year, and any other format is year-month-day. Day and
        /// month are padded to two digits and the year is written as is. A missing part becomes
        /// blanks, two spaces or four for the year, so partial dates keep their width. Example:
        /// year 2011, month 3, day 7, US, "/" gives 03/07/2011, and with the day missing 03/
        /// /2011.
        /// </summary>
        protected static string ConvertDateToStr(int? year, int? month, int? day, US_European_DateFormat dateFormat, string dateSeparator)
        {
            //15 is just an approximation for the number of characters in the date in the worse cases scenario when dateSeparator is something like '--'.
            //Normally 10 characters should be enough.
            StringBuilder dateToStr = new StringBuilder(15);
            // Each pass picks one part by position; yearItem marks the year so it skips the
            // padding and gets the wider blank.
            for (int indexOfDateItem = 0; indexOfDateItem < 3; indexOfDateItem++)
            {
                int? dateItem = 0;
                bool yearItem = false;
                if (dateFormat == US_European_DateFormat.US_MM_DD_YYYY)
                {
                    if (indexOfDateItem == 0)
                    {
                        dateItem = month;
                    }
                    else if (indexOfDateItem == 1)
                    {
                        dateItem = day;
                    }
                    else
                    {
                        dateItem = year;
                        yearItem = true;
                    }
                }
                else if (dateFormat == US_European_DateFormat.EUROPEAN_DD_MM_YYYY)
                {
                    if (indexOfDateItem == 0)
                    {
                        dateItem = day;
                    }
                    else if (indexOfDateItem == 1)
                    {
                        dateItem = month;
                    }
                    else
                    {
                        dateItem = year;
                        yearItem = true;
                    }
                }
                else
                {
                    if (indexOfDateItem == 0)
                    {
                        dateItem = year;
                        yearItem = true;
                    }
                    else if (indexOfDateItem == 1)
                    {
                        dateItem = month;
                    }
                    else
                    {
                        dateItem = day;
                    }
                }

                // Separators go only between parts, never before the first; a null or empty
                // separator runs the parts together, e.g. 03072011.
                if ((indexOfDateItem > 0) && (dateSeparator != null) && (dateSeparator != string.Empty))
                {
                    dateToStr.Append(dateSeparator);
                }

                if (!dateItem.HasValue)
                {
                    dateToStr.Append("  ");
                    if (yearItem)
                    {
                        dateToStr.Append("  ");
                    }
                }
                else
                {
                    // Values below 10 get a leading zero, so 3 becomes 03; values of 10 and above
                    // are written in full.
                    if (!yearItem)
                    {
                        if ((int)dateItem < 10)
                        {
                            dateToStr.Append("0");
                        }
                    }
                    dateToStr.Append(dateItem);
                }
            }

            return dateToStr.ToString();
        }
        /// <summary>
        /// Result of TryParseDate: Empty for blank input or input with no positive number, Invalid
        /// when numbers were found but do not form a real date in range, Valid otherwise.
        /// </summary>
        public enum DateValidityStatus
        {
            Empty,
            Invalid,
            Valid
        }

        /// <summary>
        /// Reads and re-renders in the current settings' order, with the settings' separator in the
        /// rendered text.
        /// </summary>
        public static DateValidityStatus TryParseDate(string dateStr, out DateTime parsedDate, out string parsedDateToStr, out int? parsedMonth, out int? parsedDay, out int? parsedYear)
        {
            return TryParseDate(dateStr, Settings.Settings.CurrSettings.DisplayedDateFormat, Settings.Settings.CurrSettings.DisplayedDateFormat, Convert.ToString(Settings.Settings.CurrSettings.DateSeparator), out parsedDate, out parsedDateToStr, out parsedMonth, out parsedDay, out parsedYear);
        }
        /// <summary>
        /// Reads in one order and renders in another. parsedDateToStr is built from the parts that
        /// were found even when the result is Invalid or Empty, so partial input keeps its pieces.
        /// Example: "11/03" read and written as EUROPEAN_DD_MM_YYYY with "/" gives "11/03/    " and
        /// Invalid.
        /// </summary>
        public static DateValidityStatus TryParseDate(string dateStr, US_European_DateFormat dateFormat_Input, US_European_DateFormat dateFormat_Output, string dateSeparator_Output, out DateTime parsedDate, out string parsedDateToStr, out int? parsedMonth, out int? parsedDay, out int? parsedYear)
        {
            parsedDateToStr = string.Empty;

            DateValidityStatus dateValid = TryParseDate(dateStr, dateFormat_Input, out parsedDate, out parsedMonth, out parsedDay, out parsedYear);
            parsedDateToStr = ConvertDateToStr(parsedYear, parsedMonth, parsedDay, dateFormat_Output, dateSeparator_Output);

            return dateValid;
        }
        /// <summary>
        /// True only for Valid, so Empty and Invalid both give false, with parsedDate left at
        /// default(DateTime).
        /// </summary>
        public static bool TryParseDate(string dateStr, out DateTime parsedDate)
        {
            int? parsedMonth;
            int? parsedDay;
            int? parsedYear;

            return TryParseDate(dateStr, Settings.Settings.CurrSettings.DisplayedDateFormat, out parsedDate, out parsedMonth, out parsedDay, out parsedYear) == DateValidityStatus.Valid;
        }

        public static bool TryParseDate(string dateStr, US_European_DateFormat dateFormat, out DateTime parsedDate)
        {
            int? parsedMonth;
            int? parsedDay;
            int? parsedYear;

            return TryParseDate(dateStr, dateFormat, out parsedDate, out parsedMonth, out parsedDay, out parsedYear) == DateValidityStatus.Valid;
        }
        /// <summary>
        /// Scans the text once, collecting runs of digits. Any non-digit ends a run, so any
        /// separator works and repeated separators are skipped. Runs are assigned to day, month and
        /// year by dateFormat, and then all three are range-checked. Example: "11/03/2011" as
        /// EUROPEAN_DD_MM_YYYY gives day 11, month 3, year 2011 and Valid; as US it gives month 11
        /// and day 3.
        /// </summary>
        public static DateValidityStatus TryParseDate(string dateStr, US_European_DateFormat dateFormat, out DateTime parsedDate, out int? parsedMonth, out int? parsedDay, out int? parsedYear)
        {
            DateValidityStatus dateValid = DateValidityStatus.Invalid;
            parsedMonth = null;
            parsedDay = null;
            parsedYear = null;
            // -1 marks a part not yet found; it fails every range check below and is never copied
            // to the out parameters.
            int year = -1;
            int month = -1;
            int day = -1;
            if (string.IsNullOrEmpty(dateStr))
            {
                dateValid = DateValidityStatus.Empty;
            }
            else
            {
                //Example: 11/03/2011
                int dateItemCount = 0;
                int charArrayIndex = 0;
                // Digits of the current run; the index check stops a long run from writing past
                // the ten slots, and such a run ends the scan anyway once it closes with more than
                // four digits.
                char[] digitArr = new char[10];

                int lastCharIndex = dateStr.Length - 1;
                for (int indexOfCurrChar = 0; indexOfCurrChar < dateStr.Length; indexOfCurrChar++)
                {
                    char currChar = dateStr[indexOfCurrChar];
                    // A non-digit closes the current run, and so does the last character, so a
                    // number at the very end is still counted.
                    bool currCharIsNumber = char.IsNumber(currChar);
                    bool currCharIsLast = !currCharIsNumber;

                    if (currCharIsNumber && (charArrayIndex < digitArr.Length))
                    {
                        digitArr[charArrayIndex++] = currChar;
                    }

                    if (currCharIsLast || (indexOfCurrChar == lastCharIndex))
                    {
                        if (charArrayIndex > 0) //We found a number
                        {
                            // A run of five or more digits stops parsing without being assigned,
                            // and parts found before it are kept, so "11/03/20111" has no year and
                            // is Invalid.
                            if (charArrayIndex > 4) //Too big for year
                            {
                                break;
                            }

                            // The first run is the month for US, the day for EUROPEAN_DD_MM_YYYY,
                            // or the year for EUROPEAN_YYYY_MM_DD. The second run is the day for
                            // US and the month otherwise, and the third is the day for year-first
                            // and the year otherwise.
                            int currDateItem = int.Parse(new string(digitArr, 0, charArrayIndex));
                            if (dateItemCount == 0)
                            {
                                if (dateFormat == US_European_DateFormat.US_MM_DD_YYYY)
                                {
                                    month = currDateItem;
                                }
                                else if (dateFormat == US_European_DateFormat.EUROPEAN_DD_MM_YYYY)
                                {
                                    day = currDateItem;
                                }
                                else if (dateFormat == US_European_DateFormat.EUROPEAN_YYYY_MM_DD)
                                {
                                    year = currDateItem;
                                }
                            }
                            else if (dateItemCount == 1)
                            {
                                if (dateFormat == US_European_DateFormat.US_MM_DD_YYYY)
                                {
                                    day = currDateItem;
                                }
                                else
                                {
                                    month = currDateItem;
                                }
                            }
                            else if (dateFormat == US_European_DateFormat.EUROPEAN_YYYY_MM_DD)
                            {
                                day = currDateItem;
                            }
                            else
                            {
                                year = currDateItem;
                            }

                            dateItemCount++;
                            charArrayIndex = 0;
                            // Three parts end the scan, so trailing text such as a time after the
                            // year is ignored.
                            if (dateItemCount == 3)
                            {
                                break;
                            }
                        }
                    }
                }

                // The year must lie within the Settings bounds, the month within 1-12 and the day
                // within 1-31; a missing part (-1) fails here and the status stays Invalid.
                if ((year >= Settings.Settings.MIN_VALID_YEAR) && (year <= Settings.Settings.MAX_VALID_YEAR) &&
                    (month >= 1) && (month <= 12) &&
                    (day >= 1) && (day <= 31))
                {
                    // February takes day 29 only when the parsed year is a leap year.
                    if (month == 2)
                    {
                        if (((day <= 28)) || ((day == 29) && DateTime.IsLeapYear(year)))
                        {
                            dateValid = DateValidityStatus.Valid;
                        }
                    }
                    else
                    {
                        if (day <= 30)
                        {
                            dateValid = DateValidityStatus.Valid;
                        }
                        else
                        {
                            // Day 31 needs a 31-day month. Subtracting 7 from August onward makes
                            // exactly those months odd: 1, 3, 5 and 7 stay odd and 8, 10 and 12
                            // become 1, 3 and 5, while 4 and 6 and also 9 and 11 (which become 2
                            // and 4) are even and rejected.
                            int monthValue = month;
                            if (monthValue >= 8)
                            {
                                monthValue -= 7;
                            }

                            if ((monthValue & 1) == 1)
                            {
                                dateValid = DateValidityStatus.Valid;
                            }
                        }
                    }
                }
            }

            // Parts are reported only when positive, so a missing part or a zero stays null even
            // on Invalid; the re-rendering overload uses them to show partial input again.
            if (day > 0)
            {
                parsedDay = day;
            }
            if (month > 0)
            {
                parsedMonth = month;
            }
            if (year > 0)
            {
                parsedYear = year;
            }

            if (dateValid == DateValidityStatus.Valid)
            {
                parsedDate = new DateTime(year, month, day);
            }
            else
            {
                parsedDate = new DateTime();
                // A failed parse with no positive part, or with a parsed year of exactly 2, is
                // returned as Empty instead of Invalid; parsedDate is default(DateTime) whenever
                // the date is not Valid.
                if (!(parsedDay.HasValue || parsedMonth.HasValue || parsedYear.HasValue) || (parsedYear == 2))
                {
                    dateValid = DateValidityStatus.Empty;
                }
            }
            return dateValid;
        }

        /// <summary>
        /// Matches names exactly and case-sensitively; null or empty text and an unknown name both
        /// give null, otherwise the boxed enum value is returned.
        /// </summary>
        public static object GetEnumValueByName(string enumValueName, Type enumType)
        {
            if (string.IsNullOrEmpty(enumValueName))
            {
                return null;
            }
            Array types = Enum.GetValues(enumType);
            foreach (object o in types)
            {
                if (string.Compare(o.ToString(), enumValueName, false) == 0)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the member whose integer value equals enumItemToFind, or null if none does.
        /// </summary>
        public static object GetEnumValue(int enumItemToFind, Type enumType)
        {
            Array types = Enum.GetValues(enumType);
            return GetEnumValue(enumItemToFind, types);
        }

        public static object GetEnumValue(int enumItemToFind, Array enumValues)
        {
            foreach (object o in enumValues)
            {
                // Each value is unboxed as int, so the enum's underlying type must be int, or the
                // cast throws.
                if ((int)o == enumItemToFind)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Each Description holds display text and pattern separated by '|', the pair form
        /// FileDialog.Filter reads; ShowFileDialog joins the chosen pairs with a further '|'.
        /// </summary>
        public enum FileDialogFilter
        {
            [Description(@"All Files (*.*)|*.*")]
            AllFiles,
            [Description(@"Microsoft Access 97-2003 Files (*.mdb)| *.mdb")]
            MS_Access_97_2003,
            [Description("Microsoft Access 2007 Files (*.accdb)| *.accdb")]
            MS_Access_2007,
            [Description("SPIROLA Request Files (*.spreq)| *.spreq")]
            SPIROLARequestFiles,
            [Description(@"Adobe PDF Files (*.pdf)|*.pdf")]
            PDFFiles,
            [Description(@"Image Files (*.bmp;*.jpeg;*.jpg;*.jpe;*.gif;*.tif;*.tiff;*.png)|*.bmp;*.jpeg;*.jpg;*.jpe;*.gif;*.tif;*.tiff;*.png")]
            ImageFiles,
            [Description(@"Text Documents (*.txt)|*.txt")]
            TextFiles,
            [Description(@"CSV Files (*.csv)|*.csv")]
            CSVFiles,
            [Description(@"XML Files (*.xml)|*.xml")]
            XMLFiles,
            [Description(@"SAS Files (*.sas)|*.sas")]
            SASFiles
        }

        /// <summary>
        /// Returns a member's display text: its Description if it has one, else its name. When the
        /// first description is a RaceDescriptionAttribute, the one whose RaceFormat matches the
        /// current settings is used, with the first description as fallback. The value must be a
        /// single named member, since GetField finds no field for a combined flags value.
        /// </summary>
        public static string EnumToString(Enum enumValue)
        {
            FieldInfo fi = enumValue.GetType().GetField(enumValue.ToString());
            // Attributes derived from DescriptionAttribute are returned too, which is how
            // RaceDescriptionAttribute entries reach the loop below.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return enumValue.ToString();
            }

            if (attributes[0] is RaceDescriptionAttribute)
            {
                for (int attributeIndex = 0; attributeIndex < attributes.Length; attributeIndex++)
                {
                    RaceDescriptionAttribute raceDescriptionAttribute = attributes[attributeIndex] as RaceDescriptionAttribute;
                    if ((raceDescriptionAttribute != null) && (raceDescriptionAttribute.RaceFormat == Settings.Settings.CurrSettings.CurrRaceFormat))
                    {
                        return raceDescriptionAttribute.Description;
                    }
                }
            }
            return attributes[0].Description;
        }

        /// <summary>
        /// Captured once, when the class is first used: the primary screen's working area without
        /// taskbars. Later display changes are not seen here, and all clamping uses this one
        /// screen.
        /// </summary>
        private static System.Drawing.Rectangle _displayWorkingAreaRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

        /// <summary>
        /// Computes the top-left point: centred over openingForm, or over the working area when it
        /// is null, unless predefinedLocation gives the point directly. The point is then pulled
        /// inside the working area, right and bottom edges first. Example: working area 0,0
        /// 1920x1040, no opener and an 800x600 form give 560,220. A predefined 1500,100 for that
        /// form ends at 1120,100, since its right edge would reach 2300.
        /// </summary>
        public static System.Drawing.Point FindFormPosition(System.Windows.Forms.Form positionedForm, System.Windows.Forms.Form openingForm, Base_Lib.Drawing.NorvovikPoint predefinedLocation)
        {
            const int MIN_MARGIN = 0;

            int newPositionedFormX;
            int newPositionedFormY;

            int positionedFormWidth = positionedForm.Width;
            int positionedFormHeight = positionedForm.Height;

            int openingFormWidth;
            int openingFormHeight;
            int openingFormX;
            int openingFormY;
            if (openingForm != null)
            {
                openingFormWidth = openingForm.Width;
                openingFormHeight = openingForm.Height;

                openingFormX = openingForm.Location.X;
                openingFormY = openingForm.Location.Y;
            }
            else
            {
                openingFormWidth = _displayWorkingAreaRect.Width;
                openingFormHeight = _displayWorkingAreaRect.Height;

                openingFormX = _displayWorkingAreaRect.X;
                openingFormY = _displayWorkingAreaRect.Y;
            }
            if (predefinedLocation == null)
            {
                // Half the size difference centres the form, and the int cast truncates toward
                // zero, so a 101-pixel difference gives 50.
                newPositionedFormX = openingFormX + (int)(0.5 * (openingFormWidth - positionedFormWidth));
                newPositionedFormY = openingFormY + (int)(0.5 * (openingFormHeight - positionedFormHeight));
            }
            else
            {
                newPositionedFormX = predefinedLocation.X;
                newPositionedFormY = predefinedLocation.Y;

            }
            int newPositionedFormRightMargin = newPositionedFormX + positionedFormWidth;
            int newPositionedFormBottomMargin = newPositionedFormY + positionedFormHeight;

            // Right overflow wins over left: a form wider than the working area is aligned to the
            // right edge, and its X then lies left of the area. With MIN_MARGIN at 0 the margin
            // tests match the plain edge tests.
            if ((newPositionedFormRightMargin > _displayWorkingAreaRect.Right) || (_displayWorkingAreaRect.Right - newPositionedFormRightMargin < MIN_MARGIN))
            {
                newPositionedFormX = _displayWorkingAreaRect.Right - positionedFormWidth - MIN_MARGIN;
            }
            else if ((newPositionedFormX < _displayWorkingAreaRect.X) || (newPositionedFormX - _displayWorkingAreaRect.X < MIN_MARGIN))
            {
                newPositionedFormX = _displayWorkingAreaRect.X + MIN_MARGIN;

            }

            // The same rule holds vertically: bottom overflow is handled first, so a form taller
            // than the working area keeps its top above the area.
            if ((newPositionedFormBottomMargin > _displayWorkingAreaRect.Bottom) || (_displayWorkingAreaRect.Bottom - newPositionedFormBottomMargin < MIN_MARGIN))
            {
                newPositionedFormY = _displayWorkingAreaRect.Bottom - positionedFormHeight - MIN_MARGIN;
            }
            else if ((newPositionedFormY < _displayWorkingAreaRect.Y) || (newPositionedFormY - _displayWorkingAreaRect.Y < MIN_MARGIN))
            {
                newPositionedFormY = _displayWorkingAreaRect.Y + MIN_MARGIN;
            }

            return new System.Drawing.Point(newPositionedFormX, newPositionedFormY);
        }

        /// <summary>
        /// The form's current Width and Height feed the calculation, so they should be final before
        /// this runs.
        /// </summary>
        public static void PositionForm(System.Windows.Forms.Form positionedForm, System.Windows.Forms.Form openingForm, Base_Lib.Drawing.NorvovikPoint predefinedLocation)
        {
            positionedForm.Location = FindFormPosition(positionedForm, openingForm, predefinedLocation);
        }

        /// <summary>
        /// Returns the span in fractional years. Whole years come from the year difference, lowered
        /// by one when the end month comes before the start month. The rest is the days since the
        /// last anniversary divided by 365.25. Example: 15 March 1980 to 20 May 2010 has its
        /// anniversary on 15 March 2010, 66 days earlier, giving 30 + 66/365.25, about 30.18.
        /// </summary>
        public static float CalculateNumOfYearsMonthsBetweenDates(DateTime dateStart, DateTime dateEnd)
        {
            float numOfYearsMonths = dateEnd.Year - dateStart.Year;
            DateTime upperDate;

            int upperDateYear;
            if (dateStart.Month < dateEnd.Month)
            {
                upperDateYear = dateEnd.Year;
            }
            else if (dateStart.Month > dateEnd.Month)
            {
                // When the end month comes earlier in the year, the last anniversary falls in the
                // year before; e.g. 1 Oct 1980 to 1 May 2010 gives 29 years plus the 212 days
                // since 1 Oct 2009, about 29.58.
                numOfYearsMonths--;
                upperDateYear = dateEnd.Year - 1;
            }
            else
            {
                // When both dates are in the same month, no days are counted. The result is whole
                // years when the end day is on or after the start day, otherwise one year less
                // plus 11/12, e.g. 15 Jan 1980 to 10 Jan 2010 gives about 29.92.
                if ((dateEnd.Year > dateStart.Year) && (dateEnd.Day < dateStart.Day))
                {
                    //Example:
                    //dateStart: 01/01/1980
                    //dateEnd: 01/02/2010
                    //they both have the same month (1) but the day od the dateEnd is earlier in the month.
                    numOfYearsMonths = numOfYearsMonths - 1 + 11f / 12;
                }
                return numOfYearsMonths;
            }
            int upperDateMonth = dateStart.Month;
            int upperDateDay = dateStart.Day;
            // A 29 February start has no anniversary in a non-leap year, so 28 February stands in
            // and the DateTime constructor does not throw.
            if ((!System.DateTime.IsLeapYear(upperDateYear)) && (upperDateMonth == 2) && (upperDateDay == 29))
            {
                upperDateDay = 28;
            }
            upperDate = new DateTime(upperDateYear, upperDateMonth, upperDateDay);

            TimeSpan diff = dateEnd.Subtract(upperDate);
            double numOfDays = diff.TotalDays;
            numOfYearsMonths += (float)(numOfDays / 365.25);

            return numOfYearsMonths;
        }

        /// <summary>
        /// Shortens a path for display, keeping its start and end around "...". Null, or text
        /// shorter than the limit, comes back unchanged; text at the limit or longer is cut.
        /// Example: limit 20 keeps the first 7 and last 10 characters, 20 in all. The limit must be
        /// at least 6 so the head length is not negative.
        /// </summary>
        public static string CompactFilePath(string filePath, int maxLenOfFilePath)
        {
            if ((filePath == null) || (filePath.Length < maxLenOfFilePath))
            {
                return filePath;
            }

            int maxLenOfBreakdowns = maxLenOfFilePath >> 1;
            System.Text.StringBuilder breakDownStr = new System.Text.StringBuilder(maxLenOfFilePath);
            breakDownStr.Append(filePath.Substring(0, maxLenOfBreakdowns - 3));
            breakDownStr.Append("...");
            breakDownStr.Append(filePath.Substring(filePath.Length - maxLenOfBreakdowns));

            return breakDownStr.ToString();
        }

        /// <summary>
        /// Opens Windows Explorer: with isFile the containing folder opens with the file selected,
        /// otherwise the folder opens as the root. Embedded quotes are removed and the path is
        /// wrapped in quotes so spaces stay in one argument; null becomes an empty quoted path.
        /// </summary>
        public static void OpenFileFolder(string fileFolderPath, bool isFile)
        {
            //explorer /select,"D:\VS2011\SPIROLA\SPIROLA_App_GeneralSettings_Option_Window.cs" or explorer.exe /root,"D:\VS2011\SPIROLA"
            System.Text.StringBuilder explorerArgs = new System.Text.StringBuilder();
            if (isFile)
            {
                explorerArgs.Append("/select, ");
            }
            else
            {
                explorerArgs.Append("/root, ");
            }
            explorerArgs.Append("\"");
            explorerArgs.Append((fileFolderPath ?? string.Empty).Replace("\"", string.Empty));
            explorerArgs.Append("\"");

            // Process.Start returns at once and does not wait for Explorer.
            System.Diagnostics.Process.Start("explorer.exe", explorerArgs.ToString());
        }

        /// <summary>
        /// Offers both Access formats, preselects 97-2003 and allows a single selection.
        /// </summary>
        public static System.Windows.Forms.OpenFileDialog ShowOpenAccessFileDialog(string fileDialogTitle, string initialDirectory, string selectedFileName, out System.Windows.Forms.DialogResult dialogResult)
        {
            FileDialogFilter fileDialogFilter;
            FileDialogFilter[] fileDialogFilters = new FileDialogFilter[2];
            fileDialogFilter = FileDialogFilter.MS_Access_97_2003;
            fileDialogFilters[0] = fileDialogFilter;

            fileDialogFilter = FileDialogFilter.MS_Access_2007;
            fileDialogFilters[1] = fileDialogFilter;

            return ShowFileDialog(true, fileDialogTitle, initialDirectory, selectedFileName, fileDialogFilters, FileDialogFilter.MS_Access_97_2003, false, null, out dialogResult) as System.Windows.Forms.OpenFileDialog;
        }

        /// <summary>
        /// The single filter is both the only choice and the preselected one.
        /// </summary>
        public static System.Windows.Forms.OpenFileDialog ShowOpenFileDialog(string fileDialogTitle, string initialDirectory, string selectedFileName, FileDialogFilter fileDialogFilter, bool allowOpeningMultipleFiles, out System.Windows.Forms.DialogResult dialogResult)
        {
            return ShowOpenFileDialog(fileDialogTitle, initialDirectory, selectedFileName, new FileDialogFilter[] { fileDialogFilter }, fileDialogFilter, allowOpeningMultipleFiles, out dialogResult);
        }

        /// <summary>
        /// Returns null, with dialogResult set to DialogResult.None, when PromptForCloseFileDialog
        /// flagged the dialog while it was open.
        /// </summary>
        public static System.Windows.Forms.OpenFileDialog ShowOpenFileDialog(string fileDialogTitle, string initialDirectory, string selectedFileName, IEnumerable<FileDialogFilter> fileDialogFilters, FileDialogFilter preselectedFilter, bool allowOpeningMultipleFiles, out System.Windows.Forms.DialogResult dialogResult)
        {
            return ShowFileDialog(true, fileDialogTitle, initialDirectory, selectedFileName, fileDialogFilters, preselectedFilter, allowOpeningMultipleFiles, null, out dialogResult) as System.Windows.Forms.OpenFileDialog;
        }

        public static System.Windows.Forms.SaveFileDialog ShowSaveFileDialog(string fileDialogTitle, string initialDirectory, string selectedFileName, FileDialogFilter fileDialogFilter, bool allowOverwriting, out System.Windows.Forms.DialogResult dialogResult)
        {
            return ShowSaveFileDialog(fileDialogTitle, initialDirectory, selectedFileName, new FileDialogFilter[] { fileDialogFilter }, fileDialogFilter, allowOverwriting, out dialogResult);
        }

        /// <summary>
        /// With allowOverwriting false, an existing file name keeps the dialog open instead of
        /// leading to a replace prompt.
        /// </summary>
        public static System.Windows.Forms.SaveFileDialog ShowSaveFileDialog(string fileDialogTitle, string initialDirectory, string selectedFileName, IEnumerable<FileDialogFilter> fileDialogFilters, FileDialogFilter preselectedFilter, bool allowOverwriting, out System.Windows.Forms.DialogResult dialogResult)
        {
            return ShowFileDialog(false, fileDialogTitle, initialDirectory, selectedFileName, fileDialogFilters, preselectedFilter, null, allowOverwriting, out dialogResult) as System.Windows.Forms.SaveFileDialog;
        }

        /// <summary>
        /// Creates an open or save dialog, builds its filter, shows it modally and returns it so
        /// the caller can read FileName or FileNames. The dialog stays registered in
        /// _currentlyOpenedFileDialog while shown. If PromptForCloseFileDialog flagged it
        /// meanwhile, the stored callback runs after it closes and null is returned with
        /// DialogResult.None, whatever the user chose. The open path reads
        /// allowOpeningMultipleFiles.Value; for save, a null allowOverwriting means overwriting is
        /// allowed.
        /// </summary>
        private static FileDialog ShowFileDialog(bool isOpenFileDialog, string fileDialogTitle, string initialDirectory, string selectedFileName, IEnumerable<FileDialogFilter> fileDialogFilters, FileDialogFilter preselectedFilter, bool? allowOpeningMultipleFiles, bool? allowOverwriting, out System.Windows.Forms.DialogResult dialogResult)
        {
            FileDialog fileDialog;

            if (isOpenFileDialog)
            {
                // CheckFileExists makes the dialog refuse names of files that do not exist.
                fileDialog = new OpenFileDialog()
                {
                    Multiselect = allowOpeningMultipleFiles.Value,
                    CheckFileExists = true
                };
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // When overwriting is allowed the dialog asks before replacing; when not, the
                // prompt is off and the FileOk handler below blocks any existing name.
                bool allowOverwritingBool = (!allowOverwriting.HasValue) || (allowOverwriting.Value);
                if (allowOverwritingBool)
                {
                    saveFileDialog.OverwritePrompt = true;
                }
                else
                {
                    saveFileDialog.OverwritePrompt = false;
                }
                // FileOk fires when the user confirms; cancelling it shows the message and keeps
                // the dialog open so another name can be picked.
                saveFileDialog.FileOk += (object sender, System.ComponentModel.CancelEventArgs e) =>
                    {
                        if (!allowOverwritingBool && File.Exists(saveFileDialog.FileName))
                        {
                            e.Cancel = true;
                            CustomMessageBox.Show(string.Format("File '{0}' already exists and cannot be overwritten!{1}Please select a different file name.", Path.GetFileName(saveFileDialog.FileName), Environment.NewLine), "File exists...");
                        }
                    };
                fileDialog = saveFileDialog;
            }

            if (!string.IsNullOrEmpty(fileDialogTitle))
            {
                fileDialog.Title = fileDialogTitle;
            }

            // With an initial directory, only the file-name part of selectedFileName is kept so
            // the folder comes from InitialDirectory; without one, selectedFileName is passed
            // whole and may carry its own folder.
            string initialFileName = null;
            if (!string.IsNullOrEmpty(selectedFileName))
            {
                initialFileName = selectedFileName;
            }
            if (!string.IsNullOrEmpty(initialDirectory))
            {
                fileDialog.InitialDirectory = initialDirectory;
                if (!string.IsNullOrEmpty(initialFileName))
                {
                    initialFileName = Path.GetFileName(initialFileName);
                }
            }
            if (!string.IsNullOrEmpty(initialFileName))
            {
                fileDialog.FileName = initialFileName;
            }

            int fileDialogFilterCount = 0;
            // FilterIndex counts from 1. It stays at the first filter unless preselectedFilter is
            // in the list, and if it occurs more than once the last occurrence wins. Example:
            // MS_Access_97_2003 and MS_Access_2007 with MS_Access_2007 preselected give index 2.
            int preselectedFilterIndex = 1;
            StringBuilder filterStr = new StringBuilder(400);
            foreach (FileDialogFilter fileDialogFilter in fileDialogFilters)
            {
                if (fileDialogFilter == preselectedFilter)
                {
                    preselectedFilterIndex = fileDialogFilterCount + 1;
                }
                if (fileDialogFilterCount > 0)
                {
                    filterStr.Append("|");
                }
                // Each member adds its Description pair, so the filter reads
                // label|pattern|label|pattern and so on.
                filterStr.Append(EnumToString(fileDialogFilter));
                fileDialogFilterCount++;
            }
            fileDialog.Filter = filterStr.ToString();
            fileDialog.FilterIndex = preselectedFilterIndex;

            // Registering and resetting under the lock gives FileDialogIsOpened and
            // PromptForCloseFileDialog one consistent state, and clears any request left over from
            // an earlier dialog.
            lock (_synchObject)
            {
                _closeFileDialogRequested = false;
                _onFileDialogClosedParameters = null;
                _onFileDialogClosedDelegate = null;
                _currentlyOpenedFileDialog = fileDialog;
            }

            // ShowDialog blocks this thread until the dialog closes; the lock is not held
            // meanwhile, so other code can flag a close request.
            dialogResult = fileDialog.ShowDialog();

            lock (_synchObject)
            {
                _currentlyOpenedFileDialog = null;
                // A close request replaces the user's choice: the callback runs with its stored
                // parameters while the lock is held, and the dialog is dropped so callers get
                // null.
                if (_closeFileDialogRequested)
                {
                    if (_onFileDialogClosedDelegate != null)
                    {
                        _onFileDialogClosedDelegate(_onFileDialogClosedParameters);
                    }
                    fileDialog = null;
                    dialogResult = DialogResult.None;
                }

                _closeFileDialogRequested = false;
                _onFileDialogClosedParameters = null;
                _onFileDialogClosedDelegate = null;
            }

            return fileDialog;
        }

        /// <summary>
        /// Guards the static dialog fields below; every read and write of them in this class
        /// happens inside a lock on this object.
        /// </summary>
        protected static object _synchObject = new object();
        /// <summary>
        /// True from the moment ShowFileDialog registers its dialog until ShowDialog returns.
        /// </summary>
        public static bool FileDialogIsOpened
        {
            get
            {
                bool fileDialogIsOpened;
                lock (_synchObject)
                {
                    fileDialogIsOpened = (_currentlyOpenedFileDialog != null);
                }
                return fileDialogIsOpened;
            }
        }

        /// <summary>
        /// Callback run after a flagged dialog closes; it gets the parameters passed to
        /// PromptForCloseFileDialog.
        /// </summary>
        public delegate void OnFileDialogClosedDelegate(params object[] parameters);
        protected static FileDialog _currentlyOpenedFileDialog;
        /// <summary>
        /// Set by PromptForCloseFileDialog; ShowFileDialog acts on it and clears it after
        /// ShowDialog returns.
        /// </summary>
        protected static bool _closeFileDialogRequested = false;
        protected static object[] _onFileDialogClosedParameters;
        protected static OnFileDialogClosedDelegate _onFileDialogClosedDelegate;
        /// <summary>
        /// If a file dialog is showing, asks the user to close it, stores the callback and
        /// parameters for ShowFileDialog to run once it closes, and returns true. Otherwise it
        /// returns false and stores nothing. Only one request is kept, so a second call before the
        /// dialog closes replaces the first callback, and the message box is shown while the lock
        /// is held.
        /// </summary>
        public static bool PromptForCloseFileDialog(OnFileDialogClosedDelegate onFileDialogClosedDelegate, params object[] parameters)
        {
            bool promptForCloseFileDialog;
            lock (_synchObject)
            {
                if (_currentlyOpenedFileDialog == null)
                {
                    promptForCloseFileDialog = false;
                }
                else
                {
                    Base_Lib.UserControls.CustomMessageBox.Show("Please close the file dialog!", "File dialog should be closed...");
                    _closeFileDialogRequested = true;
                    _onFileDialogClosedDelegate = onFileDialogClosedDelegate;
                    _onFileDialogClosedParameters = parameters;
                    promptForCloseFileDialog = true;
                }
            }
            return promptForCloseFileDialog;
        }

        /// <summary>
        /// Draws the row's number (counted from 1) in its row header, in the styles' cell font.
        /// </summary>
        public static void DrawRowNumOnDataGridViewRowPostPaint(System.Windows.Forms.DataGridView dataGridView,
            Base_Lib.Styles.DataGridViewStyles dataGridViewStyles, DataGridViewRowPostPaintEventArgs e)
        {
            // e.RowBounds covers the whole row; narrowing it to RowHeadersWidth from its left edge
            // gives the header cell, in which the number is centred both ways.
            Rectangle rowHeaderBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, dataGridView.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridViewStyles.CellsStyle.Font, rowHeaderBounds,
                dataGridView.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        /// <summary>
        /// Shows each column's header text and current width, one per line, in a message box.
        /// </summary>
        public static void ShowGridViewColWidths(System.Windows.Forms.DataGridView dataGridView)
        {
            System.Text.StringBuilder colWidths = new System.Text.StringBuilder(2000);
            foreach (DataGridViewColumn curr in dataGridView.Columns)
            {
                colWidths.Append(curr.HeaderText + "=" + curr.Width + Environment.NewLine);
            }
            Base_Lib.UserControls.CustomMessageBox.Show(colWidths.ToString(), "Column widths", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// FormatText acts only on the first four values; the wording values fall to its lower-case
        /// branch there.
        /// </summary>
        public enum TextFormat
        {
            LowerCase = 1,
            UpperCase = 2,
            TitleCase = 3, //Capitalizes first letter of each word
            OnlyFirstLetterUppercase = 4,
            // Wordings of a name (as SessionRequestsTexts words the kinds of requests):
            Normal = 5, // plural, lower case
            Singular = 6,
            LongPlural = 7, // "sets of" the plural
            LongSingleLow = 8, // "a set of" the plural, lower case
            NameOfPluralItems = 9
        }
        /// <summary>
        /// Re-cases text one character at a time, keeping its length and spaces. UpperCase raises
        /// every character, TitleCase raises the first one after each space and at the start, and
        /// OnlyFirstLetterUppercase raises only the first non-space one. Every other value lowers
        /// all characters. Only the space character splits words, so a tab or hyphen starts no new
        /// word. Example: "hello  WORLD" gives "Hello  World" in TitleCase and "Hello world" in
        /// OnlyFirstLetterUppercase. Null text throws.
        /// </summary>
        public static string FormatText(string text, TextFormat textFormat)
        {
            System.Text.StringBuilder textBuilder = new System.Text.StringBuilder((text.Length));
            // Starts true so the first non-space character counts as a word start for TitleCase.
            bool isWhiteSpace = true;
            bool atLeastOneCharAppended = false;
            for (int charIndex = 0; charIndex < text.Length; charIndex++)
            {
                char currChar = text[charIndex];
                if (currChar == ' ')
                {
                    isWhiteSpace = true;
                }
                else
                {
                    if ((textFormat == TextFormat.UpperCase) ||
                        (!atLeastOneCharAppended && textFormat == TextFormat.OnlyFirstLetterUppercase) ||
                        (textFormat == TextFormat.TitleCase && isWhiteSpace == true))
                    {
                        currChar = char.ToUpper(currChar);
                    }
                    else
                    {
                        currChar = char.ToLower(currChar);
                    }
                    isWhiteSpace = false;
                    atLeastOneCharAppended = true;
                }
                textBuilder.Append(currChar);
            }
            return textBuilder.ToString();
        }

        /// <summary>
        /// Rebuilds a FontStyle from stored bits, adding each defined flag whose bit is set and
        /// dropping bits no flag covers. Regular is 0 and never matches, so 0 gives Regular.
        /// Example: 5 gives Bold | Underline, and so does 21, since 16 is no FontStyle flag.
        /// </summary>
        public static FontStyle GenerateFontStyleFromInt(int fontStyleInt)
        {
            FontStyle fontStyle = FontStyle.Regular;
            Array attributes = Enum.GetValues(typeof(FontStyle));
            foreach (object attrib in attributes)
            {
                if (((int)attrib & fontStyleInt) > 0)
                {
                    fontStyle |= (FontStyle)attrib;
                }
            }
            return fontStyle;
        }

        /// <summary>
        /// Lists the eight combinations of Bold, Italic and Underline as name=value pairs, each
        /// followed by "; ", e.g. "Bold with underline=5; "; Strikeout is left out.
        /// </summary>
        public static string FontStylesToString()
        {
            StringBuilder fontStylesStr = new StringBuilder();
            FontStyle fontStyle;
            for (int fontStyleIndex = 0; fontStyleIndex < 8; fontStyleIndex++)
            {
                string fontStyleName = "";
                if (fontStyleIndex == 0)
                {
                    fontStyle = FontStyle.Regular;
                    fontStyleName = "Regular";
                }
                else if (fontStyleIndex == 1)
                {
                    fontStyle = FontStyle.Underline;
                    fontStyleName = "Regular with underline";
                }
                else if (fontStyleIndex == 2)
                {
                    fontStyle = FontStyle.Bold;
                    fontStyleName = "Bold";
                }
                else if (fontStyleIndex == 3)
                {
                    fontStyle = FontStyle.Bold | FontStyle.Underline;
                    fontStyleName = "Bold with underline";
                }
                else if (fontStyleIndex == 4)
                {
                    fontStyle = FontStyle.Italic;
                    fontStyleName = "Italic";
                }
                else if (fontStyleIndex == 5)
                {
                    fontStyle = FontStyle.Italic | FontStyle.Underline;
                    fontStyleName = "Italic with underline";
                }
                else if (fontStyleIndex == 6)
                {
                    fontStyle = FontStyle.Bold | FontStyle.Italic;
                    fontStyleName = "Bold italic";
                }
                else
                {
                    fontStyle = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline;
                    fontStyleName = "Bold italic with underline";
                }

                fontStylesStr.Append(fontStyleName);
                fontStylesStr.Append("=");
                fontStylesStr.Append((int)fontStyle);
                fontStylesStr.Append("; ");
            }

            return fontStylesStr.ToString();
        }

        /// <summary>
        /// Splits a size into whole points and a half-point marker that is 5 when the fraction is
        /// at least 0.5 and 0 otherwise, so 10.75 gives 10 and 5, and 10.25 gives 10 and 0. Sizes
        /// outside 8-28 return false with both parts 0.
        /// </summary>
        public static bool GetFontSizeParts(float fontSize, out int fontSizeIntPart, out int fontSizeFractPart)
        {
            fontSizeIntPart = 0;
            fontSizeFractPart = 0;
            if ((fontSize < 8f) || (fontSize > 28f))
            {
                return false;
            }

            fontSizeIntPart = (int)fontSize;
            fontSizeFractPart = 0;
            if (fontSize - fontSizeIntPart >= 0.5)
            {
                fontSizeFractPart = 5;
            }

            return true;
        }

        /// <summary>
        /// Copies the file next to itself under a name carrying the current local time, overwrites
        /// any file already there, and returns the copy's path. The time is DateTime.Now.ToString()
        /// in the current culture with ':' and '/' turned into '_', so spaces or dots remain;
        /// report.mdb becomes report_Backup(&lt;time&gt;).mdb. Two backups within the same second
        /// get the same name and the later one replaces the earlier.
        /// </summary>
        public static string BackupFile(string filePath)
        {
            string fileName = Path.GetFileName(filePath);
            string fileExtension = Path.GetExtension(fileName);
            string fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
            // This is the folder of filePath; for a bare file name it is empty, and Path.Combine
            // then leaves the backup path relative to the current directory.
            string directoryGUID = Path.GetDirectoryName(filePath);

            string currDateTimePartOfName = DateTime.Now.ToString().Replace(":", "_").Replace("/", "_");
            string fileBackupPath = Path.Combine(directoryGUID, string.Format("{0}_Backup({1}){2}", fileNameWithoutExt, currDateTimePartOfName, fileExtension));
            File.Copy(filePath, fileBackupPath, true);

            return fileBackupPath;
        }
    }
}
