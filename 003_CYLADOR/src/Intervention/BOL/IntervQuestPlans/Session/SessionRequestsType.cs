namespace SPIROLA_Lib.Intervention.BOL.Session
{
    /// <summary>
    /// What a session of requests asks for: workplace-safety plans, healthy-lifestyle (work
    /// environment) plans or questionnaires. The menus, the session forms and the export name the
    /// same three kinds under several names; those names are aliases of one value.
    /// </summary>
    public enum SessionRequestsType
    {
        None = 0,

        IntervPlans_WorkplaceSafety = 1,

        IntervPlans_HealthyWorkenv = 2,

        Questionnaires = 3,

        RequestsFromMobile_SheisApp = 4,

        RequestsFromWebsite_COMING_FROM_MAIN_SERVER = 5,

        WorkplaceSafety = IntervPlans_WorkplaceSafety,
        WorkplaceSaftyRequest = IntervPlans_WorkplaceSafety,
        LoadIntervPlans = IntervPlans_WorkplaceSafety,
        INTERV_PLAN = IntervPlans_WorkplaceSafety,
        HealthyLifestyle = IntervPlans_HealthyWorkenv,
        LifestyleAssessmentRequest = IntervPlans_HealthyWorkenv,
        QuestionnairesRequest = Questionnaires,
        LoadQuestionnaires = Questionnaires,
        INTERV_QUEST = Questionnaires
    }
}
