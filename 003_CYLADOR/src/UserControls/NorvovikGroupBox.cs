/*
 * A group box whose Font and ForeColor getters return the GroupBoxStyle values from the shared
 * settings; since only the getters are overridden, a value assigned to either property is stored
 * in base but never returned by the getter.
 */
using System.Drawing;
using System.Windows.Forms;
using CYLADOR;

namespace CYLADOR.UserControls
{
    public class NorvovikGroupBox : GroupBox
    {
        public NorvovikGroupBox()
        {

        }

        public override Font Font
        {
            get
            {
                return NorvovikSettings.Settings.ControlStyles.GroupBoxStyle.Font;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return NorvovikSettings.Settings.ControlStyles.GroupBoxStyle.ForegroundColor;
            }
        }
    }
}
