/*
 * Keeps a process-wide registry of the custom data types that intervention plan answers can have.
 * Each type pairs a storage type with the control used to edit it and, for list types, the items
 * to choose from. The static initializer builds ten predefined types with ids 1 to 10, plus a
 * no-value type with id -1 that is not registered; it registers the ten and fills the list items
 * of three of them. LoadDataTypes rebuilds the registry from the predefined types and then adds
 * types and list items read from the database, skipping ids that are already present.
 * CustomListItemForNull supplies the placeholder entry that stands for no choice.
 */
namespace CYLADOR.Intervention
{
    public static class CustomDataTypes
    {
        /// <summary>
        /// The registry of known types, filed by id. It is static and shared by every caller, so
        /// Clear and LoadDataTypes change it for all users at once.
        /// </summary>
        static SortedListWithNumKey _customDataTypes = new SortedListWithNumKey(10);

        /// <summary>
        /// These placeholder items must stay declared above the data types. Static fields are
        /// initialized in textual order, and the data type initializers read them (the
        /// five-argument constructor reads NULL_LIST_ITEM_NO_TEXT). If they were moved lower, those
        /// types would get a null placeholder.
        /// </summary>
        static CustomDataType.CustomListItemForNull _NULL_LIST_ITEM_NO_TEXT = new CustomDataType.CustomListItemForNull("");
        static CustomDataType.CustomListItemForNull _NULL_LIST_ITEM_PLAN_SUCCESSFUL = new CustomDataType.CustomListItemForNull("-- Success status --");
        static CustomDataType.CustomListItemForNull _NULL_LIST_ITEM_ADHERENCE_LEVEL = new CustomDataType.CustomListItemForNull("-- Adherence level --");

        /// <summary>
        /// This instance is never passed to InsertCustomDataType. It can only be reached through
        /// NO_VALUE_DATA_TYPE.
        /// </summary>
        static CustomDataType _NO_VALUE_DATA_TYPE = new CustomDataType(-1, "No Data Type",
                                                                       CustomDataType.DataTypeEnum.BIT_TYPE,
                                                                       CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL,
                                                                       true);


        /// <summary>
        /// Every type here is built with isPredefinedType true, while types read in LoadDataTypes
        /// get false.
        /// </summary>
        static CustomDataType _YES_NO_COMBO_DATATYPE = new CustomDataType(1, "Yes/No(Dropdown list)",
                                                                          CustomDataType.DataTypeEnum.BIT_TYPE,
                                                                          CustomDataType.ControlTypeEnum.COMBOBOX_CNTRL,
                                                                          true);

        static CustomDataType _YES_NO_CHECKBOX_DATATYPE = new CustomDataType(2, "Yes/No(Checkbox)",
                                                                             CustomDataType.DataTypeEnum.BIT_TYPE,
                                                                             CustomDataType.ControlTypeEnum.CHECKBOX_CNTRL,
                                                                             true);

        static CustomDataType _YES_NO_RADIO_DATATYPE = new CustomDataType(3, "Yes/No(Checkbox)",
                                                                          CustomDataType.DataTypeEnum.INT_TYPE,
                                                                          CustomDataType.ControlTypeEnum.CHECKBOX_CNTRL,
                                                                          true);

        static CustomDataType _TEXT_SINGLE_LINE_DATATYPE = new CustomDataType(4, "Text(Single-Line)",
                                                                          CustomDataType.DataTypeEnum.TEXT_SINGLE_LINE_TYPE,
                                                                          CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL,
                                                                          true);

        static CustomDataType _TEXT_MULTI_LINE_DATATYPE = new CustomDataType(5, "Text(Multi-Line)",
                                                                          CustomDataType.DataTypeEnum.TEXT_MULTI_LINE_TYPE,
                                                                          CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL,
                                                                          true);

