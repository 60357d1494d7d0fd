/*
 * Checkboxes that report their font and text colour from shared style objects: the base checkbox
 * takes both from the medium control style, and the label-styled subclass keeps that colour but
 * takes the medium label style's font.
 */
using System.Drawing;
using System.Windows.Forms;
using Base_Lib.Styles;
using ControlStyles = Base_Lib.Styles.ControlStyles;
namespace Base_Lib.UserControls
{
    public class NorvovikCheckBox : CheckBox
    {
        public NorvovikCheckBox():base (){}
        public override Font Font
        {
            get
            {
                return ControlStyles.ControlsStyleMedium.Font;
            }
        }
        public override Color ForeColor
        {
            get
            {
                return ControlStyles.ControlsStyleMedium.ForegroundColor;
            }
        }
    }
    public class NorvovikCheckBox_LabelStylText : NorvovikCheckBox
    {
        public NorvovikCheckBox_LabelStylText() : base() { }
        /// <summary>
        /// Overrides only the font; ForeColor is still inherited from the base checkbox.
        /// </summary>
        public override Font Font
        {
            get
            {
                return ControlStyles.LabelsStyleMedium.Font;
            }
        }
    }
}
