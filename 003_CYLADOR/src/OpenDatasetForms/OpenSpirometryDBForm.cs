/*
 * Lets the user choose the source of spirometry data for a database: either a table listed from
 * that database, or a registered data provider that is checked against the database's tables,
 * queries and stored procedures. The constructor gets a connection, asking the user for one when
 * none is passed in. It then fills the table list and the provider grid, and closes that
 * connection before the dialog is shown. While the dialog is open, the filter, input format and
 * provider choices are edited only as local copies. Open re-connects, checks or prepares the
 * chosen source, writes the copies back to the global settings and saves them, then closes the
 * form. OnClosed then hands the stored load arguments to the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.DB;
using Base_Lib.DB.ConnectionForms;
using Base_Lib.UserControls;
using Base_Lib.Settings;
using Base_Lib.ExceptionHandling;
using Base_Lib;
using static Base_Lib.ObjectPools;

using SPIROLA_Lib.Settings;
using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using static CYLADOR.SpirolaSettings.Settings;
using CYLADOR.ReferenceEq;

using SpirolaDataProviderBase.DB;
using System.Data;
using System.Text;
using System.IO;
using DatasetFilter = CYLADOR.SpirolaSettings.Settings.DatasetFilter;
using InputDataFormat = CYLADOR.SpirolaSettings.Settings.InputDataFormat;
using SpirolaDatabaseSettings = CYLADOR.SpirolaSettings.Settings.SpirolaDatabaseSettings;
using Settings = CYLADOR.SpirolaSettings.Settings;
using HelperDBFunctions = Base_Lib.DB.HelperDBFunctions;

namespace CYLADOR.OpenDatasetForms {
    public class OpenSpirometryDBForm: FormBase {
        /// <summary>
        /// True while InitSpirolaDataProviderInfos fills the provider grid, so grid cell clicks
        /// during that fill are ignored.
        /// </summary>
        protected bool _tempDisableEvents;
        /// <summary>
        /// Set only after Open has succeeded and the settings were written; while it is false,
        /// OnClosed restores the race format captured when the dialog opened.
        /// </summary>
        protected bool _settingsShouldBeSaved;

        /// <summary>
        /// Working connection options for this dialog; Open uses them to open a new connection and
        /// saves them into the settings.
        /// </summary>
        protected DBConnectionOptions _dbConnectionOptions;
        /// <summary>
        /// Options that came from the caller or from the passed connection; the working options
        /// start as a clone of these.
        /// </summary>
        protected DBConnectionOptions _dbConnectionOptions_Initial;

        /// <summary>
        /// Tables, queries and stored procedures listed from the database, minus the hidden
        /// temporary and risk-list tables; provider compatibility is checked against this list.
        /// </summary>
        private DatabaseTableInfosList _dbTableAndQueries;
        /// <summary>
        /// Local copy of the provider settings, created once from the global settings and copied
        /// back only when Open succeeds.
        /// </summary>
        protected SpirolaDataProviders _spirolaDataProviders;

        /// <summary>
        /// Local copy of the dataset filter, edited by the subset dialog and written back to the
        /// settings on Open.
        /// </summary>
        protected DatasetFilter _datasetFilter;
        /// <summary>
        /// Local copy of the input data format, edited by the input format dialog and written back
        /// to the settings on Open.
        /// </summary>
        protected InputDataFormat _inputDataFormat;

        /// <summary>
        /// Race format read from the settings when the table list was loaded; restored on close
        /// unless Open succeeded.
        /// </summary>
        protected Base_Lib.Settings.Settings.RaceFormats _currRaceFormatBeforeOpeningForm;
        /// <summary>
        /// True when the working connection options do not refer to the same database as the
        /// options saved in the settings.
        /// </summary>
        protected bool _selectedDatabaseChanged;

        /// <summary>
        /// Bold and regular fonts for the provider details box, created in
        /// InitSpirolaDataProviderInfos and used by AppendTextToRichTextBox.
        /// </summary>
        private Font _titleFont_ProviderDetailsTextBox;
        private Font _textFont_ProviderDetailsTextBox;

        /// <summary>
        /// Load arguments built by Open; when not null, OnClosed passes them to the main form so
        /// the data is loaded after this dialog has closed.
        /// </summary>
        private CYLADOR.SpirometryData.SpirometryDBInfo.LoadSpirometryDataArgs _loadSpirometryDataArgsToBeusedOnClose;

        private System.ComponentModel.IContainer components;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_Main;
        private Base_Lib.UserControls.NorvovikButton buttonApply;
        private Base_Lib.UserControls.NorvovikButton buttonExit;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_Options;
        private Base_Lib.UserControls.EnumComboBox comboBox_ReferenceEquations;
        private Base_Lib.UserControls.NorvovikButton button_DataInputFormat;
        private Base_Lib.UserControls.NorvovikCheckBox checkBox_DataSubsetIsSelected;
        private Base_Lib.UserControls.NorvovikButton button_DataSubset;
        private Base_Lib.UserControls.NorvovikLabel_M label_ReferenceEqueations;
        private Base_Lib.UserControls.NorvovikButton button_DBInfo;
        private Base_Lib.UserControls.TabControl tabControl_SpirolaDataSources;
        private System.Windows.Forms.TabPage tabPage_SpirolaTables;
        public Base_Lib.UserControls.NorvovikListBox listBox_Tables;
        private Base_Lib.UserControls.NorvovikLabel_M labelSelectTableTitle;
        private System.Windows.Forms.TabPage tabPage_SpirolaDataProviders;
        private Base_Lib.UserControls.NorvovikLabel_M label_SpirolaDataProviders;
        private Base_Lib.UserControls.NorvovikButton button_OpenProviderHomeDirectory;
        private Base_Lib.UserControls.NorvovikLabel_M label_SelectedProviderInfo;
        private Base_Lib.UserControls.NorvovikRichTextBox textBox_DataProviderDescription;
        private Base_Lib.UserControls.NorvovikLinkLabel_M linkLabel_ErrorStackTrace;
        private DataProvidersGridView gridView_DataProviders;
        private Base_Lib.UserControls.NorvovikLinkLabel_M linkLabel_TipsOnAddingNewProvider;

        protected OpenSpirometryDBForm(SpirolaDBConnection spirolaDBConnection, DBConnectionOptions dbConnectionOptions)
        {
            // Default result for every path that closes the form early; Open later sets OK and
            // Cancel sets Cancel.
            this.DialogResult = DialogResult.No;

            InitializeComponent();

            bool openFormIsOK = false;

            try
            {
                // With no connection given, the user is asked for one: MS Access connections use
                // their own form, other types use the general connection form. A null result means
                // no connection was made.
                if (spirolaDBConnection == null)
                {
                    _dbConnectionOptions_Initial = dbConnectionOptions;
                    _dbConnectionOptions = ((ICloneable)_dbConnectionOptions_Initial).Clone() as DBConnectionOptions;

                    if (_dbConnectionOptions.ConnectionType == DBConnectionOptions.Connection_Type.MSAccess)
                        spirolaDBConnection = DBConnectionForm.OpenDBConnectionForm_MSAccess(global::Base_Lib.DB.SpirolaDBConnection.DatabaseType.SpirometryDB, _dbConnectionOptions);
                    else
                    {
                        spirolaDBConnection = DBConnectionForm.OpenDBConnectionForm(true, global::Base_Lib.DB.SpirolaDBConnection.DatabaseType.SpirometryDB, _dbConnectionOptions);
                    }

                    if (spirolaDBConnection == null)
                    {
                        // Closing inside the constructor can leave the form disposed, which is why
                        // the static show method checks IsDisposed before ShowDialog.
                        this.Close();
                    }
                }
                else
                {
                    _dbConnectionOptions_Initial = spirolaDBConnection.DatabaseInfo.DBConnectionOptions;
                    _dbConnectionOptions = ((ICloneable)_dbConnectionOptions_Initial).Clone() as DBConnectionOptions;
                }

            }
            finally
            {
                // The finally block also runs if the connection prompt throws. When a connection
                // exists, the tables are listed, providers are checked only if that listing
                // succeeded, and the connection is closed either way. The form therefore holds no
                // open connection while shown, and Open opens its own.
                if (spirolaDBConnection != null)
                {
                    // The connection's own options replace the clone, so Open reconnects with
                    // exactly what this connection used.
                    _dbConnectionOptions = spirolaDBConnection.DatabaseInfo.DBConnectionOptions;

                    if (SelectSpirometryDb(spirolaDBConnection) == true)
                    {
                        openFormIsOK = true;

                        //Init data providers regardless of the current setting
                        //When user selects to use data provider, we want to show the provider details from the start
                        InitSpirolaDataProviderInfos(spirolaDBConnection);
                    }

                    SpirolaDBConnection.CloseConnection(spirolaDBConnection);
                }
            }

            // Covers both a cancelled connection prompt and a failed table listing; the form is
            // closed and no controls are set up.
            if (openFormIsOK == false)
            {
                if (!this.IsDisposed)
                    this.Close();
                return;
            }

            // Must run last: it reads _spirolaDataProviders and _datasetFilter, which are set only
            // on the success path above.
            InitControlsAtRuntime();
        }

        /// <summary>
        /// The selected list item, or null when nothing is selected; the list only ever holds
        /// DatabaseTableInfo objects added by SelectSpirometryDb.
        /// </summary>
        public DatabaseTableInfo SelectedSpirometryDBTableInfo {
            get
            {
                if (listBox_Tables.SelectedIndex >= 0)
                    return (DatabaseTableInfo)listBox_Tables.Items[listBox_Tables.SelectedIndex];
                else
                    return null;
            }
        }

        /// <summary>
        /// Opens the dialog for an existing connection; the dialog takes its options from that
        /// connection.
        /// </summary>
        public static OpenSpirometryDBForm ShowOpenSpirometryDBForm(SpirolaDBConnection spirolaDBConnection)
        {
            return ShowOpenSpirometryDBForm(spirolaDBConnection, null);

        }
        /// <summary>
        /// Opens the dialog from connection options only; the user is first asked to connect.
        /// </summary>
        public static OpenSpirometryDBForm ShowOpenSpirometryDBForm(DBConnectionOptions dbConnectionOptions)
        {
            return ShowOpenSpirometryDBForm(null, dbConnectionOptions);
        }

        /// <summary>
        /// Returns the form even if it was closed during construction and never shown, so the
        /// caller can still read DialogResult (No by default) and the selected options.
        /// </summary>
        protected static OpenSpirometryDBForm ShowOpenSpirometryDBForm(SpirolaDBConnection spirolaDBConnection, DBConnectionOptions dbConnectionOptions)
        {
            OpenSpirometryDBForm form = new OpenSpirometryDBForm(spirolaDBConnection, dbConnectionOptions);

            if (!form.IsDisposed) //form may be already disposed depending on other exceptions
                form.ShowDialog();

            return form;
        }

        /// <summary>
        /// Sets IsCompatibleWithOpenedDB for one provider. It first loads the provider's info from
        /// its assembly; if that fails, it returns before the flag is written, so the flag keeps
        /// its earlier value. It then checks, in order, that every required stored procedure
        /// exists, that every required table exists, and that every required query or view exists.
        /// For a required entry that declares columns, each column name must appear in the database
        /// object's schema. For example, if a provider needs table X with columns A and B but the
        /// database's X has only A, the lookup for B returns null and the provider is marked
        /// incompatible. The first failure stops all checks, and any exception also marks the
        /// provider incompatible.
        /// </summary>
        protected void InitSpirolaDataProviderInfo(SpirolaDataProvider dataProvider, SpirolaDBConnection spirolaDBConnection)
        {
            bool providerIsInvalid = false;

            try
            {
                if (dataProvider.LoadSpirolaDataProviderInfoFromAssembly(_dbConnectionOptions) == false)
                    return; //Assembly failed to load (it is included with error message in the ProviderInfo text)

                #region Check if the database contains all required tables, views, stored procedures

                //Check required stored procedures
                if (dataProvider.RequiredStoredProcedureNames != null)
                {
                    foreach (string reqStoreProcedure in dataProvider.RequiredStoredProcedureNames)
                    {
                        // Name matches are restricted to stored-procedure entries, so a table with
                        // the same name does not count.
                        DatabaseTableInfo storeProcenDBTable = _dbTableAndQueries.GetFirstTableWithNameMatch(reqStoreProcedure, DatabaseTableInfo.TableType.StoredProc);

                        if (storeProcenDBTable == null)
                        {
                            providerIsInvalid = true;
                            break;
                        }
                    }
                }

                if (!providerIsInvalid)
                {
                    // Pass 0 checks required tables against Table entries; pass 1 checks required
                    // queries and views against Query entries.
                    for (int tableListIndex = 0; tableListIndex < 2; tableListIndex++)
                    {
                        DatabaseTableInfo.TableType tableListType;
                        DataSet tablesSet;
                        if (tableListIndex == 0)
                        {
                            tableListType = DatabaseTableInfo.TableType.Table;
                            tablesSet = dataProvider.RequiredTables;
                        }
                        else
                        {
                            tableListType = DatabaseTableInfo.TableType.Query; //optional table structure info or queries that is required by the spirola data provider
                            tablesSet = dataProvider.RequiredQueriesAndViews;
                        }

                        if (tablesSet != null)
                        {
                            foreach (DataTable requiredTableInfo in tablesSet.Tables)
                            {
                                DatabaseTableInfo dbTable = _dbTableAndQueries.GetFirstTableWithNameMatch(requiredTableInfo.TableName, tableListType);
                                if (dbTable == null)
                                {
                                    providerIsInvalid = true;
                                    break;
                                }

                                //also check if required columns for the table are there
                                if (requiredTableInfo.Columns != null && requiredTableInfo.Columns.Count > 0)
                                {
                                    // The schema is fetched only once and cached on the shared
                                    // DatabaseTableInfo, so later providers that need the same
                                    // table reuse it without another query.
                                    if (dbTable.Metadata == null)
                                    {
                                        DataSet requiredTableSchemaSet = new DataSet(dbTable.FullTableName);

                                        HelperDBFunctions.GetTablesSchemas(spirolaDBConnection, 
                                                                        new DatabaseTableInfo[] { dbTable },
                                                                        null,
                                                                        ref requiredTableSchemaSet);

                                        // Exactly one schema table is expected for the single
                                        // table requested; any other result counts as
                                        // incompatible.
                                        if (requiredTableSchemaSet == null || requiredTableSchemaSet.Tables == null || requiredTableSchemaSet.Tables.Count != 1)
                                        {
                                            providerIsInvalid = true;
                                            break;
                                        }

                                        dbTable.Metadata = requiredTableSchemaSet.Tables[0];
                                    }

                                    foreach (DataColumn reqCol in requiredTableInfo.Columns)
                                    {
                                        // The column collection returns null for a name it does
                                        // not contain, which marks a missing required column.
                                        if (dbTable.Metadata.Columns[reqCol.ColumnName] == null)
                                        {
                                            providerIsInvalid = true;
                                            break;
                                        }
                                    }

                                }

                                // Carries a failure found in the column loop out of the per-table
                                // loop.
                                if (providerIsInvalid)
                                    break;
                            }

                            // Carries the failure out of the two-pass loop as well.
                            if (providerIsInvalid)
                                break;
                        }
                    }


                }

                #endregion

            }
            catch (Exception exc)
            {
                // The error is reported through the shared DB error handler and treated as
                // incompatibility rather than being rethrown.
                ExceptionProcessor.ProcessDBOperationError(spirolaDBConnection, DatabaseOperationType.QueryingDB, exc, false);
                providerIsInvalid = true;
            }

            dataProvider.IsCompatibleWithOpenedDB = !providerIsInvalid;
        }

        /// <summary>
        /// Checks every registered provider against the open database, lists all of them in the
        /// grid (compatible or not) and picks the initial selection. For example, with providers
        /// [P0 incompatible, P1 compatible, P2 compatible and saved as selected], the result is P2.
        /// If the saved selection were P0, it is skipped for being incompatible and P1 is picked.
        /// If no provider is compatible, the selection is cleared.
        /// </summary>
        protected void InitSpirolaDataProviderInfos(SpirolaDBConnection spirolaDBConnection)
        {
            // Created only on the first call, so repeated calls keep choices already made in this
            // dialog.
            if (_spirolaDataProviders == null)
            {
                _spirolaDataProviders = new SpirolaDataProviders(Settings.CurrSettings);
                _spirolaDataProviders.CopyFrom(Settings.CurrSettings.DbSettings.SpirolaDataProviders);
            }

            //init fonts for rich textbox control
            _titleFont_ProviderDetailsTextBox = Fonts.GetFont(textBox_DataProviderDescription.Font.Size, FontStyle.Bold);
            _textFont_ProviderDetailsTextBox = Fonts.GetFont(textBox_DataProviderDescription.Font.Size, FontStyle.Regular);

            //init grid view
            _tempDisableEvents = true;

            int indexOfInitialSelectedProvider = -1;
            int firstCompatibleProviderIndex = -1;
            // The grid is initialised before rows are added; the selection code later indexes grid
            // rows by provider index, so both must stay in the same order.
            gridView_DataProviders.InitializeDataGridView(_spirolaDataProviders);
            // The registry is refreshed before the static RegisteredProviders list is read, so
            // newly installed providers are included.
            Settings.CurrSettings.DbSettings.SpirolaDataProviders.RefreshRegisteredProviders();
            IList<SpirolaDataProvider> providers = SpirolaDataProviders.RegisteredProviders.Values;
            for (int providerIndex = 0; providerIndex < providers.Count; providerIndex++)
            {
                SpirolaDataProvider dataProvider = providers[providerIndex];
                InitSpirolaDataProviderInfo(dataProvider, spirolaDBConnection);

                gridView_DataProviders.DataSource.Add(dataProvider);

                if (dataProvider.IsCompatibleWithOpenedDB == true)
                {
                    if (firstCompatibleProviderIndex == -1)
                        firstCompatibleProviderIndex = providerIndex;

                    // The saved selection is kept only if it is also compatible; otherwise the
                    // first compatible provider is used.
                    if (dataProvider == _spirolaDataProviders.SelectedDataProvider)
                        indexOfInitialSelectedProvider = providerIndex;
                }
            }

            SpirolaDataProvider providerToBeSelected = null;
            if (indexOfInitialSelectedProvider >= 0 || firstCompatibleProviderIndex >= 0)
            {
                if (indexOfInitialSelectedProvider < 0)
                    indexOfInitialSelectedProvider = firstCompatibleProviderIndex;

                providerToBeSelected = gridView_DataProviders.DataSource[indexOfInitialSelectedProvider];
            }

            // Events are turned back on before the final refresh. Passing false forces the details
            // box and grid selection to update even if the provider is already selected.
            _tempDisableEvents = false;
            OnSelectedDataProviderChanged(providerToBeSelected, false);
        }

        /// <summary>
        /// Chooses the starting tab and fills the option controls. The first tab choice is always
        /// overridden by the second: the provider tab is used when a provider is selected and
        /// either the saved type is CustomDataProvider or no table was preselected; otherwise the
        /// tables tab is used.
        /// </summary>
        private void InitControlsAtRuntime() {
            if (Settings.CurrSettings.DbSettings.DataProviderType == SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                tabControl_SpirolaDataSources.SelectedTab = tabPage_SpirolaTables;
            else
                tabControl_SpirolaDataSources.SelectedTab = tabPage_SpirolaDataProviders;

            if (_spirolaDataProviders.SelectedDataProvider != null && 
                (Settings.CurrSettings.DbSettings.DataProviderType == SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider ||
                 listBox_Tables.SelectedIndex < 0))
            {
                tabControl_SpirolaDataSources.SelectedTab = tabPage_SpirolaDataProviders;
            }
            else
                tabControl_SpirolaDataSources.SelectedTab = tabPage_SpirolaTables;


            // The checkbox is disabled in the designer and only shows whether the local filter has
            // any constraints.
            checkBox_DataSubsetIsSelected.Checked = !_datasetFilter.HasNoFilter;
            // Items come from the enum with the saved equation preselected; Open maps
            // SelectedIndex back to the enum by its position in Enum.GetValues.
            comboBox_ReferenceEquations.InitItemsFromEnum(Settings.CurrSettings.ReferenceEquations.SelectedReferenceEquationType);

            // In DLL start mode the subset dialog cannot be opened, so the saved filter is used
            // unchanged.
            if (SPIROLA_Lib.Settings.Settings.StartMode == SPIROLA_Lib.Settings.SpirolaStartMode.DLL)
                button_DataSubset.Enabled = false;
        }

        /// <summary>
        /// Fills the table list, preselects the saved table and makes the local copies of the
        /// filter, input format and race format. It returns false only if listing fails; in that
        /// case the copies are not made, and the constructor closes the form.
        /// </summary>
        private bool SelectSpirometryDb(SpirolaDBConnection spirolaDBConnection)
        {

            if (DBConnectionOptions.DBConnOptionsRelateToSameDB(_dbConnectionOptions, Settings.CurrSettings.DbSettings.DBConnectionOptions))
                _selectedDatabaseChanged = false;
            else
                _selectedDatabaseChanged = true;

            try
            {
                this.listBox_Tables.Items.Clear();

                // The returned list also feeds the provider checks, which search it by name and
                // type.
                _dbTableAndQueries = HelperDBFunctions.GetListOfTablesInDb(spirolaDBConnection, true, true);
                if (_dbTableAndQueries != null && _dbTableAndQueries.Count > 0)
                {
                    List<DatabaseTableInfo> tmpClpDBTablesToBeRemoved = new List<DatabaseTableInfo>(_dbTableAndQueries.Count);
                    int initSelectedTableIndex = -1;

                    for (int tableIndex = 0; tableIndex < _dbTableAndQueries.Count; tableIndex++)
                    {
                        DatabaseTableInfo dbTableInfo = _dbTableAndQueries.Values[tableIndex];
                        // Names are uppercased so the hiding rules below ignore case.
                        string dbTableName = dbTableInfo.TableName.ToUpper();

                        // Hides temporary "~TMPCLP" tables and risk-list tables. For example,
                        // "rl_site_risk_list" becomes "RL_SITE_RISK_LIST", which starts with "RL_"
                        // and ends with "RISK_LIST", so it is hidden; a "..._RISK_LIST_SUMMARY"
                        // name is caught by the second rule.
                        if (dbTableName.IndexOf("~TMPCLP") == 0 || //tempory table created when edit options are used in the table design mode
                            (dbTableName.StartsWith("RL_") && dbTableName.EndsWith("RISK_LIST")) ||
                            (dbTableName.StartsWith("RL_") && dbTableName.EndsWith("RISK_LIST_SUMMARY"))
                            ) //ignore risk list datatable databases
                        {
                            tmpClpDBTablesToBeRemoved.Add(dbTableInfo);
                            continue;
                        }

                        this.listBox_Tables.Items.Add(dbTableInfo);
                        // If several tables are similar to the saved one, the last of them is
                        // preselected.
                        if (Settings.CurrSettings.DbSettings.SpirolaTableInfo  != null && 
                            dbTableInfo.SimilarTo(Settings.CurrSettings.DbSettings.SpirolaTableInfo))
                            initSelectedTableIndex = listBox_Tables.Items.Count-1;
                    }

                    if (initSelectedTableIndex >= 0)
                        listBox_Tables.SelectedIndex = initSelectedTableIndex;

                    // Removal happens after the loop so that the indexed walk over Values is not
                    // shifted; the removed entries also drop out of the provider checks.
                    foreach (DatabaseTableInfo dbtableInfo in tmpClpDBTablesToBeRemoved)
                        _dbTableAndQueries.Remove(dbtableInfo);
                }

            }
            catch (Exception)
            {
                // Reports the failure with a readable description of the connection; the caller
                // then closes the form.
                CustomMessageBox.Show("Error:Could not load tables in a database " + spirolaDBConnection.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription() + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Copies are taken so that edits made in this dialog reach the settings only through
            // Open.
            _datasetFilter = new DatasetFilter();
            _datasetFilter.CopyFrom(Settings.CurrSettings.DbSettings.DatasetFilter);

            _inputDataFormat = new InputDataFormat();
            _inputDataFormat.CopyFrom(Settings.CurrSettings.DbSettings.InputDataFormat);

            _currRaceFormatBeforeOpeningForm = Settings.CurrSettings.CurrRaceFormat;

            return true;
        }

        /// <summary>
        /// Options of the connection opened by the constructor, which may differ from the options
        /// passed in.
        /// </summary>
        public DBConnectionOptions SelectedSpirometryDBConnOptions {
            get { return _dbConnectionOptions; }
        }

        /// <summary>
        /// Restores the race format first if Open did not succeed. Then, if Open stored load
        /// arguments, it asks the main form to load the data now that this dialog has closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            //if no new database is selected, use origninal raceformat setting
            if (!_settingsShouldBeSaved) {
                Settings.CurrSettings.CurrRaceFormat = _currRaceFormatBeforeOpeningForm;
            }

            #region call load function to open selected database (moved here to make sure focus is proper)

            if (_loadSpirometryDataArgsToBeusedOnClose != null) {
                SpirolaForm formToBeUsed = SpirolaForm.GetInstance();
                formToBeUsed.LoadSpirometryData(false, _loadSpirometryDataArgsToBeusedOnClose);
            }

            #endregion


        }


        /// <summary>
        /// Handles Open. It checks that a source is selected on the active tab, opens a new
        /// connection, and builds the load arguments. The table path loads the data here and stops
        /// if loading fails. The provider path warns if the provider is incompatible, reloads the
        /// full provider, and stops if the load fails. Any early return or exception leaves
        /// loadDataIsOK false, so the finally block notifies the provider and closes the
        /// connection. On success the connection stays open inside loadArgs for the main form, the
        /// settings are written and saved, and the form closes with OK.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e) {
            CYLADOR.SpirometryData.SpirometryDBInfo.LoadSpirometryDataArgs loadArgs = null;
            CYLADOR.SpirometryData.SpirometryDBInfo.DataProviderArgs dataProviderArgs = null;

            DatabaseTableInfo spirolaTableInfo_ForCurrDatabase = null; 

            // The tab decides the mode: the tables tab needs a selected list row, the provider tab
            // needs a selected provider.
            if ((DataProviderType == SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable && listBox_Tables.SelectedIndex < 0)
                    ||
                (DataProviderType == SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider && _spirolaDataProviders.SelectedDataProvider == null)
                )
            {
                if (DataProviderType == SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                    CustomMessageBox.Show("No spirometry database table was selected!", "No table selected...");
                else
                    CustomMessageBox.Show("No spirola data provider was selected!", "No spirola data provider selected...");

                return;
            }

            bool loadDataIsOK = false;

            #region initialize spirometry database info

            SpirolaDBConnection spirolaDBConnection = null;

            try
            {
                SpirometryDBInfo spirometryDBInfo = new SpirometryDBInfo();

                // A fresh connection is opened because the one used to fill the form was closed in
                // the constructor.
                spirolaDBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(_dbConnectionOptions, global::Base_Lib.DB.SpirolaDBConnection.DatabaseType.SpirometryDB, true, false, false, true);

                // Null when the local filter has no constraints.
                ParticipantsSelectorOnDataLoad participantsSelector = GetParticipantsSelector_FirstLastTestDateRange(_datasetFilter);

                if (DataProviderType == SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable)
                {
                    // Kept in its own variable so it can also be saved as the settings' table
                    // after the load succeeds.
                    spirolaTableInfo_ForCurrDatabase = SelectedSpirometryDBTableInfo; 

                    loadArgs = new SpirometryDBInfo.LoadSpirometryDataArgs(spirolaDBConnection,
                                                                           false,
                                                                           participantsSelector, null,
                                                                           null, null,
                                                                           spirolaTableInfo_ForCurrDatabase);
                }
                else //custom data provider
                {

                    // The user can still go on with a provider that failed the compatibility
                    // checks; only Yes continues.
                    if (_spirolaDataProviders.SelectedDataProvider.IsCompatibleWithOpenedDB == false)
                    { //show question if user wants to proceed anyways
                        DialogResult dialogRes = CustomMessageBox.Show("The selected data provider: '" + _spirolaDataProviders.SelectedDataProvider.ProviderFileName + "' might not be the right spirola data provider" +
                                        " for the current database!" + Environment.NewLine + "Do you still want to use this data provider to open the database?",
                                        "Data provider not compatible with the database...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (dialogRes != DialogResult.Yes)
                            return;

                    }
                    

                    //load full data provider here
                    _spirolaDataProviders.SelectedDataProvider.LoadSpirolaDataProviderInfoFromAssembly(_dbConnectionOptions);
                    // Refreshes the details box, since reloading may change whether the info
                    // loaded and which errors it reports.
                    OnSelectedDataProviderChanged(_spirolaDataProviders.SelectedDataProvider, false); //update data model

                    if (_spirolaDataProviders.SelectedDataProvider.ProviderInfoIsLoaded == false)
                    {
                        CustomMessageBox.Show(_spirolaDataProviders.SelectedDataProvider.AssemblyLoadErrors, "Failed to load spirola data provider...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    dataProviderArgs = new SpirometryDBInfo.DataProviderArgs(_spirolaDataProviders.SelectedDataProvider.LoadedDataProvider);

                    loadArgs = new SpirometryDBInfo.LoadSpirometryDataArgs(spirolaDBConnection,
                                                                       false,
                                                                       participantsSelector, null,
                                                                       null, null,
                                                                       dataProviderArgs);
                }

                // Only the table path loads the data here; a status other than DataLoaded ends the
                // click with the connection closed by the finally block.
                if (DataProviderType == SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable) //this is only thing that is done here... rest is done in Spirola form
                {
                    spirometryDBInfo.LoadData(true, loadArgs);

                    if (spirometryDBInfo.SpirometryDataLoadStatus != SpirometryDBInfo.DataLoadStatus.DataLoaded)
                        return;
                }

                loadDataIsOK = true;
            }
            catch (Exception exc) {
                // Errors go to the shared handler and the dialog stays open so the user can choose
                // again.
                ExceptionProcessor.ProcessDBOperationError(spirolaDBConnection, DatabaseOperationType.QueryingDB, exc, false);
                
                return;
            }
            finally
            {
                // Cleanup runs only for failures; on success the connection must stay open for the
                // load done in OnClosed.
                if (!loadDataIsOK)
                {
                    if (_spirolaDataProviders.SelectedDataProvider != null && _spirolaDataProviders.SelectedDataProvider.LoadedDataProvider != null)
                        _spirolaDataProviders.SelectedDataProvider.LoadedDataProvider.OnLoadingCompleted();

                    SpirolaDBConnection.CloseConnection(spirolaDBConnection);
                }
            }
            #endregion



            //since OK is pressed... user wants to open the database... so save the database connection options
            System.IO.FileInfo fiSpirola = new System.IO.FileInfo(CYLADOR.SpirolaSettings.Settings.CurrSettings.AppConfigFilePath);
            // The app config file is deleted before SaveSettingsToAppConfig writes the settings
            // again below.
            if (fiSpirola.Exists) {
                fiSpirola.Delete();
            }

            // Set before the settings are changed so that OnClosed keeps the race format.
            _settingsShouldBeSaved = true; //so on _closed event, user raceformat wont be reverted

            Settings.CurrSettings.DbSettings.DBConnectionOptions = _dbConnectionOptions;
            Settings.CurrSettings.DbSettings.DataProviderType = DataProviderType;
            // Null on the provider path, so the saved table is cleared when a provider is used.
            Settings.CurrSettings.DbSettings.SpirolaTableInfo = spirolaTableInfo_ForCurrDatabase; 
            Settings.CurrSettings.DbSettings.SpirolaDataProviders.CopyFrom(_spirolaDataProviders);

            Settings.CurrSettings.DbSettings.DatasetFilter.CopyFrom(_datasetFilter);
            Settings.CurrSettings.DbSettings.InputDataFormat.CopyFrom(_inputDataFormat);

            // Converts the combo position back to an enum value, relying on the combo listing the
            // values in Enum.GetValues order.
            Settings.CurrSettings.ReferenceEquations.SelectedReferenceEquationType = (ReferenceEquationsType)Enum.GetValues(typeof(ReferenceEquationsType)).GetValue(comboBox_ReferenceEquations.SelectedIndex);

            Settings.CurrSettings.SaveSettingsToAppConfig();

            #region save parameters related to opening a database to a field so functions are called on form OnClose event
            // The load is only stored here; OnClosed runs it after Close.
            _loadSpirometryDataArgsToBeusedOnClose = loadArgs;

            this.DialogResult = DialogResult.OK;
            this.Close();
            #endregion
        }

        /// <summary>
        /// Derived only from the visible tab, so switching tabs switches between table and provider
        /// mode.
        /// </summary>
        public SpirolaDatabaseSettings.SpirolaDataProviderType DataProviderType {
            get {
                if (tabControl_SpirolaDataSources.SelectedTab == tabPage_SpirolaTables)
                    return SpirolaDatabaseSettings.SpirolaDataProviderType.SpirolaTable;
                else
                    return SpirolaDatabaseSettings.SpirolaDataProviderType.CustomDataProvider;
            }
        }

        /// <summary>
        /// Closes with Cancel; _settingsShouldBeSaved stays false, so OnClosed restores the race
        /// format and does not load anything.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        #region ParticpantSelectorFunctions

        /// <summary>
        /// Returns null when the filter has no constraints, otherwise a first/last test date range
        /// selector built from the filter; callers pass the result straight into the load
        /// arguments.
        /// </summary>
        protected static ParticipantsSelectorOnDataLoad GetParticipantsSelector_FirstLastTestDateRange(DatasetFilter datasetFilter)
        {
            ParticipantsSelector_FirstLastTestDateRange partSelector = null;

            if (datasetFilter.HasNoFilter == false)
                partSelector = new ParticipantsSelector_FirstLastTestDateRange(datasetFilter);

            return partSelector;
        }

        /// <summary>
        /// Uses the filter saved in the global settings, not this dialog's local copy.
        /// </summary>
        public static ParticipantsSelectorOnDataLoad GetParticipantsSelector_FirstLastTestDateRange()
        {
            return GetParticipantsSelector_FirstLastTestDateRange(Settings.CurrSettings.DbSettings.DatasetFilter);
        }

        #endregion

        /// <summary>
        /// Re-reads HasNoFilter afterwards so the checkbox shows what the filter dialog left in the
        /// local filter.
        /// </summary>
        private void button_SelectSubset_Click(object sender, EventArgs e) {
            FilterSelectedDatasetForm.ShowFilterSelectedDatasetForm(_datasetFilter);
            checkBox_DataSubsetIsSelected.Checked = !_datasetFilter.HasNoFilter;
        }

        /// <summary>
        /// Works on the local copy; nothing reaches the settings until Open succeeds.
        /// </summary>
        private void button_SelectDataInputFormat_Click(object sender, EventArgs e) {
            SelectInputDataFormatForm.ShowSelectInputDataFormatForm(_inputDataFormat);
        }


        /// <summary>
        /// Shows details for the working connection options.
        /// </summary>
        private void button_ShowDBInfo_Click(object sender, EventArgs e)
        {
            DatabaseInfoForm.OpenDatabaseInfoForm(_dbConnectionOptions);
        }

        /// <summary>
        /// Depends on the fonts created in InitSpirolaDataProviderInfos.
        /// </summary>
        protected void AppendTextToRichTextBox(string text, bool useTitleStyle)
        {
            textBox_DataProviderDescription.AppendText(text, useTitleStyle == true ? _titleFont_ProviderDetailsTextBox : _textFont_ProviderDetailsTextBox);
        }

        /// <summary>
        /// Makes the given provider the selected one, fills the details box and syncs the grid
        /// selection to it. With runOnlyIfSelectedItemChanged true, choosing the provider that is
        /// already selected does nothing. A null provider clears the selection by passing an empty
        /// file name. The details box shows name, support for the current connection (plus
        /// supported types when it is unsupported and details exist), compatibility and
        /// description, or only the load errors if the provider info did not load.
        /// </summary>
        protected void OnSelectedDataProviderChanged(SpirolaDataProvider spirolaDataProvider, bool runOnlyIfSelectedItemChanged)
        {
            try
            {
                if (runOnlyIfSelectedItemChanged && spirolaDataProvider != null && spirolaDataProvider == _spirolaDataProviders.SelectedDataProvider)
                    return;

                int newSelectedProviderIndex = -1;
                string selProviderFileName = spirolaDataProvider == null ? string.Empty : spirolaDataProvider.ProviderFileName;
                // The selection is stored by provider file name, not by reference.
                _spirolaDataProviders.SetSelectedDataProvider(selProviderFileName);

                //update label info
                textBox_DataProviderDescription.Text = string.Empty;
                // The stack trace link is shown only when loading the provider's assembly raised
                // an exception.
                linkLabel_ErrorStackTrace.Visible = spirolaDataProvider != null && spirolaDataProvider.AssemblyLoadException != null;

                if (spirolaDataProvider != null)
                {
                    // Finds the grid row by reference so that the matching row can be selected
                    // below.
                    for (int i = 0; i < gridView_DataProviders.DataSource.Count; i++)
                    {
                        if (spirolaDataProvider == gridView_DataProviders.DataSource[i])
                        {
                            newSelectedProviderIndex = i;
                            break;
                        }
                    }


                    if (spirolaDataProvider.ProviderInfoIsLoaded)
                    {
                        string titleString = "Provider Name: ";
                        AppendTextToRichTextBox(titleString, true);
                        AppendTextToRichTextBox(spirolaDataProvider.ProviderName, false);
                        AppendTextToRichTextBox(Environment.NewLine, false);
                        AppendTextToRichTextBox(Environment.NewLine, false);

                        titleString = "Supports Current Connection: ";
                        AppendTextToRichTextBox(titleString, true);
                        AppendTextToRichTextBox(spirolaDataProvider.ConnTypeIsSupportedByProvider ? "Yes" : "No", false);

                        if (spirolaDataProvider.ConnTypeIsSupportedByProvider == false && spirolaDataProvider.SupportedConnectionTypesDetails != string.Empty)
                        {
                            AppendTextToRichTextBox(Environment.NewLine, false);
                            AppendTextToRichTextBox(Environment.NewLine, false);

                            titleString = "Supported Connection Types: ";
                            AppendTextToRichTextBox(titleString, true);
                            AppendTextToRichTextBox(spirolaDataProvider.SupportedConnectionTypesDetails, false);
                        }

                        AppendTextToRichTextBox(Environment.NewLine, false);
                        AppendTextToRichTextBox(Environment.NewLine, false);

                        titleString = "Compatible with  Opened Database: ";
                        AppendTextToRichTextBox(titleString, true);
                        AppendTextToRichTextBox(spirolaDataProvider.IsCompatibleWithOpenedDB ? "Yes" : "No", false);

                        AppendTextToRichTextBox(Environment.NewLine, false);
                        AppendTextToRichTextBox(Environment.NewLine, false);

                        titleString = "Provider Description: ";
                        AppendTextToRichTextBox(titleString, true);
                        AppendTextToRichTextBox(spirolaDataProvider.ProviderDescription, false);
                    }
                    else
                        textBox_DataProviderDescription.AppendText(spirolaDataProvider.AssemblyLoadErrors);

                }
                //update label info - end

                //just update to use FullRowSelect style
                foreach (DataGridViewRow selectedRow in gridView_DataProviders.SelectedRows)
                {
                    // Leaves at most one selected row: the one for the chosen provider.
                    if (selectedRow.Index != newSelectedProviderIndex)
                        selectedRow.Selected = false;
                }


                // Selects the provider's row only when a row was found; it stays -1 for a null
                // provider.
                if (newSelectedProviderIndex >= 0 && gridView_DataProviders.Rows[newSelectedProviderIndex].Selected == false)
                    gridView_DataProviders.Rows[newSelectedProviderIndex].Selected = true;
            }
            finally
            {
                // Repaints the grid even if filling the details throws.
                gridView_DataProviders.Invalidate();
            }
        }


        /// <summary>
        /// Clicks on header cells (negative indexes) and clicks during grid filling are ignored.
        /// Passing true skips the work when the current row is clicked again.
        /// </summary>
        private void gridView_DataProviders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_tempDisableEvents || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;


            SpirolaDataProvider  selectedDataProvider = gridView_DataProviders.DataSource[e.RowIndex];
            OnSelectedDataProviderChanged(selectedDataProvider, true);
        }



        /// <summary>
        /// Returns early when no provider is selected or it has no load exception, so the message
        /// box never shows an empty trace.
        /// </summary>
        private void linkLabel_ErrorStackTrace_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_spirolaDataProviders.SelectedDataProvider == null || _spirolaDataProviders.SelectedDataProvider.AssemblyLoadException == null)
                return;

            StringBuilder text = new StringBuilder(3000);
            text.Append("Error stack trace (this information can be used by a software developer to locate the code block, where the problem occurred):");
            text.Append(Environment.NewLine);
            text.Append(_spirolaDataProviders.SelectedDataProvider.AssemblyLoadException.StackTrace);

            CustomMessageBox.Show(text.ToString(), "Error stack trace...");
        }

        private void OpenSpirometryDBForm_Load(object sender, EventArgs e)
        {

        }

        private void button_OpenProvidersHomeDirectory_Click(object sender, EventArgs e)
        {
            // Opens the providers' home directory taken from the global provider settings.
            HelperFunctions.OpenFileFolder(Settings.CurrSettings.DbSettings.SpirolaDataProviders.ProvidersHomeDirectory, false);
        }

        private void linkLabel_TipsOnAddingNewProvider_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows a separate help form about installing a data provider.
            AddNewProviderTipsForm.ShowAddNewProviderTipsForm();
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls: a table list tab, a provider tab with grid, details box and links,
        /// an options group, and Open and Cancel buttons. It also wires the click handlers used
        /// above, disables the subset checkbox, sets the grid to full-row selection and limits the
        /// form size to between 780x600 and 900x900.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenSpirometryDBForm));
            this.groupBox_Main = new Base_Lib.UserControls.NorvovikGroupBox();
            this.tabControl_SpirolaDataSources = new Base_Lib.UserControls.TabControl();
            this.tabPage_SpirolaTables = new System.Windows.Forms.TabPage();
            this.listBox_Tables = new Base_Lib.UserControls.NorvovikListBox();
            this.labelSelectTableTitle = new Base_Lib.UserControls.NorvovikLabel_M();
            this.tabPage_SpirolaDataProviders = new System.Windows.Forms.TabPage();
            this.linkLabel_TipsOnAddingNewProvider = new Base_Lib.UserControls.NorvovikLinkLabel_M();
            this.gridView_DataProviders = new DataProvidersGridView();
            this.linkLabel_ErrorStackTrace = new Base_Lib.UserControls.NorvovikLinkLabel_M();
            this.textBox_DataProviderDescription = new Base_Lib.UserControls.NorvovikRichTextBox();
            this.label_SelectedProviderInfo = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_OpenProviderHomeDirectory = new Base_Lib.UserControls.NorvovikButton();
            this.label_SpirolaDataProviders = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_DBInfo = new Base_Lib.UserControls.NorvovikButton();
            this.buttonApply = new Base_Lib.UserControls.NorvovikButton();
            this.buttonExit = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Options = new Base_Lib.UserControls.NorvovikGroupBox();
            this.label_ReferenceEqueations = new Base_Lib.UserControls.NorvovikLabel_M();
            this.comboBox_ReferenceEquations = new Base_Lib.UserControls.EnumComboBox();
            this.button_DataInputFormat = new Base_Lib.UserControls.NorvovikButton();
            this.checkBox_DataSubsetIsSelected = new Base_Lib.UserControls.NorvovikCheckBox();
            this.button_DataSubset = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_Main.SuspendLayout();
            this.tabControl_SpirolaDataSources.SuspendLayout();
            this.tabPage_SpirolaTables.SuspendLayout();
            this.tabPage_SpirolaDataProviders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_DataProviders)).BeginInit();
            this.groupBox_Options.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Main
            // 
            this.groupBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Main.Controls.Add(this.tabControl_SpirolaDataSources);
            this.groupBox_Main.Controls.Add(this.button_DBInfo);
            this.groupBox_Main.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_Main.Location = new System.Drawing.Point(6, 5);
            this.groupBox_Main.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.groupBox_Main.Name = "groupBox_Main";
            this.groupBox_Main.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.groupBox_Main.Size = new System.Drawing.Size(779, 394);
            this.groupBox_Main.TabIndex = 12;
            this.groupBox_Main.TabStop = false;
            // 
            // tabControl_SpirolaDataSources
            // 
            this.tabControl_SpirolaDataSources.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_SpirolaDataSources.Controls.Add(this.tabPage_SpirolaTables);
            this.tabControl_SpirolaDataSources.Controls.Add(this.tabPage_SpirolaDataProviders);
            this.tabControl_SpirolaDataSources.Location = new System.Drawing.Point(6, 51);
            this.tabControl_SpirolaDataSources.Name = "tabControl_SpirolaDataSources";
            this.tabControl_SpirolaDataSources.SelectedIndex = 0;
            this.tabControl_SpirolaDataSources.Size = new System.Drawing.Size(768, 336);
            this.tabControl_SpirolaDataSources.TabIndex = 23;
            // 
            // tabPage_SpirolaTables
            // 
            this.tabPage_SpirolaTables.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.tabPage_SpirolaTables.Controls.Add(this.listBox_Tables);
            this.tabPage_SpirolaTables.Controls.Add(this.labelSelectTableTitle);
            this.tabPage_SpirolaTables.Location = new System.Drawing.Point(4, 29);
            this.tabPage_SpirolaTables.Name = "tabPage_SpirolaTables";
            this.tabPage_SpirolaTables.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_SpirolaTables.Size = new System.Drawing.Size(760, 303);
            this.tabPage_SpirolaTables.TabIndex = 0;
            this.tabPage_SpirolaTables.Text = "Spirola Tables";
            // 
            // listBox_Tables
            // 
            this.listBox_Tables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_Tables.ItemHeight = 17;
            this.listBox_Tables.Location = new System.Drawing.Point(6, 30);
            this.listBox_Tables.Name = "listBox_Tables";
            this.listBox_Tables.Size = new System.Drawing.Size(748, 259);
            this.listBox_Tables.TabIndex = 22;
            // 
            // labelSelectTableTitle
            // 
            this.labelSelectTableTitle.AutoSize = true;
            this.labelSelectTableTitle.Location = new System.Drawing.Point(6, 9);
            this.labelSelectTableTitle.Name = "labelSelectTableTitle";
            this.labelSelectTableTitle.Size = new System.Drawing.Size(259, 17);
            this.labelSelectTableTitle.TabIndex = 23;
            this.labelSelectTableTitle.Text = "Select a Table from Current Database:";
            // 
            // tabPage_SpirolaDataProviders
            // 
            this.tabPage_SpirolaDataProviders.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.tabPage_SpirolaDataProviders.Controls.Add(this.linkLabel_TipsOnAddingNewProvider);
            this.tabPage_SpirolaDataProviders.Controls.Add(this.gridView_DataProviders);
            this.tabPage_SpirolaDataProviders.Controls.Add(this.linkLabel_ErrorStackTrace);
            this.tabPage_SpirolaDataProviders.Controls.Add(this.textBox_DataProviderDescription);
            this.tabPage_SpirolaDataProviders.Controls.Add(this.label_SelectedProviderInfo);
            this.tabPage_SpirolaDataProviders.Controls.Add(this.button_OpenProviderHomeDirectory);
            this.tabPage_SpirolaDataProviders.Controls.Add(this.label_SpirolaDataProviders);
            this.tabPage_SpirolaDataProviders.Location = new System.Drawing.Point(4, 29);
            this.tabPage_SpirolaDataProviders.Name = "tabPage_SpirolaDataProviders";
            this.tabPage_SpirolaDataProviders.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_SpirolaDataProviders.Size = new System.Drawing.Size(760, 303);
            this.tabPage_SpirolaDataProviders.TabIndex = 1;
            this.tabPage_SpirolaDataProviders.Text = "Spirola Data Providers";
            // 
            // linkLabel_TipsOnAddingNewProvider
            // 
            this.linkLabel_TipsOnAddingNewProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_TipsOnAddingNewProvider.AutoSize = true;
            this.linkLabel_TipsOnAddingNewProvider.Location = new System.Drawing.Point(196, 273);
            this.linkLabel_TipsOnAddingNewProvider.Name = "linkLabel_TipsOnAddingNewProvider";
            this.linkLabel_TipsOnAddingNewProvider.Size = new System.Drawing.Size(195, 17);
            this.linkLabel_TipsOnAddingNewProvider.TabIndex = 32;
            this.linkLabel_TipsOnAddingNewProvider.TabStop = true;
            this.linkLabel_TipsOnAddingNewProvider.Text = "Installing new data provider...";
            this.linkLabel_TipsOnAddingNewProvider.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_TipsOnAddingNewProvider_LinkClicked);
            // 
            // gridView_DataProviders
            // 
            this.gridView_DataProviders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridView_DataProviders.BackgroundColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.gridView_DataProviders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_DataProviders.Location = new System.Drawing.Point(6, 30);
            this.gridView_DataProviders.Name = "gridView_DataProviders";
            this.gridView_DataProviders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView_DataProviders.Size = new System.Drawing.Size(457, 231);
            this.gridView_DataProviders.TabIndex = 31;
            this.gridView_DataProviders.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_DataProviders_CellClick);
            // 
            // linkLabel_ErrorStackTrace
            // 
            this.linkLabel_ErrorStackTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel_ErrorStackTrace.AutoSize = true;
            this.linkLabel_ErrorStackTrace.Location = new System.Drawing.Point(472, 273);
            this.linkLabel_ErrorStackTrace.Name = "linkLabel_ErrorStackTrace";
            this.linkLabel_ErrorStackTrace.Size = new System.Drawing.Size(168, 17);
            this.linkLabel_ErrorStackTrace.TabIndex = 30;
            this.linkLabel_ErrorStackTrace.TabStop = true;
            this.linkLabel_ErrorStackTrace.Text = "Show error stack trace...";
            this.linkLabel_ErrorStackTrace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ErrorStackTrace_LinkClicked);
            // 
            // textBox_DataProviderDescription
            // 
            this.textBox_DataProviderDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_DataProviderDescription.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.textBox_DataProviderDescription.DetectUrls = false;
            this.textBox_DataProviderDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox_DataProviderDescription.Location = new System.Drawing.Point(469, 30);
            this.textBox_DataProviderDescription.Name = "textBox_DataProviderDescription";
            this.textBox_DataProviderDescription.ReadOnly = true;
            this.textBox_DataProviderDescription.Size = new System.Drawing.Size(285, 231);
            this.textBox_DataProviderDescription.TabIndex = 29;
            this.textBox_DataProviderDescription.Text = "";
            // 
            // label_SelectedProviderInfo
            // 
            this.label_SelectedProviderInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_SelectedProviderInfo.AutoSize = true;
            this.label_SelectedProviderInfo.Location = new System.Drawing.Point(471, 7);
            this.label_SelectedProviderInfo.Name = "label_SelectedProviderInfo";
            this.label_SelectedProviderInfo.Size = new System.Drawing.Size(260, 17);
            this.label_SelectedProviderInfo.TabIndex = 28;
            this.label_SelectedProviderInfo.Text = "Selected Spirola Data Provider Details:";
            // 
            // button_OpenProviderHomeDirectory
            // 
            this.button_OpenProviderHomeDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_OpenProviderHomeDirectory.Location = new System.Drawing.Point(7, 267);
            this.button_OpenProviderHomeDirectory.Name = "button_OpenProviderHomeDirectory";
            this.button_OpenProviderHomeDirectory.Size = new System.Drawing.Size(183, 30);
            this.button_OpenProviderHomeDirectory.TabIndex = 25;
            this.button_OpenProviderHomeDirectory.Text = "Open Home Directory";
            this.button_OpenProviderHomeDirectory.Click += new System.EventHandler(this.button_OpenProvidersHomeDirectory_Click);
            // 
            // label_SpirolaDataProviders
            // 
            this.label_SpirolaDataProviders.AutoSize = true;
            this.label_SpirolaDataProviders.Location = new System.Drawing.Point(6, 7);
            this.label_SpirolaDataProviders.Name = "label_SpirolaDataProviders";
            this.label_SpirolaDataProviders.Size = new System.Drawing.Size(195, 17);
            this.label_SpirolaDataProviders.TabIndex = 24;
            this.label_SpirolaDataProviders.Text = "Select Spirola Data Provider:";
            // 
            // button_DBInfo
            // 
            this.button_DBInfo.Location = new System.Drawing.Point(6, 15);
            this.button_DBInfo.Name = "button_DBInfo";
            this.button_DBInfo.Size = new System.Drawing.Size(121, 30);
            this.button_DBInfo.TabIndex = 22;
            this.button_DBInfo.Text = "Database Info";
            this.button_DBInfo.Click += new System.EventHandler(this.button_ShowDBInfo_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(569, 531);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(104, 30);
            this.buttonApply.TabIndex = 10;
            this.buttonApply.Text = "Open";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Location = new System.Drawing.Point(679, 531);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(104, 30);
            this.buttonExit.TabIndex = 11;
            this.buttonExit.Text = "Cancel";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // groupBox_Options
            // 
            this.groupBox_Options.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Options.Controls.Add(this.label_ReferenceEqueations);
            this.groupBox_Options.Controls.Add(this.comboBox_ReferenceEquations);
            this.groupBox_Options.Controls.Add(this.button_DataInputFormat);
            this.groupBox_Options.Controls.Add(this.checkBox_DataSubsetIsSelected);
            this.groupBox_Options.Controls.Add(this.button_DataSubset);
            this.groupBox_Options.Location = new System.Drawing.Point(6, 402);
            this.groupBox_Options.Name = "groupBox_Options";
            this.groupBox_Options.Size = new System.Drawing.Size(779, 122);
            this.groupBox_Options.TabIndex = 19;
            this.groupBox_Options.TabStop = false;
            // 
            // label_ReferenceEqueations
            // 
            this.label_ReferenceEqueations.AutoSize = true;
            this.label_ReferenceEqueations.Location = new System.Drawing.Point(6, 95);
            this.label_ReferenceEqueations.Name = "label_ReferenceEqueations";
            this.label_ReferenceEqueations.Size = new System.Drawing.Size(194, 17);
            this.label_ReferenceEqueations.TabIndex = 25;
            this.label_ReferenceEqueations.Text = "Select Reference Equations:";
            // 
            // comboBox_ReferenceEquations
            // 
            this.comboBox_ReferenceEquations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ReferenceEquations.FormattingEnabled = true;
            this.comboBox_ReferenceEquations.Location = new System.Drawing.Point(206, 92);
            this.comboBox_ReferenceEquations.Name = "comboBox_ReferenceEquations";
            this.comboBox_ReferenceEquations.Size = new System.Drawing.Size(567, 25);
            this.comboBox_ReferenceEquations.TabIndex = 24;
            // 
            // button_DataInputFormat
            // 
            this.button_DataInputFormat.Location = new System.Drawing.Point(7, 53);
            this.button_DataInputFormat.Name = "button_DataInputFormat";
            this.button_DataInputFormat.Size = new System.Drawing.Size(172, 30);
            this.button_DataInputFormat.TabIndex = 21;
            this.button_DataInputFormat.Text = "Select Data Input Format";
            this.button_DataInputFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_DataInputFormat.Click += new System.EventHandler(this.button_SelectDataInputFormat_Click);
            // 
            // checkBox_DataSubsetIsSelected
            // 
            this.checkBox_DataSubsetIsSelected.AutoSize = true;
            this.checkBox_DataSubsetIsSelected.Enabled = false;
            this.checkBox_DataSubsetIsSelected.Location = new System.Drawing.Point(184, 25);
            this.checkBox_DataSubsetIsSelected.Name = "checkBox_DataSubsetIsSelected";
            this.checkBox_DataSubsetIsSelected.Size = new System.Drawing.Size(15, 14);
            this.checkBox_DataSubsetIsSelected.TabIndex = 20;
            this.checkBox_DataSubsetIsSelected.UseVisualStyleBackColor = true;
            // 
            // button_DataSubset
            // 
            this.button_DataSubset.Location = new System.Drawing.Point(6, 17);
            this.button_DataSubset.Name = "button_DataSubset";
            this.button_DataSubset.Size = new System.Drawing.Size(172, 30);
            this.button_DataSubset.TabIndex = 19;
            this.button_DataSubset.Text = "Select Data Subset";
            this.button_DataSubset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_DataSubset.Click += new System.EventHandler(this.button_SelectSubset_Click);
            // 
            // OpenSpirometryDBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.groupBox_Options);
            this.Controls.Add(this.groupBox_Main);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 900);
            this.MinimumSize = new System.Drawing.Size(780, 600);
            this.Name = "OpenSpirometryDBForm";
            this.Text = "Load Spirometry Database File";
            this.Load += new System.EventHandler(this.OpenSpirometryDBForm_Load);
            this.groupBox_Main.ResumeLayout(false);
            this.tabControl_SpirolaDataSources.ResumeLayout(false);
            this.tabPage_SpirolaTables.ResumeLayout(false);
            this.tabPage_SpirolaTables.PerformLayout();
            this.tabPage_SpirolaDataProviders.ResumeLayout(false);
            this.tabPage_SpirolaDataProviders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_DataProviders)).EndInit();
            this.groupBox_Options.ResumeLayout(false);
            this.groupBox_Options.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }


}
