/*
 * Overrides the radio button above to read its font from the medium label style, keeping the
 * control-style text colour.
 */
using System.Drawing;

using static Base_Lib.Styles.ControlStyles;

namespace Base_Lib.UserControls
{
    public class NorvovikRadioButton_LabelStylText : NorvovikRadioButton
    {
        public NorvovikRadioButton_LabelStylText()
        {
        }

        public override Font Font
        {
            get
            {
                return LabelsStyleMedium.Font;
            }
        }
    }
}
