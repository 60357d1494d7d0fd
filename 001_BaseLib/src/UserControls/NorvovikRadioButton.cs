/*
 * Returns the shared medium control style's font and foreground colour from the Font and ForeColor
 * getters, whatever was assigned.
 */
using System.Drawing;

using static Base_Lib.Styles.ControlStyles;

namespace Base_Lib.UserControls
{
    public class NorvovikRadioButton : System.Windows.Forms.RadioButton
    {
        public NorvovikRadioButton()
        {
        }

        public override Font Font
        {
            get
            {
                return ControlsStyleMedium.Font;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return ControlsStyleMedium.ForegroundColor;
            }
        }
    }

}
