/*
 * Draws the individual summary report onto a bitmap through page graphics that record each string
 * drawn, then checks those strings. The first test looks for the findings on a participant's last
 * test. The second shows that with no participant nothing is drawn, and that setting a participant
 * after layout is enough for the next draw to show it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Base_Lib.Printing;
using CYLADOR.Charts;
using CYLADOR.SpirometryData;
using Xunit;

namespace Spirola.Tests.Charts
{
    [Collection("Program settings")]
    public class ReportChartTests
    {
        /// <summary>Page graphics that also keeps the text drawn on it.</summary>
        class TextRecordingGraphics : PrinterGraphics
        {
            /// <summary>
            /// The strings are kept in drawing order.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            public TextRecordingGraphics(Graphics graphics) : base(graphics) { }
            /// <summary>
            /// Each override records the string and then calls the base, so layout and drawing stay
            /// as without recording.
            /// </summary>
            public override void DrawString(string s, Font font, SolidBrush brush, RectangleF layoutRectangle) { Texts.Add(s); base.DrawString(s, font, brush, layoutRectangle); }
            public override void DrawString(string s, Font font, SolidBrush brush, RectangleF layoutRectangle, StringFormat format) { Texts.Add(s); base.DrawString(s, font, brush, layoutRectangle, format); }
            public override void DrawString(string s, Font font, SolidBrush brush, float x, float y) { Texts.Add(s); base.DrawString(s, font, brush, x, y); }
        }

        [Fact]
        public void SummaryReportStatesTheFindingsOfTheLastTest()
        {
            // FEV1 3000 mL at 49 is below the LLN (about 3.2 L for this man), FEV1/FVC 0.6 below its LLN and 0.7.
            SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns,
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 3100, 5100, 'op1', 'A', 'A'",
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2009#, 3000, 5000, 'op1', 'A', 'A'");
            var chart = new IndividualReports_Chart(new TestChartsManager(), new Panel(), db);
            chart.ChartStateObject = db.GetParticipantInfoFromAllPartsAt(0);

            using (var bitmap = new Bitmap(700, 600))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                var page = new TextRecordingGraphics(graphics);
                chart.ConfigureChartObjects(page, 0, 0, 700, 600, false, true);
                chart.DrawReport_OnPrint(page, 10, 10, 680);

                // Contains compares whole strings, so the id and each finding must be drawn
                // exactly as one string each.
                Assert.Contains("7", page.Texts);
                Assert.Contains("FEV1 below LLN", page.Texts);
                Assert.Contains("FEV1/FVC below LLN & 0.7", page.Texts);
                Assert.Contains("If confirmed that FEV1<LLN and FEV1/FVC<LLN, results indicate airflow obstruction.", page.Texts);
            }
        }

        [Fact]
        public void SummaryReportAfterTheGroupChartsShowsNoneThenTheSelectedParticipant()
        {
            SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns,
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 3100, 5100, 'op1', 'A', 'A'",
                "'8', 'F', 'White', #6/7/1965#, 64, #3/4/2009#, 3000, 3900, 'op1', 'A', 'A'");
            var chart = new IndividualReports_Chart(new TestChartsManager(), new Panel(), db);
            chart.ChartStateObject = db.GetParticipantInfoFromAllPartsAt(0);
            // The group charts hand the individual ones no participant; the report panel can be
            // painted then (Mono paints it at once), before the selected participant comes.
            chart.ChartStateObject = null;

            using (var bitmap = new Bitmap(700, 600))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                var page = new TextRecordingGraphics(graphics);
                // With no participant, neither layout nor drawing may throw, and no text at all is
                // drawn.
                chart.ConfigureChartObjects(page, 0, 0, 700, 600, false, true);
                chart.DrawReport_OnPrint(page, 10, 10, 680);
                Assert.Empty(page.Texts);

                // ChartObjects are not configured again; the participant set now is what the next
                // draw shows.
                chart.ChartStateObject = db.GetParticipantInfoFromAllPartsAt(1);
                chart.DrawReport_OnPrint(page, 10, 10, 680);
                Assert.Contains("8", page.Texts);
            }
        }
    }
}
