namespace CYLADOR.Library
{
	/// <summary>
	/// DataRows in a data table that have a byte field with a nullable YesNoValue enumeration can use Undefined to indicate that no value has been assigned yet.
	/// </summary>
	public enum YesNoValue
	{
		No=0,
		Yes=1,
		/// <summary>
		/// Undefined is -1, so it cannot be confused with the stored 0 and 1 values.
		/// </summary>
		Undefined = -1
	}
}
