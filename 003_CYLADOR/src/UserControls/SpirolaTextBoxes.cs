/*
 * Text boxes that always report and apply the font and foreground colour of the medium control
 * style. One subclass pins Multiline to false and the other pins it to true.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYLADOR.UserControls
{
    public class SpirolaTextBoxes : TextBox
    {
        public SpirolaTextBoxes()
        {
            // The setters below discard null and base.ForeColor; these assignments only copy the
            // style font and colour into the base TextBox.
            Font = null;
            ForeColor = base.ForeColor;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get
            {
                return SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.Font;
            }
            set
            {
                // Every assigned font is replaced by the style font, so a font changed in the
                // designer or in code has no effect.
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

    public class SpirolaSingleLineTextBox : SpirolaTextBoxes
    {
        protected static Size _minSize = new Size(0, 27);
        protected static Size _maxSize = new Size(0, 27);
        protected static Size _defaultSize = new Size(80, 27);

        public SpirolaSingleLineTextBox()
        {
            Multiline = false;
        }

        /// <summary>
        /// Hidden from serialization, with a DefaultValue that matches the forced value, so forms
        /// never store Multiline for this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public override bool Multiline
        {
            get
            {
                return base.Multiline;
            }
            set
            {
                // Any assignment, true included, sets Multiline to false, so the box always stays
                // single-line.
                base.Multiline = false;
            }
        }
    }

    public class SpirolaMultiLineTextBox : SpirolaTextBoxes
    {
        public SpirolaMultiLineTextBox()
        {
            Multiline = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public override bool Multiline
        {
            get
            {
                return base.Multiline;
            }
            set
            {
                // Because true is forced, code that sets Multiline to false still gets a
                // multi-line box.
                base.Multiline = true;
            }
        }
    }
}
