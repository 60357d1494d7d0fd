/*
 * Loads a small spirometry table, written into an MS Access file over OleDb, through
 * SpirolaDBConnection and SpirometryDBInfo.LoadData. The tests then check participants, filters,
 * per-participant and group statistics, reference-equation limits, the risk list, a plug-in data
 * provider and the reloading of new tests. The constructor makes a fresh default Settings current
 * for each test, so changes a test makes to the current settings end with that instance. Static
 * start parameters are reset by the test that sets them. The shared collection name keeps these
 * tests from running at the same time as the settings tests, which change the same current
 * settings and environment variable. The dialog tests drive modal forms from a WinForms timer that
 * acts once the form is open.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Base_Lib.DB;
using CYLADOR.OpenDatasetForms;
using CYLADOR.ReferenceEq;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using SpirolaDataProviderBase.DB;
using Xunit;
using SpirolaDataProviders = CYLADOR.SpirolaSettings.SpirolaDataProviders;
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
        /// <summary>
        /// The plug-in test also puts its providers folder under this path, so Dispose removes it
        /// with everything else.
        /// </summary>
        private readonly string _dataHome = Path.Combine(Path.GetTempPath(), "spirola-load-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        /// <summary>
        /// Path.GetTempFileName creates an empty file and returns its path. The tables are written
        /// at that path, and Dispose deletes the file.
        /// </summary>
        private readonly string _dbFilePath = Path.GetTempFileName();

        public SpirometryDBInfoTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
            // xUnit creates a new class instance for each test, so every test starts with its own
            // default Settings as the current one.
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
        /// of FEV1 a year over eight years; 9 has a race the input format does not know; 10 has none, and loses 600 ml of FEV1 in two years.
        /// </summary>
        private SpirometryDBInfo LoadSpirometryTable(ParticipantsSelectorOnDataLoad participantsSelector = null)
        {
            // The same options serve the setup connection and SpirolaDBConnection, so both reach
            // the one file.
            DBConnectionOptions options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
            using (OleDbConnection setup = new OleDbConnection(options.ConnectionString))
            {
                setup.Open();
                // Race is nullable text, so one participant can have no race and another can have
                // a value the input format does not list.
                new OleDbCommand("CREATE TABLE Spirometry (ID TEXT(20), First_Name TEXT(50), Last_Name TEXT(50), Sex TEXT(1), Race TEXT(20), " +
                    "BirthDate DATETIME, Height SINGLE, FEV1 LONG, FVC LONG, TestDate DATETIME)", setup).ExecuteNonQuery();
                // OleDb binds parameters by position, not by name. The names added below only need
                // to be distinct, and the values must follow the table's column order.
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
                    new object[] { "9", "Cy", "Roe", "M", "Martian", new DateTime(1965, 2, 1), 68f, 3500, 4300, new DateTime(2006, 5, 1) },
                    new object[] { "10", "Di", "Fox", "F", DBNull.Value, new DateTime(1970, 3, 1), 62f, 2800, 3300, new DateTime(2005, 1, 1) },
                    new object[] { "10", "Di", "Fox", "F", DBNull.Value, new DateTime(1970, 3, 1), 62f, 2200, 3250, new DateTime(2006, 12, 1) } })
                {
                    // AddWithValue appends, so the previous row's parameters are cleared before
                    // each row. The running count then names them @p0, @p1 and so on.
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
                // The second argument of LoadSpirometryDataArgs is false for a first load; the
                // reload test passes true. A selector, when given, limits which participants are
                // kept, as the dataset filter test shows.
                spirometryDBInfo.LoadData(false, new SpirometryDBInfo.LoadSpirometryDataArgs(connection, false, participantsSelector, null, null, null,
                    new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "Spirometry", null)));
            }
            finally
            {
                // Closing in finally releases the file even if LoadData throws. The loaded
                // participants stay in spirometryDBInfo after the close, which every test relies
                // on.
                SpirolaDBConnection.CloseConnection(connection);
            }
            return spirometryDBInfo;
        }

        /// <summary>
        /// Eleven rows with four distinct IDs give four participants, each holding its own rows as
        /// tests. GetTestResult is zero-based, so index 4 is participant 7's fifth and last test.
        /// </summary>
        [Fact]
        public void LoadingATableMakesTheParticipantsWithTheirTests()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();

            Assert.Equal(SpirometryDBInfo.DataLoadStatus.DataLoaded, spirometryDBInfo.SpirometryDataLoadStatus);
            ParticipantsList all = spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList);
            Assert.Equal(4, all.Count);

            ParticipantInfo al = spirometryDBInfo.FindParticipantInfo(false, "7");
            Assert.Equal("Al Carter", al.GenerateParticipantName());
            Assert.Equal(Sex.Male, al.ParticipantSex);
            Assert.Equal(Race.White, al.ParticipantRace);
            Assert.Equal(5, al.NumOfTests);
            Assert.Equal(new DateTime(2008, 1, 1), al.GetTestResult(4).TestDate);
            Assert.Equal(4680f, al.GetTestResult(4).FVC);
            // Height is stored as 70 and comes back in centimetres: 70 × 2.54 = 177.8, compared to
            // one decimal place.
            Assert.Equal(177.8f, al.Height, 1);

            ParticipantInfo bea = spirometryDBInfo.FindParticipantInfo(false, "8");
            Assert.Equal(Race.Black, bea.ParticipantRace);
            Assert.Equal(3, bea.NumOfTests);
            Assert.False(bea.HasInvalidColumnValues);
        }

        [Fact]
        public void AStartWithAParticipantIdLoadsOnlyThatParticipant()
        {
            // As Program.Main does with the argument ParticipantId=8.
            Settings.StartParameters.ParticipantId = "8";
            // The id is static state read at load time, so only participant 8 with its three tests
            // is loaded.
            try
            {
                ParticipantsList all = LoadSpirometryTable().GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList);
                Assert.Single(all);
                Assert.Equal("8", all[0].Id);
                Assert.Equal(3, all[0].NumOfTests);
            }
            finally
            {
                // Clearing in finally keeps a failed assertion from leaving the id set, which
                // would make later tests in the collection load a single participant.
                Settings.StartParameters.ParticipantId = string.Empty;
            }
        }

        /// <summary>
        /// Participant 7's first test falls exactly on FirstTestRange_Start and is kept, so the
        /// start of that range is inclusive. Its last test, a year after LastTestRange_Start, is
        /// kept with no range end set.
        /// </summary>
        [Fact]
        public void TheDatasetFilterKeepsTheParticipantsWhoseFirstAndLastTestsAreInItsRanges()
        {
            Settings.DatasetFilter filter = new Settings.DatasetFilter();
            filter.SetUseFirstLastTestRange(true, false);
            filter.FirstTestRange_Start = new DateTime(2000, 1, 1);
            filter.LastTestRange_Start = new DateTime(2007, 1, 1);

            // 8's first test (1999) and 9's and 10's last tests (2006) are out of the ranges.
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable(new ParticipantsSelector_FirstLastTestDateRange(filter));

            ParticipantsList all = spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList);
            Assert.Single(all);
            Assert.Equal("7", all[0].Id);
            Assert.Equal(5, all[0].NumOfTests);
        }

        [Fact]
        public void TheSubsetDialogKeepsTheModeOfTheFilterItIsGiven()
        {
            // The open-database screen's own copy asks for the subset; the program's filter still
            // takes the whole data set. The user clicks Ok.
            Settings.DatasetFilter filter = new Settings.DatasetFilter();
            filter.SetUseFirstLastTestRange(true, false);
            // A System.Windows.Forms.Timer raises Tick through the thread's message loop. The
            // handler therefore runs while the dialog call below pumps messages, and acts as the
            // user's click.
            using (Timer user = new Timer { Interval = 100 })
            {
                user.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        if (form is FilterSelectedDatasetForm && !form.InvokeRequired)
                        {
                            // The timer is stopped first so a later tick cannot click again on a
                            // form that is already closing.
                            user.Stop();
                            ((Button)form.Controls.Find("button_Ok", true)[0]).PerformClick();
                            return;
                        }
                };
                user.Start();
                FilterSelectedDatasetForm.ShowFilterSelectedDatasetForm(filter);
            }

            // Clicking Ok with nothing changed is asserted to leave the mode set before the dialog
            // as it was.
            Assert.True(filter.UseFirstLastTestRange);
        }

        [Fact]
        public void ClearingTheEmptyThirdValueOfARaceInTheInputFormatDialogKeepsItsValues()
        {
            // A race has two values by default; the user clears the empty Value 3 cell of the first.
            Settings.InputDataFormat inputDataFormat = new Settings.InputDataFormat();
            // The dialog edits a copy, so the test does not change the current settings' input
            // format.
            inputDataFormat.CopyFrom(Settings.CurrSettings.DbSettings.InputDataFormat);
            SelectInputDataFormatForm.DataGridView_Races.RaceDatasourceObject race = null;
            Exception thrown = null;
            using (Timer user = new Timer { Interval = 100 })
            {
                user.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        if (form is SelectInputDataFormatForm && !form.InvokeRequired)
                        {
                            user.Stop();
                            // The first row of the races grid's data source is kept in race so its
                            // values can be checked after the form closes.
                            race = ((SelectInputDataFormatForm.DataGridView_Races)form.Controls.Find("dataGridView_Races", true)[0]).DataSource[0];
                            // An exception from the assignment is stored in thrown and checked
                            // after the dialog returns. The form is closed either way so the
                            // dialog call can return.
                            try { race.ColValue_3 = ""; }
                            catch (ArgumentOutOfRangeException e) { thrown = e; }
                            form.Close();
                            return;
                        }
                };
                user.Start();
                SelectInputDataFormatForm.ShowSelectInputDataFormatForm(inputDataFormat);
            }

            Assert.Null(thrown);
            // Clearing the empty third value must not blank the second one.
            Assert.NotEqual(string.Empty, race.ColValue_2);
        }

        /// <summary>
        /// Participant 7's FEV1 falls 100 ml every two years from age 40 to 48. Regression on age
        /// gives slope −50 and intercept 4000 + 50 × 40 = 6000, predicting 6000 − 50 × 45 = 3750 at
        /// 45. FVC falls 80 ml every two years, giving slope −40. The relative slope is −50 / 4000
        /// = −0.0125.
        /// </summary>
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
            // The largest valid FEV1 is the first test's 4000 and the smallest valid FVC is the
            // last test's 4680.
            Assert.Equal(4000f, statistics.MaxValidFEV1);
            Assert.Equal(4680f, statistics.MinValidFVC);
            // The relative regression divides by the base FEV1: the first test's, as the second is lower.
            Assert.Equal(-50f / 4000f, statistics.LinearRegressionEngine_FEV1_Age_Rel.RegrFunctionSlope, 4);
        }

        [Fact]
        public void GroupStatisticsGiveTheYearlyMeansAndTheMeanSlope()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            // All participants are selected before DataStatistics is read.
            spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants);
            SpirometryDBInfo.SpirometryDataStatistics statistics = spirometryDBInfo.DataStatistics;

            // The mean of 7's and 8's regression slopes (9 has one test, 10 two years of tests).
            Assert.Equal(2, statistics.NumOfMeanGroupSlopeElements);
            // The mean of −50 (participant 7) and −150 (participant 8) is −100. For FVC,
            // participant 8 gives (4200 − 4100) / 8 = −12.5, and the mean with −40 is −26.25.
            Assert.Equal(-100f, statistics.MeanGroupSlope, 1);
            Assert.Equal((-40f - 12.5f) / 2, statistics.MeanGroupSlope_FVC, 1);
            // 9's test (invalid race) stays out of the group analysis.
            Assert.Equal(10, statistics.NumOfTestsInAnalysis);
            // This year holds participant 7's fourth test and participant 10's second, so two
            // tests with mean (3700 + 2200) / 2 = 2950.
            Assert.Equal(2, statistics.GetStatisticsForSpecificYear(2006).NumOfTests);
            // The overall check that follows uses nine yearly means summing to 30050, about
            // 3338.9, while the plain mean of the ten tests would be 3300, so the two methods are
            // told apart.
            Assert.Equal((3700f + 2200) / 2, statistics.GetStatisticsForSpecificYear(2006).MeanFEV1, 0);
            // The overall mean is the mean of the yearly means.
            Assert.Equal((3600f + 4000 + 3900 + 3000 + 3800 + 2800 + 2950 + 2400 + 3600) / 9, statistics.MeanFEV1, 0);
        }

        [Fact]
        public void TheLowerLimitsOfNormalComeFromTheSelectedReferenceEquations()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            ParticipantInfo al = spirometryDBInfo.FindParticipantInfo(false, "7");
            ReferenceEquations_All referenceEquations = Settings.CurrSettings.ReferenceEquations;
            ParticipantInfo.ParticipantInfoStatistics statistics = new ParticipantInfo.ParticipantInfoStatistics(false);

            // SetParticipantInfo is run again after each change of SelectedReferenceEquationType,
            // so the LLN reflects the selection at the time of the call.
            foreach (ReferenceEquationsType selected in new[] { ReferenceEquationsType.USPopulation, ReferenceEquationsType.EuropeanPopulation })
            {
                referenceEquations.SelectedReferenceEquationType = selected;
                statistics.SetParticipantInfo(al, true);

                // At the last test (age 48, 70 in = 177.8 cm).
                Assert.Equal(referenceEquations.CurrReferenceEquations.CalculateValue(ReferenceEquations.PredictedValueTypes.LLN, TestType.FEV1, Race.White, Sex.Male, 48, 177.8f),
                    statistics.LowerConfLimit_LLN_FEV1, 0);
            }
            // After the loop the European equations are still selected. Their LLN differing from
            // the Hankinson value shows the limit is not taken from Hankinson whatever the
            // selection.
            Assert.NotEqual(referenceEquations.ReferenceEqs_Hankinson.CalculateValue(ReferenceEquations.PredictedValueTypes.LLN, TestType.FEV1, Race.White, Sex.Male, 48, 177.8f),
                statistics.LowerConfLimit_LLN_FEV1, 0);
        }

        [Fact]
        public void TheLongitudinalLimitFollowsTheWithinPersonVariationSetting()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            ParticipantInfo al = spirometryDBInfo.FindParticipantInfo(false, "7");
            ParticipantInfo.ParticipantInfoStatistics statistics = new ParticipantInfo.ParticipantInfoStatistics(false);
            // The regression value at 48 is 6000 − 50 × 48 = 3600, and 4000 is the first test's
            // FEV1. The half-width is 0.04 × 4000 × 1.645 × √2 ≈ 372.2, so the lower limit is
            // about 3227.8. With 0.05 the half-width is about 465.3, giving about 3134.7 and
            // 4065.3.
            float sqrt2 = (float)Math.Sqrt(2);

            // Eight years of tests: the FEV1 regression line (4000 ml at 40, -50 ml a year) is the
            // centre, SIGMAwr (0.04 by default) of the base value times 1.645 * sqrt(2) the
            // half-width. The FVC limits do not replace them.
            statistics.SetParticipantInfo(al, true);
            Assert.Equal(3600f - 0.04f * 4000 * 1.645f * sqrt2, statistics.Lower95PercConfLimitAtLastTestAge, 0);

            // The change goes to this test's own Settings instance and takes effect only when
            // SetParticipantInfo runs again.
            Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr = 0.05;
            statistics.SetParticipantInfo(al, true);
            Assert.Equal(3600f - 0.05f * 4000 * 1.645f * sqrt2, statistics.Lower95PercConfLimitAtLastTestAge, 0);
            Assert.Equal(3600f + 0.05f * 4000 * 1.645f * sqrt2, statistics.Upper95PercConfLimitAtLastTestAge, 0);
        }

        [Fact]
        public void TheRiskListHoldsTheParticipantWithAnExcessiveDecline()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            // Only participant 8 loses 150 ml a year. Participant 7 at −50 carries no flag, and
            // participant 10, with 600 ml lost in under two years, is not listed either.
            spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions,
                SpirometryDBInfo.RiskListAnalysis.RiskListFilters.EXCESSIVE_SLOPE_FILTER);
            ParticipantsList inRiskList = spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.CurrentParticipantsList);

            Assert.Single(inRiskList);
            Assert.Equal("8", inRiskList[0].Id);
            // Obstructions is tested with a bitwise AND against the mask, so other flags set
            // alongside it do not affect the check.
            Assert.True((inRiskList[0].Obstructions & ParticipantInfo.ParticipantObstructions.ExcessiveSlope_SET_MASK) != 0);
            Assert.Equal(ParticipantInfo.ParticipantObstructions.NoObstructions, spirometryDBInfo.FindParticipantInfo(false, "7").Obstructions);
        }

        [Fact]
        public void AParticipantWithAnUnknownRaceIsListedWithTheInvalidData()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            // Participant 9's race is outside the input format's list, so it becomes Race.Unknown
            // and is flagged invalid in a required column. It alone forms the invalid-data list,
            // as the same instance that FindParticipantInfo returns.
            ParticipantInfo cy = spirometryDBInfo.FindParticipantInfo(false, "9");

            Assert.Equal(Race.Unknown, cy.ParticipantRace);
            Assert.False(cy.IsColumnValueValid(TestResultsColumn.Race));
            Assert.True(cy.HasInvalidRequiredColumnValues);

            spirometryDBInfo.ConfigureParticipants(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithInvalidData);
            ParticipantsList invalid = spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.CurrentParticipantsList);
            Assert.Single(invalid);
            Assert.Same(cy, invalid[0]);

            // With no race in the data at all, the input format's default race is taken.
            ParticipantInfo di = spirometryDBInfo.FindParticipantInfo(false, "10");
            Assert.Equal(Race.White, di.ParticipantRace);
            Assert.True(di.IsColumnValueValid(TestResultsColumn.Race));
        }

        [Fact]
        public void TheDemoPlugInFoundInTheProvidersFolderLoadsTheDataset()
        {
            // The program's providers folder, holding the demo plug-in (004).
            string providersDir = Path.Combine(_dataHome, "Spirola Data Providers");
            Directory.CreateDirectory(providersDir);
            File.Copy(typeof(SpirolaDataProviderDemo.SpirolaDataProvider.Provider).Assembly.Location, Path.Combine(providersDir, "SpirolaDataProviderDemo.dll"));
            File.Copy(typeof(SpirolaDataProviderBase.ISpirolaDataProvider).Assembly.Location, Path.Combine(providersDir, "SpirolaDataProviderBase.dll"));
            // An assembly that names no provider class.
            File.Copy(typeof(AssmReferencedInSpirolaDataProviderDemo.Test).Assembly.Location, Path.Combine(providersDir, "NoProvider.dll"));
            Settings.SpirolaDatabaseSettings dbSettings = Settings.CurrSettings.DbSettings;
            dbSettings.SpirolaDataProviders.ProvidersHomeDirectory = providersDir;
            // The rescan reads ProvidersHomeDirectory, so the directory is set first.
            dbSettings.SpirolaDataProviders.RefreshRegisteredProviders();
            dbSettings.SpirolaDataProviders.SetSelectedDataProvider("SpirolaDataProviderDemo.dll");
            // Lung values in the TestResults rows below are written in litres, for example 3.0 for
            // an FEV1 of 3000 ml.
            dbSettings.InputDataFormat.LungFunctionUnits = Base_Lib.LungFunctionFormat.Liters;

            Assert.Equal(new[] { "NoProvider.dll", "SpirolaDataProviderDemo.dll" }, SpirolaDataProviders.RegisteredProviders.Keys);
            SpirolaDataProvider noProvider = SpirolaDataProviders.RegisteredProviders["NoProvider.dll"];
            // An assembly without SpirolaProviderClassAttribute makes loading return false and
            // records the reason in AssemblyLoadErrors.
            Assert.False(noProvider.LoadSpirolaDataProviderInfoFromAssembly(null));
            Assert.Contains("SpirolaProviderClassAttribute' is missing", noProvider.AssemblyLoadErrors);
            DBConnectionOptions options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
            using (OleDbConnection setup = new OleDbConnection(options.ConnectionString))
            {
                setup.Open();
                // Two tables linked by Id. Participants carry a middle initial and a height, and
                // test results carry two sets of FEV1 and FVC, quality letters and an operator.
                // Participant 1 has two tests and participant 2 has one.
                foreach (string sql in new[] {
                    "CREATE TABLE Participants (Id LONG, First_Name TEXT(50), Middle_Initial TEXT(1), Last_Name TEXT(50), Sex TEXT(1), Race TEXT(20), BirthDate DATETIME, Height SHORT)",
                    "CREATE TABLE TestResults (Id LONG, TestDate DATETIME, FEV1 SINGLE, FVC SINGLE, FEV12 SINGLE, FVC2 SINGLE, QFEV1 TEXT(1), QFVC TEXT(1), Oper TEXT(20))",
                    "INSERT INTO Participants VALUES (1, 'Ann', 'B', 'Carter', 'F', 'White', #5/17/1960#, 65)",
                    "INSERT INTO Participants VALUES (2, 'Ben', 'C', 'Doe', 'M', 'Black', #1/2/1955#, 70)",
                    "INSERT INTO TestResults VALUES (1, #3/4/2000#, 3.1, 4.2, 3.0, 4.1, 'A', 'A', 'op')",
                    "INSERT INTO TestResults VALUES (1, #3/4/2003#, 3.0, 4.1, 2.9, 4.0, 'A', 'A', 'op')",
                    "INSERT INTO TestResults VALUES (2, #3/4/2000#, 3.5, 4.6, 3.4, 4.5, 'A', 'B', 'op')" })
                    new OleDbCommand(sql, setup).ExecuteNonQuery();
            }

            // As the open-dataset screen does: the connection first, then the plug-in is loaded
            // for its options.
            SpirometryDBInfo spirometryDBInfo = new SpirometryDBInfo();
            SpirolaDataProvider demo = dbSettings.SpirolaDataProviders.SelectedDataProvider;
            SpirolaDBConnection connection = SpirolaDBConnection.OpenSpirolaDBConnection(options, SpirolaDBConnection.DatabaseType.SpirometryDB, true, false, false, true);
            try
            {
                // The plug-in is loaded with the same options as the open connection, and the
                // AssemblyLoadErrors text becomes the failure message.
                // ConnTypeIsSupportedByProvider then confirms the provider accepts this connection
                // type.
                Assert.True(demo.LoadSpirolaDataProviderInfoFromAssembly(options), demo.AssemblyLoadErrors);
                Assert.True(demo.ConnTypeIsSupportedByProvider);
                SpirometryDBInfo.DataProviderArgs providerArgs = new SpirometryDBInfo.DataProviderArgs(demo.LoadedDataProvider);
                spirometryDBInfo.LoadData(false, new SpirometryDBInfo.LoadSpirometryDataArgs(connection, false, null, null, null, null, providerArgs));
            }
            finally
            {
                // OnLoadingCompleted runs in finally, so the provider is told loading has ended
                // even when LoadData throws.
                demo.LoadedDataProvider.OnLoadingCompleted();
                SpirolaDBConnection.CloseConnection(connection);
            }

            Assert.Equal(SpirometryDBInfo.DataLoadStatus.DataLoaded, spirometryDBInfo.SpirometryDataLoadStatus);
            Assert.Equal(2, spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList).Count);
            ParticipantInfo ann = spirometryDBInfo.FindParticipantInfo(false, "1");
            // The middle initial column is joined into the name between first and last name.
            Assert.Equal("Ann B Carter", ann.GenerateParticipantName());
            Assert.Equal(Sex.Female, ann.ParticipantSex);
            Assert.Equal(2, ann.NumOfTests);
            // Liters in the dataset, milliliters in the program.
            Assert.Equal(3000f, ann.GetTestResult(1).FEV1, 0);
        }

        [Fact]
        public void ReloadingNewTestResultsAddsTodaysTestsToTheLoadedParticipants()
        {
            SpirometryDBInfo spirometryDBInfo = LoadSpirometryTable();
            // As the program does after each load: tests up to now are valid.
            Settings.RefreshSpirolaDBLoadedDate();
            DBConnectionOptions options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
            using (OleDbConnection setup = new OleDbConnection(options.ConnectionString))
            {
                setup.Open();
                // Only the birth date and test date are parameters, and positional binding makes
                // Parameters[1] the test date.
                OleDbCommand insert = new OleDbCommand("INSERT INTO Spirometry VALUES ('7', 'Al', 'Carter', 'M', 'White', @BirthDate, 70, 3550, 4640, @TestDate)", setup);
                insert.Parameters.AddWithValue("@BirthDate", new DateTime(1960, 1, 1));
                insert.Parameters.AddWithValue("@TestDate", DateTime.Today);
                // Two rows for participant 7 dated today are added: first with the date bound as a
                // DateTime, then again with the same date given as text.
                insert.ExecuteNonQuery();
                // A test at midnight in the plain text form, as sqlite3 writes it.
                insert.Parameters[1].Value = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
                insert.ExecuteNonQuery();
            }

            SpirolaDBConnection connection = SpirolaDBConnection.OpenSpirolaDBConnection(options, SpirolaDBConnection.DatabaseType.SpirometryDB, true, false, false, true);
            try
            {
                // The program reloads through the data set's own connection options.
                Settings.CurrSettings.DbSettings.DBConnectionOptions = connection.DatabaseInfo.DBConnectionOptions;
                // AllowsReloadNewTestResuls is read only after the options have been taken from
                // the open connection.
                Assert.True(spirometryDBInfo.AllowsReloadNewTestResuls);
                // The true second argument asks for new test results to be added to the
                // participants already loaded.
                spirometryDBInfo.LoadData(false, new SpirometryDBInfo.LoadSpirometryDataArgs(connection, true, null, null, null, null,
                    new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "Spirometry", null)));
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(connection);
            }

            // Only the tests from the reload mark (today) on are read again and added.
            ParticipantInfo al = spirometryDBInfo.FindParticipantInfo(false, "7");
            // The five original tests are kept once, plus the two rows added today, giving 7.
            // Index 6 is the last test, dated today, and the participant count stays at four.
            Assert.Equal(7, al.NumOfTests);
            Assert.Equal(DateTime.Today, al.GetTestResult(6).TestDate);
            Assert.Equal(4, spirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList).Count);
        }
    }
}
