using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StringFloatPair = System.Collections.Generic.KeyValuePair<string, float>;
using Base_Lib.UserControls;
using Base_Lib;
using System.Drawing;

namespace CYLADOR.RemovedClasses.QuestFixedSchema.Forms
{
    // Note
    // ----
    // In visual studio designer, not sure why, a c# control derived from an existing *.net* 
    // control doesn't open up the "text" property in the designer in the properties window for the control.
    // For disambiguity we have shadowed the base.Text property by the Text property.
    [Obsolete("This class is depricated. Use SpirolaMaskedNumericTextbox instead!")]
    public class SpirolaNumericTextbox : TextBox
    {
        protected int? _numericValue;
        protected float _minValue;
        protected bool _containsIntValues = true;
        /// <summary>
        /// One shared font for all instances; the Font override has no setter, so the font cannot
        /// be changed per control.
        /// </summary>
        protected static Font _font = Base_Lib.ObjectPools.Fonts.GetFont(10.0f, FontStyle.Regular);


        [System.ComponentModel.ReadOnly(true)]
        public override Font Font
        {
            get
            {
                return _font;
            }
        }

        protected float _maxValue = float.MaxValue;

        [System.ComponentModel.Browsable(false)]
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
        /// Text is rewritten only when the value actually changes, so setting the same value keeps
        /// any text the user typed.
        /// </summary>
        public int? NumericValue
        {
            get { return _numericValue; }
            set 
            {
                int? oldValue = NumericValue;
                _numericValue = value;
                if (oldValue != value)
                    SetTextOnValueChanged();
            }
        }

        protected virtual void SetTextOnValueChanged()
        {
                Text = (NumericValue == null) ? "" : NumericValue.ToString();
        }

        // If dbValue is null sets the numeric value to null otherwise
        // Suppose s is a valid non-null string representation of an integer.
        // Then if s is a legal representation of an integer sets the _numericValue
        // to s otherwise sets it to NULL.
        public void SetFromDBStringValue(object dbValue)
        {
            // A null, blank or non-integer value all leave the result null.
            int? value = null;

            if (dbValue != null)
            {
                string str = dbValue.ToString().Trim();
                int iValue =0;

                if (str != string.Empty)
                {
                    // The untrimmed string is parsed, but TryParse accepts leading and trailing
                    // whitespace by default, so " 12 " still gives 12.
                    if (Int32.TryParse(dbValue.ToString(), out iValue))
                        value = iValue;
                }
            }

            NumericValue = value;
        }


        #region C# Overriden Members

        public SpirolaNumericTextbox()
        {
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // An empty or whitespace-only entry clears the value instead of counting as an error.
            string str = Text == null ? "" : Text.Trim();

            if (str == string.Empty)
            {
                NumericValue = null;
                return;
            }


            int value;
            if (Int32.TryParse(str, out value))
            {
                // _minValue is never set here, so it stays 0 and values below zero are rejected;
                // "-1" fails while "0" is accepted.
                if (value >= _minValue)
                {
                    NumericValue = value;
                    return;
                }
            }

            // Non-integer text such as "1.5", or text beyond the int range, also ends up at this
            // message.
            CustomMessageBox.Show(
                  string.Format(
                    "The value of this field should be either empty, or it should be a whole non-negative number!{0}" +
                    "Press the escape button to discard the changes.",  Environment.NewLine), 
                    "Invalid input..."
                  );
            // Focus is pulled back so the user must correct the entry or press Escape.
            Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
                SetTextOnValueChanged();
        }
        #endregion C# Overriden Members

        public override string ToString()
        {
            return NumericValue == null ? "null" : NumericValue.Value.ToString();
        }

    }
}
