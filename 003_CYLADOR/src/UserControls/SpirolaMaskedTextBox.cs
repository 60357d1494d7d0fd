/*
 * Reports the font and foreground colour of the medium control style instead of its own.
 */
using System.Drawing;

namespace CYLADOR.UserControls
{
    public class SpirolaMaskedTextBox : System.Windows.Forms.MaskedTextBox
    {
        public SpirolaMaskedTextBox()
        {
        }

        /// <summary>
        /// Only the getter is overridden, so assignments still reach the MaskedTextBox setter while
        /// reads return the style font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.Font;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.ForegroundColor;
            }
        }
    }
}
