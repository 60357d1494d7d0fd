using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base_Lib.Settings;
using Base_Lib.Styles;

namespace Base_Lib.UserControls
{
	/// <summary>
	/// Date picker that always shows the short date format from the current settings and the medium
	/// control style.
	/// </summary>
	public class NorvovikDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		public NorvovikDateTimePicker()
		{
			// The Font and ForeColor setters ignore the given value and store the style values, so
			// assigning null here still sets the styled font.
			this.Font = (System.Drawing.Font)null;
			this.ForeColor = base.ForeColor;
			this.Format = System.Windows.Forms.DateTimePickerFormat.Custom;

			//have to set it ziemlich unten am ende in desionermode sonst wird nach dem ersten
			//setzen immer auch CustomFormat ausgeblendet. (hat den Grund dass MonthCalendarFont != null)
			if (this.DesignMode)
			{ 
				// Only in design mode; the comment above says setting it earlier makes the
				// designer hide CustomFormat after the first set.
				CustomFormat = Base_Lib.Settings.Settings.CurrSettings.ShortDateFormat;
			}
			// Mono draws no date for a Custom format without one (Windows draws its short date).
			base.CustomFormat = Base_Lib.Settings.Settings.CurrSettings.ShortDateFormat;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private System.Windows.Forms.DateTimePickerFormat Format
		{
			get { return DateTimePickerFormat.Custom; }
			set { base.Format = DateTimePickerFormat.Custom; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private string CustomFormat
		{
			get { return Base_Lib.Settings.Settings.CurrSettings.ShortDateFormat; }
			// The assigned value is ignored; the setter always reapplies the format from the
			// settings.
			set { base.CustomFormat = Base_Lib.Settings.Settings.CurrSettings.ShortDateFormat; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override System.Drawing.Font Font
		{
			// Always returns the style font, so a value set on the control is never reported back.
			get { return Base_Lib.Styles.ControlStyles.ControlsStyleMedium.Font; }
			set { base.Font = Base_Lib.Styles.ControlStyles.ControlsStyleMedium.Font; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			get { return Base_Lib.Styles.ControlStyles.ControlsStyleMedium.ForegroundColor; }
			set { base.ForeColor = Base_Lib.Styles.ControlStyles.ControlsStyleMedium.ForegroundColor; }
		}
	}
}
