namespace CYLADOR.Intervention.InterventionPlans
{
    /// <summary>
    /// Intervention-plan subclass of IntervPlanQuest whose categories are always built as
    /// IntervPlanCategory.
    /// </summary>
    public class IntervPlan : IntervPlanQuest
    {
        #region Constructors
        public IntervPlan(IntervPlanSchema intervPlanSchema, long intervId, CYLADOR.SpirometryData.ParticipantInfo participantInfo)
            : base(intervPlanSchema, intervId, participantInfo)
        {
        }

        public IntervPlan(long id, IntervPlanSchema intervPlanSchema, long intervId, CYLADOR.SpirometryData.ParticipantInfo participantInfo)
            : base(id, intervPlanSchema, intervId, participantInfo)
        {
        }
        #endregion

        #region Virtual method overrides
        public override IntervPlanQuestCategory CreateCategory(long categoryID, IntervPlanQuestCategorySchema categorySchema)
        {
            return new IntervPlanCategory(categoryID, this, (IntervPlanCategorySchema)categorySchema);
        }
        #endregion
    }
}
