using System.ComponentModel;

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
            TEMPLATE = 5,
            MS_Access_ = MS_Access_97_Admin_DB,
            MS_SQL_Server_ = MS_SQL_Server_2005_Admin_DB
        }

        /// <summary>
        /// The administrative database's tables. The reference tables named at the end are kept
        /// (with their rows) when a blank administrative database is generated.
        /// </summary>
        public enum TablesList
        {
            ParticipantsInterventions,
            Questionnaire,
            ParticipantsRoomsPlaces,
            Rooms,
            Places,
            Spec_Table_Spirola,
            Images_Admin,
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
        /// The name the table has in the database: the interventions live in "Intervention" and
        /// the questionnaires in "tblQuestionnaire"; the other tables keep their list name.
        /// </summary>
        public static string GetTableName(TablesList table)
        {
            switch (table)
            {
                case TablesList.ParticipantsInterventions: return "Intervention";
                case TablesList.Questionnaire: return "tblQuestionnaire";
                default: return table.ToString();
            }
        }
    }
}
