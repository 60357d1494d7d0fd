namespace Base_Lib.UserControls.GridViews
{
	/// <summary>
	/// The date editing controls of NorvovikDateTimeCell.
	/// </summary>
	public interface INorvovikDateTimeGridViewEditingControl
	{
		int EditingControlColIndex { get; set; }
	}
}
