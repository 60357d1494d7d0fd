/*
 * A masked text box whose Font and ForeColor always come from the shared ControlsStyleMedium. Both
 * properties are hidden from the designer, and their setters ignore the argument and store the
 * style value in the base control.
 */
using System;
using System.Windows.Forms;
using static Base_Lib.Styles.ControlStyles;
using System.ComponentModel;
using System.Drawing;

namespace Base_Lib.UserControls
{
    public class NorvovikMaskedTextBox : MaskedTextBox
    {
        public NorvovikMaskedTextBox()
        {
            // Pushes the style into the base control through the overridden setters, so null is
            // never stored as the font.
            this.Font = null;
            this.ForeColor = base.ForeColor;
        }

        /// <summary>
        /// Passes the mask to MaskedTextBox without running the style assignments made by the
        /// parameterless constructor.
        /// </summary>
        public NorvovikMaskedTextBox(String mask) : base(mask)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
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
    }
}
