/*
 * Declares a class with no fields, whose only member is an empty parameterless constructor.
 */
using System.Data.SqlClient;

namespace CYLADOR.Intervention.DAL
{
	public class TagTypeDao
	{
		#region Constructor
		public TagTypeDao()
		{
		}
		#endregion
	}
}
