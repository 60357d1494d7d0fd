namespace CYLADOR.Intervention.Questionnaires
{
    /// <summary>
    /// Questionnaire-specific subclass of IntervPlanQuest whose categories are always built as
    /// IntervQuestionnaireCategory.
    /// </summary>
    public class IntervQuestionnaire : IntervPlanQuest
    {
        #region Constructors
        public IntervQuestionnaire(IntervQuestionnaireSchema intervQuestionnaireSchema, long intervId, CYLADOR.SpirometryData.ParticipantInfo participantInfo)
            : base(intervQuestionnaireSchema, intervId, participantInfo)
        {
        }


        public IntervQuestionnaire(long id, IntervQuestionnaireSchema intervQuestionnaireSchema, long intervId, CYLADOR.SpirometryData.ParticipantInfo participantInfo)
            : base(id, intervQuestionnaireSchema, intervId, participantInfo)
        {
        }

        /// <summary>
        /// A questionnaire of the questionnaire lists, which hang questionnaires on the participant
        /// and on no intervention; a negative id makes a new one. Its schema is loaded with it.
        /// </summary>
        public IntervQuestionnaire(long id, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo)
            : base(id, null, -1, participantInfo)
        {
        }
        #endregion

        #region Virtual method overrides

        /// <summary>
        /// The cast below throws InvalidCastException if the schema passed in is not an
        /// IntervQuestionnaireCategorySchema.
        /// </summary>
        public override IntervPlanQuestCategory CreateCategory(long categoryID, IntervPlanQuestCategorySchema categorySchema)
        {
            return new IntervQuestionnaireCategory(categoryID, this, (IntervQuestionnaireCategorySchema)categorySchema);
        }
        #endregion
    }
}
