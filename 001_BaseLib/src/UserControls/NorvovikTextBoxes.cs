/*
 * Text boxes whose font and text colour are pinned to shared style objects. Each property override
 * returns the style value from its getter and writes that same value to the base control from its
 * setter, so whatever a caller or designer assigns is replaced. The single-line and multi-line
 * subclasses pin Multiline in the same way. The error-message box pins the error-messages style
 * instead of the medium control style.
 */
using System.Drawing;
using System.Windows.Forms;
using Base_Lib.Styles;
using System.ComponentModel;
using ControlStyles = Base_Lib.Styles.ControlStyles;

namespace Base_Lib.UserControls
{
    /// <summary>
    /// Base text box that always applies the medium control style's font and text colour,
    /// whatever value is assigned.
    /// </summary>
    public class NorvovikTextBoxes : TextBox
    {
        public NorvovikTextBoxes()
        {
            // These assignments go through the overriding setters, which push the style's font and
            // colour into the base TextBox so the native control renders with them; the assigned
            // values themselves are ignored.
            Font = null;
            ForeColor = base.ForeColor;
        }

        /// <summary>
        /// Hidden from the property grid and left out of designer code, since any value set there
        /// would be overwritten by the setter anyway.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get { return ControlStyles.ControlsStyleMedium.Font; }
            set { base.Font = ControlStyles.ControlsStyleMedium.Font; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get { return ControlStyles.ControlsStyleMedium.ForegroundColor; }
            set { base.ForeColor = ControlStyles.ControlsStyleMedium.ForegroundColor; }
        }
    }

    public class NorvovikSingleLineTextBox : NorvovikTextBoxes
    {
        public NorvovikSingleLineTextBox()
        {
            // The setter ignores the value and forces false, so this line only makes sure the base
            // control starts single-line.
            Multiline = false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public override bool Multiline
        {
            get { return base.Multiline; }
            // Any assignment, including true from a designer or caller, leaves the box
            // single-line.
            set { base.Multiline = false; }
        }
        protected static Size _minSize = new Size(0, 27);
        protected static Size _maxSize = new Size(0, 27);
        protected static Size _defaultSize = new Size(80, 27);
    }
    public class NorvovikMultiLineTextBox : NorvovikTextBoxes
    {
        public NorvovikMultiLineTextBox()
        {
            // Goes through the overriding setter, which stores true whatever value is given.
            Multiline = true;
        }
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Multiline
        {
            get { return base.Multiline; }
            set { base.Multiline = true; }
        }
    }
    public class NorvovikErrorMessageTextBox : TextBox
    {
        public NorvovikErrorMessageTextBox()
        {
            // As in NorvovikTextBoxes, these assignments route through the overrides and push the
            // error-messages style's font and colour into the base control.
            Font = null;
            ForeColor = base.ForeColor;
            BackColor = Color.Wheat;
            // Multiline is needed for the scroll bars set next to be displayed, and the override
            // keeps it true afterwards.
            Multiline = true;
            ScrollBars = ScrollBars.Both;
        }

  
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override Font Font
        {
            get
            {
                return ControlStyles.ErrorMessagesStyle.Font;
            }
            set
            {
                // Discards the incoming value, so the error style's font always reaches the base
                // control.
                base.Font = ControlStyles.ErrorMessagesStyle.Font;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override Color ForeColor
        {
            get { return ControlStyles.ErrorMessagesStyle.ForegroundColor; }
            set { base.ForeColor = ControlStyles.ErrorMessagesStyle.ForegroundColor; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public override Color BackColor
        {
            get { return SystemColors.Control; }
            set { base.ForeColor = SystemColors.Control; }
        }

        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Multiline
        {
            get { return base.Multiline; }
            set { base.Multiline = true; }
        }

    }
}
