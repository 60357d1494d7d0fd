/*
 * A masked text box for dates whose mask is derived once, in the static constructor, from the
 * current settings' short date format and date separator, so every instance shares it. When the
 * box loses focus, ValidateDateMaskedTextbox checks the text, accepting an empty box or a parsable
 * date within the allowed year range and remembering its normalized text. Otherwise, the last
 * accepted text is restored, unless the control is set to keep focus and show an error.
 */
using System;
using System.Text;

using static Base_Lib.Styles.ControlStyles;
using System.ComponentModel;
using System.Windows.Forms;
using Base_Lib.Settings;

namespace Base_Lib.UserControls
{
    /// <summary>
    /// Description:    Create a masked textbox for date-time.
    /// </summary>
    public class NorvovikMaskedDateTimeTextBox : NorvovikMaskedTextBox
    {
        /// <summary>
        /// Guards InitDateMask so the masks are built only once; the flag is set only after both
        /// masks are assigned.
        /// </summary>
        protected static bool _masksInitialized = false;
        /// <summary>
        /// This initial value is replaced by InitDateMask before any instance is created, because
        /// the static constructor runs first.
        /// </summary>
        protected static String _dateMask = "00/00/0000";
        /// <summary>
        /// Holds the text of an empty box once spaces and underscores are stripped;
        /// ValidateDateMaskedTextbox compares against it to accept a blank date.
        /// </summary>
        protected static String _emptyDateMaskedValue = @"//";
        /// <summary>
        /// Holds the last accepted date text, which is restored into Text when an invalid entry is
        /// left without staying on the control.
        /// </summary>
        protected string _currDateToStr = string.Empty;
        protected bool _stayOnControlIfWrongDate;
        protected static Control _testOntrol = new Control();
        protected bool _allowsNull = false;
        protected String _displayName = "";


        /// <summary>
        /// Passes the mask built by the static constructor, which has run before this base call
        /// reads _dateMask.
        /// </summary>
        public NorvovikMaskedDateTimeTextBox()
            : base(_dateMask)
        {
            // Lets MaskedTextBox try to parse the entered text as a DateTime during its own
            // validation.
            this.ValidatingType    = typeof(DateTime);

        }

        static NorvovikMaskedDateTimeTextBox()
        {
            NorvovikMaskedDateTimeTextBox.InitDateMask();          
        }

        /// <summary>
        /// Builds the mask from the short date format: each d, M or y becomes a '0' digit slot, and
        /// each run of other characters collapses to one escaped date separator. For example "dd.MM.yyyy"
        /// with separator '.' gives "00\.00\.0000".
        /// </summary>
        protected static void InitDateMask()
        {
            if(_masksInitialized)
            {
                return;
            }

            // Collects one separator per run of non-digit characters, so it matches the text of an
            // empty box once blanks and prompts are removed.
            StringBuilder emptyDateMaskedValue = new StringBuilder();
            int maskInd = 0;

            // Each format character adds at most two mask characters, an escape and a separator,
            // so twice the format length is always enough.
            char[] mask = new char[Settings.Settings.CurrSettings.ShortDateFormat.Length * 2];
            bool lastAddedWasSep = false;
  
            for(int i = 0; i < Settings.Settings.CurrSettings.ShortDateFormat.Length; ++i)
            {
                char ch = Settings.Settings.CurrSettings.ShortDateFormat[i];
                char addCh;
                bool skipAddIfLastAddedWasSep = false;

                //'d', 'M' and 'y' are the day, month and year identifiers.
                //See Syste.Globalization.DateTimeFormatInfo.
                if(ch == 'd' || ch == 'M' || ch == 'y')
                {
                    addCh = '0';
                    skipAddIfLastAddedWasSep = false;
                }
                else
                {
                    addCh = Settings.Settings.CurrSettings.DateSeparator;
                    if(!lastAddedWasSep)
                    {
                        emptyDateMaskedValue.Append(addCh);
                    }
                    skipAddIfLastAddedWasSep = true;
                }
                               
                // Digit slots are always added, but a separator only when the previous character
                // was not one. For example, "yyyy-MM-dd" with separator '-' gives mask
                // 0000\-00\-00 and empty value "--", and in "dd. MM. yyyy" each ". " run yields a
                // single separator.
                if(!skipAddIfLastAddedWasSep || !lastAddedWasSep)
                {
                    if(skipAddIfLastAddedWasSep)
                    {
                        mask[maskInd++] = '\\';
                    }
                    mask[maskInd++] = addCh;
                }

                lastAddedWasSep = skipAddIfLastAddedWasSep;
            }

            // Only the filled part of the buffer forms the mask.
            _dateMask = new String(mask, 0, maskInd);
            _emptyDateMaskedValue = emptyDateMaskedValue.ToString();            
            _masksInitialized = true;
        }


        public string CurrDateToStr
        {
            get
            {
                return _currDateToStr;
            }
            // Sets both the remembered value and the displayed text, so a later invalid entry
            // reverts to this value.
            set
            {
                _currDateToStr = value;
                Text = value;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Validation runs after the base handling. A valid entry updates only the remembered
            // value, not Text.
            base.OnLostFocus(e);
            string enteredDateStr;

            if (ValidateDateMaskedTextbox(this, this.DisplayName, out enteredDateStr, _stayOnControlIfWrongDate))
            {
                _currDateToStr = enteredDateStr;
                return;
            }
            else 
            {
                if (!_stayOnControlIfWrongDate)
                {
                    this.Text = _currDateToStr;
                }
            }
        }

        public bool StayOnControlIfWrongDate
        {
            get { return _stayOnControlIfWrongDate; }
            set { _stayOnControlIfWrongDate = value; }
        }



        public static bool ValidateDateMaskedTextbox(MaskedTextBox maskedTextbox, string maskedTextBoxName, out string enteredDateStr, bool stayOnControl)
        {
            
            
            // Strips blanks and the default '_' prompt so that only typed digits and separators
            // remain; an untouched box then equals _emptyDateMaskedValue.
            enteredDateStr = maskedTextbox.Text.Replace(" ", "").Replace("_", "");

            if (enteredDateStr == _emptyDateMaskedValue)
            {
                // An empty box counts as valid and yields an empty string.
                enteredDateStr = string.Empty;
                return true;              
            }

            DateTime parsedDateTime;

            // Both a successful parse and the year bounds from Settings are required. The output
            // is reformatted by ConvertDateToStr rather than echoing the typed text.
            if(HelperFunctions.TryParseDate(enteredDateStr, out parsedDateTime) && parsedDateTime.Year >= Settings.Settings.MIN_VALID_YEAR && parsedDateTime.Year <= Settings.Settings.MAX_VALID_YEAR)
            {
                enteredDateStr = HelperFunctions.ConvertDateToStr(parsedDateTime);
                return true;
            }
            else
            {
                // With stayOnControl set, the user is told and focus returns to the box; otherwise
                // the failure is only reported through the return value.
                if(stayOnControl)
                {
                    CustomMessageBox.Show(string.Format("Please type a valid date for '{0}'!", maskedTextBoxName)
                                          , "Invalid input...");
                    maskedTextbox.Focus();
                }

                return false;
            }
        }

        protected bool AllowsNull
        {
            get { return _allowsNull; }
            set { _allowsNull = value; }
        } 
        
        public String DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        } 
    }    
}
