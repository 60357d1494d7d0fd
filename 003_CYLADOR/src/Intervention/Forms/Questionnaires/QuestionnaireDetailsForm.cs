using System.Windows.Forms;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using CYLADOR.Intervention.Questionnaires;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Participant.BOL;

namespace SPIROLA_Lib.Intervention.Forms.Questionnaires
{
    /// <summary>
    /// A questionnaire record (Quest table) of a participant: who, its dates and the categories of
    /// this version's fixed questionnaire schema, read only. Opened by the main window's Testing menu.
    /// </summary>
    public class QuestionnaireDetailsForm : IntervPlanQuestSchemaDesignerForm
    {
        protected QuestionnaireDetailsForm(IntervQuestionnaire questInfo)
            : base(IntervQuestionnaireSchema.DefaultIntervQuestSchema)
        {
            Text = "Questionnaire Details";
            Label labelQuest = new Label();
            labelQuest.Dock = DockStyle.Top;
            labelQuest.Height = 40;
            labelQuest.Text = string.Format("{0}    Created: {1:d}    To be completed: {2:d}    Completed: {3:d}",
                questInfo.ParticipantInfo.GenerateParticipantName(true), questInfo.DateCreated, questInfo.DateToBeCompleted, questInfo.DateCompleted);
            Controls.Add(labelQuest);
        }

        /// <summary>
        /// Creates the participant's questionnaire record (questInfo is replaced by it) and shows it;
        /// nothing is shown when it could not be created.
        /// </summary>
        public static void OpenQuestionnaireDetailsFormForNewQuest(ParticipantInfoBasic participantInfo, ref IntervQuestionnaire questInfo, QuestFormsOptions options)
        {
            string successConfirmMessage;
            IntervQuestionnaire createdQuest = IntervPlansQuestListDAO.CreateQuestionnaireRecordInDB(participantInfo, options.DatabaseType,
                options.DBConnectionOptions, System.DateTime.Today, null, out successConfirmMessage);
            if (createdQuest == null)
                return;
            questInfo = createdQuest;
            new QuestionnaireDetailsForm(questInfo).ShowDialog();
        }

        public static void OpenQuestionnaireDetailsFormForExistingQuest(IntervQuestionnaire questInfo, QuestFormsOptions options)
        {
            if (IntervPlanQuestDao.LoadIntervPlanQuest(questInfo, options.DBConnectionOptions, options.DatabaseType, SessionRequestsType.None))
                new QuestionnaireDetailsForm(questInfo).ShowDialog();
        }
    }
}
