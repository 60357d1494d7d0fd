using System.Windows.Forms;
using CYLADOR.Participant.Forms;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;
using SPIROLA_Lib.Intervention.Forms.Session;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant.DAL;

namespace SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls
{
    /// <summary>
    /// What the lists of plans/questionnaires do alike.
    /// </summary>
    public static class IntervPlansQuestHelpers
    {
        /// <summary>
        /// The participant ID of a listed plan/questionnaire was clicked: shows the participant's details.
        /// </summary>
        public static void On_ParticipantId_Clicked(object sender, DataGridView gridView, PlanQuestPagedGridViewArgs e)
        {
            if (e.IntervPlanQuest != null && e.IntervPlanQuest.ParticipantInfo != null)
                CreateModifyParticipantForm.OpenParticipantDetailsForm(e.IntervPlanQuest.ParticipantInfo);
        }

        /// <summary>
        /// The participant ID of a plan/questionnaire in a session was clicked: shows the details the
        /// administrative database holds for that participant.
        /// </summary>
        public static void On_ParticipantId_Clicked(object sender, DataGridView gridView, IntervPlanQuestGridEventArgs e)
        {
            ParticipantInfosList<ParticipantInfoBasic> found = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);
            if (!ParticipantInfoDao.FindParticipantInfosInAdminDB(SpirolaSettings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.CurrAdminDBType,
                    null, e.ParticipantId_Company, null, null, null, null, true, true, false, null, found, null))
                return;
            CreateModifyParticipantForm.OpenParticipantDetailsForm(found.Count > 0 ? found[0] : new ParticipantInfoBasic(e.ParticipantId_Company));
        }
    }
}
