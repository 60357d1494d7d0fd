namespace CYLADOR.Intervention.InterventionPlans
{
    /// <summary>
    /// Plan category: a questionnaire category plus the adherence level and the success status of
    /// the plan; both start at their data type's null item.
    /// </summary>
    public class IntervPlanCategory : IntervPlanQuestCategory
    {
        protected CustomDataType.CustomListItem _adherenceToPlanItemValue = CustomDataTypes.NULL_LIST_ITEM_ADHERENCE_LEVEL;
        protected CustomDataType.CustomListItem _planWasSucessfulItemValue = CustomDataTypes.NULL_LIST_ITEM_PLAN_SUCCESSFUL;

        public IntervPlanCategory(IntervPlan intervPlan, IntervPlanCategorySchema categorySchema) : this(-1, intervPlan, categorySchema)
        {
        }

        public IntervPlanCategory(long categoryID, IntervPlan intervPlan, IntervPlanCategorySchema categorySchema) : base(categoryID, intervPlan, categorySchema)
        {
        }

        public new IntervPlanCategorySchema CategorySchema
        {
            get { return (IntervPlanCategorySchema)base.CategorySchema; }
        }

        public CustomDataType.CustomListItem AdherenceToPlanItemValue
        {
            get { return _adherenceToPlanItemValue; }
            set { _adherenceToPlanItemValue = value ?? CustomDataTypes.NULL_LIST_ITEM_ADHERENCE_LEVEL; }
        }

        public CustomDataType.CustomListItem PlanWasSucessfulItemValue
        {
            get { return _planWasSucessfulItemValue; }
            set { _planWasSucessfulItemValue = value ?? CustomDataTypes.NULL_LIST_ITEM_PLAN_SUCCESSFUL; }
        }
    }
}
