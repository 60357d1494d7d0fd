using System;
using System.IO;
using Base_Lib.DB;
using CYLADOR.ReferenceEq;
using CYLADOR.SpirolaSettings;
using Xunit;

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
        private readonly string _dataHome = Path.Combine(Path.GetTempPath(), "spirola-settings-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public SettingsTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldDataHome);
            if (Directory.Exists(_dataHome))
                Directory.Delete(_dataHome, true);
        }

        [Fact]
        public void SavedSettingsAreReadBackWithTheirValues()
        {
            Settings saved = new Settings();
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(saved, true);
            saved.CYLADOR_LLN_Params.RefRate = 33.5;
            saved.CYLADOR_LLN_Params.CustomLLN = true;
            saved.ReferenceEquations.SelectedReferenceEquationType = ReferenceEquationsType.EuropeanPopulation;
            saved.ChartOptions.IsIndividualFVC_Selected = false;
            saved.HeightTypeInUse = Base_Lib.Settings.Settings.HeightType.MEAN_HEIGHT;
            saved.DbSettings.SpirolaTableInfo = new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "Workers", "dbo");
            saved.SetAdminDbFilePath(Path.Combine(_dataHome, "Admin.mdb"), true);
            Assert.True(saved.SaveSettingsToAppConfig());

            Settings read = new Settings();
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(read, true);

            Assert.Same(read, Settings.CurrSettings);
            Assert.Equal(33.5, read.CYLADOR_LLN_Params.RefRate);
            Assert.True(read.CYLADOR_LLN_Params.CustomLLN);
            Assert.Equal(ReferenceEquationsType.EuropeanPopulation, read.ReferenceEquations.SelectedReferenceEquationType);
            Assert.False(read.ChartOptions.IsIndividualFVC_Selected);
            Assert.Equal(3, read.ChartOptions.NumOfIndividualEvalChartsSelected);
            Assert.Equal(Base_Lib.Settings.Settings.HeightType.MEAN_HEIGHT, read.HeightTypeInUse);
            Assert.Equal("Workers", read.DbSettings.SpirolaTableInfo.TableName);
            Assert.Equal("dbo", read.DbSettings.SpirolaTableInfo.TableSchema);
            Assert.Equal(Path.Combine(_dataHome, "Admin.mdb"), read.AdminDbFilePath);
        }
    }
}
