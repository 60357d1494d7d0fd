/*
 * Holds the name of the table and columns that plans/questionnaires lists read, switching between
 * the IntervPlan view and the Quest table. The chosen description lives in one static field shared
 * by every caller; it starts as the plan one, and SetTableAndColumnNames must be called before
 * PlanQuestTable is read when questionnaires are listed.
 */
namespace CYLADOR.Intervention.DAL.IntervQuestPlans
{
    /// <summary>
    /// Names of the table (and its columns) that holds intervention plans or questionnaires in the
    /// administrative database, as the list of plans/questionnaires reads them.
    /// </summary>
    public static class PlansQuestTablesInfo
    {
        public class PlanQuestTableInfo
        {
            public string TableName;
            public string PlanQuestId_ColName;
            public string DateCreated_ColName;
            public string DateLastModified_ColName;
        }

        static readonly PlanQuestTableInfo _intervPlanTable = new PlanQuestTableInfo
        {
            TableName = "IntervPlan",
            PlanQuestId_ColName = "Id",
            DateCreated_ColName = "DateCreated",
            DateLastModified_ColName = "DateLastModified"
        };

        static readonly PlanQuestTableInfo _questTable = new PlanQuestTableInfo
        {
            TableName = "Quest",
            PlanQuestId_ColName = "QuestId",
            DateCreated_ColName = "DateCreated",
            DateLastModified_ColName = "DateLastModified"
        };

        /// <summary>
        /// Shared by every reader of PlanQuestTable, so the last SetTableAndColumnNames call
        /// decides what each list reads until the next call.
        /// </summary>
        static PlanQuestTableInfo _planQuestTable = _intervPlanTable;

        public static PlanQuestTableInfo PlanQuestTable
        {
            get { return _planQuestTable; }
        }

        public static void SetTableAndColumnNames(bool isIntervPlans)
        {
            _planQuestTable = isIntervPlans ? _intervPlanTable : _questTable;
        }
    }
}
