// used to create custom CheckBox with specific font and colors from Settings

using System.Drawing;
using System.Windows.Forms;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.UserControls
{
    /// <summary>
    /// Custom CheckBox for additional font and color settings.
    /// </summary>
    public class SpirolaCheckBox : CheckBox
    {
        public SpirolaCheckBox()
            : base() {}

        /// <summary>
        /// Only a getter is overridden, so assigning Font has no visible effect; the shared style
        /// always wins.
        /// </summary>
        public override Font Font { 
			get { return Settings.ControlStyles.ControlsStyleMedium.Font; } 
			}
        public override Color ForeColor
        {
            get { return Settings.ControlStyles.ControlsStyleMedium.ForegroundColor; }
        }
    }

	/// <summary>
	/// Custom CheckBox with the label text style. Inherits from SpirolaCheckBox.
	/// </summary>
	public class SpirolaCheckBox_LabelStylText : SpirolaCheckBox
		{
		public SpirolaCheckBox_LabelStylText() : base() { }
		/// <summary>
		/// Only the font switches to the label style; ForeColor still comes from the medium control
		/// style.
		/// </summary>
		public override Font Font
			{
			get
				{
				return Settings.ControlStyles.LabelsStyleMedium.Font;
				}
			}
		}

}
