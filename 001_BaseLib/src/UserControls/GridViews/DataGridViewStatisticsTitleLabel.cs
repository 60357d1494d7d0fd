/*
 * A label whose Font and ForeColor always come from the shared DataGridViewStatitsticsLabelsStyle.
 * Only the getters are overridden, so values assigned through the inherited setters reach the base
 * control but are never returned.
 */
using System.Windows.Forms;
using static Base_Lib.Styles.ControlStyles;
using System.ComponentModel;
using System.Drawing;

namespace Base_Lib.UserControls.GridViews
{
    public class DataGridViewStatisticsTitleLabel : Label
    {
        public DataGridViewStatisticsTitleLabel()
        {
        }

        [ReadOnly(true)]
        public override Font Font
        {
            get
            {
                return DataGridViewStatitsticsLabelsStyle.Font;
            }
        }

        [ReadOnly(true)]
        public override Color ForeColor
        {
            get
            {
                return DataGridViewStatitsticsLabelsStyle.ForegroundColor;
            }
        }
    }
}
