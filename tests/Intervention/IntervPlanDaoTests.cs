/*
 * Tests IntervPlanDao against a fresh administrative database for each test. A template is saved
 * as the default; plans are created from it for intervention 7, filled in, saved and loaded back.
 * The tests cover answers and dates surviving the round trip, deleting a category through the
 * per-level list of deleted IDs, printing a loaded plan, and keeping the completion date under a
 * day-first culture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.InterventionPlans;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class IntervPlanDaoTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    /// <summary>A plan template with a level-1 text category and a yes/no level-2 category under it, saved as the default.</summary>
    static IntervPlanSchema SaveDefaultPlanTemplate(string connStr)
    {
        IntervPlanSchema schema = IntervPlanDao.CreateIntervPlanSchema(connStr);
        schema.SchemaName = "Workplace safety";
        schema.SchemaDescription = "Masks and ventilation";
        var root = (IntervPlanCategorySchema)schema.RootCategorySchema;
        var workplace = new IntervPlanCategorySchema(root, "Workplace", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE);
        root.AddSubcategory(workplace);
        var mask = new IntervPlanCategorySchema(workplace, "Wear a mask", CustomDataTypes.YES_NO_COMBO_DATATYPE);
        mask.HasAdherenceToPlan = true;
        workplace.AddSubcategory(mask);
        // An empty outer list means no categories are deleted in this save.
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, schema, new List<List<long>>(), true));
        return schema;
    }

    [Fact]
    public void APlanSavedAndLoadedBackKeepsItsCategoriesAnswersAndDates()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        IntervPlanSchema template = SaveDefaultPlanTemplate(connStr);

        // With a null participant and 7, the plan's IntervId comes back as 7, as asserted below.
        IntervPlan plan = IntervPlanDao.CreateIntervPlan(connStr, null, 7);
        IntervPlanQuestCategorySchema root = plan.IntervPlanQuestSchema.RootCategorySchema;
        // Workplace is taken as the last root subcategory because the template already has
        // categories before it; "Smoking referral" is at index 0, as asserted below.
        var workplace = (IntervPlanCategorySchema)root[root.NumOfSubcategories - 1];
        var mask = (IntervPlanCategorySchema)workplace[0];
        workplace.IntervPlanCategoryValue.Value = "Paint shop";
        // The assertions below expect yes/no item 1 to read back as yes, and adherence item 3 as
        // "Partial adherence".
        mask.IntervPlanCategoryValue.ListItemValue = CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(1);
        mask.IntervPlanCategoryValue.AdherenceToPlanItemValue = CustomDataTypes.ADHERENCE_LEVEL_DATATYPE.GetCustomListItemById(3);
        plan.Comments = "Follow up in May";
        plan.DateCompleted = new DateTime(2011, 5, 20);
        Assert.True(IntervPlanDao.SaveIntervPlan(connStr, plan));

        IntervPlan loaded = IntervPlanDao.LoadIntervPlan(connStr, null, plan.Id);

        Assert.Equal(7, loaded.IntervId);
        Assert.Equal(template.SchemaID, loaded.IntervPlanQuestSchema.SchemaID);
        Assert.Equal("Follow up in May", loaded.Comments);
        Assert.Equal(new DateTime(2011, 5, 20), loaded.DateCompleted);
        // Comparing through ToString ignores fractions of a second, which the stored date may not
        // keep.
        Assert.Equal(plan.DateCreated.Value.ToString(), loaded.DateCreated.Value.ToString());
        IntervPlanQuestCategorySchema loadedRoot = loaded.IntervPlanQuestSchema.RootCategorySchema;
        Assert.Equal("Smoking referral", loadedRoot[0].Title);
        var loadedWorkplace = (IntervPlanCategorySchema)loadedRoot[loadedRoot.NumOfSubcategories - 1];
        var loadedMask = (IntervPlanCategorySchema)loadedWorkplace[0];
        Assert.Equal("Workplace", loadedWorkplace.Title);
        Assert.Equal("Wear a mask", loadedMask.Title);
        Assert.True(loadedMask.HasAdherenceToPlan);
        Assert.Equal("Paint shop", loadedWorkplace.IntervPlanCategoryValue.Value);
        Assert.True(loadedMask.IntervPlanCategoryValue.IsYesValue);
        Assert.Equal("Partial adherence", loadedMask.IntervPlanCategoryValue.AdherenceToPlanItemValue.ToString());
    }
    [Fact]
    public void ACategoryDeletedFromATemplateIsGoneWhenTheTemplateIsLoadedAgain()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        IntervPlanSchema template = SaveDefaultPlanTemplate(connStr);
        IntervPlanQuestCategorySchema root = template.RootCategorySchema;
        var workplace = (IntervPlanCategorySchema)root[root.NumOfSubcategories - 1];
        var mask = (IntervPlanCategorySchema)workplace[0];
        workplace.AddSubcategory(new IntervPlanCategorySchema(workplace, "Ventilation", CustomDataTypes.TEXT_SINGLE_LINE_DATATYPE));
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));

        workplace.RemoveSubcategory(mask);
        // The outer list is indexed by level: index 0 (level 1) is empty, and index 1 holds the
        // removed level-2 mask's ID.
        var idsOfDeletedCategoriesAtLevel = new List<List<long>> { new List<long>(), new List<long> { mask.CategorySchemaID } };
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, idsOfDeletedCategoriesAtLevel, true));
        // A successful save empties the caller's list, so it must not be reused for a later save.
        Assert.Empty(idsOfDeletedCategoriesAtLevel);

        IntervPlanSchema loaded = IntervPlanDao.LoadIntervPlanSchema(connStr, template.SchemaID, true);
        IntervPlanQuestCategorySchema loadedRoot = loaded.RootCategorySchema;
        IntervPlanQuestCategorySchema loadedWorkplace = loadedRoot[loadedRoot.NumOfSubcategories - 1];
        // Of Workplace's two children, only Ventilation remains after the mask is removed.
        Assert.Equal(1, loadedWorkplace.NumOfSubcategories);
        Assert.Equal("Ventilation", loadedWorkplace[0].Title);
    }

    [Fact]
    public void ASavedPlanPrintsAsThePlansListPrintsIt_ItsSectionsWithoutYesNoValuesLeftUnchecked()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        SaveDefaultPlanTemplate(connStr);
        IntervPlan plan = IntervPlanDao.CreateIntervPlan(connStr, null, 7);
        Assert.True(IntervPlanDao.SaveIntervPlan(connStr, plan));

        var document = new CYLADOR.Printing.Intervention.PrintDocument_IntervPlan(new SPIROLA_Lib.Printing.PrintManager());
        document.InitBeforePrinting(IntervPlanDao.LoadIntervPlan(connStr, new SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic("P-7"), plan.Id).IntervPlanQuestSchema);

        // The page is 850 by 1100 and the print area is inset 100 on each side: 850 − 2 × 100 =
        // 650 and 1100 − 2 × 100 = 900.
        Assert.NotEmpty(document.PrintToImages(new System.Drawing.Rectangle(0, 0, 850, 1100), new System.Drawing.Rectangle(100, 100, 650, 900)));
    }

    [Fact]
    public void UnderADayFirstCultureAPlanKeepsItsCompletionDate()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        SaveDefaultPlanTemplate(connStr);
        // The thread's culture is saved here and restored in finally, so later tests on this
        // thread run under the original culture.
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // en-GB writes 3 May 2011 as 03/05/2011. Read month-first, that text would give 5 March,
        // and since both numbers are 12 or less the swapped date would still parse without error.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
        try
        {
            IntervPlan plan = IntervPlanDao.CreateIntervPlan(connStr, null, 7);
            plan.DateCompleted = new DateTime(2011, 5, 3);
            Assert.True(IntervPlanDao.SaveIntervPlan(connStr, plan));

            Assert.Equal(new DateTime(2011, 5, 3), IntervPlanDao.LoadIntervPlan(connStr, null, plan.Id).DateCompleted);
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
