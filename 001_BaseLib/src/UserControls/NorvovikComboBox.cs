using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using static Base_Lib.Styles.ControlStyles;

namespace Base_Lib.UserControls
{
    /// <summary>
    /// Sets the style of the combo-box according to the combo-box style
    /// </summary>
    public class NorvovikComboBox : System.Windows.Forms.ComboBox
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public NorvovikComboBox()
        {
            // Assigning here goes through the override setters below, which store the style values
            // in the base so that base painting and layout use them too.
            this.Font = null;
            this.ForeColor = base.ForeColor;
        }
        #endregion Constructors

        #region Overriden Functions
        /// <summary>
        /// Gets and sets font for NorvovikComboBox
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Font Font
        {
            get { return ControlsStyleMedium.Font; }
            // The value passed in is ignored; the base always gets the medium control style font.
            set { base.Font = ControlsStyleMedium.Font; }
        }

        /// <summary>
        /// Gets and sets ForeColor for NorvovikComboBox
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            // Both attributes keep the designer from showing or serializing this value, since any
            // value it wrote back would be discarded.
            get { return ControlsStyleMedium.ForegroundColor; }
            set { base.ForeColor = ControlsStyleMedium.ForegroundColor; }
        }
        #endregion Overriden Functions
    }
}
