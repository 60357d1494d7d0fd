using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Base_Lib.DB;
using SpirolaDataProviderBase.DB;

namespace SPIROLA_Lib.DB
{
    /// <summary>
    /// The tables of the administrative database and the states a session of requests passes
    /// through.
    /// </summary>
    public class AdminDBTables
    {
        /// <summary>
        /// A session is Active once saved with its plans/questionnaires, Sent once they are saved
        /// into a requests file, Received once the answered file is loaded back, Closed when the
        /// user ends it.
        /// </summary>
        public enum PlanQuestSessionStatus
        {
            [Description("Active")]
            Active = 1,

            [Description("Sent")]
            Sent = 2,

            [Description("Received")]
            Received = 3,

            [Description("Closed")]
            Closed = 4
        }

        public enum TypeOfAdminDB
        {
            MS_Access_97_Admin_DB = 1,
            MS_SQL_Server_7_Admin_DB = 2,
            MS_SQL_Server_2000_Admin_DB = 3,
            MS_SQL_Server_2005_Admin_DB = 4,
            /// <summary>
            /// A blank administrative database made from the MS Access template file.
            /// </summary>
            TEMPLATE = MS_Access_97_Admin_DB
        }

        /// <summary>
        /// The administrative database's tables. The members named after a table of another kind
        /// of administrative database (equipment, trajectories...) have no table in this one.
        /// </summary>
        public enum TablesList
        {
            Spec_Table_Spirola,
            Images_Admin,
            Participants,
            Worksites,
            QuestionnaireSurveys,
            ParticipantsInterventions,
            tblDataTypes,
            tblListItems,
            tblIntervPlanPreferences,
            tblIntervPlanSchema,
            tblIntervPlanCategory1_Schema,
            tblIntervPlanCategory2_Schema,
            tblIntervPlan,
            tblIntervPlanCategory1,
            tblIntervPlanCategory2,
            Questionnaire,
            QuestSchema,
            Quest,
            QuestCategory,
            QuestCatValue_Numeric,
            QuestCatValue_Text,
            QuestCatValue_SubcatId,
            IntervPlanQuestSession,
            ParticipantsRoomsPlaces,
            Rooms,
            Places,
            Net_Srv_Param,
            Equipment,
            Serial_Port_Names,
            Equipment_Types,
            Motion_Device_Control_Param,
            Motion_Device_Control_Types,
            Image_Types,
            Motion_Device_Control_Param_Types,
            Operation_Modes,
            Save_Image_To_File_Options_Types,
            Subjects,
            Saved_Trajectories
        }

        /// <summary>
        /// The view IntervPlan: each plan of tblIntervPlan with its participant (through its Intervention
        /// row), as the plans/questionnaires list and the risk list read plans.
        /// </summary>
        public const string INTERV_PLAN_VIEW_SQL = "CREATE VIEW IntervPlan AS SELECT tblIntervPlan.Id AS Id, tblIntervPlan.InterventionId AS InterventionId, " +
            "Intervention.ParticipantId AS ParticipantId, tblIntervPlan.DateCreated AS DateCreated, tblIntervPlan.DateLastModified AS DateLastModified, " +
            "tblIntervPlan.DateCompleted AS DateCompleted, NULL AS DateToBeCompleted, tblIntervPlan.Comments AS Comments, " +
            "NULL AS DateCompleted_Safety, NULL AS DateCompleted_Lifestyle " +
            "FROM tblIntervPlan INNER JOIN Intervention ON tblIntervPlan.InterventionId = Intervention.InterventionId";

