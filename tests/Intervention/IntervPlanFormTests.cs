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
    public void ANewPlanOpensWithTheTemplatesSectionsAndIsSavedWithItsCommentsAndCompletion()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        IntervPlanSchema template = IntervPlanDao.CreateIntervPlanSchema(connStr);
        template.SchemaName = "Workplace";
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));

        var listedSections = new List<string>();
        int tick = 0;
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            tick++;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                var planForm = form as IntervPlanForm;
                if (planForm == null)
                    form.Close(); // the "plan was saved" message
                else if (tick == 1)
                {
                    listedSections.AddRange(form.Controls.OfType<ListBox>().Single().Items.Cast<string>());
                    form.Controls.OfType<TextBox>().Single(textBox => textBox.Multiline).Text = "Referred to the quit line";
                    form.Controls.OfType<CheckBox>().Single().Checked = true;
                    planForm.LoadCategoriesToControls(); // as a closing category form does: what was typed stays
                    Button save = form.Controls.OfType<Button>().Single(button => button.Text == "Save");
                    form.BeginInvoke((Action)(() => save.PerformClick()));
                }
                else if (tick > 3)
                    form.Close();
            }
        };
        timer.Start();
        IntervPlanForm planForm = IntervPlanForm.OpenCreateIntervPlanForm(null, null, 5);
        timer.Stop();

        Assert.Equal(new[] { "Smoking referral", "Weight loss referral", "Disease management", "Clinical intervention" }, listedSections);
        IntervPlan saved = IntervPlanDao.LoadIntervPlan(connStr, null, planForm.IntervPlan.Id);
        Assert.Equal(5, saved.IntervId);
        Assert.Equal("Referred to the quit line", saved.Comments);
        Assert.Equal(DateTime.Today, saved.DateCompleted);
    }
}
