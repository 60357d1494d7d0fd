/*
 * Questionnaire category schemas that hand construction to the shared plan/questionnaire category
 * base, narrow the parent accessor to this type and refine the hidden-subcategory rule. For the
 * two phlegm categories of the owning questionnaire schema, each one's hiding also depends on the
 * other's recorded value; every other category keeps the base result.
 */
namespace CYLADOR.Intervention.Questionnaires
{
    /// <summary>
    /// Questionnaire Category Schema
    /// A category is defined by a question it claims to answer
    /// </summary>
    public class IntervQuestionnaireCategorySchema : IntervPlanQuestCategorySchema
    {
        #region Constructors

        public IntervQuestionnaireCategorySchema(IntervQuestionnaireSchema intervQuestionnaireSchema)
            : base(intervQuestionnaireSchema)
        {
        }

        public IntervQuestionnaireCategorySchema(IntervQuestionnaireCategorySchema parentCategorySchema, string title, CustomDataType valueDataType)
            : base(parentCategorySchema, title, valueDataType)
        {
        }

        public IntervQuestionnaireCategorySchema(long categorySchemaID, IntervQuestionnaireCategorySchema parentCategorySchema, string title, CustomDataType valueDataType)
            : base(categorySchemaID, parentCategorySchema, title, valueDataType)
        {
        }

        /// <summary>
        /// Chains to the four-argument constructor with a null value data type.
        /// </summary>
        public IntervQuestionnaireCategorySchema(long categorySchemaID, IntervQuestionnaireCategorySchema parentCategorySchema, string title)
            : this(categorySchemaID, parentCategorySchema, title, null)
        {
        }

        #endregion Constructors


        /// <summary>
        /// Because this hides rather than overrides, callers holding a base-typed reference still
        /// get the base property.
        /// </summary>
        public new IntervQuestionnaireCategorySchema ParentCategorySchema
        {
            get
            {
                // A parent of any other schema type makes this cast throw InvalidCastException; a
                // null parent returns null.
                return (IntervQuestionnaireCategorySchema)base.ParentCategorySchema;
            }   

        }

        // Returns true if the subcategory values are hidden
        // Only RespiratorySymptoms_Phlegm_CategorySchema1 and RespiratorySymptoms_Phlegm_CategorySchema2 depend on each other's values
        public override bool SubcategoryValuesAreHidden
        {
            get
            {
                bool categoryIsHiden = base.SubcategoryValuesAreHidden;
                // The pair rule can only turn a hidden result into visible, so a visible base
                // result is returned as is.
                if (categoryIsHiden == false)
                {
                    return categoryIsHiden;
                }

                // Expects the owning schema to be an IntervQuestionnaireSchema.
                IntervQuestionnaireSchema myQuestionnaireSchema = this.IntervPlanQuestSchema as IntervQuestionnaireSchema;

                IntervQuestionnaireCategorySchema otherCategorySchemaWithSpecificProtocolSettings = null;
                if (this == myQuestionnaireSchema.RespiratorySymptoms_Phlegm_CategorySchema1)
                {
                    otherCategorySchemaWithSpecificProtocolSettings = myQuestionnaireSchema.RespiratorySymptoms_Phlegm_CategorySchema2;
                }
                else if (this == myQuestionnaireSchema.RespiratorySymptoms_Phlegm_CategorySchema2)
                {
                    otherCategorySchemaWithSpecificProtocolSettings = myQuestionnaireSchema.RespiratorySymptoms_Phlegm_CategorySchema1;
                }
                else
                {
                    return categoryIsHiden;
                }

                // The partner makes this category visible only once it holds a value that is not a
                // yes value.
                bool otherCategorySchemaWithSpecificProtocolSettingsCanMakeThisCategoryVisible = otherCategorySchemaWithSpecificProtocolSettings.IntervPlanQuestCategoryValue != null && !otherCategorySchemaWithSpecificProtocolSettings.IntervPlanQuestCategoryValue.IsYesValue;

                // Example: base says hidden and the partner was answered no, so this returns
                // false; with the partner unanswered or yes it stays hidden.
                return categoryIsHiden && otherCategorySchemaWithSpecificProtocolSettingsCanMakeThisCategoryVisible;
            }
        }
    }
}
