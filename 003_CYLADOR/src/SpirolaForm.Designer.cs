using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Base_Lib;
using Base_Lib.UserControls;
using SPIROLA_Lib.Intervention.Forms;
using System.Threading;


namespace CYLADOR
{
    #region SpirolaForm

    public partial class SpirolaForm : Base_Lib.UserControls.FormBase, IntervPlanQuestFormsOptionsOwner
    {
        #region Class Members

        /// <summary>
        /// Several menu items share one Click handler, such as menuItem_ShowEvalCharts_Click, so
        /// each handler must tell items apart by sender.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripMenuItem menuItemTest_StartSpirolaMonitorForm;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpirolaForm));
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.menuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_OpenDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_OpenMSAccessDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_OpenODBCDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_OpenSQLServersDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Reload = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ReloadAllTestResults = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ReloadNewTestResults = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_OpenedDatabaseInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAdminDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_createEmptyDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_emptyMicrosoftAccessDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_emptyExcelFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_FileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ParticipantsGroupSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewAllParticipants = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewParticipantsInRiskList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewParticipantsWithInvalidData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvaluations = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvalFEV1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvalFVC = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvalPercentPredicted = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvalSummaryReports = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvaluationSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MultipleCharts = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_MultipleIndividualEvalCharts = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvalChartsToShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_IndividualEvaluationSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_SearchForParticipant = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvaluations = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvalWithinPersoVariation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvalWithinPersoVariationFVC = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvalFEV1Means = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvalFVCMeans = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvaluationSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_MultipleGroupEvalCharts = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvaluationChartsToShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_GroupEvaluationSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_GroupSlope = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_PageSetupReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_PrintpreviewReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_PrintReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_PrintReportQuick = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SaveReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Risk = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_RiskEval = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Intervention = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_TagForQualityControlAndRetesting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_TagList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SeparatorForTagItems = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_CreateInterventionPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_PlansList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SaveIntervPlansToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SeparatorForPlansItems = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_RequestWorkplaceSafetyAssessment = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_RequestLifestyleAssessment = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ReceiveAssesment = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SeparatorForPlansQuestRequestsItems = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_ManageParticipants_Interv = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SeparatorForManageParticipantsInterv = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_InterventionPrintAndDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_PrintBlankIntervPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SaveBlankIntervPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DesignInterventionPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Questionnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_QuestList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SaveQuestionnairesToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SeparatorForQuestionnairesItems1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_PrintBlankQuestionnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_PrintPreviewBlankQuestionnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ReceiveCompletedQuests = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_QuestionnairesRequests = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SeparatorForQuestionnairesItems2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_ManageParticipants_Quest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_CreatePDFFileWithBlankQuest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_DesignQuestionnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_QualityControl = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_QualityControlEval = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Options_Display = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Curves = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ShowHeightInCm = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_WhiteBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.longitudinalLimitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fEV1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referentialRateOfDeclineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.withinpersonVariationToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.relativeValueToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.absoluteValueToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.fVCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referentialRateOfDeclineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.withinpersonVariationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relativeValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.absoluteValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crosssectionalLimitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referenceEquationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heightOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Testing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_ShowConsole = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_PrintMeanFEV1_FVC_Values = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_SearchModifyParticipants = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_Print_LLDa_LLDr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_LoadQuestSchema = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_LoadQuestionnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_OpenQuestionnaireDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_TestAdminDBUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_TestDataValidityCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_GenerateUniqueIds = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_loadLogoToAdminDB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_getLogoFromAdminDB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_CeatePDFFromImages = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_OpenDBConnectionForm = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_OpenDBConnectionForm_Access = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_OpenDBConnectionForm_SQL_Server = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_OpenDBConnectionForm_ODBC = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_TestSpirolaDataProvider = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_General = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_HelpUsage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SpirolaHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_HelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.relativeValueToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.absoluteValueToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer_Main = new System.Windows.Forms.SplitContainer();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.pictureBox_LUNGS = new System.Windows.Forms.PictureBox();
            this.pictureBox_NORBETOR = new System.Windows.Forms.PictureBox();
            this.pictureBox_DALRIVIK = new System.Windows.Forms.PictureBox();
            this.label_Title = new System.Windows.Forms.Label();
            this.label_SubText = new System.Windows.Forms.Label();
            this.dataGridView_SpirometryData = new Base_Lib.UserControls.GridViews.NorvovikDataGridView_DEPRICATED();
            menuItemTest_StartSpirolaMonitorForm = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip_Main.SuspendLayout();
            this.splitContainer_Main.Panel1.SuspendLayout();
            this.splitContainer_Main.Panel2.SuspendLayout();
            this.splitContainer_Main.SuspendLayout();
            this.panel_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LUNGS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_NORBETOR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DALRIVIK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SpirometryData)).BeginInit();
            this.SuspendLayout();
            // 
            // menuItemTest_StartSpirolaMonitorForm
            // 
            menuItemTest_StartSpirolaMonitorForm.Name = "menuItemTest_StartSpirolaMonitorForm";
            menuItemTest_StartSpirolaMonitorForm.Size = new System.Drawing.Size(245, 22);
            menuItemTest_StartSpirolaMonitorForm.Text = "Start Spirola Monitor Form";
            menuItemTest_StartSpirolaMonitorForm.Visible = false;
            menuItemTest_StartSpirolaMonitorForm.Click += new System.EventHandler(this.menuItemTest_StartSpirolaMonitorForm_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 599);
            this.statusBar.MinimumSize = new System.Drawing.Size(0, 30);
            this.statusBar.Name = "statusBar";
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(904, 30);
            this.statusBar.TabIndex = 0;
            // 
            // menuStrip_Main
            // 
            this.menuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_File,
            this.menuItem_ParticipantsGroupSelection,
            this.menuItem_IndividualEvaluations,
            this.menuItem_GroupEvaluations,
            this.menuItem_Print,
            this.menuItem_Risk,
            this.menuItem_Intervention,
            this.menuItem_Questionnaire,
            this.menuItem_QualityControl,
            this.menuItem_Options,
            this.menuItem_Testing,
            this.menuItem_Help});
            this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Main.Name = "menuStrip_Main";
            this.menuStrip_Main.Size = new System.Drawing.Size(904, 24);
            this.menuStrip_Main.TabIndex = 0;
            // 
            // menuItem_File
            // 
            this.menuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_OpenDatabase,
            this.menuItem_Reload,
            this.menuItem_OpenedDatabaseInfo,
            this.menuItem_SelectAdminDatabase,
            this.menuItem_createEmptyDatabase,
            this.menuItem_FileSeparator1,
            this.menuItem_Exit});
            this.menuItem_File.Name = "menuItem_File";
            this.menuItem_File.Size = new System.Drawing.Size(35, 20);
            this.menuItem_File.Text = "&File";
            // 
            // menuItem_OpenDatabase
            // 
            this.menuItem_OpenDatabase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_OpenMSAccessDatabase,
            this.menuItem_OpenODBCDatabase,
            this.menuItem_OpenSQLServersDatabase});
            this.menuItem_OpenDatabase.Image = global::CYLADOR.Properties.Resources.open_db_2;
            this.menuItem_OpenDatabase.Name = "menuItem_OpenDatabase";
            this.menuItem_OpenDatabase.Size = new System.Drawing.Size(234, 22);
            this.menuItem_OpenDatabase.Text = "&Open Database";
            // 
            // menuItem_OpenMSAccessDatabase
            // 
            this.menuItem_OpenMSAccessDatabase.Name = "menuItem_OpenMSAccessDatabase";
            this.menuItem_OpenMSAccessDatabase.Size = new System.Drawing.Size(217, 22);
            this.menuItem_OpenMSAccessDatabase.Text = "Open MS Access Database";
            this.menuItem_OpenMSAccessDatabase.Click += new System.EventHandler(this.menuItem_OpenSpirometryDatabase_Click);
            // 
            // menuItem_OpenODBCDatabase
            // 
            this.menuItem_OpenODBCDatabase.Name = "menuItem_OpenODBCDatabase";
            this.menuItem_OpenODBCDatabase.Size = new System.Drawing.Size(217, 22);
            this.menuItem_OpenODBCDatabase.Text = "Open ODBC Database";
            this.menuItem_OpenODBCDatabase.Click += new System.EventHandler(this.menuItem_OpenSpirometryDatabase_Click);
            // 
            // menuItem_OpenSQLServersDatabase
            // 
            this.menuItem_OpenSQLServersDatabase.Name = "menuItem_OpenSQLServersDatabase";
            this.menuItem_OpenSQLServersDatabase.Size = new System.Drawing.Size(217, 22);
            this.menuItem_OpenSQLServersDatabase.Text = "Open SQL Server Database";
            this.menuItem_OpenSQLServersDatabase.Click += new System.EventHandler(this.menuItem_OpenSpirometryDatabase_Click);
            // 
            // menuItem_Reload
            // 
            this.menuItem_Reload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_ReloadAllTestResults,
            this.menuItem_ReloadNewTestResults});
            this.menuItem_Reload.Image = global::CYLADOR.Properties.Resources.view_refresh;
            this.menuItem_Reload.Name = "menuItem_Reload";
            this.menuItem_Reload.Size = new System.Drawing.Size(234, 22);
            this.menuItem_Reload.Text = "Reload";
            // 
            // menuItem_ReloadAllTestResults
            // 
            this.menuItem_ReloadAllTestResults.Name = "menuItem_ReloadAllTestResults";
            this.menuItem_ReloadAllTestResults.Size = new System.Drawing.Size(311, 22);
            this.menuItem_ReloadAllTestResults.Text = "All test results";
            this.menuItem_ReloadAllTestResults.Click += new System.EventHandler(this.menuItem_ReloadAllTestResults_Click);
            // 
            // menuItem_ReloadNewTestResults
            // 
            this.menuItem_ReloadNewTestResults.Name = "menuItem_ReloadNewTestResults";
            this.menuItem_ReloadNewTestResults.Size = new System.Drawing.Size(311, 22);
            this.menuItem_ReloadNewTestResults.Text = "New test results, taken since database opened";
            this.menuItem_ReloadNewTestResults.Click += new System.EventHandler(this.menuItem_ReloadNewTestResults_Click);
            // 
            // menuItem_OpenedDatabaseInfo
            // 
            this.menuItem_OpenedDatabaseInfo.Name = "menuItem_OpenedDatabaseInfo";
            this.menuItem_OpenedDatabaseInfo.Size = new System.Drawing.Size(234, 22);
            this.menuItem_OpenedDatabaseInfo.Text = "Opened Database Info";
            this.menuItem_OpenedDatabaseInfo.Click += new System.EventHandler(this.menuItem_OpenedDatabaseInfo_Click);
            // 
            // menuItem_SelectAdminDatabase
            // 
            this.menuItem_SelectAdminDatabase.Image = global::CYLADOR.Properties.Resources.select_db;
            this.menuItem_SelectAdminDatabase.Name = "menuItem_SelectAdminDatabase";
            this.menuItem_SelectAdminDatabase.Size = new System.Drawing.Size(234, 22);
            this.menuItem_SelectAdminDatabase.Text = "Select Administrative Database";
            this.menuItem_SelectAdminDatabase.Click += new System.EventHandler(this.menuItem_SelectAdminDatabase_Click);
            // 
            // menuItem_createEmptyDatabase
            // 
            this.menuItem_createEmptyDatabase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_emptyMicrosoftAccessDatabase,
            this.menuItem_emptyExcelFile});
            this.menuItem_createEmptyDatabase.Name = "menuItem_createEmptyDatabase";
            this.menuItem_createEmptyDatabase.Size = new System.Drawing.Size(234, 22);
            this.menuItem_createEmptyDatabase.Text = "Create &Empty Database";
            // 
            // menuItem_emptyMicrosoftAccessDatabase
            // 
            this.menuItem_emptyMicrosoftAccessDatabase.Name = "menuItem_emptyMicrosoftAccessDatabase";
            this.menuItem_emptyMicrosoftAccessDatabase.Size = new System.Drawing.Size(247, 22);
            this.menuItem_emptyMicrosoftAccessDatabase.Text = "Empty Microsoft Access Database";
            this.menuItem_emptyMicrosoftAccessDatabase.Click += new System.EventHandler(this.menuItem_emptyMicrosoftAccessDatabase_Click);
            // 
            // menuItem_emptyExcelFile
            // 
            this.menuItem_emptyExcelFile.Name = "menuItem_emptyExcelFile";
            this.menuItem_emptyExcelFile.Size = new System.Drawing.Size(247, 22);
            this.menuItem_emptyExcelFile.Text = "Empty Excel File";
            this.menuItem_emptyExcelFile.Click += new System.EventHandler(this.menuItem_emptyExcelFile_Click);
            // 
            // menuItem_FileSeparator1
            // 
            this.menuItem_FileSeparator1.Name = "menuItem_FileSeparator1";
            this.menuItem_FileSeparator1.Size = new System.Drawing.Size(231, 6);
            // 
            // menuItem_Exit
            // 
            this.menuItem_Exit.Image = global::CYLADOR.Properties.Resources.process_stop;
            this.menuItem_Exit.Name = "menuItem_Exit";
            this.menuItem_Exit.Size = new System.Drawing.Size(234, 22);
            this.menuItem_Exit.Text = "E&xit";
            this.menuItem_Exit.Click += new System.EventHandler(this.menuItem_Exit_Click);
            // 
            // menuItem_ParticipantsGroupSelection
            // 
            this.menuItem_ParticipantsGroupSelection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_ViewAllParticipants,
            this.menuItem_ViewParticipantsInRiskList,
            this.menuItem_ViewParticipantsWithInvalidData});
            this.menuItem_ParticipantsGroupSelection.Name = "menuItem_ParticipantsGroupSelection";
            this.menuItem_ParticipantsGroupSelection.Size = new System.Drawing.Size(94, 20);
            this.menuItem_ParticipantsGroupSelection.Text = "Group Selection";
            // 
            // menuItem_ViewAllParticipants
            // 
            this.menuItem_ViewAllParticipants.Checked = true;
            this.menuItem_ViewAllParticipants.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItem_ViewAllParticipants.Image = global::CYLADOR.Properties.Resources.user_group2;
            this.menuItem_ViewAllParticipants.Name = "menuItem_ViewAllParticipants";
            this.menuItem_ViewAllParticipants.Size = new System.Drawing.Size(225, 22);
            this.menuItem_ViewAllParticipants.Text = "All Participants";
            this.menuItem_ViewAllParticipants.Click += new System.EventHandler(this.menuItem_ParticipantInfosFilter_Click);
            // 
            // menuItem_ViewParticipantsInRiskList
            // 
            this.menuItem_ViewParticipantsInRiskList.Image = global::CYLADOR.Properties.Resources.participants_risk;
            this.menuItem_ViewParticipantsInRiskList.Name = "menuItem_ViewParticipantsInRiskList";
            this.menuItem_ViewParticipantsInRiskList.Size = new System.Drawing.Size(225, 22);
            this.menuItem_ViewParticipantsInRiskList.Text = "Participants in Risk List";
            this.menuItem_ViewParticipantsInRiskList.Click += new System.EventHandler(this.menuItem_ParticipantInfosFilter_Click);
            // 
            // menuItem_ViewParticipantsWithInvalidData
            // 
            this.menuItem_ViewParticipantsWithInvalidData.Image = global::CYLADOR.Properties.Resources.participants_invalid;
            this.menuItem_ViewParticipantsWithInvalidData.Name = "menuItem_ViewParticipantsWithInvalidData";
            this.menuItem_ViewParticipantsWithInvalidData.Size = new System.Drawing.Size(225, 22);
            this.menuItem_ViewParticipantsWithInvalidData.Text = "Participants with Invalid Data";
            this.menuItem_ViewParticipantsWithInvalidData.Click += new System.EventHandler(this.menuItem_ParticipantInfosFilter_Click);
            // 
            // menuItem_IndividualEvaluations
            // 
            this.menuItem_IndividualEvaluations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_IndividualEvalFEV1,
            this.menuItem_IndividualEvalFVC,
            this.menuItem_IndividualEvalPercentPredicted,
            this.menuItem_IndividualEvalSummaryReports,
            this.menuItem_IndividualEvaluationSeparator1,
            this.menuItem_MultipleCharts,
            this.menuItem_IndividualEvaluationSeparator2,
            this.menuItem_SearchForParticipant});
            this.menuItem_IndividualEvaluations.Name = "menuItem_IndividualEvaluations";
            this.menuItem_IndividualEvaluations.Size = new System.Drawing.Size(118, 20);
            this.menuItem_IndividualEvaluations.Text = "&Individual Evaluation";
            // 
            // menuItem_IndividualEvalFEV1
            // 
            this.menuItem_IndividualEvalFEV1.Image = global::CYLADOR.Properties.Resources.graph_linear_fev1;
            this.menuItem_IndividualEvalFEV1.Name = "menuItem_IndividualEvalFEV1";
            this.menuItem_IndividualEvalFEV1.Size = new System.Drawing.Size(198, 22);
            this.menuItem_IndividualEvalFEV1.Text = "F&EV1 Evaluation";
            this.menuItem_IndividualEvalFEV1.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_IndividualEvalFVC
            // 
            this.menuItem_IndividualEvalFVC.Image = global::CYLADOR.Properties.Resources.graph_linear_fvc;
            this.menuItem_IndividualEvalFVC.Name = "menuItem_IndividualEvalFVC";
            this.menuItem_IndividualEvalFVC.Size = new System.Drawing.Size(198, 22);
            this.menuItem_IndividualEvalFVC.Text = "FV&C Evaluation";
            this.menuItem_IndividualEvalFVC.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_IndividualEvalPercentPredicted
            // 
            this.menuItem_IndividualEvalPercentPredicted.Image = global::CYLADOR.Properties.Resources.graph_linear_percent;
            this.menuItem_IndividualEvalPercentPredicted.Name = "menuItem_IndividualEvalPercentPredicted";
            this.menuItem_IndividualEvalPercentPredicted.Size = new System.Drawing.Size(198, 22);
            this.menuItem_IndividualEvalPercentPredicted.Text = "&Percent Predicted";
            this.menuItem_IndividualEvalPercentPredicted.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_IndividualEvalSummaryReports
            // 
            this.menuItem_IndividualEvalSummaryReports.Image = global::CYLADOR.Properties.Resources.edit_paste;
            this.menuItem_IndividualEvalSummaryReports.Name = "menuItem_IndividualEvalSummaryReports";
            this.menuItem_IndividualEvalSummaryReports.Size = new System.Drawing.Size(198, 22);
            this.menuItem_IndividualEvalSummaryReports.Text = "Summary &Report";
            this.menuItem_IndividualEvalSummaryReports.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_IndividualEvaluationSeparator1
            // 
            this.menuItem_IndividualEvaluationSeparator1.Name = "menuItem_IndividualEvaluationSeparator1";
            this.menuItem_IndividualEvaluationSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // menuItem_MultipleCharts
            // 
            this.menuItem_MultipleCharts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_MultipleIndividualEvalCharts,
            this.menuItem_IndividualEvalChartsToShow});
            this.menuItem_MultipleCharts.Image = global::CYLADOR.Properties.Resources.graph_multi1;
            this.menuItem_MultipleCharts.Name = "menuItem_MultipleCharts";
            this.menuItem_MultipleCharts.Size = new System.Drawing.Size(198, 22);
            this.menuItem_MultipleCharts.Text = "Multiple Charts";
            // 
            // menuItem_MultipleIndividualEvalCharts
            // 
            this.menuItem_MultipleIndividualEvalCharts.Image = global::CYLADOR.Properties.Resources.graph_dual;
            this.menuItem_MultipleIndividualEvalCharts.Name = "menuItem_MultipleIndividualEvalCharts";
            this.menuItem_MultipleIndividualEvalCharts.Size = new System.Drawing.Size(152, 22);
            this.menuItem_MultipleIndividualEvalCharts.Text = "View &Charts";
            this.menuItem_MultipleIndividualEvalCharts.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_IndividualEvalChartsToShow
            // 
            this.menuItem_IndividualEvalChartsToShow.Image = global::CYLADOR.Properties.Resources.graph_dual_options;
            this.menuItem_IndividualEvalChartsToShow.Name = "menuItem_IndividualEvalChartsToShow";
            this.menuItem_IndividualEvalChartsToShow.Size = new System.Drawing.Size(152, 22);
            this.menuItem_IndividualEvalChartsToShow.Text = "Chart &Options";
            this.menuItem_IndividualEvalChartsToShow.Click += new System.EventHandler(this.menuItem_IndividualEvaluationChartsToShow_Click);
            // 
            // menuItem_IndividualEvaluationSeparator2
            // 
            this.menuItem_IndividualEvaluationSeparator2.Name = "menuItem_IndividualEvaluationSeparator2";
            this.menuItem_IndividualEvaluationSeparator2.Size = new System.Drawing.Size(195, 6);
            // 
            // menuItem_SearchForParticipant
            // 
            this.menuItem_SearchForParticipant.Image = global::CYLADOR.Properties.Resources.search_icon_blue;
            this.menuItem_SearchForParticipant.Name = "menuItem_SearchForParticipant";
            this.menuItem_SearchForParticipant.Size = new System.Drawing.Size(198, 22);
            this.menuItem_SearchForParticipant.Text = "Search for a &Participant";
            this.menuItem_SearchForParticipant.Click += new System.EventHandler(this.menuItem_SearchForParticipant_Click);
            // 
            // menuItem_GroupEvaluations
            // 
            this.menuItem_GroupEvaluations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_GroupEvalWithinPersoVariation,
            this.menuItem_GroupEvalWithinPersoVariationFVC,
            this.menuItem_GroupEvalFEV1Means,
            this.menuItem_GroupEvalFVCMeans,
            this.menuItem_GroupEvaluationSeparator1,
            this.menuItem_MultipleGroupEvalCharts,
            this.menuItem_GroupEvaluationChartsToShow,
            this.menuItem_GroupEvaluationSeparator2,
            this.menuItem_GroupSlope});
            this.menuItem_GroupEvaluations.Name = "menuItem_GroupEvaluations";
            this.menuItem_GroupEvaluations.Size = new System.Drawing.Size(101, 20);
            this.menuItem_GroupEvaluations.Text = "&Group Evaluation";
            // 
            // menuItem_GroupEvalWithinPersoVariation
            // 
            this.menuItem_GroupEvalWithinPersoVariation.Name = "menuItem_GroupEvalWithinPersoVariation";
            this.menuItem_GroupEvalWithinPersoVariation.Size = new System.Drawing.Size(241, 22);
            this.menuItem_GroupEvalWithinPersoVariation.Text = "&Within-person Variation for FEV1";
            this.menuItem_GroupEvalWithinPersoVariation.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_GroupEvalWithinPersoVariationFVC
            // 
            this.menuItem_GroupEvalWithinPersoVariationFVC.Name = "menuItem_GroupEvalWithinPersoVariationFVC";
            this.menuItem_GroupEvalWithinPersoVariationFVC.Size = new System.Drawing.Size(241, 22);
            this.menuItem_GroupEvalWithinPersoVariationFVC.Text = "Within-person &Variation for FVC";
            this.menuItem_GroupEvalWithinPersoVariationFVC.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_GroupEvalFEV1Means
            // 
            this.menuItem_GroupEvalFEV1Means.Image = global::CYLADOR.Properties.Resources.graph_mean_fev1;
            this.menuItem_GroupEvalFEV1Means.Name = "menuItem_GroupEvalFEV1Means";
            this.menuItem_GroupEvalFEV1Means.Size = new System.Drawing.Size(241, 22);
            this.menuItem_GroupEvalFEV1Means.Text = "&Means for FEV1";
            this.menuItem_GroupEvalFEV1Means.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_GroupEvalFVCMeans
            // 
            this.menuItem_GroupEvalFVCMeans.Image = global::CYLADOR.Properties.Resources.graph_mean_fvc;
            this.menuItem_GroupEvalFVCMeans.Name = "menuItem_GroupEvalFVCMeans";
            this.menuItem_GroupEvalFVCMeans.Size = new System.Drawing.Size(241, 22);
            this.menuItem_GroupEvalFVCMeans.Text = "Means for &FVC";
            this.menuItem_GroupEvalFVCMeans.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_GroupEvaluationSeparator1
            // 
            this.menuItem_GroupEvaluationSeparator1.Name = "menuItem_GroupEvaluationSeparator1";
            this.menuItem_GroupEvaluationSeparator1.Size = new System.Drawing.Size(238, 6);
            // 
            // menuItem_MultipleGroupEvalCharts
            // 
            this.menuItem_MultipleGroupEvalCharts.Image = global::CYLADOR.Properties.Resources.graph_mean_dual;
            this.menuItem_MultipleGroupEvalCharts.Name = "menuItem_MultipleGroupEvalCharts";
            this.menuItem_MultipleGroupEvalCharts.Size = new System.Drawing.Size(241, 22);
            this.menuItem_MultipleGroupEvalCharts.Text = "View &Multiple Charts";
            this.menuItem_MultipleGroupEvalCharts.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_GroupEvaluationChartsToShow
            // 
            this.menuItem_GroupEvaluationChartsToShow.Name = "menuItem_GroupEvaluationChartsToShow";
            this.menuItem_GroupEvaluationChartsToShow.Size = new System.Drawing.Size(241, 22);
            this.menuItem_GroupEvaluationChartsToShow.Text = "Chart &Options";
            this.menuItem_GroupEvaluationChartsToShow.Visible = false;
            this.menuItem_GroupEvaluationChartsToShow.Click += new System.EventHandler(this.menuItem_GroupEvaluationChartsToShow_Click);
            // 
            // menuItem_GroupEvaluationSeparator2
            // 
            this.menuItem_GroupEvaluationSeparator2.Name = "menuItem_GroupEvaluationSeparator2";
            this.menuItem_GroupEvaluationSeparator2.Size = new System.Drawing.Size(238, 6);
            this.menuItem_GroupEvaluationSeparator2.Click += new System.EventHandler(this.menuItem_GroupEvaluationSeparator2_Click);
            // 
            // menuItem_GroupSlope
            // 
            this.menuItem_GroupSlope.Name = "menuItem_GroupSlope";
            this.menuItem_GroupSlope.Size = new System.Drawing.Size(241, 22);
            this.menuItem_GroupSlope.Text = "&Group Slope";
            this.menuItem_GroupSlope.Click += new System.EventHandler(this.menuItem_GroupSlope_Click);
            // 
            // menuItem_Print
            // 
            this.menuItem_Print.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_PageSetupReport,
            this.menuItem_PrintpreviewReport,
            this.menuItem_PrintReport,
            this.menuItem_PrintReportQuick,
            this.menuItem_SaveReport});
            this.menuItem_Print.Name = "menuItem_Print";
            this.menuItem_Print.Size = new System.Drawing.Size(41, 20);
            this.menuItem_Print.Text = "&Print";
            // 
            // menuItem_PageSetupReport
            // 
            this.menuItem_PageSetupReport.Enabled = false;
            this.menuItem_PageSetupReport.Image = global::CYLADOR.Properties.Resources.restrict_page_blue;
            this.menuItem_PageSetupReport.Name = "menuItem_PageSetupReport";
            this.menuItem_PageSetupReport.Size = new System.Drawing.Size(148, 22);
            this.menuItem_PageSetupReport.Text = "Page Setup";
            this.menuItem_PageSetupReport.Click += new System.EventHandler(this.menuItem_PageSetupReport_Click);
            // 
            // menuItem_PrintpreviewReport
            // 
            this.menuItem_PrintpreviewReport.Enabled = false;
            this.menuItem_PrintpreviewReport.Image = global::CYLADOR.Properties.Resources.search_blue;
            this.menuItem_PrintpreviewReport.Name = "menuItem_PrintpreviewReport";
            this.menuItem_PrintpreviewReport.Size = new System.Drawing.Size(148, 22);
            this.menuItem_PrintpreviewReport.Text = "&Print Preview";
            this.menuItem_PrintpreviewReport.Click += new System.EventHandler(this.menuItem_PrintpreviewReport_Click);
            // 
            // menuItem_PrintReport
            // 
            this.menuItem_PrintReport.Enabled = false;
            this.menuItem_PrintReport.Image = global::CYLADOR.Properties.Resources.printer;
            this.menuItem_PrintReport.Name = "menuItem_PrintReport";
            this.menuItem_PrintReport.Size = new System.Drawing.Size(148, 22);
            this.menuItem_PrintReport.Text = "&Print";
            this.menuItem_PrintReport.Click += new System.EventHandler(this.menuItem_PrintReport_Click);
            // 
            // menuItem_PrintReportQuick
            // 
            this.menuItem_PrintReportQuick.Enabled = false;
            this.menuItem_PrintReportQuick.Image = global::CYLADOR.Properties.Resources.document_print;
            this.menuItem_PrintReportQuick.Name = "menuItem_PrintReportQuick";
            this.menuItem_PrintReportQuick.Size = new System.Drawing.Size(148, 22);
            this.menuItem_PrintReportQuick.Text = "Quick Print";
            this.menuItem_PrintReportQuick.Click += new System.EventHandler(this.menuItem_PrintReportQuick_Click);
            // 
            // menuItem_SaveReport
            // 
            this.menuItem_SaveReport.Enabled = false;
            this.menuItem_SaveReport.Name = "menuItem_SaveReport";
            this.menuItem_SaveReport.Size = new System.Drawing.Size(148, 22);
            this.menuItem_SaveReport.Text = "Save";
            this.menuItem_SaveReport.Visible = false;
            // 
            // menuItem_Risk
            // 
            this.menuItem_Risk.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_RiskEval});
            this.menuItem_Risk.Name = "menuItem_Risk";
            this.menuItem_Risk.Size = new System.Drawing.Size(57, 20);
            this.menuItem_Risk.Text = "Risk &List";
            // 
            // menuItem_RiskEval
            // 
            this.menuItem_RiskEval.Image = global::CYLADOR.Properties.Resources.risk_list2;
            this.menuItem_RiskEval.Name = "menuItem_RiskEval";
            this.menuItem_RiskEval.Size = new System.Drawing.Size(199, 22);
            this.menuItem_RiskEval.Text = "Show &Risk List Summary";
            this.menuItem_RiskEval.Click += new System.EventHandler(this.menuItem_RiskEval_Click);
            // 
            // menuItem_Intervention
            // 
            this.menuItem_Intervention.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_TagForQualityControlAndRetesting,
            this.menuItem_TagList,
            this.menuItem_SeparatorForTagItems,
            this.menuItem_CreateInterventionPlan,
            this.menuItem_PlansList,
            this.menuItem_SaveIntervPlansToFile,
            this.menuItem_SeparatorForPlansItems,
            this.menuItem_RequestWorkplaceSafetyAssessment,
            this.menuItem_RequestLifestyleAssessment,
            this.menuItem_ReceiveAssesment,
            this.menuItem_SeparatorForPlansQuestRequestsItems,
            this.menuItem_ManageParticipants_Interv,
            this.menuItem_SeparatorForManageParticipantsInterv,
            this.menuItem_InterventionPrintAndDesign});
            this.menuItem_Intervention.Name = "menuItem_Intervention";
            this.menuItem_Intervention.Size = new System.Drawing.Size(79, 20);
            this.menuItem_Intervention.Text = "I&ntervention";
            // 
            // menuItem_TagForQualityControlAndRetesting
            // 
            this.menuItem_TagForQualityControlAndRetesting.Enabled = false;
            this.menuItem_TagForQualityControlAndRetesting.Image = global::CYLADOR.Properties.Resources.add_user_blue;
            this.menuItem_TagForQualityControlAndRetesting.Name = "menuItem_TagForQualityControlAndRetesting";
            this.menuItem_TagForQualityControlAndRetesting.Size = new System.Drawing.Size(245, 22);
            this.menuItem_TagForQualityControlAndRetesting.Text = "Tag for &Quality Control/Retesting";
            this.menuItem_TagForQualityControlAndRetesting.Click += new System.EventHandler(this.menuItem_TagParticipant_Click);
            // 
            // menuItem_TagList
            // 
            this.menuItem_TagList.Image = global::CYLADOR.Properties.Resources.american_express;
            this.menuItem_TagList.Name = "menuItem_TagList";
            this.menuItem_TagList.Size = new System.Drawing.Size(245, 22);
            this.menuItem_TagList.Text = "Tag &List";
            this.menuItem_TagList.Click += new System.EventHandler(this.menuItem_TagList_Click);
            // 
            // menuItem_SeparatorForTagItems
            // 
            this.menuItem_SeparatorForTagItems.Name = "menuItem_SeparatorForTagItems";
            this.menuItem_SeparatorForTagItems.Size = new System.Drawing.Size(242, 6);
            // 
            // menuItem_CreateInterventionPlan
            // 
            this.menuItem_CreateInterventionPlan.Enabled = false;
            this.menuItem_CreateInterventionPlan.Image = global::CYLADOR.Properties.Resources.document_new;
            this.menuItem_CreateInterventionPlan.Name = "menuItem_CreateInterventionPlan";
            this.menuItem_CreateInterventionPlan.Size = new System.Drawing.Size(245, 22);
            this.menuItem_CreateInterventionPlan.Text = "&Intervention Setup";
            this.menuItem_CreateInterventionPlan.Click += new System.EventHandler(this.menuItem_CreateInterventionPlan_Click);
            // 
            // menuItem_PlansList
            // 
            this.menuItem_PlansList.Name = "menuItem_PlansList";
            this.menuItem_PlansList.Size = new System.Drawing.Size(245, 22);
            this.menuItem_PlansList.Text = "&Interventions List/Tickler";
            this.menuItem_PlansList.Click += new System.EventHandler(this.menuItem_IntervPlansQuestList_Click);
            // 
            // menuItem_SaveIntervPlansToFile
            // 
            this.menuItem_SaveIntervPlansToFile.Image = global::CYLADOR.Properties.Resources.edit_redo;
            this.menuItem_SaveIntervPlansToFile.Name = "menuItem_SaveIntervPlansToFile";
            this.menuItem_SaveIntervPlansToFile.Size = new System.Drawing.Size(245, 22);
            this.menuItem_SaveIntervPlansToFile.Text = "Export Intervention Data";
            this.menuItem_SaveIntervPlansToFile.Click += new System.EventHandler(this.menuItem_SavePlansQuestionnairesToFile_Click);
            // 
            // menuItem_SeparatorForPlansItems
            // 
            this.menuItem_SeparatorForPlansItems.Name = "menuItem_SeparatorForPlansItems";
            this.menuItem_SeparatorForPlansItems.Size = new System.Drawing.Size(242, 6);
            // 
            // menuItem_RequestWorkplaceSafetyAssessment
            // 
            this.menuItem_RequestWorkplaceSafetyAssessment.Image = global::CYLADOR.Properties.Resources.left_blue;
            this.menuItem_RequestWorkplaceSafetyAssessment.Name = "menuItem_RequestWorkplaceSafetyAssessment";
            this.menuItem_RequestWorkplaceSafetyAssessment.Size = new System.Drawing.Size(245, 22);
            this.menuItem_RequestWorkplaceSafetyAssessment.Text = "Request &Safety Assessment";
            this.menuItem_RequestWorkplaceSafetyAssessment.Click += new System.EventHandler(this.menuItem_OpenListOfSessionsForm_Click);
            // 
            // menuItem_RequestLifestyleAssessment
            // 
            this.menuItem_RequestLifestyleAssessment.Image = global::CYLADOR.Properties.Resources.left_red;
            this.menuItem_RequestLifestyleAssessment.Name = "menuItem_RequestLifestyleAssessment";
            this.menuItem_RequestLifestyleAssessment.Size = new System.Drawing.Size(245, 22);
            this.menuItem_RequestLifestyleAssessment.Text = "Request &Lifestyle Assessment";
            this.menuItem_RequestLifestyleAssessment.Click += new System.EventHandler(this.menuItem_OpenListOfSessionsForm_Click);
            // 
            // menuItem_ReceiveAssesment
            // 
            this.menuItem_ReceiveAssesment.Name = "menuItem_ReceiveAssesment";
            this.menuItem_ReceiveAssesment.Size = new System.Drawing.Size(245, 22);
            this.menuItem_ReceiveAssesment.Text = "&Receive Assesment";
            this.menuItem_ReceiveAssesment.Click += new System.EventHandler(this.menuItem_ReceiveAssesment_Click);
            // 
            // menuItem_SeparatorForPlansQuestRequestsItems
            // 
            this.menuItem_SeparatorForPlansQuestRequestsItems.Name = "menuItem_SeparatorForPlansQuestRequestsItems";
            this.menuItem_SeparatorForPlansQuestRequestsItems.Size = new System.Drawing.Size(242, 6);
            // 
            // menuItem_ManageParticipants_Interv
            // 
            this.menuItem_ManageParticipants_Interv.Image = global::CYLADOR.Properties.Resources.user_group2;
            this.menuItem_ManageParticipants_Interv.Name = "menuItem_ManageParticipants_Interv";
            this.menuItem_ManageParticipants_Interv.Size = new System.Drawing.Size(245, 22);
            this.menuItem_ManageParticipants_Interv.Text = "Manage Participants";
            this.menuItem_ManageParticipants_Interv.Click += new System.EventHandler(this.menuItem_ManageParticipants_Click);
            // 
            // menuItem_SeparatorForManageParticipantsInterv
            // 
            this.menuItem_SeparatorForManageParticipantsInterv.Name = "menuItem_SeparatorForManageParticipantsInterv";
            this.menuItem_SeparatorForManageParticipantsInterv.Size = new System.Drawing.Size(242, 6);
            // 
            // menuItem_InterventionPrintAndDesign
            // 
            this.menuItem_InterventionPrintAndDesign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_PrintBlankIntervPlan,
            this.menuItem_SaveBlankIntervPlan,
            this.menuItem_DesignInterventionPlan});
            this.menuItem_InterventionPrintAndDesign.Image = global::CYLADOR.Properties.Resources.printer_blue;
            this.menuItem_InterventionPrintAndDesign.Name = "menuItem_InterventionPrintAndDesign";
            this.menuItem_InterventionPrintAndDesign.Size = new System.Drawing.Size(245, 22);
            this.menuItem_InterventionPrintAndDesign.Text = "&Print && Design";
            // 
            // menuItem_PrintBlankIntervPlan
            // 
            this.menuItem_PrintBlankIntervPlan.Name = "menuItem_PrintBlankIntervPlan";
            this.menuItem_PrintBlankIntervPlan.Size = new System.Drawing.Size(241, 22);
            this.menuItem_PrintBlankIntervPlan.Text = "Print Blank Intervention";
            this.menuItem_PrintBlankIntervPlan.Visible = false;
            this.menuItem_PrintBlankIntervPlan.Click += new System.EventHandler(this.menuItem_PrintBlankIntervPlan_Click);
            // 
            // menuItem_SaveBlankIntervPlan
            // 
            this.menuItem_SaveBlankIntervPlan.Image = global::CYLADOR.Properties.Resources.intervention_save;
            this.menuItem_SaveBlankIntervPlan.Name = "menuItem_SaveBlankIntervPlan";
            this.menuItem_SaveBlankIntervPlan.Size = new System.Drawing.Size(241, 22);
            this.menuItem_SaveBlankIntervPlan.Text = "Save Blank Intervention to a File";
            this.menuItem_SaveBlankIntervPlan.Click += new System.EventHandler(this.menuItem_SaveBlankIntervPlan_Click);
            // 
            // menuItem_DesignInterventionPlan
            // 
            this.menuItem_DesignInterventionPlan.Image = global::CYLADOR.Properties.Resources.intervention_design;
            this.menuItem_DesignInterventionPlan.Name = "menuItem_DesignInterventionPlan";
            this.menuItem_DesignInterventionPlan.Size = new System.Drawing.Size(241, 22);
            this.menuItem_DesignInterventionPlan.Text = "Design Intervention";
            this.menuItem_DesignInterventionPlan.Click += new System.EventHandler(this.menuItem_DesignIntervPlanQuest_Click);
            // 
            // menuItem_Questionnaire
            // 
            this.menuItem_Questionnaire.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_QuestList,
            this.menuItem_SaveQuestionnairesToFile,
            this.menuItem_SeparatorForQuestionnairesItems1,
            this.menuItem_PrintBlankQuestionnaire,
            this.menuItem_PrintPreviewBlankQuestionnaire,
            this.menuItem_ReceiveCompletedQuests,
            this.menuItem_QuestionnairesRequests,
            this.menuItem_SeparatorForQuestionnairesItems2,
            this.menuItem_ManageParticipants_Quest,
            this.toolStripSeparator1,
            this.menuItem_CreatePDFFileWithBlankQuest,
            this.menuItem_DesignQuestionnaire});
            this.menuItem_Questionnaire.Name = "menuItem_Questionnaire";
            this.menuItem_Questionnaire.Size = new System.Drawing.Size(86, 20);
            this.menuItem_Questionnaire.Text = "Questionnaire";
            // 
            // menuItem_QuestList
            // 
            this.menuItem_QuestList.Image = global::CYLADOR.Properties.Resources.check_blue;
            this.menuItem_QuestList.Name = "menuItem_QuestList";
            this.menuItem_QuestList.Size = new System.Drawing.Size(400, 22);
            this.menuItem_QuestList.Text = "&Questionnaires List/Tickler";
            this.menuItem_QuestList.Click += new System.EventHandler(this.menuItem_IntervPlansQuestList_Click);
            // 
            // menuItem_SaveQuestionnairesToFile
            // 
            this.menuItem_SaveQuestionnairesToFile.Image = global::CYLADOR.Properties.Resources.edit_redo;
            this.menuItem_SaveQuestionnairesToFile.Name = "menuItem_SaveQuestionnairesToFile";
            this.menuItem_SaveQuestionnairesToFile.Size = new System.Drawing.Size(400, 22);
            this.menuItem_SaveQuestionnairesToFile.Text = "Export Questionnaire Data";
            this.menuItem_SaveQuestionnairesToFile.Click += new System.EventHandler(this.menuItem_SavePlansQuestionnairesToFile_Click);
            // 
            // menuItem_SeparatorForQuestionnairesItems1
            // 
            this.menuItem_SeparatorForQuestionnairesItems1.Name = "menuItem_SeparatorForQuestionnairesItems1";
            this.menuItem_SeparatorForQuestionnairesItems1.Size = new System.Drawing.Size(397, 6);
            // 
            // menuItem_PrintBlankQuestionnaire
            // 
            this.menuItem_PrintBlankQuestionnaire.Image = global::CYLADOR.Properties.Resources.printer;
            this.menuItem_PrintBlankQuestionnaire.Name = "menuItem_PrintBlankQuestionnaire";
            this.menuItem_PrintBlankQuestionnaire.Size = new System.Drawing.Size(400, 22);
            this.menuItem_PrintBlankQuestionnaire.Text = "Print Blank Questionnaire";
            this.menuItem_PrintBlankQuestionnaire.Visible = false;
            this.menuItem_PrintBlankQuestionnaire.Click += new System.EventHandler(this.menuItem_PrintBlankQuestionnaire_Click);
            // 
            // menuItem_PrintPreviewBlankQuestionnaire
            // 
            this.menuItem_PrintPreviewBlankQuestionnaire.Image = global::CYLADOR.Properties.Resources.search_blue;
            this.menuItem_PrintPreviewBlankQuestionnaire.Name = "menuItem_PrintPreviewBlankQuestionnaire";
            this.menuItem_PrintPreviewBlankQuestionnaire.Size = new System.Drawing.Size(400, 22);
            this.menuItem_PrintPreviewBlankQuestionnaire.Text = "Print Preview Blank Questionnaire";
            this.menuItem_PrintPreviewBlankQuestionnaire.Click += new System.EventHandler(this.menuItem_PrintPreviewBlankQuestionnaire_Click);
            // 
            // menuItem_ReceiveCompletedQuests
            // 
            this.menuItem_ReceiveCompletedQuests.Image = global::CYLADOR.Properties.Resources.left_green;
            this.menuItem_ReceiveCompletedQuests.Name = "menuItem_ReceiveCompletedQuests";
            this.menuItem_ReceiveCompletedQuests.Size = new System.Drawing.Size(400, 22);
            this.menuItem_ReceiveCompletedQuests.Text = "Receive Completed Questionnaires";
            this.menuItem_ReceiveCompletedQuests.Click += new System.EventHandler(this.menuItem_ReceiveCompletedQuests_Click);
            // 
            // menuItem_QuestionnairesRequests
            // 
            this.menuItem_QuestionnairesRequests.Image = global::CYLADOR.Properties.Resources.left_green;
            this.menuItem_QuestionnairesRequests.Name = "menuItem_QuestionnairesRequests";
            this.menuItem_QuestionnairesRequests.Size = new System.Drawing.Size(400, 22);
            this.menuItem_QuestionnairesRequests.Text = "&Questionnaire Requests (Should be invisible since this is not used)";
            this.menuItem_QuestionnairesRequests.Visible = false;
            this.menuItem_QuestionnairesRequests.Click += new System.EventHandler(this.menuItem_OpenListOfSessionsForm_Click);
            // 
            // menuItem_SeparatorForQuestionnairesItems2
            // 
            this.menuItem_SeparatorForQuestionnairesItems2.Name = "menuItem_SeparatorForQuestionnairesItems2";
            this.menuItem_SeparatorForQuestionnairesItems2.Size = new System.Drawing.Size(397, 6);
            // 
            // menuItem_ManageParticipants_Quest
            // 
            this.menuItem_ManageParticipants_Quest.Image = global::CYLADOR.Properties.Resources.user_group2;
            this.menuItem_ManageParticipants_Quest.Name = "menuItem_ManageParticipants_Quest";
            this.menuItem_ManageParticipants_Quest.Size = new System.Drawing.Size(400, 22);
            this.menuItem_ManageParticipants_Quest.Text = "Manage Participants";
            this.menuItem_ManageParticipants_Quest.Click += new System.EventHandler(this.menuItem_ManageParticipants_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(397, 6);
            // 
            // menuItem_CreatePDFFileWithBlankQuest
            // 
            this.menuItem_CreatePDFFileWithBlankQuest.Image = global::CYLADOR.Properties.Resources.questionare_save;
            this.menuItem_CreatePDFFileWithBlankQuest.Name = "menuItem_CreatePDFFileWithBlankQuest";
            this.menuItem_CreatePDFFileWithBlankQuest.Size = new System.Drawing.Size(400, 22);
            this.menuItem_CreatePDFFileWithBlankQuest.Text = "Create PDF File with Blank Questionnaire";
            this.menuItem_CreatePDFFileWithBlankQuest.Click += new System.EventHandler(this.menuItem_CreatePDFFileWithBlankQuest_Click);
            // 
            // menuItem_DesignQuestionnaire
            // 
            this.menuItem_DesignQuestionnaire.Image = global::CYLADOR.Properties.Resources.intervention_design;
            this.menuItem_DesignQuestionnaire.Name = "menuItem_DesignQuestionnaire";
            this.menuItem_DesignQuestionnaire.Size = new System.Drawing.Size(400, 22);
            this.menuItem_DesignQuestionnaire.Text = "Design Questionnaire";
            this.menuItem_DesignQuestionnaire.Click += new System.EventHandler(this.menuItem_DesignIntervPlanQuest_Click);
            // 
            // menuItem_QualityControl
            // 
            this.menuItem_QualityControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_QualityControlEval});
            this.menuItem_QualityControl.Name = "menuItem_QualityControl";
            this.menuItem_QualityControl.Size = new System.Drawing.Size(91, 20);
            this.menuItem_QualityControl.Text = "&Quality Control";
            // 
            // menuItem_QualityControlEval
            // 
            this.menuItem_QualityControlEval.Image = global::CYLADOR.Properties.Resources.vote_user_red;
            this.menuItem_QualityControlEval.Name = "menuItem_QualityControlEval";
            this.menuItem_QualityControlEval.Size = new System.Drawing.Size(194, 22);
            this.menuItem_QualityControlEval.Text = "Quality &Control Indices";
            this.menuItem_QualityControlEval.Click += new System.EventHandler(this.menuItem_ShowEvalCharts_Click);
            // 
            // menuItem_Options
            // 
            this.menuItem_Options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Options_Display,
            this.longitudinalLimitsToolStripMenuItem,
            this.crosssectionalLimitsToolStripMenuItem});
            this.menuItem_Options.Name = "menuItem_Options";
            this.menuItem_Options.Size = new System.Drawing.Size(56, 20);
            this.menuItem_Options.Text = "&Options";
            // 
            // menuItem_Options_Display
            // 
            this.menuItem_Options_Display.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Curves,
            this.menuItem_ShowHeightInCm,
            this.menuItem_WhiteBackground});
            this.menuItem_Options_Display.Image = global::CYLADOR.Properties.Resources.monitor;
            this.menuItem_Options_Display.Name = "menuItem_Options_Display";
            this.menuItem_Options_Display.Size = new System.Drawing.Size(187, 22);
            this.menuItem_Options_Display.Text = "&Display";
            // 
            // menuItem_Curves
            // 
            this.menuItem_Curves.Name = "menuItem_Curves";
            this.menuItem_Curves.Size = new System.Drawing.Size(172, 22);
            this.menuItem_Curves.Text = "Curves";
            this.menuItem_Curves.Click += new System.EventHandler(this.menuItem_Curves_Click);
            // 
            // menuItem_ShowHeightInCm
            // 
            this.menuItem_ShowHeightInCm.Name = "menuItem_ShowHeightInCm";
            this.menuItem_ShowHeightInCm.Size = new System.Drawing.Size(172, 22);
            this.menuItem_ShowHeightInCm.Text = "Show Height in cm";
            this.menuItem_ShowHeightInCm.Visible = false;
            this.menuItem_ShowHeightInCm.Click += new System.EventHandler(this.menuItem_ShowHeightInCm_Click);
            // 
            // menuItem_WhiteBackground
            // 
            this.menuItem_WhiteBackground.Name = "menuItem_WhiteBackground";
            this.menuItem_WhiteBackground.Size = new System.Drawing.Size(172, 22);
            this.menuItem_WhiteBackground.Text = "White Backgroud";
            this.menuItem_WhiteBackground.Click += new System.EventHandler(this.menuItem_WhiteBackground_Click);
            // 
            // longitudinalLimitsToolStripMenuItem
            // 
            this.longitudinalLimitsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fEV1ToolStripMenuItem,
            this.fVCToolStripMenuItem});
            this.longitudinalLimitsToolStripMenuItem.Name = "longitudinalLimitsToolStripMenuItem";
            this.longitudinalLimitsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.longitudinalLimitsToolStripMenuItem.Text = "&Longitudinal Limits";
            // 
            // fEV1ToolStripMenuItem
            // 
            this.fEV1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.referentialRateOfDeclineToolStripMenuItem1,
            this.withinpersonVariationToolStripMenuItem1});
            this.fEV1ToolStripMenuItem.Name = "fEV1ToolStripMenuItem";
            this.fEV1ToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.fEV1ToolStripMenuItem.Text = "FEV1";
            // 
            // referentialRateOfDeclineToolStripMenuItem1
            // 
            this.referentialRateOfDeclineToolStripMenuItem1.Name = "referentialRateOfDeclineToolStripMenuItem1";
            this.referentialRateOfDeclineToolStripMenuItem1.Size = new System.Drawing.Size(214, 22);
            this.referentialRateOfDeclineToolStripMenuItem1.Text = "Re&ferential Rate of Decline";
            this.referentialRateOfDeclineToolStripMenuItem1.Click += new System.EventHandler(this.menuItem_OptionRefRate_Click);
            // 
            // withinpersonVariationToolStripMenuItem1
            // 
            this.withinpersonVariationToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relativeValueToolStripMenuItem2,
            this.absoluteValueToolStripMenuItem2});
            this.withinpersonVariationToolStripMenuItem1.Name = "withinpersonVariationToolStripMenuItem1";
            this.withinpersonVariationToolStripMenuItem1.Size = new System.Drawing.Size(214, 22);
            this.withinpersonVariationToolStripMenuItem1.Text = "&Within-person Variation";
            // 
            // relativeValueToolStripMenuItem2
            // 
            this.relativeValueToolStripMenuItem2.Name = "relativeValueToolStripMenuItem2";
            this.relativeValueToolStripMenuItem2.Size = new System.Drawing.Size(156, 22);
            this.relativeValueToolStripMenuItem2.Text = "&Relative Value";
            this.relativeValueToolStripMenuItem2.Click += new System.EventHandler(this.menuItem_RelativeSigma_Click);
            // 
            // absoluteValueToolStripMenuItem2
            // 
            this.absoluteValueToolStripMenuItem2.Name = "absoluteValueToolStripMenuItem2";
            this.absoluteValueToolStripMenuItem2.Size = new System.Drawing.Size(156, 22);
            this.absoluteValueToolStripMenuItem2.Text = "&Absolute Value";
            this.absoluteValueToolStripMenuItem2.Click += new System.EventHandler(this.menuItem_AbsoluteSigma_Click);
            // 
            // fVCToolStripMenuItem
            // 
            this.fVCToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.referentialRateOfDeclineToolStripMenuItem,
            this.withinpersonVariationToolStripMenuItem});
            this.fVCToolStripMenuItem.Name = "fVCToolStripMenuItem";
            this.fVCToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.fVCToolStripMenuItem.Text = "FVC";
            // 
            // referentialRateOfDeclineToolStripMenuItem
            // 
            this.referentialRateOfDeclineToolStripMenuItem.Name = "referentialRateOfDeclineToolStripMenuItem";
            this.referentialRateOfDeclineToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.referentialRateOfDeclineToolStripMenuItem.Text = "Re&ferential Rate of Decline";
            this.referentialRateOfDeclineToolStripMenuItem.Click += new System.EventHandler(this.menuItem_OptionRefRateFVC_Click);
            // 
            // withinpersonVariationToolStripMenuItem
            // 
            this.withinpersonVariationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relativeValueToolStripMenuItem,
            this.absoluteValueToolStripMenuItem});
            this.withinpersonVariationToolStripMenuItem.Name = "withinpersonVariationToolStripMenuItem";
            this.withinpersonVariationToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.withinpersonVariationToolStripMenuItem.Text = "&Within-person Variation";
            // 
            // relativeValueToolStripMenuItem
            // 
            this.relativeValueToolStripMenuItem.Name = "relativeValueToolStripMenuItem";
            this.relativeValueToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.relativeValueToolStripMenuItem.Text = "&Relative Value";
            this.relativeValueToolStripMenuItem.Click += new System.EventHandler(this.menuItem_FVC_WithinPersonVariation_Relative);
            // 
            // absoluteValueToolStripMenuItem
            // 
            this.absoluteValueToolStripMenuItem.Name = "absoluteValueToolStripMenuItem";
            this.absoluteValueToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.absoluteValueToolStripMenuItem.Text = "&Absolute Value";
            this.absoluteValueToolStripMenuItem.Click += new System.EventHandler(this.menuItem_FVC_WithinPersonVariation_Absolute);
            // 
            // crosssectionalLimitsToolStripMenuItem
            // 
            this.crosssectionalLimitsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.referenceEquationsToolStripMenuItem,
            this.heightOptionsToolStripMenuItem});
            this.crosssectionalLimitsToolStripMenuItem.Name = "crosssectionalLimitsToolStripMenuItem";
            this.crosssectionalLimitsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.crosssectionalLimitsToolStripMenuItem.Text = "&Cross-sectional Limits";
            // 
            // referenceEquationsToolStripMenuItem
            // 
            this.referenceEquationsToolStripMenuItem.Name = "referenceEquationsToolStripMenuItem";
            this.referenceEquationsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.referenceEquationsToolStripMenuItem.Text = "&Reference Equations";
            this.referenceEquationsToolStripMenuItem.Click += new System.EventHandler(this.menuItem_ReferenceEquations_Click);
            // 
            // heightOptionsToolStripMenuItem
            // 
            this.heightOptionsToolStripMenuItem.Name = "heightOptionsToolStripMenuItem";
            this.heightOptionsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.heightOptionsToolStripMenuItem.Text = "&Height Options";
            this.heightOptionsToolStripMenuItem.Click += new System.EventHandler(this.menuItem_HeightOptions_Click);
            // 
            // menuItem_Testing
            // 
            this.menuItem_Testing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemTest_StartSpirolaMonitorForm,
            this.menuItemTest_ShowConsole,
            this.menuItemTest_PrintMeanFEV1_FVC_Values,
            this.menuItemTest_SearchModifyParticipants,
            this.menuItemTest_Print_LLDa_LLDr,
            this.menuItemTest_LoadQuestSchema,
            this.menuItemTest_LoadQuestionnaire,
            this.menuItemTest_OpenQuestionnaireDetails,
            this.menuItemTest_TestAdminDBUpgrade,
            this.menuItemTest_TestDataValidityCheck,
            this.menuItemTest_GenerateUniqueIds,
            this.menuItemTest_loadLogoToAdminDB,
            this.menuItemTest_getLogoFromAdminDB,
            this.menuItemTest_CeatePDFFromImages,
            this.menuItemTest_OpenDBConnectionForm,
            this.menuItemTest_TestSpirolaDataProvider,
            this.menuItemTest_General});
            this.menuItem_Testing.Name = "menuItem_Testing";
            this.menuItem_Testing.Size = new System.Drawing.Size(54, 20);
            this.menuItem_Testing.Text = "Testing";
            this.menuItem_Testing.Visible = false;
            // 
            // menuItemTest_ShowConsole
            // 
            this.menuItemTest_ShowConsole.Name = "menuItemTest_ShowConsole";
            this.menuItemTest_ShowConsole.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_ShowConsole.Text = "Show Console";
            this.menuItemTest_ShowConsole.Visible = false;
            // 
            // menuItemTest_PrintMeanFEV1_FVC_Values
            // 
            this.menuItemTest_PrintMeanFEV1_FVC_Values.Name = "menuItemTest_PrintMeanFEV1_FVC_Values";
            this.menuItemTest_PrintMeanFEV1_FVC_Values.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_PrintMeanFEV1_FVC_Values.Text = "Print Mean FEV1/FVC Values";
            this.menuItemTest_PrintMeanFEV1_FVC_Values.Visible = false;
            this.menuItemTest_PrintMeanFEV1_FVC_Values.Click += new System.EventHandler(this.menuItemTest_PrintMeanFEV1_FVC_Values_Click);
            // 
            // menuItemTest_SearchModifyParticipants
            // 
            this.menuItemTest_SearchModifyParticipants.Name = "menuItemTest_SearchModifyParticipants";
            this.menuItemTest_SearchModifyParticipants.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_SearchModifyParticipants.Text = "Search/Modify Participants Forms";
            this.menuItemTest_SearchModifyParticipants.Click += new System.EventHandler(this.menuItemTest_SearchModifyParticipants_Click);
            // 
            // menuItemTest_Print_LLDa_LLDr
            // 
            this.menuItemTest_Print_LLDa_LLDr.Name = "menuItemTest_Print_LLDa_LLDr";
            this.menuItemTest_Print_LLDa_LLDr.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_Print_LLDa_LLDr.Text = "Print LLDa and LLDr for last test";
            this.menuItemTest_Print_LLDa_LLDr.Visible = false;
            this.menuItemTest_Print_LLDa_LLDr.Click += new System.EventHandler(this.menuItemTest_Print_LLDa_LLDr_Click);
            // 
            // menuItemTest_LoadQuestSchema
            // 
            this.menuItemTest_LoadQuestSchema.Name = "menuItemTest_LoadQuestSchema";
            this.menuItemTest_LoadQuestSchema.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_LoadQuestSchema.Text = "Load Quest Schema";
            this.menuItemTest_LoadQuestSchema.Visible = false;
            this.menuItemTest_LoadQuestSchema.Click += new System.EventHandler(this.menuItemTest_LoadQuestSchema_Click);
            // 
            // menuItemTest_LoadQuestionnaire
            // 
            this.menuItemTest_LoadQuestionnaire.Name = "menuItemTest_LoadQuestionnaire";
            this.menuItemTest_LoadQuestionnaire.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_LoadQuestionnaire.Text = "Load Questionnaire";
            this.menuItemTest_LoadQuestionnaire.Visible = false;
            this.menuItemTest_LoadQuestionnaire.Click += new System.EventHandler(this.menuItemTest_LoadQuestionnaire_Click);
            // 
            // menuItemTest_OpenQuestionnaireDetails
            // 
            this.menuItemTest_OpenQuestionnaireDetails.Name = "menuItemTest_OpenQuestionnaireDetails";
            this.menuItemTest_OpenQuestionnaireDetails.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_OpenQuestionnaireDetails.Text = "Open Questionnaire Details";
            this.menuItemTest_OpenQuestionnaireDetails.Click += new System.EventHandler(this.menuItemTest_OpenQuestionnaireDetails_Click);
            // 
            // menuItemTest_TestAdminDBUpgrade
            // 
            this.menuItemTest_TestAdminDBUpgrade.Name = "menuItemTest_TestAdminDBUpgrade";
            this.menuItemTest_TestAdminDBUpgrade.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_TestAdminDBUpgrade.Text = "Test Upgrade";
            this.menuItemTest_TestAdminDBUpgrade.Click += new System.EventHandler(this.menuItemTest_TestAdminDBUpgrade_Click);
            // 
            // menuItemTest_TestDataValidityCheck
            // 
            this.menuItemTest_TestDataValidityCheck.Name = "menuItemTest_TestDataValidityCheck";
            this.menuItemTest_TestDataValidityCheck.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_TestDataValidityCheck.Text = "Test Data Validity Check";
            this.menuItemTest_TestDataValidityCheck.Click += new System.EventHandler(this.menuItemTest_TestDataValidityCheck_Click);
            // 
            // menuItemTest_GenerateUniqueIds
            // 
            this.menuItemTest_GenerateUniqueIds.Name = "menuItemTest_GenerateUniqueIds";
            this.menuItemTest_GenerateUniqueIds.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_GenerateUniqueIds.Text = "Generate Unique Ids";
            this.menuItemTest_GenerateUniqueIds.Click += new System.EventHandler(this.menuItemTest_GenerateUniqueId_Click);
            // 
            // menuItemTest_loadLogoToAdminDB
            // 
            this.menuItemTest_loadLogoToAdminDB.Name = "menuItemTest_loadLogoToAdminDB";
            this.menuItemTest_loadLogoToAdminDB.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_loadLogoToAdminDB.Text = "Load Logo to Admin DB";
            this.menuItemTest_loadLogoToAdminDB.Click += new System.EventHandler(this.menuItemTest_loadLogoToAdminDB_Click);
            // 
            // menuItemTest_getLogoFromAdminDB
            // 
            this.menuItemTest_getLogoFromAdminDB.Name = "menuItemTest_getLogoFromAdminDB";
            this.menuItemTest_getLogoFromAdminDB.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_getLogoFromAdminDB.Text = "Get logo from Admin DB";
            this.menuItemTest_getLogoFromAdminDB.Click += new System.EventHandler(this.menuItemTest_getLogoFromAdminDB_Click);
            // 
            // menuItemTest_CeatePDFFromImages
            // 
            this.menuItemTest_CeatePDFFromImages.Name = "menuItemTest_CeatePDFFromImages";
            this.menuItemTest_CeatePDFFromImages.RightToLeftAutoMirrorImage = true;
            this.menuItemTest_CeatePDFFromImages.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_CeatePDFFromImages.Text = "Create PDF From Image Files";
            this.menuItemTest_CeatePDFFromImages.Click += new System.EventHandler(this.menuItemTest_CeatePDFFromImages_Click);
            // 
            // menuItemTest_OpenDBConnectionForm
            // 
            this.menuItemTest_OpenDBConnectionForm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemTest_OpenDBConnectionForm_Access,
            this.menuItemTest_OpenDBConnectionForm_SQL_Server,
            this.menuItemTest_OpenDBConnectionForm_ODBC});
            this.menuItemTest_OpenDBConnectionForm.Name = "menuItemTest_OpenDBConnectionForm";
            this.menuItemTest_OpenDBConnectionForm.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_OpenDBConnectionForm.Text = "Open DB Connection Form";
            // 
            // menuItemTest_OpenDBConnectionForm_Access
            // 
            this.menuItemTest_OpenDBConnectionForm_Access.Name = "menuItemTest_OpenDBConnectionForm_Access";
            this.menuItemTest_OpenDBConnectionForm_Access.Size = new System.Drawing.Size(225, 22);
            this.menuItemTest_OpenDBConnectionForm_Access.Text = "Open MS Access Connection";
            this.menuItemTest_OpenDBConnectionForm_Access.Click += new System.EventHandler(this.menuItemTest_OpenDBConnectionForm_Click);
            // 
            // menuItemTest_OpenDBConnectionForm_SQL_Server
            // 
            this.menuItemTest_OpenDBConnectionForm_SQL_Server.Name = "menuItemTest_OpenDBConnectionForm_SQL_Server";
            this.menuItemTest_OpenDBConnectionForm_SQL_Server.Size = new System.Drawing.Size(225, 22);
            this.menuItemTest_OpenDBConnectionForm_SQL_Server.Text = "Open SQL Server Connection";
            this.menuItemTest_OpenDBConnectionForm_SQL_Server.Click += new System.EventHandler(this.menuItemTest_OpenDBConnectionForm_Click);
            // 
            // menuItemTest_OpenDBConnectionForm_ODBC
            // 
            this.menuItemTest_OpenDBConnectionForm_ODBC.Name = "menuItemTest_OpenDBConnectionForm_ODBC";
            this.menuItemTest_OpenDBConnectionForm_ODBC.Size = new System.Drawing.Size(225, 22);
            this.menuItemTest_OpenDBConnectionForm_ODBC.Text = "Open ODBC Connection";
            this.menuItemTest_OpenDBConnectionForm_ODBC.Click += new System.EventHandler(this.menuItemTest_OpenDBConnectionForm_Click);
            // 
            // menuItemTest_TestSpirolaDataProvider
            // 
            this.menuItemTest_TestSpirolaDataProvider.Name = "menuItemTest_TestSpirolaDataProvider";
            this.menuItemTest_TestSpirolaDataProvider.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_TestSpirolaDataProvider.Text = "Test Spirola data Provider";
            this.menuItemTest_TestSpirolaDataProvider.Click += new System.EventHandler(this.menuItemTest_TestSpirolaDataProvider_Click);
            // 
            // menuItemTest_General
            // 
            this.menuItemTest_General.Name = "menuItemTest_General";
            this.menuItemTest_General.Size = new System.Drawing.Size(245, 22);
            this.menuItemTest_General.Text = "General";
            this.menuItemTest_General.Click += new System.EventHandler(this.menuItemTest_General_Click);
            // 
            // menuItem_Help
            // 
            this.menuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_HelpUsage,
            this.menuItem_SpirolaHomePage,
            this.menuItem_HelpAbout});
            this.menuItem_Help.Name = "menuItem_Help";
            this.menuItem_Help.Size = new System.Drawing.Size(40, 20);
            this.menuItem_Help.Text = "&Help";
            // 
            // menuItem_HelpUsage
            // 
            this.menuItem_HelpUsage.Image = global::CYLADOR.Properties.Resources.help_browser;
            this.menuItem_HelpUsage.Name = "menuItem_HelpUsage";
            this.menuItem_HelpUsage.Size = new System.Drawing.Size(147, 22);
            this.menuItem_HelpUsage.Text = "&User Manual";
            this.menuItem_HelpUsage.Click += new System.EventHandler(this.menuItem_HelpUsage_Click);
            // 
            // menuItem_SpirolaHomePage
            // 
            this.menuItem_SpirolaHomePage.Image = global::CYLADOR.Properties.Resources.home_icon3;
            this.menuItem_SpirolaHomePage.Name = "menuItem_SpirolaHomePage";
            this.menuItem_SpirolaHomePage.Size = new System.Drawing.Size(147, 22);
            this.menuItem_SpirolaHomePage.Text = "Spirola Home";
            this.menuItem_SpirolaHomePage.Click += new System.EventHandler(this.menuItem_SpirolaHomePage_Click);
            // 
            // menuItem_HelpAbout
            // 
            this.menuItem_HelpAbout.Name = "menuItem_HelpAbout";
            this.menuItem_HelpAbout.Size = new System.Drawing.Size(147, 22);
            this.menuItem_HelpAbout.Text = "&About";
            this.menuItem_HelpAbout.Click += new System.EventHandler(this.menuItem_HelpAbout_Click);
            // 
            // relativeValueToolStripMenuItem1
            // 
            this.relativeValueToolStripMenuItem1.Name = "relativeValueToolStripMenuItem1";
            this.relativeValueToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.relativeValueToolStripMenuItem1.Text = "&Relative Value";
            this.relativeValueToolStripMenuItem1.Click += new System.EventHandler(this.menuItem_RelativeSigma_Click);
            // 
            // absoluteValueToolStripMenuItem1
            // 
            this.absoluteValueToolStripMenuItem1.Name = "absoluteValueToolStripMenuItem1";
            this.absoluteValueToolStripMenuItem1.Size = new System.Drawing.Size(156, 22);
            this.absoluteValueToolStripMenuItem1.Text = "&Absolute Value";
            this.absoluteValueToolStripMenuItem1.Click += new System.EventHandler(this.menuItem_AbsoluteSigma_Click);
            // 
            // splitContainer_Main
            // 
            this.splitContainer_Main.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Main.Location = new System.Drawing.Point(0, 24);
            this.splitContainer_Main.Name = "splitContainer_Main";
            this.splitContainer_Main.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_Main.Panel1
            // 
            this.splitContainer_Main.Panel1.Controls.Add(this.panel_Main);
            this.splitContainer_Main.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer_Main_Panel1_Paint);
            this.splitContainer_Main.Panel1MinSize = 500;
            // 
            // splitContainer_Main.Panel2
            // 
            this.splitContainer_Main.Panel2.Controls.Add(this.dataGridView_SpirometryData);
            this.splitContainer_Main.Panel2MinSize = 0;
            this.splitContainer_Main.Size = new System.Drawing.Size(904, 575);
            this.splitContainer_Main.SplitterDistance = 500;
            this.splitContainer_Main.TabIndex = 1;
            this.splitContainer_Main.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer_Main_SplitterMoving);
            // 
            // panel_Main
            // 
            this.panel_Main.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.panel_Main.Controls.Add(this.pictureBox_LUNGS);
            this.panel_Main.Controls.Add(this.pictureBox_NORBETOR);
            this.panel_Main.Controls.Add(this.pictureBox_DALRIVIK);
            this.panel_Main.Controls.Add(this.label_Title);
            this.panel_Main.Controls.Add(this.label_SubText);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(0, 0);
            this.panel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(900, 496);
            this.panel_Main.TabIndex = 0;
            this.panel_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Main_Paint);
            // 
            // pictureBox_LUNGS
            // 
            this.pictureBox_LUNGS.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_LUNGS.Image = global::CYLADOR.Properties.Resources.logo;
            this.pictureBox_LUNGS.InitialImage = global::CYLADOR.Properties.Resources.LUNGS_Img;
            this.pictureBox_LUNGS.Location = new System.Drawing.Point(350, 196);
            this.pictureBox_LUNGS.Name = "pictureBox_LUNGS";
            this.pictureBox_LUNGS.Size = new System.Drawing.Size(272, 269);
            this.pictureBox_LUNGS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_LUNGS.TabIndex = 9;
            this.pictureBox_LUNGS.TabStop = false;
            // 
            // pictureBox_NORBETOR
            // 
            this.pictureBox_NORBETOR.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_NORBETOR.Image = global::CYLADOR.Properties.Resources.NORBETOR_Icon;
            this.pictureBox_NORBETOR.Location = new System.Drawing.Point(8, 447);
            this.pictureBox_NORBETOR.Name = "pictureBox_NORBETOR";
            this.pictureBox_NORBETOR.Size = new System.Drawing.Size(164, 44);
            this.pictureBox_NORBETOR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_NORBETOR.TabIndex = 8;
            this.pictureBox_NORBETOR.TabStop = false;
            // 
            // pictureBox_DALRIVIK
            // 
            this.pictureBox_DALRIVIK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_DALRIVIK.Image = global::CYLADOR.Properties.Resources.DALRIVIK_Icon;
            this.pictureBox_DALRIVIK.Location = new System.Drawing.Point(811, 448);
            this.pictureBox_DALRIVIK.Name = "pictureBox_DALRIVIK";
            this.pictureBox_DALRIVIK.Size = new System.Drawing.Size(81, 44);
            this.pictureBox_DALRIVIK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_DALRIVIK.TabIndex = 7;
            this.pictureBox_DALRIVIK.TabStop = false;
            // 
            // label_Title
            // 
            this.label_Title.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_Title.AutoSize = true;
            this.label_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label_Title.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label_Title.Font = new System.Drawing.Font("Wide Latin", 35.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label_Title.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.label_Title.Location = new System.Drawing.Point(241, 43);
            this.label_Title.Margin = new System.Windows.Forms.Padding(0);
            this.label_Title.MaximumSize = new System.Drawing.Size(750, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(453, 58);
            this.label_Title.TabIndex = 5;
            this.label_Title.Text = "SPIROLA";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_SubText
            // 
            this.label_SubText.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_SubText.AutoSize = true;
            this.label_SubText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label_SubText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label_SubText.Font = new System.Drawing.Font("Wide Latin", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SubText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label_SubText.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.label_SubText.Location = new System.Drawing.Point(178, 124);
            this.label_SubText.MaximumSize = new System.Drawing.Size(650, 0);
            this.label_SubText.Name = "label_SubText";
            this.label_SubText.Size = new System.Drawing.Size(544, 58);
            this.label_SubText.TabIndex = 6;
            this.label_SubText.Text = "Spirometry Longitudinal Data Analysis";
            this.label_SubText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridView_SpirometryData
            // 
            this.dataGridView_SpirometryData.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridView_SpirometryData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_SpirometryData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_SpirometryData.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_SpirometryData.Name = "dataGridView_SpirometryData";
            this.dataGridView_SpirometryData.Size = new System.Drawing.Size(900, 67);
            this.dataGridView_SpirometryData.TabIndex = 0;
            this.dataGridView_SpirometryData.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_SpirometryData_CellFormatting);
            // 
            // SpirolaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 629);
            this.Controls.Add(this.splitContainer_Main);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuStrip_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip_Main;
            this.MinimumSize = new System.Drawing.Size(912, 663);
            this.Name = "SpirolaForm";
            this.Text = "SPIROLA V3.x";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SpirolaFormNew_FormClosing);
            this.Load += new System.EventHandler(this.SpirolaForm_Load);
            this.Shown += new System.EventHandler(this.SpirolaForm_Shown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SpirolaFormNew_MouseMove);
            this.menuStrip_Main.ResumeLayout(false);
            this.menuStrip_Main.PerformLayout();
            this.splitContainer_Main.Panel1.ResumeLayout(false);
            this.splitContainer_Main.Panel2.ResumeLayout(false);
            this.splitContainer_Main.ResumeLayout(false);
            this.panel_Main.ResumeLayout(false);
            this.panel_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LUNGS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_NORBETOR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DALRIVIK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SpirometryData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    #endregion
}
