/*
 * Saves three templates in a fresh administrative database: a default one, one used by a plan row,
 * and an unused one. It opens ConfigureIntervPlanTemplatesForm and raises a cell-content click in
 * the Delete column for each name. Every click must show exactly one dialog, answered through a
 * timer. Only the unused template answered with Yes disappears, both from the grid and from the
 * schema tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.Intervention.InterventionPlans;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class ConfigureIntervPlanTemplatesFormTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    static IntervPlanSchema SaveTemplate(string connStr, string name, bool setAsDefault)
    {
        IntervPlanSchema schema = IntervPlanDao.CreateIntervPlanSchema(connStr);
        schema.SchemaName = name;
        var root = (IntervPlanCategorySchema)schema.RootCategorySchema;
        ((IntervPlanCategorySchema)root[0]).AddSubcategory(new IntervPlanCategorySchema((IntervPlanCategorySchema)root[0], name + " step", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE));
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, schema, new List<List<long>>(), setAsDefault));
        return schema;
    }

    /// <summary>Clicks Delete on the named template's row and answers every message box it shows; returns their count.</summary>
    static int ClickDelete(ConfigureIntervPlanTemplatesForm form, DataGridView grid, string name, DialogResult answer)
    {
        // The HashSet counts each dialog once, even though the timer sees it on several ticks. Add
        // inside the Where filter both records a dialog and skips one already seen.
        var messages = new HashSet<Form>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            // Setting DialogResult on a modal form closes it and returns that answer to the code
            // that opened it.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && messages.Add(f)).ToList())
                open.DialogResult = answer;
        };
        // Single fails the test if the name is missing from the grid or listed twice.
        int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name).Index;
        timer.Start();
        // The test expects the Delete buttons in column 4.
        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(4, row) });
        timer.Stop();
        return messages.Count;
    }

    [Fact]
    public void DeleteRemovesAnUnusedTemplateAfterYes_AndKeepsItAfterNo_AndKeepsTheDefaultAndAUsedOneWithAMessage()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        var admin = SpirolaSettings.CurrSettings.AdminDBConnectionOptions;
        SaveTemplate(connStr, "Default", true);
        IntervPlanSchema used = SaveTemplate(connStr, "Used", false);
        SaveTemplate(connStr, "Unused", false);
        // Plan 700 refers to the "Used" template's SchemaID, which makes that template in use.
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(admin, SpirolaSettings.CurrAdminDBType, new[] {
            "INSERT INTO tblIntervPlan (Id, InterventionId, InterventionPlanSchemaId) VALUES (700, 70, " + used.SchemaID + ")" }));
        var form = new ConfigureIntervPlanTemplatesForm();
        form.Show();
        var grid = (DataGridView)form.Controls.Find("dataGridViewIntervPlanSchemas", true)[0];
        Func<string> listed = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

        // Even answered with Yes, the default template and the used one each bring a single
        // message and stay in the list, as the next assertion shows.
        Assert.Equal(1, ClickDelete(form, grid, "Default", DialogResult.Yes));
        Assert.Equal(1, ClickDelete(form, grid, "Used", DialogResult.Yes));
        Assert.Equal(1, ClickDelete(form, grid, "Unused", DialogResult.No));
        Assert.Equal("Default,Used,Unused", listed());

        Assert.Equal(1, ClickDelete(form, grid, "Unused", DialogResult.Yes));
        Assert.Equal("Default,Used", listed());
        Assert.Equal(2, Base_Lib.DB.HelperDBFunctions.GetDataTable(admin, SpirolaSettings.CurrAdminDBType, System.Data.CommandType.Text,
            "SELECT Id FROM tblIntervPlanSchema").Rows.Count);
        Assert.Equal(2, Base_Lib.DB.HelperDBFunctions.GetDataTable(admin, SpirolaSettings.CurrAdminDBType, System.Data.CommandType.Text,
            "SELECT PlanSchemaId FROM tblIntervPlanCategory2_Schema").Rows.Count); // the Default and Used steps
        form.Close();
    }
}