        static CustomDataType _DATE_DATATYPE = new CustomDataType(6, "Date",
                                                                  CustomDataType.DataTypeEnum.DATE_TYPE,
                                                                  CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL,
                                                                  true);

        static CustomDataType _FRACTIONAL_NUM_DATATYPE = new CustomDataType(7, "Fractional Number",
                                                                          CustomDataType.DataTypeEnum.FLOAT_TYPE,
                                                                          CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL,
                                                                          true);

        static CustomDataType _WHOLE_NUM_DATATYPE = new CustomDataType(8, "Whole Number",
                                                                      CustomDataType.DataTypeEnum.INT_TYPE,
                                                                      CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL,
                                                                      true);

        /// <summary>
        /// The adherence and success types pass their own placeholder, so their NullListItem
        /// carries a prompt text instead of the empty one the other types get.
        /// </summary>
        static CustomDataType _ADHERENCE_LEVEL_DATATYPE = new CustomDataType(9, "Adherence Level",
                                                                             CustomDataType.DataTypeEnum.INT_TYPE,
                                                                             CustomDataType.ControlTypeEnum.COMBOBOX_CNTRL,
                                                                             true, NULL_LIST_ITEM_ADHERENCE_LEVEL);

        static CustomDataType _PLAN_SUCCESSFUL_STATUS_DATATYPE = new CustomDataType(10, "Plan was successful",
                                                                                    CustomDataType.DataTypeEnum.BIT_TYPE,
                                                                                    CustomDataType.ControlTypeEnum.COMBOBOX_CNTRL,
                                                                                    true, NULL_LIST_ITEM_PLAN_SUCCESSFUL);

#region Constructors

        /// <summary>
        /// Registers the predefined types, then gives the three combo-box types their fixed items.
        /// The check-box and text-box types get none, because they are not list types and have no
        /// item list.
        /// </summary>
        static CustomDataTypes()
        {
            LoadPredefinedCustomDataTypes();

            _YES_NO_COMBO_DATATYPE.InsertCustomListItem(new CustomDataType.CustomListItem(0, "No", 0));
            _YES_NO_COMBO_DATATYPE.InsertCustomListItem(new CustomDataType.CustomListItem(1, "Yes", 1));

            // Item ids and order differ here. For example, "Complete adherence" has id 4 but
            // OrderInList 2, so lookups by id use 4 while OrderingValue reports 2.
            _ADHERENCE_LEVEL_DATATYPE.InsertCustomListItem(new CustomDataType.CustomListItem(2, "No adherence", 0));
            _ADHERENCE_LEVEL_DATATYPE.InsertCustomListItem(new CustomDataType.CustomListItem(3, "Partial adherence", 1));
            _ADHERENCE_LEVEL_DATATYPE.InsertCustomListItem(new CustomDataType.CustomListItem(4, "Complete adherence", 2));

            _PLAN_SUCCESSFUL_STATUS_DATATYPE.InsertCustomListItem(new CustomDataType.CustomListItem(0, "Unsuccessful", 0));
            _PLAN_SUCCESSFUL_STATUS_DATATYPE.InsertCustomListItem(new CustomDataType.CustomListItem(1, "Successful", 1));
        }

#endregion

#region public Methods

        /// <summary>
        /// LoadDataTypes calls this right after Clear to restore the predefined types. The items
        /// filled by the static constructor belong to the type objects themselves, so those objects
        /// still carry them when they are inserted again.
        /// </summary>
        public static void LoadPredefinedCustomDataTypes()
        {
            CustomDataTypes.InsertCustomDataType(_YES_NO_COMBO_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_YES_NO_CHECKBOX_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_YES_NO_RADIO_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_TEXT_SINGLE_LINE_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_TEXT_MULTI_LINE_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_DATE_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_FRACTIONAL_NUM_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_WHOLE_NUM_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_ADHERENCE_LEVEL_DATATYPE);
            CustomDataTypes.InsertCustomDataType(_PLAN_SUCCESSFUL_STATUS_DATATYPE);
        }

