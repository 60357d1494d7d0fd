using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.SpirometryData;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Participant.BOL;
using Spirola.Tests.Charts;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class IntervPlanFormTests : IDisposable, IntervPlanQuestFormsOptionsOwner
{
    string _adminDbFilePath;

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    public SpirolaDataProviderBase.DB.DBConnectionOptions DbConnectionOptions
    {
        get { return SpirolaSettings.CurrSettings.AdminDBConnectionOptions; }
    }

    static IEnumerable<Control> AllControls(Control control)
    {
        return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
    }

    /// <summary>Participant 7, in a new administrative database whose default template has a single-line Workplace.</summary>
    ParticipantInfo ParticipantWithADefaultTemplate()
    {
        ParticipantInfo participant = ChartTestData.Load(ChartTestData.Columns,
            "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 4300, 5300, 'op1', 'A', 'A'").GetParticipantInfoFromAllPartsAt(0);
        _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        IntervPlanSchema template = IntervPlanDao.CreateIntervPlanSchema(connStr);
        var root = (IntervPlanCategorySchema)template.RootCategorySchema;
        root.AddSubcategory(new IntervPlanCategorySchema(root, "Workplace", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE));
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));
        return participant;
    }

    /// <summary>
    /// Intervention > Intervention Setup as the main window calls it, for a participant with no tag:
    /// the plan form opens on a new plan, an answer typed into a single-line box is kept whole, and
    /// the saved plan is the participant's, which the callback is handed.
    /// </summary>
    [Fact]
    public void APlanSetUpForAParticipantKeepsItsTypedAnswerAndIsTheParticipants()
    {
        ParticipantInfo participant = ParticipantWithADefaultTemplate();
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;

        int tick = 0;
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            tick++;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is IntervPlanDetailsForm)
                {
                    TextBox answer = AllControls(form).OfType<TextBox>().Single(textBox => !textBox.Multiline);
                    answer.Focus();
                    foreach (char typed in "Paint shop, line 3") // typed as keys: the box's length limit applies
                        typeof(TextBoxBase).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(answer, new object[] { Message.Create(answer.Handle, 0x102, (IntPtr)typed, IntPtr.Zero) });
                    Button exit = AllControls(form).OfType<Button>().Single(b => b.Text == "Exit");
                    exit.Focus(); // leaving the box keeps its answer
                    exit.PerformClick();
                }
                else if (form is IntervPlanForm && tick < 5)
                {
                    Button button = form.Controls.OfType<Button>().Single(b => b.Text == (tick == 1 ? "Category..." : "Save"));
                    ListBox categories = form.Controls.OfType<ListBox>().Single();
                    categories.SelectedIndex = categories.Items.Count - 1; // Workplace
                    if (tick == 1 || tick == 3)
                        form.BeginInvoke((Action)(() => button.PerformClick()));
                }
                else
                    form.Close(); // the "plan was saved" message, then the plan form
            }
        };
        IntervPlan plan = null;
        ParticipantInfoBasic listedParticipant = null;
        timer.Start();
        IntervPlanForm.OpenCreateIntervPlanForm(participant, ref plan,
            new IntervPlanFormsOptions(this, SpirolaSettings.CurrAdminDBType, null, true, true, default(SessionRequestsType)),
            delegate(ParticipantInfoBasic participantInfo) { listedParticipant = participantInfo; });
        timer.Stop();

        Assert.Same(participant, listedParticipant);
        IntervPlan saved = IntervPlanDao.LoadIntervPlan(connStr, participant, plan.Id);
        IntervPlanQuestCategorySchema savedRoot = saved.IntervPlanQuestSchema.RootCategorySchema;
        Assert.Equal("Paint shop, line 3", savedRoot[savedRoot.NumOfSubcategories - 1].IntervPlanQuestCategoryValue.Value);
        Assert.Equal(saved.DateCreated.ToString(), IntervPlansQuestListDAO.LoadLastInterventionSummary("7"));
    }

    /// <summary>
    /// Intervention > Intervention Setup for a participant with no intervention, its plan form closed
    /// without Save: no plan is stored, and no intervention is left behind.
    /// </summary>
    [Fact]
    public void APlanSetUpAndClosedWithoutSaveLeavesTheParticipantWithoutAnIntervention()
    {
        ParticipantInfo participant = ParticipantWithADefaultTemplate();

        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate { foreach (Form form in Application.OpenForms.OfType<IntervPlanForm>().ToList()) form.Close(); };
        IntervPlan plan = null;
        timer.Start();
        IntervPlanForm.OpenCreateIntervPlanForm(participant, ref plan,
            new IntervPlanFormsOptions(this, SpirolaSettings.CurrAdminDBType, null, true, true, default(SessionRequestsType)),
            delegate { });
        timer.Stop();

        Assert.False(plan.RecordExistsInDB);
        Assert.Empty(InterventionDao.SelectAll(null, null).Rows);
    }

    /// <summary>
    /// Intervention Setup for a participant with no intervention, the plan saved by the Save of its
    /// category form: the plan is stored under the intervention the participant is given.
    /// </summary>
    [Fact]
    public void APlanSavedFromItsCategoryFormIsStoredUnderTheParticipantsNewIntervention()
    {
        ParticipantInfo participant = ParticipantWithADefaultTemplate();
        bool saveClicked = false;
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is IntervPlanDetailsForm && !saveClicked)
                {
                    saveClicked = true;
                    Button save = AllControls(form).OfType<Button>().Single(b => b.Text == "Save");
                    form.BeginInvoke((Action)(() => { save.PerformClick(); form.Close(); }));
                }
                else if (form is IntervPlanForm && !saveClicked)
                    form.BeginInvoke((Action)(() => form.Controls.OfType<Button>().Single(b => b.Text == "Category...").PerformClick()));
                else if (!(form is IntervPlanDetailsForm))
                    form.Close(); // the "plan was saved" message, then the plan form
            }
        };
        IntervPlan plan = null;
        timer.Start();
        IntervPlanForm.OpenCreateIntervPlanForm(participant, ref plan,
            new IntervPlanFormsOptions(this, SpirolaSettings.CurrAdminDBType, null, true, true, default(SessionRequestsType)),
            delegate { });
        timer.Stop();

        Assert.Equal(IntervPlanDao.LoadIntervPlan(SpirolaSettings.ConnectionStrForAdminDb, participant, plan.Id).DateCreated.ToString(),
            IntervPlansQuestListDAO.LoadLastInterventionSummary("7"));
    }
}
