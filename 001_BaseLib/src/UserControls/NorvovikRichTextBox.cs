/*
 * Pins a rich text box's font to the shared medium control style. Its AppendText overloads add
 * text and then restyle only the added span.
 */
using System.Drawing;
using System.ComponentModel;
using static Base_Lib.Styles.ControlStyles;

namespace Base_Lib.UserControls
{
    public class NorvovikRichTextBox : System.Windows.Forms.RichTextBox
    {
        public NorvovikRichTextBox():base()
        {
            Font = null; // because we don't want that the designer saves this font
            ForeColor = base.ForeColor;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Font Font
        {
            get
            {
                return ControlsStyleMedium.Font;
            }
            // Any value, including the null from the constructor, is replaced by the style font.
            set
            {
                base.Font = ControlsStyleMedium.Font;
            }
        }

        /// <summary>
        /// Defaults the text colour to black.
        /// </summary>
        public void AppendText(string text, Font textFont)
        {
            AppendText(text, textFont, Color.Black);
        }

        /// <summary>
        /// Selects from the old end of the text to the new end and applies the font and colour
        /// there; the appended span stays selected afterwards.
        /// </summary>
        public void AppendText(string text, Font textFont, Color textColor)
        {
            int start = this.Text.Length;
            base.AppendText(text);
            this.Select(start, this.Text.Length - start);
            this.SelectionFont = textFont;
            this.SelectionColor = textColor;
        }
    }
}