        public static void Clear()
        {
            _customDataTypes.Clear();
        }

        /// <summary>
        /// GetCustomDataTypeAt and GetTypeAt take a position in the sorted list, not an id. Use
        /// GetCustomDataTypeById to look up by id.
        /// </summary>
        public static CustomDataType GetCustomDataTypeAt(int index)
        {
            return (CustomDataType) _customDataTypes[index];
        }

        /// <summary>
        /// LoadDataTypes treats a null result as meaning no type with that id is registered yet.
        /// </summary>
        public static CustomDataType GetCustomDataTypeById(long customDataTypeId)
        {
            return (CustomDataType)_customDataTypes.GetValue(customDataTypeId);
        }

        public static int Count
        {
            get { return _customDataTypes.Count; }
        }

        public static void InsertCustomDataType(CustomDataType customDataType)
        {
            _customDataTypes.InsertNumericKeyValuePair(customDataType);
        }

        public static void RemoveCustomDataType(CustomDataType customDataType)
        {
            _customDataTypes.Remove(customDataType);
        }

        public static CustomDataType GetTypeAt(int index)
        {
            return (CustomDataType) _customDataTypes[index];
        }

        /// <summary>
        /// Rebuilds the registry. It clears it, restores the predefined types, then runs two
        /// queries in one call: types first, list items second. The code reads their results as
        /// Table_0 and Table_1 in that order. Types whose id is already registered, including ids 1
        /// to 10, are skipped, so the database cannot replace a predefined type. List items are
        /// handled the same way within each type.
        /// </summary>
        public static void LoadDataTypes(System.Data.OleDb.OleDbConnection dbConnection)
        {
            string tableName = "tblListItems";
            CustomDataTypes.Clear();
            CustomDataTypes.LoadPredefinedCustomDataTypes();

            string[] sqlStmts =  {
                                   "SELECT * FROM tblDataTypes ",                                    
                                   string.Format("SELECT * FROM {0}  ORDER BY {0}.ListItemTypeId", tableName)
                                };

            System.Data.DataSet ds = CYLADOR.Library.HelperDBFunctions.GetDataset(dbConnection, System.Data.CommandType.Text, sqlStmts);

            System.Data.DataTable dt = ds.Tables["Table_0"];
            long dataTypeId;
            foreach(System.Data.DataRow dr in dt.Rows)
            {
                // The helper returns long?, and .Value throws InvalidOperationException if it
                // holds no value, so every row needs an Id.
                long? drDataTypeId = Base_Lib.HelperFunctions.ConvertDecimalToLong(dr["Id"]);
                dataTypeId = drDataTypeId.Value;
                if (GetCustomDataTypeById(dataTypeId) == null)
                {
                    // These casts unbox, so DataType and ControlType must arrive as byte values
                    // (the enums' underlying type) and DisplayName as a string. A DBNull in any of
                    // them throws InvalidCastException.
                    CustomDataType.DataTypeEnum dataType = (CustomDataType.DataTypeEnum) dr["DataType"];
                    string displayName = (string)dr["DisplayName"];
                    CustomDataType.ControlTypeEnum controlType = (CustomDataType.ControlTypeEnum)dr["ControlType"];
                    // Types from the database are marked as not predefined, and they get the empty
                    // placeholder item through the five-argument constructor.
                    CustomDataType customDataType = new CustomDataType(dataTypeId, displayName, dataType, controlType, false);
                    CustomDataTypes.InsertCustomDataType(customDataType);
                }

            }

            // List item rows arrive sorted by ListItemTypeId, so the rows of one type come
            // together and the type is looked up once per run of rows. Example: rows with type ids
            // 9, 9, 1001 look up type 9 once and type 1001 once.
            dt = ds.Tables["Table_1"];

            {
                // The -1 here, together with the null check below, forces a lookup on the first
                // row.
                long curListItemTypeId = -1L;
                CustomDataType curCustomDataType = null;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    long? drDataTypeId = Base_Lib.HelperFunctions.ConvertDecimalToLong(dr["Id"]);
                    long dataTypeListItemId = drDataTypeId.Value;

                    string listItemDisplayName = (string)dr["ListItemDisplayName"];
                    // OrderInList must be stored as a byte, because unboxing to any other type
                    // throws. The byte is then widened to int.
                    int orderInList = (int)((byte)dr["OrderInList"]);
                    long listItemTypeId = Base_Lib.HelperFunctions.ConvertDecimalToLong(dr["ListItemTypeId"]).Value;
                    // Each ListItemTypeId must name a registered list type. curCustomDataType is
                    // used below without a null check, and only list types create an item
                    // collection.
                    if (curCustomDataType == null || curListItemTypeId != listItemTypeId)
                    {
                        curCustomDataType = GetCustomDataTypeById(listItemTypeId);
                    }
                    curListItemTypeId = listItemTypeId;
                    // If the type already has an item with this id, such as a predefined item,
                    // that item is kept and the row is ignored.
                    if (curCustomDataType.GetCustomListItemById(dataTypeListItemId) == null)
                    {
                        CustomDataType.CustomListItem itemListItem = new CustomDataType.CustomListItem(dataTypeListItemId, listItemDisplayName, orderInList);
                        curCustomDataType.InsertCustomListItem(itemListItem);
                    }
                }
            }
        }

#endregion

#region public Properties

