/*
 * Makes a list box always use the font and foreground colour of the medium control style from the
 * settings.
 */
using System.Drawing;
using System.ComponentModel;

namespace CYLADOR.UserControls
{
    public class SpirolaListBox : System.Windows.Forms.ListBox
    {
        public SpirolaListBox()
        {
            // Assigning any value runs the overriding setters, which push the style font and
            // colour into the base control; the values given here are discarded.
            Font = null;
            ForeColor = base.ForeColor;
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so forms never save a
        /// font that would be ignored anyway.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get
            {
                return SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.Font;
            }
            set
            {
                base.Font = SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.Font;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                return SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.ForegroundColor;
            }
            set
            {
                base.ForeColor = SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.ForegroundColor;
            }
        }
    }
}
