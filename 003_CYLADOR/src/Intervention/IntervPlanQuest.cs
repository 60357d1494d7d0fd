/*
 * Holds the data of one intervention plan quest record: its id, the intervention it belongs to,
 * its schema, its participant, comments and several optional dates. A negative id passed to the
 * constructor marks a new record: a fresh id is generated and RecordExistsInDB starts false. A
 * non-negative id is kept as given and marks a record already stored in the database. Categories
 * are created through the virtual CreateCategory, which links each new category back to this quest
 * as its owner.
 */
using System;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using CYLADOR.Library;
using Base_Lib;
using SPIROLA_Lib.Participant.BOL;

namespace CYLADOR.Intervention {
  /// <summary>
  /// This class encapsulates an instance of a single intervention plan quest.
  /// </summary>
  public abstract class IntervPlanQuest {

    protected long _id;
    protected long _schemaId;
    protected long _intervId;
    protected IntervPlanQuestSchema _intervPlanQuestSchema;
    protected string _comments = "";
    protected DateTime? _dateCreated;
    protected DateTime? _dateCompleted;
    protected DateTime? _dateToBeCompleted;
    protected DateTime? _dateLastModified;
    protected bool _recordExistsInDB;
    protected ParticipantInfoBasic _participantInfo;


    #region constructor
    /// <summary>
    /// Passing -1 sends construction down the new-record path, so the quest gets a generated id
    /// instead of one from the caller.
    /// </summary>
    public IntervPlanQuest(IntervPlanQuestSchema intervPlanQuestSchema, long intervId, ParticipantInfoBasic participantInfo) : this(-1, intervPlanQuestSchema, intervId, participantInfo) { }


    /// <summary>
    /// Schema, intervention id and participant are stored exactly as passed, with no null checks,
    /// so later code that reads them must cope with whatever the caller supplied.
    /// </summary>
    public IntervPlanQuest(long id, IntervPlanQuestSchema intervPlanQuestSchema, long intervId, ParticipantInfoBasic participantInfo) {
      if (id < 0) {
        _id = HelperFunctions.GenerateID();
        _recordExistsInDB = false;
        _dateCreated = null;
      }
      else {
        _id = id;
        _recordExistsInDB = true;
      }

      _intervPlanQuestSchema = intervPlanQuestSchema;
      _intervId = intervId;
      _participantInfo = participantInfo;
    }
    #endregion constructor


    #region property _recordExistsInDB
    /// <summary>
    /// The constructor sets this from the sign of the id, but it stays writable, so the persistence
    /// state can be changed after construction.
    /// </summary>
    public bool RecordExistsInDB {
      get { return _recordExistsInDB; }
      set { _recordExistsInDB = value; }
    }
    #endregion property _recordExistsInDB


    #region property _id
    public long Id {
      get { return _id; }
    }
    #endregion property _id

    #region property _schemaId
    public long SchemaId {
      get { return _schemaId; }
    }
    #endregion property _schemaId

    #region property _intervId
    public long IntervId {
      get { return _intervId; }
      set { _intervId = value; }
    }
    #endregion property _intervId

    #region property _intervPlanQuestSchema
    public IntervPlanQuestSchema IntervPlanQuestSchema {
      get { return _intervPlanQuestSchema; }
    }
    #endregion property _intervPlanQuestSchema

    #region property _comments
    public string Comments {
      get { return _comments; }
      // Null is stored as an empty string, so Comments never returns null.
      set { _comments = value == null ? "" : value; }
    }
    #endregion property _comments

    #region property _dateCreated
    public DateTime? DateCreated {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    #endregion property _dateCreated

    #region property _dateCompleted
    public DateTime? DateCompleted {
      get { return _dateCompleted; }
      set { _dateCompleted = value; }
    }
    #endregion property _dateCompleted

    #region property _dateToBeCompleted
    public DateTime? DateToBeCompleted {
      get { return _dateToBeCompleted; }
      set { _dateToBeCompleted = value; }
    }
    #endregion property _dateToBeCompleted
    #region property _dateLastModified
    public DateTime? DateLastModified {
      get { return _dateLastModified; }
      set { _dateLastModified = value; }
    }
    #endregion property _dateLastModified
    #region property _participantInfo
    public ParticipantInfoBasic ParticipantInfo {
      get { return _participantInfo; }
    }
    #endregion property _participantInfo


    #region method CreateCategory
    /// <summary>
    /// Virtual so a subclass can return its own category type. The base version passes this quest
    /// as the owner; a negative categoryID makes the category generate its own id and start as not
    /// stored in the database.
    /// </summary>
    public virtual IntervPlanQuestCategory CreateCategory(long categoryID, IntervPlanQuestCategorySchema categorySchema) {
      return new IntervPlanQuestCategory(categoryID, this, categorySchema);
    }
    #endregion method CreateCategory


    
  }
}