        /// <summary>
        /// The views of the administrative database (as in the template script): IntervPlan, and a
        /// plan's categories and values as Export Intervention Data reads them.
        /// </summary>
        public static readonly string[] VIEWS_SQL = {
            INTERV_PLAN_VIEW_SQL,
            "CREATE VIEW IntervPlanCategory1 AS SELECT Id, InterventionPlanId, CategorySchemaId, ListItemId, SelectedSubcategorySchemaId, " +
            "AdherenceToPlanItemId, PlanWasSuccessfulItemId FROM tblIntervPlanCategory1",
            "CREATE VIEW IntervPlanCategory2 AS SELECT Id, InterventionPlanId, CategorySchemaId, ListItemId FROM tblIntervPlanCategory2",
            "CREATE VIEW IntervPlanCatValue_Numeric AS SELECT Id AS CategoryId, NULL AS NumericValue FROM tblIntervPlanCategory2 WHERE 1=0",
            "CREATE VIEW IntervPlanCatValue_Text AS SELECT Id AS CategoryId, TextValueSingleLine AS TextValue FROM tblIntervPlanCategory2 WHERE TextValueSingleLine IS NOT NULL " +
            "UNION ALL SELECT Id AS CategoryId, TextValueMultiLine AS TextValue FROM tblIntervPlanCategory2 WHERE TextValueMultiLine IS NOT NULL",
            "CREATE VIEW IntervPlanCatValue_SubcatId AS SELECT Id AS CategoryId, SelectedSubcategorySchemaId FROM tblIntervPlanCategory2",
            "CREATE VIEW IntervPlanCatValue_AdherenceLevel AS SELECT Id AS CategoryId, AdherenceToPlanItemId FROM tblIntervPlanCategory2",
            "CREATE VIEW IntervPlanCatValue_SucessStatus AS SELECT Id AS CategoryId, PlanWasSuccessfulItemId FROM tblIntervPlanCategory2"
        };

        /// <summary>
        /// The name the table has in the database: the database's type and version live in
        /// "DatabaseInfo", the interventions in "Intervention" and the questionnaires in
        /// "tblQuestionnaire"; the other tables keep their list name.
        /// </summary>
        public static string GetTableName(TablesList table)
        {
            switch (table)
            {
                case TablesList.Spec_Table_Spirola: return "DatabaseInfo";
                case TablesList.ParticipantsInterventions: return "Intervention";
                case TablesList.Questionnaire: return "tblQuestionnaire";
                default: return table.ToString();
            }
        }

        /// <summary>
        /// The schema of the administrative database's tables (columns, types, sizes and primary
        /// keys, no rows), read from the blank administrative database in the template folder.
        /// tablesInSchema gets the tables it holds, in the list's order.
        /// </summary>
        public static DataSet FillAdminDBSchema(TypeOfAdminDB typeOfAdminDB, DatabaseObjectType objectTypes, out List<TablesList> tablesInSchema)
        {
            DataSet adminDBSchema = new DataSet("AdminDB");
            tablesInSchema = new List<TablesList>();
            if ((objectTypes & DatabaseObjectType.Table) != DatabaseObjectType.Table)
                return adminDBSchema;

            SpirolaDBConnection templateConn = SpirolaDBConnection.OpenSpirolaDBConnection(
                DBConnectionOptions.CreateMSAccessDBConnOptions(CYLADOR.SpirolaSettings.Settings.ADMIN_DB_TEMPLATE_FILE_PATH),
                SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);
            try
            {
                DatabaseTableInfosList templateTables = Base_Lib.DB.HelperDBFunctions.GetListOfDatabaseObjectsInOleDB(templateConn, true, false, null, false);
                foreach (TablesList table in Enum.GetValues(typeof(TablesList)))
                {
                    string tableName = GetTableName(table);
                    DatabaseTableInfo tableInfo;
                    if (!templateTables.TryGetValue(tableName, out tableInfo))
                        continue;
                    DbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM [" + tableName + "]", templateConn.MsAccess_Connection);
                    adapter.FillSchema(adminDBSchema, SchemaType.Source, tableName);
                    // Binary (OLE object) columns are of type object where table schemas are
                    // turned into CREATE TABLE statements.
                    foreach (DataColumn column in adminDBSchema.Tables[tableName].Columns)
                        if (column.DataType == typeof(byte[]))
                            column.DataType = NorvovikDataTypes.OleObject;
                    tablesInSchema.Add(table);
                }
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(templateConn);
            }
            return adminDBSchema;
        }
    }
}