        public static CustomDataType.CustomListItemForNull NULL_LIST_ITEM_NO_TEXT
        {
            get { return _NULL_LIST_ITEM_NO_TEXT; }
        }

        public static CustomDataType.CustomListItemForNull NULL_LIST_ITEM_PLAN_SUCCESSFUL
        {
            get { return _NULL_LIST_ITEM_PLAN_SUCCESSFUL; }
        }

        public static CustomDataType.CustomListItemForNull NULL_LIST_ITEM_ADHERENCE_LEVEL
        {
            get { return _NULL_LIST_ITEM_ADHERENCE_LEVEL; }
        }

        public static CustomDataType NO_VALUE_DATA_TYPE
        {
            get { return _NO_VALUE_DATA_TYPE; }
        }

        public static CustomDataType YES_NO_COMBO_DATATYPE
        {
            get { return _YES_NO_COMBO_DATATYPE; }
        }

        public static CustomDataType YES_NO_CHECKBOX_DATATYPE
        {
            get { return _YES_NO_CHECKBOX_DATATYPE; }
        }

        public static CustomDataType YES_NO_RADIO_DATATYPE
        {
            get { return _YES_NO_RADIO_DATATYPE; }
        }

        public static CustomDataType TEXT_SINGLE_LINE_DATATYPE
        {
            get { return _TEXT_SINGLE_LINE_DATATYPE; }
        }

        public static CustomDataType TEXT_MULTI_LINE_DATATYPE
        {
            get { return _TEXT_MULTI_LINE_DATATYPE; }
        }

        public static CustomDataType DATE_DATATYPE
        {
            get { return _DATE_DATATYPE; }
        }

        public static CustomDataType FRACTIONAL_NUM_DATATYPE
        {
            get { return _FRACTIONAL_NUM_DATATYPE; }
        }

        public static CustomDataType WHOLE_NUM_DATATYPE
        {
            get { return _WHOLE_NUM_DATATYPE; }
        }

        public static CustomDataType ADHERENCE_LEVEL_DATATYPE
        {
            get { return _ADHERENCE_LEVEL_DATATYPE; }
        }

        public static CustomDataType PLAN_SUCCESSFUL_STATUS_DATATYPE
        {
            get { return _PLAN_SUCCESSFUL_STATUS_DATATYPE; }
        }

#endregion
   
    }

