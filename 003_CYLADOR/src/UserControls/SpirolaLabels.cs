using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYLADOR.UserControls
{
/// <summary>
/// A Medium-sized Label for Spirola.
/// </summary>
internal class SpirolaLabel_M : Label
{
	/// <summary>
	/// Constructor
	/// </summary>
	public SpirolaLabel_M() : base()
	{
	}

	/// <summary>
	/// Hardcodes the Font used in the Control.
	/// </summary>
	[ReadOnly(true)]
	public override Font Font
	{
		get
		{
			// Getter only, so the designer and callers cannot change the font; every instance
			// shows the shared medium label style, read on each access.
			return CYLADOR.SpirolaSettings.Settings.ControlStyles.LabelsStyleMedium.Font;
		}
	}

	/// <summary>
	/// Hardcodes the ForeColor used in the Control.
	/// </summary>
	[ReadOnly(true)]
	public override Color ForeColor
	{
		get
		{
			// The colour comes from the medium controls style, not the labels style that supplies
			// the font.
			return CYLADOR.SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.ForegroundColor;
		}
	}
}

/// <summary>
/// A Medium-sized Label for Spirola.
/// </summary>
internal class SpirolaLabelValue_M : Label
{
	/// <summary>
	/// Constructor
	/// </summary>
	public SpirolaLabelValue_M() : base()
	{
	}

	/// <summary>
	/// Hardcodes the Font used in the Control.
	/// </summary>
	[ReadOnly(true)]
	public override Font Font
	{
		get
		{
			// Unlike SpirolaLabel_M, the font is taken from the medium controls style, so value
			// labels match the input controls.
			return CYLADOR.SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.Font;
		}
	}

	/// <summary>
	/// Hardcodes the ForeColor used in the Control.
	/// </summary>
	[ReadOnly(true)]
	public override Color ForeColor
	{
		get
		{
			return CYLADOR.SpirolaSettings.Settings.ControlStyles.ControlsStyleMedium.ForegroundColor;
		}
	}
}


} //end of namespace CYLADOR.UserControls
