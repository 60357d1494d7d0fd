/*
 * Specialises IntervPlanQuestCategory for intervention questionnaires and re-exposes the inherited
 * schema as IntervQuestionnaireCategorySchema.
 */
namespace CYLADOR.Intervention.Questionnaires
{
	public class IntervQuestionnaireCategory : IntervPlanQuestCategory
	{
		/// <summary>
		/// Passes -1 as the category ID to the full constructor.
		/// </summary>
		public IntervQuestionnaireCategory(IntervQuestionnaire intervQuestionnaire, IntervQuestionnaireCategorySchema categorySchema) : this(-1, intervQuestionnaire, categorySchema)
		{
		}
		
		public IntervQuestionnaireCategory(long categoryID, IntervQuestionnaire intervQuestionnaire, IntervQuestionnaireCategorySchema categorySchema) : base(categoryID, intervQuestionnaire, categorySchema)
		{
		}


		
		//hides base implementation of CategorySchema
		public new IntervQuestionnaireCategorySchema CategorySchema
		{
			// The cast holds for any schema supplied through these constructors.
			get { return (IntervQuestionnaireCategorySchema)base.CategorySchema; }
		}
	}
}
