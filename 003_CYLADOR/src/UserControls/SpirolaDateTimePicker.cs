/*
 * A DateTimePicker whose Font and ForeColor always come from the medium control style in the
 * settings. The getters return the style values, and the setters ignore whatever is assigned and
 * push the style value into the base control instead.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CYLADOR.UserControls
{
    public class SpirolaDateTimePicker:DateTimePicker
    {
        /// <summary>
        /// Assigning through the overridden setters copies the style font and color into the base
        /// control as soon as it is created.
        /// </summary>
        public SpirolaDateTimePicker()
        {
            Font = null;
            ForeColor = base.ForeColor;
        }

        #region Overridden properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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
        #endregion
    }

}
