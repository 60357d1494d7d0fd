/*
 * Exports intervention plans or questionnaires from the admin database to a '|'-separated text
 * file, one line per plan or questionnaire, and writes a companion XML file describing each
 * variable column. Save hands SavePlansQuestionnaires to the application's task manager together
 * with GetProgressStatus and OnTaskExecutionIsOver, which read the row counter and success flag
 * that the work method writes. The work method first walks the category schema tree to give each
 * schema with a value type and title a block of output columns. It then runs one SQL query that
 * returns a row per category value and folds consecutive rows with the same plan or questionnaire
 * id into one output line. CategorySchemaColumnInfo records a schema's column position and width,
 * while CategorySchemaKey and CategorySchemaComparer key schemas by id plus a level-1 flag, so
 * level-1 and deeper plan categories with the same id stay apart.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data.Common;

using Base_Lib;
using Base_Lib.AsyncTasks;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL;
using SpirolaDataProviderBase.DB;
using CYLADOR.Intervention.InterventionPlans;
using NorvovikDBConnection = Base_Lib.DB.SpirolaDBConnection;

namespace CYLADOR.Intervention.DAL.IntervQuestPlans
{
    /// <summary>
    /// Provides logic to save data about intervention plans and questionnairles
    /// in tabular format
    /// </summary>
    public class SavePlansQuestsInTabularFormat
    {
        public enum SavedRecordsFormat
        {
            CSV,
            XML,
            SAS
        }

        /// <summary>
        /// Separates columns in the header and in every data line; names and text values have any
        /// '|' replaced with _SEPARATOR_CHAR_REPLACE_TEXT ('$') before writing, so a value cannot
        /// add an extra column.
        /// </summary>
        protected const string _COLUMN_VALUES_SPEPARATOR_IN_CSV = "|";
        protected const string _SEPARATOR_CHAR_REPLACE_TEXT = "$";
        /// <summary>
        /// Joins list captions and coded values inside the XML 'values' attributes; list item names
        /// get '|' turned into '$' for the same reason.
        /// </summary>
        protected const string _CATEGORY_VALUES_SPEPARATOR_IN_XML = "|";
        protected const string _CODED_VALUE_FOR_UNKNOWN = "-1";
        
        protected DBConnectionOptions _adminDBdbConnectionOptions;
        /// <summary>
        /// Chooses the table names, the plan-only columns and the extra UNION part for draft plans
        /// throughout SavePlansQuestionnaires.
        /// </summary>
        protected bool _isSavePlansOperation;
        protected SavedRecordsFormat _savedRecordsFormat;
        /// <summary>
        /// Target of the data file; the variables XML is written next to it in the same folder.
        /// </summary>
        protected string _outputFilePath;
        /// <summary>
        /// Count of lines written so far; incremented by each saveCurrPlanRow call and read by
        /// GetProgressStatus and OnTaskExecutionIsOver.
        /// </summary>
        protected int _numOfSavedPlansQuests;
        /// <summary>
        /// Set to true only as the last step of a run that got through every row and the variables
        /// XML; stays false on cancellation or on any exception.
        /// </summary>
        protected bool _plansQuestsSucccessfullySaved;

        /// <summary>
        /// Only stores the settings; no database or file access happens until Save runs.
        /// </summary>
        public SavePlansQuestsInTabularFormat(DBConnectionOptions adminDBdbConnectionOptions,
            bool isSavePlansOperation, SavedRecordsFormat savedRecordsFormat, string outputFilePath)
        {
            _adminDBdbConnectionOptions = adminDBdbConnectionOptions;
            _isSavePlansOperation = isSavePlansOperation;
            _savedRecordsFormat = savedRecordsFormat;
            _outputFilePath = outputFilePath;
        }

        public int NumOfSavedPlansQuests
        {
            get { return _numOfSavedPlansQuests; }
        }

        public bool PlansQuestsSucccessfullySaved
        {
            get { return _plansQuestsSucccessfullySaved; }
        }

        /// <summary>
        /// Registers SavePlansQuestionnaires as the task's work method, GetProgressStatus as its
        /// status source and OnTaskExecutionIsOver as its completion handler, then starts it. The
        /// returned value is whatever _plansQuestsSucccessfullySaved holds when StartTask returns;
        /// it becomes true only at the very end of a fully successful SavePlansQuestionnaires.
        /// </summary>
        public bool Save()
        {
            TaskHandler twpbTask = TaskHandler.CreateTaskHandlerWithSimpleProgressBar(
                string.Format("Save {0}", _isSavePlansOperation ? "Interventions" : "Questionnaires"),
                string.Format("Saving {0}...", _isSavePlansOperation ? "interventions" : "questionnaires"),
                true, OnTaskExecutionIsOver, null, GetProgressStatus,
                SavePlansQuestionnaires, null);
            AsyncTasksManager.AsyncTasksManagerInstance.StartTask(twpbTask);
            return _plansQuestsSucccessfullySaved;
        }

        /// <summary>
        /// Signature of the local routine that writes the accumulated row of one finished plan or
        /// questionnaire to the data file.
        /// </summary>
        protected delegate void SaveCurrPlanRow();
        
        /// <summary>
        /// Task body. The steps run in a fixed order: build the query and the reader column map,
        /// walk the schema tree to assign output columns, write the header, stream the query
        /// results into one line per plan or questionnaire, then write the variables XML. The args
        /// parameter is not read.
        /// </summary>
        protected void SavePlansQuestionnaires(params object[] args)
        {
            string dirPath = Path.GetDirectoryName(_outputFilePath);
            string fileNameWithoutExt = Path.GetFileNameWithoutExtension(_outputFilePath);
            // The variables file shares the data file's folder and base name, e.g. out\plans.csv
            // gives out\plans Variables.xml.
            string varsFilePath = Path.Combine(dirPath, string.Format(
                "{0} Variables.xml", fileNameWithoutExt));
            
            // Declared outside the try block so the finally block can close whatever was opened
            // before a failure or a stop request.
            NorvovikDBConnection sqlConn = null;
            DbDataReader dbReader = null;
            FileStream outFileStream = null;
            StreamWriter outFileStreamWriter = null;
            
            try
            {
                // This connection serves only the data query below; the schema load that follows
                // receives the connection options separately.
                sqlConn = NorvovikDBConnection.OpenSpirolaDBConnection(_adminDBdbConnectionOptions,
                    CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, true, false);

                string query = null;
                IntervPlanSchema planSchema = null;

                // The request type tells the DAO whether to load the plan schema or the
                // questionnaire schema; the returned category tree decides which variable columns
                // are written.
                SessionRequestsType reqData = _isSavePlansOperation ? SessionRequestsType.LoadIntervPlans :
                    SessionRequestsType.LoadQuestionnaires;
                IntervPlanQuestSchema intervPlanQuestSchema =
                    IntervPlanQuestDao.LoadIntervPlanQuestSchema(_adminDBdbConnectionOptions,
                    CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, reqData, _isSavePlansOperation);
                // planSchema stays null for questionnaires, and that null is later used as the
                // 'saving plans' switch for the comparer and for level-1 keys.
                if (_isSavePlansOperation)
                    planSchema = intervPlanQuestSchema as IntervPlanSchema;
                
                // selColNames mirrors the leading SELECT columns by reader position, and
                // faceColNames holds the header text for the same positions; both end up with 8
                // entries for questionnaires and 10 for plans, and these leading reader columns
                // are copied one-to-one into the same output cells.
                List<string> selColNames = new List<string>(50);
                List<string> faceColNames = new List<string>(50);
                // Reader column positions, filled while the SELECT list is built; -1 marks a
                // column the current mode does not select, such as the adherence, success and
                // level-1 columns for questionnaires.
                int idColIndex = -1;
                int firstNameColIndex = -1, lastNameColIndex = -1;
                int catIdColIndex = -1, firstCatColIndex = -1, catSchemaIdColIndex = -1;
                int listItemIdIndex = -1, selectedSubcatSchemaIdColIndex = -1;
                int numericValueIndex = -1;
                int textValueIndex = -1;
                int adherenceLevelIndex_ListItemId = -1;
                int planWasSuccessfulIndex_ListItemId = -1;
                int isLevel1PlanCatSchemaIndex = -1;
                StringBuilder sqlQuerySB = new StringBuilder(2000);
                string planQuest_TableName, planQuestCatTableName, planQuestCatValuesNumericTableName,
                    planQuestCatValuesTextTableName, planQuestCatValuesSubcatIdTableName,
                    planQuestIdColName, planQuestCatTable_PlanQuestIdColName;

                // Table and id-column names differ between the plan and questionnaire schemas, so
                // the same SQL skeleton below is filled in with one of these two sets.
                if(_isSavePlansOperation)
                {
                    planQuest_TableName = "IntervPlan";
                    planQuestCatTableName = "IntervPlanCategory2";
                    planQuestCatValuesNumericTableName = "IntervPlanCatValue_Numeric";
                    planQuestCatValuesTextTableName = "IntervPlanCatValue_Text";
                    planQuestCatValuesSubcatIdTableName = "IntervPlanCatValue_SubcatId";
                    planQuestIdColName = "Id";
                    planQuestCatTable_PlanQuestIdColName = "InterventionPlanId";
                }
                else // Otherwise, we are saving questionnaires
                {
                    planQuest_TableName = "Quest";
                    planQuestCatTableName = "QuestCategory";
                    planQuestCatValuesNumericTableName = "QuestCatValue_Numeric";
                    planQuestCatValuesTextTableName = "QuestCatValue_Text";
                    planQuestCatValuesSubcatIdTableName = "QuestCatValue_SubcatId";
                    planQuestIdColName = "QuestId";
                    planQuestCatTable_PlanQuestIdColName = "QuestId";
                }

                // Bounds of the query-part loop: 0..0 for questionnaires (a single SELECT), 0..1
                // for plans (a second SELECT added with UNION).
                int minQuestOrCategoryscema_TableName = 0;
                int maxQuestOrCategoryscema_TableName = 0;

                // If it is a questionnaire,
                // we gererate a single query to get completed questionnaires
                // Otherwise, if it is an intervention plan,
                // then we need to get not only completed or non-completed intervention plans,
                // but also draft intervention plans that have not categories with values.
                if (_isSavePlansOperation)
                {
                    maxQuestOrCategoryscema_TableName = 1;
                    // For plans the whole UNION is wrapped as a derived table, so one ORDER BY can
                    // sort the rows of both parts by their shared aliases.
                    sqlQuerySB.Append("SELECT * FROM (");
                }

                for (int i = minQuestOrCategoryscema_TableName;
                    i <= maxQuestOrCategoryscema_TableName;
                    i++)
                {
                    if (i == 0) // Query for completed quests or plans without draft plans 
                    {
                        sqlQuerySB.Append("SELECT Participants.ParticipantId_Company, " +
                            "Participants.ParticipantId_Spirola AS ParticipantId_Norvovik, " +
                            "FirstName, LastName, ");
                        sqlQuerySB.Append(planQuest_TableName);
                        sqlQuerySB.Append(".");
                        sqlQuerySB.Append(planQuestIdColName);
                        sqlQuerySB.Append(" AS PlanQuestId, " +
                            "DateCreated, DateLastModified, DateCompleted, ");
                        // The header calls the company participant id 'ParticipantId' and the plan
                        // or questionnaire id 'PlanId' or 'QuestionnaireId', while the SELECT uses
                        // other aliases; only matching positions tie the two lists together.
                        faceColNames.AddRange(new string[] {
                            "ParticipantId", "ParticipantId_Norvovik", "FirstName",
                            "LastName", (_isSavePlansOperation ? "PlanId" :
                            "QuestionnaireId"), "DateCreated", "DateLastModified", "DateCompleted"});
                        selColNames.AddRange(new string[] {
                            "ParticipantId_Company", "ParticipantId_Norvovik", "FirstName", "LastName",
                            "PlanQuestId", "DateCreated", "DateLastModified", "DateCompleted"});

                        // Cell 0 (ParticipantId_Company) doubles as the 'participant data already
                        // copied' marker in the read loop; catIdColIndex is the position of
                        // PlanQuestId (4), which the read loop uses to detect the start of a new
                        // plan or questionnaire.
                        idColIndex = 0;
                        firstNameColIndex = selColNames.IndexOf("FirstName");
                        lastNameColIndex = selColNames.IndexOf("LastName");
                        catIdColIndex = selColNames.IndexOf("PlanQuestId");

                        if (_isSavePlansOperation)
                        {
                            // The plan-only date columns take positions 8 and 9, right after
                            // DateCompleted, in both the SELECT list and the header.
                            sqlQuerySB.Append("DateCompleted_Safety, DateCompleted_Lifestyle, ");
                            faceColNames.AddRange(new string[] { "DateCompleted_Safety",
                                "DateCompleted_Lifestyle" });
                            selColNames.AddRange(new string[] { "DateCompleted_Safety",
                                "DateCompleted_Lifestyle"});
                        }

                        sqlQuerySB.Append(planQuestCatTableName);
                        sqlQuerySB.Append(".Id AS CatId, ");
                        // Category columns follow the leading columns, so their positions are
                        // counted from selColNames.Count: for questionnaires CatId is 8 and
                        // TextValue 13; for plans CatId is 10, TextValue 15 and IsLev1PlanCat 18.
                        // These offsets must stay in step with the order of the appended SELECT
                        // items.
                        firstCatColIndex = selColNames.Count;
                        sqlQuerySB.Append(planQuestCatTableName);
                        sqlQuerySB.Append(".CategorySchemaId AS CatSchId, ");
                        catSchemaIdColIndex = firstCatColIndex + 1;
                        sqlQuerySB.Append(planQuestCatTableName);
                        sqlQuerySB.Append(".ListItemId, ");
                        listItemIdIndex = firstCatColIndex + 2;
                        sqlQuerySB.Append(planQuestCatValuesSubcatIdTableName);
                        sqlQuerySB.Append(".SelectedSubcategorySchemaId AS SubcatId, NumericValue, TextValue ");
                        selectedSubcatSchemaIdColIndex = firstCatColIndex + 3;
                        numericValueIndex = firstCatColIndex + 4;
                        textValueIndex = firstCatColIndex + 5;

                        if (_isSavePlansOperation)
                        {
                            sqlQuerySB.Append(",");
                            sqlQuerySB.Append("IntervPlanCatValue_AdherenceLevel.AdherenceToPlanItemId AS AdhToPlanItemId, ");
                            adherenceLevelIndex_ListItemId = firstCatColIndex + 6;
                            sqlQuerySB.Append("IntervPlanCatValue_SucessStatus.PlanWasSuccessfulItemId AS PlanSuccItemId, ");
                            planWasSuccessfulIndex_ListItemId = firstCatColIndex + 7;
                            // The literal 0 tags rows from IntervPlanCategory2; the UNION part
                            // tags IntervPlanCategory1 rows with 1, and the read loop turns this
                            // into the level-1 half of the schema lookup key.
                            sqlQuerySB.Append("0 AS IsLev1PlanCat ");
                            isLevel1PlanCatSchemaIndex = firstCatColIndex + 8;
                        }
                    }
                    else // Query for the draft plans without categories or with categories without values
                    {
                        // Swapping the category table name here makes both the SELECT and the FROM
                        // of this part read the level-1 category table.
                        planQuestCatTableName = "IntervPlanCategory1";
                        sqlQuerySB.Append(" UNION ");
                        // This part must yield the same 19 columns in the same order as the first
                        // part, because UNION matches columns by position; participant and most
                        // date columns are NULL here, so the read loop skips them and takes those
                        // values from the first part's rows.
                        sqlQuerySB.Append("SELECT NULL AS ParticipantId_Company, " +
                            "NULL AS ParticipantId_Norvovik, " +
                            "NULL AS FirstName, NULL AS LastName, ");
                        sqlQuerySB.Append(planQuest_TableName);
                        sqlQuerySB.Append(".");
                        sqlQuerySB.Append(planQuestIdColName);
                        sqlQuerySB.Append(" AS PlanQuestId, " +
                            "DateCreated, " +
                            "NULL AS DateLastModified, NULL AS DateCompleted, ");
                        // These two NULL columns line this part up with the plan-only date columns
                        // of the first part.
                        sqlQuerySB.Append(" NULL AS DateCompleted_Safety, NULL AS DateCompleted_Lifestyle, ");
                        sqlQuerySB.Append("IntervPlanCategory1.Id AS CatId, ");
                        sqlQuerySB.Append("IntervPlanCategory1.CategorySchemaId AS CatSchId, ");
                        sqlQuerySB.Append("IntervPlanCategory1.ListItemId, ");
                        sqlQuerySB.Append("IntervPlanCategory1.SelectedSubcategorySchemaId AS SubcatId, ");
                        sqlQuerySB.Append("NULL AS NumericValue, NULL AS TextValue, ");
                        sqlQuerySB.Append("IntervPlanCategory1.AdherenceToPlanItemId AS AdhToPlanItemId, ");
                        sqlQuerySB.Append("IntervPlanCategory1.PlanWasSuccessfulItemId AS PlanSuccItemId, ");
                        sqlQuerySB.Append("1 AS IsLev1PlanCat ");
                    }

                    // Add the FROM part of the query
                    sqlQuerySB.Append("FROM ");
                    if (i == 0)
                    {
                        // One opening parenthesis for each LEFT OUTER JOIN that follows, since
                        // each join text ends with a closing one: 4 joins (category, numeric,
                        // text, subcategory) for questionnaires, 6 with the adherence and success
                        // tables for plans. Adding or removing a join requires changing this
                        // count.
                        sqlQuerySB.Append(new string('(', _isSavePlansOperation ? 6 : 4));
                        sqlQuerySB.Append(string.Format(
                            "(Participants INNER JOIN {0} ON Participants.ParticipantId_Spirola={0}.ParticipantId)  ",
                            planQuest_TableName));
                        // LEFT joins keep a plan or questionnaire that has no categories or no
                        // values, producing rows whose category columns are NULL.
                        sqlQuerySB.Append(string.Format(
                            " LEFT OUTER JOIN {0} ON {1}.{2}={0}.{3})", planQuestCatTableName,
                            planQuest_TableName, planQuestIdColName, planQuestCatTable_PlanQuestIdColName));
                        sqlQuerySB.Append(string.Format(
                            " LEFT OUTER JOIN {0} ON {1}.Id={0}.CategoryId)",
                            planQuestCatValuesNumericTableName, planQuestCatTableName));
                        sqlQuerySB.Append(string.Format(
                            " LEFT OUTER JOIN {0} ON {1}.Id={0}.CategoryId)",
                            planQuestCatValuesTextTableName, planQuestCatTableName));
                        sqlQuerySB.Append(string.Format(
                            " LEFT OUTER JOIN {0} ON {1}.Id={0}.CategoryId)",
                            planQuestCatValuesSubcatIdTableName, planQuestCatTableName));

                        if (_isSavePlansOperation)
                        {
                            sqlQuerySB.Append(string.Format(" LEFT OUTER JOIN IntervPlanCatValue_AdherenceLevel ON " +
                                "{0}.Id=IntervPlanCatValue_AdherenceLevel.CategoryId)", planQuestCatTableName));
                            sqlQuerySB.Append(string.Format(" LEFT OUTER JOIN IntervPlanCatValue_SucessStatus ON " +
                                "{0}.Id=IntervPlanCatValue_SucessStatus.CategoryId)", planQuestCatTableName));
                        }
                    }
                    else
                    {
                        sqlQuerySB.Append(string.Format(
                            " {0} LEFT OUTER JOIN {1} ON {0}.Id={1}.{2}",
                            planQuest_TableName, planQuestCatTableName, planQuestCatTable_PlanQuestIdColName));
                    }
                }

                // Add closing parenthesis if we are saving intervention plans
                if (_isSavePlansOperation)
                {
                    // Closes the derived table opened before the first SELECT. The read loop
                    // treats consecutive rows with the same PlanQuestId as one plan, so it depends
                    // on this ordering; rows of one id that arrived apart would be written as
                    // separate lines.
                    sqlQuerySB.Append(") As IntervPlansQuests");
                    sqlQuerySB.Append(" ORDER BY DateCreated, PlanQuestId ");
                }
                else
                {
                    // Same ordering for questionnaires, qualified with the table name because
                    // there is no derived table to supply the aliases.
                    sqlQuerySB.Append(string.Format(" ORDER BY {0}.DateCreated ASC, {0}.{1} ",
                        planQuest_TableName, planQuestIdColName));
                }
                query = sqlQuerySB.ToString();

                // One mutable key reused for every lookup in the read loop and in saveCurrPlanRow;
                // it is never added to a dictionary, so changing its fields between lookups does
                // not affect stored entries.
                CategorySchemaKey categorySchemaKey = new CategorySchemaKey();
                // Capacity 1001 and the plans flag set up the custom hashing: for plans, level-1
                // ids fall into hash values 0..19 and all others into 20..1000; for questionnaires
                // every id uses 0..1000.
                CategorySchemaComparer categorySchemaComp = new CategorySchemaComparer(1001, planSchema != null);
                List<CategorySchemaColumnInfo> categorySchemasWithVarNames =
                    new List<CategorySchemaColumnInfo>(1000);
                // We have to put checkboxex with their associatd schemas into a separate list,
                // because they can get their values not only form
                // the last query (with schema IDs and values),
                // but also from the backup query that gets selected subcat IDs by plans/qunestionnairs
                List<CategorySchemaColumnInfo> categorySchemasWithCheckboxOrRadiobuttonTypes =
                    new List<CategorySchemaColumnInfo>(400);
                // The first dictionary holds only schemas that own output columns; the second
                // holds every schema, so a row whose schema has no column can still be resolved.
                Dictionary<CategorySchemaKey, CategorySchemaColumnInfo> categorySchemasWithVarNames_HashedById =
                    new Dictionary<CategorySchemaKey, CategorySchemaColumnInfo>(
                    categorySchemaComp.HashtableSize, categorySchemaComp);
                Dictionary<CategorySchemaKey, CategorySchemaColumnInfo> categorySchemas_All_HashedById =
                    new Dictionary<CategorySchemaKey, CategorySchemaColumnInfo>(
                    categorySchemaComp.HashtableSize, categorySchemaComp);
                // Variable columns start right after the leading columns: index 8 for
                // questionnaires, 10 for plans.
                int currVarColumnIndex = faceColNames.Count;
                
                // Called once per category schema by ProcessCategorySchemas_All; the order of
                // these calls becomes the order of variable columns in both the data file and the
                // XML. Dictionary.Add throws if two schemas produce equal keys, which ends the run
                // through the catch block.
                IntervPlanQuestSchema.CategorySchemaProcessor processorDelegate = (IntervPlanQuestCategorySchema processedCategorySchema, 
                    ref bool stopProcessing, object[] parameters) =>
                {
                    // Only plan level-1 schemas get the flag, so lookups built from rows tagged
                    // IsLev1PlanCat = 1 find them.
                    CategorySchemaKey ck = new CategorySchemaKey(processedCategorySchema.CategorySchemaID,
                        planSchema != null && processedCategorySchema.Level == 1);
                    
                    /* We put in the hashset all category schemas, regardless if they have values
                     * or not. This is because, a category schema may not have a value, but it may
                     * 1) have an adherence to plan or plan was successful values,
                     * 2) one of its child subcat IDs may have value
                     */
                    CategorySchemaColumnInfo csInfo = new CategorySchemaColumnInfo(processedCategorySchema);
                    categorySchemas_All_HashedById.Add(ck, csInfo);

                    // Only if they can have values, do we save their names in the file
                    if (processedCategorySchema.ValueDataType != null &&
                        processedCategorySchema.ValueDataType != CustomDataTypes.NO_VALUE_DATA_TYPE &&
                        !string.IsNullOrEmpty(processedCategorySchema.Title))
                    {
                        // Columns are handed out consecutively: a plan schema with adherence and
                        // success variables starting at 10 takes 10, 11 and 12, and the next
                        // schema starts at 13.
                        csInfo.FirstColumnIndex = currVarColumnIndex;
                        currVarColumnIndex += csInfo.NumOfColumns;
                        categorySchemasWithVarNames.Add(csInfo);
                        categorySchemasWithVarNames_HashedById.Add(ck, csInfo);

                        /* The Yes/No Checkbox and Radiobutton data types require special procesing,
                         * because they may get their values not just from the last bigger query
                         * (which has category schema IDs and their values), but also from
                         * the smaller backup query, which has only selected subcat IDs of the plans
                         * or questionnaires
                         */
                        if (
                            processedCategorySchema.ValueDataType ==
                            CustomDataTypes.YES_NO_CHECKBOX_DATATYPE ||
                            processedCategorySchema.ValueDataType ==
                            CustomDataTypes.YES_NO_RADIO_DATATYPE)
                        {
                            categorySchemasWithCheckboxOrRadiobuttonTypes.Add(csInfo);
                        }
                    }
                }; // processorDelegate

                IntervPlanQuestSchema.CategorySchemaProcessor csProcessor =
                    new IntervPlanQuestSchema.CategorySchemaProcessor(processorDelegate);
                // Runs the processor over the whole schema tree before the file is opened or the
                // query runs, so the column layout and the header are fixed before any data is
                // read.
                intervPlanQuestSchema.ProcessCategorySchemas_All(csProcessor, true, null);

                // FileMode.Create truncates an existing file, FileShare.None keeps other processes
                // from opening it during the export, and the last argument is the buffer size in
                // bytes.
                outFileStream = new FileStream(_outputFilePath, FileMode.Create, FileAccess.Write,
                    FileShare.None, 500000);
                outFileStreamWriter = new StreamWriter(outFileStream);

                DbCommand sqlCommand =
                    sqlConn.Connection.CreateCommand();
                sqlCommand.CommandText = query;

                // Total row width is the end of the last variable block. This needs at least one
                // schema with a variable; with none the index is -1, and the resulting exception
                // is handled by the catch block before any row is written.
                int numOfSavedColumns =
                    categorySchemasWithVarNames[categorySchemasWithVarNames.Count - 1].FirstColumnIndex +
                    categorySchemasWithVarNames[categorySchemasWithVarNames.Count - 1].NumOfColumns;
                // One reusable buffer of cells for the current plan or questionnaire, reset to
                // nullValues whenever a new id starts.
                string[] currRowColValues = new string[numOfSavedColumns];
                // Write the field names at the top of the file
                for (int i = 0; i < faceColNames.Count; i++)
                {
                    // The header gets no line break of its own; each data line starts with
                    // Environment.NewLine instead, so the file does not end with a line break.
                    string s = faceColNames[i];
                    if (i > 0)
                        outFileStreamWriter.Write(_COLUMN_VALUES_SPEPARATOR_IN_CSV);
                    outFileStreamWriter.Write(s);
                }

                // Header order per schema must match the column block assigned in the processor:
                // title, then adherence name, then success name, each of the last two present only
                // when the schema has that variable.
                foreach (CategorySchemaColumnInfo csInfo in categorySchemasWithVarNames)
                {
                    outFileStreamWriter.Write(_COLUMN_VALUES_SPEPARATOR_IN_CSV);
                    outFileStreamWriter.Write(csInfo.CategorySchema.Title);
                    if (csInfo.HasAdherenceToPlanVariable)
                    {
                        outFileStreamWriter.Write(_COLUMN_VALUES_SPEPARATOR_IN_CSV);
                        outFileStreamWriter.Write(csInfo.AdherenceToPlanVariableName);
                    }
                    if (csInfo.HasPlanWasSuccessfulVariable)
                    {
                        outFileStreamWriter.Write(_COLUMN_VALUES_SPEPARATOR_IN_CSV);
                        outFileStreamWriter.Write(csInfo.PlanWasSuccessfulVariableName);
                    }
                }

                // This dictionary contains selected subcat IDs of the current plan or questionnaire
                // This serves as a back up to get the checkbox and radiobutton data,
                // which is only in the selected subcat of the question.
                Dictionary<long, long> selectedSubcatIdValuesOfCurrPlan = new Dictionary<long, long>(500);

                // The reader is opened only after the header is written; rows are streamed one at
                // a time and folded per plan or questionnaire.
                dbReader = sqlCommand.ExecuteReader();

                // A single space marks an empty cell, separating 'no value yet' from real values;
                // a cell still holding it at write time fails both parse checks and is written as
                // a quoted space.
                string nullValues = " ";
                // planQuestId starts at long.MinValue so the first row always counts as a new id
                // without triggering a write; planQuestIdFromReader starts at int.MinValue and
                // stays there only when the reader returns no rows, which the final write check
                // relies on.
                long planQuestId = long.MinValue;
                long planQuestIdFromReader = int.MinValue;
                int totalNumOfSelCols = selColNames.Count;

                // Writes the buffered row for the plan or questionnaire just finished: it fills
                // Yes/No radio cells from the collected selected-subcategory ids, sets remaining
                // empty checkbox and radio cells to '0', then writes every cell. It reads the
                // shared buffer and subcategory set, so it must run before they are reset for the
                // next id.
                SaveCurrPlanRow saveCurrPlanRow = delegate()
                {
                    // Checkboxes that have no values, are regarded as "No" selected
                    foreach (long key in selectedSubcatIdValuesOfCurrPlan.Keys)
                    {
                        // Subcategory ids are looked up only as non-level-1 keys; a radio schema
                        // whose id appears as a selected subcategory gets '1' even if no row
                        // carried its own value.
                        categorySchemaKey.IsLevel1PlanCategorySchema = false;
                        categorySchemaKey.CategorySchemaId = key;

                        CategorySchemaColumnInfo csInfo;
                        if (categorySchemasWithVarNames_HashedById.TryGetValue(
                            categorySchemaKey, out csInfo))
                        {
                            if (csInfo.CategorySchema.ValueDataType == CustomDataTypes.YES_NO_RADIO_DATATYPE)
                            {
                                currRowColValues[csInfo.FirstColumnIndex] = "1";
                            }
                        }
                    }
                    // This pass runs after the radio pass above, so a radio cell already set to
                    // '1' from a subcategory id is not turned into '0'.
                    foreach (CategorySchemaColumnInfo csInfo in categorySchemasWithCheckboxOrRadiobuttonTypes)
                    {
                        int currColIndex = csInfo.FirstColumnIndex;
                        string str1 = currRowColValues[currColIndex];
                        if (str1 == nullValues)
                            currRowColValues[currColIndex] =
                                "0";
                    }
                    // Now write all we've got for the current plan or questionnaire
                    outFileStreamWriter.Write(Environment.NewLine);
                    // Column 0 is written as it stands, without the parse checks and quoting
                    // applied to the later columns.
                    outFileStreamWriter.Write(currRowColValues[0]);

                    int val = 0;
                    DateTime dt;
                    for (int i = 1; i < numOfSavedColumns; i++)
                    {
                        outFileStreamWriter.Write(_COLUMN_VALUES_SPEPARATOR_IN_CSV);
                        // Values that parse as int or as a date go out unquoted; anything else,
                        // including the empty marker, is quoted with embedded quotes doubled, e.g.
                        // 5 stays 5 while a"b becomes "a""b".
                        if (int.TryParse(currRowColValues[i], out val))
                        {
                            outFileStreamWriter.Write(currRowColValues[i]);
                        }
                        else
                        {
                            if (DateTime.TryParse(currRowColValues[i], out dt))
                            {
                                outFileStreamWriter.Write(currRowColValues[i]);
                            }
                            else
                            {
                                // Embedded line breaks become spaces so each plan or questionnaire
                                // stays on one line; the '\\t' pattern is the two characters
                                // backslash and t.
                                outFileStreamWriter.Write("\"" + currRowColValues[i].
                                    Replace("\"", "\"\"").Replace(
                                    Environment.NewLine, " ").Replace("\\t", " ") +
                                    "\"");
                            }
                        }
                    }

                    // Counted after the row is written; GetProgressStatus shows this value while
                    // the export runs.
                    _numOfSavedPlansQuests++;
                }; // saveCurrPlanRow;
                // Each reader row carries one category's values, or NULLs, for one plan or
                // questionnaire; rows are merged into currRowColValues until PlanQuestId changes.
                while (dbReader.Read())
                {
                    // Stopping returns straight out of the try block: the finally block still
                    // closes everything, the partly written data file remains, no variables XML is
                    // produced and the success flag stays false.
                    if (AsyncTasksManager.AsyncTasksManagerInstance.CurrTaskStopRequested)
                    {
                        return;
                    }

                    planQuestIdFromReader =
                        long.Parse(dbReader[catIdColIndex].ToString());
                    // A new id writes out the previous one (except before the first row), then
                    // clears the buffer and the subcategory set before collecting the new id's
                    // rows.
                    if (planQuestIdFromReader != planQuestId)
                    {
                        if (planQuestId > long.MinValue)
                        {
                            saveCurrPlanRow();
                        }

                        // Clear previously collected data
                        selectedSubcatIdValuesOfCurrPlan.Clear();
                        for (int i = 0; i < numOfSavedColumns; i++)
                        {
                            currRowColValues[i] = nullValues;
                        }
                        planQuestId = planQuestIdFromReader;
                    }

                    // Save participant and plan/questionnaire data
                    if (currRowColValues[idColIndex] == nullValues)
                    {
                        // The leading columns are copied while cell 0 is still empty. Rows from
                        // the draft-plan UNION part have NULL participant columns, so copying
                        // repeats until a row with a company participant id arrives; NULL columns
                        // are skipped, so values copied earlier are kept.
                        for (int i = 0; i < totalNumOfSelCols; i++)
                        {
                            // Skip NULL columns
                            if (dbReader.IsDBNull(i))
                            {
                                continue;
                            }
                            if (i != firstNameColIndex && i != lastNameColIndex)
                            {
                                currRowColValues[i] = dbReader[i].ToString();
                            }
                            else // For names, we eliminate tab symbol and also leading and trailing spaces
                            {
                                // A '|' in a name becomes '$', and a name that trims to nothing
                                // leaves the cell as the empty marker.
                                string s = dbReader[i].ToString().Trim().Replace(
                                    _COLUMN_VALUES_SPEPARATOR_IN_CSV, _SEPARATOR_CHAR_REPLACE_TEXT);
                                if (s != string.Empty)
                                    currRowColValues[i] = s;
                            }
                        }
                    }

                    // Save data from plan/quest categories
                    if (!dbReader.IsDBNull(catSchemaIdColIndex))
                    {
                        // For plans the IsLev1PlanCat column (0 or 1) selects the level-1 or
                        // deeper entry for the same schema id; questionnaires always use
                        // non-level-1 keys, matching how the processor built them.
                        categorySchemaKey.IsLevel1PlanCategorySchema = _isSavePlansOperation ?
                            (int)dbReader[isLevel1PlanCatSchemaIndex] == 1 : false;
                        
                        categorySchemaKey.CategorySchemaId =
                            long.Parse(dbReader[catSchemaIdColIndex].ToString());
                        CategorySchemaColumnInfo csInfo = null;
                        // Schemas without output columns are found in the full dictionary; an id
                        // absent from both makes the indexer throw KeyNotFoundException, which
                        // ends the run through the catch block.
                        if (!categorySchemasWithVarNames_HashedById.TryGetValue(
                            categorySchemaKey, out csInfo))
                        {
                            csInfo = categorySchemas_All_HashedById[categorySchemaKey];
                        }

                        CustomDataType valueDataType = csInfo.CategorySchema.ValueDataType;

                        // FirstColumnIndex stays -1 for schemas that received no columns, so their
                        // values are skipped, but their selected subcategory ids below are still
                        // collected.
                        if (csInfo.FirstColumnIndex >= 0)
                        {
                            // Collect data
                            string strValue = null;
                            if (valueDataType.IsYesNoType)
                            {
                                // A NULL ListItemId on a checkbox means it was left unticked and
                                // counts as '0'; for a radio it leaves the cell empty until
                                // saveCurrPlanRow decides.
                                if (dbReader.IsDBNull(listItemIdIndex))
                                {
                                    // Unselected checkBox means "No" value
                                    if (valueDataType == CustomDataTypes.YES_NO_CHECKBOX_DATATYPE)
                                        strValue = "0";
                                }
                                else
                                {
                                    long listItemId;
                                    if (long.TryParse(dbReader[listItemIdIndex].ToString(),
                                        out listItemId))
                                    {
                                        // Yes is written as 1, No as 0 (the Yes/No list items'
                                        // ids); an empty checkbox later turns into "0".
                                        if (listItemId == CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(1).Id)
                                        {
                                            strValue = "1";
                                        }
                                        else if (listItemId ==
                                            CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(0).Id)
                                        {
                                            strValue = "0";
                                        }
                                    }
                                }
                            }
                            else if (valueDataType.IsListType)
                            {
                                // Custom lists: we save only positional values of selected custom list items
                                if (valueDataType.IsListType)
                                {
                                    if (!dbReader.IsDBNull(listItemIdIndex))
                                    {
                                        long selListItemId;
                                        if (long.TryParse(dbReader[listItemIdIndex].ToString(),
                                            out selListItemId))
                                        {
                                            {
                                                CustomDataType.CustomListItem selCustList =
                                                    valueDataType.CustomListItems.GetValue(selListItemId) as CustomDataType.CustomListItem;
                                                // The stored value is the item's OrderingValue plus
                                                // one, e.g. OrderingValue 0 is written as 1; an id
                                                // not found among the items leaves the cell
                                                // unchanged.
                                                if (selCustList != null)
                                                    strValue = (selCustList.OrderingValue + 1).ToString();
                                            }
                                        }
                                    }
                                }
                            }
                            else if (!dbReader.IsDBNull(textValueIndex))
                            {
                                // Types that are neither Yes/No nor lists take their value from
                                // TextValue; a NULL leaves strValue null and the cell untouched.
                                strValue = (string)dbReader[textValueIndex];
                            }

                            // Save the received value
                            if (strValue != null)
                            {
                                // Eliminate column separator symbol from text data
                                if (!valueDataType.IsYesNoType && !valueDataType.IsListType)
                                    strValue = strValue.Trim().Replace(
                                        _COLUMN_VALUES_SPEPARATOR_IN_CSV, _SEPARATOR_CHAR_REPLACE_TEXT);

                                // Empty strings are not stored, and a later row for the same
                                // schema that has a value overwrites an earlier one.
                                if (strValue != string.Empty)
                                    currRowColValues[csInfo.FirstColumnIndex] = strValue;
                            }
                        }
                        // Put subcat ID in the dictionary - it will be processed after all subcat IDs
                        // are collected
                        long selSubcatId;
                        // The dictionary is used as a set: a subcategory id repeated over several
                        // rows is added once.
                        if (!dbReader.IsDBNull(selectedSubcatSchemaIdColIndex) &&
                            long.TryParse(dbReader[selectedSubcatSchemaIdColIndex].ToString(),
                            out selSubcatId) && !selectedSubcatIdValuesOfCurrPlan.ContainsKey(selSubcatId))
                        {
                            selectedSubcatIdValuesOfCurrPlan.Add(selSubcatId, selSubcatId);
                        }

                        // Save adherence to plan and whether plan was successful data, if there are any
                        if (_isSavePlansOperation && csInfo.FirstColumnIndex >= 0)
                        {
                            // The adherence column comes right after the schema's own column, then
                            // the success column, as set up in CategorySchemaColumnInfo. A schema
                            // with no columns is skipped here.
                            int currIndex = csInfo.FirstColumnIndex;

                            // Adherence to plan variable
                            if (csInfo.HasAdherenceToPlanVariable)
                            {
                                // Example: a block starting at 10 puts adherence at 11 and success
                                // at 12; without an adherence variable the success value lands at
                                // 11.
                                currIndex++;
                                if (!dbReader.IsDBNull(adherenceLevelIndex_ListItemId))
                                {
                                    long selListItemId;
                                    if (long.TryParse(dbReader[
                                        adherenceLevelIndex_ListItemId].ToString(),
                                        out selListItemId))
                                    {
                                        // Adherence and success items are coded the same way as
                                        // custom lists, as OrderingValue + 1.
                                        CustomDataType.CustomListItem selCustList =
                                            CustomDataTypes.ADHERENCE_LEVEL_DATATYPE.CustomListItems.GetValue(
                                            selListItemId) as CustomDataType.CustomListItem;
                                        if (selCustList != null)
                                            currRowColValues[currIndex] = (selCustList.
                                                OrderingValue + 1).ToString();
                                    }
                                }
                            }

                            // Plan was successful variable
                            if (csInfo.HasPlanWasSuccessfulVariable)
                            {
                                currIndex++;
                                if (!dbReader.IsDBNull(planWasSuccessfulIndex_ListItemId))
                                {
                                    long selListItemId;
                                    if (long.TryParse(dbReader[
                                        planWasSuccessfulIndex_ListItemId].ToString(),
                                        out selListItemId))
                                    {
                                        CustomDataType.CustomListItem selCustList =
                                            CustomDataTypes.PLAN_SUCCESSFUL_STATUS_DATATYPE.
                                            CustomListItems.GetValue(
                                            selListItemId) as CustomDataType.CustomListItem;
                                        if (selCustList != null)
                                            currRowColValues[currIndex] = (selCustList.
                                                OrderingValue + 1).ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                // Process plan quest data remained in memory after reading all the records
                if (planQuestIdFromReader > int.MinValue)
                {
                    // Writes the last plan or questionnaire, which no id change follows; skipped
                    // when the reader returned no rows.
                    saveCurrPlanRow();
                }
                /**** Generate xml file with variables ****/
                XmlDocument xDoc = null;
                XmlAttribute xAttrib = null;
                xDoc = new XmlDocument();
                // Describe the saved data file in a comment
                sqlQuerySB = new StringBuilder(1000);
                // The query builder is replaced and reused here only to compose the opening XML
                // comment naming the data file.
                sqlQuerySB.Append("This document contains information about ");
                sqlQuerySB.Append(_isSavePlansOperation ? "interventions" : "questionnaires");
                sqlQuerySB.Append(" data saved to a file '");
                sqlQuerySB.Append(Path.GetFileName(_outputFilePath));
                sqlQuerySB.Append("'.");
                XmlComment xComm = xDoc.CreateComment(sqlQuerySB.ToString());
                xDoc.AppendChild(xComm);

                // The root element is InterventionData or QuestionnaireData, and all variables go
                // under a single Variables child.
                string plansOrQuestsRecordName = string.Format("{0}Data",
                    _isSavePlansOperation ? "Intervention" : "Questionnaire");
                XmlElement xRoot1 = xDoc.CreateElement(plansOrQuestsRecordName);

                xDoc.AppendChild(xRoot1);

                XmlElement xRoot2 = xDoc.CreateElement("Variables");
                xRoot1.AppendChild(xRoot2);

                // Variables are listed in the same order as the data columns, one Variable element
                // per column.
                foreach (CategorySchemaColumnInfo csInfo in categorySchemasWithVarNames)
                {
                    IntervPlanQuestCategorySchema catSchema = csInfo.CategorySchema;
                    IntervPlanCategorySchema planCatSchema = catSchema as IntervPlanCategorySchema;
                    // Plan schemas get up to three Variable elements (value, adherence, success)
                    // and questionnaire schemas one; iterations for variables the schema lacks are
                    // skipped by the null or empty name check.
                    int iterations = planCatSchema == null ? 0 : 2;
                    for (int i = 0; i <= iterations; i++)
                    {
                        string varName = null;
                        CustomDataType valueDataType = null;

                        if (i == 0)
                        {
                            varName = catSchema.Title;
                            valueDataType = catSchema.ValueDataType;
                        }
                        else
                        {
                            if (i == 1)
                            {
                                varName = csInfo.AdherenceToPlanVariableName;
                                valueDataType = CustomDataTypes.ADHERENCE_LEVEL_DATATYPE;
                                if (string.IsNullOrEmpty(varName))
                                    continue;
                            }
                            else if (i == 2)
                            {
                                varName = csInfo.PlanWasSuccessfulVariableName;
                                valueDataType = CustomDataTypes.PLAN_SUCCESSFUL_STATUS_DATATYPE;
                                if (string.IsNullOrEmpty(varName))
                                    continue;
                            }
                        }

                        XmlElement xEntryNode = xDoc.CreateElement("Variable");
                        xRoot2.AppendChild(xEntryNode);

                        xAttrib = xDoc.CreateAttribute("name");
                        xAttrib.Value = varName;
                        xEntryNode.Attributes.Append(xAttrib);

                        // Adherence and success entries carry the owning schema's title, linking
                        // them to its value column.
                        XmlElement xElem1 = xDoc.CreateElement("CategoryTitle");
                        xElem1.InnerText = catSchema.Title;
                        xEntryNode.AppendChild(xElem1);

                        XmlElement xElem2 = xDoc.CreateElement("VariableValues");
                        XmlAttribute xAttrValues = xDoc.CreateAttribute("values");
                        xElem2.Attributes.Append(xAttrValues);
                        xEntryNode.AppendChild(xElem2);

                        if (valueDataType == null)
                        {
                            xAttrValues.Value = "No Values";
                        }
                        // If value data type is some list, we will save the list captions
                        else if (
                            valueDataType.IsListType ||
                            valueDataType == CustomDataTypes.YES_NO_CHECKBOX_DATATYPE ||
                            valueDataType == CustomDataTypes.YES_NO_RADIO_DATATYPE)
                        {
                            bool saveCodedValues = valueDataType.IsListType ||
                                valueDataType == CustomDataTypes.YES_NO_CHECKBOX_DATATYPE ||
                                valueDataType == CustomDataTypes.YES_NO_RADIO_DATATYPE;
                            StringBuilder sbValues = new StringBuilder(1000);
                            StringBuilder sbCodedValues = new StringBuilder(1000);
                            int alreadySavedValues = 0;

                            XmlElement xElem5 = null;
                            XmlAttribute xAttrValues2 = null;
                            if (saveCodedValues)
                            {
                                xElem5 = xDoc.CreateElement("VariableCodedValues");
                                xAttrValues2 = xDoc.CreateAttribute("values");
                                xElem5.Attributes.Append(xAttrValues2);
                                xEntryNode.AppendChild(xElem5);
                            }
                            // Yes/No types list the captions of the items fetched with ids 1 and 0
                            // and the codes '1|0', the same codes the data file uses for Yes/No
                            // cells.
                            if (valueDataType.IsYesNoType ||
                                valueDataType == CustomDataTypes.YES_NO_CHECKBOX_DATATYPE ||
                                valueDataType == CustomDataTypes.YES_NO_RADIO_DATATYPE)
                            {
                                if (alreadySavedValues > 0)
                                {
                                    sbValues.Append(_CATEGORY_VALUES_SPEPARATOR_IN_XML);
                                    sbCodedValues.Append(_CATEGORY_VALUES_SPEPARATOR_IN_XML);
                                }
                                sbValues.Append(string.Format("{0}{1}{2}",
                                    CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(1).ListItemName,
                                    _CATEGORY_VALUES_SPEPARATOR_IN_XML,
                                    CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(0).ListItemName));
                                sbCodedValues.Append(string.Format("1{0}0",
                                    _CATEGORY_VALUES_SPEPARATOR_IN_XML));
                            }
                            else
                            {
                                // Other lists give every item caption in CustomListItems order
                                // with coded value j + 1 for position j, e.g. three items give
                                // '1|2|3'; data cells hold OrderingValue + 1 of the selected item.
                                int numOfItems = valueDataType.CustomListItems.Count;
                                for (int j = 0; j < numOfItems; j++)
                                {
                                    if (alreadySavedValues > 0)
                                    {
                                        sbValues.Append(_CATEGORY_VALUES_SPEPARATOR_IN_XML);
                                        if (saveCodedValues)
                                            sbCodedValues.Append(_CATEGORY_VALUES_SPEPARATOR_IN_XML);
                                    }
                                    CustomDataType.CustomListItem listItem =
                                        (CustomDataType.CustomListItem)valueDataType.CustomListItems[j];

                                    sbValues.Append(listItem.ListItemName.Replace(
                                        _CATEGORY_VALUES_SPEPARATOR_IN_XML,
                                        _SEPARATOR_CHAR_REPLACE_TEXT));
                                    if (saveCodedValues)
                                        sbCodedValues.Append(j + 1);
                                    alreadySavedValues++;
                                }
                            }
                            xAttrValues.Value = sbValues.ToString();
                            if (saveCodedValues)
                                xAttrValues2.Value = sbCodedValues.ToString();
                        }
                        else
                        {
                            // Text and other non-list types get no value list.
                            xAttrValues.Value = "Any textual values";
                        }
                    }
                }

                // Save this description xml doc into file
                xDoc.Save(varsFilePath);

                // Reached only after every row and the variables XML have been written;
                // OnTaskExecutionIsOver shows its message only when this is true.
                _plansQuestsSucccessfullySaved = true;
            }
            catch (Exception ex)
            {
                // Any failure, whether SQL, parsing, a missing schema key or file I/O, goes
                // through the shared database error handler and leaves the flag false; sqlConn is
                // still null if opening the connection failed.
                ExceptionProcessor.ProcessDBOperationError(sqlConn,
                    DatabaseOperationType.QueryingDB, ex, false);
            }
            finally
            {
                // Cleanup runs on success, failure and cancellation. Closing the StreamWriter
                // flushes its buffered text into the file and also closes the FileStream, so the
                // later stream Close has nothing left to do; errors while closing are ignored.
                NorvovikDBConnection.CloseConnection(sqlConn);

                try
                {
                    if (dbReader != null)
                        dbReader.Close();

                    if (outFileStreamWriter != null)
                        outFileStreamWriter.Close();

                    if (outFileStream != null)
                        outFileStream.Close();
                }
                catch
                {
                }
            }
        } // SavePlansQuestionnaires

        /// <summary>
        /// Polled for the progress bar text and reads the row counter that the task body
        /// increments; -1 is passed in place of a percentage, since the code never computes one.
        /// </summary>
        protected void GetProgressStatus(out string currStatusText, out int percentCompleted)
        {
            currStatusText = string.Format("Saved {0} {1}", _numOfSavedPlansQuests,
                _isSavePlansOperation ? "interventions" : "questionnaires");
            percentCompleted = -1;
        }

        /// <summary>
        /// Shows the count message only when the task reports Completed and the body finished both
        /// files; cancelled or failed runs show nothing here.
        /// </summary>
        protected void OnTaskExecutionIsOver(TaskExecIsOverEventArgs e)
        {
            if (e.CurrTaskCompletedStatus == TaskCompletedStatus.Completed && _plansQuestsSucccessfullySaved)
            {
                CustomMessageBox.Show(
                    string.Format("Saved {0} {1}!", NumOfSavedPlansQuests,
                        _isSavePlansOperation ? "intervention plans" : "questionnaires"),
                    string.Format("{0} saved...", _isSavePlansOperation ? "Interventions" : "Questionnaires"));
            }
        }

        /// <summary>
        /// Ties a category schema to its block of output columns: FirstColumnIndex is where the
        /// block starts (-1 until the processor assigns it) and NumOfColumns is its width.
        /// </summary>
        protected class CategorySchemaColumnInfo
        {
            protected IntervPlanCategorySchema _planCategorySchema;
            protected IntervPlanQuestCategorySchema _categorySchema;
            protected bool _isLevel1PlanCategorySchema;
            protected int _firstColumnIndex = -
                1;

            // It may be more than 1 columns when we save several variables (for example, the adherence
            // to plan and planned was successful)
            protected int _numOfColumns = 1;

            /// <summary>
            /// Width is 1 for questionnaire schemas; plan schemas add one column each for adherence
            /// to plan and for plan success, so a plan schema with both flags has NumOfColumns 3.
            /// </summary>
            public CategorySchemaColumnInfo(IntervPlanQuestCategorySchema categorySchema)
            {
                _categorySchema = categorySchema;
                if (_categorySchema is IntervPlanCategorySchema)
                {
                    _planCategorySchema = _categorySchema as IntervPlanCategorySchema;
                    if (_categorySchema.Level == 1)
                        _isLevel1PlanCategorySchema = true;
                    if (_planCategorySchema.HasAdherenceToPlan)
                        _numOfColumns++;
                    if (_planCategorySchema.HasPlanWasSuccessful)
                        _numOfColumns++;
                }
            }

            public IntervPlanQuestCategorySchema CategorySchema
            {
                get
                {
                    return _categorySchema;
                }
            }

            public int FirstColumnIndex
            {
                get
                {
                    return _firstColumnIndex;
                }

                set
                {
                    _firstColumnIndex = value;
                }
            }

            public int NumOfColumns
            {
                get
                {
                    return _numOfColumns;
                }
            }

            public bool IsLevel1PlanCategorySchema
            {
                get { return _isLevel1PlanCategorySchema; }
            }

            public bool HasAdherenceToPlanVariable
            {
                get
                {
                    return _planCategorySchema != null && _planCategorySchema.HasAdherenceToPlan;
                }
            }

            public bool HasPlanWasSuccessfulVariable
            {
                get
                {
                    return _planCategorySchema != null && _planCategorySchema.HasPlanWasSuccessful;
                }
            }

            /// <summary>
            /// Header and XML name of the adherence column, e.g. a title Diet gives
            /// Diet_AdherenceLevel; null when the schema has no such variable, which the XML loop
            /// uses to skip it.
            /// </summary>
            public string AdherenceToPlanVariableName
            {
                get
                {
                    if (!HasAdherenceToPlanVariable)
                        return null;
                    return string.Format("{0}_AdherenceLevel",
                        _planCategorySchema.Title);
                }
            }

            /// <summary>
            /// Same pattern with the suffix _SuccessStatus; null when the schema has no success
            /// variable.
            /// </summary>
            public string PlanWasSuccessfulVariableName
            {
                get
                {
                    if (!HasPlanWasSuccessfulVariable)
                        return null;
                    return string.Format("{0}_SuccessStatus",
                        _planCategorySchema.Title);
                }
            }

        } // CategorySchemaColumnInfo class

        /// <summary>
        /// Dictionary key made of a schema id plus a level-1 flag, so plan level-1 and deeper
        /// category schemas are looked up separately. Equality and hashing come only from
        /// CategorySchemaComparer, and the setters let the read loop reuse one instance for
        /// lookups.
        /// </summary>
        protected class CategorySchemaKey
        {
            protected long _categorySchemaId;
            protected bool _isLevel1PlanCategorySchema;

            /// <summary>
            /// Default key (-1, non-level-1) used as the reusable lookup key, whose fields are
            /// filled in before each lookup.
            /// </summary>
            public CategorySchemaKey() : this(-1, false)
            {
            }

            public CategorySchemaKey(long categorySchemaId, bool isLevel1PlanCategorySchema)
            {
                _categorySchemaId = categorySchemaId;
                _isLevel1PlanCategorySchema = isLevel1PlanCategorySchema;
            }

            public long CategorySchemaId
            {
                get { return _categorySchemaId; }
                set { _categorySchemaId = value; }
            }

            public bool IsLevel1PlanCategorySchema
            {
                get { return _isLevel1PlanCategorySchema; }
                set { _isLevel1PlanCategorySchema = value; }
            }

        } // class CategorySchemaKey

        /// <summary>
        /// Equality comparer that reserves a range of hash values for level-1 plan keys and spreads
        /// all other ids over the rest of the table.
        /// </summary>
        protected class CategorySchemaComparer :
            IEqualityComparer<CategorySchemaKey>
        {
            protected int _hashtableSize = 1000;
            protected int _maxNumOfLevel1PlanCategorySchemas = 20;

            /// <summary>
            /// The table size is raised to at least the reserved level-1 slots plus 400: for plans
            /// a request of 300 becomes 420, while 1001 is kept as given.
            /// </summary>
            public CategorySchemaComparer(int hashtableSize, bool isUsedForSavingPlans)
            {
                _maxNumOfLevel1PlanCategorySchemas = isUsedForSavingPlans ? 20 : 0;
                if (hashtableSize >= _maxNumOfLevel1PlanCategorySchemas + 400)
                {
                    _hashtableSize = hashtableSize;
                }
                else
                {
                    _hashtableSize = _maxNumOfLevel1PlanCategorySchemas + 400;
                }
            }

            /// <summary>
            /// Used as the initial capacity of both schema dictionaries.
            /// </summary>
            public int HashtableSize
            {
                get { return _hashtableSize; }
            }

            #region IEqualityComparer<CategorySchemaKey> Members

            /// <summary>
            /// Keys are equal only when both the flag and the id match; the same id at level 1 and
            /// at a deeper level gives two distinct keys.
            /// </summary>
            public bool Equals(CategorySchemaKey x, CategorySchemaKey y)
            {
                return x.IsLevel1PlanCategorySchema == y.IsLevel1PlanCategorySchema &&
                    x.CategorySchemaId == y.CategorySchemaId;
            }

            /// <summary>
            /// The hash is the id's remainder by the slot count of its range, shifted by the
            /// range's offset. For plans with size 1001, level-1 id 45 gives 45 % 20 = 5, and
            /// non-level-1 id 45 gives 20 + 45 % 981 = 65; questionnaires use offset 0 and modulus
            /// 1001. Math.DivRem keeps the sign of a negative id, so -1 hashes to offset - 1.
            /// </summary>
            public int GetHashCode(CategorySchemaKey obj)
            {
                int offset, mod;
                if (obj.IsLevel1PlanCategorySchema)
                {
                    offset = 0;
                    mod = _maxNumOfLevel1PlanCategorySchemas;
                }
                else
                {
                    offset = _maxNumOfLevel1PlanCategorySchemas;
                    mod = _hashtableSize - offset;
                }

                long rest;
                Math.DivRem(obj.CategorySchemaId, mod, out rest);
                rest += offset;
                return (int)rest;
            }

            #endregion
        } // class CategorySchemaComparer

    } // class SavePlansQuestsInTabularFormat
} // namespace CYLADOR.Intervention.DAL.IntervQuestPlans
