/*
 * Shows one intervention plan, held in _intervPlan, and writes the user's changes back to it. The
 * constructor builds the controls in code, lists the root category's subcategories, and copies the
 * comments and the completed state from the plan. Both static entry points go through
 * ShowIntervPlanForm, which shows the form modally. OpenCreateIntervPlanForm may build a new plan
 * from the template, and it calls back after the form closes if the plan is then in the database.
 * OpenLoadIntervPlanForm loads a stored plan by id and returns the closed form so the caller can
 * read the plan. Before a details form opens, every category gets fresh controls; Save writes the
 * plan, first creating an intervention when IntervId is negative.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.SpirolaSettings;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Intervention.Forms;

namespace CYLADOR.Intervention.Forms.InterventionPlans
{
    /// <summary>
    /// One participant's intervention plan: its top-level categories with their answers, the
    /// plan's comments and completion date. A category (or the whole plan) is filled in through
    /// IntervPlanDetailsForm; Save writes the plan to the administrative database.
    /// </summary>
    public class IntervPlanForm : Base_Lib.UserControls.FormBase
    {
        /// <summary>
        /// The plan being shown and edited; Save writes it, and callers read it back through
        /// IntervPlan once the modal form has closed.
        /// </summary>
        protected IntervPlan _intervPlan;
        /// <summary>
        /// Null when the form comes from OpenCreateIntervPlanForm; OpeningForm returns it only when
        /// it is a FormBase, and null otherwise.
        /// </summary>
        protected Form _openingForm;

        private ListBox listBoxCategories;
        private TextBox textBoxComments;
        private CheckBox checkBoxCompleted;
        private Button buttonOpenCategory;
        private Button buttonOpenPlan;
        private Button buttonSave;
        private Button buttonClose;

        protected IntervPlanForm(Form openingForm, IntervPlan intervPlan)
        {
            _openingForm = openingForm;
            _intervPlan = intervPlan;
            // Must run first: it creates listBoxCategories and textBoxComments, which the next
            // lines use.
            InitControls();
            LoadCategoriesToControls();
            textBoxComments.Text = _intervPlan.Comments;
            // Only whether a completion date exists is shown here; Save keeps the stored date
            // while the box stays checked.
            checkBoxCompleted.Checked = _intervPlan.DateCompleted != null;
        }

        /// <summary>
        /// Called with the plan's participant when the plan form closed on a saved plan.
        /// </summary>
        public delegate void IntervPlanSavedDelegate(SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo);

        /// <summary>
        /// Shows the plan; when it is null, a new plan of the participant from the default plan
        /// template (IntervPlanQuestDao.CreateIntervPlan), handed back through intervPlan. Nothing
        /// is shown when the template cannot be loaded.
        /// </summary>
        public static void OpenCreateIntervPlanForm(SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo, ref IntervPlan intervPlan,
            IntervPlanFormsOptions intervPlanFormsOptions, IntervPlanSavedDelegate intervPlanSaved)
        {
            // The schema exception must be caught before the general one; on it the method returns
            // without the admin database message, while any other failure shows that message and
            // returns.
            try
            {
                // A plan passed in is shown as it is; a new one goes back to the caller through
                // the ref parameter.
                if (intervPlan == null)
                    intervPlan = IntervPlanQuestDao.CreateIntervPlan(participantInfo, intervPlanFormsOptions.DBConnectionOptions, intervPlanFormsOptions.DatabaseType);
            }
            catch (IntervPlanDao.IntervPlanSchemaFailedToLoadException)
            {
                return;
            }
            catch (Exception)
            {
                IntervPlanDao.ShowErrorMessageOnAdminDBError();
                return;
            }
            // ShowDialog blocks until the form closes, so the next check sees the plan's state
            // after any saves made in the form.
            ShowIntervPlanForm(null, intervPlan);
            // The callback runs only when the plan's RecordExistsInDB flag is true at this point;
            // otherwise nothing is reported.
            if (intervPlan.RecordExistsInDB)
                intervPlanSaved(participantInfo);
        }

        /// <summary>
        /// Loads the stored plan and shows it; null when it cannot be loaded.
        /// </summary>
        public static IntervPlanForm OpenLoadIntervPlanForm(Form openingForm, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo, long intervPlanId)
        {
            IntervPlan intervPlan;
            try
            {
                // The connection string comes from Settings. The caller gets null on any load
                // failure, after the error message has been shown.
                intervPlan = IntervPlanDao.LoadIntervPlan(Settings.ConnectionStrForAdminDb, participantInfo, intervPlanId);
            }
            catch (Exception)
            {
                IntervPlanDao.ShowErrorMessageOnAdminDBError();
                return null;
            }
            return ShowIntervPlanForm(openingForm, intervPlan);
        }

        /// <summary>
        /// The form is returned after ShowDialog has returned, so it is already closed; its
        /// IntervPlan is still readable.
        /// </summary>
        protected static IntervPlanForm ShowIntervPlanForm(Form openingForm, IntervPlan intervPlan)
        {
            IntervPlanForm form = new IntervPlanForm(openingForm, intervPlan);
            form.ShowDialog();
            return form;
        }

        public IntervPlan IntervPlan
        {
            get { return _intervPlan; }
        }

        /// <summary>
        /// Lists the plan's top-level categories, each with its answer when it has one.
        /// </summary>
        public void LoadCategoriesToControls()
        {
            // The selection is remembered so that a relist keeps the same row selected.
            int selectedIndex = listBoxCategories.SelectedIndex;
            listBoxCategories.Items.Clear();
            IntervPlanQuestCategorySchema rootCategorySchema = _intervPlan.IntervPlanQuestSchema.RootCategorySchema;
            for (int i = 0; i < rootCategorySchema.NumOfSubcategories; i++)
            {
                IntervPlanQuestCategorySchema categorySchema = rootCategorySchema[i];
                // Headings (categories without a value type) have no answer of their own.
                string value = categorySchema.IntervPlanQuestCategoryValue == null || categorySchema.ValueDataType == null ? null :
                    categorySchema.IntervPlanQuestCategoryValue.ValueToStr();
                listBoxCategories.Items.Add(string.IsNullOrEmpty(value) ? categorySchema.Title : string.Format("{0}: {1}", categorySchema.Title, value));
            }
            if (listBoxCategories.Items.Count > 0)
                listBoxCategories.SelectedIndex = Math.Max(0, Math.Min(selectedIndex, listBoxCategories.Items.Count - 1));
        }

        public override Base_Lib.UserControls.FormBase OpeningForm
        {
            get { return _openingForm as Base_Lib.UserControls.FormBase; }
        }

        /// <summary>
        /// Opens the details form on the selected top-level category (filtered to it), or on the
        /// whole plan when filteredCategoryInd is -1.
        /// </summary>
        protected void OpenIntervPlanDetailsForm(int filteredCategoryInd)
        {
            // With no categories there is nothing to open. With an empty list, SelectedIndex is
            // -1, which would otherwise mean the whole plan.
            if (_intervPlan.IntervPlanQuestSchema.RootCategorySchema.NumOfSubcategories == 0)
                return;
            // The categories keep the controls a details form made for them; a new form makes its own.
            ResetCategoryControls(_intervPlan.IntervPlanQuestSchema.RootCategorySchema);
            IntervPlanDetailsForm detailsForm = new IntervPlanDetailsForm(this);
            if (filteredCategoryInd < 0)
                detailsForm.InitForm();
            else
                detailsForm.InitForm(filteredCategoryInd);
            // Modal with this form as owner; this call returns only after the details form closes.
            detailsForm.ShowDialog(this);
        }

        /// <summary>
        /// Walks the category tree depth first and gives every node, the root included, a new
        /// CategoryControls built from that node.
        /// </summary>
        protected static void ResetCategoryControls(IntervPlanQuestCategorySchema categorySchema)
        {
            categorySchema.CategoryControls = new CategoryControls(categorySchema);
            for (int i = 0; i < categorySchema.NumOfSubcategories; i++)
                ResetCategoryControls(categorySchema[i]);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Comments are copied from the textbox before saving.
            _intervPlan.Comments = textBoxComments.Text;
            // Unchecked clears the date. Checked keeps an existing date and sets today only when
            // there is none, so a plan completed earlier keeps its first completion date across
            // saves.
            if (!checkBoxCompleted.Checked)
                _intervPlan.DateCompleted = null;
            else if (_intervPlan.DateCompleted == null)
                _intervPlan.DateCompleted = DateTime.Today;
            try
            {
                // A negative IntervId means the plan has no intervention yet. One is created for
                // the participant first, so the plan is saved under it. If that creation throws,
                // the save is skipped but the in-memory changes above remain.
                if (_intervPlan.IntervId < 0)
                    _intervPlan.IntervId = IntervPlanQuestDao.CreateIntervention(_intervPlan.ParticipantInfo);
                IntervPlanDao.SaveIntervPlan(Settings.ConnectionStrForAdminDb, _intervPlan);
                MessageBox.Show("The plan was saved!");
            }
            catch (Exception exc)
            {
                // Any failure from either call is shown as the exception's message, and the form
                // stays open.
                MessageBox.Show(exc.Message);
            }
        }

        private void InitControls()
        {
            // Without a participant the title is plain; otherwise it adds the participant's
            // company id and the name from Settings.
            Text = _intervPlan.ParticipantInfo == null ? "Intervention plan" : string.Format("Intervention plan - {0} {1}",
                _intervPlan.ParticipantInfo.Id_Company, Settings.GenerateParticipantNameForInterForms(_intervPlan.ParticipantInfo));
            ClientSize = new Size(560, 420);
            MinimumSize = new Size(420, 320);
            BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;
            Font = Base_Lib.Styles.ControlStyles.ControlsStyleMedium.Font;

            listBoxCategories = new ListBox { Location = new Point(10, 10), Size = new Size(540, 230), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
            // A double-click and the Category... button take the same path. With nothing selected
            // the index is -1, so the whole plan opens.
            listBoxCategories.DoubleClick += delegate { OpenIntervPlanDetailsForm(listBoxCategories.SelectedIndex); };
            Label labelComments = new Label { Text = "Comments:", Location = new Point(10, 250), AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Bottom };
            textBoxComments = new TextBox { Multiline = true, Location = new Point(10, 275), Size = new Size(540, 70), Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
            checkBoxCompleted = new CheckBox { Text = "Plan completed", Location = new Point(10, 352), AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Bottom };
            buttonOpenCategory = new Button { Text = "Category...", Location = new Point(10, 385), Size = new Size(120, 28), Anchor = AnchorStyles.Left | AnchorStyles.Bottom };
            buttonOpenCategory.Click += delegate { OpenIntervPlanDetailsForm(listBoxCategories.SelectedIndex); };
            buttonOpenPlan = new Button { Text = "Whole plan...", Location = new Point(140, 385), Size = new Size(120, 28), Anchor = AnchorStyles.Left | AnchorStyles.Bottom };
            buttonOpenPlan.Click += delegate { OpenIntervPlanDetailsForm(-1); };
            buttonSave = new Button { Text = "Save", Location = new Point(350, 385), Size = new Size(95, 28), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            buttonSave.Click += buttonSave_Click;
            buttonClose = new Button { Text = "Close", Location = new Point(455, 385), Size = new Size(95, 28), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            buttonClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { listBoxCategories, labelComments, textBoxComments, checkBoxCompleted, buttonOpenCategory, buttonOpenPlan, buttonSave, buttonClose });
        }
    }
}
