/*
 * Tests the CSV export of intervention plans. Each test adds categories to the plan schema
 * template in a fresh admin database, inserts a participant and an intervention with direct SQL,
 * then creates and saves one plan. Export runs SavePlansQuestsInTabularFormat, pumps messages
 * until the export reports success, and parses the pipe-separated file into one dictionary per
 * data line, keyed by header name. The first test checks the participant, plan id and answer
 * columns. The second checks that a valueless heading with adherence still leaves the participant
 * and plan columns in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using CYLADOR.Intervention.InterventionPlans;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class SavePlansQuestsInTabularFormatTests : IDisposable
{
    /// <summary>
    /// Created per test instance, so each test starts from an empty plan and participant set.
    /// </summary>
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
    /// <summary>
    /// The Guid gives every test instance its own output file name in the shared temp folder.
    /// </summary>
    readonly string _outFilePath = Path.Combine(Path.GetTempPath(), "plans-table-" + Guid.NewGuid().ToString("N") + ".csv");

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
        File.Delete(_outFilePath);
        // Also deletes the " Variables.xml" file named after the output file, so that no leftovers
        // stay in the temp folder.
        File.Delete(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(_outFilePath) + " Variables.xml"));
    }

    /// <summary>
    /// Runs the export as Export Intervention/Questionnaire Data does, closing its "saved" message;
    /// the file's header and the values of its lines, by column name.
    /// </summary>
    internal static List<Dictionary<string, string>> Export(bool isIntervPlan, string outFilePath)
    {
        var export = new SavePlansQuestsInTabularFormat(SpirolaSettings.CurrSettings.AdminDBConnectionOptions, isIntervPlan,
            SavePlansQuestsInTabularFormat.SavedRecordsFormat.CSV, outFilePath);
        // A WinForms timer ticks only while messages are pumped, here by Application.DoEvents
        // below. ToList copies OpenForms first because closing a form changes that collection
        // during the loop.
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate { foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) open.Close(); };
        timer.Start();
        export.Save();
        Stopwatch watch = Stopwatch.StartNew();
        // Waits at most 20 seconds, so an export that never finishes fails the assert below
        // instead of hanging the test run.
        while (!export.PlansQuestsSucccessfullySaved && watch.ElapsedMilliseconds < 20000)
            Application.DoEvents();
        timer.Stop();
        Assert.True(export.PlansQuestsSucccessfullySaved);
        string[] lines = File.ReadAllLines(outFilePath);
        // Column names come from the first line, and every later line is one record.
        string[] header = lines[0].Split('|');
        // Values are matched to header names by position and stripped of quotes. GroupBy keeps the
        // first value of a repeated column name, where ToDictionary alone would throw on the
        // duplicate key. For example, header ParticipantId|PlanId with line "P-7"|"12" gives
        // ParticipantId=P-7 and PlanId=12.
        return lines.Skip(1).Select(line => line.Split('|').Select((value, i) => new { name = header[i], value = value.Trim('"') })
            .GroupBy(column => column.name).ToDictionary(columns => columns.Key, columns => columns.First().value)).ToList();
    }

    [Fact]
    public void ExportInterventionData_WritesAPlanALineWithItsParticipantAndAnswers()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        // The schema template is read from the database, extended, and saved back, so plans
        // created afterwards carry the new categories.
        IntervPlanSchema template = IntervPlanDao.CreateIntervPlanSchema(connStr);
        var root = (IntervPlanCategorySchema)template.RootCategorySchema;
        // Workplace is a heading with two child questions, a yes/no combo for masks and a
        // single-line text for the shop.
        var workplace = new IntervPlanCategorySchema(root, "Workplace", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
        root.AddSubcategory(workplace);
        var mask = new IntervPlanCategorySchema(workplace, "Wear a mask", CustomDataTypes.YES_NO_COMBO_DATATYPE);
        workplace.AddSubcategory(mask);
        var shop = new IntervPlanCategorySchema(workplace, "Shop", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
        workplace.AddSubcategory(shop);
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));
        // Participant 7, with company id P-7, gets intervention 70, and CreateIntervPlan below
        // attaches the plan to that intervention.
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.CurrSettings.AdminDBConnectionOptions,
            SpirolaSettings.CurrAdminDBType, new[] {
            "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company, FirstName, LastName) VALUES (7, 'P-7', 'Ann', 'Lee')",
            "INSERT INTO Intervention (InterventionId, ParticipantId) VALUES (70, 7)" }));

        IntervPlan plan = IntervPlanDao.CreateIntervPlan(connStr, null, 70);
        IntervPlanQuestCategorySchema planRoot = plan.IntervPlanQuestSchema.RootCategorySchema;
        // Workplace was appended after the template's existing categories, so it is the root's
        // last subcategory. Its children keep the order they were added, with the mask at 0 and
        // the shop at 1.
        var planWorkplace = (IntervPlanCategorySchema)planRoot[planRoot.NumOfSubcategories - 1];
        ((IntervPlanCategorySchema)planWorkplace[0]).IntervPlanCategoryValue.ListItemValue = CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(1);
        ((IntervPlanCategorySchema)planWorkplace[1]).IntervPlanCategoryValue.Value = "Paint";
        Assert.True(IntervPlanDao.SaveIntervPlan(connStr, plan));

        // Single asserts that the export wrote exactly one data line, for the one saved plan.
        Dictionary<string, string> line = Export(true, _outFilePath).Single();

        Assert.Equal("P-7", line["ParticipantId"]);
        Assert.Equal("Lee", line["LastName"]);
        Assert.Equal(plan.Id.ToString(), line["PlanId"]);
        // The yes/no answer is exported as the id of the chosen list item, 1 as set above, not as
        // its text.
        Assert.Equal("1", line["Wear a mask"]);
        Assert.Equal("Paint", line["Shop"]);
        Assert.Equal(line["DateCreated"], line["DateLastModified"]); // the plan's two dates, saved alike, are written alike
    }

    [Fact]
    public void ExportInterventionData_AHeadingWithAdherenceButNoValueLeavesTheParticipantColumnsAlone()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        IntervPlanSchema template = IntervPlanDao.CreateIntervPlanSchema(connStr);
        var root = (IntervPlanCategorySchema)template.RootCategorySchema;
        root.AddSubcategory(new IntervPlanCategorySchema(root, "Shop", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE));
        // Masks has no data type of its own and so holds no answer value, only the adherence flag
        // set next.
        var masks = new IntervPlanCategorySchema(root, "Masks", null);
        masks.HasAdherenceToPlan = true;
        root.AddSubcategory(masks);
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.CurrSettings.AdminDBConnectionOptions,
            SpirolaSettings.CurrAdminDBType, new[] {
            "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company, FirstName, LastName) VALUES (7, 'P-7', 'Ann', 'Lee')",
            "INSERT INTO Intervention (InterventionId, ParticipantId) VALUES (70, 7)" }));
        IntervPlan plan = IntervPlanDao.CreateIntervPlan(connStr, null, 70);
        IntervPlanQuestCategorySchema planRoot = plan.IntervPlanQuestSchema.RootCategorySchema;
        ((IntervPlanCategorySchema)planRoot[planRoot.NumOfSubcategories - 1]).IntervPlanCategoryValue.AdherenceToPlanItemValue =
            CustomDataTypes.ADHERENCE_LEVEL_DATATYPE.GetCustomListItemById(4);
        Assert.True(IntervPlanDao.SaveIntervPlan(connStr, plan));

        Dictionary<string, string> line = Export(true, _outFilePath).Single();

        // The participant columns still hold P-7 even though the line's last heading carries
        // adherence without a value.
        Assert.Equal("P-7", line["ParticipantId"]);
        Assert.Equal(plan.Id.ToString(), line["PlanId"]);
    }
}
