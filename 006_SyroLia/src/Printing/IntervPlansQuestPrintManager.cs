/*
 * Print manager for this program that adds no behaviour of its own: document creation passes
 * straight through to the PrintManager base.
 */
using SPIROLA_Lib.Printing;
using SPIROLA_Lib.Intervention.BOL;
using System.Windows.Forms;
using Base_Lib.UserControls;
using CYLADOR.Printing;

namespace SyroLia.Printing
{
    public class IntervPlansQuestPrintManager: PrintManager
    {
      public IntervPlansQuestPrintManager(): base() {}

      //***********************************************************************
      public override SpirolaPrintDocument CreatePrintDocument(PrintedDocumentTypes printedDocumentType)
      {
        SpirolaPrintDocument printDoc = null;

        // Whatever the base returns, including null, is returned unchanged.
        printDoc = base.CreatePrintDocument(printedDocumentType);

        return printDoc;
      }
    }
}
