/*
 * Checks that the template designer, opened with no template on a freshly created admin database,
 * starts at the first section: the previous-category button is off and the next-category button is
 * on. Each test gets its own database file, which Dispose deletes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CYLADOR.Intervention.Forms.InterventionPlans;
using Xunit;

[Collection("Program settings")]
public class IntervPlanTemplateDesignerFormTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    [Fact]
    public void ANewPlanTemplateOpensOnTheFirstOfTheBlankAdminDBsSections()
    {
        var designer = new IntervPlanTemplateDesignerForm(null);
        designer.InitForm();

        Assert.False(designer.Controls.Find("buttonPrevCategory", true)[0].Enabled);
        Assert.True(designer.Controls.Find("buttonNextCategory", true)[0].Enabled);
        designer.Dispose();
    }
}
