using System;
using System.Data.OleDb;
using System.IO;
using Base_Lib.DB;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using SpirolaDataProviderBase.DB;
using Xunit;
using TestResultsColumn = CYLADOR.SpirometryData.SpirometryDBInfo.TestResultsColumn;

namespace Spirola.Tests.Core
{
    /// <summary>
    /// A spirometry table in an MS Access file (the stand-in) loaded the way the open-dataset
    /// screen loads it: SpirolaDBConnection, then SpirometryDBInfo.LoadData.
    /// </summary>
    [Collection("Program settings")]
    public class SpirometryDBInfoTests : IDisposable
    {
        private readonly string _dataHome = Path.Combine(Path.GetTempPath(), "spirola-load-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string _dbFilePath = Path.GetTempFileName();

        public SpirometryDBInfoTests()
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

        /// <summary>
        /// Participant 7 loses 50 ml of FEV1 and 40 ml of FVC a year over eight years; 8 loses 150 ml
        /// of FEV1 a year over eight years; 9 has a race the input format does not know.
        /// </summary>
        private SpirometryDBInfo LoadSpirometryTable()
        {
            DBConnectionOptions options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
            using (OleDbConnection setup = new OleDbConnection(options.ConnectionString))
            {
                setup.Open();
                new OleDbCommand("CREATE TABLE Spirometry (ID TEXT(20), First_Name TEXT(50), Last_Name TEXT(50), Sex TEXT(1), Race TEXT(20), " +
                    "BirthDate DATETIME, Height SINGLE, FEV1 LONG, FVC LONG, TestDate DATETIME)", setup).ExecuteNonQuery();
                OleDbCommand insert = new OleDbCommand("INSERT INTO Spirometry VALUES (@ID, @First, @Last, @Sex, @Race, @BirthDate, @Height, @FEV1, @FVC, @TestDate)", setup);
                foreach (object[] row in new object[][] {
                    new object[] { "7", "Al", "Carter", "M", "White", new DateTime(1960, 1, 1), 70f, 4000, 5000, new DateTime(2000, 1, 1) },
                    new object[] { "7", "Al", "Carter", "M", "White", new DateTime(1960, 1, 1), 70f, 3900, 4920, new DateTime(2002, 1, 1) },
                    new object[] { "7", "Al", "Carter", "M", "White", new DateTime(1960, 1, 1), 70f, 3800, 4840, new DateTime(2004, 1, 1) },
                    new object[] { "7", "Al", "Carter", "M", "White", new DateTime(1960, 1, 1), 70f, 3700, 4760, new DateTime(2006, 1, 1) },
                    new object[] { "7", "Al", "Carter", "M", "White", new DateTime(1960, 1, 1), 70f, 3600, 4680, new DateTime(2008, 1, 1) },
                    new object[] { "8", "Bea", "Doe", "F", "Black", new DateTime(1960, 6, 1), 64f, 3600, 4200, new DateTime(1999, 6, 1) },
                    new object[] { "8", "Bea", "Doe", "F", "Black", new DateTime(1960, 6, 1), 64f, 3000, 4150, new DateTime(2003, 6, 1) },
                    new object[] { "8", "Bea", "Doe", "F", "Black", new DateTime(1960, 6, 1), 64f, 2400, 4100, new DateTime(2007, 6, 1) },
                    new object[] { "9", "Cy", "Roe", "M", "Martian", new DateTime(1965, 2, 1), 68f, 3500, 4300, new DateTime(2006, 5, 1) } })
                {
                    insert.Parameters.Clear();
                    foreach (object value in row)
                        insert.Parameters.AddWithValue("@p" + insert.Parameters.Count, value);
                    insert.ExecuteNonQuery();
                }
            }

            SpirometryDBInfo spirometryDBInfo = new SpirometryDBInfo();
            SpirolaDBConnection connection = SpirolaDBConnection.OpenSpirolaDBConnection(options, SpirolaDBConnection.DatabaseType.SpirometryDB, true, false, false, true);
            try
            {
                spirometryDBInfo.LoadData(false, new SpirometryDBInfo.LoadSpirometryDataArgs(connection, false, null, null, null, null,
                    new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "Spirometry", null)));
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(connection);
            }
            return spirometryDBInfo;
        }

