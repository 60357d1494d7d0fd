using System.Data;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Printing;
using SPIROLA_Lib.Participant.BOL;

namespace SPIROLA_Lib.Intervention.BOL.Session
{
    /// <summary>
    /// Works on one session of requests at a time: the kind of requests, the database that holds
    /// the session, and the session itself. The program that runs it supplies the printing and the
    /// participants.
    /// </summary>
    public abstract class AbstrIntervPlanQuestSessionManager
    {
        protected SessionRequestsType _sessionRequestsType;
        protected DBConnectionOptions _sessionDBConnectionOptions;
        protected IntervPlanQuestSessionInfo _sessionInfo;

        protected AbstrIntervPlanQuestSessionManager(SessionRequestsType sessionRequestsType, DBConnectionOptions sessionDBConnOptions)
        {
            _sessionRequestsType = sessionRequestsType;
            _sessionDBConnectionOptions = sessionDBConnOptions;
        }

        public abstract bool IsPartOfSpirola { get; }

        public abstract PrintManager PrintManager { get; }

        /// <summary>
        /// Outside the main program there is no spirometry database to search.
        /// </summary>
        public virtual ParticipantInfoBasic FindParticipantInfoInCurrSpirometryDB(string participantId)
        {
            return null;
        }

        public SessionRequestsType SessionRequestsType { get { return _sessionRequestsType; } }

        /// <summary>
        /// Plans sessions are the workplace-safety and the lifestyle ones; the others hold
        /// questionnaires.
        /// </summary>
        public bool IsIntervPlansSessionManager
        {
            get
            {
                return _sessionRequestsType == SessionRequestsType.IntervPlans_WorkplaceSafety ||
                       _sessionRequestsType == SessionRequestsType.IntervPlans_HealthyWorkenv;
            }
        }

        public DBConnectionOptions SessionDBConnectionOptions
        {
            get { return _sessionDBConnectionOptions; }
            set { _sessionDBConnectionOptions = value; }
        }

        public IntervPlanQuestSessionInfo SessionInfo
        {
            get { return _sessionInfo; }
            set { _sessionInfo = value; }
        }

        /// <summary>
        /// The session's plans or questionnaires, as IntervPlanQuestSessionDao loads them.
        /// </summary>
        public DataTable IntervPlansQuestGridViewDataSource { get; set; }
    }
}
