using System.Drawing.Printing;
using System.Windows.Forms;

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

        protected PrinterSettings _printerSettings = new PrinterSettings();
        protected PageSettings _pageSettings;

        public PrintManager()
        {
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
        /// The base manager creates no document; the derived managers create the ones they print.
        /// </summary>
        public virtual SpirolaPrintDocument CreatePrintDocument(PrintedDocumentTypes printedDocumentType)
        {
            return null;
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
