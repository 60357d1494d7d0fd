/*
 * Describes a database table, stored procedure or query by its type, schema and name, and keeps
 * those descriptions in a sorted, keyed collection. DatabaseTableInfo trims its inputs and builds
 * its display name once, in the constructor, wrapping the schema or name in square brackets when
 * they contain special characters. DatabaseTableInfosList files each entry under a key made by
 * GenerateKeyUsedInLists, and every lookup, add and remove builds that same key.
 * GetFirstTableWithNameMatch instead scans the values in key order, so it also accepts bracketed
 * or schema-qualified names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Base_Lib.DB
{
    /// <summary>
    /// Holds data about a table or a query in an ADO.Net database.
    /// </summary>
    public 
    class DatabaseTableInfo : ICloneable
    {
        #region Class' Constants
        /// <summary>
        /// Characters that force a schema or table name into square brackets in FullTableName; the
        /// set includes the space character.
        /// </summary>
        protected const string SPECIAL_CHARS_IN_OBJ_NAMES = "$ #.,;:&*@^!%&()+=\'\"<>/";
        /// <summary>
        /// These fields are set only in the constructor, except _metadata, so the cached strings
        /// below never go out of date.
        /// </summary>
        protected string _tableName = String.Empty;
        protected string _fullTableName = String.Empty;
        protected string _tableSchema = String.Empty;
        protected DataTable _metadata;
        protected DatabaseTableInfo.TableType _tableType;

        /// <summary>
        /// Built once by the constructor and returned unchanged by ToString.
        /// </summary>
        protected string _toString = String.Empty;

        #endregion Class' Constants

        #region Class Methods...
        #region Public Class Methods 
        /// <summary>
        /// Returns true as soon as any character of the name is in SPECIAL_CHARS_IN_OBJ_NAMES; null
        /// and empty names give false.
        /// </summary>
        public static bool ObjectNameContainsSpecialChars(string objectName)
        {
            if (objectName == null)
                return false;

            for (int idx = 0; idx < objectName.Length; idx++)
            {
                // Each character is taken as a one-character string so that it can be tested with
                // string.Contains.
                string currChar = objectName.Substring(idx, 1);

                if (SPECIAL_CHARS_IN_OBJ_NAMES.Contains(currChar) == true)
                    return true;
            }
            
            return false;
        }
        #endregion Public Class Methods
        #endregion Class Methods...

        #region Class' Types
        /// <summary>
        /// The Description attributes hold display text for each value; None is -1 and has an empty
        /// description.
        /// </summary>
        public enum TableType
        {
            [System.ComponentModel.Description("")]
            None = -1,
            [System.ComponentModel.Description("Table")]
            Table = 1,
            [System.ComponentModel.Description("Stored Procedure")]
            StoredProc = 2,
            [System.ComponentModel.Description("Query")]
            Query = 3
        }
        #endregion Class' Types

        #region Constructors and Destructor
        /// <summary>
        /// A null name or schema becomes an empty string and other values are trimmed, so the
        /// properties never return null. For example, schema "my schema" and name "Orders" give
        /// FullTableName "[my schema].Orders", while "[Order Details]" already starts and ends with
        /// brackets and is kept as it is.
        /// </summary>
        public DatabaseTableInfo(DatabaseTableInfo.TableType tableType, string tableName, string tableSchema)
        {
            _tableType = tableType;

            _tableName = tableName == null ? String.Empty : tableName.Trim();
            _tableSchema = tableSchema == null ? String.Empty : tableSchema.Trim();

            //Generate the value to be returned in ToString... This is done for performance reasons: 
            StringBuilder sb = new StringBuilder(100);
            // With no schema, FullTableName is just the table name, without a leading dot.
            if (TableSchema != String.Empty)
            {
                bool containsSpecialChars = ObjectNameContainsSpecialChars(TableSchema);

                if (containsSpecialChars == true)
                {
                    // Indexing is safe here because a name with a special character has at least
                    // one character.
                    if (TableSchema[0] != '[')
                        sb.Append("[");
                }

                sb.Append(TableSchema);

                if (containsSpecialChars == true)
                {
                    if (TableSchema[TableSchema.Length - 1] != ']')
                        sb.Append("]");
                }

                sb.Append(".");
            }

            // An empty table name has no special characters, so the indexing below is never
            // reached for it.
            bool tableOrColNameContainsSpecialChars = ObjectNameContainsSpecialChars(TableName);

            if (tableOrColNameContainsSpecialChars == true)
            {
                if (TableName[0] != '[')
                    sb.Append("[");
            }

            sb.Append(TableName);

            if (tableOrColNameContainsSpecialChars == true)
            {
                if (TableName[TableName.Length - 1] != ']')
                    sb.Append("]");
            }

            _fullTableName = sb.ToString();
            // The second builder starts from the finished full name and only appends the type
            // suffix.
            sb = new StringBuilder(sb.Length + 30);
            sb.Append(FullTableName);
            // Every type other than Table, including StoredProc and None, gets the ":Query"
            // suffix, so "dbo.Orders" as a query prints as "dbo.Orders:Query".
            if (TblType != TableType.Table)
            {
                sb.Append(":Query");
            }
            _toString = sb.ToString();
        }
        #endregion Constructors and Destructor

        #region Properties
        public DatabaseTableInfo.TableType TblType
        {
            get
            {
                return _tableType;
            }
        }

        public string TableName
        {
            get
            {
                return _tableName;
            }
        }

        public string FullTableName
        {
            get
            {
                return _fullTableName;
            }
        }

        public string TableSchema
        {
            get
            {
                return _tableSchema;
            }
        }

        /// <summary>
        /// Returns the string cached by the constructor instead of building it on each call.
        /// </summary>
        public override string ToString()
        {
            return _toString;
        }

        /// <summary>
        /// The only member that can be changed after construction; nothing else in this class reads
        /// it.
        /// </summary>
        public DataTable Metadata
        {
            get
            {
                return _metadata;
            }
            set
            {
                _metadata = value;
            }
        }
        #endregion Properties
        
        #region Methods
        public bool SimilarTo(DatabaseTableInfo tableInfo)
        {
            // Name and schema are compared ignoring case and brackets are not removed, so
            // "[Orders]" is not similar to "Orders". Metadata is ignored.
            return 0 == String.Compare(TableName, tableInfo.TableName, true)
                && 0 == String.Compare(TableSchema, tableInfo.TableSchema, true)
                && TblType == tableInfo.TblType;
        }
        #endregion Methods

        #region Implementation of ICloneable
        /// <summary>
        /// Builds a new instance from type, name and schema, so the copy has no Metadata.
        /// </summary>
        public object Clone()
        {
            return new DatabaseTableInfo(TblType, TableName, TableSchema);
        }
        #endregion Implementation of ICloneable Interface
    } //DatabaseTableInfo
    

    /// <summary>
    /// Keyed collection of DatabaseTableInfo entries, sorted by the key built in
    /// GenerateKeyUsedInLists.
    /// </summary>
    public 
    class DatabaseTableInfosList
    {
        #region Constructors...
        /// <summary>
        /// Starts with room for 20 entries; the list still grows past that.
        /// </summary>
        public DatabaseTableInfosList() : this(20)
        {
        }
        #endregion Constructors...

        #region Variables and Properties...
        /// <summary>
        /// The ignore-case comparer is in addition to the upper-casing in GenerateKeyUsedInLists.
        /// Because the list is sorted, names containing NORVOVIK come first in Keys and Values.
        /// </summary>
        protected SortedList<string, DatabaseTableInfo> _databaseTableInfos 
            = new SortedList<string, DatabaseTableInfo>(StringComparer.CurrentCultureIgnoreCase);
        
        #region Constructors...
        public DatabaseTableInfosList(int capacity)
        {
            _databaseTableInfos.Capacity = capacity;
        }
        #endregion Constructors...
        #endregion Variables and Properties...

        #region Methods...
        /// <summary>
        /// Looks up only an entry stored with an empty schema, because a schema changes the key.
        /// </summary>
        public bool TryGetValue(string tableName, out DatabaseTableInfo databaseTableInfo)
        {
            return TryGetValue(tableName, null, out databaseTableInfo);
        }

        public bool TryGetValue(string tableName, string tableSchema, out DatabaseTableInfo databaseTableInfo)
        {
            // Sets the out value first, so callers get null whenever the lookup fails.
            databaseTableInfo = null;

            // A null or empty table name gives a null key, and SortedList rejects null keys with
            // an ArgumentNullException.
            string tableKeyName = GenerateKeyUsedInLists(tableName, tableSchema);

            return _databaseTableInfos.TryGetValue(tableKeyName, out databaseTableInfo);
        }

        /// <summary>
        /// The key ignores the table type, so a table and a query with the same schema and name
        /// collide, and SortedList.Add throws ArgumentException for the second one.
        /// </summary>
        public void Add(DatabaseTableInfo databaseTableInfo)
        {
            string tableKeyName = GenerateKeyUsedInLists(databaseTableInfo.TableName, databaseTableInfo.TableSchema);

            _databaseTableInfos.Add(tableKeyName, databaseTableInfo);
        }

        public void Remove(DatabaseTableInfo databaseTableInfo)
        {
            string tableKeyName = GenerateKeyUsedInLists(databaseTableInfo.TableName, databaseTableInfo.TableSchema);
            // Removing an entry whose key is absent leaves the list unchanged.
            _databaseTableInfos.Remove(tableKeyName);
        }

        /// <summary>
        /// Like the one-argument TryGetValue, finds only entries without a schema.
        /// </summary>
        public bool ContainsTable(string tableName)
        {
            return ContainsTable(tableName, null);
        }

        public bool ContainsTable(string tableName, string tableSchema)
        {
            string tableKeyName = GenerateKeyUsedInLists(tableName, tableSchema);

            return _databaseTableInfos.ContainsKey(tableKeyName);
        }

        /// <summary>
        /// Returns the first entry of the given type, in key order, whose name matches either bare
        /// or bracketed, or whose schema and name match a "schema.name" input. For example,
        /// "[dbo].[Order Details]" splits into "[dbo]" and "[Order Details]", and matches schema
        /// "dbo" with name "Order Details".
        /// </summary>
        public DatabaseTableInfo GetFirstTableWithNameMatch(string tableName, DatabaseTableInfo.TableType searchedTableType)
        {
            // A null tableName throws here.
            tableName = tableName.Trim();
            string tableSchemaName = null;
            string tableShortName = tableName;

            int dotLocation = tableName.IndexOf(".");
            // The split is made at the first dot only, and a dot in the first position does not
            // count as a schema separator.
            if (dotLocation > 0)
            {
                // The full table name includes the schema name, and possibly also fully qualified (surronde by []):
                tableSchemaName = tableName.Substring(0, dotLocation);
                tableShortName = tableName.Substring(dotLocation + 1);
            }

            // A linear scan is needed because the stored keys are upper-cased and have a prefix,
            // while the input may carry brackets.
            foreach (DatabaseTableInfo tableInfo in _databaseTableInfos.Values)
            {
                if (tableInfo.TblType == searchedTableType)
                {
                    if (0 == String.Compare(tableName, tableInfo.TableName, true)
                        || 0 == String.Compare(tableName, String.Format("[{0}]", tableInfo.TableName), true)
                        || ((null != tableSchemaName)
                            && ((0 == String.Compare(tableSchemaName, tableInfo.TableSchema, true)
                                 || (0 == String.Compare(tableSchemaName, String.Format("[{0}]", tableInfo.TableSchema), true)))
                                && (0 == String.Compare(tableShortName, tableInfo.TableName, true)
                                    || (0 == String.Compare(tableShortName, String.Format("[{0}]", tableInfo.TableName), true))))))
                    {
                        return tableInfo;
                    }
                } // if (tableInfo.TblType == searchedTableType)
            } // foreach tableInfo

            // Also reached when the list is empty or holds no entry of the searched type.
            return null;    // No match found
        }
        #endregion Methods...

        #region Properties...
        /// <summary>
        /// Keys and values come back in the order of the sorted list.
        /// </summary>
        public IList<string> Keys
        {
            get
            {
                return _databaseTableInfos.Keys;
            }
        }

        public IList<DatabaseTableInfo> Values
        {
            get
            {
                return _databaseTableInfos.Values;
            }
        }

        public int Count
        {
            get
            {
                return _databaseTableInfos.Count;
            }
        }
        #endregion Properties...

        /// <summary>
        /// Builds "prefix_NAME[.SCHEMA]" in upper case. For example, name " Orders" with schema
        /// "dbo" becomes "ORDERS", then "1_ORDERS", then "1_ORDERS.DBO". A name containing the
        /// marker text gets prefix "0" instead, which sorts it first.
        /// </summary>
        static protected string GenerateKeyUsedInLists(string tableName, string tableSchema)
        {
            if ((tableName == null) || (tableName == String.Empty))
                return null;

            StringBuilder sb = new StringBuilder(100);
            // Trims only when the first or last character is a space. Other leading or trailing
            // whitespace, such as a tab, stays in the key.
            if (tableName.Substring(0, 1) == " " || tableName.Substring(tableName.Length - 1, 1) == " ")
                tableName = tableName.Trim();

            // The marker test below runs on the upper-cased name, so it ignores the case of the
            // input.
            tableName = tableName.ToUpper();
            // Make sure that all of the tables that are part of the Norvovik database are in the beginning of the list:
            sb.Append(tableName.Contains("NORVOVIK") ? "0" : "1");
            sb.Append("_");
            sb.Append(tableName);

            if (tableSchema != null && tableSchema != String.Empty)
            {
                // A schema made only of spaces trims to empty and adds nothing, so its key matches
                // the key for no schema.
                if (tableSchema.Substring(0, 1) == " " || tableSchema.Substring(tableSchema.Length - 1, 1) == " ")
                    tableSchema = tableSchema.Trim();
                if (tableSchema != String.Empty)
                {
                    tableSchema = tableSchema.ToUpper();
                    sb.Append(".");
                    sb.Append(tableSchema);
                }
            }

            return sb.ToString();
        }
    } // class DatabaseTableInfosList
}
