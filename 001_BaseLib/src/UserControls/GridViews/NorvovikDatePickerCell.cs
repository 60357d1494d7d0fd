/*
 * Date cell whose IsDatePickerCell is true, so editing uses the date picker control.
 */
using System.Windows.Forms;
using Base_Lib.Settings;

namespace Base_Lib.UserControls.GridViews
{
	public class NorvovikDatePickerCell : NorvovikDateTimeCell
	{
		protected override bool IsDatePickerCell
		{
			get
			{
				return true;
			}
		}
	}
}
