/*
 * Builds one shared questionnaire schema, created on first use, as a tree of category nodes. The
 * tree has four levels: the root created by the constructor, topic sections, numbered questions,
 * and follow-up items, with one extra level under 13.e and 14.c. The static
 * DefaultIntervQuestSchema getter calls InitIntervQuestionnaireSchema once and returns the cached
 * instance on every later read. InitIntervQuestionnaireSchema creates each node with an id, its
 * parent, a label and an optional data type, and then adds it to that parent's subcategories. It
 * also keeps the two phlegm question nodes in instance fields and calls the base class's
 * ProcessIntervPlanQuestSchemaAfterLoaded as its final step.
 */
namespace CYLADOR.Intervention.Questionnaires {
    public class IntervQuestionnaireSchema : IntervPlanQuestSchema {
        /// <summary>
        /// Cached default schema. It stays null until the first read of DefaultIntervQuestSchema
        /// and is then reused for the rest of the process.
        /// </summary>
        protected static IntervQuestionnaireSchema _defaultIntervQuestSchema = null;

        /// <summary>
        /// Holds the node for phlegm question 3.a. Only InitIntervQuestionnaireSchema fills it, and
        /// only on the default instance, so schemas built directly through a constructor leave it
        /// null unless the setter is used.
        /// </summary>
        protected IntervQuestionnaireCategorySchema _respiratorySymptoms_Phlegm_CategorySchema1 = null;
        /// <summary>
        /// Holds the node for phlegm question 3.b, which is the parent of follow-ups 3.c and 3.d.
        /// It is null in the same cases as the field above.
        /// </summary>
        protected IntervQuestionnaireCategorySchema _respiratorySymptoms_Phlegm_CategorySchema2 = null;

        /// <summary>
        /// Chains to the id constructor with -1, so the default schema gets its root category the
        /// same way as any other instance.
        /// </summary>
        public IntervQuestionnaireSchema() : this(-1) { }

        public IntervQuestionnaireSchema(long schemaID) : base(schemaID) {
            // The root category is created here so that every instance has one before nodes are
            // added. InitIntervQuestionnaireSchema reads it back through RootCategorySchema and
            // casts it to IntervQuestionnaireCategorySchema, and that cast relies on this
            // assignment.
            _rootCategorySchema = new IntervQuestionnaireCategorySchema(this);
        }

        /// <summary>
        /// Returns the shared schema and builds the whole tree on the first read only.
        /// </summary>
        public static IntervQuestionnaireSchema DefaultIntervQuestSchema {
            get {
                // The null check is the only guard around the build, so later reads skip
                // InitIntervQuestionnaireSchema and get the instance already in the static field.
                if (_defaultIntervQuestSchema == null) {
                    InitIntervQuestionnaireSchema();
                }
                return _defaultIntervQuestSchema;
            }
        }

        /// <summary>
        /// Gives direct access to the 3.a node without walking the tree from the root.
        /// </summary>
        public IntervQuestionnaireCategorySchema RespiratorySymptoms_Phlegm_CategorySchema1 {
            get { return _respiratorySymptoms_Phlegm_CategorySchema1; }
            set { _respiratorySymptoms_Phlegm_CategorySchema1 = value; }
        }

        /// <summary>
        /// Gives direct access to the 3.b node. Its follow-ups 3.c and 3.d are reached through its
        /// subcategories.
        /// </summary>
        public IntervQuestionnaireCategorySchema RespiratorySymptoms_Phlegm_CategorySchema2 {
            get { return _respiratorySymptoms_Phlegm_CategorySchema2; }
            set { _respiratorySymptoms_Phlegm_CategorySchema2 = value; }
        }

