namespace CYLADOR.Intervention.InterventionPlans
{
    /// <summary>
    /// Intervention-plan subclass of IntervPlanQuest whose categories are always built as
    /// IntervPlanCategory.
    /// </summary>
    public class IntervPlan : IntervPlanQuest
    {
        #region Constructors
        public IntervPlan(IntervPlanSchema intervPlanSchema, long intervId, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo)
            : base(intervPlanSchema, intervId, participantInfo)
        {
        }

        public IntervPlan(long id, IntervPlanSchema intervPlanSchema, long intervId, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo)
            : base(id, intervPlanSchema, intervId, participantInfo)
        {
        }

        /// <summary>
        /// A plan of the plans lists, which hand on its intervention through IntervId;
        /// a negative id makes a new one. Its schema is loaded with it.
        /// </summary>
        public IntervPlan(long id, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo)
            : base(id, null, -1, participantInfo)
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
