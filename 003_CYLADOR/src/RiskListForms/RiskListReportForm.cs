/*
 * Shows, in a modal dialog, the statistics of the risk list analysis engine held by the main
 * form's SpirometryDBInfo. It also lists the participants who match any mix of nine obstruction
 * filters in a paged grid. The constructor builds the grid and its shared RiskListDataSource,
 * fills the summary labels, and sets the checkboxes from the stored settings filter. The Load
 * event then produces the first list. Each checkbox change rebuilds a bit mask in
 * _riskListParticipantsFilter and refills the same data source through the engine, and Exit writes
 * that mask back to the settings. Printing and saving both copy the data source's records into a
 * fresh RiskListDataTable, and _checkBoxeStateChangeHandlerDisabled keeps checkbox changes made by
 * code from re-running the filter handler.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Base_Lib.UserControls;
using Base_Lib.UserControls.GridViews;
using Base_Lib.DB;

using CYLADOR.Printing;
using Base_Lib;

using SpirolaDataProviderBase.DB;

using SPIROLA_Lib.Printing;

using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using ParticipantObstructions = CYLADOR.SpirometryData.ParticipantInfo.ParticipantObstructions;
using RiskListFilters = CYLADOR.SpirometryData.SpirometryDBInfo.RiskListAnalysis.RiskListFilters;
using SpirolaPagedGridViewWrapper = Base_Lib.UserControls.GridViews.NorvovikPagedGridViewWrapper;
using HelperDBFunctions = Base_Lib.DB.HelperDBFunctions;

namespace CYLADOR.RiskListForms
{
    /// <summary>
    /// This class implements a form, that displays the list of participants with obstructions present
    /// 
    /// </summary>
    public partial class RiskListReportForm : FormBase
    {
        /// <summary>
        /// Holds the ID of the record last entered or clicked in the grid, or null when the grid
        /// reports no row. Both main-form buttons pass it on.
        /// </summary>
        protected string _selectedUserID;
        protected CYLADOR.SpirometryData.SpirometryDBInfo _spirometryDBInfo;
        /// <summary>
        /// While true, checkbox_RiskListFilter_CheckStateChanged returns at once. Code sets it
        /// around its own assignments to Checked so they don't trigger filtering or recursion.
        /// </summary>
        protected bool _checkBoxeStateChangeHandlerDisabled;
        /// <summary>
        /// Created once in InitControlsAtRuntime and refilled in place by the engine on every
        /// filter change. Printing and saving read their records from this same object.
        /// </summary>
        protected RiskListDataSource _riskListDataSource;

        #region Initialization, destruction related stuff

        /// <summary>
        /// Protected, so instances come only from OpenRiskListReportForm. The order matters:
        /// InitializeComponent must create the wrapper before InitControlsAtRuntime uses it, and
        /// _spirometryDBInfo must be set before the statistics are read from its engine.
        /// </summary>
        protected RiskListReportForm()
        {
            InitializeComponent();

            // Every statistic and filtering call below goes through this object's
            // RiskListAnalysisEngine.
            _spirometryDBInfo = SpirolaForm.GetInstance().SpirometryDBInfo;

            // Init gridview's controls
            InitControlsAtRuntime();

            //----------------- Finish the initialization
            // Read/Update the risk list parameters
            InitializeControlValuesFromRiskListStatistics();
        }

        #endregion

        #region Public static utility functions
        // User can't create an instance of the the class.
        // Only static function can be called
        public static void OpenRiskListReportForm()
        {
            // ShowDialog blocks the caller until the form closes, so the risk list is always modal
            // over the main form.
            RiskListReportForm riskListSummary = new RiskListReportForm();
            riskListSummary.ShowDialog();
        }

        #endregion

        #region Public stuff

        /// <summary>
        /// Field initializers run before the constructor body, so this starts as the filter stored
        /// in the settings when the form opens. The checkbox handler replaces it, and
        /// buttonExit_Click compares it with the stored value to decide whether to write it back.
        /// </summary>
        protected ParticipantObstructions _riskListParticipantsFilter = Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter;

        /// <summary>
        /// Fills the grid view with participants matching the given obstructions filter
        /// </summary>
        public void GenerateFilteredRiskList(ParticipantObstructions obstructionsFilter)
        {
            // The wrapper is detached while the engine rewrites _riskListDataSource in place. It
            // is then re-attached, and DataBind rebuilds the pages from the new contents.
            pagedGridViewWrapper_ParticipantsInRiskList.DataSource = null;

            // The engine fills the existing data source instead of returning a new one, so every
            // reference to _riskListDataSource sees the filtered records.
            _spirometryDBInfo.RiskListAnalysisEngine.FilterRiskListParticipants(obstructionsFilter, _riskListDataSource);

            pagedGridViewWrapper_ParticipantsInRiskList.DataSource = _riskListDataSource;
            pagedGridViewWrapper_ParticipantsInRiskList.DataBind();
        }


        #endregion

        #region Private members

        private void InitControlsAtRuntime()
        {
            // The grid view is configured here, then handed to the paged wrapper, which shows the
            // previous/next, page combobox and total-count controls.
            RiskListGridView gridView = new RiskListGridView();  // Grid view of the pages of risk list

            // Initialize risk list grid view
            gridView.InitializeRiskListGridView();

            // Create data source
            _riskListDataSource = new RiskListDataSource();

            // Init paged grid view
            pagedGridViewWrapper_ParticipantsInRiskList.Init(gridView, false, 100,
                                                                   new SpirolaPagedGridViewWrapper.PagedGridViewControls[]
                                                                   {
                                                                       SpirolaPagedGridViewWrapper.PagedGridViewControls.GoToPrevNextPage,
                                                                       SpirolaPagedGridViewWrapper.PagedGridViewControls.PagesCombobox,
                                                                       SpirolaPagedGridViewWrapper.PagedGridViewControls.TotalNumOfRecordsText
                                                                   },
                                                                   null,
                                                                   delegate(int numOfFoundRecords)
                                                                   {
                                                                       // Produces the wrapper's total-count text. For
                                                                       // example, 37 matching records give "Number of
                                                                       // Individuals Selected: 37".
                                                                       return string.Format("Number of Individuals Selected: {0}", numOfFoundRecords);
                                                                   },
                                                                   delegate(int firstRecordIndOnPage, int lastRecordIndOnPage)
                                                                   {
                                                                       // Adds one to each index for display, so indices 0
                                                                       // and 99 read "Individuals 1 to 100".
                                                                       return string.Format("Individuals {0} to {1}", firstRecordIndOnPage + 1, lastRecordIndOnPage + 1);
                                                                   });

            // The wrapper gets the still-empty source now. RiskListReportForm_Load fills and binds
            // it through GenerateFilteredRiskList.
            pagedGridViewWrapper_ParticipantsInRiskList.DataSource = _riskListDataSource;

            // Register to handle 'ROW ENTER' event
            gridView.RowEnter += (object sender, DataGridViewCellEventArgs e) =>
            {
                // A negative row index means no data row, so the selection is cleared.
                if(e.RowIndex >= 0)
                {
                    // e.RowIndex counts rows on the current page only, so the record is looked up
                    // in the page's records, not in the whole list.
                    _selectedUserID = (pagedGridViewWrapper_ParticipantsInRiskList.DataSource_CurrPageRecords[e.RowIndex] as RiskListRecord).ID;
                }
                else // No records now
                {
                    _selectedUserID = null;
                }
            };

            // Register to handle 'CELL CLICK' event
            gridView.CellClick += (object sender, DataGridViewCellEventArgs e) =>
            {
                // Clicks keep the selection in step as RowEnter does, and add the handling for one
                // column.
                if (e.RowIndex >= 0)
                {
                    _selectedUserID = (pagedGridViewWrapper_ParticipantsInRiskList.DataSource_CurrPageRecords[e.RowIndex] as RiskListRecord).ID;

                    // Only a click in column index 7 can open the plans list, and only when that
                    // row's Last_Intervention_Summary is anything other than "--".
                    if(e.ColumnIndex == 7)
                    {
                        if((pagedGridViewWrapper_ParticipantsInRiskList.DataSource_CurrPageRecords[e.RowIndex] as RiskListRecord).Last_Intervention_Summary != "--")
                        {
                            bool showPlans = true;
                            // Builds a basic participant object from the selected ID. The plans
                            // form is then opened with plans shown, selection not limited to that
                            // participant by the caller, and editing allowed.
                            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo = new SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic(_selectedUserID);
                            ShowPlansQuestList(showPlans, participantInfo, false, true);
                        }
                    }
                }
                else // No records now
                {
                    // A click on a header (negative row index) clears the selection the same way
                    // RowEnter does.
                    _selectedUserID = null;
                }
            };            

        }


        /// <summary>
        /// Turns a participant into the filter options of the interventions plans/questionnaires
        /// form and opens it. When participantInfo is null, the single-participant options keep the
        /// defaults of a new FilterControlOptions.
        /// </summary>
        private void ShowPlansQuestList(bool showPlans, SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo,
                                                      bool allowSelectingOnlyCurrParticipant, bool allowEditingPlansQuest)
        {
            SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions =
                new SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestFilterControl.FilterControlOptions();

            // showPlans chooses between the plans view (true) and the questionnaires view (false)
            // of the filter control.
            filterControlOptions.IsIntervPlansControl = showPlans;

            if (participantInfo != null)
            {
                // The participant is synchronized with the administrative database before it
                // becomes the filter's initial participant.
                participantInfo.SynchParticipantInfoWithAdminDB(Settings.CurrSettings.AdminDBConnectionOptions, Settings.CurrAdminDBType, true);
                // This assignment comes after the admin-database sync above, so the filter starts
                // from the synchronized participant data.
                filterControlOptions.InitialFilteredParticipant = participantInfo;

                filterControlOptions.CurrFilteredParticipantId = participantInfo.Id_Spirola;

                // Single-participant mode shows only this participant's plans in the opened form.
                filterControlOptions.IsSingleParticipantMode = true;

                // Even when the caller passes false, selection is limited to the current
                // participant when the application runs in the PlansQuestsOnly start mode.
                filterControlOptions.AllowSelectOnlyCurrParticipant = allowSelectingOnlyCurrParticipant || SPIROLA_Lib.Settings.Settings.StartMode == SPIROLA_Lib.Settings.SpirolaStartMode.PlansQuestsOnly;
            }

            // The form opens with the filled options, and allowEditingPlansQuest decides whether
            // plans can be edited there.
            CYLADOR.Intervention.Forms.IntervQuestPlans.IntervPlansQuestForm.OpenIntervPlansQuestForm(filterControlOptions, allowEditingPlansQuest);
        }

        /// <summary>
        /// Reads the risk list parameters and statistics from risk list analysys engine
        /// </summary>
        public void InitializeControlValuesFromRiskListStatistics()
        {
            // Sync controls with the risk list analysis result
            // 1. Read risk list analysis result
            // 2. Set all text boxes with appropriate values
            label_NumOfParticipantsScreened_Value.Text = _spirometryDBInfo.RiskListAnalysisEngine.NumOParticipantsAnalysed.ToString();
            // Plain counts are written with ToString. The LLN and CYLADOR rows below also append a
            // percentage.
            label_NumOfParticipantsWithAtLeast2Obstructions_Value.Text = _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithTwoOrMoreObservations.ToString();
            label_NumOfParticipantsSelectedToRiskList_Value.Text = _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsInRiskList.ToString();

            label_NumOfParticipantsWithExcessiveSlope_Value.Text = _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithExcessiveSlope.ToString();

            // Shows the count and the percentage rounded to one decimal. For example, 12
            // participants and 7.46 percent give "12(7.5%)".
            label_NumOfParticipantsWithFEV1_Below_CYLADOR_Value.Text = string.Format("{0}({1}%)", _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithFEV1BelowCYLADOR,
                                                                                             (float)Math.Round(_spirometryDBInfo.RiskListAnalysisEngine.PercentageOfParticipantsWithFEV1BelowCYLADOR, 1));
            label_NumOfParticipantsWithExcessive_FEV1_Variability_Value.Text = _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithExcessive_FEV1_Variability.ToString();

            // The FVC group repeats the FEV1 group's pattern: slope count, count below CYLADOR
            // with percentage, then variability count.
            lblFVCNumOfParticipantsWithExcessiveSlope_Value.Text = _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithExcessiveSlopeFVC.ToString();

            lblNumOfParticipantsWithFVC_Below_CYLADOR_Value.Text = string.Format("{0}({1}%)", _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithFVCBelowCYLADOR,
                                                                                             (float)Math.Round(_spirometryDBInfo.RiskListAnalysisEngine.PercentageOfParticipantsWithFVCBelowCYLADOR, 1));
            lblNumOfParticipantsWithExcessive_FVC_Variability_Value.Text = _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithExcessive_FVC_Variability.ToString();


            // The three LLN rows use the same count-plus-percentage format, with each value taken
            // from the engine's matching property pair.
            label_NumOfParticipantsWithFEV1_Below_LLN_Value.Text = string.Format("{0}({1}%)",
                                                                                                      _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithFEV1BelowLLN,
                                                                                                      (float)Math.Round(_spirometryDBInfo.RiskListAnalysisEngine.PercentageOfParticipantsWithFEV1BelowLLN, 1));
            label_NumOfParticipantsWithFVC_Below_LLN_Value.Text = string.Format("{0}({1}%)",
                                                                                                     _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithFVCBelowLLN,
                                                                                                     (float)Math.Round(_spirometryDBInfo.RiskListAnalysisEngine.PercentageOfParticipantsWithFVCBelowLLN, 1));
            label_NumOfParticipantsWithFEV1_FVC_Ratio_Below_LLN_Value.Text = string.Format("{0}({1}%)",
                                                                                                     _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithFEV1_FVC_RatioBelowLLN,
                                                                                                     (float)Math.Round(_spirometryDBInfo.RiskListAnalysisEngine.PercentageOfParticipantsWithFEV1_FVC_RatioBelowLLN,
                                                                                                     1));

            // Sync checkboxes for risk list filters
            // Disable checkboxes event handlers
            _checkBoxeStateChangeHandlerDisabled = true;
            // Each checkbox is checked when its bit is set in the stored settings mask. The guard
            // flag set just above keeps these assignments from firing the filter handler nine
            // times.
            this.checkBox_ExcessiveSlope.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.EXCESSIVE_SLOPE_FILTER) > 0;
            this.checkBox_FEV1_BelowCYLADOR.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.FEV1_BELOW_CYLADOR_FILTER) > 0;
            checkBox_FEV1_BelowLLN.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.FEV1_BELOW_LLN_FILTER) > 0;
            checkBox_FVC_BelowLLN.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.FVC_BELOW_LLN_FILTER) > 0;
            checkBox_FEV1_FVC_RatioBelowLLN.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.FEV1_FVC_RATIO_BELOW_LLN_FILTER) > 0;
            checkBox_Excessive_FEV1_Variation.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.EXCESSIVE_FEV1_VARIABILITY_FILTER) > 0;

            ckb_FVC_BelowCYLADOR.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.FVC_BELOW_CYLADOR_FILTER) > 0;
            ckb_Excessive_FVC_Variation.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.EXCESSIVE_FVC_VARIABILITY_FILTER) > 0;
            ckb_Excessive_FVC_Slope.Checked = (Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter &
                                                       RiskListFilters.FVC_EXCESSIVE_SLOPE_FILTER) > 0;



            // Restore checkboxes event handlers
            _checkBoxeStateChangeHandlerDisabled = false;

        }

        /// <summary>
        /// Saves the filter only when the user changed it. If the main form is currently showing
        /// participants with obstructions, its list is re-filtered with the new mask too.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            if(Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter != _riskListParticipantsFilter)
            {// Update the filter for participant infos only if it was changed
                if(Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow == Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions)
                {
                    SpirolaForm spirolaForm = SpirolaForm.GetInstance();

                    spirolaForm.SetParticipantInfosFilter(Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow,
                                                          _riskListParticipantsFilter);
                }

                Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter = _riskListParticipantsFilter;
            }

            // The designer gives this button DialogResult.Cancel, and the dialog closes here after
            // any settings update.
            this.Close();
        }

        /// <summary>
        /// At load time the stored filter and _riskListParticipantsFilter hold the same value, so
        /// the first list matches the checkboxes set in the constructor.
        /// </summary>
        private void RiskListReportForm_Load(object sender, EventArgs e)
        {
            // Initialize first filtered list
            GenerateFilteredRiskList(Settings.CurrSettings.ShownParticipantsFilter.RiskListParticpnatsFilter);
        }

        /// <summary>
        /// One handler serves all nine checkboxes. It rebuilds the whole mask from every checkbox's
        /// state instead of toggling only the bit of the one that changed.
        /// </summary>
        private void checkBox_RiskListFilter_CheckStateChanged(object sender, EventArgs e)
        {
            // Check, if state change handler is disabled
            if (_checkBoxeStateChangeHandlerDisabled)
                return;

            CheckBox changedCheckBox = sender as CheckBox;
            // The mask starts empty and collects one bit for each checked box.
            ParticipantObstructions currFilter = RiskListFilters.EMPTY_RISK_LIST_FILTER;
            int numOfFiltersEnabled = 0;
            // Must equal the number of switch cases below. A value outside them leaves
            // currCheckBox null, so both must change together when a filter is added.
            const int TOTAL_NUM_OF_FILTERS = 9;
            for (int i = 0; i < TOTAL_NUM_OF_FILTERS; i++)
            {
                CheckBox currCheckBox = null;
                ParticipantObstructions currFilterValue = 0;
                switch (i)
                {
                    case 0:
                        currCheckBox = checkBox_ExcessiveSlope;
                        currFilterValue = RiskListFilters.EXCESSIVE_SLOPE_FILTER;
                        break;
                    case 1:
                        currCheckBox = checkBox_FEV1_BelowCYLADOR;
                        currFilterValue = RiskListFilters.FEV1_BELOW_CYLADOR_FILTER;
                        break;
                    case 2:
                        currCheckBox = checkBox_FEV1_BelowLLN;
                        currFilterValue = RiskListFilters.FEV1_BELOW_LLN_FILTER;
                        break;
                    case 3:
                        currCheckBox = checkBox_FVC_BelowLLN;
                        currFilterValue = RiskListFilters.FVC_BELOW_LLN_FILTER;
                        break;
                    case 4:
                        currCheckBox = checkBox_FEV1_FVC_RatioBelowLLN;
                        currFilterValue = RiskListFilters.FEV1_FVC_RATIO_BELOW_LLN_FILTER;
                        break;
                    case 5:
                        currCheckBox = checkBox_Excessive_FEV1_Variation;
                        currFilterValue = RiskListFilters.EXCESSIVE_FEV1_VARIABILITY_FILTER;
                        break;
                    case 6:
                        currCheckBox = ckb_FVC_BelowCYLADOR;
                        currFilterValue = RiskListFilters.FVC_BELOW_CYLADOR_FILTER;
                        break;
                    case 7:
                        currCheckBox = ckb_Excessive_FVC_Variation;
                        currFilterValue = RiskListFilters.EXCESSIVE_FVC_VARIABILITY_FILTER;
                        break;
                    case 8:
                        currCheckBox = ckb_Excessive_FVC_Slope;
                        currFilterValue = RiskListFilters.FVC_EXCESSIVE_SLOPE_FILTER;
                        break;
                }

                // Checked boxes are both OR-ed into the mask and counted. The count decides the
                // two special cases after the loop.
                if (currCheckBox.Checked)
                {
                    currFilter |= currFilterValue;
                    numOfFiltersEnabled++;
                }

            }
            // When all nine are checked, the combined mask is replaced by NO_FILTER instead of
            // being kept as the OR of all bits.
            if (numOfFiltersEnabled == TOTAL_NUM_OF_FILTERS)
            {
                currFilter = RiskListFilters.NO_FILTER;
            }
            else if (numOfFiltersEnabled == 0)
            {// Don't allow disabling all risk list filters
                // Temporarily disable event handler for a check boxes
                _checkBoxeStateChangeHandlerDisabled = true;

                // Restore filter state
                changedCheckBox.Checked = true;

                // Enable back event handler for check boxes
                _checkBoxeStateChangeHandlerDisabled = false;
                // An empty selection is refused. For example, if only "FEV1 Below LLN" is checked
                // and the user unchecks it, the count is 0, so the box is re-checked with the
                // handler suppressed. The list and _riskListParticipantsFilter stay as they were.
                return;
            }

            // Remembered for buttonExit_Click and for switching the main form. The settings
            // themselves are written only on Exit.
            _riskListParticipantsFilter = currFilter;

            // Refills the grid with the participants matching the new mask.
            GenerateFilteredRiskList(currFilter);
        }

        /// <summary>
        /// Switches the main form without selecting any participant.
        /// </summary>
        protected void SwitchMainFormToRiskLiskParticipantsMode()
        {
            // Passing null skips the selection step in the overload below.
            SwitchMainFormToRiskLiskParticipantsMode(null);
        }

        /// <summary>
        /// Puts the main form into obstruction-participants mode with this dialog's current mask.
        /// It selects the given participant only when the ID is neither null nor empty. Unlike
        /// buttonExit_Click, it leaves the stored settings filter as it is.
        /// </summary>
        protected void SwitchMainFormToRiskLiskParticipantsMode(string participantId)
        {
            SpirolaForm spirolaForm = SpirolaForm.GetInstance();
            spirolaForm.SetParticipantInfosFilter(Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions,
                                                  _riskListParticipantsFilter);

            if (participantId != null && participantId != string.Empty) // In case we need to select the current at the main form
            {
                spirolaForm.SelectParticipantById(participantId);
            }
        }

        /// <summary>
        /// Updates the main form but keeps this dialog open.
        /// </summary>
        private void buttonShowSelectedParticipant_Click(object sender, EventArgs e)
        {
            SwitchMainFormToRiskLiskParticipantsMode(_selectedUserID);
        }

        /// <summary>
        /// Updates the main form the same way, then closes the dialog without going through
        /// buttonExit_Click.
        /// </summary>
        private void button_EvaluateRiskListParticipants_Click(object sender, EventArgs e)
        {
            SwitchMainFormToRiskLiskParticipantsMode(_selectedUserID);

            this.Close();
        }

        #region Risk List Printing

        /// <summary>
        /// Prints the participant rows currently in the data source, which are the ones matching
        /// the current filter.
        /// </summary>
        private void button_PrintRiskList_Click(object sender, EventArgs e)
        {
            PrintRiskList(PrintDocument_RiskList.PrintedObject.RiskList);
        }

        private void button_PrintSummary_Click(object sender, EventArgs e)
        {
            // The summary report is printed with an empty record table, because only the RiskList
            // case copies records.
            PrintRiskList(PrintDocument_RiskList.PrintedObject.SummaryReport);
        }

        /// <summary>
        /// Fills a RiskListDataTable only for the RiskList case, gets a risk-list print document
        /// from the main form's PrintManager, and opens a print preview owned by this dialog.
        /// </summary>
        private void PrintRiskList(PrintDocument_RiskList.PrintedObject printedObject)
        {
            SpirolaForm spirolaForm = SpirolaForm.GetInstance();

            RiskListDataTable riskListDataTable = new RiskListDataTable();
            if (printedObject == PrintDocument_RiskList.PrintedObject.RiskList)
            {
                // Copy all record to RiskListDataTable
                _riskListDataSource.CopyRecordsToRiskListDataTable(riskListDataTable);
            }
            
            // The created document is cast to PrintDocument_RiskList and given the printed-object
            // kind and the table before preview.
            PrintDocument_RiskList printDocumentRiskList = spirolaForm.PrintManager.CreatePrintDocument(PrintManager.PrintedDocumentTypes.RiskList) as PrintDocument_RiskList;
            printDocumentRiskList.InitBeforePrinting(printedObject, riskListDataTable);

            spirolaForm.PrintManager.PrintPreviewDocument(printDocumentRiskList, this);

        }

        #endregion

        private void button_SaveRiskListToDatabase_Click(object sender, EventArgs e)
        {
            // Get the name of the program table
            string programTableName;
            // For a spirometry table the configured table name is used; otherwise the provider file's name
            // without extension. For example, "Study1.mdb" gives tables
            // "RL_Study1_RISK_LIST_SUMMARY" and "RL_Study1_RISK_LIST".
            if (Settings.CurrSettings.DbSettings.DataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
            {
                // For a spirometry table data provider, the configured table name becomes the
                // prefix.
                programTableName = Settings.CurrSettings.DbSettings.SpirolaTableInfo.TableName;
            }
            else
            {
                // For other providers, the prefix is the selected provider's file name without its
                // extension.
                programTableName = Path.GetFileNameWithoutExtension(Settings.CurrSettings.DbSettings.SpirolaDataProviders.SelectedDataProvider.ProviderFileName);
            }

            //Create RL_SUMMARY
            RiskListSummaryDataTable riskListSummaryTable = new RiskListSummaryDataTable();

            //Fill RiskListDataTable
            RiskListDataTable riskListDataTable = new RiskListDataTable();
            // The saved list is the current filtered contents of the data source, not the whole
            // analysed population.
            _riskListDataSource.CopyRecordsToRiskListDataTable(riskListDataTable);

            riskListSummaryTable.TableName = string.Format("{0}{1}_{2}", "RL_", programTableName, "RISK_LIST_SUMMARY");
            riskListDataTable.TableName = string.Format("{0}{1}_{2}", "RL_", programTableName, "RISK_LIST");

            // The summary table gets a single row.
            DataRow riskListRow = riskListSummaryTable.NewRow();

            // Column 0 gets the constant 1, column 1 the number of participants analysed, and
            // column 2 the number with two or more observations. What each column holds is set by
            // RiskListSummaryDataTable.
            riskListRow[0] = 1;
            riskListRow[1] = _spirometryDBInfo.RiskListAnalysisEngine.NumOParticipantsAnalysed;
            riskListRow[2] = _spirometryDBInfo.RiskListAnalysisEngine.NumOfParticipantsWithTwoOrMoreObservations;
            riskListSummaryTable.Rows.Add(riskListRow);

            DialogResult userResponse = DialogResult.OK;
            string initialDirPath = Settings.GetInitialDirectoryForSpirolaDB();
            // Both tables are already built before the file dialog opens. Nothing is written
            // unless the user confirms with OK.
            OpenFileDialog openFileDialog = HelperFunctions.ShowOpenAccessFileDialog("Select a database file to save the risk list in", initialDirPath, null, out userResponse);

            if (userResponse == DialogResult.OK)
            {
                string fileAccessDbFilePath = openFileDialog.FileName;
                
                //Create RISK LIST data
                System.Data.DataSet dataSet = new System.Data.DataSet("RiskList");
                // Both tables go into one DataSet named "RiskList", so their table names become
                // the database table names.
                dataSet.Tables.Add(riskListSummaryTable);
                dataSet.Tables.Add(riskListDataTable);
                
                // Creates the tables in the chosen Access file when needed, passing the option
                // named InsertRecordsWithDeletingCurrRecords. A confirmation is shown only when
                // the call returns true, and nothing is shown otherwise.
                if (HelperDBFunctions.CreateDBObjectsInDBIfNeeded(DBConnectionOptions.CreateMSAccessDBConnOptions(fileAccessDbFilePath), SpirolaDBConnection.DatabaseType.RiskListDB, 
                                                                  dataSet, true, DatabaseObjectType.Table, HelperDBFunctions.InsertRecordsOptions.InsertRecordsWithDeletingCurrRecords) == true)
                {
                    CustomMessageBox.Show(string.Format("The risk list tables were saved to a database:'{0}'!", fileAccessDbFilePath), "Risk list data saved...");
                }                
            }
        }
    }
        #endregion
}
