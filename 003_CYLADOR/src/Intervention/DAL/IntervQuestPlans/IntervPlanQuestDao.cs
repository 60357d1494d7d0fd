using CYLADOR.Intervention.DAL;
using SpirolaDataProviderBase.DB;

namespace SPIROLA_Lib.Intervention.DAL
{
    /// <summary>
    /// The plans and questionnaires the plans/questionnaires lists show, as stored records.
    /// </summary>
    public static partial class IntervPlanQuestDao
    {
        /// <summary>
        /// Deletes the plan (a tblIntervPlan row) or the questionnaire (a Quest row); false, after the
        /// error is shown, when the database fails.
        /// </summary>
        public static bool DeleteIntervPlanQuest(DBConnectionOptions adminDBConnOptions, long planQuestId, bool isIntervPlan)
        {
            if (isIntervPlan)
                return IntervPlanDao.DeleteIntervPlan(adminDBConnOptions.ConnectionString, planQuestId);

            return CYLADOR.QuestionnaireLoading.DAL.Questionnaires_DAL.ExecuteOnAdminDB("DELETE FROM Quest WHERE QuestId = ?", planQuestId);
        }
    }
}
