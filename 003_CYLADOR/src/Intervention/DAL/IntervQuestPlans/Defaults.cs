using Base_Lib.DB;

namespace CYLADOR.Intervention.DAL.IntervQuestPlans
{
    /// <summary>
    /// Defaults of the plans/questionnaires list: the type of database its plans and
    /// questionnaires are kept in (the administrative database).
    /// </summary>
    public static class Defaults
    {
        public static SpirolaDBConnection.DatabaseType DatabaseType
        {
            get { return CYLADOR.SpirolaSettings.Settings.CurrAdminDBType; }
        }
    }
}
