using System;
using System.Data.Common;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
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

            SpirolaDBConnection adminDbConn = null;
            try
            {
                adminDbConn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, true, false);
                DbCommand command = adminDbConn.Connection.CreateCommand();
                command.CommandText = "DELETE FROM Quest WHERE QuestId = ?";
                DbParameter parameter = adminDbConn.CreateDBParameter();
                parameter.Value = planQuestId;
                command.Parameters.Add(parameter);
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {
                ExceptionProcessor.ProcessDBOperationError(adminDbConn, DatabaseOperationType.ModifyingDBGeneral, exc, false);
                return false;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(adminDbConn);
            }
        }
    }
}
