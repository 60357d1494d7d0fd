using System.Linq;
using SPIROLA_Lib.Worksite;
using Xunit;

[Collection("Program settings")]
public class WorksitesDataSourceTests
{
    /// <summary>
    /// The list of requests binds its worksite column when it opens; a worksite added afterwards in the
    /// Worksites dialog is offered there (and in the dialog's own list) without a new data source.
    /// </summary>
    [Fact]
    public void AWorksiteAddedAfterTheListIsBoundIsOfferedAfterTheNoWorksiteEntry()
    {
        Worksite.Worksites.Clear();
        var requestsColumn = new WorksitesDataSource(true);
        var dialogList = new WorksitesDataSource(false);
        Worksite.Worksites.Add(new Worksite(5, "Paint shop", ""));
        Worksite.Worksites.Add(new Worksite(6, "Assembly", ""));

        Assert.Equal(new long?[] { null, 6, 5 }, requestsColumn.Select(w => w.WorksiteIdValue));
        Assert.Equal(new[] { "Assembly", "Paint shop" }, dialogList.Select(w => w.WorksiteName));
        Worksite.Worksites.Clear();
        Assert.Single(requestsColumn);
    }
}
