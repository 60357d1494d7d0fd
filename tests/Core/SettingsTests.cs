/*
 * Checks that program settings survive a save and a fresh load. Each test saves through one
 * Settings instance made current with SetAndLoadCurrSettings. It then makes a second instance
 * current, which reads the file back, and asserts on that second instance. The constructor points
 * XDG_DATA_HOME, which .NET on Unix-like systems uses for the local application data folder, at a
 * folder unique to the test instance. Dispose restores the variable and removes that folder.
 */
using System;
using System.IO;
using Base_Lib.DB;
using CYLADOR.ReferenceEq;
using CYLADOR.SpirolaSettings;
using Xunit;
using ChartOptions = CYLADOR.SpirolaSettings.Settings.EvaluationChartOptions;

namespace Spirola.Tests.Core
{
    /// <summary>
    /// The program's settings file goes under the user's local application data folder; the tests
    /// point that folder at a temporary one. The settings are the program's one current instance,
    /// so the classes that set them run one after the other (one collection).
    /// </summary>
    [Collection("Program settings")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The "N" form of a new Guid gives 32 hex digits with no dashes, so each test instance
        /// gets its own folder name.
        /// </summary>
        private readonly string _dataHome = Path.Combine(Path.GetTempPath(), "spirola-settings-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the value from before
        /// the redirect. It is null when the variable was unset, and passing null back in Dispose
        /// removes the variable again.
        /// </summary>
        private readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public SettingsTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldDataHome);
            // Nothing here creates the folder, so the check keeps Directory.Delete from throwing
            // DirectoryNotFoundException when a test wrote nothing.
            if (Directory.Exists(_dataHome))
                Directory.Delete(_dataHome, true);
        }

        [Fact]
        public void SavedSettingsAreReadBackWithTheirValues()
        {
            Settings saved = new Settings();
            // The instance is made current before its values are changed, so the save below writes
            // this object's values.
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(saved, true);
            saved.CYLADOR_LLN_Params.RefRate = 33.5;
            saved.CYLADOR_LLN_Params.CustomLLN = true;
            saved.ReferenceEquations.SelectedReferenceEquationType = ReferenceEquationsType.EuropeanPopulation;
            saved.ChartOptions.IsIndividualFVC_Selected = false;
            saved.HeightTypeInUse = Base_Lib.Settings.Settings.HeightType.MEAN_HEIGHT;
            saved.DbSettings.SpirolaTableInfo = new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "Workers", "dbo");
            saved.SetAdminDbFilePath(Path.Combine(_dataHome, "Admin.mdb"), true);
            // SaveSettingsToAppConfig reports success as a bool. A false result would leave the
            // read-back below checking defaults rather than saved values.
            Assert.True(saved.SaveSettingsToAppConfig());

            Settings read = new Settings();
            // Making the second instance current is what reads the file back, and every assertion
            // below checks this instance, not the saved one.
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(read, true);

            Assert.Same(read, Settings.CurrSettings);
            Assert.Equal(33.5, read.CYLADOR_LLN_Params.RefRate);
            Assert.True(read.CYLADOR_LLN_Params.CustomLLN);
            Assert.Equal(ReferenceEquationsType.EuropeanPopulation, read.ReferenceEquations.SelectedReferenceEquationType);
            Assert.False(read.ChartOptions.IsIndividualFVC_Selected);
            // With only the individual FVC chart turned off before saving, the count of selected
            // individual charts read back is 3.
            Assert.Equal(3, read.ChartOptions.NumOfIndividualEvalChartsSelected);
            Assert.Equal(Base_Lib.Settings.Settings.HeightType.MEAN_HEIGHT, read.HeightTypeInUse);
            Assert.Equal("Workers", read.DbSettings.SpirolaTableInfo.TableName);
            Assert.Equal("dbo", read.DbSettings.SpirolaTableInfo.TableSchema);
            Assert.Equal(Path.Combine(_dataHome, "Admin.mdb"), read.AdminDbFilePath);
        }

        /// <summary>
        /// After saving, the test inserts an XML comment as the first child of
        /// /configuration/appSettings. A reader walking that node's children therefore meets a
        /// comment node before any entry, and RefRate still coming back as 33.5 shows the comment
        /// is passed over.
        /// </summary>
        [Fact]
        public void ACommentAmongTheSavedSettingsIsSkipped()
        {
            Settings saved = new Settings();
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(saved, true);
            saved.CYLADOR_LLN_Params.RefRate = 33.5;
            Assert.True(saved.SaveSettingsToAppConfig());
            var file = new System.Xml.XmlDocument();
            file.Load(saved.AppConfigFilePath);
            file.SelectSingleNode("/configuration/appSettings").PrependChild(file.CreateComment(" edited by hand "));
            file.Save(saved.AppConfigFilePath);

            Settings read = new Settings();
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(read, true);
            Assert.Equal(33.5, read.CYLADOR_LLN_Params.RefRate);
        }

        /// <summary>What the chart options and within-person variation forms set, read back by a new start.</summary>
        [Fact]
        public void CurvesAndWithinPersonVariationAreReadBackWhileGroupChartsStartAllShown()
        {
            Settings saved = new Settings();
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(saved, true);
            saved.ChartOptions.IsGroupFVCMeans_Selected = false;
            saved.ChartOptions.IsGroupWithinPersonVariationFVC_Selected = false;
            saved.ChartOptions.DisplayedCurves.FEV1_ACOEM = false;
            saved.CYLADOR_LLN_Params.SIGMAw = 150;
            saved.CYLADOR_LLN_Params.SIGMAwr_FVC = 0.05;
            Assert.True(saved.SaveSettingsToAppConfig());

            Settings read = new Settings();
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(read, true);
            // The mode and the single-chart type are set after loading, so the counts below depend
            // on the loaded group selection and not on these two values being saved.
            read.ChartOptions.CurrChartsMode = ChartOptions.ChartsMode.GroupEvalCharts;
            read.ChartOptions.GroupEvalChartTypeInSingleChartMode = ChartOptions.GroupEvalChartTypes.None;

            // The group charts' selection is not saved: every group chart is shown again.
            Assert.Equal(4, read.ChartOptions.NumOfEvalChartsToShow);
            Assert.True(read.ChartOptions.GroupEvalChartShouldBeShown(ChartOptions.GroupEvalChartTypes.FVC_Means));
            Assert.True(read.ChartOptions.GroupEvalChartShouldBeShown(ChartOptions.GroupEvalChartTypes.WithinPersonVariationFVC));
            // Choosing one group chart type for single-chart mode narrows the shown count from 4
            // to 1, and a chart of another type, such as FEV1 means, then reports false.
            read.ChartOptions.GroupEvalChartTypeInSingleChartMode = ChartOptions.GroupEvalChartTypes.WithinPersonVariation;
            Assert.Equal(1, read.ChartOptions.NumOfEvalChartsToShow);
            Assert.False(read.ChartOptions.GroupEvalChartShouldBeShown(ChartOptions.GroupEvalChartTypes.FEV1_Means));
            Assert.False(read.ChartOptions.DisplayedCurves.FEV1_ACOEM);
            Assert.Equal(150, read.CYLADOR_LLN_Params.SIGMAw);
            Assert.Equal(0.05, read.CYLADOR_LLN_Params.SIGMAwr_FVC);
            // Only SIGMAwr_FVC was changed before saving, so SIGMAwr must still hold its default;
            // the two values are saved and read separately.
            Assert.Equal(Settings.StatisticalCalcParameters.SIGMAwr_Default, read.CYLADOR_LLN_Params.SIGMAwr);
        }
    }
}
