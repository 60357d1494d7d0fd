/*
 * A TextBox that holds an optional whole number in NumericValue and shows it as editable text.
 * Setting the value rewrites the text through the overridable SetTextOnValueChanged. Leaving the
 * control parses the text back, with empty text giving null, and Escape restores the text from the
 * current value. SetFromDBStringValue loads the value from a database field.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CYLADOR.Library;
using ObjectPools = Base_Lib.ObjectPools;
using System.ComponentModel;

using CYLADOR.Temp;

namespace CYLADOR.UserControls
{
    public class SpirolaNumericTextbox : TextBox
    {
        #region Constructors
        public SpirolaNumericTextbox()
        {
        }
        #endregion

        #region Private and Protected fields 
        protected int? _numericValue;
        protected float _minValue = 0;

        protected bool _containsIntValues = true;
        protected float _maxValue = float.MaxValue;

        #endregion

        #region Properties
        /// <summary>
        /// Null means no value, and the text box then shows an empty string.
        /// </summary>
        public int? NumericValue
        {
            get
            {
                return this._numericValue;
            }

            set
            {
                int? currentValue = this.NumericValue;
                _numericValue = value;

                // The text is rewritten only when the value actually changes, so assigning an
                // equal value leaves the current text as it is.
                if (currentValue != NumericValue || (currentValue != null && currentValue != NumericValue))
                    SetTextOnValueChanged();
            }
        }
        #endregion

        #region Method to be overriden in child classes

        /// <summary>
        /// is executed whenever the value changes through assignment.
        /// </summary>
        /// 
        protected virtual void SetTextOnValueChanged()
        {
            base.Text = (this.NumericValue != null) ? (this.NumericValue.ToString()) : "";            
        }
        #endregion

        #region Public methods
        public void SetFromDBStringValue(Object dbValue) 
        {
            // Null, blank or non-integer input gives null: " 42 " gives 42, while "4.2" gives
            // null.
            int? numericValue = null;

            if (dbValue != null)
            {
                String strValue = dbValue.ToString().Trim();
                int tempValue;

                if (strValue != string.Empty && int.TryParse(strValue, out tempValue))
                    numericValue = tempValue;
            }

            this.NumericValue = numericValue;
        }

        #endregion


        #region overriden events
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            string textStr = (Text == null) ? "" : Text.Trim();

            if (textStr == string.Empty)
            {
                NumericValue = null;
                return;
            }
          
            int numericValue;

            // The text must parse as an int and be at least _minValue (0 by default), so "-3" or
            // "abc" fail and show the message.
            if ((int.TryParse(textStr, out numericValue)) && (numericValue >= this._minValue))
            {
                NumericValue = numericValue;
                return;
            }

            MessageBox.Show("The value of this field should be either empty, or it should be a whole non-negative number !" + Environment.NewLine
                + "Press the escape button to discard the changes.");

            // Focus is taken back, so the user has to correct the text or press Escape, which
            // restores the text from the last accepted value.
            this.Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Escape drops the typed text by rewriting it from NumericValue, which an invalid
            // entry on losing focus leaves unchanged.
            if (e.KeyCode == Keys.Escape)
                this.SetTextOnValueChanged();
        }

        public override string ToString()
        {
            return (this.NumericValue == null) ? "null" : this.NumericValue.Value.ToString();
        }
        #endregion

        #region overriden properties

        [Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// One static font is shared by all instances. Font has no setter override here, and its
        /// getter always returns this font.
        /// </summary>
        protected static Font _font = ObjectPools.Fonts.GetFont(10, FontStyle.Regular);
        
        [ReadOnly(true)]
        public override Font Font
        {
            get
            {
                return _font;
            }
        }
        #endregion
    }
}
