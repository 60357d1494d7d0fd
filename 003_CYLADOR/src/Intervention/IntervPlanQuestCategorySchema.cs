/*
 * Models a tree of question categories that belong to one IntervPlanQuestSchema. Each node keeps
 * its parent, a level one deeper than its parent's, an ordered list of subcategories and the data
 * type of its value. The root is built from the schema alone, and child constructors take the
 * schema from the parent. Subcategories are added and removed through InsertSubcategory and
 * RemoveSubcategory, which notify the owning schema after the list changes. A node's vertical
 * distance from the category above is either an explicit positive value or the schema's default
 * for its level.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CYLADOR.Library;
using Base_Lib;

namespace CYLADOR.Intervention {
	public class IntervPlanQuestCategorySchema : IEnumerable<IntervPlanQuestCategorySchema> {
		/// <summary>
		/// Levels that are no category of their own: the root above level 1, whose designer
		/// controls stay disabled.
		/// </summary>
		public enum SuperLevels { VisitCategory = 0 }

		/// <summary>
		/// Holds either the ID passed to the constructor, meaning the record is already in the
		/// database, or a freshly generated one when that ID was negative.
		/// </summary>
		protected long _categorySchemaID;


		/// <summary>
		/// Position in the whole tree. This class only stores it and its sibling-position
		/// counterpart below; other code assigns both.
		/// </summary>
		protected int _linearIndInTree;
		protected int _linearIndInParentSubcategories;

		protected IntervPlanQuestCategory _categoryValue;

		protected IntervPlanQuestSchema _intervPlanQuestSchema;

		protected int _level;

		protected CustomDataType _valueDataType;

		protected bool _valueRequired;


		protected string _title = "";
		/// <summary>
		/// -1 means no explicit distance. Any value at or below zero makes the getter fall back to
		/// the per-level defaults.
		/// </summary>
		protected int _distanceFromCategoyAbove = -1;

		protected IntervPlanQuestCategorySchema _parentCategorySchema;

		#region Constructors

		/// <summary>
		/// Root constructor: ID 0 marks the record as existing in the database, no parent gives
		/// level 0, and no value data type is set.
		/// </summary>
		public IntervPlanQuestCategorySchema(IntervPlanQuestSchema intervPlanQuestSchema) : this(0, intervPlanQuestSchema, null, "ROOT_CATEGORY", null) {}
		

		/// <summary>
		/// ID -1 makes the private constructor generate a new ID and mark the record as not yet
		/// stored.
		/// </summary>
		public IntervPlanQuestCategorySchema(IntervPlanQuestCategorySchema parentCategorySchema, string title, CustomDataType valueDataType) : 
			this(-1, parentCategorySchema.IntervPlanQuestSchema, parentCategorySchema, title, valueDataType) {}

		public IntervPlanQuestCategorySchema(long categorySchemaID, IntervPlanQuestCategorySchema parentCategorySchema, string title, CustomDataType valueDataType) : 
			this(categorySchemaID, parentCategorySchema.IntervPlanQuestSchema, parentCategorySchema, title, valueDataType) {}
		
		private IntervPlanQuestCategorySchema(long categorySchemaID, IntervPlanQuestSchema intervPlanQuestSchema, 
			IntervPlanQuestCategorySchema parentCategorySchema, string title, CustomDataType valueDataType) {
			
			_intervPlanQuestSchema = intervPlanQuestSchema;
			
			_parentCategorySchema = parentCategorySchema;
			
			_title = title;

			// The controls object receives this node before its data type, level and ID are
			// assigned.
			_categoryControls = new CategoryControls(this);
			
			_valueDataType = valueDataType;

			// Level counts steps from the root: a child of the root is at level 1 and its child at
			// level 2.
			if (_parentCategorySchema == null) { _level = 0; }
			else { _level = _parentCategorySchema.Level + 1; }
			
			// Any negative ID means a new record. For example, -1 gets a generated ID with
			// RecordExistsInDB false, while 42 is kept with RecordExistsInDB true.
			if (categorySchemaID < 0) {
				_categorySchemaID = HelperFunctions.GenerateID();
				_recordExistsInDB = false;
			}
			else {
				_categorySchemaID = categorySchemaID;
				_recordExistsInDB = true;
			}
		}

		#endregion

		public override string ToString() { return Title; }
		public int LinearIndInTree {
			get { return _linearIndInTree; }
			set { _linearIndInTree = value; }
		}
		public int LinearIndInParentSubcategories {
			get { return _linearIndInParentSubcategories; }
			set { _linearIndInParentSubcategories = value; }
		}

		public long CategorySchemaID { get { return _categorySchemaID; } }

		public int Level { get { return _level; } }

		public string Title {
			get { return _title; }
			set { _title = value; }
		}

		public IntervPlanQuestCategory IntervPlanQuestCategoryValue {
			get { return _categoryValue; }
			set { _categoryValue = value; }
		}
		public IntervPlanQuestSchema IntervPlanQuestSchema { get { return _intervPlanQuestSchema; } }

		public IntervPlanQuestCategorySchema ParentCategorySchema { get { return _parentCategorySchema; } }

		public CustomDataType ValueDataType {
			get { return _valueDataType; }
			set { _valueDataType = value; }
		}
		public bool ValueRequired {
			get { return _valueRequired; }
			set { _valueRequired = value; }
		}

		public IntervPlanQuestCategorySchema this[int index] {
			get { return _subcategories[index]; }
			set { _subcategories[index] = value; }
		}
		
		/// <summary>
		/// A positive stored value wins. Otherwise the default for this level (index Level - 1) is
		/// used. For example, a level-2 node at index 3 in its parent gets
		/// DefaultCategoryLocationAtLevel[1].OffsetY_FromPrevCategory, while the node at index 0
		/// gets OffsetY_FromParentCategory.
		/// </summary>
		public int DistanceFromCategoyAbove {
			get {
				if (_distanceFromCategoyAbove > 0) { return _distanceFromCategoyAbove; }
				else {
					int p = ParentCategorySchema.IndexOfSubcategory(this);
					
					// The node is not yet in its parent's list, so it would become the first child
					// only if that list is empty.
					if (p < 0) {
						if (ParentCategorySchema.NumOfSubcategories == 0) { return IntervPlanQuestSchema.DefaultCategoryLocationAtLevel[Level - 1].OffsetY_FromParentCategory; }
						else { return IntervPlanQuestSchema.DefaultCategoryLocationAtLevel[Level - 1].OffsetY_FromPrevCategory; }
					}
					else {
						if (p == 0) { return IntervPlanQuestSchema.DefaultCategoryLocationAtLevel[Level - 1].OffsetY_FromParentCategory; }
						else { return IntervPlanQuestSchema.DefaultCategoryLocationAtLevel[Level - 1].OffsetY_FromPrevCategory; }
					}
				}
			}
			set { _distanceFromCategoyAbove = value; }
		}
		
		public bool UsesDefaultDistanceFromCategoyAbove { get { return _distanceFromCategoyAbove <= 0 ; } }

		/// <summary>
		/// The root counts as a first child. Otherwise the node is compared by reference with the
		/// parent's item 0, which requires the parent to have at least one subcategory.
		/// </summary>
		public bool IsFirstChild { get { return Level == 0 || (this == ParentCategorySchema[0]); } }


		#region IEnumerable<IntervPlanQuestCategorySchema> Members

		/// <summary>
		/// Both enumerators walk only the direct subcategories, not the whole subtree.
		/// </summary>
		IEnumerator<IntervPlanQuestCategorySchema> IEnumerable<IntervPlanQuestCategorySchema>.GetEnumerator() {  return _subcategories.GetEnumerator(); }

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() { return _subcategories.GetEnumerator(); }

		#endregion

		/// <summary>
		/// Hiding applies only when a quest is mapped and the value type is yes/no. The stored
		/// answer then picks which flag applies, so with the defaults a No answer hides the
		/// subcategories and a Yes answer shows them.
		/// </summary>
		public virtual bool SubcategoryValuesAreHidden {
			get {
				if (IntervPlanQuestSchema.MappedIntervPlanQuest == null) { return false; }
				
				if (ValueDataType == null || !ValueDataType.IsYesNoType) { return false; }

				
                if (IntervPlanQuestCategoryValue.IsYesValue) { return HideSubcategoriesIfYes; }
                else { return HideSubcategoriesIfNo; }
			}
		}

		#region ==== Subcategories ====

		protected bool _hideSubcategoriesIfNo = true;
		public bool HideSubcategoriesIfNo {
			get { return _hideSubcategoriesIfNo; }
			set { _hideSubcategoriesIfNo = value; }
		}

		protected bool _hideSubcategoriesIfYes = false;
		public bool HideSubcategoriesIfYes {
			get { return _hideSubcategoriesIfYes; }
			set { _hideSubcategoriesIfYes = value; }
		}



		protected List<IntervPlanQuestCategorySchema> _subcategories = new List<IntervPlanQuestCategorySchema>(10);
		public int NumOfSubcategories { get { return _subcategories.Count; } }

		public bool IsRadiobuttonType { get { return ValueDataType == CustomDataTypes.YES_NO_RADIO_DATATYPE; } }


		public int IndexOfSubcategory(IntervPlanQuestCategorySchema categorySchema) { return _subcategories.IndexOf(categorySchema); }

		/// <summary>
		/// Passing Count makes InsertSubcategory append, including on an empty list.
		/// </summary>
		public void AddSubcategory(IntervPlanQuestCategorySchema categorySchema) { InsertSubcategory(NumOfSubcategories, categorySchema); }

		/// <summary>
		/// The child's parent and level are not changed here; they were fixed when the child was
		/// constructed. The index must lie between 0 and Count, since List.Insert throws outside
		/// that range.
		/// </summary>
		public void InsertSubcategory(int indexInParent, IntervPlanQuestCategorySchema categorySchema) {
			// An index equal to Count appends to the end; any other index inserts before the item
			// currently at that index.
			if (indexInParent == NumOfSubcategories) { _subcategories.Add(categorySchema); }
			else { _subcategories.Insert(indexInParent, categorySchema); }

			// The schema is told only after the list has changed, so it already sees the new child
			// in place.
			_intervPlanQuestSchema.OnCategorySchemaAdded(categorySchema);
		}

		/// <summary>
		/// Removing a node that is not in the list leaves the list unchanged, but the schema is
		/// still notified.
		/// </summary>
		public void RemoveSubcategory(IntervPlanQuestCategorySchema categorySchema) {
			_subcategories.Remove(categorySchema);

			_intervPlanQuestSchema.OnCategorySchemaRemoved(categorySchema);
		}
		#endregion

		/// <summary>
		/// Picks a starting value from the data type: the type's null list item for list types, an
		/// empty string for text, the string "0" for bit, int and float, and null for any other
		/// type.
		/// </summary>
		public static object GetDefaultValue(IntervPlanQuestCategorySchema categorySchema) {
			if (categorySchema.ValueDataType.IsListType) {
				return categorySchema.ValueDataType.NullListItem;
			}
			else if (categorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.TEXT_SINGLE_LINE_TYPE || categorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.TEXT_MULTI_LINE_TYPE) { return ""; }
			else if (categorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.BIT_TYPE || categorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.INT_TYPE || categorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.FLOAT_TYPE) { return "0"; }
			else { return null; }
		}


		#region ++++ Related to Graphical/Visual Components ++++
		protected CategoryControls _categoryControls;
		public CategoryControls CategoryControls { get { return _categoryControls; } set { _categoryControls = value; } }
		
		protected bool _recordExistsInDB = false;
		/// <summary>
		/// Set by the constructor from the sign of the ID it was given, and writable from outside
		/// afterwards.
		/// </summary>
		public bool RecordExistsInDB { get { return _recordExistsInDB; } set { _recordExistsInDB = value; } }
		#endregion


		#region **** Category Location Manipulation ****
		
		/// <summary>
		/// Default vertical offsets used for one level. A value of -1 in either field means unset,
		/// and the copy constructor copies both values.
		/// </summary>
		public class CategoryLocationInfo {
			protected int _offsetY_FromPrevCategory = -1;
			protected int _offsetY_FromParentCategory = -1;

			public CategoryLocationInfo() { }
			public CategoryLocationInfo(CategoryLocationInfo categoryLocationInfo) {
				_offsetY_FromParentCategory = categoryLocationInfo.OffsetY_FromParentCategory;
				_offsetY_FromPrevCategory = categoryLocationInfo.OffsetY_FromPrevCategory;
			}

			public int OffsetY_FromPrevCategory {
				get { return _offsetY_FromPrevCategory; }
				set { _offsetY_FromPrevCategory = value; }
			}

			public int OffsetY_FromParentCategory {
				get { return _offsetY_FromParentCategory; }
				set { _offsetY_FromParentCategory = value; }
			}
		}
		#endregion

		/// <summary>
		/// Starts from the given node's parent, so a node is never its own ancestor. For root R,
		/// child A and grandchild B, R.IsAnsestorOf(B) checks A, then R, and returns true. Stepping
		/// past the root reaches null, which ends the loop with false.
		/// </summary>
		public bool IsAnsestorOf(IntervPlanQuestCategorySchema categorySchema) {
			IntervPlanQuestCategorySchema s = categorySchema;
			do {
				s = s.ParentCategorySchema;
				if (s == this) { return true; }
			} while (s != null);
			return false;
		}
	}
}
