using System;
using System.Windows.Forms;

using Base_Lib.DB;
using SpirolaDataProviderBase.DB;

using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Printing;
using CYLADOR.Printing.Intervention;
using CYLADOR.SpirometryData;

namespace SPIROLA_Lib.Printing
{
    /// <summary>
    /// Prints, previews or saves as a PDF file a blank intervention plan or questionnaire: the
    /// document printed from the default plan schema or the questionnaire schema, with no participant.
    /// </summary>
    public static class GeneralPrintHelper
    {
        public enum PrintOperType
        {
            Print,
            Preview
        }

        public enum DocumentType
        {
            IntervPlan,
            Questionnaire
        }

        /// <summary>
        /// Prints (with the print dialog) or previews the blank plan or questionnaire. Returns the
        /// document, or null when the plan schema could not be loaded.
        /// </summary>
        public static SpirolaPrintDocument PrintOrPrintPreviewPlanQuestTemplate(PrintManager printManager,
            DocumentType documentType, PrintOperType printOperType, DateTime? questToBeCompletedDate,
            DBConnectionOptions adminDBConnectionOptions, SpirolaDBConnection.DatabaseType adminDBType,
            ParticipantInfo participantInfo, IWin32Window owner)
        {
            SpirolaPrintDocument printDocument = CreatePlanQuestTemplateDocument(printManager, documentType);
            if (printDocument == null)
                return null;

            if (printOperType == PrintOperType.Preview)
                printManager.PrintPreviewDocument(printDocument, owner);
            else
                printManager.PrintDocument(printDocument, true, owner);
            return printDocument;
        }

        /// <summary>
        /// Prints the blank plan or questionnaire to the device: with a file path, a PDF file there; else
        /// the printer. Returns the document, or null when the plan schema could not be loaded.
        /// </summary>
        public static SpirolaPrintDocument PrintPlanQuestTemplateToDevice(PrintManager printManager,
            DocumentType documentType, PrintManager.PrintToDeviceOperationType printToDeviceOperationType,
            string filePath, string printerName, DateTime? questToBeCompletedDate,
            DBConnectionOptions adminDBConnectionOptions, SpirolaDBConnection.DatabaseType adminDBType,
            ParticipantInfo participantInfo, IWin32Window owner)
        {
            SpirolaPrintDocument printDocument = CreatePlanQuestTemplateDocument(printManager, documentType);
            if (printDocument == null)
                return null;

            if (filePath != null)
            {
                PrintManager.SaveDocumentAsPDF(printDocument, filePath);
            }
            else
            {
                if (printerName != null)
                    printDocument.PrinterSettings.PrinterName = printerName;
                printManager.PrintDocument(printDocument, false, owner);
            }
            return printDocument;
        }

        /// <summary>
        /// The plan is printed from the default plan schema of the administrative database, the
        /// questionnaire from the questionnaire schema.
        /// </summary>
        private static SpirolaPrintDocument CreatePlanQuestTemplateDocument(PrintManager printManager, DocumentType documentType)
        {
            if (documentType == DocumentType.IntervPlan)
            {
                PrintDocument_IntervPlan planDocument = new PrintDocument_IntervPlan(printManager);
                try
                {
                    planDocument.InitBeforePrinting(IntervPlanDao.LoadDefaultIntervPlanSchema(false));
                }
                catch (IntervPlanDao.IntervPlanSchemaFailedToLoadException)
                {
                    return null;
                }
                catch (Exception)
                {
                    // as the plan forms do when the administrative database fails
                    IntervPlanDao.ShowErrorMessageOnAdminDBError();
                    return null;
                }
                return planDocument;
            }

            PrintDocument_IntervQuestionnaire questDocument = new PrintDocument_IntervQuestionnaire(printManager);
            questDocument.InitBeforePrinting(IntervQuestionnaireSchema.DefaultIntervQuestSchema);
            return questDocument;
        }
    }
}