        [Fact]
        public void LoadingATableMakesTheParticipantsWithTheirTests()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();

            Assert.Equal(SpirometryDBInfo.DataLoadStatus.DataLoaded, spirometryDBInfo.SpirometryDataLoadStatus);
            ParticipantsList all = spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList);
            Assert.Equal(3, all.Count);

            ParticipantInfo al = spirometryDBInfo.FindParticipantInfo(false, "7");
            Assert.Equal("Al Carter", al.GenerateParticipantName());
            Assert.Equal(Sex.Male, al.ParticipantSex);
            Assert.Equal(Race.White, al.ParticipantRace);
            Assert.Equal(5, al.NumOfTests);
            Assert.Equal(new DateTime(2008, 1, 1), al.GetTestResult(4).TestDate);
            Assert.Equal(4680f, al.GetTestResult(4).FVC);
            Assert.Equal(177.8f, al.Height, 1);

            ParticipantInfo bea = spirometryDBInfo.FindParticipantInfo(false, "8");
            Assert.Equal(Race.Black, bea.ParticipantRace);
            Assert.Equal(3, bea.NumOfTests);
            Assert.False(bea.HasInvalidColumnValues);
        }

        [Fact]
        public void AParticipantsStatisticsGiveTheDeclinesFromTheRegressionOnAge()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            ParticipantInfo.ParticipantInfoStatistics statistics = new ParticipantInfo.ParticipantInfoStatistics(true);
            statistics.SetParticipantInfo(spirometryDBInfo.FindParticipantInfo(false, "7"), true);

            Assert.Equal(5, statistics.NumOfTestsIncludedInAnalysis);
            Assert.Equal(8f, statistics.NumOfYearsBetweenFirstAndLastTests, 2);
            Assert.True(statistics.LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly);
            Assert.Equal(-50f, statistics.LinearRegressionEngine_FEV1_Age.RegrFunctionSlope, 1);
            Assert.Equal(6000f, statistics.LinearRegressionEngine_FEV1_Age.RegrFunctionIntercept, 0);
            Assert.Equal(3750f, statistics.LinearRegressionEngine_FEV1_Age.GetPredictedVarValueAt(45), 0);
            Assert.Equal(-40f, statistics.LinearRegressionEngine_FVC_Age.RegrFunctionSlope, 1);
            Assert.Equal(4000f, statistics.MaxValidFEV1);
            Assert.Equal(4680f, statistics.MinValidFVC);
            // The relative regression divides by the base FEV1: the first test's, as the second is lower.
            Assert.Equal(-50f / 4000f, statistics.LinearRegressionEngine_FEV1_Age_Rel.RegrFunctionSlope, 4);
        }

        [Fact]
        public void TheRiskListHoldsTheParticipantWithAnExcessiveDecline()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions,
                SpirometryDBInfo.RiskListAnalysis.RiskListFilters.EXCESSIVE_SLOPE_FILTER);
            ParticipantsList inRiskList = spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.CurrentParticipantsList);

            Assert.Single(inRiskList);
            Assert.Equal("8", inRiskList[0].Id);
            Assert.True((inRiskList[0].Obstructions & ParticipantInfo.ParticipantObstructions.ExcessiveSlope_SET_MASK) != 0);
            Assert.Equal(ParticipantInfo.ParticipantObstructions.NoObstructions, spirometryDBInfo.FindParticipantInfo(false, "7").Obstructions);
        }

        [Fact]
        public void AParticipantWithAnUnknownRaceIsListedWithTheInvalidData()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            ParticipantInfo cy = spirometryDBInfo.FindParticipantInfo(false, "9");

            Assert.Equal(Race.Unknown, cy.ParticipantRace);
            Assert.False(cy.IsColumnValueValid(TestResultsColumn.Race));
            Assert.True(cy.HasInvalidRequiredColumnValues);

            spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithInvalidData);
            ParticipantsList invalid = spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.CurrentParticipantsList);
            Assert.Single(invalid);
            Assert.Same(cy, invalid[0]);
        }
    }
}
