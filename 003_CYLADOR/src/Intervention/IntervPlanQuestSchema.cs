/*
 * Holds an intervention plan questionnaire schema as a tree of category schemas under a root, plus
 * flat ID-keyed indexes of its level-1 and deeper categories and per-level default vertical
 * offsets. Category add and remove events keep the indexes and the offset table in step with the
 * tree. After loading, a pre-order walk numbers every category. MapToIntervPlanQuest attaches
 * category values from a questionnaire to each schema node, and ReleaseIntervPlanQuest clears
 * them. A nested statistics class checks the database for plans that use the schema.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Base_Lib.Styles;
using CYLADOR.SpirolaSettings;
using CYLADOR.Library;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Base_Lib;

namespace CYLADOR.Intervention
{
    public abstract class IntervPlanQuestSchema
    {
        /// <summary>
        /// A negative ID given to the constructor is replaced by a generated one.
        /// </summary>
        protected long _schemaID;
        protected string _schemaName = "";
        protected string _schemaDescription = "";
        protected DateTime? _dateCreated;
        protected DateTime? _dateLastModified;

        // information about all categories in the plan:
        protected SortedList<long, IntervPlanQuestCategorySchema> _allLevel1_Categories =
            new SortedList<long, IntervPlanQuestCategorySchema>(30);
        /// <summary>
        /// Holds every indexed category whose level is not 1, so levels 3 and deeper are kept here
        /// as well, keyed by category schema ID.
        /// </summary>
        protected SortedList<long, IntervPlanQuestCategorySchema> _allLevel2_Categories =
            new SortedList<long, IntervPlanQuestCategorySchema>(30);

        /// <summary>
        /// Set by subclass constructors; its children are the level-1 categories that every tree
        /// walk starts from.
        /// </summary>
        protected IntervPlanQuestCategorySchema _rootCategorySchema;
        protected IntervPlanQuest _mappedIntervPlanQuest;

        /// <summary>
        /// Entry i holds the default offsets for level i + 1; the constructor fills six entries and
        /// OnCategorySchemaAdded appends more as deeper levels appear.
        /// </summary>
        protected List<IntervPlanQuestCategorySchema.CategoryLocationInfo>
            _defaultCategoryLocationAtLevel = new List<IntervPlanQuestCategorySchema.CategoryLocationInfo>(10);

        /// <summary>
        /// Deepest category level seen so far by OnCategorySchemaAdded; it only grows, even when
        /// categories are removed.
        /// </summary>
        protected int _maxNumOfLevels;
        /// <summary>
        /// False when the constructor had to generate a new ID, true when an existing ID was given.
        /// </summary>
        protected bool _recordExistsInDB;
        /// <summary>
        /// Reset to zero and recounted by ProcessIntervPlanQuestSchemaAfterLoaded.
        /// </summary>
        protected int _numOfCategories;

        public IntervPlanQuestSchema()
            : this(-1)
        {
        }
        public IntervPlanQuestSchema(long schemaID)
        {
            _rootCategorySchema = null;

            if (schemaID < 0)
            {
                _schemaID = HelperFunctions.GenerateID();
                _recordExistsInDB = false;
            }
            else
            {
                _schemaID = schemaID;
                _recordExistsInDB = true;
            }

            // dummy vertical locations
            for (int levelInd = 1; levelInd <= 6; ++levelInd)
            {
                // Levels 4 to 6 all take the level-4 constants, so index 5 (level 6) has offsets
                // 10 and 10.
                IntervPlanQuestCategorySchema.CategoryLocationInfo itemDefLoc =
                    new IntervPlanQuestCategorySchema.CategoryLocationInfo();

                if (levelInd == 1)
                {
                    itemDefLoc.OffsetY_FromParentCategory = HeightOffsetFromParentCategory_Level1;
                    itemDefLoc.OffsetY_FromPrevCategory = HeightOffsetFromPrevCategory_Level1;
                }
                else if (levelInd == 2)
                {
                    itemDefLoc.OffsetY_FromParentCategory = HeightOffsetFromParentCategory_Level2;
                    itemDefLoc.OffsetY_FromPrevCategory = HeightOffsetFromPrevCategory_Level2;
                }
                else if (levelInd == 3)
                {
                    itemDefLoc.OffsetY_FromParentCategory = HeightOffsetFromParentCategory_Level3;
                    itemDefLoc.OffsetY_FromPrevCategory = HeightOffsetFromPrevCategory_Level3;
                }
                else
                {
                    itemDefLoc.OffsetY_FromParentCategory = HeightOffsetFromParentCategory_Level4;
                    itemDefLoc.OffsetY_FromPrevCategory = HeightOffsetFromPrevCategory_Level4;
                }

                _defaultCategoryLocationAtLevel.Add(itemDefLoc);
            }
        }

        /// <summary>
        /// Adds a null item when a value is optional or the type has no list items, so the list is
        /// never empty and selecting index 0 is valid; with a required value and three items, only
        /// the three items are added and the first is selected.
        /// </summary>
        public static void PopulateCombobox(ComboBox comboBox, IntervPlanQuestCategorySchema categorySchema,
            CustomDataType customDataType, bool valueIsRequired)
        {
            int numOfValues = customDataType.NumOfListItems;

            comboBox.BeginUpdate();

            comboBox.FormattingEnabled = false;

            // add null item
            if (!valueIsRequired || customDataType.NumOfListItems == 0)
                comboBox.Items.Add(customDataType.NullListItem);

            for (int lind = 0; lind < customDataType.NumOfListItems; ++lind)
            {
                CustomDataType.CustomListItem li = customDataType.GetCustomListItemAt(lind);

                comboBox.Items.Add(li);
            }

            // select the first item by default
            comboBox.SelectedIndex = 0;

            comboBox.EndUpdate();
        }

        public IntervPlanQuestSchemaStatistics SchemaStatistics
        {
            get { return _intervPlanQuestSchemaStatistics; }
            set { _intervPlanQuestSchemaStatistics = value; }
        }

        public List<IntervPlanQuestCategorySchema.CategoryLocationInfo> DefaultCategoryLocationAtLevel
        {
            get { return _defaultCategoryLocationAtLevel; }
        }

        public long SchemaID
        {
            get { return _schemaID; }
        }
        public string SchemaName
        {
            get { return _schemaName; }
            set { _schemaName = value; }
        }
        public string SchemaDescription
        {
            get { return _schemaDescription; }
            set { _schemaDescription = value; }
        }
        public DateTime? DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }
        public DateTime? DateLastModified
        {
            get { return _dateLastModified; }
            set { _dateLastModified = value; }
        }

        public IntervPlanQuestCategorySchema RootCategorySchema
        {
            get { return _rootCategorySchema; }
        }
        public IntervPlanQuest MappedIntervPlanQuest
        {
            get { return _mappedIntervPlanQuest; }
        }
        public int MaxNumOfLevels
        {
            get { return _maxNumOfLevels; }
        }
        public bool RecordExistsInDB
        {
            get { return _recordExistsInDB; }
            set { _recordExistsInDB = value; }
        }
        public int NumOfCategories
        {
            get { return _numOfCategories; }
            set { _numOfCategories = value; }
        }

        /// <summary>
        /// The style depends only on the category's level and on whether the label font is wanted.
        /// </summary>
        public ControlStyle GetControlStyleForCategorySchema(IntervPlanQuestCategorySchema categorySchema,
            bool getFontForLabel)
        {
            return Base_Lib.Styles.ControlStyles.GetControlStyleForIntervPlanQuestCategory(categorySchema.Level,
                getFontForLabel);
        }

        /// <summary>
        /// Drops the category from its level index, then drops every category in the level-2 index
        /// that has it as an ancestor.
        /// </summary>
        public void OnCategorySchemaRemoved(IntervPlanQuestCategorySchema intervPlanQuestCategorySchema)
        {
            SortedList<long, IntervPlanQuestCategorySchema> sortedChildCategoriesList;
            if (intervPlanQuestCategorySchema.Level == 1)
            {
                sortedChildCategoriesList = _allLevel1_Categories;
                _allLevel1_Categories.Remove(intervPlanQuestCategorySchema.CategorySchemaID);
            }
            else
            {
                sortedChildCategoriesList = _allLevel2_Categories;
                _allLevel2_Categories.Remove(intervPlanQuestCategorySchema.CategorySchemaID);
            }

            sortedChildCategoriesList.Remove(intervPlanQuestCategorySchema.CategorySchemaID);

            // remove from the list all level 2 categories that are children of the removed category
            for (int level2_catInd = 0; level2_catInd < _allLevel2_Categories.Values.Count;)
            {
                bool removed = false;
                IntervPlanQuestCategorySchema childCat = _allLevel2_Categories.Values[level2_catInd];
                IntervPlanQuestCategorySchema parentCat = childCat.ParentCategorySchema;

                // Climbs the parent chain until it reaches the level-0 node, so a level-3 category
                // whose grandparent is the removed category is also dropped.
                do
                {
                    if (parentCat == intervPlanQuestCategorySchema)
                    {
                        _allLevel2_Categories.RemoveAt(level2_catInd);
                        removed = true;
                        break;
                    }
                    parentCat = parentCat.ParentCategorySchema;
                } while (parentCat.Level != 0);

                if (!removed)
                    ++level2_catInd;
            }
        }
        /// <summary>
        /// Indexes a newly added category; SortedList.Add throws ArgumentException if its ID is
        /// already in that index.
        /// </summary>
        public void OnCategorySchemaAdded(IntervPlanQuestCategorySchema intervPlanQuestCategorySchema)
        {
            if (intervPlanQuestCategorySchema.Level == 1)
            {
                _allLevel1_Categories.Add(intervPlanQuestCategorySchema.CategorySchemaID, intervPlanQuestCategorySchema);
            }
            else
            {
                _allLevel2_Categories.Add(intervPlanQuestCategorySchema.CategorySchemaID, intervPlanQuestCategorySchema);
            }
            
            // Grows the offset table by one entry per call, copying the last one; a level-7
            // category makes MaxNumOfLevels 7, and 7 >= 6 appends a copy of the level-6 entry.
            if (intervPlanQuestCategorySchema.Level > MaxNumOfLevels)
            {
                _maxNumOfLevels = intervPlanQuestCategorySchema.Level;
                if (MaxNumOfLevels >= _defaultCategoryLocationAtLevel.Count)
                {
                    IntervPlanQuestCategorySchema.CategoryLocationInfo lastItemDefLocation = null;
                    if (_defaultCategoryLocationAtLevel.Count > 0)
                    {
                        lastItemDefLocation = new IntervPlanQuestCategorySchema.CategoryLocationInfo(
                            _defaultCategoryLocationAtLevel[_defaultCategoryLocationAtLevel.Count - 1]);
                    }
                    else
                    {
                        // With an empty table the new entry gets offsets of 20 and 20.
                        lastItemDefLocation = new IntervPlanQuestCategorySchema.CategoryLocationInfo();

                        lastItemDefLocation.OffsetY_FromParentCategory = 20;
						lastItemDefLocation.OffsetY_FromPrevCategory = 20;
                    }
                    _defaultCategoryLocationAtLevel.Add(lastItemDefLocation);
                }
            }
        }

        /// <summary>
        /// Locates level 1 or level 2 category schema. If the search category schema has not yet been added to one
        /// of the listings (level 1 or level 2), then the category schema will not be found - in this case use
        /// OnCategorySchemaAdded
        /// </summary>
        /// <param name="categorySchemaId"></param>
        /// <param name="isLevel1_CategoryScgema"></param>
        /// <returns></returns>
        public IntervPlanQuestCategorySchema FindCategorySchema(long categorySchemaId, bool isLevel1_CategoryScgema)
        {
            // Level 1 searches the level-1 index; any other level searches the index of all deeper
            // categories.
            SortedList<long, IntervPlanQuestCategorySchema> categoryHash = null;
            if (isLevel1_CategoryScgema)
            {
                categoryHash = _allLevel1_Categories;
            }
            else
            {
                categoryHash = _allLevel2_Categories;
            }
            // objects found in the hash tables are document categories that do not have their
            // document values assigned
            return categoryHash[categorySchemaId];
        }
        /// <summary>
        /// Remembers the questionnaire, then walks the whole tree from the root, giving each schema
        /// node its category value.
        /// </summary>
        public void MapToIntervPlanQuest(IntervPlanQuest mappedIntervPlanQuest, bool deleteExistingCategoryValues)
        {
            _mappedIntervPlanQuest = mappedIntervPlanQuest;
            
            MapToIntervPlanQuest(_rootCategorySchema, mappedIntervPlanQuest, deleteExistingCategoryValues);
        }
        /// <summary>
        /// Passing null clears the category value on every node of the tree.
        /// </summary>
        public void ReleaseIntervPlanQuest()
        {
            _mappedIntervPlanQuest = null;
            MapToIntervPlanQuest(_rootCategorySchema, null, true);
        }
        /// <summary>
        /// Recurses through every subcategory, hidden or not; existing values are kept unless
        /// deleteExistingCategoryValues is set, and missing ones are created with
        /// CreateCategory(-1, schema).
        /// </summary>
        protected void MapToIntervPlanQuest(IntervPlanQuestCategorySchema categorySchema, IntervPlanQuest mappedIntervPlanQuest,
            bool deleteExistingCategoryValues)
        {
            if (mappedIntervPlanQuest == null)
            {
                categorySchema.IntervPlanQuestCategoryValue = null;
            }
            else if (categorySchema.IntervPlanQuestCategoryValue == null || deleteExistingCategoryValues)
            {
                IntervPlanQuestCategory newIntervPlanCategoryValue = mappedIntervPlanQuest.CreateCategory(-1, categorySchema);
                categorySchema.IntervPlanQuestCategoryValue = newIntervPlanCategoryValue;
            }

            foreach (IntervPlanQuestCategorySchema subCategorySchema in categorySchema)
            {
                MapToIntervPlanQuest(subCategorySchema, mappedIntervPlanQuest, deleteExistingCategoryValues);
            }
        }

        /// <summary>
        /// Recounts categories with a pre-order walk that includes hidden subcategories, so each
        /// one gets LinearIndInTree equal to its visit position.
        /// </summary>
        public virtual void ProcessIntervPlanQuestSchemaAfterLoaded()
        {
            NumOfCategories = 0;

            ProcessCategorySchemas_All(new CategorySchemaProcessor(onProcessCategorySchema),
                true);
        }

        /// <summary>
        /// The root itself is not passed to the processor; the walk starts at the root's children.
        /// </summary>
        public void ProcessCategorySchemas_All(CategorySchemaProcessor categorySchemaProcessor, bool processAlsoHiddenSubcategories,
            params object[] parameters)
        {

            ProcessCategorySchemas(categorySchemaProcessor, RootCategorySchema,
                processAlsoHiddenSubcategories, parameters);
        }

        public void ProcessCategorySchemas(CategorySchemaProcessor categorySchemaProcessor,
            IEnumerable<IntervPlanQuestCategorySchema> level1CategorySchemas, bool processAlsoHiddenSubcategories,
            params object[] parameters)
        {

            // Stops the remaining top-level categories when ProcessCategorySchema reports that the
            // processor asked to quit.
            foreach (IntervPlanQuestCategorySchema categorySchema in level1CategorySchemas)
            {
                if (ProcessCategorySchema(categorySchema, categorySchemaProcessor, processAlsoHiddenSubcategories,
                    parameters))
                {
                    break;
                }
            }
        }

        public void ProcessLevel1_CategorySchema(int level1CategorySchemaInd,
            CategorySchemaProcessor categorySchemaProcessor, bool processAlsoHiddenSubcategories, params object[] parameters)
        {
            ProcessCategorySchema(RootCategorySchema[level1CategorySchemaInd],
                categorySchemaProcessor, processAlsoHiddenSubcategories, parameters);
        }

        /// <summary>
        /// Calls the processor on this node first, then recurses into its subcategories in order,
        /// unless they are hidden and hidden subcategories were not asked for.
        /// </summary>
        protected bool ProcessCategorySchema(IntervPlanQuestCategorySchema categorySchema,
            CategorySchemaProcessor categorySchemaProcessor, bool processAlsoHiddenSubcategories,
            params object[] parameters)
        {
            
            bool quitProcessing = false;

            categorySchemaProcessor(categorySchema, ref quitProcessing, parameters);

            // When the processor sets the flag for this node, its subcategories are skipped and
            // true is returned to the caller.
            if (quitProcessing)
                return true;

            if (processAlsoHiddenSubcategories || !categorySchema.SubcategoryValuesAreHidden)
            {
                foreach (IntervPlanQuestCategorySchema subCategorySchema in categorySchema)
                {
                    this.ProcessCategorySchema(subCategorySchema, categorySchemaProcessor,
                        processAlsoHiddenSubcategories, parameters);
                    if (quitProcessing)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A processor sets stopProcessing to true to end the walk; parameters are forwarded
        /// unchanged from the walk call.
        /// </summary>
        public delegate void CategorySchemaProcessor(IntervPlanQuestCategorySchema categorySchema,
            ref bool stopProcessing, params object[] parameters);

        /// <summary>
        /// Gives the category the current count as its tree index, so with a first level-1 category
        /// that has two children, those three get 0, 1 and 2.
        /// </summary>
        private void onProcessCategorySchema(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing,
            params object[] parameters)
        {
            categorySchema.LinearIndInTree = NumOfCategories;

            if (categorySchema.Level == 1)
            {
                // Counts the category's position among its parent's children; the third child gets
                // 2, and the loop keeps running after the match.
                int level1_Ind = 0;
                IntervPlanQuestCategorySchema ascendingCategory = categorySchema.ParentCategorySchema;
                foreach (IntervPlanQuestCategorySchema category in ascendingCategory)
                {
                    if (category == categorySchema)
                        categorySchema.LinearIndInParentSubcategories = level1_Ind;
                    ++level1_Ind;
                }

            }

            NumOfCategories++;
        }

        /// <summary>
        /// Holds usage data for one schema, identified by its ID.
        /// </summary>
        public class IntervPlanQuestSchemaStatistics
        {
            protected long _intervPlanQuestSchemaID;
            /// <summary>
            /// Stays at -1 until LoadStatistics succeeds.
            /// </summary>
            protected int _numOfPlansUsingThePlanSchema = -1;

            public IntervPlanQuestSchemaStatistics(long intervPlanQuestSchemaID)
            {
                _intervPlanQuestSchemaID = intervPlanQuestSchemaID;
            }

            public long IntervPlanQuestSchemaID
            {
                get { return _intervPlanQuestSchemaID; }
            }
            public int NumOfPlansUsingThePlanSchema
            {
                get { return _numOfPlansUsingThePlanSchema; }
                set { _numOfPlansUsingThePlanSchema = value; }
            }

            /// <summary>
            /// TOP 1 limits the result to at most one row, so the stored value is 0 when no plan
            /// uses the schema and 1 when at least one does; on any exception, or when no dataset
            /// comes back, the previous value is kept.
            /// </summary>
            public static void LoadStatistics(IntervPlanQuestSchemaStatistics intervPlanQuestSchemaStatistics, OleDbConnection dbConnection)
            {
                try
                {
                    String cmdText = String.Format("SELECT TOP 1 * FROM tblIntervPlan WHERE InterventionPlanSchemaId={0}",
                        intervPlanQuestSchemaStatistics.IntervPlanQuestSchemaID);

                    DataSet dataSet = HelperDBFunctions.GetDataset(dbConnection, CommandType.Text,
                        new String[] {cmdText});

                    if (dataSet != null)
                    {
                        // The query result is read from the table named "Table_0" in the returned
                        // dataset.
                        DataTable planQuestSchemaData = dataSet.Tables["Table_0"];
                        intervPlanQuestSchemaStatistics.NumOfPlansUsingThePlanSchema = planQuestSchemaData.Rows.Count;
                    }
                }
                catch (Exception)
                {

                }

            }
        }

        protected IntervPlanQuestSchemaStatistics _intervPlanQuestSchemaStatistics;
        /// <summary>
        /// Vertical offsets used to fill the default location table; level 1 is index 0 of that
        /// table.
        /// </summary>
        public const int HeightOffsetFromParentCategory_Level1 = 30;
        public const int HeightOffsetFromPrevCategory_Level1 = 30;
        public const int HeightOffsetFromParentCategory_Level2 = 30;
        public const int HeightOffsetFromPrevCategory_Level2 = 30;
        /// <summary>
        /// Levels 3 and deeper use smaller offsets than levels 1 and 2.
        /// </summary>
        public const int HeightOffsetFromParentCategory_Level3 = 10;
        public const int HeightOffsetFromPrevCategory_Level3 = 20;
        public const int HeightOffsetFromParentCategory_Level4 = 10;
        public const int HeightOffsetFromPrevCategory_Level4 = 10;
    }

}
