/*
 * Checks that the demo provider accepts MS Access options only once a query handler is set. It
 * also checks how GenerateFilterStrForSelectingTestResults builds a test-results filter with that
 * handler's date wrapper.
 */
using System;
using System.Collections.Generic;
using SpirolaDataProviderBase.DB;
using SpirolaDataProviderDemo.SpirolaDataProvider;
using Xunit;

public class DataProviderBaseTests
{
    [Fact]
    public void TheDemoProviderTakesAnAccessConnectionWithItsQueryHandler_WhoseTestResultsFilterQuotesIdsAndDates()
    {
        var options = DBConnectionOptions.CreateMSAccessDBConnOptions("demo.mdb");
        var provider = new Provider();
        Assert.False(provider.ConnectionTypeIsSupported(options));
        // The host sets the handler when it connects, as SpirolaDBConnection does for MS Access.
        options.DbmsQueryHandler = new MSAccess_DBMSQueryHandler();
        Assert.True(provider.ConnectionTypeIsSupported(options));

        var start = new DateTime(2001, 2, 3);
        // Ids are joined with OR without quotes around them, and the apostrophe in O'Neil is
        // doubled. The start date is wrapped in # in the current culture's short date form, with
        // no upper bound since the end is null.
        string filter = HelperDBFunctions.GenerateFilterStrForSelectingTestResults(
            "Participants.Id", "TestDate", string.Empty, options.DbmsQueryHandler.DateTypeValuesWrapper,
            new List<string> { "1", "O'Neil" }, start, null);

        Assert.Equal("((Participants.Id=1 OR Participants.Id=O''Neil) AND TestDate >= #"
            + start.ToShortDateString() + "#)", filter);
    }
}
