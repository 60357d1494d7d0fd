/*
 * Keeps the main form's menus in step with the current SpirolaMode, and drives opening and loading
 * of the spirometry database. LoadSpirometryDataWithCurrSettings builds load arguments from the
 * current settings, opens and checks a DB connection, and then hands off to LoadSpirometryData.
 * LoadSpirometryData runs LoadSpirometryDataAsynchMethod through the async task manager while the
 * main menu is disabled, and afterwards sets the new mode from the load status.
 * ConfigureMenuItemStates works out enabled and checked states from CurrSpirolaMode,
 * SpirometryDBInfo and the settings. Selecting a participant or operator, from the combo box or by
 * ID, stores the current record and redraws the evaluation charts through ShowEvaluationCharts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using Base_Lib;
using Base_Lib.AsyncTasks;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using CYLADOR.OpenDatasetForms;
using CYLADOR.Printing;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using CYLADOR.UserControls;
using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Settings;
using Settings = CYLADOR.SpirolaSettings.Settings;
using SpirolaDataProviderBase.DB;


namespace CYLADOR
{
    public partial class SpirolaForm : Base_Lib.UserControls.FormBase, IntervPlanQuestFormsOptionsOwner
    {
        
        /// <summary>
        /// Checks at most one of the three open-database menu items, the one matching the
        /// connection type in the current DB settings. When there are no connection options, or the
        /// type is none of the three, all three end up unchecked.
        /// </summary>
        protected void SetCheckedStatusOfOpenDBMenuItems()
        {
            ToolStripMenuItem checkedMenuItem = null;

            ToolStripMenuItem[] openDBMenuItems = new ToolStripMenuItem[] {
                menuItem_OpenMSAccessDatabase, 
                menuItem_OpenSQLServersDatabase, 
                menuItem_OpenODBCDatabase};

            if (Settings.CurrSettings.DbSettings.DBConnectionOptions != null)
            {
                if (Settings.CurrSettings.DbSettings.DBConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess)
                {
                    checkedMenuItem = menuItem_OpenMSAccessDatabase;
                }
                else if (Settings.CurrSettings.DbSettings.DBConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.SQLServer)
                {
                    checkedMenuItem = menuItem_OpenSQLServersDatabase;
                }
                else if (Settings.CurrSettings.DbSettings.DBConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.ODBC)
                {
                    checkedMenuItem = menuItem_OpenODBCDatabase;
                }
            }


            // Checked is assigned on every item, not only on the match, so a check left over from
            // an earlier connection type is also cleared.
            foreach (ToolStripMenuItem openDBMenuItem in openDBMenuItems)
            {
                openDBMenuItem.Checked = (openDBMenuItem == checkedMenuItem);
            }
        }

        /// <summary>
        /// Recomputes Enabled for every second-level menu item from bit flags in CurrSpirolaMode,
        /// the data in SpirometryDBInfo and the start mode. Third-level items are recomputed only
        /// in the branch used when loaded data has participants. The method then sets the reload
        /// menu text and the chart-type check marks.
        /// </summary>
        private void ConfigureMenuItemStates()
        {
            // Each flag requires all bits of its mask to be set in the mode, not just any one of
            // them. SpirolaStarted counts as a data-load operation by itself, even without the
            // mask bits.
            bool isDataLoadOperation = (CurrSpirolaMode == SpirolaMode.SpirolaStarted || 
                ((this.CurrSpirolaMode & SpirolaMode.IsDataLoadOperation_MASK) == SpirolaMode.IsDataLoadOperation_MASK));
            bool isDataLoaded = ((this.CurrSpirolaMode & SpirolaMode.IsDataLoaded_MASK) == SpirolaMode.IsDataLoaded_MASK);
            bool isIndividualAnalysis = ((this.CurrSpirolaMode & SpirolaMode.IsIndividualAnalysis_MASK) == SpirolaMode.IsIndividualAnalysis_MASK);
            bool isAnalysisOperation = ((this.CurrSpirolaMode & SpirolaMode.IsAnalyseDataOperation_MASK) == SpirolaMode.IsAnalyseDataOperation_MASK);
            
            SpirolaStartMode startMode = Settings.StartMode;
            // Loaded data with zero participants is treated like a failed load. For example, a
            // database that opens but holds no participants still takes the restricted branch
            // below.
            bool shouldDisableAllMenuItemsIfDataLoadNotSucceeded = (isDataLoaded == false || SpirometryDBInfo.NumOfParticipants_All == 0);
            foreach (ToolStripMenuItem topMenuItem in this.menuStrip_Main.Items)
            {
                foreach (ToolStripItem subMenuItem in topMenuItem.DropDownItems)
                {
                    bool isMenuItemEnabled = subMenuItem.Enabled;
                    bool shouldMenuItemBeEnabled = true;

                    
                    // In the restricted branch, Help and Options keep every item enabled. In File,
                    // Reload and database info follow isDataLoaded and the other File items stay
                    // enabled. Every item in every other top menu is disabled.
                    if (shouldDisableAllMenuItemsIfDataLoadNotSucceeded == true)
                    {
                        if (topMenuItem == this.menuItem_File)
                        {
                            if (subMenuItem == this.menuItem_Reload)
                            {
                                shouldMenuItemBeEnabled = isDataLoaded;
                            }
                            else if (subMenuItem == this.menuItem_OpenedDatabaseInfo)
                            {
                                shouldMenuItemBeEnabled = isDataLoaded;
                            }
                        }
                        else if (topMenuItem == this.menuItem_Help ||
                            topMenuItem == this.menuItem_Options)
                        {
                        }
                        else
                        {
                            shouldMenuItemBeEnabled = false;
                        }

                        // These two are set directly because they sit under Reload, and the
                        // third-level loop runs only in the other branch. Reloading new results
                        // additionally needs the database to allow it.
                        menuItem_ReloadAllTestResults.Enabled = isDataLoaded;
                        menuItem_ReloadNewTestResults.Enabled = (isDataLoaded && SpirometryDBInfo.AllowsReloadNewTestResuls);
                    }
                    else
                    {
                        // In the normal branch each top menu has its own rule. Many items are
                        // additionally disabled when the start mode is
                        // StartSpirolaToShowIntervetionPlan.
                        if (topMenuItem == this.menuItem_File)
                        {
                        }
                        else if (topMenuItem == this.menuItem_ParticipantsGroupSelection)
                        {
                            shouldMenuItemBeEnabled =
                                (isDataLoaded == true &&
                                 startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                        }
                        else if (topMenuItem == this.menuItem_IndividualEvaluations)
                        {
                            shouldMenuItemBeEnabled = isDataLoaded;
                            
                            if (subMenuItem == this.menuItem_SearchForParticipant)
                            {
                                shouldMenuItemBeEnabled &= (startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                            }
                        }
                        else if (topMenuItem == this.menuItem_GroupEvaluations)
                        {
                            shouldMenuItemBeEnabled = (isDataLoaded == true &&
                                                       startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                        }
                        else if (topMenuItem == this.menuItem_Print)
                        {
                            if (subMenuItem != this.menuItem_PageSetupReport)
                            {
                                // Print items other than page setup need loaded data and an
                                // analysis-operation mode. Page setup stays enabled.
                                shouldMenuItemBeEnabled =
                                    (isDataLoaded == false) ? false : (isAnalysisOperation == true);
                                
                            }
                        }
                        else if (topMenuItem == this.menuItem_Risk)
                        {
                            shouldMenuItemBeEnabled = (isDataLoaded == true &&
                                                       startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                        }
                        else if (topMenuItem == this.menuItem_Intervention)
                        {
                            // Tag-for-quality-control and create-plan also need the
                            // individual-analysis bits. Tag list and plans list need only loaded
                            // data.
                            if (subMenuItem == this.menuItem_TagList ||
                                subMenuItem == this.menuItem_TagForQualityControlAndRetesting ||
                                subMenuItem == this.menuItem_CreateInterventionPlan ||
                                subMenuItem == this.menuItem_PlansList)
                            {
                                shouldMenuItemBeEnabled = isDataLoaded;
                                if (subMenuItem != this.menuItem_TagList &&
                                    subMenuItem != this.menuItem_PlansList)
                                {
                                    shouldMenuItemBeEnabled &= isIndividualAnalysis;
                                }
                            }

                            // The &= keeps any earlier result. These two items are not in the list
                            // above, so they start from true and are disabled only in
                            // intervention-plan start mode.
                            if (subMenuItem == this.menuItem_RequestWorkplaceSafetyAssessment ||
                                subMenuItem == this.menuItem_RequestLifestyleAssessment)
                            {
                                shouldMenuItemBeEnabled &=
                                    (startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                            }
                        }
                        else if (topMenuItem == this.menuItem_Questionnaire)
                        {
                            if (subMenuItem == this.menuItem_QuestList ||
                                subMenuItem == this.menuItem_ReceiveCompletedQuests)
                            {
                                shouldMenuItemBeEnabled = isDataLoaded;
                            }

                            // ReceiveCompletedQuests passes through both checks, so it needs
                            // loaded data and a start mode other than intervention-plan. The
                            // blank-quest PDF and designer items need only the start-mode
                            // condition.
                            if (subMenuItem == this.menuItem_ReceiveCompletedQuests ||   
                                subMenuItem == this.menuItem_CreatePDFFileWithBlankQuest ||
                                subMenuItem == this.menuItem_DesignQuestionnaire)
                            {
                                shouldMenuItemBeEnabled &=
                                    (startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                            }
                        }
                        else if (topMenuItem == this.menuItem_QualityControl) 
                        {
                            shouldMenuItemBeEnabled = (isDataLoaded == true &&
                                startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                        }
                        else if (topMenuItem == this.menuItem_Options ||
                            topMenuItem == this.menuItem_Help)
                        {
                        }
                        else if (topMenuItem == this.menuItem_Testing)
                        {
                        }

                        // Third-level items start from enabled. Only items under the intervention
                        // print-and-design submenu and the new-results reload item have rules;
                        // every other third-level item is set back to enabled.
                        ToolStripMenuItem subSubMenu = subMenuItem as ToolStripMenuItem;
                        if (subSubMenu != null && subSubMenu.DropDownItems.Count > 0)
                        {
                            foreach (ToolStripItem subSubMenuItem in subSubMenu.DropDownItems)
                            {
                                bool isSubSubMenuItemEnabled = subSubMenuItem.Enabled;
                                bool shouldSubSubMenuItemBeEnabled = true;
                                

                                if (subMenuItem == this.menuItem_InterventionPrintAndDesign)
                                {
                                    shouldSubSubMenuItemBeEnabled = isDataLoaded && (startMode != SPIROLA_Lib.Settings.SpirolaStartMode.StartSpirolaToShowIntervetionPlan);
                                }   
                                else if (subMenuItem == this.menuItem_Reload &&
                                         subSubMenuItem == this.menuItem_ReloadNewTestResults &&
                                         SpirometryDBInfo.AllowsReloadNewTestResuls == false)
                                {
                                    shouldSubSubMenuItemBeEnabled = false;
                                }


                                // The item is written only when its state differs, so items that
                                // are already correct are left untouched.
                                if (isSubSubMenuItemEnabled != shouldSubSubMenuItemBeEnabled)
                                {
                                    subSubMenuItem.Enabled = shouldSubSubMenuItemBeEnabled;
                                }

                            }
                        }
                    }


                    // The same write-only-on-change rule applies to second-level items.
                    if (isMenuItemEnabled != shouldMenuItemBeEnabled)
                    {
                        subMenuItem.Enabled = shouldMenuItemBeEnabled; 
                    }

                }
            }


            // The label names the reload date mark only when the item is enabled and the database
            // allows reloading new results. In that case it reads 'New test results, taken on or
            // after' plus the long date; otherwise it uses the generic label.
            if (menuItem_ReloadNewTestResults.Enabled && SpirometryDBInfo.AllowsReloadNewTestResuls)
            {
                menuItem_ReloadNewTestResults.Text = string.Format("New test results, taken on or after {0}", SpirometryDBInfo.TestDatesMarkForReloadingNewTestResults.Value.ToLongDateString());
            }
            else
            {
                menuItem_ReloadNewTestResults.Text = "New test results, taken since database opened";
            }


            // Chart check marks are reset only during a data-load operation or right after an
            // evaluation mode is selected. The single item to check is then chosen from the saved
            // chart type of that mode.
            if (isDataLoadOperation == true ||
                CurrSpirolaMode == SpirolaMode.IndividualEvaluationSelected || 
                CurrSpirolaMode == SpirolaMode.GroupEvaluationSelected)
            {
                menuItem_MultipleIndividualEvalCharts.Checked = false;
                menuItem_MultipleGroupEvalCharts.Checked = false;

                foreach (ToolStripMenuItem menuItemForSingleEvalChart in this._menuItemsForSingleEvalCharts)
                {
                    if (menuItemForSingleEvalChart.Checked == true)
                    {
                        menuItemForSingleEvalChart.Checked = false;
                    }
                }

                if (this.CurrSpirolaMode == SpirolaMode.IndividualEvaluationSelected)
                {
                    if (Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode ==
                        Settings.EvaluationChartOptions.IndividualEvalChartTypes.None)
                    {
                        menuItem_MultipleIndividualEvalCharts.Checked = true;
                    }
                    else
                    {
                        // Individual chart types index _menuItemsForSingleEvalCharts directly by
                        // their enum value.
                        this._menuItemsForSingleEvalCharts[(int)Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode].Checked = true;
                    }
                }
                else if (this.CurrSpirolaMode == SpirolaMode.GroupEvaluationSelected)
                {
                    if (Settings.CurrSettings.ChartOptions.GroupEvalChartTypeInSingleChartMode ==
                        Settings.EvaluationChartOptions.GroupEvalChartTypes.None)
                    {
                        menuItem_MultipleGroupEvalCharts.Checked = true;
                    }
                    else
                    {
                        // Group chart items follow the individual ones in the same array, offset
                        // by NumOfIndividualEvalCharts - 1. For example, if that count were 5 and
                        // the group type's value 2, the item at index 4 + 2 = 6 would be checked.
                        this._menuItemsForSingleEvalCharts[Settings.EvaluationChartOptions.NumOfIndividualEvalCharts - 1 +
                            (int)Settings.CurrSettings.ChartOptions.GroupEvalChartTypeInSingleChartMode].Checked = true;
                    }
                }
            }

            // When the highest bit of the mode value is set, the view items are forced to show all
            // participants. When the bit is clear, none of the three check marks is changed here.
            if (((uint)CurrSpirolaMode & 0x80000000u) > 0)
            {
                menuItem_ViewAllParticipants.Checked = true;
                menuItem_ViewParticipantsInRiskList.Checked = false;
                menuItem_ViewParticipantsWithInvalidData.Checked = false;
            }
        }

        /// <summary>
        /// Get current participant for analysis
        /// </summary>
        public ParticipantInfo CurrParticipantInfo
        {
            get { return this._currParticipantInfo; }
        }

        /// <summary>
        /// Get current operators info for quality control analysis
        /// </summary>
        public OperatorInfo CurrOperatorInfo
        {
            get { return this._currOperatorInfo; }
        }

        /// <summary>
        /// Get singleton instance
        /// </summary>
        /// <returns></returns>
        public static SpirolaForm GetInstance()
        {
            // Creates the single form on the first call; later calls return the same instance.
            if (SpirolaForm._spirolaForm == null)
            {
                SpirolaForm._spirolaForm = new SpirolaForm();
            }

            return SpirolaForm._spirolaForm;
        }

        /// <summary>
        /// Spirometry database info
        /// </summary>
        public SpirometryDBInfo SpirometryDBInfo
        {
            get { return this._spirometryDBInfo; }
        }


        /// <summary>
        /// Print manager
        /// </summary>
        public SpirolaPrintManager PrintManager
        {
            get { return _printManager; }
        }

        /// <summary>
        /// Overrides the base property with a constant false.
        /// </summary>
        protected override bool ShouldHideOpeningForm
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the individual or group chart-selection dialog modally. The call blocks until the
        /// dialog closes, and the dialog result is not read.
        /// </summary>
        private void ConfigureEvaluationChartsToShow(bool configureIndividualEvalChartOptions)
        {
            Form configureEvaluationChartToShowForm = null;

            if (configureIndividualEvalChartOptions)
            {
                configureEvaluationChartToShowForm = new IndivEvalChartsToShowForm();
            }
            else
            {
                configureEvaluationChartToShowForm = new GroupEvalChartsToShowForm();
            }

            configureEvaluationChartToShowForm.ShowDialog();
        }


        private void menuItem_IndividualEvaluationChartsToShow_Click(object sender, EventArgs e)
        {
            ConfigureEvaluationChartsToShow(true);
        }

        private void menuItem_GroupEvaluationChartsToShow_Click(object sender, EventArgs e)
        {
            ConfigureEvaluationChartsToShow(false);
        }


        /// <summary>
        /// Invalidates every child of the panel, including the children's own children, so they all
        /// repaint whenever the panel paints.
        /// </summary>
        private void splitContainer_Main_Panel1_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control control in this.splitContainer_Main.Panel1.Controls)
            {
                control.Invalidate(true);
            }
        }

        /// <summary>
        /// Every paint of the main panel calls DrawMainPanel with false.
        /// </summary>
        private void panel_Main_Paint(object sender, PaintEventArgs e)
        {
            DrawMainPanel(false);
        }

        /// <summary>
        /// Builds load arguments for the selected data source, opens and checks the spirometry DB
        /// connection, and passes both to LoadSpirometryData. It returns without loading in four
        /// cases: the settings say data cannot be loaded, a data provider assembly fails to load,
        /// the user is sent to the open-database dialog, or opening the connection throws.
        /// </summary>
        protected void LoadSpirometryDataWithCurrSettings(bool isLoadedOnApplicationStart, bool keepCurrDataAndAddNewTestResults)
        {
            if (Settings.CurrSettings.DbSettings.DataCanBeLoaded == false)
            {
                return;
            }


            // create arguments for loading spirometry data

            SpirometryDBInfo.DataProviderArgs dataProviderArgs = null;
            SpirometryDBInfo.LoadSpirometryDataArgs loadSpirometryDataArgs = null;

            // The same first/last test date selector is used on both the table path and the
            // provider path.
            ParticipantsSelectorOnDataLoad participantsSelector_FirstLastDateRange = OpenSpirometryDBForm.GetParticipantsSelector_FirstLastTestDateRange();

            // The table path passes the table info. The provider path first loads the provider
            // from its assembly and wraps it in DataProviderArgs.
            if (Settings.CurrSettings.DbSettings.DataProviderType == Settings.SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
            {
                loadSpirometryDataArgs =
                    new SpirometryDBInfo.LoadSpirometryDataArgs(null,
                        keepCurrDataAndAddNewTestResults,
                        participantsSelector_FirstLastDateRange,
                        null, null, null,
                        Settings.CurrSettings.DbSettings.SpirolaTableInfo);
            }
            else
            {
                SpirolaDataProvider selectedDataProvider = Settings.CurrSettings.DbSettings.SpirolaDataProviders.SelectedDataProvider;

                bool isLoaded = selectedDataProvider.LoadSpirolaDataProviderInfoFromAssembly(
                    Settings.CurrSettings.DbSettings.DBConnectionOptions);
                // If the provider fails to load, the error text is shown only when there is some.
                // Either way, nothing is loaded.
                if (isLoaded == false)
                {
                    if (string.IsNullOrEmpty(selectedDataProvider.AssemblyLoadErrors) == false)
                    {
                        CustomMessageBox.Show(selectedDataProvider.AssemblyLoadErrors, "Failed to load spirola data provider '" + Settings.CurrSettings.DbSettings.SpirolaDataProviders.SelectedDataProvider.ProviderFileName + "'...");
                    }
                    return;
                }

                dataProviderArgs = new SpirometryDBInfo.DataProviderArgs(selectedDataProvider.LoadedDataProvider);

                loadSpirometryDataArgs =
                    new SpirometryDBInfo.LoadSpirometryDataArgs(null,
                        keepCurrDataAndAddNewTestResults,
                        participantsSelector_FirstLastDateRange,
                        null, null, null,
                        dataProviderArgs);
            }


            // Open Spirola DB database connection
            DBConnectionOptions dbConnectionOptionsOnOpeningConnection = null;

            SpirolaDBConnection spirolaDBConnection = null;

            try
            {
                // copy DB connection options to be able to compare them
                // with the options after opening the connection
                dbConnectionOptionsOnOpeningConnection = ((ICloneable)Settings.CurrSettings.DbSettings.DBConnectionOptions).Clone() as DBConnectionOptions;
                
                spirolaDBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(
                    Settings.CurrSettings.DbSettings.DBConnectionOptions,
                    SpirolaDBConnection.DatabaseType.SpirometryDB,
                    true, false, false, false);


                // For the same database, the settings take the options reported by the opened
                // connection. Otherwise the open-database dialog is shown for that connection. OK
                // ends this call without loading here; any other result throws an exception
                // without a message, which the catch below turns into DB-error handling and a
                // return.
                if (DBConnectionOptions.DBConnOptionsRelateToSameDB(dbConnectionOptionsOnOpeningConnection,
                    Settings.CurrSettings.DbSettings.DBConnectionOptions))
                {
                    Settings.CurrSettings.DbSettings.DBConnectionOptions.CopyFrom(spirolaDBConnection.DatabaseInfo.DBConnectionOptions);
                }
                else
                {
                    OpenSpirometryDBForm form = OpenSpirometryDBForm.ShowOpenSpirometryDBForm(spirolaDBConnection);
                    if (form.DialogResult == DialogResult.OK)
                    {
                        return;
                    }

                    ExceptionProcessor.ThrowNoErrorMessageException();
                }
            }
            catch (Exception exception)
            {
                // Any failure while opening or checking, including the no-message exception above,
                // ends the load here.
                ExceptionProcessor.ProcessDBOperationError(spirolaDBConnection, DatabaseOperationType.QueryingDB, exception, false);

                return;
            }

            // The connection is handed over to the load arguments, and
            // LoadSpirometryDataAsynchMethod closes it in its finally block.
            loadSpirometryDataArgs.SpirolaDBConnection = spirolaDBConnection;

            LoadSpirometryData(isLoadedOnApplicationStart, loadSpirometryDataArgs);
        }

        /// <summary>
        /// Runs the load as a DB-load task and then sets the mode from the outcome. In normal start
        /// mode the result is DataSuccesfullyLoaded or SpirolaStarted. In intervention-plan start
        /// mode the first participant must match the start-parameter ID; otherwise a message is
        /// shown and the mode falls back to SpirolaStarted.
        /// </summary>
        public void LoadSpirometryData(bool isLoadedOnApplicationStart, 
            SpirometryDBInfo.LoadSpirometryDataArgs loadSpirometryDataArgs)
        {
            // The trailing arguments reach LoadSpirometryDataAsynchMethod as its params array in
            // this order: args[0] is the start flag and args[1] is the load arguments.
            TaskHandler taskHandler = TaskHandler.CreateSimpleTaskHandler(
                TaskType.DBLoad, 
                "OPEN_SPIROLA_DB", 
                false,
                this.LoadSpirometryDataAsynchMethod,
                isLoadedOnApplicationStart,
                loadSpirometryDataArgs);

            // The menu is disabled and the mode set to DataLoading before the task starts. The
            // lines after StartTask read SpirometryDataLoadStatus as soon as StartTask returns.
            menuStrip_Main.Enabled = false;
            this.SetCurrSpirolaMode(SpirolaMode.DataLoading);

            AsyncTasksManager.AsyncTasksManagerInstance.StartTask(taskHandler);

            menuStrip_Main.Enabled = true;
            // Refreshes the open-database check marks, since the load may have used a different
            // connection type.
            this.SetCheckedStatusOfOpenDBMenuItems(); 
            

            if (Settings.StartMode != SpirolaStartMode.StartSpirolaToShowIntervetionPlan)
            {
                if (this.SpirometryDBInfo.SpirometryDataLoadStatus == SpirometryDBInfo.DataLoadStatus.DataLoaded)
                {
                    this.SetCurrSpirolaMode (SpirolaMode.DataSuccesfullyLoaded);
                }
                else
                {
                    this.SetCurrSpirolaMode (SpirolaMode.SpirolaStarted);
                }
            }
            else
            {
                StringBuilder sbInfo = new StringBuilder(2000);
                if (this.SpirometryDBInfo.SpirometryDataLoadStatus != SpirometryDBInfo.DataLoadStatus.DataLoaded)
                {
                    sbInfo.Append(@"Database failed to be loaded or no database is selected!");
                    sbInfo.Append(Environment.NewLine);
                    sbInfo.Append("To open a spirola database click the 'File' menu and then on 'Open Database' menu.");
                }
                else
                {
                    ParticipantInfo participantInfo = null;
                    // Only the participant at index 0 is compared, and the ID comparison ignores
                    // case. For example, start ID 'ab12' matches a first participant 'AB12', while
                    // the same ID at index 1 is not found and produces the 'not in the opened
                    // database' message.
                    if (SpirometryDBInfo.NumOfParticipants_All > 0)
                    {
                        participantInfo = this._spirometryDBInfo.GetParticipantInfoFromCurrPartsAt(0);
                        if (string.Compare(participantInfo.Id_Company, Settings.StartParameters.ParticipantId, true) != 0)
                        {
                            participantInfo = null;
                        }
                    }

                    if (participantInfo != null)
                    {
                        // set mode to SpirolaMode.DataSuccesfullyLoaded, so that 
                        // SelectParticipantOrOperatorAt method can show participant intervention plan
                        this.SetCurrSpirolaMode(SpirolaMode.DataSuccesfullyLoaded);
                        // On application start the individual charts are shown with type None. On
                        // a later load the first participant is selected, which also shows its
                        // charts.
                        if (isLoadedOnApplicationStart)
                        {
                            this.ShowIndividualEvaluationCharts(Settings.EvaluationChartOptions.IndividualEvalChartTypes.None);
                        }
                        else
                        {
                            this.SelectParticipantOrOperatorAt(0, true);
                        }
                    }
                    else 
                    {
                        sbInfo.Append(@"Participant with ID '");
                        sbInfo.Append(Settings.StartParameters.ParticipantId);
                        sbInfo.Append(@"' is not in the opened database!");
                    }
                }

                // Any text in the builder means the intervention-plan start failed, whether from a
                // failed load or a missing participant.
                if (sbInfo.Length > 0)
                {
                    // switch to SpirolaMode.SpirolaStarted, so that user can open a spirola data base
                    this.SetCurrSpirolaMode(SpirolaMode.SpirolaStarted);

                    CustomMessageBox.Show(sbInfo.ToString(), "Participant not found...");
                }
            }
        }


        /// <summary>
        /// Body of the load task: it loads the data into SpirometryDBInfo and refreshes the
        /// recorded load date. Errors go to the DB error handler instead of leaving the task.
        /// </summary>
        protected void LoadSpirometryDataAsynchMethod(params Object[] args)
        {
            SpirometryDBInfo.LoadSpirometryDataArgs loadParams = (SpirometryDBInfo.LoadSpirometryDataArgs)args[1];

            try
            {
                SpirometryDBInfo.LoadData(false, loadParams);
                Settings.RefreshSpirolaDBLoadedDate();
            }
            catch (Exception exception)
            {
                ExceptionProcessor.ProcessDBOperationError(
                    loadParams.SpirolaDBConnection, DatabaseOperationType.QueryingDB, exception, false);
                return;
            }
            finally
            {
                // Runs on success and on failure. The provider, if there is one, is told that
                // loading finished, and the connection opened by
                // LoadSpirometryDataWithCurrSettings is closed.
                if (loadParams.DataProviderArgs != null &&
                    loadParams.DataProviderArgs.SpirolaDataProvider != null)
                {
                    loadParams.DataProviderArgs.SpirolaDataProvider.OnLoadingCompleted();
                }


                SpirolaDBConnection.CloseConnection(loadParams.SpirolaDBConnection);
            }
        }

        private void menuItem_ReloadAllTestResults_Click(object sender, EventArgs e)
        {
            this.ReloadTestResults(false); 
        }

        private void menuItem_ReloadNewTestResults_Click(object sender, EventArgs e)
        {

            // The reload is refused when a dataset filter is set whose HasNoFilter is false. A
            // null filter, or one with HasNoFilter true, lets it continue.
            if (Settings.CurrSettings.DbSettings.DatasetFilter != null &&
                Settings.CurrSettings.DbSettings.DatasetFilter.HasNoFilter == false)
            {
                StringBuilder sbInfo = new StringBuilder(2000);
                sbInfo.Append("This function is not available, since the database was filtered when it was opened last time.");
                sbInfo.Append(Environment.NewLine);
                sbInfo.Append("To use this function, please open the database again using the 'Open Database' menu under 'File', and make sure that no data subset is specified.");

                CustomMessageBox.Show(sbInfo.ToString(), "Function not available...");
                return;
            }

            this.ReloadTestResults(true); 

        }

        /// <summary>
        /// The current participant is captured before the reload so it can be found again by ID in
        /// the reloaded data.
        /// </summary>
        protected void ReloadTestResults(bool keepCurrDataAndAddNewTestResults)
        {
            ParticipantInfo currentParticipantInfo = this.CurrParticipantInfo;

            LoadSpirometryDataWithCurrSettings(false, keepCurrDataAndAddNewTestResults);


            // Reselection happens only if the mode after the reload has all data-loaded bits set
            // and a participant was selected before.
            if ((CurrSpirolaMode & SpirolaMode.IsDataLoaded_MASK) == SpirolaMode.IsDataLoaded_MASK &&
                currentParticipantInfo != null)
            {
                this.SelectParticipantById(currentParticipantInfo.Id_Company);
            }
        }

        /// <summary>
        /// Maps the clicked menu item to a connection type, ignoring any other sender, then opens
        /// the database dialog with the cached connection options for that type.
        /// </summary>
        private void menuItem_OpenSpirometryDatabase_Click(object sender, EventArgs e)
        {
            DBConnectionOptions.Connection_Type clickedMenuItemConnType;

            if (sender == menuItem_OpenMSAccessDatabase)
            {
                clickedMenuItemConnType = DBConnectionOptions.Connection_Type.MSAccess;
            }
            else if (sender == menuItem_OpenSQLServersDatabase)
            {
                clickedMenuItemConnType = DBConnectionOptions.Connection_Type.SQLServer;
            }
            else if (sender == menuItem_OpenODBCDatabase)
            {
                clickedMenuItemConnType = DBConnectionOptions.Connection_Type.ODBC;
            }
            else
            {
                return;
            }


            // get cached spirola DBConnection options for specified data source
            DBConnectionOptions dbConnectionOptions =
                Settings.CurrSettings.DbSettings.GetCachedDBConnOptions(clickedMenuItemConnType);

            OpenSpirometryDBForm.ShowOpenSpirometryDBForm(dbConnectionOptions);
        }

        /// <summary>
        /// Saves the current settings to the application config on every form close, through the
        /// base settings class.
        /// </summary>
        private void SpirolaFormNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            ((Base_Lib.Settings.Settings)Settings.CurrSettings).SaveSettingsToAppConfig();
        }


        /// <summary>
        /// The combo lists operators or participants depending on its data source. Operator indices
        /// are used as they are. Participant indices are shifted by one: combo index 0 gives -1,
        /// which clears the current participant, and combo index 3 selects participant 2.
        /// </summary>
        private void comboBox_Participants_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_Participants.DataSource == this._spirometryDBInfo.OperatorInfosComboDataSource)
            {
                this.SelectParticipantOrOperatorAt(comboBox_Participants.SelectedIndex, false);
                return;
            }

            this.SelectParticipantOrOperatorAt(comboBox_Participants.SelectedIndex - 1, true);
        }

        private void comboBox_Participants_Leave(object sender, EventArgs e)
        {
            comboBox_Participants_LostFocus();
        }

        private void comboBox_Participants_LostFocus()
        {
        }

        /// <summary>
        /// A negative index from the lookup clears the current participant before the charts are
        /// redrawn.
        /// </summary>
        public void SelectParticipantById(string participantId)
        {
            int indOfParticipant = this.SpirometryDBInfo.FindIndOfParticipant(true, participantId);
            this.SelectParticipantOrOperatorAt(indOfParticipant, true);
        }


        /// <summary>
        /// Stores the selected participant or operator, or clears it when the index is negative,
        /// then redraws. Participants get the individual charts in the saved single-chart type, and
        /// operators get the quality-control chart. The redraw runs even after clearing.
        /// </summary>
        protected void SelectParticipantOrOperatorAt(int indOfParticipantOrOperator, bool isSelectParticipant)
        {
            if (indOfParticipantOrOperator < 0)
            {
                if (isSelectParticipant)
                {
                    this._currParticipantInfo = null;
                }
                else
                {   
                    this._currOperatorInfo = null;
                }
            }
            else if (isSelectParticipant)
            {
                this._currParticipantInfo = 
                    this._spirometryDBInfo.GetParticipantInfoFromCurrPartsAt(indOfParticipantOrOperator);
            }
            else
            {
                this._currOperatorInfo = this._spirometryDBInfo.GetOperatorInfoAt(indOfParticipantOrOperator);
            }

            if (isSelectParticipant)
            {
                this.ShowIndividualEvaluationCharts(Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode);
            }
            else
            {
                this.ShowOtherSingleModeEvaluationCharts(Settings.EvaluationChartOptions.OtherSingleModeEvalChartTypes.QualityControlEvaluation);
            }
        }



        /// <summary>
        /// Routes a chart menu click to one of three chart modes. The multiple-chart items map to
        /// type None, the same value that ConfigureMenuItemStates pairs with the multiple-charts
        /// check marks.
        /// </summary>
        private void menuItem_ShowEvalCharts_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsMenuItem = (ToolStripMenuItem)sender;

            if (sender == this.menuItem_IndividualEvalFEV1 ||
                sender == this.menuItem_IndividualEvalFVC ||
                sender == this.menuItem_IndividualEvalPercentPredicted ||
                sender == this.menuItem_IndividualEvalSummaryReports ||
                sender == this.menuItem_MultipleIndividualEvalCharts)
            {
                Settings.EvaluationChartOptions.IndividualEvalChartTypes indivEvalChartType;
                if (sender == this.menuItem_IndividualEvalFEV1)
                {
                    indivEvalChartType = Settings.EvaluationChartOptions.IndividualEvalChartTypes.FEV1;
                }
                else if (sender == this.menuItem_IndividualEvalFVC)
                {
                    indivEvalChartType = Settings.EvaluationChartOptions.IndividualEvalChartTypes.FVC;
                }
                else if (sender == this.menuItem_IndividualEvalPercentPredicted)
                {
                    indivEvalChartType = Settings.EvaluationChartOptions.IndividualEvalChartTypes.PercentPrediced;
                }
                else if (sender == this.menuItem_IndividualEvalSummaryReports)
                {
                    indivEvalChartType = Settings.EvaluationChartOptions.IndividualEvalChartTypes.Reports;
                }
                else
                {
                    indivEvalChartType = Settings.EvaluationChartOptions.IndividualEvalChartTypes.None;
                }

                ShowIndividualEvaluationCharts(indivEvalChartType);
            }
            else if (sender == this.menuItem_GroupEvalFEV1Means ||
                sender == this.menuItem_GroupEvalFVCMeans ||
                sender == this.menuItem_GroupEvalWithinPersoVariation ||
                sender == this.menuItem_GroupEvalWithinPersoVariationFVC ||
                sender == this.menuItem_MultipleGroupEvalCharts)
            {
                // Group charts are allowed only when all participants or the participants with
                // obstructions are shown. Any other filter shows a message and stops.
                if (Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow != Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants &&
                    Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow != Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions)
                {
                    CustomMessageBox.Show(
                        string.Format(@"Group evaluations are available only in 'All Participants' or 'Participants in Risk List' modes.{0}The 'Group Selection' menu can be used, to switch to one of these modes!",
                                      Environment.NewLine), string.Empty);
                    return;
                }

                Settings.EvaluationChartOptions.GroupEvalChartTypes groupEvalChartType;
                if (sender == this.menuItem_GroupEvalFEV1Means)
                {
                    groupEvalChartType = Settings.EvaluationChartOptions.GroupEvalChartTypes.FEV1_Means;
                }
                else if (sender == this.menuItem_GroupEvalFVCMeans)
                {
                    groupEvalChartType = Settings.EvaluationChartOptions.GroupEvalChartTypes.FVC_Means;
                }
                else if (sender == this.menuItem_GroupEvalWithinPersoVariation)
                {
                    groupEvalChartType = Settings.EvaluationChartOptions.GroupEvalChartTypes.WithinPersonVariation;
                }
                else if (sender == this.menuItem_GroupEvalWithinPersoVariationFVC)
                {
                    groupEvalChartType = Settings.EvaluationChartOptions.GroupEvalChartTypes.WithinPersonVariationFVC;
                }
                else
                {
                    groupEvalChartType = Settings.EvaluationChartOptions.GroupEvalChartTypes.None;
                }

                this.ShowGroupEvaluationCharts(groupEvalChartType);
            }
            else if (sender == this.menuItem_QualityControlEval)
            {
                // Quality-control evaluation requires the all-participants filter; any other
                // filter shows a message and stops.
                if (Settings.CurrSettings.ShownParticipantsFilter.TypeOfParticipantsToShow != Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants)
                {
                    CustomMessageBox.Show("You should switch to 'All Participants' mode in 'Group Selection' menu first.", string.Empty);
                    return;
                }

                ShowOtherSingleModeEvaluationCharts(Settings.EvaluationChartOptions.OtherSingleModeEvalChartTypes.QualityControlEvaluation);
            }
        }


        /// <summary>
        /// Each of these three wrappers passes its chart mode and the requested type on to
        /// ShowEvaluationCharts.
        /// </summary>
        private void ShowIndividualEvaluationCharts(Settings.EvaluationChartOptions.IndividualEvalChartTypes indivEvalTypeIfSingleChartMode)
        {
            this.ShowEvaluationCharts(Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts, indivEvalTypeIfSingleChartMode);
        }

        private void ShowGroupEvaluationCharts(Settings.EvaluationChartOptions.GroupEvalChartTypes groupEvalTypeIfSingleChartMode)
        {
            this.ShowEvaluationCharts(Settings.EvaluationChartOptions.ChartsMode.GroupEvalCharts, groupEvalTypeIfSingleChartMode);
        }

        private void ShowOtherSingleModeEvaluationCharts(Settings.EvaluationChartOptions.OtherSingleModeEvalChartTypes otherSingleModeEvalChartType)
        {
            this.ShowEvaluationCharts(Settings.EvaluationChartOptions.ChartsMode.OtherSingleModeEvalCharts, otherSingleModeEvalChartType);
        }

    }
}
