/*
 * Tests the intervention plans and questionnaires list. It covers the sorted data source, the
 * paged grid that shows it, loading from and deleting in the admin database, editing through the
 * plan and questionnaire forms, and printing. Each test works on its own admin database file, made
 * in the field initialiser and deleted on Dispose. The class also acts as the options owner handed
 * to the questionnaire form, which reads the admin connection options from it. ClickEditInTheList
 * clicks a row's Edit cell. The click blocks in the opened form's message loop, and a timer
 * ticking there drives that form to change a value, save and close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.Intervention;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.SpirometryData;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using SPIROLA_Lib.Participant;
using System.Windows.Forms;
using Spirola.Tests.Charts;
using Xunit;

[Collection("Program settings")]
public class IntervPlansQuestListTests : IDisposable, SPIROLA_Lib.Intervention.Forms.IntervPlanQuestFormsOptionsOwner
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    /// <summary>
    /// Builds a plan in memory for the sort tests. Only the id, the participant and DateCreated (a
    /// day of one fixed month) matter to them.
    /// </summary>
    static IntervPlan Plan(long id, ParticipantInfo participant, int dayCreated)
    {
        return new IntervPlan(id, null, 0, participant) { DateCreated = new DateTime(2020, 1, dayCreated) };
    }

    [Fact]
    public void PlansAreListedByParticipantThenDateCreated_AndAPlanAddedLaterGoesToItsPlace()
    {
        // B7 is loaded before A3, so it is the sort, and not the load order, that must put A3
        // first.
        SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns,
            "'B7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 4300, 5300, 'op1', 'A', 'A'",
            "'A3', 'F', 'White', #1/2/1970#, 60, #3/4/2000#, 3300, 4300, 'op1', 'A', 'A'");
        // Each participant is found by company id rather than by index, so the order the database
        // returns rows in does not matter.
        ParticipantInfo b7 = Enumerable.Range(0, 2).Select(db.GetParticipantInfoFromAllPartsAt).Single(p => p.Id_Company == "B7");
        ParticipantInfo a3 = Enumerable.Range(0, 2).Select(db.GetParticipantInfoFromAllPartsAt).Single(p => p.Id_Company == "A3");

        var source = new IntervPlanQuestDataSourceSorted(true, new PlanQuestComparer());
        source.PopulateFrom(new List<IntervPlanQuest> { Plan(1, b7, 9), Plan(2, a3, 5), Plan(3, b7, 2) });
        source.Add(Plan(4, a3, 1));

        // Worked order: A3's plans 4 (day 1) and 2 (day 5) come first, then B7's plans 3 (day 2)
        // and 1 (day 9). Plan 4 was added after PopulateFrom and still lands first, so Add inserts
        // in sorted place rather than appending.
        Assert.Equal(new long[] { 4, 2, 3, 1 }, source.Select(p => p.Id).ToArray());
        // The lookup is given "b7" in lower case and still finds B7's plans in sorted order, so
        // the company id match ignores case.
        Assert.Equal(new long[] { 3, 1 }, source.FindPlansQuestForParticipant("b7").Select(p => p.Id).ToArray());
    }

    [Fact]
    public void TheListShowsTheRefilledSourceOneRowAPlanWithItsParticipant()
    {
        SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns,
            "'B7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 4300, 5300, 'op1', 'A', 'A'",
            "'A3', 'F', 'White', #1/2/1970#, 60, #3/4/2000#, 3300, 4300, 'op1', 'A', 'A'");
        using (var form = new Form())
        {
            var list = new IntervPlansQuestPagedGridView();
            form.Controls.Add(list);
            // Shows the participant id, plan id and delete columns. The other arguments match
            // those in ClickEditInTheList, except that no forms options are passed.
            list.InitPlansQuestPagedGridView(true, new[] { IntervPlansQuestPagedGridView.ColumnNames.ParticipantId,
                IntervPlansQuestPagedGridView.ColumnNames.PlanQuestId, IntervPlansQuestPagedGridView.ColumnNames.Delete },
                false, 200, null, true, ViewModifyParticipantOptions.View, null);
            form.Show();

            list.DataSource.PopulateFrom(new List<IntervPlanQuest> { Plan(11, db.GetParticipantInfoFromAllPartsAt(0), 3), Plan(12, db.GetParticipantInfoFromAllPartsAt(1), 4) });

            DataGridView grid = list.GridView;
            Assert.Equal(2, grid.Rows.Count);
            // The rows are expected sorted by participant, A3 then B7. The plan id cell is checked
            // against the source's first item rather than against a fixed id.
            Assert.Equal("A3", grid.Rows[0].Cells["ParticipantId"].FormattedValue);
            Assert.Equal(list.DataSource[0].Id.ToString(), grid.Rows[0].Cells["PlanQuestId"].FormattedValue);
            Assert.Equal("B7", grid.Rows[1].Cells["ParticipantId"].FormattedValue);
        }
    }

    [Fact]
    public void TheListLoadsEachPlanWithItsInterventionId()
    {
        // Plain SQL inserts the chain the loader follows: a participant, an intervention for that
        // participant, and a plan under that intervention.
        var admin = CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions;
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(admin, CYLADOR.SpirolaSettings.Settings.CurrAdminDBType, new[] {
            "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company) VALUES (7, 'P-7')",
            "INSERT INTO Intervention (InterventionId, ParticipantId) VALUES (70, 7)", "INSERT INTO tblIntervPlan (Id, InterventionId) VALUES (700, 70)" }));
        // Left null; LoadIntervPlansQuest fills it through the ref parameter.
        IntervPlanQuestDataSourceSorted source = null;

        // Loads plans with no other filter into an empty participant list. The plan's
        // InterventionId of 70 must come back as its IntervId.
        Assert.True(CYLADOR.Intervention.DAL.IntervQuestPlans.IntervPlansQuestListDAO.LoadIntervPlansQuest(
            new IntervPlansQuestFilterControl.FilterControlOptions { IsIntervPlansControl = true },
            new SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic>(true, 10, false), false,
            CYLADOR.Intervention.DAL.IntervQuestPlans.IntervPlansQuestListDAO.ParticipantsPlansQuestLoadMode.PlansQuestWithParticipantsCompanyId, ref source));

        Assert.Equal(70, source.Single().IntervId);
    }

    /// <summary>
    /// Clicks Edit on the listed plan or questionnaire; the form it opens is handed to change, whose Save
    /// button is then clicked (its message closed), and the form closed.
    /// </summary>
    static void ClickEditInTheList<TForm>(bool isPlans, SPIROLA_Lib.Intervention.Forms.IntervPlanQuestFormsOptions options,
        IntervPlanQuest listed, Func<Form, Button> change) where TForm : Form
    {
        // Holds the host form so the timer's sweep passes over it and does not close it. It is set
        // once the form exists.
        Form form0 = null;
        // Counts ticks. The first tick edits and saves, ticks two and three leave time for the
        // save, and from tick four the edit form is closed.
        int tick = 0;
        // A WinForms timer ticks on the UI thread, so its ticks run inside whatever message loop
        // the click starts, every 200 ms.
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            tick++;
            // Forms that need Invoke belong to another thread and are skipped. ToList copies the
            // open forms first, because closing a form changes Application.OpenForms during the
            // loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f != form0).ToList())
            {
                if (!(open is TForm))
                    open.Close(); // the "was saved" message
                else if (tick == 1)
                {
                    // change runs only on the first tick, so the value is set once.
                    Button save = change(open);
                    // The Save click is posted rather than run here. Save and any message it shows
                    // then run after this tick returns, where later ticks can close them.
                    open.BeginInvoke((Action)(() => save.PerformClick()));
                }
                else if (tick > 3)
                    open.Close();
            }
        };
        using (var form = new Form())
        {
            var list = new IntervPlansQuestPagedGridView();
            form0 = form;
            form.Controls.Add(list);
            // Column 1 is the Edit column, which matches the cell index clicked below.
            list.InitPlansQuestPagedGridView(isPlans, new[] { IntervPlansQuestPagedGridView.ColumnNames.PlanQuestId, IntervPlansQuestPagedGridView.ColumnNames.PlanQuestEdit },
                false, 200, options, true, ViewModifyParticipantOptions.View, null);
            form.Show();
            list.DataSource.PopulateFrom(new List<IntervPlanQuest> { listed });

            // Started just before the click, so that its first tick finds the form the click
            // opens.
            timer.Start();
            // OnCellContentClick is protected, so reflection raises it for column 1, row 0: the
            // Edit cell of the one listed row. It returns only once the opened form has closed,
            // and the timer is stopped after that.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(list.GridView, new object[] { new DataGridViewCellEventArgs(1, 0) });
            timer.Stop();
        }
    }

    [Fact]
    public void EditOnAListedPlanOpensItInThePlanForm_AndWhatIsSavedThereShowsInTheList()
    {
        string connStr = CYLADOR.SpirolaSettings.Settings.ConnectionStrForAdminDb;
        IntervPlanSchema template = IntervPlanDao.CreateIntervPlanSchema(connStr);
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));
        // Creates a plan from the saved template and stores it, so it has an id the plan form can
        // load.
        IntervPlan stored = IntervPlanDao.CreateIntervPlan(connStr, null, 5);
        Assert.True(IntervPlanDao.SaveIntervPlan(connStr, stored));
        // A fresh object carrying only the stored id. Any DateCompleted found on it afterwards was
        // set by the edit.
        IntervPlan listed = new IntervPlan(stored.Id, null, 5, null);

        ClickEditInTheList<IntervPlanForm>(true, null, listed, open =>
        {
            // The plan form has exactly one check box. Ticking it and saving is expected to set
            // the completion date to today.
            open.Controls.OfType<CheckBox>().Single().Checked = true;
            return open.Controls.OfType<Button>().Single(button => button.Text == "Save");
        });

        // The listed object and a fresh load from the database must both show today, so the form
        // writes back to the list item and to storage.
        Assert.Equal(DateTime.Today, listed.DateCompleted);
        Assert.Equal(DateTime.Today, IntervPlanDao.LoadIntervPlan(connStr, null, stored.Id).DateCompleted);
    }

    /// <summary>
    /// Part of the options owner interface: the questionnaire forms options are given this object
    /// and read the admin connection from here.
    /// </summary>
    public SpirolaDataProviderBase.DB.DBConnectionOptions DbConnectionOptions
    {
        get { return CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions; }
    }

    [Fact]
    public void EditOnAListedQuestionnaireOpensItWithItsAnswers_AndAnAnswerChangedAndSavedThereIsStored()
    {
        var admin = CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions;
        var adminType = CYLADOR.SpirolaSettings.Settings.CurrAdminDBType;
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(admin, adminType, new[] {
            "INSERT INTO Quest (QuestId, ParticipantId, DateCreated) VALUES (900, 7, #1/2/2020#)",
            "INSERT INTO QuestCategory (Id, QuestId, CategorySchemaId, ListItemId) VALUES (90, 900, 2, 1)" })); // 1. asthma: Yes
        // Only the id and the participant's company id are given; the form loads the answers from
        // the database.
        var listed = new CYLADOR.Intervention.Questionnaires.IntervQuestionnaire(900, new SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic("P-7"));

        string shownAnswer = null;
        ClickEditInTheList<SPIROLA_Lib.Intervention.Forms.Questionnaires.QuestionnaireDetailsForm>(false,
            new SPIROLA_Lib.Intervention.Forms.QuestFormsOptions(this, adminType, null, true, true), listed, open =>
        {
            TreeView tree = open.Controls.OfType<TreeView>().Single();
            // Selects the first child of the first node, the one answered category.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            shownAnswer = tree.SelectedNode.Text;
            ComboBox answer = open.Controls.OfType<Panel>().Single().Controls.OfType<ComboBox>().Single();
            // Picks the answer by its displayed text.
            answer.SelectedItem = answer.Items.Cast<object>().Single(item => item.ToString() == "No");
            // The panel's only button is the save button handed back to the timer.
            return open.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single();
        });

        // The node text joins the question and its stored answer in brackets. It was read before
        // the answer was changed.
        Assert.Equal("1. Have you ever had asthma?  [Yes]", shownAnswer);
        Assert.NotNull(listed.DateLastModified);
        var stored = Base_Lib.DB.HelperDBFunctions.GetDataTable(admin, adminType, System.Data.CommandType.Text,
            "SELECT CategorySchemaId, ListItemId FROM QuestCategory WHERE QuestId = 900");
        // Each row is written as CategorySchemaId:ListItemId. A single row of 2:0 means the
        // changed answer replaced the stored one instead of being added as a second row.
        Assert.Equal("2:0", string.Join(",", stored.Rows.Cast<System.Data.DataRow>().Select(row => Convert.ToInt64(row[0]) + ":" + Convert.ToInt64(row[1]))));
    }

    [Fact]
    public void DeletingAListedPlanOrQuestionnaireDeletesOnlyItsRecord()
    {
        var admin = CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions;
        var adminType = CYLADOR.SpirolaSettings.Settings.CurrAdminDBType;
        // Two plans and two questionnaires go into separate tables, so each delete can be checked
        // against the table it should touch.
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(admin, adminType, new[] {
            "INSERT INTO tblIntervPlan (Id, InterventionId) VALUES (700, 70)", "INSERT INTO tblIntervPlan (Id, InterventionId) VALUES (701, 70)",
            "INSERT INTO Quest (QuestId, ParticipantId) VALUES (900, 7)", "INSERT INTO Quest (QuestId, ParticipantId) VALUES (901, 7)" }));

        // The bool picks the table: true deletes from the plans table and false from the
        // questionnaires table, as the remaining rows show.
        Assert.True(IntervPlanQuestDao.DeleteIntervPlanQuest(admin, 700, true));
        Assert.True(IntervPlanQuestDao.DeleteIntervPlanQuest(admin, 901, false));

        // Joins the first column of every row with commas, so a single remaining id reads as just
        // that id.
        Func<string, string> ids = sql => string.Join(",", Base_Lib.DB.HelperDBFunctions.GetDataTable(admin, adminType, System.Data.CommandType.Text, sql)
            .Rows.Cast<System.Data.DataRow>().Select(row => Convert.ToInt64(row[0]).ToString()));
        Assert.Equal("701", ids("SELECT Id FROM tblIntervPlan"));
        Assert.Equal("900", ids("SELECT QuestId FROM Quest"));
    }

    [Fact]
    public void TheListPrintsItsPlansOneRowEach_ParticipantsFoundThroughTheirInterventions()
    {
        var admin = CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions;
        var adminType = CYLADOR.SpirolaSettings.Settings.CurrAdminDBType;
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(admin, adminType, new[] {
            "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company, FirstName) VALUES (7, 'P-7', 'Ann')",
            "INSERT INTO Intervention (InterventionId, ParticipantId) VALUES (70, 7)",
            "INSERT INTO tblIntervPlan (Id, InterventionId) VALUES (700, 70)", "INSERT INTO tblIntervPlan (Id, InterventionId) VALUES (701, 70)" }));
        var printManager = new SPIROLA_Lib.Printing.PrintManager();
        // The print manager builds the document by type; the cast pins down the concrete document
        // the test uses.
        var document = (CYLADOR.Printing.Intervention.PrintDocument_IntervPlansQuestionnnaires)printManager.CreatePrintDocument(
            SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.IntervPlansQuest);

        // Prints plans with only the first-name column. Of the ids 701, 700 and 999, only the
        // first two have records, so two rows are expected.
        document.InitBeforePrinting(admin, adminType, SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType.INTERV_PLAN, true, false,
            new List<CYLADOR.Printing.Intervention.PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint> {
                CYLADOR.Printing.Intervention.PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint.FirstName },
            new List<long> { 701, 700, 999 });

        Assert.Equal(2, document.NumOfPrintedRows);
        // Both rows fit on a single page image.
        Assert.Single(document.PrintToImages(new System.Drawing.Rectangle(0, 0, 850, 1100), new System.Drawing.Rectangle(100, 100, 650, 900)));
    }
}
