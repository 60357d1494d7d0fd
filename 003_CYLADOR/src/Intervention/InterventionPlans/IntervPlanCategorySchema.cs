/*
 * Specializes the question category schema for intervention plans by adding two flags and typed
 * views of the value and the parent. The constructors only forward to the base, so the rules for
 * level, ID and database state are unchanged. The typed properties cast the base values, so they
 * work only when the stored value and the parent are of the plan types.
 */
using CYLADOR.Library;

namespace CYLADOR.Intervention.InterventionPlans {
	public class IntervPlanCategorySchema : IntervPlanQuestCategorySchema {
		protected bool _hasAdherenceToPlan;
		protected bool _hasPlanWasSuccessful;


		#region Constructors

		public IntervPlanCategorySchema(IntervPlanSchema intervPlanSchema) : base(intervPlanSchema) {}
		

		public IntervPlanCategorySchema(IntervPlanCategorySchema parentCategorySchema, string title, CustomDataType valueDataType) :
			base(parentCategorySchema, title, valueDataType) { }

		public IntervPlanCategorySchema(long categorySchemaID, IntervPlanCategorySchema parentCategorySchema, string title, CustomDataType valueDataType) :
			base(categorySchemaID, parentCategorySchema, title, valueDataType) {}

		#endregion


		new public IntervPlanCategory IntervPlanCategoryValue {
			get { return (IntervPlanCategory) IntervPlanQuestCategoryValue; }
			set { IntervPlanQuestCategoryValue = value; }
		}

		/// <summary>
		/// Hides the base property, so a base-typed reference still returns the untyped parent. For
		/// the root, casting null gives null.
		/// </summary>
		new public IntervPlanCategorySchema ParentCategorySchema { get { return (IntervPlanCategorySchema)base.ParentCategorySchema; } }

		public bool HasAdherenceToPlan {
			get { return _hasAdherenceToPlan; }
			set { _hasAdherenceToPlan = value; }
		}

		public bool HasPlanWasSuccessful {
			get { return _hasPlanWasSuccessful; }
			set { _hasPlanWasSuccessful = value; }
		}

		
	}

}
