using System;
using System.ComponentModel;
using Base_Lib;
using PlanQuestSessionStatus = SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus;

namespace SPIROLA_Lib.Intervention.BOL.Session
{
    /// <summary>
    /// One session of requests: which worksite it is for, the creation dates of the plans or
    /// questionnaires it holds, its description and its status. A new session starts Active and
    /// not yet in the database; any change marks it dirty.
    /// </summary>
    public class IntervPlanQuestSessionInfo
    {
        protected AbstrIntervPlanQuestSessionManager _sessionManager;
        protected long _sessionId;
        protected string _description = "";
        protected long? _worksiteId;
        protected DateTime? _intervPlanQuestDateRangeStart;
        protected DateTime? _intervPlanQuestDateRangeEnd;
        protected DateTime _dateCreated = DateTime.Now;
        protected PlanQuestSessionStatus _status = PlanQuestSessionStatus.Active;
        protected bool _sessionExistsInDB;
        protected bool _isDirty;

        public IntervPlanQuestSessionInfo(AbstrIntervPlanQuestSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
            _sessionId = HelperFunctions.GenerateID();
        }

        [Browsable(false)]
        public long SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value ?? ""; _isDirty = true; }
        }

        public long? WorksiteId
        {
            get { return _worksiteId; }
            set { _worksiteId = value; _isDirty = true; }
        }

        public DateTime? IntervPlanQuestDateRangeStart
        {
            get { return _intervPlanQuestDateRangeStart; }
            set { _intervPlanQuestDateRangeStart = value; _isDirty = true; }
        }

        public DateTime? IntervPlanQuestDateRangeEnd
        {
            get { return _intervPlanQuestDateRangeEnd; }
            set { _intervPlanQuestDateRangeEnd = value; _isDirty = true; }
        }

        [Browsable(false)]
        public DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        public string DateCreated_Short { get { return HelperFunctions.ConvertDateToStr(_dateCreated); } }

        public PlanQuestSessionStatus Status
        {
            get { return _status; }
            set { _status = value; _isDirty = true; }
        }

        [Browsable(false)]
        public bool SessionExistsInDB
        {
            get { return _sessionExistsInDB; }
            set { _sessionExistsInDB = value; if (value) _isDirty = false; }
        }

        [Browsable(false)]
        public bool IsDirty { get { return _isDirty; } }

        /// <summary>
        /// The captions of the list of sessions' buttons on this session's row: Send saves a new
        /// session and sends a saved one; only a saved one can be deleted.
        /// </summary>
        public string DataGridViewSendRequestsButtonText { get { return _sessionExistsInDB ? "Send" : "Save"; } }

        public string DataGridViewDeleteButtonText { get { return _sessionExistsInDB ? "Delete" : ""; } }

        [Browsable(false)]
        public AbstrIntervPlanQuestSessionManager SessionManager { get { return _sessionManager; } }

        [Browsable(false)]
        public bool IsIntervPlansSessionInfo { get { return _sessionManager.IsIntervPlansSessionManager; } }

        /// <summary>
        /// The session's worksite in the loaded worksites list; null when the session has none or
        /// the list does not hold it.
        /// </summary>
        public SPIROLA_Lib.Worksite.Worksite FindSessionWorksiteInWorksitesList()
        {
            if (_worksiteId == null) return null;
            return SPIROLA_Lib.Worksite.Worksite.Worksites.TryGetValue(_worksiteId.Value);
        }
    }

    /// <summary>
    /// The sessions of one manager as the list of sessions shows them.
    /// </summary>
    public class IntervPlansQuestSessionsGridViewDataSource : BindingList<IntervPlanQuestSessionInfo>
    {
        protected AbstrIntervPlanQuestSessionManager _sessionManager;

        public IntervPlansQuestSessionsGridViewDataSource(AbstrIntervPlanQuestSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
            AllowNew = true;
        }

        protected override object AddNewCore()
        {
            IntervPlanQuestSessionInfo sessionInfo = new IntervPlanQuestSessionInfo(_sessionManager);
            Add(sessionInfo);
            return sessionInfo;
        }
    }
}
