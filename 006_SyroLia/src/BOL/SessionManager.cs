/*
 * Session manager whose form, launch flag and session info are supplied after construction; it
 * reports the launch flag as its Spirola membership and exposes a print manager.
 */
using System.Windows.Forms;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Printing;
using SpirolaDataProviderBase.DB;
using CYLADOR.Intervention.Forms.IntervQuestPlans;

namespace SyroLia.BOL {
	public class SessionManager : AbstrIntervPlanQuestSessionManager {

		protected IntervPlansQuestForm _intervPlansQuestForm;
		protected bool _isRunFromSpirola;

		public SessionManager(SessionRequestsType sessionRequestsType, DBConnectionOptions sessionDBConnOptions) : base(sessionRequestsType, sessionDBConnOptions) {
		}

		/// <summary>
		/// Call this after the constructor: until then _isRunFromSpirola stays false, so
		/// IsPartOfSpirola reports false, and _intervPlansQuestForm is null.
		/// </summary>
		public void InitSessionManager(IntervPlansQuestForm intervPlansQuestForm, bool isRunFromSpirola, SPIROLA_Lib.Intervention.BOL.Session.IntervPlanQuestSessionInfo sessionInfo) {
			_intervPlansQuestForm = intervPlansQuestForm;
			_isRunFromSpirola = isRunFromSpirola;
			_sessionInfo = sessionInfo;
		}

		public override bool IsPartOfSpirola {
			get {
				return _isRunFromSpirola;
			}
		}

		/// <summary>
		/// The print manager comes from IntervPlansQuestForm.IntervPlansQuestPrintManager, not from
		/// the stored _intervPlansQuestForm field.
		/// </summary>
		public override PrintManager PrintManager {
			get {
				return IntervPlansQuestForm.IntervPlansQuestPrintManager;
			}
		}

	}
}
