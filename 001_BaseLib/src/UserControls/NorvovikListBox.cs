/*
 * A list box whose Font and ForeColor always come from the shared ControlsStyleMedium, and which
 * are hidden from the designer's property grid and serialization. Every setter ignores its
 * argument and writes the style value into the base control instead.
 */
using static Base_Lib.Styles.ControlStyles;
using System.ComponentModel;
using System.Drawing;

namespace Base_Lib.UserControls
{
    public class NorvovikListBox : System.Windows.Forms.ListBox
    {
        public NorvovikListBox()
        {
            // Both assignments run the overridden setters, which ignore the argument, so passing
            // null is harmless and the base control receives the style font and colour at
            // construction.
            this.Font = null;
            this.ForeColor = base.ForeColor;
        }

        #region Style

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get
            {
                return ControlsStyleMedium.Font;
            }
            set
            {
                base.Font = ControlsStyleMedium.Font;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                return ControlsStyleMedium.ForegroundColor;
            }
            set
            {
                base.ForeColor = ControlsStyleMedium.ForegroundColor;
            }
        }
        #endregion

    }
}
