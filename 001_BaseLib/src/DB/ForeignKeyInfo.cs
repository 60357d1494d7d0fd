/*
 * Describes one foreign key by its name, the referenced (primary key) table, the referencing table
 * and two column lists that pair up by index. The constructor copies the column arrays, so the
 * caller's later changes to its own arrays do not reach this object.
 */
using System;

using Base_Lib.ExceptionHandling;

namespace Base_Lib.DB
{
	/// <summary>
	/// Summary description for ForeignKeyInfo.
	/// </summary>
	public class ForeignKeyInfo
	{
		#region Class Variables...
		protected string _foreignKeyName;
		protected string _primaryKeyTableName;
		protected string _foreignKeyTableName;
		protected string[] _primaryKeyTableCols;
		protected string[] _foreignKeyTableCols;
		#endregion Class Variables...

		#region Constructors...
		/// <summary>
		/// Column i of primaryKeyTableCols pairs with column i of foreignKeyTableCols. If the
		/// lengths differ, ExceptionProcessor.ThrowSpirolsException is called before any field is
		/// set. Null arrays fail on Length.
		/// </summary>
		public ForeignKeyInfo(string foreignKeyName, string primaryKeyTableName, string foreignKeyTableName
			, string[] primaryKeyTableCols, string[] foreignKeyTableCols)
		{
		    if (primaryKeyTableCols.Length != foreignKeyTableCols.Length)
			    ExceptionProcessor.ThrowSpirolsException("String arrays primaryKeyTableCols and  foreignKeyTableCols" 
				    + " should have same number of elements!");

			_foreignKeyName = foreignKeyName;
			_primaryKeyTableName = primaryKeyTableName;
			_foreignKeyTableName = foreignKeyTableName;
			_primaryKeyTableCols = new string[primaryKeyTableCols.Length];
			// Both copies are sized by the primary key length, which the check above makes equal
			// to the foreign key length.
			_foreignKeyTableCols = new string[primaryKeyTableCols.Length];
			for (int colInd = 0; colInd < _primaryKeyTableCols.Length; colInd ++)
			{
			    _primaryKeyTableCols[colInd] = primaryKeyTableCols[colInd];
			    _foreignKeyTableCols[colInd] = foreignKeyTableCols[colInd];
			}
		}
        #endregion Constructors...

        #region Properties...
        public string ForeignKeyName
		{
			get
			{
				return _foreignKeyName;
			}
		}

		public string PrimaryKeyTableName
		{
			get
			{
				return _primaryKeyTableName;
			}
		}

		public string ForeignKeyTableName
		{
			get
			{
				return _foreignKeyTableName;
			}
		}

		/// <summary>
		/// Returns the internal array, so a caller that changes its elements changes this object.
		/// </summary>
		public string[] PrimaryKeyTableCols
		{
			get
			{
				return _primaryKeyTableCols;
			}
		}

		public string[] ForeignKeyTableCols
		{
			get
			{
				return _foreignKeyTableCols;
			}
		}
        #endregion Properties...
    }
}
