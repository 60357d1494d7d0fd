/*
 * Menu handlers on the main form run testing and administrative tasks. They print yearly FEV1/FVC
 * means, create or load questionnaires and plans, copy the administrative database and reopen it,
 * open connection, participant and helper dialogs, export plans or questionnaires to a file, and
 * import a received assessment file. Most handlers take connection options from
 * SpirolaSettings.Settings.CurrSettings and hand them to static DAO or form helpers. The two
 * handlers that hold a SpirolaDBConnection variable close it in a finally block. A nested charts
 * manager adds entries to the base chart context menus. When a menu is requested it reads the
 * current participant's regression engines and the chart-mode settings, then toggles test
 * exclusion or asks the form singleton to refresh or redraw its charts.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Base_Lib.Charts;
using static Base_Lib.Charts.Curve;
using Base_Lib.DB;
using Base_Lib.DB.ConnectionForms;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL.Session;
using SpirolaDataProviderBase.DB;
using CYLADOR.Charts;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Intervention.Forms.Questionnaires;
using SPIROLA_Lib.Participant.BOL;
using Base_Lib;
using CYLADOR.Participant.Forms;
using CYLADOR.Intervention.BOL.IntervQuestPlans.Session;
using CYLADOR.HelperForms;
using CYLADOR.Printing;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using System.Diagnostics;
using CYLADOR.OpenDatasetForms;
using System;
using CYLADOR.Charts;
using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using CYLADOR.Testing;
using Base_Lib.DB;
using System.IO;
using System.Xml.Serialization;
using System.Data.OleDb;
using DatabaseType = Base_Lib.DB.SpirolaDBConnection.DatabaseType;
using CYLADOR.Intervention;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Intervention.InterventionPlans;

namespace CYLADOR
{
    public partial class SpirolaForm : FormBase, IntervPlanQuestFormsOptionsOwner
    {
        /// <summary>
        /// Writes one header line and then one row per calendar year to ConsoleForm. The years run
        /// from the earliest to the latest valid test date, both included. Each row holds the
        /// year's mean observed value, mean predicted value and mean percent predicted, for FEV1
        /// when isFEV1 is true and for FVC otherwise. If the earliest year is N and the latest is
        /// N+2, three rows are printed.
        /// </summary>
        void menuItemPrintMeanFEV1_FVC_TEST(bool isFEV1)
        {
            int startYear = _spirometryDBInfo.DataStatistics.EarliestValidTestDate.Year;
            int endYear = _spirometryDBInfo.DataStatistics.LatestValidTestDate.Year;

            if (isFEV1)
                ConsoleForm.Println("[Obs.FEV1] [Pred.FEV1] [Perc.Pred.FEV1]");
            else
                ConsoleForm.Println("[Obs.FVC] [Pred.FVC] [Perc.Pred.FVC]");

            // The loop bound is inclusive, so a database whose valid tests all fall in one year
            // still prints one row.
            for (int i = startYear; i <= endYear; ++i)
            {
                var currStatsForYear = _spirometryDBInfo.DataStatistics.GetStatisticsForSpecificYear(i);
                if (isFEV1)
                    ConsoleForm.Println(i + "  " + currStatsForYear.MeanFEV1 + "  " + currStatsForYear.MeanFEV1_Predicted + "  " + currStatsForYear.MeanFEV1_PercentPredicted);
                else
                    ConsoleForm.Println(i + "  " + currStatsForYear.MeanFVC + "  " + currStatsForYear.MeanFVC_Predicted + "  " + currStatsForYear.MeanFVC_PercentPredicted);
            }

        }

        private void StartMonitorSpirolaForm()
        {
            // The monitor form opens modally, so the caller waits until the user closes it.
            CYLADOR.Testing.MonitorSpirolaForm monitorSpirolaForm = new CYLADOR.Testing.MonitorSpirolaForm();
            monitorSpirolaForm.ShowDialog();
        }

        private void menuItemTest_LoadQuestSchema_Click(object sender, EventArgs e)
        {
            // Loads the plan/questionnaire schema from the administrative database for the mobile
            // request type. The trailing false is passed through unchanged.
            SPIROLA_Lib.Intervention.DAL.IntervPlanQuestDao.LoadIntervPlanQuestSchema(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType, SessionRequestsType.RequestsFromMobile_SheisApp, false);
        }

        private void menuItemTest_LoadQuestionnaire_Click(object sender, EventArgs e)
        {
            // These two flags choose the branch. With the values shown, a new questionnaire is
            // created and the load branch does not run.
            bool testIntervPlan = false;
            bool testCreateNewQuest = true;
            // The request type depends only on testIntervPlan. False selects the mobile request
            // type and true selects the website request type.
            var sessionRequestsType = !testIntervPlan ? SessionRequestsType.RequestsFromMobile_SheisApp : SessionRequestsType.RequestsFromWebsite_COMING_FROM_MAIN_SERVER;
            var participantInfo = new ParticipantInfoBasic("1");
            IntervPlanQuest retrievedQuestInfo = null;
            if (!testCreateNewQuest)
            {
                if (testIntervPlan)
                    retrievedQuestInfo = new IntervPlan(1, participantInfo);
                else
                    retrievedQuestInfo = new IntervQuestionnaire(1, participantInfo);
                // Fills the preconstructed object with id 1 for participant "1" from the
                // administrative database.
                SPIROLA_Lib.Intervention.DAL.IntervPlanQuestDao.LoadIntervPlanQuest(retrievedQuestInfo, SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType, sessionRequestsType);
            }
            else
            {
                // The Create calls return the new object built by the DAO for participant "1".
                if (testIntervPlan)
                    retrievedQuestInfo = SPIROLA_Lib.Intervention.DAL.IntervPlanQuestDao.CreateIntervPlan(participantInfo, SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType);
                else
                    retrievedQuestInfo = SPIROLA_Lib.Intervention.DAL.IntervPlanQuestDao.CreateQuestionnaire(participantInfo, SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType);
            }
        }

        private void menuItemTest_OpenQuestionnaireDetails_Click(object sender, EventArgs e)
        {
            // Does nothing unless a participant is loaded and _spirolaMode has a bit of
            // IsIndividualAnalysis_MASK set.
            if (_currParticipantInfo == null || ((_spirolaMode & SpirolaMode.IsIndividualAnalysis_MASK) == 0))
                return;

            long questId;
            // Single quotes are doubled so the id stays inside the SQL string literal, for example
            // a'b becomes a''b.
            string participantIdForQuery = (Convert.ToString(_currParticipantInfo.Id_Company) ?? string.Empty).Replace("'", "''");
            // TOP 1 takes at most one questionnaire row for the participant. No ORDER BY is given,
            // so the database decides which row that is.
            DataTable foundQuests = Base_Lib.DB.HelperDBFunctions.GetDataTable(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, DatabaseType.SpirolaAdminDB, CommandType.Text, "SELECT TOP 1 * FROM Quest WHERE ParticipantId='" + participantIdForQuery + "'");
            // A null table or an empty result is marked with -1, which later picks the
            // new-questionnaire path.
            if (foundQuests == null || foundQuests.Rows.Count == 0)
                questId = -1;
            else
                questId = long.Parse(foundQuests.Rows[0]["QuestId"].ToString());

            IntervQuestionnaire questInfo = new IntervQuestionnaire(questId, _currParticipantInfo);

            QuestFormsOptions options = new QuestFormsOptions(this, SpirolaSettings.Settings.CurrAdminDBType, PrintManager, true, true);
            // -1 opens the form in new-questionnaire mode. It receives questInfo by ref, so the
            // form can replace the object. Any other id opens the existing questionnaire.
            if (questId == -1)
                SPIROLA_Lib.Intervention.Forms.Questionnaires.QuestionnaireDetailsForm.OpenQuestionnaireDetailsFormForNewQuest(_currParticipantInfo, ref questInfo, options);
            else
                SPIROLA_Lib.Intervention.Forms.Questionnaires.QuestionnaireDetailsForm.OpenQuestionnaireDetailsFormForExistingQuest(questInfo, options);
        }

        private void menuItem_GroupEvaluationSeparator2_Click(object sender, EventArgs e)
        {
        }

        private void menuItemTest_TestAdminDBUpgrade_Click(object sender, EventArgs e)
        {
            // The test folder sits next to the configured administrative database file and is
            // created on first use.
            DirectoryInfo tempFolderDirInfo = new DirectoryInfo(Path.GetDirectoryName(SpirolaSettings.Settings.CurrSettings.AdminDbFilePath) + @"\TEST_ADMIN_FILES");
            if (!tempFolderDirInfo.Exists)
                tempFolderDirInfo.Create();

            // Removes earlier test copies before a new one is made. The ? wildcard matches exactly
            // one character before "db", so for example .mdb copies match.
            foreach (FileInfo currFileInfo in tempFolderDirInfo.GetFiles("TEMP_ADM_*.?db"))
                currFileInfo.Delete();

            // The generated id makes the file name unique within this run, so File.Copy does not
            // collide with a file that was just deleted.
            string tempNewAdminDbPath = Path.Combine(tempFolderDirInfo.FullName, "TEMP_ADM_" + HelperFunctions.GenerateID() + ".mdb");
            File.Copy(SpirolaSettings.Settings.CurrSettings.AdminDbFilePath, tempNewAdminDbPath);

            // Opens the copy rather than the live database, so whatever the open call does to the
            // file lands on the copy only.
            SpirolaDBConnection.OpenSpirolaDBConnection(DBConnectionOptions.CreateMSAccessDBConnOptions(tempNewAdminDbPath), DatabaseType.SpirolaAdminDB, false, false);

            // Process.Start on a file path opens it with the program the shell associates with
            // that extension.
            Process.Start(tempNewAdminDbPath);
        }

        private void menuItemTest_TestDataValidityCheck_Click(object sender, EventArgs e)
        {
            // Opens a connection to the live administrative database with both flags false. The
            // returned connection is not kept.
            SpirolaDBConnection.OpenSpirolaDBConnection(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, DatabaseType.SpirolaAdminDB, false, false);
        }

        private void menuItemTest_GenerateUniqueId_Click(object sender, EventArgs e)
        {
            // Writes 20 successive ids to the standard console, not to ConsoleForm, so their
            // uniqueness can be compared by eye.
            for (int i = 0; i < 20; ++i)
            {
                long uniqueId = HelperFunctions.GenerateID();
                Console.WriteLine("Unique Id:" + uniqueId);
            }
        }

        private void menuItem_ReceiveCompletedQuests_Click(object sender, EventArgs e)
        {
            // Hands control to the form that loads completed questionnaires into the
            // administrative database.
            CYLADOR.QuestionnaireLoading.Forms.LoadQuestsToAdminDBForm.OpenLoadQuestsToAdminDBForm();
        }

        private void menuItemTest_loadLogoToAdminDB_Click(object sender, EventArgs e)
        {
            // Stores the named image file in the administrative database under the Logo image
            // type. The matching load handler below reads it back by the same type.
            SPIROLA_Lib.DB.LoadSaveByteArraysObjectsInAdminDB_Helper.SaveImageInAdminDB(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType, SPIROLA_Lib.DB.LoadSaveByteArraysObjectsInAdminDB_Helper.DBImageTypes.Logo, "melsazo_small.bmp");
        }

        private void menuItemTest_getLogoFromAdminDB_Click(object sender, EventArgs e)
        {
            SPIROLA_Lib.DB.LoadSaveByteArraysObjectsInAdminDB_Helper.LoadImageFromAdminDB(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType, SPIROLA_Lib.DB.LoadSaveByteArraysObjectsInAdminDB_Helper.DBImageTypes.Logo);
        }

        private void menuItemTest_CeatePDFFromImages_Click(object sender, EventArgs e)
        {
            SPIROLA_Lib.Printing.PrintManager.CreatePDFFromImageFilesForTesting();
        }
        
        private void menuItemTest_OpenDBConnectionForm_Click(object sender, EventArgs e)
        {
            // The connection form is opened for a retrieve operation against the spirometry
            // database.
            bool isRetrieveOperation = true;
            var dbType = DatabaseType.SpirometryDB;
            DBConnectionOptions.Connection_Type connType;
            string userName = "TestUser";
            string pass = string.Empty;
            string dbPass = string.Empty;
            // The clicked menu item picks the connection type. Access also clears the user name,
            // and a click from any other sender returns before anything is opened.
            if (sender == menuItemTest_OpenDBConnectionForm_Access)
            {
                userName = string.Empty;
                connType = DBConnectionOptions.Connection_Type.MSAccess;
            }
            else if (sender == menuItemTest_OpenDBConnectionForm_SQL_Server)
                connType = DBConnectionOptions.Connection_Type.SQLServer;
            else if (sender == menuItemTest_OpenDBConnectionForm_ODBC)
                connType = DBConnectionOptions.Connection_Type.ODBC;
            else
                return;

            DBConnectionOptions dbConnOpts = null;
            // Each type gets preset options. Access reuses the data source from the current
            // database settings, while SQL Server and ODBC use fixed server and data-source names.
            if (connType == DBConnectionOptions.Connection_Type.MSAccess)
                dbConnOpts = DBConnectionOptions.CreateMSAccessDBConnOptions(userName, pass, SpirolaSettings.Settings.CurrSettings.DbSettings.DBConnectionOptions.DataSource, dbPass);
            else if (connType == DBConnectionOptions.Connection_Type.SQLServer)
                dbConnOpts = DBConnectionOptions.CreateSQLServerDBConnOptions(userName, pass, @"dbserver.example\SQL_SRV", "SPIROLA", true, false);
            else if (connType == DBConnectionOptions.Connection_Type.ODBC)
                dbConnOpts = DBConnectionOptions.CreateOdbcDBConnOptions(userName, pass, "SPIROLA_SQL", DBConnectionOptions.ODBC_DatasourceType.SystemDatasource);

            SpirolaDBConnection spirolaDBConnection = null;
            try
            {
                // The connection the form returns is closed in the finally block, including when
                // the form throws.
                spirolaDBConnection = DBConnectionForm.OpenDBConnectionForm(isRetrieveOperation, dbType, dbConnOpts);
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(spirolaDBConnection);
            }
        }

        private void menuItemTest_TestSpirolaDataProvider_Click(object sender, EventArgs e)
        {
        }

        private void menuItemTest_SearchModifyParticipants_Click(object sender, EventArgs e)
        {
            ParticipantInfoBasic foundParticipant;
            // Opens the participant selection form with no preset arguments. The found participant
            // is not used afterwards.
            ParticipantsForm.OpenSelectParticipantForm(null, null, null,out foundParticipant);
        }

        private void menuItemTest_General_Click(object sender, EventArgs e)
        {
            OpenDatasetForms.AddNewProviderTipsForm.ShowAddNewProviderTipsForm();
        }

        #region OpenSavePlansQuestionnairesToFileForms

        void menuItem_SavePlansQuestionnairesToFile_Click(object sender, EventArgs e)
        {
            // Sub-Step 1: retrieving the spirola mode (quest or plan)
            bool isIntervPlan;
            // Export is fixed to CSV, so the txt extension in the default-name step below is never
            // chosen here.
            SavePlansQuestsInTabularFormat.SavedRecordsFormat recordsFormat = SavePlansQuestsInTabularFormat.SavedRecordsFormat.CSV;
            HelperFunctions.FileDialogFilter fileFilter = HelperFunctions.FileDialogFilter.CSVFiles;

            // The sender decides between questionnaires and plans. An unknown sender returns
            // before any dialog is shown.
            if (sender == menuItem_SaveQuestionnairesToFile)
                isIntervPlan = false;
            else if (sender == menuItem_SaveIntervPlansToFile)
                isIntervPlan = true;
            else
                return;

            // Sub-Step 2: retrieving the cached file path
            string cachedSavedQuestsFilePath = null;
            // Plans and questionnaires keep separate cached paths, so each export opens where that
            // kind was last saved.
            if (isIntervPlan)
                cachedSavedQuestsFilePath = _cachedSavedPlansFilePath;
            else
                cachedSavedQuestsFilePath = _cachedSavedQuestionnairesFilePath;

            // Sub-Step 3: getting the initial directory and the initial file name from the cached file path
            string initialDirectory = null;
            string initialFileName = null;
            if (cachedSavedQuestsFilePath != null)
            {
                initialDirectory = Path.GetDirectoryName(cachedSavedQuestsFilePath);
                // If the cached folder no longer exists, both the folder and the file name are
                // dropped and the default name is used.
                if (Directory.Exists(initialDirectory))
                    initialFileName = Path.GetFileName(cachedSavedQuestsFilePath);
                else
                    initialDirectory = null;
            }

            // Sub-Step 4: setting the default file name (if it was not set yet)
            if (initialFileName == null)
                initialFileName = @"{0}.{1}".Replace(@"{0}", isIntervPlan ? "Interventions" : "Questionnaires").Replace(@"{1}", recordsFormat == SavePlansQuestsInTabularFormat.SavedRecordsFormat.CSV ? "csv" : "txt");

            DialogResult dlgRes;
            SaveFileDialog saveFileDlg = HelperFunctions.ShowSaveFileDialog(@"Select a file where " + (isIntervPlan ? "interventions" : "questionnaires") + " will be saved...", initialDirectory, initialFileName.ToString(), fileFilter, true, out dlgRes);
            // Nothing is exported unless the dialog returns OK with a non-empty file name.
            if (dlgRes == DialogResult.OK && !string.IsNullOrEmpty(saveFileDlg.FileName))
            {
                // The cache is updated before Save runs, so a failed export still remembers the
                // chosen location.
                if (isIntervPlan)
                    _cachedSavedPlansFilePath = saveFileDlg.FileName;
                else
                    _cachedSavedQuestionnairesFilePath = saveFileDlg.FileName;

                // The worker reads plans or questionnaires from the administrative database and
                // writes them to the chosen file in the given format.
                SavePlansQuestsInTabularFormat wrk = new SavePlansQuestsInTabularFormat(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, isIntervPlan, recordsFormat, saveFileDlg.FileName);
                wrk.Save();
            }
        }

        #endregion

        #region ReceiveWorkplaceSafetyAssesment

        void menuItem_ReceiveAssesment_Click(object sender, EventArgs e)
        {
            StringBuilder str = new StringBuilder(2000);

            DialogResult dlgRes;
            // Cuts the configured requests folder at its last directory separator, so the dialog
            // opens in the parent folder. For example C:\A\Requests gives C:\A. If the setting
            // ends in a separator, only that trailing separator is removed.
            string requiredFilePath = SpirolaSettings.Settings.CurrSettings.ReceivedWorkplaceSafetyRequestsFolder.Substring(0, SpirolaSettings.Settings.CurrSettings.ReceivedWorkplaceSafetyRequestsFolder.LastIndexOf(Path.DirectorySeparatorChar));
            OpenFileDialog openFileDlg = HelperFunctions.ShowOpenFileDialog("Select Received SyroLia File", requiredFilePath, null, HelperFunctions.FileDialogFilter.SPIROLARequestFiles, false, out dlgRes);

            if (dlgRes != DialogResult.OK)
                return;

            // create the MS Access connection to the assessment file
            string assessmentFilePath = openFileDlg.FileName;
            // The received assessment file is itself an MS Access database and is opened through
            // its own connection options.
            DBConnectionOptions dbConnOpts = DBConnectionOptions.CreateMSAccessDBConnOptions(assessmentFilePath);


            SpirolaDBConnection spirolaDBConnection = null;
            try
            {
                // load the session intervention info of the file
                spirolaDBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(dbConnOpts, DatabaseType.Unknown, true, false);

                AbstrIntervPlanQuestSessionManager sessionManager;
                // The delegate is the factory the DAO calls with the request type and connection
                // options it finds in the file. The manager it builds is also returned through the
                // out parameter, and its SessionRequestsType is read below.
                IntervPlanQuestSessionInfo sessionInfo = IntervPlanQuestSessionDao.LoadSessionInfoFromRequestsDB(spirolaDBConnection, delegate (SessionRequestsType sessReqsType, DBConnectionOptions sessionDBConnOpts)
                {
                    sessionManager = new IntervPlanQuestSessionManager(sessReqsType, sessionDBConnOpts);
                    return sessionManager;
                }, out sessionManager);

                // A file that yields no session info ends the import quietly, without a message.
                if (sessionInfo == null)
                {
                    return;
                }

                // now create a session manager using the current administrative database and retrieve only the session copied from the received file
                IntervPlanQuestSessionManager spirolaSessionManager = new IntervPlanQuestSessionManager(sessionManager.SessionRequestsType, SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions);
                // Only the session whose id matches the file's session is loaded.
                IntervPlansQuestSessionsGridViewDataSource sessions = IntervPlanQuestSessionDao.LoadSessionsInfos(true, spirolaSessionManager, sessionInfo.SessionId);
                if (sessions == null || sessions.Count == 0)
                {
                    CustomMessageBox.Show("There is no assessment request in the administrative database, corresponding to the selected assessment file!", "No assessment request found...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The first matching session becomes the manager's current session before the
                // receiving form opens.
                spirolaSessionManager.SessionInfo = sessions[0];

                // load the plans and associated quests in session and open the dialog
                CYLADOR.Intervention.Forms.IntervQuestPlans.Session.ConfigureIntervPlansQuestInSessionForm.OpenConfigureIntervPlansQuestInSessionFormForReceiving(spirolaSessionManager, assessmentFilePath);
            }
            catch (Exception ex)
            {
                // Any failure during loading is reported through the DB error processor together
                // with the file's connection. The finally block still closes that connection.
                ExceptionProcessor.ProcessDBOperationError(spirolaDBConnection, DatabaseOperationType.ModifyingDBGeneral, ex, false);
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(spirolaDBConnection);
            }
        }
        #endregion

        private void menuItem_HeightOptions_Click(object sender, EventArgs e)
        {
            
            // Opens the height options dialog modally.
            HeightOptions wrk = new HeightOptions();
            wrk.ShowDialog();
        }

        private void menuItem_emptyMicrosoftAccessDatabase_Click(object sender, EventArgs e)
        {
            // Both helper dialogs below are modal and owned by this form.
            var wrk = new HelperForms.CreateEmptyDatasetDatabase();
            wrk.ShowDialog(this);
        }

        private void menuItem_emptyExcelFile_Click(object sender, EventArgs e)
        {
            var wrk = new HelperForms.CreateEmptyExcelFile();
            wrk.ShowDialog(this);
        }


        #region CHARTS MANAGEMENT

        public partial class SpirolaChartsManager : Base_Lib.Charts.ChartsManager
        {
            // this is the members managing the charts the same way spirola does it...
            protected SpirometryDBInfo _spirometryDBInfo;
            /// <summary>
            /// Menu item whose text switches between include and exclude, based on the selected
            /// test's exclusion flag each time the point menu is requested.
            /// </summary>
            protected ToolStripMenuItem _toolStrip_IncludeExcludeObservation;
            /// <summary>
            /// Menu item that shows the residual of the selected test against the participant's age
            /// regression. It is enabled only when that regression is usable.
            /// </summary>
            protected ToolStripMenuItem _toolStrip_ShowRegressionErrorAtPoint;

            #region charts to be displayed in SINGLE mode
            /// <summary>
            /// Cached chart instances per mode. The single-mode handler indexes these arrays by the
            /// integer value of the chart-type enum.
            /// </summary>
            protected ChartBase[] _individualEvalCharts = new ChartBase[SpirolaSettings.Settings.EvaluationChartOptions.NumOfIndividualEvalCharts - 1];
            protected ChartBase[] _groupEvalCharts = new ChartBase[SpirolaSettings.Settings.EvaluationChartOptions.NumOfGroupEvalCharts - 1];
            protected ChartBase[] _otherSingleModeCharts = new ChartBase[SpirolaSettings.Settings.EvaluationChartOptions.NumOfOtherSingleModeEvalCharts];
            #endregion

            // constructors
            public SpirolaChartsManager(SpirometryDBInfo spirometryDBInfo, Panel mainPanel, ToolTip toolTip)
                : base(ObjectPools.Fonts, mainPanel, toolTip)
            {
                // Spirometry info is kept for the derived members. Fonts, panel and tool tip go to
                // the base manager.
                _spirometryDBInfo = spirometryDBInfo;
            }
            
            #region ChartMenu

            protected override void InitializeContextMenuControls()
            {
                // The base call runs first. Only the include/exclude item is then appended to the
                // base point menu, after the base items.
                base.InitializeContextMenuControls();

                _toolStrip_IncludeExcludeObservation = new ToolStripMenuItem();
                _toolStrip_IncludeExcludeObservation.Name = "_toolStrip_IncludeExcludeObservation";
                _toolStrip_IncludeExcludeObservation.Text = "Exclude the observation from analysis";
                _toolStrip_IncludeExcludeObservation.Click += new System.EventHandler(this.IncludeExcludeObservation_EventHandler);
                _contextMenuStripForSelectedCurvePoint.Items.Add(_toolStrip_IncludeExcludeObservation);

                _toolStrip_ShowRegressionErrorAtPoint = new ToolStripMenuItem();
                _toolStrip_ShowRegressionErrorAtPoint.Name = "_toolStrip_ShowRegressionErrorAtPoint";
                _toolStrip_ShowRegressionErrorAtPoint.Text = "Show the standard deviation (S.D.)";
                _toolStrip_ShowRegressionErrorAtPoint.Click += new System.EventHandler(this.ShowRegressionError_EventHandler);
            }

            /// <summary>
            /// Flips the exclusion flag of the test behind the selected point. It returns with no
            /// change when nothing is selected or when the point's source is not a TestResult.
            /// </summary>
            protected void IncludeExcludeObservation_EventHandler(object sender, EventArgs e)
            {
                CurvePoint selectedCurvePoint = GetSelectedCurvePoint();
                if (selectedCurvePoint == null)
                    return;

                var testResult = selectedCurvePoint.SourceObject as ParticipantInfo.TestResult;
                if (testResult == null)
                    return;

                bool oldState = testResult.TestResultIsExcludedFromAnalysis;
                testResult.TestResultIsExcludedFromAnalysis = !oldState;

                // The form is refreshed only when the flag really changed after the assignment, so
                // the charts and statistics are recomputed without the excluded test.
                if (oldState != testResult.TestResultIsExcludedFromAnalysis)
                {
                    SpirolaForm spirolaForm = SpirolaForm.GetInstance();
                    SpirolaForm.GetInstance().RefreshSpirola(false);
                }
            }

            /// <summary>
            /// Shows observed minus predicted for the selected test at its age at test date. For
            /// example, an observed FEV1 of 3.2 with a regression prediction of 3.5 shows -0.3.
            /// </summary>
            protected void ShowRegressionError_EventHandler(object sender, EventArgs e)
            {
                CurvePoint selectedCurvePoint = GetSelectedCurvePoint();
                if (selectedCurvePoint == null)
                    return;

                var testResult = selectedCurvePoint.SourceObject as ParticipantInfo.TestResult;
                if (testResult == null)
                    return;

                CYLADOR.Library.LinearRegressionEngine lre;
                float testValue;
                string fevValStr;
                // The chart type selects the regression engine and the observed value, FEV1 on the
                // FEV1 chart and FVC on the FVC chart. Any other chart returns without a message.
                if (selectedCurvePoint.PointsCurve.CurveCoordSystemChart is IndividualFEV1_Chart)
                {
                    lre = ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FEV1_Age;
                    testValue = testResult.FEV1;
                    fevValStr = "FEV1";
                }
                else if (selectedCurvePoint.PointsCurve.CurveCoordSystemChart is IndividualFVC_Chart)
                {
                    lre = ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FVC_Age;
                    testValue = testResult.FVC;
                    fevValStr = "FVC";
                }
                else
                    return;

                // With no successful regression run there is no prediction to compare against, so
                // nothing is shown.
                if (!lre.RegressionWasRunSuccessuly)
                {
                    return;
                }

                CustomMessageBox.Show("Regression Error (" + fevValStr + "-" + fevValStr + " Predicted) is " + (testValue - lre.GetPredictedVarValueAt(testResult.AgeAtTestDate)), "Regression Error");
            }

            /// <summary>
            /// Builds the menu for a clicked point on request, or returns null so that no menu
            /// appears.
            /// </summary>
            protected override System.Windows.Forms.ContextMenuStrip ContextMenuStripForSelectedCurvePoint
            {
                get
                {
                    // retrieving the selected curve point
                    CurvePoint selectedCurvePoint = GetSelectedCurvePoint();
                    if (selectedCurvePoint == null)
                        return null;

                    // we need to display the menu only for participants'test points
                    if ((selectedCurvePoint.PointsCurve.CurveCoordSystemChart is IndividualFEV1_Chart && selectedCurvePoint.PointsCurve.CurveId == 11)
                        ||
                        (selectedCurvePoint.PointsCurve.CurveCoordSystemChart is IndividualFVC_Chart && selectedCurvePoint.PointsCurve.CurveId == 10))
                    {
                        var testResult = selectedCurvePoint.SourceObject as ParticipantInfo.TestResult;
                        if (testResult == null)
                            return null;

                        CYLADOR.Library.LinearRegressionEngine lre;
                        if (selectedCurvePoint.PointsCurve.CurveCoordSystemChart is IndividualFEV1_Chart)
                            lre = ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FEV1_Age;
                        else if (selectedCurvePoint.PointsCurve.CurveCoordSystemChart is IndividualFVC_Chart)
                            lre = ParticipantInfo.CurrParticipantStatistics.LinearRegressionEngine_FVC_Age;
                        else
                            return null;

                        // The text reflects the action a click will take, so an already excluded
                        // test offers inclusion.
                        if (testResult.TestResultIsExcludedFromAnalysis)
                            _toolStrip_IncludeExcludeObservation.Text = "Include the observation in analysis";
                        else
                            _toolStrip_IncludeExcludeObservation.Text = "Exclude the observation from analysis";

                        // Requires a successful regression and more than two tests included in the
                        // analysis. With exactly two included tests the item stays disabled.
                        _toolStrip_ShowRegressionErrorAtPoint.Enabled = lre.RegressionWasRunSuccessuly && ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis > 2;

                        return _contextMenuStripForSelectedCurvePoint;
                    }

                    return null;
                }
            }

            /// <summary>
            /// Starts from the base chart menu and sets whether its single/multiple and
            /// select-charts items are enabled, based on the current display.
            /// </summary>
            protected override System.Windows.Forms.ContextMenuStrip ContextMenuStripForCharts
            {
                get
                {
                    ContextMenuStrip result = base.ContextMenuStripForCharts;

                    bool enabledShowSingleMultipleCharts = false;
                    bool enabledSelectChartsToShowInMultipleMode = false;

                    // setting some defaults
                    int currNrOfChartsToDisplay = NumberOfDisplayedCharts;
                    // When one chart is shown, switching is offered only if the current mode has
                    // more than one chart selected. For example, individual mode with 3 charts
                    // selected enables it and 1 selected disables it. Modes other than individual
                    // and group count as 1.
                    if (currNrOfChartsToDisplay == 1)
                    {
                        int chartWidthToLookInto;
                        if (SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts)
                            chartWidthToLookInto = SpirolaSettings.Settings.CurrSettings.ChartOptions.NumOfIndividualEvalChartsSelected;
                        else if (SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.GroupEvalCharts)
                            chartWidthToLookInto = SpirolaSettings.Settings.CurrSettings.ChartOptions.NumOfGroupEvalChartsSelected;
                        else
                            chartWidthToLookInto = 1;

                        // the only way to display Individual eval charts in single mode
                        if (chartWidthToLookInto > 1)
                            enabledShowSingleMultipleCharts = true;
                    }
                    else
                        enabledShowSingleMultipleCharts = true;


                    // enable the multiple selection menu only if individual-evaluation charts are being displayed
                    if (SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts)
                        enabledSelectChartsToShowInMultipleMode = true;

                    _toolStrip_ShowSingleMultipleCharts.Enabled = enabledShowSingleMultipleCharts;
                    _toolStrip_SelectChartsToShowInMultiMode.Enabled = enabledSelectChartsToShowInMultipleMode;

                    return result;
                }
            }

            /// <summary>
            /// Only in individual or group mode, chooses a chart type and passes it to the form's
            /// ShowEvaluationCharts.
            /// </summary>
            protected override void ShowSingleMultipleCharts_EventHandler(object sender, EventArgs e)
            {
                // this view presumes that all charts are displayed either in 1 or all
                if (SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts || SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.GroupEvalCharts)
                {
                    SpirolaForm spirolaForm = SpirolaForm.GetInstance();

                    object chartTypeToDisplayInSingleMode = null;
                    ChartBase[] cachedChartsInMode = null;
                    Array chartTypesForMode = null;
                    if (SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts)
                    {
                        // If a single-chart type is already set, the mode's None value is passed
                        // on and the search below is skipped.
                        if (SpirolaSettings.Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode != SpirolaSettings.Settings.EvaluationChartOptions.IndividualEvalChartTypes.None)
                            // in this case I want to assume that the types have indexes higher by 1 than the corresponding list, where index value of 0 is reserved for the None option
                            chartTypeToDisplayInSingleMode = SpirolaSettings.Settings.EvaluationChartOptions.IndividualEvalChartTypes.None;
                        else
                        {
                            cachedChartsInMode = _individualEvalCharts;
                            chartTypesForMode = Enum.GetValues(typeof(SpirolaSettings.Settings.EvaluationChartOptions.IndividualEvalChartTypes));
                        }
                    }
                    else
                    {
                        if (SpirolaSettings.Settings.CurrSettings.ChartOptions.GroupEvalChartTypeInSingleChartMode != SpirolaSettings.Settings.EvaluationChartOptions.GroupEvalChartTypes.None)
                            // in this case I want to assume that the types have indexes higher by 1 than the corresponding list, where index value of 0 is reserved for the None option
                            chartTypeToDisplayInSingleMode = SpirolaSettings.Settings.EvaluationChartOptions.GroupEvalChartTypes.None;
                        else
                        {
                            cachedChartsInMode = _groupEvalCharts;
                            chartTypesForMode = Enum.GetValues(typeof(SpirolaSettings.Settings.EvaluationChartOptions.GroupEvalChartTypes));
                        }
                    }

                    // Otherwise the enum values are walked in order, and the first value whose
                    // cached chart is the parent chart of the selected object is chosen. Negative
                    // enum values are skipped because they cannot index the array.
                    if (cachedChartsInMode != null)
                    {
                        ChartBase selectedChart = SelectedObject == null ? null : SelectedObject.ParentChart;
                        if (selectedChart != null)
                        {
                            foreach (object currEnumVal in chartTypesForMode)
                            {
                                int currEnumValInt = (int)currEnumVal;
                                if (currEnumValInt >= 0 && selectedChart == cachedChartsInMode[currEnumValInt])
                                {
                                    chartTypeToDisplayInSingleMode = currEnumVal;
                                    break;
                                }
                            }
                        }
                    }

                    // If nothing is selected or no cached chart matches, the type stays null and
                    // the display is left unchanged.
                    if (chartTypeToDisplayInSingleMode != null)
                        spirolaForm.ShowEvaluationCharts(SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode, chartTypeToDisplayInSingleMode);
                }
            }

            /// <summary>
            /// In individual or group mode, asks the form to open its configuration of the
            /// evaluation charts to show, passing true. In other modes it does nothing.
            /// </summary>
            protected override void SelectChartsToShowInMultiMode_EventHandler(object sender, EventArgs e)
            {
                // this view presumes that all charts are displayed either in 1 or all
                if (SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts || SpirolaSettings.Settings.CurrSettings.ChartOptions.CurrChartsMode == SpirolaSettings.Settings.EvaluationChartOptions.ChartsMode.GroupEvalCharts)
                {
                    SpirolaForm spirolaForm = SpirolaForm.GetInstance();
                    spirolaForm.ConfigureEvaluationChartsToShow(true);
                }
            }

            #endregion
        }

        #endregion
    }


}
