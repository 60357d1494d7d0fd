using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.Intervention.InterventionPlans;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class IntervPlanFormTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    [Fact]
    public void ANewPlanOpensWithTheTemplatesSections()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        IntervPlanSchema template = IntervPlanDao.CreateIntervPlanSchema(connStr);
        template.SchemaName = "Workplace";
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));

        var listedSections = new List<string>();
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            foreach (IntervPlanForm form in Application.OpenForms.OfType<IntervPlanForm>().ToList())
            {
                listedSections.AddRange(form.Controls.OfType<ListBox>().Single().Items.Cast<string>());
                form.Close();
            }
        };
        timer.Start();
        IntervPlanForm planForm = IntervPlanForm.OpenCreateIntervPlanForm(null, null, 5);
        timer.Stop();

        Assert.Equal(5, planForm.IntervPlan.IntervId);
        Assert.Equal(new[] { "Smoking referral", "Weight loss referral", "Disease management", "Clinical intervention" }, listedSections);
    }
}