#region CustomDataType Class Definition


    /// <summary>
    /// Describes one data type: its id, display name, storage type, editing control and, for
    /// list-based controls, its choice items. Its id serves as both Key and OrderingValue for the
    /// registry.
    /// </summary>
    public class CustomDataType : CYLADOR.Intervention.INumericKeyValuePair
   {
        /// <summary>
        /// The predefined types in this file use ids 1 to 10 and their items use ids 0 to 4, all
        /// below these values.
        /// </summary>
        public const int MIN_ID_FOR_NONSTANDARD_DATATYPES = 1001;
        public const int MIN_ID_FOR_NONSTANDARD_LIST_ITEMS = 1001;

        /// <summary>
        /// LoadDataTypes casts the ControlType column's byte directly into this enum, so these
        /// numbers are the values the database holds for each control.
        /// </summary>
        public enum ControlTypeEnum:byte {  CHECKBOX_CNTRL = 1,
                                            COMBOBOX_CNTRL = 2,
                                            LIST_VIEW_CNTRL = 3,
                                            RADIOBUTTON_CNTRL = 4,
                                            TEXTBOX_CNTRL=5 }

        public enum DataTypeEnum:byte  {    TEXT_SINGLE_LINE_TYPE=1, //minimum value is 1
                                            TEXT_MULTI_LINE_TYPE=2,
                                            /// BIT_TYPE is useful for simple yes or no answers.  Can be displayed as a checkbox (for yes/no) control or a ComboBox / listbox
                                            /// with values of "Yes" and "No"
                                            BIT_TYPE = 3,
                                            DATE_TYPE = 4,
                                            INT_TYPE = 5,
                                            FLOAT_TYPE = 6 }

        protected long _id;
        protected string _displayName;
        protected DataTypeEnum _dataType;
        protected ControlTypeEnum _controlType;
        protected bool _isPredefinedType;
        /// <summary>
        /// True only for list view, combo box and radio button controls, and only then is
        /// _customListItems created.
        /// </summary>
        protected bool _isListType;
        /// <summary>
        /// _customListItems is only required if isListType == true.  If there are items,
        /// the id of the list item is a value that is associated with the item.  A ComboBox or
        /// listbox can display item names & list values
        /// </summary>
        protected SortedListWithNumKey _customListItems;

        /// <summary>
        /// The placeholder item that stands for no choice. It defaults to the empty-text item.
        /// </summary>
        protected CustomListItemForNull _nullListItem;

#region Constructors

        /// <summary>
        /// Uses the empty-text placeholder. When this runs inside CustomDataTypes' own static
        /// initialization, the field it reads is already set, because that field is declared first.
        /// </summary>
        public CustomDataType(long id, string displayName, DataTypeEnum dataType, ControlTypeEnum controlType, bool isPredefinedType)
            : this(id, displayName, dataType, controlType, isPredefinedType, CustomDataTypes.NULL_LIST_ITEM_NO_TEXT)
        {
            
        }

        public CustomDataType(long id, string displayName, DataTypeEnum dataType, ControlTypeEnum controlType, bool isPredefinedType, CustomListItemForNull nullListItem)
        {
            _nullListItem = nullListItem;

            
            _id = id;
            _displayName = displayName;
            _dataType = dataType;
            _controlType = controlType;
            _isPredefinedType = isPredefinedType;
            // Check-box and text-box types are not list types, so their _customListItems stays
            // null. GetCustomListItemAt, GetCustomListItemById, InsertCustomListItem and
            // RemoveCustomListItem must therefore be called only on list types. Example:
            // YES_NO_COMBO_DATATYPE gets a list, while YES_NO_CHECKBOX_DATATYPE does not.
            if (_controlType == ControlTypeEnum.LIST_VIEW_CNTRL || _controlType == ControlTypeEnum.COMBOBOX_CNTRL
                 || _controlType == ControlTypeEnum.COMBOBOX_CNTRL || _controlType == ControlTypeEnum.RADIOBUTTON_CNTRL)
            {
                _isListType = true;
                _customListItems = new SortedListWithNumKey(5);

            }
        }

#endregion

#region Public Methods

        public CustomListItem GetCustomListItemAt(int index)
        {
            return (CustomListItem) _customListItems[index];
        }

        public CustomListItem GetCustomListItemById(long customListId)
        {
            return (CustomListItem) _customListItems.GetValue(customListId);
        }

        public void InsertCustomListItem(CustomListItem customListItem)
        {
            _customListItems.InsertNumericKeyValuePair(customListItem);
        }

        public void RemoveCustomListItem(CustomListItem customListItem)
        {
            _customListItems.Remove(customListItem);
        }

#endregion

#region public Properties

        public long Id
        {
            get { return _id; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public DataTypeEnum DataType
        {
            get { return _dataType; }
        }

        public bool IsPredefinedType
        {
            get { return _isPredefinedType; }
        }

        public ControlTypeEnum ControlType
        {
            get { return _controlType; }
        }

        public bool IsListType
        {
            get { return _isListType; }
        }

        /// <summary>
        /// Checks _isListType so a non-list type returns 0 instead of reading its null list.
        /// </summary>
        public int NumOfListItems
        {
            get
            {
                if (_isListType)
                {
                    return _customListItems.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        public CustomListItemForNull NullListItem
        {
            get { return _nullListItem; }
        }

        /// <summary>
        /// Compares references, so only those two predefined instances count. A database type with
        /// the same settings, or YES_NO_RADIO_DATATYPE, does not count.
        /// </summary>
        public bool IsYesNoType
        {
            get { return (this == CustomDataTypes.YES_NO_CHECKBOX_DATATYPE || this == CustomDataTypes.YES_NO_COMBO_DATATYPE); }
        }

        #endregion

#region CustomListItemClass Definition

        public SortedListWithNumKey CustomListItems
        {
            get { return _customListItems; }
        }

        public long Key
        {
            get { return _id; }
        }

        public long OrderingValue
        {
            get { return _id;  }
        }

        /// <summary>
        /// One choice within a list type. Key is the id and OrderingValue is the position in the
        /// list, and the two can differ, as the adherence items show.
        /// </summary>
        public class CustomListItem : CYLADOR.Intervention.INumericKeyValuePair
        {
            protected long _id;
            protected string _listItemDisplayName;
            protected int _orderInList;

#region Constructors

            public CustomListItem(long id, string listItemDisplayName, int orderInList)
            {
                _id = id;
                _listItemDisplayName = listItemDisplayName;
                _orderInList = orderInList;
            }

#endregion

#region Public Properties

            /// <summary>
            /// Lets callers tell a real choice from the placeholder without comparing ids.
            /// </summary>
            public virtual bool IsNull
            {
                get { return false; }
            }

            public long Key
            {
                get { return _id;}
            }

            public long OrderingValue
            {
                get { return _orderInList;}
            }

            public long Id
            {
                get { return _id; }
            }

            public int OrderInList
            {
                get { return _orderInList; }
            }

            public string ListItemName
            {
                get { return _listItemDisplayName; }
            }

            

            #endregion

#region Overridden methods

            /// <summary>
            /// Returning the display name makes a ComboBox that holds these items show that text.
            /// </summary>
            public override string ToString()
            {
                return ListItemName;
            }

            #endregion
        }

        /// <summary>
        /// Placeholder for an unanswered list. Its id and order are both -1, below any real item,
        /// and IsNull is true.
        /// </summary>
        public class CustomListItemForNull : CustomListItem
        {

#region Constructors

            public CustomListItemForNull(string listItemDisplayName)
                : base(-1, listItemDisplayName, -1)
            {
                _id = -1;
            }

#endregion

#region Public Properties

            public override bool IsNull
            {
                get
                {
                    return true;
                }
            }

            #endregion
        }

#endregion

   }

#endregion

}
