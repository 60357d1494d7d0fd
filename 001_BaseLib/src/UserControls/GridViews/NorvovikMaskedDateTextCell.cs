/*
 * Date cell whose IsDatePickerCell is false, so editing uses the masked text box.
 */
namespace Base_Lib.UserControls.GridViews
{
	public class NorvovikMaskedDateTextCell : NorvovikDateTimeCell
	{
		protected override bool IsDatePickerCell
		{
			get { return false; }
		}
	}
}
