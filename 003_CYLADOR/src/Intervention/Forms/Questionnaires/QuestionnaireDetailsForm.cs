using System.Windows.Forms;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.QuestionnaireLoading.DAL;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Participant.BOL;

namespace SPIROLA_Lib.Intervention.Forms.Questionnaires
{
    /// <summary>
    /// A questionnaire record (Quest table) of a participant: who, its dates and the categories of
    /// this version's fixed questionnaire schema with its answers; the selected question's yes/no
    /// answer is changed below them and Save stores the answers. Opened by the main window's Testing
    /// menu and by Edit in the questionnaire lists.
    /// </summary>
    public class QuestionnaireDetailsForm : IntervPlanQuestSchemaDesignerForm
    {
        protected ComboBox comboBoxAnswer;

        protected QuestionnaireDetailsForm(IntervQuestionnaire questInfo)
            : base(IntervQuestionnaireSchema.DefaultIntervQuestSchema)
        {
            Text = "Questionnaire Details";
            comboBoxAnswer = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            comboBoxAnswer.SelectedIndexChanged += comboBoxAnswer_SelectedIndexChanged;
            Button buttonSave = new Button { Text = "Save", Dock = DockStyle.Right };
            buttonSave.Click += buttonSave_Click;
            Panel panelAnswer = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panelAnswer.Controls.AddRange(new Control[] { comboBoxAnswer, buttonSave });
            Controls.Add(panelAnswer);
            treeViewCategories.AfterSelect += treeViewCategories_AfterSelect;
            Label labelQuest = new Label();
            labelQuest.Dock = DockStyle.Top;
            labelQuest.Height = 40;
            labelQuest.Text = string.Format("{0}    Created: {1:d}    To be completed: {2:d}    Completed: {3:d}",
                questInfo.ParticipantInfo.GenerateParticipantName(true), questInfo.DateCreated, questInfo.DateToBeCompleted, questInfo.DateCompleted);
            Controls.Add(labelQuest);
        }

        /// <summary>
        /// The answers of a yes/no question (none, or one of its list items) are offered.
        /// </summary>
        void treeViewCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            IntervPlanQuestCategorySchema category = (IntervPlanQuestCategorySchema)e.Node.Tag;
            comboBoxAnswer.Items.Clear();
            comboBoxAnswer.Enabled = category.ValueDataType != null && category.ValueDataType.IsListType;
            if (!comboBoxAnswer.Enabled)
                return;
            comboBoxAnswer.Items.Add(category.ValueDataType.NullListItem);
            for (int i = 0; i < category.ValueDataType.NumOfListItems; i++)
                comboBoxAnswer.Items.Add(category.ValueDataType.GetCustomListItemAt(i));
            comboBoxAnswer.SelectedItem = category.IntervPlanQuestCategoryValue.ListItemValue;
        }

        void comboBoxAnswer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxAnswer.SelectedItem == null)
                return;
            TreeNode node = treeViewCategories.SelectedNode;
            IntervPlanQuestCategorySchema category = (IntervPlanQuestCategorySchema)node.Tag;
            category.IntervPlanQuestCategoryValue.ListItemValue = (CustomDataType.CustomListItem)comboBoxAnswer.SelectedItem;
            node.Text = CategoryText(category);
        }

        /// <summary>
        /// Stores the answers of the questionnaire the schema is mapped to (the one shown).
        /// </summary>
        void buttonSave_Click(object sender, System.EventArgs e)
        {
            if (Questionnaires_DAL.SaveQuestionnaire((IntervQuestionnaire)IntervQuestionnaireSchema.DefaultIntervQuestSchema.MappedIntervPlanQuest))
                MessageBox.Show("The questionnaire was saved!");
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
            OpenQuestionnaireDetailsFormForExistingQuest(questInfo, options);
        }

        public static void OpenQuestionnaireDetailsFormForExistingQuest(IntervQuestionnaire questInfo, QuestFormsOptions options)
        {
            if (!IntervPlanQuestDao.LoadIntervPlanQuest(questInfo, options.DBConnectionOptions, options.DatabaseType, SessionRequestsType.None))
                return;
            new QuestionnaireDetailsForm(questInfo).ShowDialog();
            IntervQuestionnaireSchema.DefaultIntervQuestSchema.ReleaseIntervPlanQuest();
        }
    }
}
