/*
 * Tests the Participants menu groups and the risk-list filters on a temporary Access file holding
 * a SPIROLA_Full table with seven test rows for four participants. The constructor points
 * XDG_DATA_HOME at a fresh folder and loads new Settings as current, and Dispose undoes both.
 * LoadDataset fills the table with OLE DB and loads it into a SpirometryDBInfo.
 * ConfigureParticipants then picks the group that GetParticipantsList returns. The class is its
 * own filter user: each filter run first clears _reportRecords and then appends every kept company
 * id, so the list holds only the latest filter's result.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using Base_Lib.DB;
using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using SpirolaDataProviderBase.DB;
using Xunit;
using RiskListFilters = CYLADOR.SpirometryData.SpirometryDBInfo.RiskListAnalysis.RiskListFilters;

/// <summary>
/// The Participants menu's groups and the risk list as the risk-list report builds it: the opened
/// dataset's risk list, then the report's filter handing each kept participant to its data source
/// (here this class). The IDs are
/// text, so the list runs in text order ("25" before "3").
/// </summary>
[Collection("Program settings")]
public class RiskListTests : IDisposable, RiskListAnalysisFilterUser
{
    readonly string _dataHome = Path.Combine(Path.GetTempPath(), "program-settings-" + Guid.NewGuid().ToString("N"));
    readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    /// <summary>
    /// GetTempFileName creates a unique empty file, and Dispose deletes it.
    /// </summary>
    readonly string _dbFilePath = Path.GetTempFileName();
    readonly List<string> _reportRecords = new List<string>();

    public RiskListTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        Base_Lib.Settings.Settings.SetAndLoadCurrSettings(new Settings(), false);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldDataHome);
        if (Directory.Exists(_dataHome))
            Directory.Delete(_dataHome, true);
        File.Delete(_dbFilePath);
    }

    void RiskListAnalysisFilterUser.OnRiskListAnalysisFilterInitialize()
    {
        // Clearing here makes every FilterRiskListParticipants call start from an empty list.
        _reportRecords.Clear();
    }

    void RiskListAnalysisFilterUser.OnNewParticipantToBeAddedToFilter(ParticipantInfo participantInfo)
    {
        _reportRecords.Add(participantInfo.Id_Company);
    }

    /// <summary>1 is healthy; 3 has a low FEV1 and FEV1/FVC ratio; 25 a low FEV1 and FVC with a normal ratio; 4 an FEV1 that is no value.</summary>
    SpirometryDBInfo LoadDataset()
    {
        DBConnectionOptions options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
        using (var setup = new OleDbConnection(options.ConnectionString))
        {
            setup.Open();
            new OleDbCommand("CREATE TABLE SPIROLA_Full (ID TEXT(20), Sex TEXT(1), Race TEXT(20), BirthDate DATETIME, Height SINGLE, FEV1 LONG, FVC LONG, TestDate DATETIME)", setup).ExecuteNonQuery();
            // Participants 1, 3 and 25 have two tests each, in 2000 and 2005, and 4 has one. For
            // example, 3's first test gives 1200 of 4500, a ratio of about 0.27, while 25's gives
            // 2500 of 2900, about 0.86.
            foreach (string row in new[] {
                "'1','F','White',#5/17/1960#,65,3100,4000,#3/4/2000#", "'1','F','White',#5/17/1960#,65,3000,3900,#3/4/2005#",
                "'3','M','White',#1/2/1950#,69,1200,4500,#3/4/2000#", "'3','M','White',#1/2/1950#,69,1000,4400,#3/4/2005#",
                "'25','M','White',#1/2/1955#,71,2500,2900,#3/4/2000#", "'25','M','White',#1/2/1955#,71,2400,2800,#3/4/2005#",
                "'4','F','White',#1/2/1970#,63,-2,3500,#3/4/2000#" })
                new OleDbCommand("INSERT INTO SPIROLA_Full VALUES (" + row + ")", setup).ExecuteNonQuery();
        }

        SpirolaDBConnection connection = SpirolaDBConnection.OpenSpirolaDBConnection(options, SpirolaDBConnection.DatabaseType.SpirometryDB, true, true);
        try
        {
            var spirometryDBInfo = new SpirometryDBInfo();
            spirometryDBInfo.LoadData(false, new SpirometryDBInfo.LoadSpirometryDataArgs(connection, false, null, null, null, null,
                new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "SPIROLA_Full", null)));
            return spirometryDBInfo;
        }
        finally
        {
            // The connection is closed in finally even when loading throws. The loaded data stays
            // in spirometryDBInfo.
            SpirolaDBConnection.CloseConnection(connection);
        }
    }

    static string[] ShownParticipants(SpirometryDBInfo spirometryDBInfo)
    {
        var ids = new List<string>();
        // CurrentParticipantsList holds whatever group the last ConfigureParticipants call chose.
        foreach (ParticipantInfo participantInfo in spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.CurrentParticipantsList))
            ids.Add(participantInfo.Id_Company);
        return ids.ToArray();
    }

    [Fact]
    public void TheParticipantsMenuShowsThoseWithInvalidDataThoseInTheRiskListAndAllAgain()
    {
        SpirometryDBInfo spirometryDBInfo = LoadDataset();
        // Only participant 4, whose FEV1 is no value, is in the invalid-data group.
        spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithInvalidData);
        Assert.Equal(new[] { "4" }, ShownParticipants(spirometryDBInfo));
        // The obstruction group with NO_FILTER shows the whole risk list, 25 and 3. Healthy 1 and
        // invalid 4 are left out.
        spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions, RiskListFilters.NO_FILTER);
        Assert.Equal(new[] { "25", "3" }, ShownParticipants(spirometryDBInfo));
        // Switching back to all participants shows all four again, so the earlier groups removed
        // nobody for good.
        spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants);
        Assert.Equal(new[] { "1", "25", "3", "4" }, ShownParticipants(spirometryDBInfo));
    }

    [Fact]
    public void TheRiskListHoldsTheParticipantsBelowTheLowerLimitsAndEachFilterKeepsItsOwn()
    {
        SpirometryDBInfo spirometryDBInfo = LoadDataset();
        spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions, RiskListFilters.NO_FILTER);
        Assert.Equal(new[] { "25", "3" }, ShownParticipants(spirometryDBInfo));

        // Both risk-list participants have low FEV1 values: 2500 and 2400 for 25, and 1200 and
        // 1000 for 3.
        spirometryDBInfo.RiskListAnalysisEngine.FilterRiskListParticipants(RiskListFilters.FEV1_BELOW_LLN_FILTER, this);
        Assert.Equal(new[] { "25", "3" }, _reportRecords);
        // Only 25 is kept, with FVC values of 2900 and 2800. Participant 3's FVC values of 4500
        // and 4400 are not low.
        spirometryDBInfo.RiskListAnalysisEngine.FilterRiskListParticipants(RiskListFilters.FVC_BELOW_LLN_FILTER, this);
        Assert.Equal(new[] { "25" }, _reportRecords);
        // Only 3 is kept, whose FEV1/FVC ratio is low, while 25's ratio is normal.
        spirometryDBInfo.RiskListAnalysisEngine.FilterRiskListParticipants(RiskListFilters.FEV1_FVC_RATIO_BELOW_LLN_FILTER, this);
        Assert.Equal(new[] { "3" }, _reportRecords);
        // Neither risk-list participant passes the excessive-slope filter, so the list stays
        // empty.
        spirometryDBInfo.RiskListAnalysisEngine.FilterRiskListParticipants(RiskListFilters.EXCESSIVE_SLOPE_FILTER, this);
        Assert.Empty(_reportRecords);
    }
}
