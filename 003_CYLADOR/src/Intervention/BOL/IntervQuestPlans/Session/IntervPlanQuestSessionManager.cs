/*
 * Fills in the host-specific parts of the questionnaire-plan session manager using the
 * application's main form, obtained through SpirolaForm.GetInstance(). It reports itself as part
 * of that application, hands out the form's print manager, and looks up participants in the
 * spirometry database the form currently holds.
 */
using System.Data.Common;

using SpirolaDataProviderBase.DB;
using SpirolaDataProviderBase;

using SPIROLA_Lib;

using SPIROLA_Lib.Printing;
using SPIROLA_Lib.Participant;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant.DAL;
using SPIROLA_Lib.Intervention.BOL.Session;

using CYLADOR.SpirometryData;

namespace CYLADOR.Intervention.BOL.IntervQuestPlans.Session
{
    public class IntervPlanQuestSessionManager : AbstrIntervPlanQuestSessionManager
    {
        public IntervPlanQuestSessionManager(SessionRequestsType sessionRequestsType, DBConnectionOptions sessionDBConnOptions)
            : base(sessionRequestsType, sessionDBConnOptions) { }

        public override bool IsPartOfSpirola
        {
            get { return true; }
        }

        public override PrintManager PrintManager
        {
            get { return SpirolaForm.GetInstance().PrintManager; }
        }

        public override ParticipantInfoBasic FindParticipantInfoInCurrSpirometryDB(string participantId)
        {
            SpirometryDBInfo spirometryDBInfo = SpirolaForm.GetInstance().SpirometryDBInfo;
            // The form's database info is read again on each call, so a database the form switched
            // to earlier is the one searched.
            return spirometryDBInfo.FindParticipantInfo(false, participantId);
        }
    }
}
