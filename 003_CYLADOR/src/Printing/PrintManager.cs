using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

using CYLADOR.Printing;

namespace SPIROLA_Lib.Printing
{
    /// <summary>
    /// Base of the program's print managers. It holds the printer and page settings that every
    /// printed document shares, and it is the documents' print controller, so they print to the device.
    /// The derived managers create the documents.
    /// </summary>
    public class PrintManager : StandardPrintController
    {
        public enum PrintedDocumentTypes
        {
            Charts,
            RiskList,
            Interventions,
            IntervPlansQuest,
            IntervQuestionnaire,
            PrintDocument
        }

        public enum PrintToDeviceOperationType
        {
            PrintQuest
        }

        protected PrinterSettings _printerSettings;
        protected PageSettings _pageSettings;

        public PrintManager()
        {
            InitPrintManeger();
        }

        /// <summary>
        /// Starts the settings the documents share again from the default printer and its page settings.
        /// </summary>
        public void InitPrintManeger()
        {
            _printerSettings = new PrinterSettings();
            _pageSettings = new PageSettings(_printerSettings);
        }

        public PrinterSettings PrinterSettings
        {
            get { return _printerSettings; }
        }

        public PageSettings PageSettings
        {
            get { return _pageSettings; }
        }

        /// <summary>
        /// The base manager creates the documents that need nothing but a print manager (the program
        /// without the main window, SyroLia, prints through it); the derived managers create the others.
        /// </summary>
        public virtual SpirolaPrintDocument CreatePrintDocument(PrintedDocumentTypes printedDocumentType)
        {
            if (printedDocumentType == PrintedDocumentTypes.Interventions)
                return new PrintDocument_Interventions(this);
            if (printedDocumentType == PrintedDocumentTypes.IntervQuestionnaire)
                return new CYLADOR.Printing.Intervention.PrintDocument_IntervQuestionnaire(this);
            if (printedDocumentType == PrintedDocumentTypes.IntervPlansQuest)
                return new CYLADOR.Printing.Intervention.PrintDocument_IntervPlansQuestionnnaires(this);
            return null;
        }

        /// <summary>
        /// Testing menu: asks for image files and a PDF file, and writes each image on a page of its size.
        /// </summary>
        public static void CreatePDFFromImageFilesForTesting()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = "Image files|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff";
                saveFileDialog.Filter = "PDF files|*.pdf";
                if (openFileDialog.ShowDialog() != DialogResult.OK || saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                using (PdfDocument pdfDocument = new PdfDocument())
                {
                    foreach (string imageFilePath in openFileDialog.FileNames)
                    {
                        PdfPage page = pdfDocument.AddPage();
                        using (XImage image = XImage.FromFile(imageFilePath))
                        {
                            page.Width = XUnit.FromPoint(image.PointWidth);
                            page.Height = XUnit.FromPoint(image.PointHeight);
                            using (XGraphics graphics = XGraphics.FromPdfPage(page))
                                graphics.DrawImage(image, 0, 0);
                        }
                    }
                    pdfDocument.Save(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Saves the document as a PDF file: its pages printed onto images of a letter page, one PDF page each.
        /// </summary>
        public static void SaveDocumentAsPDF(SpirolaPrintDocument printDocument, string pdfFilePath)
        {
            Rectangle pageBounds = new Rectangle(0, 0, 850, 1100);
            Rectangle marginBounds = new Rectangle(100, 100, 650, 900);
            using (PdfDocument pdfDocument = new PdfDocument())
            {
                foreach (Bitmap pageImage in printDocument.PrintToImages(pageBounds, marginBounds))
                {
                    using (pageImage)
                    using (MemoryStream imageStream = new MemoryStream())
                    {
                        pageImage.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                        imageStream.Position = 0;
                        PdfPage page = pdfDocument.AddPage();
                        // print units are hundredths of an inch, PDF points 72ths
                        page.Width = XUnit.FromPoint(pageBounds.Width * 0.72);
                        page.Height = XUnit.FromPoint(pageBounds.Height * 0.72);
                        using (XImage image = XImage.FromStream(imageStream))
                        using (XGraphics graphics = XGraphics.FromPdfPage(page))
                            graphics.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
                    }
                }
                pdfDocument.Save(pdfFilePath);
            }
        }

        public void PrintPreviewDocument(System.Drawing.Printing.PrintDocument printDocument, IWin32Window owner)
        {
            using (PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog())
            {
                printPreviewDialog.Document = printDocument;
                printPreviewDialog.ShowDialog(owner);
            }
        }

        public void PrintDocument(System.Drawing.Printing.PrintDocument printDocument, bool showPrintDialog, IWin32Window owner)
        {
            if (showPrintDialog)
            {
                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = printDocument;
                    if (printDialog.ShowDialog(owner) != DialogResult.OK)
                        return;
                }
            }
            printDocument.Print();
        }

        /// <summary>
        /// The documents share this manager's page settings, so what the dialog sets holds for later documents too.
        /// </summary>
        public void ConfigurePageSettingsDialog(System.Drawing.Printing.PrintDocument printDocument)
        {
            using (PageSetupDialog pageSetupDialog = new PageSetupDialog())
            {
                pageSetupDialog.Document = printDocument;
                pageSetupDialog.ShowDialog();
            }
        }
    }
}