        protected static void InitIntervQuestionnaireSchema() {

            // The static field is assigned before any nodes are added, and the phlegm fields below
            // are written through it. Until this method returns, the field holds a tree that is
            // only partly built.
            _defaultIntervQuestSchema = new IntervQuestionnaireSchema();

            // Every top-level section below is added to this root node.
            IntervQuestionnaireCategorySchema rootCatSch = (IntervQuestionnaireCategorySchema)_defaultIntervQuestSchema.RootCategorySchema;

            // Ids are given by hand and run from 1 to 70 in creation order with no gaps. Adding or
            // moving a node means choosing an id that is not used anywhere else in this method.
            // Section headers such as this one use the three-argument constructor, which takes no
            // data type.
            IntervQuestionnaireCategorySchema catSch0 = new IntervQuestionnaireCategorySchema(1, rootCatSch, "Asthma");
            rootCatSch.AddSubcategory(catSch0);

            // Question nodes pass a data type from CustomDataTypes as the fourth argument.
            // Follow-up items such as 1.a to 1.d are added to the question node, not to the
            // section.
            IntervQuestionnaireCategorySchema catSch1 = new IntervQuestionnaireCategorySchema(2, catSch0, "1. Have you ever had asthma?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            IntervQuestionnaireCategorySchema catSch1_1 = new IntervQuestionnaireCategorySchema(3, catSch1, "a) Was it diagnosed by a doctor or other health professional?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            // catSch1_1 is reused for each follow-up. Each node is attached to its parent right
            // after it is created, so reassigning the variable does not lose the previous node.
            catSch1_1 = new IntervQuestionnaireCategorySchema(4, catSch1, "b) Do you still have it?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(5, catSch1, "c) Has a doctor ever prescribed asthma medication for you?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(6, catSch1, "d) Do/did you take medication or use an inhaler for asthma?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            // catSch0 is reassigned to start the next section. The previous section is already
            // attached to the root, so nothing is lost.
            catSch0 = new IntervQuestionnaireCategorySchema(7, rootCatSch, "Respiratory symptoms (cough)");
            rootCatSch.AddSubcategory(catSch0);
            catSch1 = new IntervQuestionnaireCategorySchema(8, catSch0, "2.a) During the past 12 months, have you had a cough apart from colds?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(9, catSch1, "2. b) Have you had this cough on most days for three months or more during the past  12 months?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            // Uses a single-line text type because the answer here is a number of years typed by
            // the user, not a yes/no choice.
            catSch1_1 = new IntervQuestionnaireCategorySchema(10, catSch1, "2. c) For how many years have you had this cough?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);


            catSch0 = new IntervQuestionnaireCategorySchema(11, rootCatSch, "Respiratory symptoms (phlegm)");
            rootCatSch.AddSubcategory(catSch0);
            catSch1 = new IntervQuestionnaireCategorySchema(12, catSch0, "3. a) During the past 12 months, have you brought up phlegm from your chest apart from colds?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            // The field is written before AddSubcategory, but it holds only a reference, so the
            // order of these two steps does not affect the tree.
            _defaultIntervQuestSchema._respiratorySymptoms_Phlegm_CategorySchema1 = catSch1;
            catSch0.AddSubcategory(catSch1);
            // 3.b is a sibling of 3.a under the phlegm section, not a child of 3.a. The follow-ups
            // 3.c and 3.d below hang from 3.b, so 3.a has no children.
            catSch1 = new IntervQuestionnaireCategorySchema(13, catSch0, "3. b) During the past 12 months, have you brought up phlegm from your chest on getting up or first thing in the morning?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            _defaultIntervQuestSchema._respiratorySymptoms_Phlegm_CategorySchema2 = catSch1;    
            catSch0.AddSubcategory(catSch1);
            // catSch1 now points to 3.b, so these two follow-ups attach to 3.b.
            catSch1_1 = new IntervQuestionnaireCategorySchema(14, catSch1, "3. c) Have you brought up phlegm like this on most days for three months or more during the year?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(15, catSch1, "3. d) For how many years have you brought up phlegm like this?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);


            catSch0 = new IntervQuestionnaireCategorySchema(16, rootCatSch, "Respiratory symptoms (shortness of breath)");
            rootCatSch.AddSubcategory(catSch0);
            // Shortness-of-breath question 4.a is the parent of 4.b and 4.c.
            catSch1 = new IntervQuestionnaireCategorySchema(17, catSch0, "4.a) Are you troubled by shortness of breath when hurrying on level ground or walking up a slight hill?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(18, catSch1, "4.b) Do you have to walk slower than people of your age on level ground because of shortness of breath?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(19, catSch1, "4. c) Do you ever have to stop for breath when walking at your own pace on level ground?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);


            catSch0 = new IntervQuestionnaireCategorySchema(20, rootCatSch, "Respiratory symptoms (wheeze)");
            rootCatSch.AddSubcategory(catSch0);
            catSch1 = new IntervQuestionnaireCategorySchema(21, catSch0, "5. a) Does your chest ever sound wheezing or whistling?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            // 5.b is the only follow-up under 5.a.
            catSch1_1 = new IntervQuestionnaireCategorySchema(22, catSch1, "5. b) In the last 12 months, have you had persistent (for more than a week) wheezing or whistling in the chest when you did not have a cold?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);


            catSch0 = new IntervQuestionnaireCategorySchema(23, rootCatSch, "Work-related symptoms");
            rootCatSch.AddSubcategory(catSch0);
            catSch1 = new IntervQuestionnaireCategorySchema(24, catSch0, "6. a) Are there exposures or conditions at work that make your breathing worse?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            // Sets HideSubcategoriesIfNo to false on 6.a, whose only child is the unlabeled
            // multi-line text item with id 25.
            catSch1.HideSubcategoriesIfNo = false;
            catSch0.AddSubcategory(catSch1);
            // Passes an empty label, so this node carries only a free-text field under 6.a.
            catSch1_1 = new IntervQuestionnaireCategorySchema(25, catSch1, "", CustomDataTypes.TEXT_MULTI_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            // The existing-lung-disease section has three questions, 7.a to 7.c. Only 7.b and 7.c
            // have children.
            catSch0 = new IntervQuestionnaireCategorySchema(26, rootCatSch, "Existing lung disease");

            rootCatSch.AddSubcategory(catSch0);
            
            catSch1 = new IntervQuestionnaireCategorySchema(27, catSch0, "7.a) Have you seen your doctor for lung problems over the last few years?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            
            // 7.b is a group header built without a data type. Its children are one yes/no item
            // for each listed condition, followed by the "Others" text item.
            catSch1 = new IntervQuestionnaireCategorySchema(28, catSch0, "7.b) Have you ever had any of the following lung problems? ");
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(29, catSch1, "Asbestosis:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(30, catSch1, "Pneumonia:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(31, catSch1, "Chronic obstructive pulmonary disease:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(32, catSch1, "Tuberculosis:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(33, catSch1, "Silicosis:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(34, catSch1, "Pneumoconiosis (coal worker pneumoconiosis):", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(35, catSch1, "Lung cancer:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(36, catSch1, "Chest injury:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(37, catSch1, "Chest surgery:", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            
            // "Others" is the last child of 7.b and uses multi-line text instead of yes/no.
            catSch1_1 = new IntervQuestionnaireCategorySchema(38, catSch1, "Others (describe):", CustomDataTypes.TEXT_MULTI_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            
            catSch1 = new IntervQuestionnaireCategorySchema(39, catSch0, "7.c) Are you taking any treatment such as inhalers or pills for your breathing or lung problems?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);

            // The comment box is a child of 7.c, not a sibling of it.
            catSch1_1 = new IntervQuestionnaireCategorySchema(40, catSch1, "Comment:", CustomDataTypes.TEXT_MULTI_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            // The occupational-exposure section holds five questions, 8.a to 12.a. Each has its
            // own follow-ups for current exposure and years.
            catSch0 = new IntervQuestionnaireCategorySchema(41, rootCatSch, "Occupational exposure");
            rootCatSch.AddSubcategory(catSch0);

            catSch1 = new IntervQuestionnaireCategorySchema(42, catSch0, "8.a) In any job, have you been regularly exposed to mineral dusts such as: concrete demolition, sandblasting, drilling concrete, cutting concrete, coal dust, asbestos, silica, sand or soil?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(43, catSch1, "8.b) Are you currently exposed to those kinds of dusts?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(44, catSch1, "8.c) Over how many years have you been exposed?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            catSch1 = new IntervQuestionnaireCategorySchema(45, catSch0, "9.a) In any job, have you been regularly exposed to organic dusts such as: dust from baking flours, grains, wood, cotton, or other plants or animals?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            // 9.b uses the checkbox yes/no type, while the matching items 8.b, 10.b and 11.b use
            // the combo type.
            catSch1_1 = new IntervQuestionnaireCategorySchema(46, catSch1, "9.b) Are you currently exposed to those kinds of dusts?", CustomDataTypes.YES_NO_CHECKBOX_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(47, catSch1, "9.c) Over how many years have you been exposed?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            
            
            catSch1 = new IntervQuestionnaireCategorySchema(48, catSch0, "10.a) In any job, have you been regularly exposed to chemical fumes, exhaust fumes, smoke, or any other gases, vapors or fumes?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(49, catSch1, "10.b) Are you currently exposed to those kinds of dusts?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(50, catSch1, "10.c) Over how many years have you been exposed?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);


            catSch1 = new IntervQuestionnaireCategorySchema(51, catSch0, "11.a) Have you done welding on a regular basis?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(52, catSch1, "11.b) Are you currently doing welding?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(53, catSch1, "11.c) Over how many years have you done welding?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            
            // 12.a has a single follow-up, the total years, and no current-exposure item.
            catSch1 = new IntervQuestionnaireCategorySchema(54, catSch0, "12.a) In the past, have you worked in a foundry, mine, quarry, sandblasting, a cotton textile mill?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(55, catSch1, "12.b) How many years altogether have you worked in these jobs?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            
            catSch0 = new IntervQuestionnaireCategorySchema(56, rootCatSch, "Current job and safety practice");
            rootCatSch.AddSubcategory(catSch0);

            // 13.a is a free-text question with no children. The follow-ups 13.c to 13.e hang from
            // 13.b below.
            catSch1 = new IntervQuestionnaireCategorySchema(57, catSch0, "13.a) What is your current job?", CustomDataTypes.TEXT_MULTI_LINE_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1 = new IntervQuestionnaireCategorySchema(58, catSch0, "13.b) Are you currently exposed to any dust, gases or fumes at your work?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(59, catSch1, "13.c) Do you regularly wear a respirator at work?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(60, catSch1, "13.d) Does your workplace have a respiratory workplace safety program?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(61, catSch1, "13.e) Do you participate in the program?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            // catSch1_2 adds a fourth level: this comment item is a child of 13.e, whose parent is
            // 13.b.
            IntervQuestionnaireCategorySchema catSch1_2 = new IntervQuestionnaireCategorySchema(62, catSch1_1, "Comment:", CustomDataTypes.TEXT_MULTI_LINE_DATATYPE);
            catSch1_1.AddSubcategory(catSch1_2);

            // The smoking section has one top-level question, 14.a. Items 14.b to 14.g are all its
            // children, and 14.d sits one level deeper.
            catSch0 = new IntervQuestionnaireCategorySchema(63, rootCatSch, "Cigarettes smoking");
            rootCatSch.AddSubcategory(catSch0);
            catSch1 = new IntervQuestionnaireCategorySchema(64, catSch0, "14.a) Have you ever smoked cigarettes (more than 20 packs)?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch0.AddSubcategory(catSch1);
            catSch1_1 = new IntervQuestionnaireCategorySchema(65, catSch1, "14.b) How old were you when you started smoking?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            catSch1_1 = new IntervQuestionnaireCategorySchema(66, catSch1, "14.c) Do you currently smoke cigarettes?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            // 14.c sets the flags the opposite way from 6.a: HideSubcategoriesIfNo is false and
            // HideSubcategoriesIfYes is true. They apply to its single child, 14.d, which asks the
            // age at quitting.
            catSch1_1.HideSubcategoriesIfNo = false;
            catSch1_1.HideSubcategoriesIfYes = true;

            catSch1.AddSubcategory(catSch1_1);
            // catSch1_2 is reused here. The 13.e comment node was already attached, so reassigning
            // it loses nothing.
            catSch1_2 = new IntervQuestionnaireCategorySchema(67, catSch1_1, "14.d) How old were you when you quit smoking?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1_1.AddSubcategory(catSch1_2);

            // catSch1_1 is reassigned, so 14.e to 14.g are siblings of 14.c under 14.a, not
            // children of 14.c.
            catSch1_1 = new IntervQuestionnaireCategorySchema(68, catSch1, "14.e) How many years have you smoked?", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            catSch1_1 = new IntervQuestionnaireCategorySchema(69, catSch1, "14.f) On average how many cigarettes have you smoked per/day? ", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);

            catSch1_1 = new IntervQuestionnaireCategorySchema(70, catSch1, "14.g) Have you ever participated in a smoking cessation program?", CustomDataTypes.YES_NO_COMBO_DATATYPE);
            catSch1.AddSubcategory(catSch1_1);
            

            // Called once, after all 70 nodes have been attached. Whatever the base class does
            // with the loaded schema therefore sees the finished tree, including the two phlegm
            // fields set above.
            _defaultIntervQuestSchema.ProcessIntervPlanQuestSchemaAfterLoaded();
        }

    }
}
