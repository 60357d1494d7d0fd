/*
 * Adds, renames and deletes one worksite through WorksitesDAO in a fresh admin database. After
 * each change it reloads the static Worksite.Worksites collection from the database and reads the
 * state back from there.
 */
using System;
using System.IO;
using SPIROLA_Lib.Worksite;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class WorksitesDAOTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    [Fact]
    public void AWorksiteIsAddedModifiedAndDeletedInTheAdminDB()
    {
        var options = SpirolaSettings.CurrSettings.AdminDBConnectionOptions;
        // The worksite starts as "Foundry" with the description "Hall 2", and only the name is
        // changed below.
        var worksite = new Worksite(FoundryWorksiteId, "Foundry", "Hall 2");
        Assert.True(WorksitesDAO.InsertModifyDeleteWorksite(options, worksite, WorksitesDAO.OperationType.Insert));
        worksite.WorksiteName = "Foundry North";
        Assert.True(WorksitesDAO.InsertModifyDeleteWorksite(options, worksite, WorksitesDAO.OperationType.Modify));

        // LoadWorksites refills Worksite.Worksites from the database, so the asserts read stored
        // values rather than the object the test still holds.
        Assert.True(WorksitesDAO.LoadWorksites(options));
        Worksite loaded = Worksite.Worksites.TryGetValue(FoundryWorksiteId);
        Assert.Equal("Foundry North", loaded.WorksiteName);
        Assert.Equal("Hall 2", loaded.WorksiteDescription);

        Assert.True(WorksitesDAO.InsertModifyDeleteWorksite(options, worksite, WorksitesDAO.OperationType.Delete));
        Assert.True(WorksitesDAO.LoadWorksites(options));
        // After the delete and reload, TryGetValue gives null for the removed id.
        Assert.Null(Worksite.Worksites.TryGetValue(FoundryWorksiteId));
    }

    const long FoundryWorksiteId = 634123456789012345;
}
