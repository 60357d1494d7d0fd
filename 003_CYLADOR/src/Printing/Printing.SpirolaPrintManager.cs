/*
 * Builds the print document for a requested document type. The chart and risk-list documents
 * receive the spirola form's chart manager or spirometry database info. The interventions document
 * receives only this manager, and any other type is handed to the base manager.
 */
namespace CYLADOR.Printing
{
    public class SpirolaPrintManager : SPIROLA_Lib.Printing.PrintManager
    {
        // spirola form
        protected SpirolaForm _spirolaForm;

        /// <summary>
        /// The form is stored, and its members are read each time a document is created rather than
        /// at construction.
        /// </summary>
        public SpirolaPrintManager(SpirolaForm spirolaForm)
        {
            _spirolaForm = spirolaForm;
        }

        // create a print document for printing the spirometries
        public override CYLADOR.Printing.SpirolaPrintDocument CreatePrintDocument(SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes printedDocumentType)
        {
            CYLADOR.Printing.SpirolaPrintDocument doc = null;
            if (printedDocumentType == SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.Charts)
            {
                doc = new CYLADOR.Printing.PrintDocument_Charts(this, _spirolaForm.ChartsManager);
            }
            else if (printedDocumentType == SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.RiskList)
            {
                doc = new PrintDocument_RiskList(this, _spirolaForm.SpirometryDBInfo);
            }
            else if (printedDocumentType == SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.Interventions)
            {
                doc = new PrintDocument_Interventions(this);
            }
            else
            {
                // Any type not matched above goes to the base PrintManager, and its result is
                // returned unchanged.
                doc = base.CreatePrintDocument(printedDocumentType);
            }
            return doc;
        }

    }
}
