/*
 * Represents one category of a quest and holds its answer, either as a list item or as a string,
 * depending on the schema's value data type. The constructor sets a starting value through the
 * property setters, which replace null with the schema's default. In radiobutton groups the
 * current choice is not stored on the child: it is the parent category's
 * SelectedSubcategorySchemaId, reached through ParentCategorySchema.IntervPlanQuestCategoryValue.
 * Each child compares its own schema id with that value or writes its id into it, and -1 there
 * means nothing is selected.
 */
using System;
using CYLADOR.Library;
using Base_Lib;

namespace CYLADOR.Intervention {
  public class IntervPlanQuestCategory {
    protected long _categoryID;
    protected IntervPlanQuestCategorySchema _categorySchema;
    protected IntervPlanQuest _intervPlanQuest;
    protected CustomDataType.CustomListItem _listItemValue;
    protected string _value = "";
    protected string _comment = "";
    protected DateTime? _dateLastModified;
    protected DateTime? _dateCompleted;
    /// <summary>
    /// Used when this category is the parent of a radiobutton group. It holds the CategorySchemaID
    /// of the selected child, or -1 after the selected child is unselected.
    /// </summary>
    protected long _selectedSubcategorySchemaId;
    protected bool _recordExistsInDB;
    #region properties

    #region constructor
    public IntervPlanQuestCategory(IntervPlanQuest intervPlanQuest, IntervPlanQuestCategorySchema categorySchema)
      : this(-1, intervPlanQuest, categorySchema) { }

    /// <summary>
    /// Uses the same id rule as the quest: a negative id generates a new id and marks the category
    /// as not yet stored.
    /// </summary>
    public IntervPlanQuestCategory(long categoryID, IntervPlanQuest intervPlanQuest, IntervPlanQuestCategorySchema categorySchema) {
      _intervPlanQuest = intervPlanQuest;
      _categorySchema = categorySchema;
      if (categoryID < 0) {
        _categoryID = HelperFunctions.GenerateID();
        _recordExistsInDB = false;
      }
      else {
        _categoryID = categoryID;
        _recordExistsInDB = true;
      }

      //initializing value
      if (_categorySchema.ValueDataType != null) {
        if (_categorySchema.ValueDataType.IsListType) {
          // A required list value with at least one item starts on the first item. Otherwise null
          // is assigned, and the ListItemValue setter turns it into the schema default.
          if (_categorySchema.ValueRequired && _categorySchema.ValueDataType.NumOfListItems > 0)
            ListItemValue = (CustomDataType.CustomListItem)_categorySchema.ValueDataType.CustomListItems[0];
          else
            ListItemValue = null;
        }
        else {
          // Null goes through the Value setter, so the starting string is the schema default.
          Value = null;
        }
      }
    }
    #endregion constructor
    public long CategoryID {
      get { return _categoryID; }
    }

    public IntervPlanQuestCategorySchema CategorySchema {
      get { return _categorySchema; }
    }

    /// <summary>
    /// Returns a reference to a quest that this category is defined for.
    /// </summary>
    public IntervPlanQuest IntervPlanQuest {
      get { return _intervPlanQuest; }
    }
    /// <summary>
    /// If the category exists in a radiobuttons group, and if this is the selected radiobutton category, this function
    /// returns true
    /// </summary>
    public bool IsSelectedRadiobutton {
      get {
        // This is true only for a YES_NO_RADIO_DATATYPE category that has a parent schema and
        // whose own schema id equals the selection recorded on that parent's category value.
        if (_categorySchema.ValueDataType == CustomDataTypes.YES_NO_RADIO_DATATYPE && _categorySchema.ParentCategorySchema != null && this.CategorySchema.CategorySchemaID == _categorySchema.ParentCategorySchema.IntervPlanQuestCategoryValue.SelectedSubcategorySchemaId)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Returns true if value is "no" value in yes/no radio button
    /// </summary>
    public bool IsNoValue {
      get {
        // List item Id 0 counts as "no". ListItemValue is dereferenced, so a yes/no category needs
        // a non-null list item here.
        if (this.CategorySchema.ValueDataType != null && this.CategorySchema.ValueDataType.IsYesNoType && this.ListItemValue.Id == 0)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Returns true if value is "yes" value in yes/no radio button
    /// </summary>
    public bool IsYesValue {
      get {
        // List item Id 1 counts as "yes". Any other Id makes both IsYesValue and IsNoValue false.
        if (this.CategorySchema.ValueDataType != null && this.CategorySchema.ValueDataType.IsYesNoType && this.ListItemValue.Id == 1)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Selecting writes this schema id into the parent and replaces any earlier choice. Unselecting
    /// resets the parent to -1 only when this category is the current choice, so unselecting
    /// another button leaves the selection alone. Categories that are not radiobuttons are ignored.
    /// </summary>
    public void SelectUnselectRadiobuttonCategory(bool selectCategory) {
      if (this.CategorySchema.IsRadiobuttonType) {
        if (selectCategory)
          _categorySchema.ParentCategorySchema.IntervPlanQuestCategoryValue.SelectedSubcategorySchemaId = this.CategorySchema.CategorySchemaID;
        else {
          if (_categorySchema.ParentCategorySchema.IntervPlanQuestCategoryValue.SelectedSubcategorySchemaId == this.CategorySchema.CategorySchemaID)
            _categorySchema.ParentCategorySchema.IntervPlanQuestCategoryValue.SelectedSubcategorySchemaId = -1;
        }
      }
    }


    #region property _listItemValue
    public CustomDataType.CustomListItem ListItemValue {
      get { return _listItemValue; }
      // Null is replaced by the schema default, cast to a list item.
      set { _listItemValue = value != null ? value : (CustomDataType.CustomListItem)IntervPlanQuestCategorySchema.GetDefaultValue(_categorySchema); }
    }
    #endregion property _listItemValue


    #region property _value
    public string Value {
      get { return _value; }
      // Null is replaced by the schema default, cast to a string.
      set { _value = value != null ? value : (string)IntervPlanQuestCategorySchema.GetDefaultValue(_categorySchema); }
    }
    #endregion property _value

    #region property _comment
    public string Comment {
      get { return _comment; }
      // Null becomes "", so Comment never returns null.
      set { _comment = value == null ? "" : value; }
    }
    #endregion property _comment
    #region property _dateLastModified
    public DateTime? DateLastModified {
      get { return _dateLastModified; }
      set { _dateLastModified = value; }
    }
    #endregion property _dateLastModified
    #region property _dateCompleted
    public DateTime? DateCompleted {
      get { return _dateCompleted; }
      set { _dateCompleted = value; }
    }
    #endregion property _dateCompleted
    #endregion properties
    #region property _selectedSubcategorySchemaId
    public long SelectedSubcategorySchemaId {
      get { return _selectedSubcategorySchemaId; }
      set { _selectedSubcategorySchemaId = value; }
    }
    #endregion property _selectedSubcategorySchemaId


    /// <summary>
    /// List types return the selected item's ToString text, and other types return _value, or "" if
    /// it is null. ValueDataType is dereferenced here without a null check.
    /// </summary>
    public string ValueToStr() {
      string val = "";
      if (_categorySchema.ValueDataType.IsListType) {
        val = _listItemValue.ToString();
      }
      else if (_value != null)
        val = _value;
      return val;
    }
    #region property _recordExistsInDB
    public bool RecordExistsInDB {
      get { return _recordExistsInDB; }
      set { _recordExistsInDB = value; }
    }
    #endregion property _recordExistsInDB
  }
}
