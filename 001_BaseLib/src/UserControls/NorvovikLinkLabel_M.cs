/*
 * Link label whose Font getter always returns the shared medium control style font; the property
 * is marked read-only for the designer.
 */
using System.ComponentModel;
using System.Drawing;

using ControlStyles = Base_Lib.Styles.ControlStyles;
using System.Windows.Forms;

namespace Base_Lib.UserControls
{
    public class NorvovikLinkLabel_M : LinkLabel
    {
        public NorvovikLinkLabel_M()
        {
        }

        [ReadOnly(true)]
        public override Font Font
        {
            get
            {
                return ControlStyles.ControlsStyleMedium.Font;
            }
        }
    }
}
