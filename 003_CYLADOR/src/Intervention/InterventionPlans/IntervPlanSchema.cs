/*
 * Concrete plan schema that combines the base schema logic with an IntervPlanCategorySchema root
 * built around itself.
 */
namespace CYLADOR.Intervention.InterventionPlans
{
    public class IntervPlanSchema : IntervPlanQuestSchema
    {
        public IntervPlanSchema()
            : this(-1)
        {
        }
        public IntervPlanSchema(long schemaID)
            : base(schemaID)
        {
            _rootCategorySchema = new IntervPlanCategorySchema(this);
        }
    }
}
