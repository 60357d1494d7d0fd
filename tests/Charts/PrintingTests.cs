using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using CYLADOR.Printing;
using CYLADOR.RiskListForms;
using CYLADOR.SpirometryData;
using Xunit;

namespace Spirola.Tests.Charts
{
    [Collection("Program settings")]
    public class PrintingTests
    {
        /// <summary>
        /// Runs a document's print job the way a print controller does, each page drawn on a bitmap
        /// (Mono's PrintDocument.Print needs an installed printer).
        /// </summary>
        static List<Bitmap> PrintToBitmaps(PrintDocument document)
        {
            var pages = new List<Bitmap>();
            MethodInfo onBeginPrint = typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo onPrintPage = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            onBeginPrint.Invoke(document, new object[] { new PrintEventArgs() });
            PrintPageEventArgs e;
            do
            {
                var page = new Bitmap(850, 1100);
                pages.Add(page);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    onPrintPage.Invoke(document, new object[] { e });
                }
            } while (e.HasMorePages && pages.Count < 20);
            return pages;
        }

        [Fact]
        public void RiskListSummaryReportPrintsOnePageWithText()
        {
            SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns,
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 3100, 5100, 'op1', 'A', 'A'",
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2009#, 3000, 5000, 'op1', 'A', 'A'");
            var document = new PrintDocument_RiskList(new SpirolaPrintManager(null), db);
            document.InitBeforePrinting(PrintDocument_RiskList.PrintedObject.SummaryReport, new RiskListDataTable());

            List<Bitmap> pages = PrintToBitmaps(document);

            Assert.Single(pages);
            // something dark was drawn in the printable area
            bool drawn = false;
            for (int x = 100; x < 750 && !drawn; x += 2)
                for (int y = 100; y < 300 && !drawn; y += 2)
                    drawn = pages[0].GetPixel(x, y).GetBrightness() < 0.5f;
            Assert.True(drawn);
        }
    }
}
