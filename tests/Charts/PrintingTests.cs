/*
 * Prints the risk-list summary report for a single participant to page images and to a PDF file.
 * It checks for one page, for dark pixels near the top of the printable area, and for a page count
 * of one in the PDF.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using CYLADOR.Printing;
using CYLADOR.RiskListForms;
using CYLADOR.SpirometryData;
using Xunit;

namespace Spirola.Tests.Charts
{
    [Collection("Program settings")]
    public class PrintingTests
    {
        static List<Bitmap> PrintToBitmaps(SpirolaPrintDocument document)
        {
            // An 850 x 1100 page with its printable area inset 100 on each side.
            return document.PrintToImages(new Rectangle(0, 0, 850, 1100), new Rectangle(100, 100, 650, 900));
        }

        [Fact]
        public void RiskListSummaryReportPrintsOnePageWithText()
        {
            SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns,
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 3100, 5100, 'op1', 'A', 'A'",
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2009#, 3000, 5000, 'op1', 'A', 'A'");
            var document = new PrintDocument_RiskList(new SPIROLA_Lib.Printing.PrintManager(), db);
            document.InitBeforePrinting(PrintDocument_RiskList.PrintedObject.SummaryReport, new RiskListDataTable());

            List<Bitmap> pages = PrintToBitmaps(document);

            Assert.Single(pages);
            // something dark was drawn in the printable area
            bool drawn = false;
            // Samples every second pixel of the top 200 rows of the printable area and stops at
            // the first one whose brightness is under 0.5.
            for (int x = 100; x < 750 && !drawn; x += 2)
                for (int y = 100; y < 300 && !drawn; y += 2)
                    drawn = pages[0].GetPixel(x, y).GetBrightness() < 0.5f;
            Assert.True(drawn);

            // Saved as a PDF file: one page.
            string pdfFilePath = System.IO.Path.GetTempFileName();
            try
            {
                SPIROLA_Lib.Printing.PrintManager.SaveDocumentAsPDF(document, pdfFilePath);
                string pdf = System.IO.File.ReadAllText(pdfFilePath);
                // The file is read as text: "%PDF" is the header the PDF format requires, and
                // "/Count 1" is the page count in its page tree.
                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("/Count 1", pdf);
            }
            finally
            {
                System.IO.File.Delete(pdfFilePath);
            }
        }
    }
}
