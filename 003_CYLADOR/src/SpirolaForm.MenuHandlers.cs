/*
 * Handles the main form's menu commands and a few control events, turning each click into a
 * settings change, a dialog or a call into shared helpers. Most handlers either write to
 * Settings.CurrSettings and then refresh the form, or switch the current Spirola mode through
 * SetCurrSpirolaMode, so what is shown follows the stored settings. The four chart printing
 * handlers each build a new charts document from _printManager and differ only in the print
 * manager call they make with it. Blank plan and questionnaire commands all go through
 * SaveOrPrintPreviewBlankPlanOrQuest, which either saves a PDF to a path the user picks or prints
 * or previews the document. Many handlers read the shared _currParticipantInfo and
 * _spirometryDBInfo fields, so they depend on the participant and data already held by the form.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;

using System.Windows.Forms;

using SpirolaDataProviderBase.DB;

using Base_Lib;
using Base_Lib.DB;
using Base_Lib.UserControls;
using Base_Lib.Charts;

using SPIROLA_Lib.Printing;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Intervention.Forms.Questionnaires;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using SPIROLA_Lib.Participant.BOL;

using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using CYLADOR.Participant.Forms;
using Base_Lib.DB.ConnectionForms;
using CYLADOR.Testing;
using CYLADOR.ReferenceEq.Forms;
using CYLADOR.RiskListForms;
using CYLADOR.Intervention.Forms.IntervQuestPlans;
using CYLADOR.Intervention.Forms.IntervQuestPlans.Session;
using CYLADOR.Printing;
using CYLADOR.Intervention;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Intervention.Forms.InterventionPlans;




namespace CYLADOR
{

    /// <summary>
    /// The Form class for the Spirola Application.
    /// </summary>
    public partial class SpirolaForm : FormBase, SPIROLA_Lib.Intervention.Forms.IntervPlanQuestFormsOptionsOwner
    {

        #region -- DIALOG CLOSING, ENABLED, DISPOSING and ERROR HANDLING --

        /// <summary>
        /// Close raises the form's normal closing events, so any closing logic elsewhere in the
        /// form still runs.
        /// </summary>
        private void menuItem_Exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region --- SPIROLA MODE SETTINGS ------


        /// <summary>
        /// Switches the chart area to one of the evaluation chart modes. evalTypeIfSingleChartMode
        /// is a boxed value that is cast to the chart-type enum matching evalChartsMode, so it must
        /// hold a value of that enum; null makes the unboxing cast throw. A mode other than the
        /// three handled ones only stores CurrChartsMode and leaves the Spirola mode unchanged.
        /// </summary>
        private void ShowEvaluationCharts(
            Settings.EvaluationChartOptions.ChartsMode  evalChartsMode,
            object evalTypeIfSingleChartMode)
        {
            // Nothing happens until data is loaded: every bit of IsDataLoaded_MASK must be set in
            // the current mode flags, so a partial match also returns early.
            if ((CurrSpirolaMode & SpirolaMode.IsDataLoaded_MASK) !=
                  SpirolaMode.IsDataLoaded_MASK)
                return;
            // For individual charts the chart type is stored even when there are no participants,
            // so it is kept for later. The mode switches to individual evaluation only if at least
            // one participant is current; otherwise the participant selection is cleared.
            if(evalChartsMode == Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts)
            {
                Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode =
                    (Settings.EvaluationChartOptions.IndividualEvalChartTypes)evalTypeIfSingleChartMode;
                if (_spirometryDBInfo.NumOfParticipants_Curr > 0)
                {
                    Settings.CurrSettings.ChartOptions.CurrChartsMode = Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts;
                    SetCurrSpirolaMode(SpirolaMode.IndividualEvaluationSelected);
                }
                else
                    SetCurrSpirolaMode(SpirolaMode.UnselectParticipant);
            }
            else
            {
                // The chart mode is written before either mode switch below, so it is already set
                // by the time SetCurrSpirolaMode runs.
                Settings.CurrSettings.ChartOptions.CurrChartsMode = evalChartsMode;

                if (evalChartsMode == Settings.EvaluationChartOptions.ChartsMode.GroupEvalCharts)
                {
                    Settings.CurrSettings.ChartOptions.GroupEvalChartTypeInSingleChartMode =
                        (Settings.EvaluationChartOptions.GroupEvalChartTypes)evalTypeIfSingleChartMode;

                    SetCurrSpirolaMode(SpirolaMode.GroupEvaluationSelected);
                }
                else if (evalChartsMode == Settings.EvaluationChartOptions.ChartsMode.OtherSingleModeEvalCharts)
                {
                    Settings.CurrSettings.ChartOptions.CurrOtherSingleModeEvalChartType
                        = (Settings.EvaluationChartOptions.OtherSingleModeEvalChartTypes)evalTypeIfSingleChartMode;

                    SetCurrSpirolaMode(SpirolaMode.OtherSingleModeEvaluationSelected);
                }
            }
        }

       

        private void menuItem_SearchForParticipant_Click(object sender, System.EventArgs e)
        {
            SearchForParticipantForm.OpenSearchForParticipantForm();
        }

        /// <summary>
        /// Toggles the check mark and derives the height format from it: checked gives centimeters,
        /// unchecked gives inches. RefreshSpirola(false) then redraws using the new format.
        /// </summary>
        private void menuItem_ShowHeightInCm_Click(object sender, System.EventArgs e)
        {
            this.menuItem_ShowHeightInCm.Checked = !this.menuItem_ShowHeightInCm.Checked;
            Settings.CurrSettings.DisplayedHeightFormat =
                this.menuItem_ShowHeightInCm.Checked ? HeightFormat.Centimeters : HeightFormat.Inches;
            RefreshSpirola(false);
        }
        private void menuItem_SelectAdminDatabase_Click(object sender, System.EventArgs e)
        {
            SelectAdminDatabaseForm.OpenSelectAdminDatabaseForm();
        }

        #endregion

        #region --- SPIROLA VIEW OPTIONS ---

        /// <summary>
        /// The check mark and the setting are kept equal, and the chart panel is refreshed so the
        /// new background is applied at once.
        /// </summary>
        private void menuItem_WhiteBackground_Click(object sender, System.EventArgs e)
        {
            this.menuItem_WhiteBackground.Checked = !this.menuItem_WhiteBackground.Checked;
            Settings.CurrSettings.UseWhiteBackgroundForCharts = this.menuItem_WhiteBackground.Checked;
            RefreshSpirolaChartsPanel(true);
        }
        private void menuItem_Curves_Click(object sender, System.EventArgs e)
        {
            // Shown modally; the dialog result is ignored here.
            ChartDisplayOptionsForm f = new ChartDisplayOptionsForm();
            f.ShowDialog();
        }

        /// <summary>
        /// The same rate-of-decline form serves both FEV1 and FVC; only the chart type passed to
        /// its constructor differs between this handler and the next.
        /// </summary>
        private void menuItem_OptionRefRate_Click(object sender, System.EventArgs e)
        {
            ReferentialRateOfDeclineForm f =
                new ReferentialRateOfDeclineForm(Settings.EvaluationChartOptions.IndividualEvalChartTypes.FEV1);
            f.ShowDialog();

        }
        private void menuItem_OptionRefRateFVC_Click(object sender, System.EventArgs e)
        {
            ReferentialRateOfDeclineForm f =
                new ReferentialRateOfDeclineForm(Settings.EvaluationChartOptions.IndividualEvalChartTypes.FVC);
            f.ShowDialog();
        }

        /// <summary>
        /// Runs for each cell the grid formats. e.RowIndex is used directly as the test index, so
        /// grid rows must be in the same order as the participant's test results.
        /// </summary>
        private void dataGridView_SpirometryData_CellFormatting(object sender,
               DataGridViewCellFormattingEventArgs e)
        {
            // colors the rows having invalid required values light gray, and their invalid fields red;
            if (this._currParticipantInfo == null)
                return;

            // White is the default; only rows that have invalid required data change color.
            Color backColor = Color.White;
           
            SpirometryData.ParticipantInfo.TestResult testResult =
                this._currParticipantInfo.GetTestResult(e.RowIndex);


            // A row turns gray if either the participant-level data or this test's data has an
            // invalid required value, so a single bad participant field grays every row of that
            // participant.
            if (this._currParticipantInfo.HasInvalidRequiredColumnValues ||
                testResult.HasInvalidRequiredColumnValues)
            {
                 backColor = Color.LightGray;

                 // Only standard columns are checked field by field. Columns at or beyond
                 // NumOfStandardColumnsInTestsDataTable stay gray and are never marked red.
                 if (e.ColumnIndex < _spirometryDBInfo.NumOfStandardColumnsInTestsDataTable)
                 {
                     SpirometryDBInfo.StandardColumnInfo stdColInfo =
                             (SpirometryDBInfo.StandardColumnInfo)
                              _spirometryDBInfo.GetColumnInfoAt(e.ColumnIndex);
                     bool colValIsValid;
                     SpirometryDBInfo.TestResultsColumn colType = stdColInfo.Column;

                     // Age is checked against the test's own age at test date instead of going
                     // through the per-column validity lookup.
                     if (stdColInfo.Column == SpirometryDBInfo.TestResultsColumn.Age)
                         colValIsValid = SpirometryDBInfo.IsAgeValid(testResult.AgeAtTestDate);
                     else
                     {
                         bool colValueIsRequired = SpirometryDBInfo.IsColumnValueRequired(colType);

                         // Standard columns before NumOfParticipantInfoColumnsInTestsDataTable
                         // hold participant-level fields and are validated on the participant;
                         // later standard columns are validated on the test result. For example,
                         // with 4 participant columns and 10 standard columns, column 2 is checked
                         // on the participant, column 6 on the test, and column 12 is not checked.
                         if (e.ColumnIndex < _spirometryDBInfo.NumOfParticipantInfoColumnsInTestsDataTable)
                         {
                             colValIsValid =
                                 this._currParticipantInfo.IsColumnValueValid(colType);

                         }
                         else
                         {
                             colValIsValid =
                                 testResult.IsColumnValueValid(colType);
                         }
                     }
                     // Red replaces gray only for the failing cell; the rest of the row stays
                     // gray.
                     if (colValIsValid == false)
                         backColor = Color.Red;

                 }

            }
            // The color is set on every call, white included, so valid cells always get an
            // explicit background.
            e.CellStyle.BackColor = backColor;
        }
        /// <summary>
        /// Turns off the shared tooltip; the form's mouse-move handler calls this on every move.
        /// </summary>
        protected void HideTooltips()
        {
            this._toolTip.Active = false;
        }

        private void SpirolaFormNew_MouseMove(object sender, MouseEventArgs e)
        {
            HideTooltips();
        }
        #endregion


        #region ---------- RISK EVALUATION ------------

        /// <summary>
        /// The risk list is generated with the current risk filter before the report opens, so the
        /// report reflects the filter in effect at click time.
        /// </summary>
        private void menuItem_RiskEval_Click(object sender, System.EventArgs e)
        {
            _spirometryDBInfo.RiskListAnalysisEngine.GenerateRiskList(
                SpirolaSettings.Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter);
            RiskListReportForm.OpenRiskListReportForm();
        }

        /// <summary>
        /// Shared handler for the three view menu items. It starts from the current settings, so an
        /// unrecognised sender keeps the current view type and still re-applies the filter. The
        /// risk list filter is always passed through unchanged.
        /// </summary>
        private void menuItem_ParticipantInfosFilter_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            Settings.ParticipantsFilter.TypeOfParticipantsShown shownParticipantsType =
                Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow;
            ParticipantInfo.ParticipantObstructions riskParticipantsFilter =
                Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter;

            if (menuItem == this.menuItem_ViewAllParticipants)
            {
                shownParticipantsType =
                    Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants;
            }
            else if (menuItem == this.menuItem_ViewParticipantsInRiskList)
            {
                shownParticipantsType =
                    Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions;
            }
            else if (menuItem == this.menuItem_ViewParticipantsWithInvalidData)
            {
                shownParticipantsType =
                    Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithInvalidData;
            }

            SetParticipantInfosFilter(shownParticipantsType, riskParticipantsFilter);
        }

        #endregion
        
        #region --- PRINTING ---


        // methods for displaying print preview dialogs and print setup dialogs.
        private void menuItem_PrintpreviewReport_Click(object sender, System.EventArgs e)
        {
            // Each printing handler creates a new charts document per click; this one previews it
            // with the form as owner.
            PrintDocument_Charts printDoc = 
                this._printManager.CreatePrintDocument(
                        SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.Charts)
                    as CYLADOR.Printing.PrintDocument_Charts;
            this._printManager.PrintPreviewDocument(printDoc, this);
        }

        private void menuItem_PrintReport_Click(object sender, System.EventArgs e)
        {
            PrintDocument_Charts printDoc =
                this._printManager.CreatePrintDocument(
                        SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.Charts)
                    as CYLADOR.Printing.PrintDocument_Charts;
            // The second argument is true here and false in the quick-print handler below; that
            // flag is the only difference between the two.
            this._printManager.PrintDocument(printDoc, true, this);
        }

        private void menuItem_PrintReportQuick_Click(object sender, System.EventArgs e)
        {
            PrintDocument_Charts printDoc =
                this._printManager.CreatePrintDocument(
                        SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.Charts)
                    as CYLADOR.Printing.PrintDocument_Charts;
            this._printManager.PrintDocument(printDoc, false, this);
        }

        private void menuItem_PageSetupReport_Click(object sender, System.EventArgs e)
        {
            PrintDocument_Charts printDoc =
                this._printManager.CreatePrintDocument(
                        SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.Charts)
                    as CYLADOR.Printing.PrintDocument_Charts;
            // Opens page settings for a newly created charts document rather than one kept between
            // clicks.
            this._printManager.ConfigurePageSettingsDialog(printDoc);
        }
        

        #endregion
        

        #region ............... ANALYSIS ......................

        private void menuItem_ReferenceEquations_Click(object sender, System.EventArgs e)
        {
            // Shown modally; nothing is read back from the form afterwards.
            ReferenceEquationsForm cp = new ReferenceEquationsForm();
            cp.ShowDialog();
        }

        /// <summary>
        /// The four within-person variation handlers open the same form and pass only two values:
        /// the first flag (false here and in the FVC absolute handler, true in the two relative
        /// handlers) and the FEV1 or FVC chart type.
        /// </summary>
        private void menuItem_AbsoluteSigma_Click(object sender, System.EventArgs e)
        {
            WithinPersonVariationSettingsForm withinPersVarForm
                = new WithinPersonVariationSettingsForm(
                false, Settings.EvaluationChartOptions.IndividualEvalChartTypes.FEV1);
            withinPersVarForm.ShowDialog();
        }
        private void menuItem_RelativeSigma_Click(object sender, System.EventArgs e)
        {
            WithinPersonVariationSettingsForm withinPersVarForm
                = new WithinPersonVariationSettingsForm(true,
                    Settings.EvaluationChartOptions.IndividualEvalChartTypes.FEV1);
            withinPersVarForm.ShowDialog();
        }

        private void menuItem_FVC_WithinPersonVariation_Relative(object sender, System.EventArgs e)
        {
            WithinPersonVariationSettingsForm withinPersVarForm
                = new WithinPersonVariationSettingsForm(true,
                    Settings.EvaluationChartOptions.IndividualEvalChartTypes.FVC);
            withinPersVarForm.ShowDialog();
        }

        private void menuItem_FVC_WithinPersonVariation_Absolute(object sender, System.EventArgs e)
        {
            WithinPersonVariationSettingsForm withinPersVarForm
                = new WithinPersonVariationSettingsForm(false, 
                    Settings.EvaluationChartOptions.IndividualEvalChartTypes.FVC);
            withinPersVarForm.ShowDialog();
        }

        /// <summary>
        /// Builds a four-line summary: FEV1 and FVC group slopes rounded to whole mL/year, and RMSE
        /// values rounded to whole mL, each replaced by "N/A" when its element count is zero.
        /// Math.Round uses banker's rounding, so -29.6 shows as "-30 mL/year" and 30.5 shows as
        /// "30".
        /// </summary>
        private void menuItem_GroupSlope_Click(object sender, System.EventArgs e)
        {
            // The capacity is only a starting size; the builder grows if the text is longer.
            StringBuilder message = new StringBuilder(500);
            message.Append("FEV1 Group Slope is: ");
            if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupSlopeElements > 0)
            {
                message.Append(Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupSlope, 0));
                message.Append(" mL/year");
            }
            else
                message.Append("N/A");
            message.Append(Environment.NewLine);
            message.Append("FEV1 Group RMSE is: ");
            if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupWithinPersonVariationElements > 0)
            {
                message.Append(
                    Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupWithinPersonVariation, 0));
                message.Append("mL");
            }
            else
                message.Append("N/A");

            // Two line breaks leave an empty line between the FEV1 block and the FVC block.
            message.Append(Environment.NewLine);
            message.Append(Environment.NewLine);
            message.Append("FVC Group Slope is: ");
            if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupSlopeElements > 0)
            {
                message.Append(Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupSlope_FVC, 0));
                message.Append(" mL/year");
            }
            else
                message.Append("N/A");

            message.Append(Environment.NewLine);            
            message.Append("FVC Group RMSE is: ");
            if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupWithinPersonVariationElements > 0)
            {
                message.Append(
                    Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupWithinPersonVariation_FVC, 0));
                message.Append("mL");
            }
            else
                message.Append("N/A");

            // The finished text is shown in one information box with only an OK button.
            CustomMessageBox.Show(message.ToString(), "Group Slope",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region --- SPIROLA INTERVENTION 

        #region ---- Intervention Versions of Plans/Questionnaires ---
        /// <summary>
        /// Creates a print document containing a blank intervention plan or questionnaire (according to the
        /// flag isIntervPlanOper) and attempts to print it to a pdf file (generating a file save dialog).
        /// </summary>
        /// <param name="isIntervPlanOper">flag isIntervPlanOper determines whether the operation prints a blank
        /// intervention plan (true) or a questionnaire (false).
        /// </param>
        /// <param name="savedPDFFilePath">oout variable that gets the path of the pdf file generated otherwise
        /// null.</param>
        /// <returns>true if the operation succeeds, false otherwise (or if the user cancels it).</returns>
        protected bool SaveBlankPlanOrQuest(bool isIntervPlanOper, out string savedPDFFilePath)
        {
            // This always takes the save-to-PDF branch. The Print operation type is passed only to
            // fill the parameter, because that branch does not read printOperType.
            return 
                SaveOrPrintPreviewBlankPlanOrQuest(
                isIntervPlanOper, true, SPIROLA_Lib.Printing.GeneralPrintHelper.PrintOperType.Print,
                out savedPDFFilePath);
        }

        /// <summary>
        /// attempts to print or preview a blank intervention plan or questionnaire.
        /// </summary>
        /// <param name="isIntervPlanOper">flag isIntervPlanOper determines whether the operation prints a blank
        /// intervention plan (true) or a questionnaire (false).
        /// </param>
        /// <param name="printOperType">indicates if the operation should print or preview the plan/questionnaire.
        /// </param>
        /// <returns>true if the operation succeeds, false otherwise (or if the user cancels it).</returns>
        protected bool PrintOrPreviewBlankPlanOrQuest(
            bool isIntervPlanOper, SPIROLA_Lib.Printing.GeneralPrintHelper.PrintOperType printOperType)
        {
            // The local exists only to satisfy the out parameter; its value is thrown away.
            string savedPDFFilePath = null;
            return
               SaveOrPrintPreviewBlankPlanOrQuest(
               isIntervPlanOper, false, printOperType,out savedPDFFilePath);
        }
        /// <summary>
        /// Attempts to either print or to save a blank intervention plan or questionnaire.
        /// </summary>
        /// <param name="isIntervPlanOper">flag isIntervPlanOper determines whether the operation prints a blank
        /// intervention plan (true) or a questionnaire (false).
        /// </param>
        /// <param name="isSaveToPdfOper">indicates if the document should be saved as a pdf file (true) or printed
        /// or previewed.
        /// </param>
        /// <param name="printOperType">indicates if the operation should print or preview the plan/questionnaire.
        /// </param>
        /// <param name="savedPDFFilePath">oout variable that gets the path of the pdf file generated otherwise
        /// null.</param>
        /// <returns>true if the operation succeeds, false otherwise (or if the user cancels it).</returns>
        private bool SaveOrPrintPreviewBlankPlanOrQuest(
            bool isIntervPlanOper,bool isSaveToPdfOper,
            SPIROLA_Lib.Printing.GeneralPrintHelper.PrintOperType printOperType,
            out string savedPDFFilePath)
        {
            // The out value is set first, so every early false return leaves it null.
            savedPDFFilePath = null;
            DialogResult diagRes;
            // This stays null for plans and for print or preview; only saving a questionnaire
            // fills it in from the date picker.
            DateTime? questToBeCompletedDate = null;

            GeneralPrintHelper.DocumentType docType =
                isIntervPlanOper ? GeneralPrintHelper.DocumentType.IntervPlan :
                                   GeneralPrintHelper.DocumentType.Questionnaire;

            if (isSaveToPdfOper)
            {
                // saves the blank intervention plan/questionnaire as a pdf file at the location
                // chosen by the user.

                if (isIntervPlanOper == false)
                {
                    // The picker defaults to six months from now; AddMonths clamps the day, so
                    // August 31 gives the last day of February. Cancelling the picker stops before
                    // the file dialog opens.
                    DatePickerForQuestToBeCompletedDateForm datePickForm =
                        DatePickerForQuestToBeCompletedDateForm.OpenDatePickerForQuestToBeCompletedDateForm(
                        DateTime.Now.AddMonths(6));
                    if (datePickForm.DateIsPicked)
                        questToBeCompletedDate = datePickForm.PickedDate;
                    else
                        return false;
                }
                SaveFileDialog fileDialog = HelperFunctions.ShowSaveFileDialog(
                    "Saving file as a pdf document", null,
                    null, HelperFunctions.FileDialogFilter.PDFFiles, true, out diagRes);

                // The path is returned only if the user confirmed the dialog and a file name is
                // set. A null document from the helper counts as failure, and savedPDFFilePath
                // then stays null.
                if (diagRes == DialogResult.OK && fileDialog.FileName != null)
                {
                    CYLADOR.Printing.SpirolaPrintDocument printDoc = 
                        GeneralPrintHelper.PrintPlanQuestTemplateToDevice(
                        this.PrintManager,
                        docType,
                        SPIROLA_Lib.Printing.PrintManager.PrintToDeviceOperationType.PrintQuest, 
                        fileDialog.FileName, null,
                        questToBeCompletedDate, this.DbConnectionOptions, 
                        SPIROLA_Lib.Settings.Settings.CurrAdminDBType,
                        null, null);

                    if (printDoc != null)
                        savedPDFFilePath = fileDialog.FileName;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
            {
                //  this method performs the PrintBlankIntervPlan/PrintBlankQuest or
                //  PrintPreviewBlankIntervPlan/PrintPreviewBlankQuest operations.

                CYLADOR.Printing.SpirolaPrintDocument printDoc =
                   GeneralPrintHelper.PrintOrPrintPreviewPlanQuestTemplate(
                   this.PrintManager,
                   docType, printOperType, questToBeCompletedDate, this.DbConnectionOptions,
                   SPIROLA_Lib.Settings.Settings.CurrAdminDBType,
                   null, // no participant yet created for whom to print a quest, 
                         // so there are no questions with pre-filled answers
                   this);
                // A null document means the print or preview did not happen, either through
                // failure or because the user cancelled.
                if (printDoc == null)
                    return false;
            }
            return true;
        }

        private void menuItem_PrintBlankQuestionnaire_Click(object sender, EventArgs e)
        {
            // Questionnaire printing passes false for the plan flag; the Boolean result is not
            // used.
            PrintOrPreviewBlankPlanOrQuest(false, GeneralPrintHelper.PrintOperType.Print);
        }

        private void menuItem_PrintPreviewBlankQuestionnaire_Click(
               object sender, EventArgs e)
        {
            PrintOrPreviewBlankPlanOrQuest(false, GeneralPrintHelper.PrintOperType.Preview);
        }
        private void menuItem_CreatePDFFileWithBlankQuest_Click(object sender, EventArgs e)
        {
            string savedPDFFilePath;

            // The message and folder only appear after a successful save; a cancel or failure
            // returns silently.
            if (SaveBlankPlanOrQuest(false, out savedPDFFilePath))
            {
                // after the file has been successfully created, open its containing folder on the windows desktop.
                StringBuilder messageBuilder = new StringBuilder(2000);
                messageBuilder.Append("Questionnaire was successfully saved!");
                messageBuilder.Append(Environment.NewLine);
                messageBuilder.Append("Please locate the file '");
                // Only the file name is shown, because the folder itself is opened next.
                messageBuilder.Append(Path.GetFileName(savedPDFFilePath));
                messageBuilder.Append("' in the windows folder that opens next, and send this file to be " +
                    "printed and completed.");
                CustomMessageBox.Show(messageBuilder.ToString(), "File saved ...",
                   MessageBoxButtons.OK, MessageBoxIcon.Information);

                HelperFunctions.OpenFileFolder(savedPDFFilePath, true);
            }
        }


        private void menuItem_PrintBlankIntervPlan_Click(object sender, EventArgs e)
        {
            PrintOrPreviewBlankPlanOrQuest(true, GeneralPrintHelper.PrintOperType.Preview);
        }
        private void menuItem_SaveBlankIntervPlan_Click(object sender, EventArgs e)
        {
            string savedPDFFilePath;

            // The result and path are discarded, so the helper's own dialogs are the only feedback
            // the user gets.
            SaveBlankPlanOrQuest(true, out savedPDFFilePath);
        }
       

        #region ------ Intervention Forms Sessions/Plans/Quest -------
        
        /// <summary>
        /// The sender decides between the plan designer (true) and the questionnaire designer
        /// (false); any other sender does nothing.
        /// </summary>
        private void menuItem_DesignIntervPlanQuest_Click(object sender, EventArgs e)
        {
            // Opens the designer form for designing an intervention plan/quest.
             if (sender == menuItem_DesignInterventionPlan)
                IntervPlanQuestSchemaDesignerForm.OpenLoadIntervPlanQuestSchemaDesignerForm(
                    true, Settings.CurrSettings.AdminDBConnectionOptions,
                    this.PrintManager);
            else if (sender == menuItem_DesignQuestionnaire)
                IntervPlanQuestSchemaDesignerForm.OpenLoadIntervPlanQuestSchemaDesignerForm(
                    false, Settings.CurrSettings.AdminDBConnectionOptions, this.PrintManager);
        }

        private void menuItem_SpirolaHomePage_Click(object sender, EventArgs e)
        {
            // Opens the product home page in Internet Explorer through Process.Start.
            Process.Start("iexplore", "www.spirometry-home.example/topics/spirometry/spirola.html");
        }
        private void splitContainer_Main_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // Dragging the splitter is cancelled unless every bit of IsIndividualAnalysis_MASK is
            // set, so the panes can be resized only in individual analysis.
            e.Cancel =  !((CurrSpirolaMode & SpirolaMode.IsIndividualAnalysis_MASK) ==
                    SpirolaMode.IsIndividualAnalysis_MASK);
        }


        private void menuItem_OpenListOfSessionsForm_Click(object sender, EventArgs e)
        {
            SessionRequestsType sessionRequestsType;
            // The sender picks the session request type; an unrecognised sender returns before any
            // form opens.
            if (sender == menuItem_RequestWorkplaceSafetyAssessment)
                sessionRequestsType = SessionRequestsType.WorkplaceSaftyRequest;
            else if (sender == menuItem_RequestLifestyleAssessment)
                sessionRequestsType = SessionRequestsType.LifestyleAssessmentRequest;
            else if (sender == menuItem_QuestionnairesRequests)
                sessionRequestsType = SessionRequestsType.QuestionnairesRequest;
            else
                return;

            ListOfSessionsForm.OpenListOfSessionsForm(sessionRequestsType);
        }

       

        private void menuItem_CreateInterventionPlan_Click(object sender, EventArgs e)
        {
           // This starts as null and is passed by ref, so the create form can hand back the plan
           // it builds.
           IntervPlan intervPlanInfo = null;

            IntervPlanFormsOptions intervPlanFormOptions = new IntervPlanFormsOptions(this,
                SPIROLA_Lib.Settings.Settings.CurrAdminDBType, PrintManager, true, true,
                default(SessionRequestsType));

            // The callback ignores the participant it receives and lists plans for the form's
            // current participant, with selection limited to that participant and editing not
            // allowed.
            IntervPlanForm.OpenCreateIntervPlanForm(this._currParticipantInfo, ref intervPlanInfo,
                 intervPlanFormOptions,
                delegate(ParticipantInfoBasic paricipantInfo) 
                { 
                    ShowPlansQuestList(true, _currParticipantInfo, true, false);
                }
                );
        }

        /// <summary>
        /// Opens the plans or questionnaires list. Without a participant, only IsIntervPlansControl
        /// is set and the list opens unfiltered. With a participant, it is first synchronized with
        /// the admin database and then used as the single filtered participant.
        /// </summary>
        private static void ShowPlansQuestList(
            bool showPlans, ParticipantInfoBasic participantInfo,
            bool allowSelectingOnlyCurrParticipant, bool allowEditingPlansQuest)
        {
            IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions = 
                new IntervPlansQuestFilterControl.FilterControlOptions();
			
            filterControlOptions.IsIntervPlansControl = showPlans;
            
            if(participantInfo != null)
            {
                // Synchronization runs before Id_Spirola is copied into the filter options.
                participantInfo.SynchParticipantInfoWithAdminDB (
                        Settings.CurrSettings.AdminDBConnectionOptions,
                        SPIROLA_Lib.Settings.Settings.CurrAdminDBType,true);

                filterControlOptions.InitialFilteredParticipant = participantInfo;
                filterControlOptions.CurrFilteredParticipantId = participantInfo.Id_Spirola;
                filterControlOptions.IsSingleParticipantMode = true;
                // Selection is limited to this participant when the caller asks for it, or
                // whenever the application was started in single-participant mode.
                filterControlOptions.AllowSelectOnlyCurrParticipant = 
						allowSelectingOnlyCurrParticipant ||
                        (SPIROLA_Lib.Settings.Settings.StartMode ==
                            SPIROLA_Lib.Settings.SpirolaStartMode.SingleParticipantMode);
            }
            IntervPlansQuestForm.OpenIntervPlansQuestForm(filterControlOptions, allowEditingPlansQuest);
        }

        private void menuItem_IntervPlansQuestList_Click(object sender, EventArgs e)
        {
            bool showPlanList;
            if (sender == menuItem_PlansList)
                showPlanList = true;
            else if (sender == menuItem_QuestList)
                showPlanList = false;
            else
                return;

            // The menu lists allow editing, and selection is not limited to one participant unless
            // the application started in single-participant mode.
            ShowPlansQuestList(showPlanList, this.CurrParticipantInfo, false, true);
        }

        #endregion

        #endregion

        #region --- General Database Operations --- 
        // not specific to spirometry

        private void menuItem_OpenedDatabaseInfo_Click(object sender, EventArgs e)
        {

            // Builds name/value rows that are shown with the connection details: the table name or
            // provider file, depending on the provider type (neither for any other type), then a
            // filter row or a single-participant row, then the participant count. At most three
            // entries are added, so the capacity of 5 is only a starting size.
            List<KeyValuePair<string, string>> addtionalInfoList =
                new List<KeyValuePair<string, string>>(5);

            if (Settings.CurrSettings.DbSettings.DataProviderType ==
                Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
            {
                addtionalInfoList.Add(
                    new KeyValuePair<string, string>("Selected Table",
                    Settings.CurrSettings.DbSettings.SpirolaTableInfo.FullTableName));
            }
            else if (Settings.CurrSettings.DbSettings.DataProviderType ==
                Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider)
            {
                addtionalInfoList.Add(
                     new KeyValuePair<string, string>("Spirola Data Provider",
                         Settings.CurrSettings.DbSettings.SpirolaDataProviders.SelectedDataProvider.ProviderFileName));

            }

            // Filter state is reported only outside single-participant mode; in that mode a fixed
            // "Yes" row takes its place.
            if (SPIROLA_Lib.Settings.Settings.StartMode != SPIROLA_Lib.Settings.SpirolaStartMode.SingleParticipantMode)
            {

                string name = "Data is Filtered";
                string val;
                if (Settings.CurrSettings.DbSettings.DatasetFilter.HasNoFilter == false)
                    val = "Yes";
                else
                    val = "No";
                addtionalInfoList.Add(new KeyValuePair<string, string>(name, val));
            }
            else
            {
                addtionalInfoList.Add(new KeyValuePair<string, string>("Single Participant Mode", "Yes"));
            }
            // This uses NumOfParticipants_All, not the NumOfParticipants_Curr value that
            // ShowEvaluationCharts checks.
            addtionalInfoList.Add(new KeyValuePair<string, string>("Number of Participants",
                       _spirometryDBInfo.NumOfParticipants_All.ToString()));

            DatabaseInfoForm.OpenDatabaseInfoForm(Settings.CurrSettings.DbSettings.DBConnectionOptions,
                "Database Info", "Opened Database Info", addtionalInfoList);


        }
        #endregion

        #region --- Participants, Tags ---
        #region  implementing -/+IntervPlanQuestFormsOptionsOwner
        // implementing the interface IntervPlanQuestFormsOptionsOwner

        public SpirolaDataProviderBase.DB.DBConnectionOptions DbConnectionOptions
        {
            get
            {
                // Interface member: it returns the admin database connection, which is separate
                // from DbSettings.DBConnectionOptions shown by the database info command.
                return  Settings.CurrSettings.AdminDBConnectionOptions;
            }
        }

        #endregion

        private void menuItem_ManageParticipants_Click(object sender, EventArgs e)
        {
            ParticipantsForm.OpenManageParticipantsForm();
        }
        

      
        private void menuItem_TagParticipant_Click(object sender, EventArgs e)
        {
            // A current participant is required, because a null one makes this call throw. The
            // participant is synchronized with the admin database first, and the tag form opens
            // only if that succeeds.
            this._currParticipantInfo.SynchParticipantInfoWithAdminDB(
                    Settings.CurrSettings.AdminDBConnectionOptions,
                    SPIROLA_Lib.Settings.Settings.CurrAdminDBType, true);

            if (this._currParticipantInfo.IsSynchronizedWithAdminDB == false)
                return;
            TagType tagType;
            // Tags created from this menu are always Generic.
            tagType = TagType.Generic;

            Intervention.Forms.TagRecord.OpenTagRecordForm(tagType, this._currParticipantInfo);

        }
        private void menuItem_TagList_Click(object sender, EventArgs e)
        {
            Intervention.Forms.TagHistory.OpenTagHistoryForm();
        }
        #endregion

        #endregion


        #region --- HELP SECTION ---
        private void menuItem_HelpUsage_Click(object sender, System.EventArgs e)
        {
            UserManualSettings.OpenUserManual();
        }
        private void menuItem_HelpAbout_Click(object sender, System.EventArgs e)
        {
            AboutSPIROLA aboutSpirola = new AboutSPIROLA();
            aboutSpirola.ShowDialog();
        }

        #endregion

        #region ------ TESTING, DEBUGGING and LOGGING ----
        #region --------- Testing -------------


        #region ---- Print Mean FEV1, FVC ----
        private void menuItemTest_PrintMeanFEV1_FVC_Values_Click(object sender, System.EventArgs e)
        {
            // The test output runs twice, first with true and then with false.
            menuItemPrintMeanFEV1_FVC_TEST(true);
            menuItemPrintMeanFEV1_FVC_TEST(false);
        }
        #endregion
        #region ------- Monitoring Spirola Threads ----

        void menuItemTest_StartSpirolaMonitorForm_Click(object sender, System.EventArgs e)
        {
            // The monitor form runs on a new thread started here; no reference to that thread is
            // kept.
            Thread t = new Thread(new ThreadStart(StartMonitorSpirolaForm));
            t.Start();
        }
        #endregion
        #region ------- Console, Logging ----

        void menuItemTest_ShowConsole_Click(object sender, System.EventArgs e)
        {
            // Only makes the shared console visible; any logging already written is shown there.
            ConsoleForm.Console.Visible = true;
        }
        #endregion
        #region ----- Print LLDa LLDr ----
        void menuItemTest_Print_LLDa_LLDr_Click(object sender, System.EventArgs e)
        {
            // Needs the current participant to have at least one test. The first test is the
            // baseline and the last test measures follow-up length.
            SpirometryData.ParticipantInfo.TestResult testR1 = this._currParticipantInfo.GetTestResult(0);
            SpirometryData.ParticipantInfo.TestResult testR2 =
                this._currParticipantInfo.GetTestResult(this._currParticipantInfo.NumOfTests - 1);

            float years = HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(testR1.TestDate, testR2.TestDate);
            // Participants with eight or more years between their first and last test are rejected
            // with a console message.
            if (years >= 8.0f)
            {
                ConsoleForm.Println("Plsease chose participant with < 8 years of followup!");
                return;
            }
            float averageFEV1;
            // Baseline FEV1 is the mean of the first two tests when the second is higher,
            // otherwise the first test alone. For example, 3200 then 3400 gives 3300, while 3400
            // then 3200 gives 3400.
            if (this._currParticipantInfo.NumOfTests > 1 &&
                this._currParticipantInfo.GetTestResult(1).FEV1 > testR1.FEV1)
                averageFEV1 = 0.5f * (testR1.FEV1 + this._currParticipantInfo.GetTestResult(1).FEV1);
            else
                averageFEV1 = testR1.FEV1;
            ConsoleForm.Println("i  FEV1   LLDa   LLDr ACOEM");

            for (int i = 0; i < this._currParticipantInfo.NumOfTests; i++)
            {
                float LLDa, LLDr, ACOEM, unused;
                SpirometryData.ParticipantInfo.TestResult testR =
                    this._currParticipantInfo.GetTestResult(i);

                // The same limit formula runs twice with the flag false for LLDa and true for
                // LLDr. Both use the first test's age and the current test's age, and the upper
                // limit is discarded into unused.
                SpirolaSettings.SpirolaFormulas.GetLowerAndUpper_X_PercentCYLADORLimits(SpirolaSettings.SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR,
                    false, averageFEV1, (float)Settings.CurrSettings.CYLADOR_LLN_Params.RefRate,
                    testR1.AgeAtTestDate, testR.AgeAtTestDate, out LLDa, out unused);

                SpirolaSettings.SpirolaFormulas.GetLowerAndUpper_X_PercentCYLADORLimits(SpirolaSettings.SpirolaFormulas.STAND_NORMAL_DISTR_95_PERCENT_CL_FACTROR,
                     true, averageFEV1, (float)Settings.CurrSettings.CYLADOR_LLN_Params.RefRate,
                     testR1.AgeAtTestDate, testR.AgeAtTestDate, out LLDr, out unused);



                // ACOEM is computed from the current age, the baseline age and the baseline FEV1,
                // in that argument order.
                ACOEM = SpirolaSettings.SpirolaFormulas.GetACOEM(testR.AgeAtTestDate,
                    testR1.AgeAtTestDate, averageFEV1);

                // Rows are numbered from 1, and every value is rounded to a whole number before
                // printing.
                ConsoleForm.Println((i + 1) + " " + Math.Round(testR.FEV1, 0) + "  " + Math.Round(LLDa, 0)
                    + "  " + Math.Round(LLDr, 0) + " " + Math.Round(ACOEM, 0));

            }


        }
        #endregion

        #endregion
        #endregion
        
    }
}
