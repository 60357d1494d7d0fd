using System;
using System.IO;
using CYLADOR.SpirolaSettings;
using Xunit;
using ChartOptions = CYLADOR.SpirolaSettings.Settings.EvaluationChartOptions;

namespace Spirola.Tests.Charts
{
    /// <summary>
    /// What the chart options and within-person variation forms set, saved to the settings file and
    /// read back by a new start of the program.
    /// </summary>
    [Collection("Program settings")]
    public class ChartOptionsSettingsTests : IDisposable
    {
        private readonly string _dataHome = Path.Combine(Path.GetTempPath(), "spirola-chart-options-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public ChartOptionsSettingsTests()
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
            read.ChartOptions.CurrChartsMode = ChartOptions.ChartsMode.GroupEvalCharts;
            read.ChartOptions.GroupEvalChartTypeInSingleChartMode = ChartOptions.GroupEvalChartTypes.None;

            // The group charts' selection is not saved: every group chart is shown again.
            Assert.Equal(4, read.ChartOptions.NumOfEvalChartsToShow);
            Assert.True(read.ChartOptions.GroupEvalChartShouldBeShown(ChartOptions.GroupEvalChartTypes.FVC_Means));
            Assert.True(read.ChartOptions.GroupEvalChartShouldBeShown(ChartOptions.GroupEvalChartTypes.WithinPersonVariationFVC));
            read.ChartOptions.GroupEvalChartTypeInSingleChartMode = ChartOptions.GroupEvalChartTypes.WithinPersonVariation;
            Assert.Equal(1, read.ChartOptions.NumOfEvalChartsToShow);
            Assert.False(read.ChartOptions.GroupEvalChartShouldBeShown(ChartOptions.GroupEvalChartTypes.FEV1_Means));
            Assert.False(read.ChartOptions.DisplayedCurves.FEV1_ACOEM);
            Assert.Equal(150, read.CYLADOR_LLN_Params.SIGMAw);
            Assert.Equal(0.05, read.CYLADOR_LLN_Params.SIGMAwr_FVC);
            Assert.Equal(Settings.StatisticalCalcParameters.SIGMAwr_Default, read.CYLADOR_LLN_Params.SIGMAwr);
        }
    }
}
