/*
 * Prints a participant's individual evaluation charts to page images and checks the number of
 * pages and that the summary report comes first. The steps must run in order. The manager is
 * initialized, then the selection and mode are set in the shared program settings, then the charts
 * are told of the participant, and only then is the displayed list built.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYLADOR;
using CYLADOR.Charts;
using CYLADOR.Printing;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using Xunit;

namespace Spirola.Tests.Charts
{
    /// <summary>
    /// Tests in this collection change Settings.CurrSettings, and xUnit does not run tests of one
    /// collection in parallel.
    /// </summary>
    [Collection("Program settings")]
    public class ChartsPrintingTests
    {
        [Fact]
        public void IndividualChartsPrintTwoToAPageWithTheReportFirst()
        {
            SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns,
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 3100, 5100, 'op1', 'A', 'A'",
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2009#, 3000, 5000, 'op1', 'A', 'A'");
            var chartsManager = new SpirolaForm.SpirolaChartsManager(db, new Panel(), new ToolTip());
            chartsManager.InitializeChartsManager();
            Settings.CurrSettings.ChartOptions.SetAllIndividualEvalChartsSelected();
            Settings.CurrSettings.ChartOptions.CurrChartsMode = Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts;
            Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode = Settings.EvaluationChartOptions.IndividualEvalChartTypes.None;
            chartsManager.NotifyChartsOnDataChanged(db.GetParticipantInfoFromAllPartsAt(0), true, SpirolaForm.SpirolaChartsManager.ChartType.IndividualEvaluation);
            chartsManager.InitializeDisplayedChartsList();

            // An 850 x 1100 page with its printable area inset 100 on each side. Four displayed
            // charts, two to a page, make two pages.
            List<Bitmap> pages = new PrintDocument_Charts(new SpirolaPrintManager(null), chartsManager).PrintToImages(new Rectangle(0, 0, 850, 1100), new Rectangle(100, 100, 650, 900));

            // The program's default selection (FEV1, FVC, percent predicted and the report): two pages, the summary report then FEV1 on the first.
            Assert.Equal(4, chartsManager.NumberOfDisplayedCharts);
            Assert.Equal(2, pages.Count);
            Assert.IsType<IndividualReports_Chart>(chartsManager.GetPrintedChartAt(0));
        }
    }
}
