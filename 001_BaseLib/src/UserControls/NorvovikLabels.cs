using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static Base_Lib.Styles.ControlStyles;

namespace Base_Lib.UserControls
{
    /// <summary>
    /// Medium-sized label for captions: the labels style font in the controls style colour.
    /// </summary>
    public class NorvovikLabel_M : Label
    {
        [ReadOnly(true)]
        public override Font Font
        {
            get { return LabelsStyleMedium.Font; }
        }

        [ReadOnly(true)]
        public override Color ForeColor
        {
            get { return ControlsStyleMedium.ForegroundColor; }
        }
    }

    /// <summary>
    /// Medium-sized label for values, in the font of the input controls.
    /// </summary>
    public class NorvovikLabelValue_M : Label
    {
        [ReadOnly(true)]
        public override Font Font
        {
            get { return ControlsStyleMedium.Font; }
        }

        [ReadOnly(true)]
        public override Color ForeColor
        {
            get { return ControlsStyleMedium.ForegroundColor; }
        }
    }
}
