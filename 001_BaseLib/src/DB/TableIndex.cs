/*
 * Describes an index on a single column of a table. The name, table and column are fixed by the
 * constructor, while uniqueness, primary-key status, clustering and fill factor can be changed
 * afterwards through settable properties.
 */
using Base_Lib.ExceptionHandling;

namespace Base_Lib.DB
{
	/// <summary>
	/// Summary description for TableIndex.
	/// </summary>
	public class TableIndex
	{
		#region Class Data...
		protected string _indexName;
		protected string _tableName;
		protected string _columnName;
		protected bool _isUniqueIndex = false;
		protected bool _isPrimaryKey = false;
		protected bool _isClustered = false;
		protected double _fillFactor = 50; // 50% is the default!
		#endregion Class Data...

		#region Constructors...
		/// <summary>
		/// The new index starts as not unique, not primary key and not clustered, with a fill
		/// factor of 50.
		/// </summary>
		public TableIndex(string indexName, string tableName, string columnName)
		{
			_indexName = indexName;
			_tableName = tableName;
			_columnName = columnName;
		}
        #endregion Constructors...

        #region Properties...
        public string IndexName
		{
			get
			{
				return _indexName;
			}
		}

		public string TableName
		{
			get
			{
				return _tableName;
			}
		}

		public string ColumnName
		{
			get
			{
				return _columnName;
			}
		}

		public bool IsUniqueIndex
		{
			get
			{
				return _isUniqueIndex;
			}
			set
			{
				_isUniqueIndex = value;
			}
		}

		public bool IsPrimaryKey
		{
			get
			{
				return _isPrimaryKey;
			}
			set
			{
				_isPrimaryKey = value;
			}
		}

		public bool IsClustered
		{
			get
			{
				return _isClustered;
			}
			set
			{
				_isClustered = value;
			}
		}

		/// <summary>
		/// Nothing checks the range, so any double can be stored.
		/// </summary>
		public double FillFactor
		{
			get
			{
				return _fillFactor;
			}
			set
			{
				_fillFactor = value;
			}
		}
        #endregion Properties...
    }
}
