using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Base_Lib.PDFProcessing;
using CYLADOR.QuestionnaireLoading.BOL;
using Docnet.Core;
using Docnet.Core.Editors;
using Xunit;

public class QuestionnairePdfPagesTests
{
    /// <summary>
    /// Writes a PDF whose pages are the given scanned-page images (as a scanner's PDF holds them), each
    /// page as large as its image at the image's resolution.
    /// </summary>
    internal static string WriteScannedPdf(params Bitmap[] pages)
    {
        var images = new JpegImage[pages.Length];
        for (int i = 0; i < pages.Length; i++)
        {
            var ms = new MemoryStream();
            pages[i].Save(ms, ImageFormat.Jpeg);
            images[i] = new JpegImage { Bytes = ms.ToArray(), Width = (int)(pages[i].Width * 72 / pages[i].HorizontalResolution),
                Height = (int)(pages[i].Height * 72 / pages[i].VerticalResolution) };
        }
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        File.WriteAllBytes(path, DocLib.Instance.JpegToPdf(images));
        return path;
    }

    [Fact]
    public void RendererGivesEachScannedPageAtTheAskedResolution()
    {
        var first = new Bitmap(144, 216);
        first.SetResolution(72, 72);
        using (var g = Graphics.FromImage(first)) { g.Clear(Color.White); g.FillRectangle(Brushes.Black, 0, 0, 72, 72); }
        var second = new Bitmap(144, 216);
        second.SetResolution(72, 72);
        using (var g = Graphics.FromImage(second)) g.Clear(Color.White);
        string pdf = WriteScannedPdf(first, second);

        PDFPageProcessorAbstr processor = PDFPageProcessorGenerator.CreatePDFPageProcessor();
        processor.InitPDFFile(pdf, 144);
        Assert.Equal(2, processor.NumOfPdfFilePages);

        // A 144x216 point page at 144 dpi is 288x432 pixels; the black square covers its top-left quarter of the width.
        Bitmap page = processor.GetPDFPageInfo(0).Bitmap_CurrPage;
        Assert.Equal(new Size(288, 432), page.Size);
        Assert.True(page.GetPixel(40, 40).GetBrightness() < 0.2f);
        Assert.True(page.GetPixel(250, 400).GetBrightness() > 0.8f);

        processor.CloseCurrPDFFile();
        Assert.Equal(0, processor.NumOfPdfFilePages);
        File.Delete(pdf);
    }
}
