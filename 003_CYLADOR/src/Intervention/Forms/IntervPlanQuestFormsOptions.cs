using Base_Lib.DB;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Printing;

namespace SPIROLA_Lib.Intervention.Forms
{
    /// <summary>
    /// A window that opens the plan and questionnaire forms (the main window, the plans and
    /// questionnaires list, a survey's questionnaires): it names the database they work on.
    /// </summary>
    public interface IntervPlanQuestFormsOptionsOwner
    {
        DBConnectionOptions DbConnectionOptions { get; }
    }

    /// <summary>
    /// What the plan and questionnaire forms are opened with: the database they work on (the
    /// owner's, of the given type).
    /// </summary>
    public abstract class IntervPlanQuestFormsOptions
    {
        protected IntervPlanQuestFormsOptionsOwner _owner;
        protected SpirolaDBConnection.DatabaseType _databaseType;
        protected PrintManager _printManager;

        /// <summary>
        /// The callers also hand in two flags (always true); no reader of the options uses them.
        /// </summary>
        protected IntervPlanQuestFormsOptions(IntervPlanQuestFormsOptionsOwner owner, SpirolaDBConnection.DatabaseType databaseType,
            PrintManager printManager, bool flag1, bool flag2)
        {
            _owner = owner;
            _databaseType = databaseType;
            _printManager = printManager;
        }

        /// <summary>
        /// Read from the owner each time, so the forms follow a change of the owner's database.
        /// </summary>
        public DBConnectionOptions DBConnectionOptions { get { return _owner.DbConnectionOptions; } }

        public SpirolaDBConnection.DatabaseType DatabaseType { get { return _databaseType; } }

        /// <summary>
        /// What the lists print a plan or questionnaire with.
        /// </summary>
        public PrintManager PrintManager { get { return _printManager; } }
    }

    public class QuestFormsOptions : IntervPlanQuestFormsOptions
    {
        public QuestFormsOptions(IntervPlanQuestFormsOptionsOwner owner, SpirolaDBConnection.DatabaseType databaseType,
            PrintManager printManager, bool flag1, bool flag2)
            : base(owner, databaseType, printManager, flag1, flag2)
        {
        }
    }

    /// <summary>
    /// Plan forms are also handed the kind of requests the plan answers (None when it answers no
    /// request); no reader of the options uses it.
    /// </summary>
    public class IntervPlanFormsOptions : IntervPlanQuestFormsOptions
    {
        public IntervPlanFormsOptions(IntervPlanQuestFormsOptionsOwner owner, SpirolaDBConnection.DatabaseType databaseType,
            PrintManager printManager, bool flag1, bool flag2, SessionRequestsType sessionRequestsType)
            : base(owner, databaseType, printManager, flag1, flag2)
        {
        }
    }
}
