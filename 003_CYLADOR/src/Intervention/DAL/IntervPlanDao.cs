/*
 * Reads and writes intervention plan templates (schemas) and the plans filled in from them, in an
 * OLE DB database, using SQL built as text. Each public method that takes a connection string
 * opens its own connection, hands it to a connection-based worker, and closes it in a finally
 * block. Two static fields hold the default template id and whether it has been read; they are
 * filled once from tblIntervPlanPreferences and changed again only when a template is saved as the
 * default. Loading a plan first loads a fresh copy of its template's category tree and then
 * attaches the stored values to that tree's nodes. Saving walks the same tree recursively into a
 * list of commands, runs them in one transaction, and updates the in-memory objects only after the
 * commit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Globalization;


using CYLADOR.Library;
using CYLADOR.SpirometryData;
using CYLADOR.Intervention.InterventionPlans;

using CYLADOR.SpirolaSettings;
using Base_Lib;

namespace CYLADOR.Intervention.DAL
{
   /// <summary>
   /// All members are static and share the two static preference fields, so every caller in the
   /// process sees the same default template id.
   /// </summary>
   public class IntervPlanDao
   {
       /// <summary>
       /// Thrown when no usable default template id is configured; it carries no message unless one
       /// is passed in.
       /// </summary>
       public class IntervPlanSchemaFailedToLoadException : System.Exception
       {
           public IntervPlanSchemaFailedToLoadException() : base(){ }
           public IntervPlanSchemaFailedToLoadException(string message) : base(message) { }
       }

       #region Static fields
      
       //Load from IntervPlanPreferences table
       public static long DEFAULT_INTERV_PLAN_SCHEMA_ID { get { return _DEFAULT_INTERV_PLAN_SCHEMA_ID; } set { _DEFAULT_INTERV_PLAN_SCHEMA_ID = value; } }

       #endregion

       #region Constructor
       /// <summary>
       /// Instances hold no state; every operation is reached through the static methods.
       /// </summary>
       public IntervPlanDao() { }
       #endregion
     
        #region Dao methods

       /// <summary>
       /// Stays -1 until a preferences row is read or a template is saved as the default.
       /// LoadDefaultIntervPlanSchema rejects any value below 1, while LoadCreateIntervPlan rejects
       /// only negative values.
       /// </summary>
       protected static long _DEFAULT_INTERV_PLAN_SCHEMA_ID = -1;
       /// <summary>
       /// Becomes true only after a preferences row has been read. Once it is true, both
       /// LoadIntervPlanPreferences overloads return at once, so later edits to the table are not
       /// re-read in this process.
       /// </summary>
       protected static bool _intervPlanPreferencesAreLoaded = false;

        /// <summary>
        /// Opens a connection and delegates to the connection overload. A failure to open or read
        /// is not passed to the caller; the caller can only notice it because
        /// DEFAULT_INTERV_PLAN_SCHEMA_ID keeps its old value.
        /// </summary>
        public static void LoadIntervPlanPreferences(string connectionStr)
        {
            // Checked before a connection is created, so repeated calls after the first successful
            // read cost nothing.
            if (_intervPlanPreferencesAreLoaded)
            {
                return;
            }

            OleDbConnection dbConnection = null;

            try
            {
                dbConnection = new OleDbConnection(connectionStr);
                dbConnection.Open();

                LoadIntervPlanPreferences(dbConnection);
            }
            catch
            {
                // Closes the connection only when an exception occurred and the connection is not
                // already closed. Errors from Close itself are dropped so the original failure
                // path stays quiet.
                if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
                {
                    try { dbConnection.Close(); } catch {/* Just ignore it*/ }
                }
            }
        }



        /// <summary>
        /// Reads the first row of tblIntervPlanPreferences. Any exception is swallowed and leaves
        /// the loaded flag false, so the next call tries again. An empty table makes Rows[0] throw,
        /// and a null default id makes .Value throw, and both cases end up here.
        /// </summary>
        public static void LoadIntervPlanPreferences(OleDbConnection dbConnection)
        {
            if (_intervPlanPreferencesAreLoaded)
            {
                return;
            }
            try
            {
                // The helper returns one table per statement, named Table_0, Table_1 and so on in
                // statement order. This naming is relied on everywhere in this class.
                DataSet ds = HelperDBFunctions.GetDataset(dbConnection, CommandType.Text, new string[] { "SELECT TOP 1 * FROM tblIntervPlanPreferences" });
                if (ds != null)
                {
                    DataTable dt = ds.Tables["Table_0"];
                    DataRow dr = dt.Rows[0];

                    // The id column is read as a decimal and converted to long. A null value makes
                    // .Value throw before the flag is set.
                    DEFAULT_INTERV_PLAN_SCHEMA_ID = HelperFunctions.ConvertDecimalToLong(dr["DefaultIntervPlanSchemaId"]).Value;

                    // Set last, so a partial failure above never marks the preferences as loaded.
                    _intervPlanPreferencesAreLoaded = true;
                }
            }
            catch (System.Exception ex)
            {
            }

        }



        #region Create/Load Methods for Quest Schema Objects
        /// <summary>
        /// Creates a new intervention plan schema by loading an empty Template from the database. 
        /// This method assumes that the database is already initailized with the Identifiers for the IntervPlanCategorySchema tree.
        /// </summary>
        /// <param name="connectionStr"></param>
        /// <returns>A new InterventionPlan Schema (Note: Because we are creating a new-plan schema (not loading an existing one), the SchemaId 
        /// of the retuned plan schema will be -1. This SchemaId will be updated when the pland schema is saved </returns>
        /// 
        public static IntervPlanSchema CreateIntervPlanSchema(string connectionStr)
        {
            // -1 as the schema id selects the "new template" path: only the shared level-1
            // categories are loaded and no template row is read. Design mode is off for new
            // templates.
            return LoadCreateIntervPlanSchema(connectionStr, -1,false);//Create a new plan schema
        }


        /// <summary>
        /// Always reads the default id and the template from the admin database named in the
        /// settings.
        /// </summary>
        public static IntervPlanSchema LoadDefaultIntervPlanSchema(bool isInDesignPlanSchemaMode)
        {
            LoadIntervPlanPreferences(SpirolaSettings.Settings.ConnectionStrForAdminDb);
            // Zero and -1 both count as "no default". -1 is also what remains when the preferences
            // could not be read.
            if (DEFAULT_INTERV_PLAN_SCHEMA_ID < 1)
            {
                throw new IntervPlanSchemaFailedToLoadException(); 
            }
            return LoadIntervPlanSchema(SpirolaSettings.Settings.ConnectionStrForAdminDb, DEFAULT_INTERV_PLAN_SCHEMA_ID, isInDesignPlanSchemaMode);
        }

   
        /// <summary>
        /// Thin wrapper that exists only to expose the protected load path publicly.
        /// </summary>
        public static IntervPlanSchema LoadIntervPlanSchema(string connectionStr, long intervPlanSchemaID, bool isInDesignPlanSchemaMode)
        {
           return LoadCreateIntervPlanSchema(connectionStr, intervPlanSchemaID, isInDesignPlanSchemaMode);
        }


        /// <summary>
        /// Connection-string wrapper around the private overload that does the work. There is no
        /// catch block here, so load errors such as a missing template row reach the caller after
        /// the connection is closed.
        /// </summary>
        protected static IntervPlanSchema LoadCreateIntervPlanSchema(string connectionStr, long intervPlanSchemaID, bool isInDesignPlanSchemaMode)
        {
            IntervPlanSchema intervPlanSchema = null;
            OleDbConnection dbConnection = null;
            
            try
            {
                dbConnection = new OleDbConnection(connectionStr);
                dbConnection.Open();
                intervPlanSchema = LoadCreateIntervPlanSchema(dbConnection, intervPlanSchemaID, isInDesignPlanSchemaMode);

                
            }

            finally
            {
                if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
                {
                    try { dbConnection.Close(); } catch {/* Just ignore it*/ }
                }
            }

            return intervPlanSchema;
        }

       #endregion

        #region Create/Load Methods for Quest Objects
        /// <summary>
        /// Passes -1 as the intervention id because the stored plan row supplies the real one.
        /// </summary>
        public static IntervPlan LoadIntervPlan(string connectionStr, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo, long intervPlanId)
        {
            return LoadCreateIntervPlan(connectionStr, participantInfo, intervPlanId, -1);
        }


        /// <summary>
        /// Creates a new intervention plan by loading an whole new Template from the database. 
        /// This method assumes that the database is already initailized with the Identifiers for the IntervPlanCategory tree.
        /// </summary>
        /// <param name="connectionStr"></param>
        /// <returns>A new IntervPlan (Note: Because we are creating a new-plan (not loading an existing one), the SchemaId 
        /// of the retuned plan will be -1. This SchemaId will be updated when the pland schema is saved </returns>
        /// 
        public static IntervPlan CreateIntervPlan(string connectionStr, ParticipantInfo participantInfo, long intervId)
        {
            // A plan id of -1 selects the create branch, which builds the plan from the default
            // template and the given intervention id.
            return LoadCreateIntervPlan(connectionStr, participantInfo, -1, intervId);
        }


        /// <summary>
        /// Shared by the create and load entry points. A negative intervPlanId builds a new plan on
        /// the default template. Any other value reads the plan row and its category values and
        /// rebuilds them on a freshly loaded copy of the plan's own template. Both branches end by
        /// mapping the plan onto the schema copy. All reads share one connection, which is closed
        /// in finally; exceptions pass to the caller.
        /// </summary>
        private static IntervPlan LoadCreateIntervPlan(string connectionStr, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo, long intervPlanId, long intervId)
        {

            IntervPlan intervPlan = null;
            IntervPlanSchema intervPlanSchemaCopy = null;

            OleDbConnection dbConnection = null;

            try
            {
                dbConnection = new OleDbConnection(connectionStr);
                dbConnection.Open();
                // The default template id is needed only by the create branch, but it is loaded up
                // front on the open connection.
                LoadIntervPlanPreferences(dbConnection);
                if (intervPlanId < 0)
                {
                    // Only negative ids are rejected here. The message box tells the user why
                    // before the exception reaches the caller.
                    if (DEFAULT_INTERV_PLAN_SCHEMA_ID < 0)
                    {
                        MessageBox.Show("No default intervention plan template is specified!");
                        throw new IntervPlanSchemaFailedToLoadException(); 
                    }
                    // Every new plan gets its own schema object, because the schema nodes will
                    // later hold this plan's values.
                    intervPlanSchemaCopy = LoadCreateIntervPlanSchema(dbConnection, DEFAULT_INTERV_PLAN_SCHEMA_ID, false);
                    intervPlan = new IntervPlan(intervPlanSchemaCopy, intervId, participantInfo); //Create a new plan
                }
                else //Load existing plan with id = intervPlanId
                {
                    StringBuilder sqlStatement = new StringBuilder();
                    // The three result tables arrive as Table_0 (the plan row), Table_1 (level-1
                    // category values) and Table_2 (values for all deeper levels).
                    string[] sqlStatements = new string[3];
                    sqlStatements[0] = string.Format("SELECT * FROM tblIntervPlan WHERE Id={0}", intervPlanId);
                    sqlStatements[1] = string.Format("SELECT * FROM tblIntervPlanCategory1 WHERE InterventionPlanId={0}", intervPlanId);
                    sqlStatements[2] = string.Format("SELECT * FROM tblIntervPlanCategory2 WHERE InterventionPlanId={0}", intervPlanId);

                    DataSet ds = null;

                    ds = HelperDBFunctions.GetDataset(dbConnection, CommandType.Text, sqlStatements);
                    long planCategorySchemaId, currIntervPlanCategoryId;

                    IntervPlanCategorySchema intervPlanCategorySchema = null;
                    IntervPlanCategory intervPlanCategory;
                    long listItemId;
                    CustomDataType.CustomListItem customListItem;
                    string fieldName;


                    // The tables must be processed in this order. Table_0 creates intervPlan and
                    // intervPlanSchemaCopy, and every category row in Tables 1 and 2 is attached
                    // to these two objects.
                    for (int i = 0; i < 3; i++)
                    {
                        DataTable dt = ds.Tables[string.Format("Table_{0}", i)];
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (i == 0)
                            {
                                long planSchemaId = HelperFunctions.ConvertDecimalToLong(dr["InterventionPlanSchemaId"]).Value;
                                // Overwrites the intervId parameter with the stored value; on this
                                // path the caller passed -1.
                                intervId = long.Parse(dr["InterventionId"].ToString());

                                // Loads the template the plan was created from, which may differ
                                // from the current default.
                                intervPlanSchemaCopy = LoadCreateIntervPlanSchema(dbConnection, planSchemaId, false);

                                intervPlan = new IntervPlan(intervPlanId, intervPlanSchemaCopy, intervId, participantInfo);

                                intervPlan.DateCreated = dr.IsNull("DateCreated") ? (DateTime?)null : (DateTime?)dr["DateCreated"];
                                intervPlan.DateLastModified = dr.IsNull("DateLastModified") ? (DateTime?)null : (DateTime?)dr["DateLastModified"];
                                intervPlan.DateCompleted = dr.IsNull("DateCompleted") ? (DateTime?)null : (DateTime?)dr["DateCompleted"];
                                intervPlan.Comments = (string)dr["Comments"];
                            }
                            else
                            {
                                currIntervPlanCategoryId = HelperFunctions.ConvertDecimalToLong(dr["Id"]).Value;
                                planCategorySchemaId = HelperFunctions.ConvertDecimalToLong(dr["CategorySchemaId"]).Value;

                                // The second argument is true only for Table_1 rows, so level-1
                                // values are looked up among level-1 category schemas and all
                                // deeper values among the rest.
                                intervPlanCategorySchema = (IntervPlanCategorySchema)intervPlanSchemaCopy.FindCategorySchema(planCategorySchemaId, i == 1);
                                intervPlanCategory = new IntervPlanCategory(currIntervPlanCategoryId, intervPlan, intervPlanCategorySchema);


                                // Links the value back to its schema node. Saving later finds each
                                // category's value through this property, not through the plan.
                                intervPlanCategorySchema.IntervPlanCategoryValue = intervPlanCategory;

                                intervPlanCategory.Comment = dr.IsNull("Comment") ? null : (string)dr["Comment"];
                                // A null column becomes -1. Saving writes -1 back as null, so the
                                // two forms round-trip.
                                intervPlanCategory.SelectedSubcategorySchemaId = dr.IsNull("SelectedSubcategorySchemaId") ? -1 : HelperFunctions.ConvertDecimalToLong(dr["SelectedSubcategorySchemaId"]).Value;
                                listItemId = -1;
                                customListItem = null;
                                // Categories whose schema has no data type keep no value; only
                                // dates and the two status items are restored for them.
                                if (intervPlanCategorySchema.ValueDataType != null)
                                {
                                    if (intervPlanCategorySchema.ValueDataType.IsListType)
                                    {
                                        // A null ListItemId becomes -1, and -1 skips the lookup,
                                        // so customListItem stays null.
                                        listItemId = dr.IsNull("ListItemId") ? -1 : HelperFunctions.ConvertDecimalToLong(dr["ListItemId"]).Value;

                                        if (listItemId != -1) customListItem = intervPlanCategorySchema.ValueDataType.GetCustomListItemById(listItemId);

                                        // If the stored item is missing or no longer in the list,
                                        // a required category falls back to the first list item.
                                        // For example, a null ListItemId on a required category
                                        // with three items selects the item at index 0. An
                                        // optional category keeps no list value.
                                        if (customListItem != null)
                                        {
                                            intervPlanCategory.ListItemValue = customListItem;
                                        }
                                        else if (intervPlanCategorySchema.ValueRequired && intervPlanCategorySchema.ValueDataType.NumOfListItems > 0)
                                        {
                                            intervPlanCategory.ListItemValue = intervPlanCategorySchema.ValueDataType.GetCustomListItemAt(0);
                                        }
                                    }
                                    else
                                    {
                                        // The same multi-line test decides the column when saving,
                                        // so a value is read from the column it was written to.
                                        fieldName = intervPlanCategorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.TEXT_MULTI_LINE_TYPE ? "TextValueMultiLine" : "TextValueSingleLine";
                                        if (!dr.IsNull(fieldName))
                                        {
                                            intervPlanCategory.Value = (string)dr[fieldName];
                                        }
                                    }
                                }

                                intervPlanCategory.DateLastModified = dr.IsNull("DateLastModified") ? (DateTime?)null : (DateTime?)dr["DateLastModified"];
                                intervPlanCategory.DateCompleted = dr.IsNull("DateCompleted") ? (DateTime?)null : (DateTime?)dr["DateCompleted"];

                                listItemId = -1;
                                customListItem = null;

                                // The adherence item id is resolved against the shared
                                // adherence-level data type. An id that is not found leaves the
                                // property at whatever the category already holds.
                                if (!dr.IsNull("AdherenceToPlanItemId"))
                                {
                                    listItemId = HelperFunctions.ConvertDecimalToLong(dr["AdherenceToPlanItemId"]).Value;

                                    if (listItemId != -1)
                                    {
                                        customListItem = CustomDataTypes.ADHERENCE_LEVEL_DATATYPE.GetCustomListItemById(listItemId);
                                        if (customListItem != null)
                                        {
                                            intervPlanCategory.AdherenceToPlanItemValue = customListItem;
                                        }
                                    }
                                }

                                // Both locals are reset, so the adherence result cannot leak into
                                // the plan-success lookup.
                                listItemId = -1;
                                customListItem = null;
                                if (!dr.IsNull("PlanWasSuccessfulItemId"))
                                {
                                    listItemId = HelperFunctions.ConvertDecimalToLong(dr["PlanWasSuccessfulItemId"]).Value;
                                    if (listItemId != -1)
                                    {
                                        // Resolved against the shared plan-success data type, in
                                        // the same way as the adherence item.
                                        customListItem = CustomDataTypes.PLAN_SUCCESSFUL_STATUS_DATATYPE.GetCustomListItemById(listItemId);
                                        if (customListItem != null)
                                        {
                                            intervPlanCategory.PlanWasSucessfulItemValue = customListItem;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // Runs for both the create and the load branch, after every category value has
                // been attached to the schema copy.
                intervPlanSchemaCopy.MapToIntervPlanQuest(intervPlan, false);
            }
            finally
            {
                // The connection is closed whether loading succeeded or threw.
                if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
                {
                    try { dbConnection.Close(); } catch {/* Just ignore it*/ }
                }
            }


            return intervPlan;
        }

        #endregion        

       #region Save Methods for Quest Schema and Quest Objects

        /// <summary>
        /// Saves one plan and its category values in a single transaction. The first command writes
        /// the plan row; the recursive walk then adds one command per category of level 1 or
        /// deeper. The method returns true whenever it returns, because every failure is rolled
        /// back and rethrown instead of producing false.
        /// </summary>
        public static bool SaveIntervPlan(string connectionStr, IntervPlan intervPlan)
        {
            StringBuilder sbSQLStatement = new StringBuilder(1000);
            bool success = false;

            // The plan's own template tree is walked, because each schema node carries this plan's
            // value for that category.
            IntervPlanSchema origIntervPlanSchema = (IntervPlanSchema)intervPlan.IntervPlanQuestSchema;
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;
            List<OleDbCommand> dbCommandsList = new List<OleDbCommand>(30);
            // A single timestamp is used for every row in this save, so the plan and all its
            // categories get the same DateLastModified.
            DateTime dbModifDate = DateTime.Now;
            try
            {
                dbConnection = new OleDbConnection(connectionStr);
                dbConnection.Open();
                dbTransaction = dbConnection.BeginTransaction();

                // An update changes only Comments, DateLastModified and DateCompleted. The
                // creation date, intervention and template links stay as first inserted.
                if (intervPlan.RecordExistsInDB)
                {
                    sbSQLStatement.Append("UPDATE tblIntervPlan SET ");
                    sbSQLStatement.Append("Comments=");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(intervPlan.Comments));

                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append("DateLastModified=#");
                    // The date is written in a fixed month-first invariant format between #
                    // delimiters.
                    sbSQLStatement.Append(ToDBDate(dbModifDate));
                    sbSQLStatement.Append("#, ");

                    sbSQLStatement.Append("DateCompleted=");

                    // A missing completion date is written as SQL null. Otherwise the date goes
                    // between # delimiters in the same format as the modified date.
                    if (intervPlan.DateCompleted == null)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append("#");
                        sbSQLStatement.Append(ToDBDate(intervPlan.DateCompleted.Value));
                        sbSQLStatement.Append("#");
                    }


                    sbSQLStatement.Append(" WHERE Id=");
                    sbSQLStatement.Append(intervPlan.Id);
                }
                else
                {
                    // The plan's Id comes from the object, not from the database. DateCreated and
                    // DateLastModified both get this save's timestamp.
                    sbSQLStatement.Append("INSERT INTO tblIntervPlan(Id, InterventionId, InterventionPlanSchemaId, Comments, DateCreated, DateLastModified, DateCompleted )");
                    sbSQLStatement.Append(" VALUES(");
                    sbSQLStatement.Append(intervPlan.Id);
                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(intervPlan.IntervId);
                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(intervPlan.IntervPlanQuestSchema.SchemaID);
                    sbSQLStatement.Append(",");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(intervPlan.Comments));
                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append("#");
                    sbSQLStatement.Append(ToDBDate(dbModifDate));
                    sbSQLStatement.Append("#, ");
                    sbSQLStatement.Append("#");
                    sbSQLStatement.Append(ToDBDate(dbModifDate));
                    sbSQLStatement.Append("#, ");
                    if (intervPlan.DateCompleted == null)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append("#");
                        sbSQLStatement.Append(ToDBDate(intervPlan.DateCompleted.Value));
                        sbSQLStatement.Append("#");
                    }
                    sbSQLStatement.Append(")");
                }

                // The plan command is added first, so a new plan row exists before any category
                // row refers to its id.
                OleDbCommand dbCommand = new OleDbCommand();
                dbCommand.Connection = dbConnection;
                dbCommand.Transaction = dbTransaction;
                dbCommand.CommandText = sbSQLStatement.ToString();

                dbCommandsList.Add(dbCommand);


                // The walk starts at the root category, which writes no row itself and only
                // recurses into its children.
                AddUpdateInsertCommands_ModifyPlan((IntervPlanCategorySchema)origIntervPlanSchema.RootCategorySchema, dbTransaction, dbCommandsList, dbModifDate);


                // Commands run in list order. The first failure jumps to the catch block, where
                // the whole transaction is rolled back.
                foreach (OleDbCommand cmd in dbCommandsList)
                {
                    cmd.ExecuteNonQuery();
                }


                // The commit comes before any in-memory change. If the save fails, the objects
                // still say they are not stored, and the next save inserts them again.
                dbTransaction.Commit();


                // DateCreated is set only for a plan saved for the first time, matching what the
                // INSERT wrote.
                if (!intervPlan.RecordExistsInDB)
                {
                    intervPlan.DateCreated = dbModifDate;
                }
                intervPlan.DateLastModified = dbModifDate;
                intervPlan.RecordExistsInDB = true;

                // Every category value is marked as stored, so the next save of this plan issues
                // UPDATE statements. Nodes without a value object are skipped.
                origIntervPlanSchema.ProcessCategorySchemas_All(delegate(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, object[] parameters)
                {
                    if (categorySchema.IntervPlanQuestCategoryValue != null)
                    {
                        categorySchema.IntervPlanQuestCategoryValue.RecordExistsInDB = true;
                    }
                }, true);

                success = true;

            }
            catch (System.Exception ex)
            {
                // Undoes every command that already ran in this save before the exception is
                // rethrown.
                if (dbTransaction != null) dbTransaction.Rollback();
                throw ex;
            }
            finally
            {
                if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
                {
                    try { dbConnection.Close(); } catch {/* Just ignore it*/ }
                }
            }

            return success;
        }
        #endregion


        #region DeleteIntervPlan

        /// <summary>
        /// Issues a single DELETE on tblIntervPlan by id and returns whatever the helper reports.
        /// </summary>
        public static bool DeleteIntervPlan(string connectionStr, long intervPlanId)
        {
            StringBuilder sqlStatement = new StringBuilder(500);

            sqlStatement.Append("DELETE FROM tblIntervPlan WHERE Id=");
            sqlStatement.Append(intervPlanId);

            return HelperDBFunctions.ExecSQLUpdateStatements(connectionStr, new string[] { sqlStatement.ToString() });
        }
        #endregion

        /// <summary>
        /// Deletes the plan template and its category schemas (the level-1 ones, which every template
        /// shares, stay) in one transaction; an error rolls it back and passes to the caller.
        /// </summary>
        public static void DeleteIntervPlanSchema(string connectionStr, long intervPlanSchemaId)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;
            try
            {
                dbConnection = new OleDbConnection(connectionStr);
                dbConnection.Open();
                dbTransaction = dbConnection.BeginTransaction();
                // The template's deeper category rows are deleted before the template row that
                // they refer to through PlanSchemaId.
                foreach (string cmdText in new string[] { "DELETE FROM tblIntervPlanCategory2_Schema WHERE PlanSchemaId=@Id", "DELETE FROM tblIntervPlanSchema WHERE Id=@Id" })
                {
                    OleDbCommand dbCommand = new OleDbCommand(cmdText, dbConnection, dbTransaction);
                    // OLE DB binds parameters by position, so each command gets exactly one value
                    // for its single placeholder.
                    dbCommand.Parameters.AddWithValue("@Id", intervPlanSchemaId);
                    dbCommand.ExecuteNonQuery();
                }
                dbTransaction.Commit();
            }
            catch
            {
                if (dbTransaction != null) dbTransaction.Rollback();
                // A plain throw rethrows the exception with its original stack trace after the
                // rollback.
                throw;
            }
            finally
            {
                if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
                {
                    try { dbConnection.Close(); } catch {/* Just ignore it*/ }
                }
            }
        }


        /// <summary>
        /// Returns true if save is successfull, false if it is not successfull
        /// </summary>
        /// <param name="connectionStr"></param>
        /// <param name="intervPlanSchema"></param>
        /// <param name="idsOfDeletedCategoriesAtLevel">We need to keep track of which category schemas have been deleted to delete them in the database </param>
        /// <param name="setAsDefaultSchema">Indicates whether this plan schema should be set as the default intervention schema</param>
        /// <returns></returns>
        public static bool SaveIntervPlanSchema(string connectionStr, IntervPlanSchema intervPlanSchema, List<List<long>> idsOfDeletedCategoriesAtLevel, bool setAsDefaultSchema)
        {
            // The template row statement is built in this buffer. Deletions and category commands
            // are separate entries in dbCommandsList.
            StringBuilder sbSQLStatement = new StringBuilder(1000);
            bool success = false;

            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;

            List<OleDbCommand> dbCommandsList = new List<OleDbCommand>(30);

            DateTime dbModifDate = DateTime.Now;

            try
            {
                dbConnection = new OleDbConnection(connectionStr);
                dbConnection.Open();
                dbTransaction = dbConnection.BeginTransaction();


                OleDbCommand dbCommand = null;


                // Deleted categories are removed only for a template that is already stored; a new
                // template has no rows to delete.
                if (intervPlanSchema.RecordExistsInDB)
                {
                    // Entry n-1 holds the ids deleted at level n. The loop runs from the deepest
                    // level up, so children are removed before their parents.
                    int n = idsOfDeletedCategoriesAtLevel.Count;


                    string catSchemaTableName = "tblIntervPlanCategory2_Schema";
                    for (; n >= 1; n--)
                    {
                        List<long> deletedCategoriesAtLevel = idsOfDeletedCategoriesAtLevel[n - 1];
                        // Every level from 2 down uses tblIntervPlanCategory2_Schema. Only level 1
                        // switches tables, and because n only decreases the name never switches
                        // back. For example, with three lists, n=3 and n=2 use the level-2 table
                        // and n=1 uses the level-1 table.
                        if (n == 1) catSchemaTableName = "tblIntervPlanCategory1_Schema";
                        foreach (long id in deletedCategoriesAtLevel)
                        {
                            dbCommand = new OleDbCommand();
                            dbCommand.Connection = dbConnection;
                            dbCommand.Transaction = dbTransaction;
                            dbCommand.CommandText = string.Format(" DELETE FROM {0} WHERE {0}.Id={1}", catSchemaTableName, id);

                            dbCommandsList.Add(dbCommand);
                        }
                    }

                    // Only Name, Description and DateLastModified change on an existing template.
                    sbSQLStatement.Append("UPDATE tblIntervPlanSchema SET ");
                    sbSQLStatement.Append("Name=");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(intervPlanSchema.SchemaName));

                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append("Description=");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(intervPlanSchema.SchemaDescription));

                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append("DateLastModified=#");
                    sbSQLStatement.Append(ToDBDate(dbModifDate));
                    sbSQLStatement.Append("# ");


                    sbSQLStatement.Append(" WHERE Id=");
                    sbSQLStatement.Append(intervPlanSchema.SchemaID);
                }
                else
                {

                    // The template's Id is taken from the object, and both dates get this save's
                    // timestamp.
                    sbSQLStatement.Append("INSERT INTO tblIntervPlanSchema(Id, Name, Description, DateCreated, DateLastModified)");
                    sbSQLStatement.Append(" VALUES(");

                    sbSQLStatement.Append(intervPlanSchema.SchemaID);
                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(intervPlanSchema.SchemaName));
                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(intervPlanSchema.SchemaDescription));
                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append("#");
                    sbSQLStatement.Append(ToDBDate(dbModifDate));
                    sbSQLStatement.Append("#, ");
                    sbSQLStatement.Append("#");
                    sbSQLStatement.Append(ToDBDate(dbModifDate));
                    sbSQLStatement.Append("# ");
                    sbSQLStatement.Append(")");
                }


                // The template command follows the deletions and comes before the category
                // commands, so a new template row exists before deeper category rows refer to it.
                dbCommand = new OleDbCommand();
                dbCommand.Connection = dbConnection;
                dbCommand.Transaction = dbTransaction;
                dbCommand.CommandText = sbSQLStatement.ToString();

                dbCommandsList.Add(dbCommand);


                // The root gets order 0 but writes no row. Each child receives its index among its
                // siblings as OrderInList.
                AddUpdateInsertCommands_ModifyPlanSchema((IntervPlanCategorySchema)intervPlanSchema.RootCategorySchema, 0, dbTransaction, dbCommandsList, dbModifDate);

                if (setAsDefaultSchema)
                {
                    dbCommand = new OleDbCommand();
                    dbCommand.Connection = dbConnection;
                    dbCommand.Transaction = dbTransaction;
                    // The UPDATE has no WHERE clause, so it sets every preferences row. The loader
                    // reads only the first row.
                    dbCommand.CommandText = string.Format("UPDATE tblIntervPlanPreferences SET DefaultIntervPlanSchemaId={0}", intervPlanSchema.SchemaID);

                    dbCommandsList.Add(dbCommand);
                }


                foreach (OleDbCommand cmd in dbCommandsList)
                {
                    cmd.ExecuteNonQuery();
                }


                dbTransaction.Commit();

                // The static default is changed only after the commit, so later loads in this
                // process use the new default without re-reading the table.
                if (setAsDefaultSchema)
                {
                    DEFAULT_INTERV_PLAN_SCHEMA_ID = intervPlanSchema.SchemaID;
                }

                if (!intervPlanSchema.RecordExistsInDB)
                {
                    intervPlanSchema.DateCreated = dbModifDate;
                }
                intervPlanSchema.DateLastModified = dbModifDate;
                intervPlanSchema.RecordExistsInDB = true;
                // The caller's deletion lists are cleared only after a successful commit. After a
                // failure they are kept, so a retry issues the same deletes again.
                idsOfDeletedCategoriesAtLevel.Clear();

                // Every category schema is marked as stored, so the next save updates these rows
                // instead of inserting them.
                intervPlanSchema.ProcessCategorySchemas_All(delegate(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, object[] parameters)
                {
                    categorySchema.RecordExistsInDB = true;
                }, true);
                

                success = true;

            }
            catch (System.Exception ex)
            {
                if (dbTransaction != null) dbTransaction.Rollback();
                throw ex;
            }
            finally
            {
                if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
                {
                    try { dbConnection.Close(); } catch {/* Just ignore it*/ }
                }
            }

            return success;
        }
        #endregion


        #region Private Helper Methods

        /// <summary>
        /// Builds the text that goes between # delimiters: month, day, four-digit year, then
        /// 24-hour time. The invariant culture keeps the user's regional settings from changing it,
        /// so day 5 of month 3 is always written 03/05 and never 05/03.
        /// </summary>
        private static string ToDBDate(DateTime date)
        {
            return date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds one command for this node (levels 1 and deeper) and then recurses into its
        /// children, depth first. This puts each parent's command before its children's. Every node
        /// at level 1 or deeper must already hold a value object, because its properties are read
        /// without a null check.
        /// </summary>
        private static void AddUpdateInsertCommands_ModifyPlan(IntervPlanCategorySchema categorySchema, System.Data.OleDb.OleDbTransaction dbTransaction, List<OleDbCommand> dbCommandsList, DateTime dbModifDate)
        {
            if (categorySchema.Level >= 1)
            {
                // Decides whether the UPDATE also sets DateLastModified. It stays true for text
                // and untyped categories.
                bool planCategoryValueHasChanged = true;
 
                StringBuilder sbSQLStatement = new StringBuilder(500);


                // Level-1 values go to one table and values of every deeper level go to the other,
                // matching the tables the plan loader reads.
                string tableName = (categorySchema.Level == 1) ? "tblIntervPlanCategory1" : "tblIntervPlanCategory2";
                IntervPlanCategory catValue = categorySchema.IntervPlanCategoryValue;

                OleDbCommand dbCommand = new OleDbCommand();
                // The command is placed in the list before its text is built, which fixes its
                // position ahead of the child commands; the text is assigned at the end.
                dbCommandsList.Add(dbCommand);

                string dbCatValue = "";
                string fieldName = null;

                dbCommand.Connection = dbTransaction.Connection;
                dbCommand.Transaction = dbTransaction;

                // fieldName stays null when there is no data type or for radio-button categories,
                // and then no value column appears in the statement.
                if ((categorySchema.ValueDataType != null) && (!categorySchema.IsRadiobuttonType))//Radiobutton categories do not have actual values associated. If the radiobutton category is checked, it counts as the value
                {

                    if (categorySchema.ValueDataType.IsListType)
                    {
                        fieldName = "ListItemId";
                        CustomDataType.CustomListItem cListItem = catValue.ListItemValue;
                        // An item flagged IsNull is written as SQL null; otherwise its Id is
                        // written. The item object itself must not be null.
                        dbCatValue = (cListItem.IsNull ? "null" : cListItem.Id.ToString());

                        planCategoryValueHasChanged = (((object)cListItem) != ((object)catValue.ListItemValue));
                    }
                    else
                    {
                        if (categorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.TEXT_MULTI_LINE_TYPE)
                        {
                            fieldName = "TextValueMultiLine";
                        }
                        else
                        {
                            fieldName = "TextValueSingleLine";
                        }

                        // A null text value is written as SQL null. Otherwise ToDBValue supplies
                        // the SQL form of the text, and the Format call only copies it.
                        if (catValue.Value == null)
                        {
                            dbCatValue = "null";
                        }
                        else
                        {
                            dbCatValue = string.Format("{0}", HelperDBFunctions.ToDBValue(catValue.Value));
                        }
                    }
                }




                // Existing rows are updated by the value's CategoryID; new rows are inserted with
                // that same id.
                if (catValue.RecordExistsInDB)
                {
                    sbSQLStatement.Append(" UPDATE ");
                    sbSQLStatement.Append(tableName);
                    sbSQLStatement.Append(" SET ");


                    if (planCategoryValueHasChanged)
                    {
                        // When this part is skipped, the SET list starts at DateCompleted. Because
                        // each later column brings its own leading comma, the statement stays
                        // valid either way.
                        sbSQLStatement.Append(" DateLastModified=#");
                        sbSQLStatement.Append(ToDBDate(dbModifDate));
                        sbSQLStatement.Append("#, ");
                    }


                    sbSQLStatement.Append(" DateCompleted=");
                    if (catValue.DateCompleted == null)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append("#");
                        sbSQLStatement.Append(ToDBDate(catValue.DateCompleted.Value));
                        sbSQLStatement.Append("# ");
                    }
                    


                    sbSQLStatement.Append(", SelectedSubcategorySchemaId=");
                    // -1 is the sentinel for "no subcategory selected" and is stored as null; the
                    // loader turns null back into -1.
                    if(catValue.SelectedSubcategorySchemaId == -1)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append(catValue.SelectedSubcategorySchemaId);
                    }


                    sbSQLStatement.Append(", AdherenceToPlanItemId=");
                    // The adherence and plan-success items are always written, null or not. Their
                    // objects must exist even when the schema does not use them.
                    if (categorySchema.IntervPlanCategoryValue.AdherenceToPlanItemValue.IsNull)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append(categorySchema.IntervPlanCategoryValue.AdherenceToPlanItemValue.Id);
                    }

                    sbSQLStatement.Append(", PlanWasSuccessfulItemId=");
                    if (categorySchema.IntervPlanCategoryValue.PlanWasSucessfulItemValue.IsNull)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append(categorySchema.IntervPlanCategoryValue.PlanWasSucessfulItemValue.Id);
                    }


                    // The value column is added last and only for categories that carry a value.
                    if (fieldName != null)
                    {
                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(fieldName);
                        sbSQLStatement.Append("=");
                        sbSQLStatement.Append(dbCatValue);
                    }

 

                    sbSQLStatement.Append(" WHERE Id=");
                    sbSQLStatement.Append(catValue.CategoryID);
                }
                else
                {
                    sbSQLStatement.Append(" INSERT INTO  ");
                    sbSQLStatement.Append(tableName);
                    // The column list and the VALUES list below must stay in the same order. The
                    // optional value column is appended to both lists in the same last position.
                    sbSQLStatement.Append(" (Id, InterventionPlanId, CategorySchemaId, DateLastModified, DateCompleted, SelectedSubcategorySchemaId, AdherenceToPlanItemId, PlanWasSuccessfulItemId ");


                    if (fieldName != null)
                    {
                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(fieldName);
                    }

                    sbSQLStatement.Append(") VALUES( ");
                    sbSQLStatement.Append(catValue.CategoryID.ToString());
                    sbSQLStatement.Append(", ");
                    // The owning plan's Id is what links the value row to tblIntervPlan.
                    sbSQLStatement.Append(catValue.IntervPlanQuest.Id.ToString());
                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(categorySchema.CategorySchemaID.ToString());
                    sbSQLStatement.Append(",");
                    sbSQLStatement.Append(" #");
                    sbSQLStatement.Append(ToDBDate(dbModifDate));
                    sbSQLStatement.Append("#, ");
                    if (catValue.DateCompleted == null)
                    {
                        sbSQLStatement.Append("null ");
                    }
                    else
                    {
                        sbSQLStatement.Append("#");
                        sbSQLStatement.Append(ToDBDate(catValue.DateCompleted.Value));
                        sbSQLStatement.Append("# ");
                    }

                    sbSQLStatement.Append(", ");
                    if (catValue.SelectedSubcategorySchemaId == -1)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append(catValue.SelectedSubcategorySchemaId);
                    }

                    sbSQLStatement.Append(", ");
                    if (categorySchema.IntervPlanCategoryValue.AdherenceToPlanItemValue.IsNull)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append(categorySchema.IntervPlanCategoryValue.AdherenceToPlanItemValue.Id);
                    }

                    sbSQLStatement.Append(", ");
                    if (categorySchema.IntervPlanCategoryValue.PlanWasSucessfulItemValue.IsNull)
                    {
                        sbSQLStatement.Append("null");
                    }
                    else
                    {
                        sbSQLStatement.Append(categorySchema.IntervPlanCategoryValue.PlanWasSucessfulItemValue.Id);
                    }


                    if (fieldName != null)
                    {
                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(dbCatValue);
                    }

                    sbSQLStatement.Append(")");
                }

                dbCommand.CommandText = sbSQLStatement.ToString();
            }



            // Recurses into every child, including those of the root, which itself wrote nothing.
            foreach (IntervPlanCategorySchema currCategorySchema in categorySchema)
            {
                AddUpdateInsertCommands_ModifyPlan(currCategorySchema, dbTransaction, dbCommandsList, dbModifDate);
            }
        }


        #region Create/Load Helper Methods

        /// <summary>
        /// Mirrors the plan walk for template rows. categorySchemaOrderInList is the node's index
        /// among its siblings and is saved as OrderInList. Because the loader sorts by that column,
        /// sibling order survives a save and a reload.
        /// </summary>
        private static void AddUpdateInsertCommands_ModifyPlanSchema(IntervPlanCategorySchema categorySchema, int categorySchemaOrderInList, OleDbTransaction dbTransaction, List<OleDbCommand> dbCommandsList, DateTime dbModifDate)
        {
            if (categorySchema.Level >= 1)
            {
                IntervPlanQuestSchema planSchema = categorySchema.IntervPlanQuestSchema;
                IntervPlanQuestCategorySchema rootCategorySchema = null;

                StringBuilder sbSQLStatement = new StringBuilder(500);
            

                // Level-1 category schemas go to their own table and all deeper levels to the
                // other. Level-1 rows carry no template id.
                string tableName = (categorySchema.Level == 1) ? "tblIntervPlanCategory1_Schema" : "tblIntervPlanCategory2_Schema";

                OleDbCommand dbCommand = new OleDbCommand();

                // Walks up to the level-1 ancestor; its id becomes RootCategoryId for deeper rows.
                // For a level-1 node the loop does not run.
                rootCategorySchema = categorySchema;

                while (rootCategorySchema.Level != 1)
                {
                    rootCategorySchema = rootCategorySchema.ParentCategorySchema;
                }
               
                dbCommandsList.Add(dbCommand);

                
                dbCommand.Connection = dbTransaction.Connection;
                dbCommand.Transaction = dbTransaction;

                if (categorySchema.RecordExistsInDB)
                {
                    sbSQLStatement.Append(" UPDATE ");
                    sbSQLStatement.Append(tableName);
                    sbSQLStatement.Append(" SET ");

                    sbSQLStatement.Append(" Title=");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(categorySchema.Title));

                    sbSQLStatement.Append(", OrderInList=");
                    sbSQLStatement.Append(categorySchemaOrderInList);

                    sbSQLStatement.Append(", HasAdherenceToPlan=");
                    // Booleans are written as 1 and 0.
                    sbSQLStatement.Append(categorySchema.HasAdherenceToPlan ? "1" : "0");

                    sbSQLStatement.Append(", HasPlanWasSuccessful=");
                    sbSQLStatement.Append(categorySchema.HasPlanWasSuccessful ? "1" : "0");


                    // A category with no data type stores no value, so ValueRequired is forced to
                    // 0 and the yes/no option is cleared.
                    if (categorySchema.ValueDataType == null)
                    {
                        sbSQLStatement.Append(", ValueDataTypeId=null");
                        sbSQLStatement.Append(", ValueRequired=0");
                        sbSQLStatement.Append(", HideSubcategoriesIfNo=null");
                    }
                    else
                    {
                        sbSQLStatement.Append(", ValueDataTypeId=");
                        sbSQLStatement.Append(categorySchema.ValueDataType.Id);

                        sbSQLStatement.Append(", ValueRequired=");
                        sbSQLStatement.Append(categorySchema.ValueRequired ? "1" : "0");

                        sbSQLStatement.Append(", HideSubcategoriesIfNo=");
                        // HideSubcategoriesIfNo is kept only for yes/no types; every other type
                        // stores null. Note that the loader reads null as true.
                        if (categorySchema.ValueDataType.IsYesNoType)
                        {
                            sbSQLStatement.Append(categorySchema.HideSubcategoriesIfNo ? "1" : "0");
                        }
                        else
                        {
                            sbSQLStatement.Append("null");
                        }
                    }


                    // Only rows at level 2 or deeper get the level and offset columns; level-1
                    // rows set neither.
                    if (categorySchema.Level > 1)
                    {
                        sbSQLStatement.Append(", CategoryLevel=");
                        sbSQLStatement.Append(categorySchema.Level);


                        sbSQLStatement.Append(", OffsetYFromCategoryAbove=");
                        // Null means the category uses the default distance; the loader then
                        // leaves DistanceFromCategoyAbove unset.
                        sbSQLStatement.Append(categorySchema.UsesDefaultDistanceFromCategoyAbove ? "null" : categorySchema.DistanceFromCategoyAbove.ToString());
                    }

                    sbSQLStatement.Append(" WHERE Id=");
                    sbSQLStatement.Append(categorySchema.CategorySchemaID);
                }
                else
                {
                    sbSQLStatement.Append(" INSERT INTO  ");
                    sbSQLStatement.Append(tableName);
                    sbSQLStatement.Append(" (Id, Title, OrderInList, HasAdherenceToPlan, HasPlanWasSuccessful");
                    sbSQLStatement.Append(", ValueDataTypeId, ValueRequired, HideSubcategoriesIfNo");

                    // Deeper rows also record their template, their level-1 ancestor, their level,
                    // their parent and their vertical offset. The loader uses the template, level
                    // and parent ids to rebuild the tree.
                    if (categorySchema.Level > 1)
                    {
                        sbSQLStatement.Append(", PlanSchemaId, RootCategoryId, CategoryLevel, ParentCategoryId, OffsetYFromCategoryAbove");
                    }

                    sbSQLStatement.Append(") VALUES(");
                    sbSQLStatement.Append(categorySchema.CategorySchemaID);
                    sbSQLStatement.Append(",");
                    sbSQLStatement.Append(HelperDBFunctions.ToDBValue(categorySchema.Title));


                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(categorySchemaOrderInList);


                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(categorySchema.HasAdherenceToPlan ? "1" : "0");

                    sbSQLStatement.Append(", ");
                    sbSQLStatement.Append(categorySchema.HasPlanWasSuccessful ? "1" : "0");


                    if (categorySchema.ValueDataType == null)
                    {
                        sbSQLStatement.Append(", null");
                        sbSQLStatement.Append(", 0");
                        sbSQLStatement.Append(", null");
                    }
                    else
                    {
                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(categorySchema.ValueDataType.Id);

                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(categorySchema.ValueRequired ? "1" : "0");

                        sbSQLStatement.Append(", ");
                        if (categorySchema.ValueDataType.IsYesNoType)
                        {
                            sbSQLStatement.Append(categorySchema.HideSubcategoriesIfNo ? "1" : "0");
                        }
                        else
                        {
                            sbSQLStatement.Append("null");
                        }
                    }


                    if (categorySchema.Level > 1)
                    {
                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(planSchema.SchemaID);

                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(rootCategorySchema.CategorySchemaID);

                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(categorySchema.Level);

                        sbSQLStatement.Append(", ");
                        // A level-2 row's parent is its level-1 ancestor, which RootCategoryId
                        // already holds, so ParentCategoryId is null. From level 3 on it holds the
                        // direct parent's id.
                        sbSQLStatement.Append(categorySchema.Level == 2 ? "null" : categorySchema.ParentCategorySchema.CategorySchemaID.ToString());


                        sbSQLStatement.Append(", ");
                        sbSQLStatement.Append(categorySchema.UsesDefaultDistanceFromCategoyAbove ? "null" : categorySchema.DistanceFromCategoyAbove.ToString());

                    }

                    sbSQLStatement.Append(")");
                }


                dbCommand.CommandText = sbSQLStatement.ToString();
                    }


            // Children are visited in list order, and each gets its index i as its OrderInList.
            int i = 0;
            for (; i < categorySchema.NumOfSubcategories; i++)
            {
                AddUpdateInsertCommands_ModifyPlanSchema((IntervPlanCategorySchema)categorySchema[i], i, dbTransaction, dbCommandsList, dbModifDate);
            }
        }


        /// <summary>
        /// Builds one template's category tree from two or three result tables. For a stored
        /// template (id &gt;= 0), Table_0 is the template row, Table_1 the shared level-1
        /// categories and Table_2 this template's deeper categories. For a new template (id &lt;
        /// 0), Table_0 holds the level-1 categories and Table_1 is never used. start and end always
        /// index the level-1 table and the deeper-level table.
        /// </summary>
        private static IntervPlanSchema LoadCreateIntervPlanSchema(OleDbConnection dbConnection, long intervPlanSchemaID, bool isInDesignPlanSchemaMode)
        {
            LoadIntervPlanPreferences(dbConnection);
            StringBuilder sqlStatement = new StringBuilder();
            IntervPlanSchema intervPlanSchema = null;
            DataSet ds = null;
            DataTable dt = null;
            // The custom data types are loaded on this connection only when none are loaded yet;
            // category rows are resolved against them below.
            if(CustomDataTypes.Count == 0)
            {
                CustomDataTypes.LoadDataTypes(dbConnection);
            }

            int start = 0;
            int end = 0;
            string[] sqlStatements = null;
       
            if (intervPlanSchemaID >= 0)
            {
                sqlStatements = new string[3];
                sqlStatements[0] = string.Format("SELECT * FROM tblIntervPlanSchema AS PlSchema WHERE PlSchema.Id={0}", intervPlanSchemaID);
                start = 1;
                end = 2;
            }
            else
            {
                sqlStatements = new string[2];
                start = 0;
                end = 1;
            }

            // Level-1 categories are not filtered by template: every template shares the same
            // level-1 set.
            sqlStatements[start] = string.Format("SELECT * FROM tblIntervPlanCategory1_Schema C1 ORDER BY C1.OrderInList");

            sqlStatement.Append(" SELECT C2.* ");
            sqlStatement.Append(" FROM  tblIntervPlanCategory2_Schema AS C2  ");
            sqlStatement.Append(" WHERE C2.PlanSchemaId=");
            sqlStatement.Append(intervPlanSchemaID);
            // Sorting by level puts every parent row before its children. Sorting by parent keeps
            // siblings together, and OrderInList keeps them in their saved order, so
            // AddSubcategory appends them correctly.
            sqlStatement.Append(" ORDER BY C2.CategoryLevel, C2.ParentCategoryId, C2.OrderInList ");

            sqlStatements[end] = sqlStatement.ToString();



            ds = HelperDBFunctions.GetDataset(dbConnection, CommandType.Text, sqlStatements);


            int i = 0;
            int j;
            int numOfLoadedCategories = 0;

            //In the Load routine, we need to associate child categories with their corresponding parent categories. We don't have pointers to the parents set at the time of making the SQL call. We will store the loaded categories in order in the root-categories array. This way we can find the corresponding parent categories to set pointer references. Currently this is the best approach that I could think to do avoid making alot of SQL calls
            IntervPlanCategorySchema[] arrOfRootCategories;
            // Only a stored template has a header row to read; a new template gets a
            // default-constructed schema.
            if (intervPlanSchemaID >= 0)
            {
                dt = ds.Tables["Table_0"];
                // A template id with no matching row stops the load with an exception naming the
                // id.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    intervPlanSchema = new IntervPlanSchema(HelperFunctions.ConvertDecimalToLong(dr["Id"]).Value);
                    intervPlanSchema.SchemaName = (string)dr["Name"];

                    intervPlanSchema.SchemaDescription = (string)dr["Description"];
                }
                else
                {
                    throw new System.Exception(string.Format("No intervention plan schema with Id={0} exists in the database", intervPlanSchemaID));
                }
            }
            else
            {
                intervPlanSchema = new IntervPlanSchema();
            }
            

            // The array has one slot for each level-1 row plus each deeper row, so every loaded
            // category can be stored for the parent search.
            arrOfRootCategories = new IntervPlanCategorySchema[ds.Tables[string.Format("Table_{0}", start)].Rows.Count + ds.Tables[string.Format("Table_{0}", end)].Rows.Count];

            for (i = start; i <= end; i++)
            {
                dt = ds.Tables[string.Format("Table_{0}", i)];
                IntervPlanCategorySchema parentCategory = null;

                foreach (DataRow dr in dt.Rows)
                {
                    IntervPlanCategorySchema categorySchema = null;

                    long catId = HelperFunctions.ConvertDecimalToLong(dr["Id"]).Value;
                    long? catValueDataTypeId = HelperFunctions.ConvertDecimalToLong(dr["ValueDataTypeId"]);

                    string title = (string)dr["Title"];
                    // A null ValueRequired counts as false.
                    bool valueRequired = !dr.IsNull("ValueRequired") && (bool)dr["ValueRequired"];
                    CustomDataType catValueDataType = !catValueDataTypeId.HasValue ? null : CustomDataTypes.GetCustomDataTypeById(catValueDataTypeId.Value);


                    // Rows from the first table become level-1 categories under the schema's root.
                    if (i == start)
                    {
                        //Create category level 1
                        categorySchema = new IntervPlanCategorySchema(catId, ((IntervPlanCategorySchema)intervPlanSchema.RootCategorySchema), title, catValueDataType);

                        ((IntervPlanCategorySchema)intervPlanSchema.RootCategorySchema).AddSubcategory(categorySchema);
                    }
                    else if (i == end)
                    {
                        //Create category level 2

                        byte currParentCategoryLevel = ((byte?)dr["CategoryLevel"]).Value;

                        long rootCategoryId;
                        // The CategoryLevel column holds this row's own level L, so its parent is
                        // at level L-1. At level 2 the parent is found by RootCategoryId and at
                        // deeper levels by ParentCategoryId. For example, a level-3 row with
                        // ParentCategoryId 57 looks for a loaded category with id 57 at level 2.
                        if (currParentCategoryLevel <= 2) rootCategoryId = HelperFunctions.ConvertDecimalToLong(dr["RootCategoryId"]).Value;
                        else rootCategoryId = HelperFunctions.ConvertDecimalToLong(dr["ParentCategoryId"]).Value;



                        // The previous row's parent is reused while consecutive rows share it,
                        // which the sort order makes common. Otherwise the loaded categories are
                        // searched linearly. The level must match as well as the id, because
                        // level-1 and deeper ids come from different tables and the same number
                        // may appear at both levels.
                        if (parentCategory == null || rootCategoryId != parentCategory.CategorySchemaID || parentCategory.Level != (currParentCategoryLevel - 1))
                        {
                            for (j = 0; j < numOfLoadedCategories; j++)
                            {
                                if (arrOfRootCategories[j].CategorySchemaID == rootCategoryId && arrOfRootCategories[j].Level == (currParentCategoryLevel - 1))
                                {
                                    parentCategory = arrOfRootCategories[j];
                                    break;
                                }
                            }
                        }

                        categorySchema = new IntervPlanCategorySchema(catId, parentCategory, title, catValueDataType);

                        if (!dr.IsNull("OffsetYFromCategoryAbove"))
                        {
                            // The offset is read as a short; a null offset leaves the category's
                            // default distance in place.
                            categorySchema.DistanceFromCategoyAbove = ((short?)dr["OffsetYFromCategoryAbove"]).Value;
                        }
                        parentCategory.AddSubcategory(categorySchema);
                    }


                    // A null column reads as true, which is what the save writes for every
                    // category that is not a yes/no type.
                    categorySchema.HideSubcategoriesIfNo = dr.IsNull("HideSubcategoriesIfNo") || (bool)dr["HideSubcategoriesIfNo"];

                    categorySchema.HasAdherenceToPlan = !dr.IsNull("HasAdherenceToPlan") && (bool)dr["HasAdherenceToPlan"];
                    categorySchema.HasPlanWasSuccessful = !dr.IsNull("HasPlanWasSuccessful") && (bool)dr["HasPlanWasSuccessful"];

                    categorySchema.ValueRequired = valueRequired;


                    // Every category is recorded, whatever its level, so later rows can find it as
                    // their parent.
                    arrOfRootCategories[numOfLoadedCategories++] = categorySchema;
                }

                // A new template stops after the level-1 table and gets no deeper categories.
                if (intervPlanSchemaID < 0) break;
            }

            // Statistics are loaded only for a template that exists in the database, on the same
            // open connection.
            if (intervPlanSchema.RecordExistsInDB)
            {
                intervPlanSchema.SchemaStatistics = new IntervPlanQuestSchema.IntervPlanQuestSchemaStatistics(intervPlanSchema.SchemaID);

                IntervPlanQuestSchema.IntervPlanQuestSchemaStatistics.LoadStatistics(intervPlanSchema.SchemaStatistics, dbConnection);     
            }
            // Runs after the whole tree is built and every node's flags are set.
            intervPlanSchema.ProcessIntervPlanQuestSchemaAfterLoaded();
            return intervPlanSchema;
        }

       #endregion


        #endregion

        /// <summary>
        /// Shows the admin database path from the settings in the error message and then opens the
        /// form for choosing another admin database.
        /// </summary>
        public static void ShowErrorMessageOnAdminDBError()
        {
            MessageBox.Show(string.Format("Failed to open the form, please check to make sure that the administrator database file: '{0}' exists and is not corrupted!", Settings.CurrSettings.AdminDbFilePath));

            SelectAdminDatabaseForm.OpenSelectAdminDatabaseForm();
        }
   }
}
