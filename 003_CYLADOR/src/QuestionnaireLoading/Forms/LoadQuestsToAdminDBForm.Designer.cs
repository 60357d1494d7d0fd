namespace CYLADOR.QuestionnaireLoading.Forms
{
    partial class LoadQuestsToAdminDBForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadQuestsToAdminDBForm));
            this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.menu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_OpenPDFFileWithQuest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ReloadQuestsFromCurPDFFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ShowLoadedPDFFilePath = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_LoadToSpirola = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_UploadQuestsToDB = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_QuestLoadingOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_HelpUsage = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Tests = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_SavePDFAsBMP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_CreatePDFFromImages = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_TestParticipantLists = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTest_ShowAllTables = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl_Questionnaires = new Base_Lib.UserControls.TabControl();
            this.tabPage_LoadedQuestionnaires = new System.Windows.Forms.TabPage();
            this.label_Dummy = new System.Windows.Forms.Label();
            this.labelValue_SelectedSurvey = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.linkLabel_SelectedSurvey = new Base_Lib.UserControls.NorvovikLinkLabel_M();
            this.groupBox_QuestInfo = new Base_Lib.UserControls.NorvovikGroupBox();
            this.linkLabel_QuestTransferredStatus_Value = new Base_Lib.UserControls.NorvovikLinkLabel_M();
            this.label_QuestTransferredStatus = new Base_Lib.UserControls.NorvovikLabel_M();
            this.button_ShowQuestionnaire = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_ParticipantDataInAdminDB = new Base_Lib.UserControls.NorvovikGroupBox();
            this.label_ParticipantDateOfBirthInDB_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_ParticipantDateOfBirthInDB = new Base_Lib.UserControls.NorvovikLabel_M();
            this.comboBox_ParticipantsWithSimilarID = new Base_Lib.UserControls.NorvovikComboBox();
            this.button_ModifyParticipantId = new Base_Lib.UserControls.NorvovikButton();
            this.label_ParticipantID_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_ParticipantID = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_PageNumbersInPDF_Value = new Base_Lib.UserControls.NorvovikLabelValue_M();
            this.label_PageNumbersInPDF = new Base_Lib.UserControls.NorvovikLabel_M();
            this.groupBox_ParticipantInfoInPDFFile = new Base_Lib.UserControls.NorvovikGroupBox();
            this.pictureBox_Birthdate = new System.Windows.Forms.PictureBox();
            this.pictureBox_ParticipantName = new System.Windows.Forms.PictureBox();
            this.pictureBox_IDBox = new System.Windows.Forms.PictureBox();
            this.label_IDBoxBitmap = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_BirthdateBitmap = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NameBitmap = new Base_Lib.UserControls.NorvovikLabel_M();
            this.linkLabel_QuestReadFromPDFStatus_Value = new Base_Lib.UserControls.NorvovikLinkLabel_M();
            this.label_QuestReadFromPDFStatus = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfScannedQuestionnaires = new Base_Lib.UserControls.GridViews.DataGridViewStatisticsValueLabel();
            this.gridView_ScanedQuestionnaires = new ScanedQuestsGridView();
            this.tabPage_Pages = new System.Windows.Forms.TabPage();
            this.button_MovePageDown = new Base_Lib.UserControls.NorvovikButton();
            this.button_MovePageUp = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_PageInfo = new Base_Lib.UserControls.NorvovikGroupBox();
            this.button_ShowOriginalPage = new Base_Lib.UserControls.NorvovikButton();
            this.questPageControl = new QuestPageControl();
            this.comboBox_PageSelectionsMode = new Base_Lib.UserControls.NorvovikComboBox();
            this.linkLabel_AssignedParticipant = new Base_Lib.UserControls.NorvovikLinkLabel_M();
            this.label_AssignedParticipant = new Base_Lib.UserControls.NorvovikLabel_M();
            this.pictureBox_PageNumAsInPDF = new System.Windows.Forms.PictureBox();
            this.label_PageNumAsInPDF = new Base_Lib.UserControls.NorvovikLabel_M();
            this.comboBox_PageScaleFactor = new Base_Lib.UserControls.NorvovikComboBox();
            this.combobox_ParsedPageNum = new Base_Lib.UserControls.NorvovikComboBox();
            this.label_ParsedPageNum = new Base_Lib.UserControls.NorvovikLabel_M();
            this.linkLabel_PageProcessedStatus_Value = new Base_Lib.UserControls.NorvovikLinkLabel_M();
            this.label_PageProcessedStatus = new Base_Lib.UserControls.NorvovikLabel_M();
            this.label_NumOfScannedPages = new Base_Lib.UserControls.GridViews.DataGridViewStatisticsValueLabel();
            this.gridView_ScanedPages = new ScannedPageInfosGridView();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip_Main.SuspendLayout();
            this.tabControl_Questionnaires.SuspendLayout();
            this.tabPage_LoadedQuestionnaires.SuspendLayout();
            this.groupBox_QuestInfo.SuspendLayout();
            this.groupBox_ParticipantDataInAdminDB.SuspendLayout();
            this.groupBox_ParticipantInfoInPDFFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Birthdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ParticipantName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_IDBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ScanedQuestionnaires)).BeginInit();
            this.tabPage_Pages.SuspendLayout();
            this.groupBox_PageInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PageNumAsInPDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ScanedPages)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip_Main
            // 
            this.menuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_File,
            this.menu_LoadToSpirola,
            this.menu_Options,
            this.menu_Help,
            this.menu_Tests});
            this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Main.Name = "menuStrip_Main";
            this.menuStrip_Main.Size = new System.Drawing.Size(892, 24);
            this.menuStrip_Main.TabIndex = 0;
            this.menuStrip_Main.Text = "menuStrip1";
            // 
            // menu_File
            // 
            this.menu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_OpenPDFFileWithQuest,
            this.menuItem_ReloadQuestsFromCurPDFFile,
            this.menuItem_ShowLoadedPDFFilePath});
            this.menu_File.Name = "menu_File";
            this.menu_File.Size = new System.Drawing.Size(37, 20);
            this.menu_File.Text = "File";
            // 
            // menuItem_OpenPDFFileWithQuest
            // 
            this.menuItem_OpenPDFFileWithQuest.Name = "menuItem_OpenPDFFileWithQuest";
            this.menuItem_OpenPDFFileWithQuest.Size = new System.Drawing.Size(309, 22);
            this.menuItem_OpenPDFFileWithQuest.Text = "Open PDF File with Questionnaires";
            this.menuItem_OpenPDFFileWithQuest.Click += new System.EventHandler(this.menuItem_OpenPDFFileWithQuest_Click);
            // 
            // menuItem_ReloadQuestsFromCurPDFFile
            // 
            this.menuItem_ReloadQuestsFromCurPDFFile.Name = "menuItem_ReloadQuestsFromCurPDFFile";
            this.menuItem_ReloadQuestsFromCurPDFFile.Size = new System.Drawing.Size(309, 22);
            this.menuItem_ReloadQuestsFromCurPDFFile.Text = "Reload Questionnaires from Current PDF File";
            this.menuItem_ReloadQuestsFromCurPDFFile.Visible = false;
            // 
            // menuItem_ShowLoadedPDFFilePath
            // 
            this.menuItem_ShowLoadedPDFFilePath.Enabled = false;
            this.menuItem_ShowLoadedPDFFilePath.Name = "menuItem_ShowLoadedPDFFilePath";
            this.menuItem_ShowLoadedPDFFilePath.Size = new System.Drawing.Size(309, 22);
            this.menuItem_ShowLoadedPDFFilePath.Text = "Show Loaded PDF File Path";
            this.menuItem_ShowLoadedPDFFilePath.Click += new System.EventHandler(this.menuItem_ShowCurrentlyLoadedPDFFilePath_Click);
            // 
            // menu_LoadToSpirola
            // 
            this.menu_LoadToSpirola.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_UploadQuestsToDB});
            this.menu_LoadToSpirola.Name = "menu_LoadToSpirola";
            this.menu_LoadToSpirola.Size = new System.Drawing.Size(108, 20);
            this.menu_LoadToSpirola.Text = "Load to SPIROLA";
            // 
            // menuItem_UploadQuestsToDB
            // 
            this.menuItem_UploadQuestsToDB.Name = "menuItem_UploadQuestsToDB";
            this.menuItem_UploadQuestsToDB.Size = new System.Drawing.Size(343, 22);
            this.menuItem_UploadQuestsToDB.Text = "Load Selected Questionnaires to SPIROLA Database";
            this.menuItem_UploadQuestsToDB.Click += new System.EventHandler(this.menuItem_UploadQuestsToDB_Click);
            // 
            // menu_Options
            // 
            this.menu_Options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_QuestLoadingOptions});
            this.menu_Options.Name = "menu_Options";
            this.menu_Options.Size = new System.Drawing.Size(61, 20);
            this.menu_Options.Text = "Options";
            // 
            // menu_QuestLoadingOptions
            // 
            this.menu_QuestLoadingOptions.Name = "menu_QuestLoadingOptions";
            this.menu_QuestLoadingOptions.Size = new System.Drawing.Size(194, 22);
            this.menu_QuestLoadingOptions.Text = "Questionnaire Loading";
            this.menu_QuestLoadingOptions.Click += new System.EventHandler(this.menu_QuestLoadingOptions_Click);
            // 
            // menu_Help
            // 
            this.menu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_HelpUsage});
            this.menu_Help.Name = "menu_Help";
            this.menu_Help.Size = new System.Drawing.Size(44, 20);
            this.menu_Help.Text = "Help";
            // 
            // menuItem_HelpUsage
            // 
            this.menuItem_HelpUsage.Image = global::CYLADOR.Properties.Resources.help_browser;
            this.menuItem_HelpUsage.Name = "menuItem_HelpUsage";
            this.menuItem_HelpUsage.Size = new System.Drawing.Size(140, 22);
            this.menuItem_HelpUsage.Text = "&User Manual";
            this.menuItem_HelpUsage.Click += new System.EventHandler(this.menuItem_HelpUsage_Click);
            // 
            // menu_Tests
            // 
            this.menu_Tests.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemTest_SavePDFAsBMP,
            this.menuItemTest_CreatePDFFromImages,
            this.menuItemTest_TestParticipantLists,
            this.menuItemTest_ShowAllTables});
            this.menu_Tests.Name = "menu_Tests";
            this.menu_Tests.Size = new System.Drawing.Size(46, 20);
            this.menu_Tests.Text = "Tests";
            this.menu_Tests.Visible = false;
            // 
            // menuItemTest_SavePDFAsBMP
            // 
            this.menuItemTest_SavePDFAsBMP.Name = "menuItemTest_SavePDFAsBMP";
            this.menuItemTest_SavePDFAsBMP.Size = new System.Drawing.Size(202, 22);
            this.menuItemTest_SavePDFAsBMP.Text = "Save PDF as BMP";
            // 
            // menuItemTest_CreatePDFFromImages
            // 
            this.menuItemTest_CreatePDFFromImages.Name = "menuItemTest_CreatePDFFromImages";
            this.menuItemTest_CreatePDFFromImages.Size = new System.Drawing.Size(202, 22);
            this.menuItemTest_CreatePDFFromImages.Text = "Create PDF from Images";
            this.menuItemTest_CreatePDFFromImages.Click += new System.EventHandler(this.menuItemTest_CreatePDFFromImages_Click);
            // 
            // menuItemTest_TestParticipantLists
            // 
            this.menuItemTest_TestParticipantLists.Name = "menuItemTest_TestParticipantLists";
            this.menuItemTest_TestParticipantLists.Size = new System.Drawing.Size(202, 22);
            this.menuItemTest_TestParticipantLists.Text = "Test Participant Lists";
            // 
            // menuItemTest_ShowAllTables
            // 
            this.menuItemTest_ShowAllTables.Name = "menuItemTest_ShowAllTables";
            this.menuItemTest_ShowAllTables.Size = new System.Drawing.Size(202, 22);
            this.menuItemTest_ShowAllTables.Text = "ShowAllTables";
            this.menuItemTest_ShowAllTables.Click += new System.EventHandler(this.menuItemTest_ShowAllTables_Click);
            // 
            // tabControl_Questionnaires
            // 
            this.tabControl_Questionnaires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_Questionnaires.Controls.Add(this.tabPage_LoadedQuestionnaires);
            this.tabControl_Questionnaires.Controls.Add(this.tabPage_Pages);
            this.tabControl_Questionnaires.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl_Questionnaires.Location = new System.Drawing.Point(6, 30);
            this.tabControl_Questionnaires.Name = "tabControl_Questionnaires";
            this.tabControl_Questionnaires.SelectedIndex = 0;
            this.tabControl_Questionnaires.Size = new System.Drawing.Size(880, 580);
            this.tabControl_Questionnaires.TabIndex = 18;
            this.tabControl_Questionnaires.SelectedIndexChanged += new System.EventHandler(this.tabControl_Questionnaires_SelectedIndexChanged);
            // 
            // tabPage_LoadedQuestionnaires
            // 
            this.tabPage_LoadedQuestionnaires.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tabPage_LoadedQuestionnaires.Controls.Add(this.label_Dummy);
            this.tabPage_LoadedQuestionnaires.Controls.Add(this.labelValue_SelectedSurvey);
            this.tabPage_LoadedQuestionnaires.Controls.Add(this.linkLabel_SelectedSurvey);
            this.tabPage_LoadedQuestionnaires.Controls.Add(this.groupBox_QuestInfo);
            this.tabPage_LoadedQuestionnaires.Controls.Add(this.label_NumOfScannedQuestionnaires);
            this.tabPage_LoadedQuestionnaires.Controls.Add(this.gridView_ScanedQuestionnaires);
            this.tabPage_LoadedQuestionnaires.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(78)))), ((int)(((byte)(152)))));
            this.tabPage_LoadedQuestionnaires.Location = new System.Drawing.Point(4, 28);
            this.tabPage_LoadedQuestionnaires.Name = "tabPage_LoadedQuestionnaires";
            this.tabPage_LoadedQuestionnaires.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_LoadedQuestionnaires.Size = new System.Drawing.Size(872, 548);
            this.tabPage_LoadedQuestionnaires.TabIndex = 0;
            this.tabPage_LoadedQuestionnaires.Text = "Loaded Questionnaires";
            // 
            // label_Dummy
            // 
            this.label_Dummy.AutoSize = true;
            this.label_Dummy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Dummy.ForeColor = System.Drawing.Color.Black;
            this.label_Dummy.Location = new System.Drawing.Point(157, 27);
            this.label_Dummy.Name = "label_Dummy";
            this.label_Dummy.Size = new System.Drawing.Size(124, 16);
            this.label_Dummy.TabIndex = 33;
            this.label_Dummy.Text = "DummyHiddenLabel";
            this.label_Dummy.Visible = false;
            // 
            // labelValue_SelectedSurvey
            // 
            this.labelValue_SelectedSurvey.AutoEllipsis = true;
            this.labelValue_SelectedSurvey.Location = new System.Drawing.Point(130, 3);
            this.labelValue_SelectedSurvey.MaximumSize = new System.Drawing.Size(132, 23);
            this.labelValue_SelectedSurvey.Name = "labelValue_SelectedSurvey";
            this.labelValue_SelectedSurvey.Size = new System.Drawing.Size(132, 23);
            this.labelValue_SelectedSurvey.TabIndex = 32;
            this.labelValue_SelectedSurvey.Text = "N/A";
            // 
            // linkLabel_SelectedSurvey
            // 
            this.linkLabel_SelectedSurvey.AutoSize = true;
            this.linkLabel_SelectedSurvey.Location = new System.Drawing.Point(6, 3);
            this.linkLabel_SelectedSurvey.Name = "linkLabel_SelectedSurvey";
            this.linkLabel_SelectedSurvey.Size = new System.Drawing.Size(118, 17);
            this.linkLabel_SelectedSurvey.TabIndex = 31;
            this.linkLabel_SelectedSurvey.TabStop = true;
            this.linkLabel_SelectedSurvey.Text = "Selected Survey:";
            this.linkLabel_SelectedSurvey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_SelectedSurvey_LinkClicked);
            // 
            // groupBox_QuestInfo
            // 
            this.groupBox_QuestInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_QuestInfo.Controls.Add(this.linkLabel_QuestTransferredStatus_Value);
            this.groupBox_QuestInfo.Controls.Add(this.label_QuestTransferredStatus);
            this.groupBox_QuestInfo.Controls.Add(this.button_ShowQuestionnaire);
            this.groupBox_QuestInfo.Controls.Add(this.groupBox_ParticipantDataInAdminDB);
            this.groupBox_QuestInfo.Controls.Add(this.label_ParticipantID_Value);
            this.groupBox_QuestInfo.Controls.Add(this.label_ParticipantID);
            this.groupBox_QuestInfo.Controls.Add(this.label_PageNumbersInPDF_Value);
            this.groupBox_QuestInfo.Controls.Add(this.label_PageNumbersInPDF);
            this.groupBox_QuestInfo.Controls.Add(this.groupBox_ParticipantInfoInPDFFile);
            this.groupBox_QuestInfo.Controls.Add(this.linkLabel_QuestReadFromPDFStatus_Value);
            this.groupBox_QuestInfo.Controls.Add(this.label_QuestReadFromPDFStatus);
            this.groupBox_QuestInfo.Location = new System.Drawing.Point(297, 3);
            this.groupBox_QuestInfo.Name = "groupBox_QuestInfo";
            this.groupBox_QuestInfo.Size = new System.Drawing.Size(569, 539);
            this.groupBox_QuestInfo.TabIndex = 30;
            this.groupBox_QuestInfo.TabStop = false;
            this.groupBox_QuestInfo.Text = "Questionnaire Information";
            // 
            // linkLabel_QuestTransferredStatus_Value
            // 
            this.linkLabel_QuestTransferredStatus_Value.AutoSize = true;
            this.linkLabel_QuestTransferredStatus_Value.Location = new System.Drawing.Point(183, 45);
            this.linkLabel_QuestTransferredStatus_Value.Name = "linkLabel_QuestTransferredStatus_Value";
            this.linkLabel_QuestTransferredStatus_Value.Size = new System.Drawing.Size(31, 17);
            this.linkLabel_QuestTransferredStatus_Value.TabIndex = 11;
            this.linkLabel_QuestTransferredStatus_Value.TabStop = true;
            this.linkLabel_QuestTransferredStatus_Value.Text = "N/A";
            this.linkLabel_QuestTransferredStatus_Value.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_QuestProcessedStatus_Value_LinkClicked);
            this.linkLabel_QuestTransferredStatus_Value.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            // 
            // label_QuestTransferredStatus
            // 
            this.label_QuestTransferredStatus.AutoSize = true;
            this.label_QuestTransferredStatus.Location = new System.Drawing.Point(21, 45);
            this.label_QuestTransferredStatus.Name = "label_QuestTransferredStatus";
            this.label_QuestTransferredStatus.Size = new System.Drawing.Size(131, 17);
            this.label_QuestTransferredStatus.TabIndex = 10;
            this.label_QuestTransferredStatus.Text = "Transferred status:";
            // 
            // button_ShowQuestionnaire
            // 
            this.button_ShowQuestionnaire.Location = new System.Drawing.Point(186, 81);
            this.button_ShowQuestionnaire.Name = "button_ShowQuestionnaire";
            this.button_ShowQuestionnaire.Size = new System.Drawing.Size(173, 25);
            this.button_ShowQuestionnaire.TabIndex = 9;
            this.button_ShowQuestionnaire.Text = "Show Questionnaire";
            this.button_ShowQuestionnaire.Visible = false;
            this.button_ShowQuestionnaire.Click += new System.EventHandler(this.button_ShowQuestionnaire_Click);
            // 
            // groupBox_ParticipantDataInAdminDB
            // 
            this.groupBox_ParticipantDataInAdminDB.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.groupBox_ParticipantDataInAdminDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ParticipantDataInAdminDB.Controls.Add(this.label_ParticipantDateOfBirthInDB_Value);
            this.groupBox_ParticipantDataInAdminDB.Controls.Add(this.label_ParticipantDateOfBirthInDB);
            this.groupBox_ParticipantDataInAdminDB.Controls.Add(this.comboBox_ParticipantsWithSimilarID);
            this.groupBox_ParticipantDataInAdminDB.Controls.Add(this.button_ModifyParticipantId);
            this.groupBox_ParticipantDataInAdminDB.Location = new System.Drawing.Point(6, 121);
            this.groupBox_ParticipantDataInAdminDB.Name = "groupBox_ParticipantDataInAdminDB";
            this.groupBox_ParticipantDataInAdminDB.Size = new System.Drawing.Size(557, 83);
            this.groupBox_ParticipantDataInAdminDB.TabIndex = 8;
            this.groupBox_ParticipantDataInAdminDB.TabStop = false;
            this.groupBox_ParticipantDataInAdminDB.Text = "Identification Data Found in SPIROLA";
            // 
            // label_ParticipantDateOfBirthInDB_Value
            // 
            this.label_ParticipantDateOfBirthInDB_Value.AutoSize = true;
            this.label_ParticipantDateOfBirthInDB_Value.Location = new System.Drawing.Point(103, 58);
            this.label_ParticipantDateOfBirthInDB_Value.Name = "label_ParticipantDateOfBirthInDB_Value";
            this.label_ParticipantDateOfBirthInDB_Value.Size = new System.Drawing.Size(31, 17);
            this.label_ParticipantDateOfBirthInDB_Value.TabIndex = 7;
            this.label_ParticipantDateOfBirthInDB_Value.Text = "N/A";
            // 
            // label_ParticipantDateOfBirthInDB
            // 
            this.label_ParticipantDateOfBirthInDB.AutoSize = true;
            this.label_ParticipantDateOfBirthInDB.Location = new System.Drawing.Point(6, 58);
            this.label_ParticipantDateOfBirthInDB.Name = "label_ParticipantDateOfBirthInDB";
            this.label_ParticipantDateOfBirthInDB.Size = new System.Drawing.Size(89, 17);
            this.label_ParticipantDateOfBirthInDB.TabIndex = 6;
            this.label_ParticipantDateOfBirthInDB.Text = "Year of birth:";
            // 
            // comboBox_ParticipantsWithSimilarID
            // 
            this.comboBox_ParticipantsWithSimilarID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ParticipantsWithSimilarID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ParticipantsWithSimilarID.FormattingEnabled = true;
            this.comboBox_ParticipantsWithSimilarID.Location = new System.Drawing.Point(6, 25);
            this.comboBox_ParticipantsWithSimilarID.Name = "comboBox_ParticipantsWithSimilarID";
            this.comboBox_ParticipantsWithSimilarID.Size = new System.Drawing.Size(381, 25);
            this.comboBox_ParticipantsWithSimilarID.TabIndex = 0;
            this.comboBox_ParticipantsWithSimilarID.SelectedIndexChanged += new System.EventHandler(this.comboBox_ParticipantsWithSimilarID_SelectedIndexChanged);
            // 
            // button_ModifyParticipantId
            // 
            this.button_ModifyParticipantId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ModifyParticipantId.Location = new System.Drawing.Point(388, 23);
            this.button_ModifyParticipantId.Name = "button_ModifyParticipantId";
            this.button_ModifyParticipantId.Size = new System.Drawing.Size(165, 30);
            this.button_ModifyParticipantId.TabIndex = 7;
            this.button_ModifyParticipantId.Text = "Select Particpant from List";
            this.button_ModifyParticipantId.Click += new System.EventHandler(this.button_ModifyParticipantId_Click);
            // 
            // label_ParticipantID_Value
            // 
            this.label_ParticipantID_Value.AutoSize = true;
            this.label_ParticipantID_Value.Location = new System.Drawing.Point(127, 68);
            this.label_ParticipantID_Value.Name = "label_ParticipantID_Value";
            this.label_ParticipantID_Value.Size = new System.Drawing.Size(31, 17);
            this.label_ParticipantID_Value.TabIndex = 6;
            this.label_ParticipantID_Value.Text = "N/A";
            // 
            // label_ParticipantID
            // 
            this.label_ParticipantID.AutoSize = true;
            this.label_ParticipantID.Location = new System.Drawing.Point(21, 68);
            this.label_ParticipantID.Name = "label_ParticipantID";
            this.label_ParticipantID.Size = new System.Drawing.Size(96, 17);
            this.label_ParticipantID.TabIndex = 5;
            this.label_ParticipantID.Text = "Particpant ID:";
            // 
            // label_PageNumbersInPDF_Value
            // 
            this.label_PageNumbersInPDF_Value.AutoSize = true;
            this.label_PageNumbersInPDF_Value.Location = new System.Drawing.Point(127, 89);
            this.label_PageNumbersInPDF_Value.Name = "label_PageNumbersInPDF_Value";
            this.label_PageNumbersInPDF_Value.Size = new System.Drawing.Size(31, 17);
            this.label_PageNumbersInPDF_Value.TabIndex = 4;
            this.label_PageNumbersInPDF_Value.Text = "N/A";
            // 
            // label_PageNumbersInPDF
            // 
            this.label_PageNumbersInPDF.AutoSize = true;
            this.label_PageNumbersInPDF.Location = new System.Drawing.Point(21, 89);
            this.label_PageNumbersInPDF.Name = "label_PageNumbersInPDF";
            this.label_PageNumbersInPDF.Size = new System.Drawing.Size(54, 17);
            this.label_PageNumbersInPDF.TabIndex = 3;
            this.label_PageNumbersInPDF.Text = "Pages:";
            // 
            // groupBox_ParticipantInfoInPDFFile
            // 
            this.groupBox_ParticipantInfoInPDFFile.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.groupBox_ParticipantInfoInPDFFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ParticipantInfoInPDFFile.Controls.Add(this.pictureBox_Birthdate);
            this.groupBox_ParticipantInfoInPDFFile.Controls.Add(this.pictureBox_ParticipantName);
            this.groupBox_ParticipantInfoInPDFFile.Controls.Add(this.pictureBox_IDBox);
            this.groupBox_ParticipantInfoInPDFFile.Controls.Add(this.label_IDBoxBitmap);
            this.groupBox_ParticipantInfoInPDFFile.Controls.Add(this.label_BirthdateBitmap);
            this.groupBox_ParticipantInfoInPDFFile.Controls.Add(this.label_NameBitmap);
            this.groupBox_ParticipantInfoInPDFFile.Location = new System.Drawing.Point(6, 210);
            this.groupBox_ParticipantInfoInPDFFile.Name = "groupBox_ParticipantInfoInPDFFile";
            this.groupBox_ParticipantInfoInPDFFile.Size = new System.Drawing.Size(557, 323);
            this.groupBox_ParticipantInfoInPDFFile.TabIndex = 2;
            this.groupBox_ParticipantInfoInPDFFile.TabStop = false;
            this.groupBox_ParticipantInfoInPDFFile.Text = "Identification Data Extracted from PDF File";
            // 
            // pictureBox_Birthdate
            // 
            this.pictureBox_Birthdate.BackColor = System.Drawing.Color.White;
            this.pictureBox_Birthdate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_Birthdate.Location = new System.Drawing.Point(176, 117);
            this.pictureBox_Birthdate.Name = "pictureBox_Birthdate";
            this.pictureBox_Birthdate.Size = new System.Drawing.Size(216, 31);
            this.pictureBox_Birthdate.TabIndex = 11;
            this.pictureBox_Birthdate.TabStop = false;
            // 
            // pictureBox_ParticipantName
            // 
            this.pictureBox_ParticipantName.BackColor = System.Drawing.Color.White;
            this.pictureBox_ParticipantName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_ParticipantName.Location = new System.Drawing.Point(9, 42);
            this.pictureBox_ParticipantName.Name = "pictureBox_ParticipantName";
            this.pictureBox_ParticipantName.Size = new System.Drawing.Size(451, 71);
            this.pictureBox_ParticipantName.TabIndex = 10;
            this.pictureBox_ParticipantName.TabStop = false;
            // 
            // pictureBox_IDBox
            // 
            this.pictureBox_IDBox.BackColor = System.Drawing.Color.White;
            this.pictureBox_IDBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_IDBox.Location = new System.Drawing.Point(67, 154);
            this.pictureBox_IDBox.Name = "pictureBox_IDBox";
            this.pictureBox_IDBox.Size = new System.Drawing.Size(417, 163);
            this.pictureBox_IDBox.TabIndex = 9;
            this.pictureBox_IDBox.TabStop = false;
            // 
            // label_IDBoxBitmap
            // 
            this.label_IDBoxBitmap.AutoSize = true;
            this.label_IDBoxBitmap.Location = new System.Drawing.Point(6, 156);
            this.label_IDBoxBitmap.Name = "label_IDBoxBitmap";
            this.label_IDBoxBitmap.Size = new System.Drawing.Size(55, 17);
            this.label_IDBoxBitmap.TabIndex = 8;
            this.label_IDBoxBitmap.Text = "ID Box:";
            // 
            // label_BirthdateBitmap
            // 
            this.label_BirthdateBitmap.AutoSize = true;
            this.label_BirthdateBitmap.Location = new System.Drawing.Point(6, 121);
            this.label_BirthdateBitmap.Name = "label_BirthdateBitmap";
            this.label_BirthdateBitmap.Size = new System.Drawing.Size(164, 17);
            this.label_BirthdateBitmap.TabIndex = 7;
            this.label_BirthdateBitmap.Text = "Birth date(MMDDYYYY):";
            // 
            // label_NameBitmap
            // 
            this.label_NameBitmap.AutoSize = true;
            this.label_NameBitmap.Location = new System.Drawing.Point(6, 22);
            this.label_NameBitmap.Name = "label_NameBitmap";
            this.label_NameBitmap.Size = new System.Drawing.Size(216, 17);
            this.label_NameBitmap.TabIndex = 6;
            this.label_NameBitmap.Text = "Name (First Name, Last Name):";
            // 
            // linkLabel_QuestReadFromPDFStatus_Value
            // 
            this.linkLabel_QuestReadFromPDFStatus_Value.AutoSize = true;
            this.linkLabel_QuestReadFromPDFStatus_Value.Location = new System.Drawing.Point(183, 22);
            this.linkLabel_QuestReadFromPDFStatus_Value.Name = "linkLabel_QuestReadFromPDFStatus_Value";
            this.linkLabel_QuestReadFromPDFStatus_Value.Size = new System.Drawing.Size(31, 17);
            this.linkLabel_QuestReadFromPDFStatus_Value.TabIndex = 1;
            this.linkLabel_QuestReadFromPDFStatus_Value.TabStop = true;
            this.linkLabel_QuestReadFromPDFStatus_Value.Text = "N/A";
            this.linkLabel_QuestReadFromPDFStatus_Value.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_QuestProcessedStatus_Value_LinkClicked);
            this.linkLabel_QuestReadFromPDFStatus_Value.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            // 
            // label_QuestReadFromPDFStatus
            // 
            this.label_QuestReadFromPDFStatus.AutoSize = true;
            this.label_QuestReadFromPDFStatus.Location = new System.Drawing.Point(21, 22);
            this.label_QuestReadFromPDFStatus.Name = "label_QuestReadFromPDFStatus";
            this.label_QuestReadFromPDFStatus.Size = new System.Drawing.Size(159, 17);
            this.label_QuestReadFromPDFStatus.TabIndex = 0;
            this.label_QuestReadFromPDFStatus.Text = "Read from PDF status:";
            // 
            // label_NumOfScannedQuestionnaires
            // 
            this.label_NumOfScannedQuestionnaires.AutoSize = true;
            this.label_NumOfScannedQuestionnaires.Location = new System.Drawing.Point(6, 26);
            this.label_NumOfScannedQuestionnaires.Name = "label_NumOfScannedQuestionnaires";
            this.label_NumOfScannedQuestionnaires.Size = new System.Drawing.Size(130, 17);
            this.label_NumOfScannedQuestionnaires.TabIndex = 29;
            this.label_NumOfScannedQuestionnaires.Text = "No record(s) found";
            // 
            // gridView_ScanedQuestionnaires
            // 
            this.gridView_ScanedQuestionnaires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridView_ScanedQuestionnaires.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gridView_ScanedQuestionnaires.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_ScanedQuestionnaires.Location = new System.Drawing.Point(6, 48);
            this.gridView_ScanedQuestionnaires.Name = "gridView_ScanedQuestionnaires";
            this.gridView_ScanedQuestionnaires.Size = new System.Drawing.Size(285, 493);
            this.gridView_ScanedQuestionnaires.TabIndex = 28;
            this.gridView_ScanedQuestionnaires.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_ScanedQuestionnaires_CellClick);
            this.gridView_ScanedQuestionnaires.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_RowEnter);
            // 
            // tabPage_Pages
            // 
            this.tabPage_Pages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tabPage_Pages.Controls.Add(this.button_MovePageDown);
            this.tabPage_Pages.Controls.Add(this.button_MovePageUp);
            this.tabPage_Pages.Controls.Add(this.groupBox_PageInfo);
            this.tabPage_Pages.Controls.Add(this.label_NumOfScannedPages);
            this.tabPage_Pages.Controls.Add(this.gridView_ScanedPages);
            this.tabPage_Pages.Location = new System.Drawing.Point(4, 28);
            this.tabPage_Pages.Name = "tabPage_Pages";
            this.tabPage_Pages.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Pages.Size = new System.Drawing.Size(872, 548);
            this.tabPage_Pages.TabIndex = 1;
            this.tabPage_Pages.Text = "Pages Loaded from PDF File";
            // 
            // button_MovePageDown
            // 
            this.button_MovePageDown.Enabled = false;
            this.button_MovePageDown.Image = ((System.Drawing.Image)(resources.GetObject("button_MovePageDown.Image")));
            this.button_MovePageDown.Location = new System.Drawing.Point(5, 76);
            this.button_MovePageDown.Name = "button_MovePageDown";
            this.button_MovePageDown.Size = new System.Drawing.Size(32, 41);
            this.button_MovePageDown.TabIndex = 33;
            this.button_MovePageDown.Click += new System.EventHandler(this.button_MovePageUpDown_Click);
            // 
            // button_MovePageUp
            // 
            this.button_MovePageUp.Enabled = false;
            this.button_MovePageUp.Image = ((System.Drawing.Image)(resources.GetObject("button_MovePageUp.Image")));
            this.button_MovePageUp.Location = new System.Drawing.Point(5, 32);
            this.button_MovePageUp.Name = "button_MovePageUp";
            this.button_MovePageUp.Size = new System.Drawing.Size(32, 41);
            this.button_MovePageUp.TabIndex = 32;
            this.button_MovePageUp.Click += new System.EventHandler(this.button_MovePageUpDown_Click);
            // 
            // groupBox_PageInfo
            // 
            this.groupBox_PageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_PageInfo.Controls.Add(this.button_ShowOriginalPage);
            this.groupBox_PageInfo.Controls.Add(this.questPageControl);
            this.groupBox_PageInfo.Controls.Add(this.comboBox_PageSelectionsMode);
            this.groupBox_PageInfo.Controls.Add(this.linkLabel_AssignedParticipant);
            this.groupBox_PageInfo.Controls.Add(this.label_AssignedParticipant);
            this.groupBox_PageInfo.Controls.Add(this.pictureBox_PageNumAsInPDF);
            this.groupBox_PageInfo.Controls.Add(this.label_PageNumAsInPDF);
            this.groupBox_PageInfo.Controls.Add(this.comboBox_PageScaleFactor);
            this.groupBox_PageInfo.Controls.Add(this.combobox_ParsedPageNum);
            this.groupBox_PageInfo.Controls.Add(this.label_ParsedPageNum);
            this.groupBox_PageInfo.Controls.Add(this.linkLabel_PageProcessedStatus_Value);
            this.groupBox_PageInfo.Controls.Add(this.label_PageProcessedStatus);
            this.groupBox_PageInfo.Location = new System.Drawing.Point(312, 3);
            this.groupBox_PageInfo.Name = "groupBox_PageInfo";
            this.groupBox_PageInfo.Size = new System.Drawing.Size(552, 539);
            this.groupBox_PageInfo.TabIndex = 31;
            this.groupBox_PageInfo.TabStop = false;
            this.groupBox_PageInfo.Text = "Selected page information";
            // 
            // button_ShowOriginalPage
            // 
            this.button_ShowOriginalPage.Location = new System.Drawing.Point(290, 81);
            this.button_ShowOriginalPage.Name = "button_ShowOriginalPage";
            this.button_ShowOriginalPage.Size = new System.Drawing.Size(129, 25);
            this.button_ShowOriginalPage.TabIndex = 25;
            this.button_ShowOriginalPage.Text = "Show Original Page";
            this.button_ShowOriginalPage.Click += new System.EventHandler(this.button_ShowOriginalPage_Click);
            // 
            // questPageControl
            // 
            this.questPageControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.questPageControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.questPageControl.LoadedPageInfo = null;
            this.questPageControl.Location = new System.Drawing.Point(11, 132);
            this.questPageControl.Margin = new System.Windows.Forms.Padding(4);
            this.questPageControl.Name = "questPageControl";
            this.questPageControl.Size = new System.Drawing.Size(530, 400);
            this.questPageControl.TabIndex = 24;
            // 
            // comboBox_PageSelectionsMode
            // 
            this.comboBox_PageSelectionsMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PageSelectionsMode.FormattingEnabled = true;
            this.comboBox_PageSelectionsMode.Location = new System.Drawing.Point(11, 81);
            this.comboBox_PageSelectionsMode.Name = "comboBox_PageSelectionsMode";
            this.comboBox_PageSelectionsMode.Size = new System.Drawing.Size(273, 25);
            this.comboBox_PageSelectionsMode.TabIndex = 23;
            this.comboBox_PageSelectionsMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_PageSelectionsMode_SelectedIndexChanged);
            // 
            // linkLabel_AssignedParticipant
            // 
            this.linkLabel_AssignedParticipant.AutoEllipsis = true;
            this.linkLabel_AssignedParticipant.Location = new System.Drawing.Point(160, 109);
            this.linkLabel_AssignedParticipant.MaximumSize = new System.Drawing.Size(410, 20);
            this.linkLabel_AssignedParticipant.Name = "linkLabel_AssignedParticipant";
            this.linkLabel_AssignedParticipant.Size = new System.Drawing.Size(382, 20);
            this.linkLabel_AssignedParticipant.TabIndex = 21;
            this.linkLabel_AssignedParticipant.TabStop = true;
            this.linkLabel_AssignedParticipant.Text = "N/A";
            this.linkLabel_AssignedParticipant.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_AssignedParticipant_LinkClicked);
            // 
            // label_AssignedParticipant
            // 
            this.label_AssignedParticipant.AutoSize = true;
            this.label_AssignedParticipant.Location = new System.Drawing.Point(13, 109);
            this.label_AssignedParticipant.Name = "label_AssignedParticipant";
            this.label_AssignedParticipant.Size = new System.Drawing.Size(145, 17);
            this.label_AssignedParticipant.TabIndex = 20;
            this.label_AssignedParticipant.Text = "Assigned Participant:";
            // 
            // pictureBox_PageNumAsInPDF
            // 
            this.pictureBox_PageNumAsInPDF.BackColor = System.Drawing.Color.White;
            this.pictureBox_PageNumAsInPDF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_PageNumAsInPDF.Location = new System.Drawing.Point(423, 43);
            this.pictureBox_PageNumAsInPDF.Name = "pictureBox_PageNumAsInPDF";
            this.pictureBox_PageNumAsInPDF.Size = new System.Drawing.Size(119, 35);
            this.pictureBox_PageNumAsInPDF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_PageNumAsInPDF.TabIndex = 19;
            this.pictureBox_PageNumAsInPDF.TabStop = false;
            // 
            // label_PageNumAsInPDF
            // 
            this.label_PageNumAsInPDF.AutoSize = true;
            this.label_PageNumAsInPDF.Location = new System.Drawing.Point(266, 48);
            this.label_PageNumAsInPDF.Name = "label_PageNumAsInPDF";
            this.label_PageNumAsInPDF.Size = new System.Drawing.Size(149, 17);
            this.label_PageNumAsInPDF.TabIndex = 18;
            this.label_PageNumAsInPDF.Text = "Page number in PDF:";
            // 
            // comboBox_PageScaleFactor
            // 
            this.comboBox_PageScaleFactor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PageScaleFactor.FormattingEnabled = true;
            this.comboBox_PageScaleFactor.Location = new System.Drawing.Point(423, 81);
            this.comboBox_PageScaleFactor.Name = "comboBox_PageScaleFactor";
            this.comboBox_PageScaleFactor.Size = new System.Drawing.Size(119, 25);
            this.comboBox_PageScaleFactor.TabIndex = 16;
            this.comboBox_PageScaleFactor.SelectedIndexChanged += new System.EventHandler(this.comboBox_PageScaleFactor_SelectedIndexChanged);
            // 
            // combobox_ParsedPageNum
            // 
            this.combobox_ParsedPageNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combobox_ParsedPageNum.FormattingEnabled = true;
            this.combobox_ParsedPageNum.Location = new System.Drawing.Point(165, 43);
            this.combobox_ParsedPageNum.Name = "combobox_ParsedPageNum";
            this.combobox_ParsedPageNum.Size = new System.Drawing.Size(85, 25);
            this.combobox_ParsedPageNum.TabIndex = 5;
            this.combobox_ParsedPageNum.SelectedIndexChanged += new System.EventHandler(this.combobox_ParsedPageNum_SelectedIndexChanged);
            // 
            // label_ParsedPageNum
            // 
            this.label_ParsedPageNum.AutoSize = true;
            this.label_ParsedPageNum.Location = new System.Drawing.Point(8, 48);
            this.label_ParsedPageNum.Name = "label_ParsedPageNum";
            this.label_ParsedPageNum.Size = new System.Drawing.Size(153, 17);
            this.label_ParsedPageNum.TabIndex = 4;
            this.label_ParsedPageNum.Text = "Parsed page number :";
            // 
            // linkLabel_PageProcessedStatus_Value
            // 
            this.linkLabel_PageProcessedStatus_Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel_PageProcessedStatus_Value.AutoEllipsis = true;
            this.linkLabel_PageProcessedStatus_Value.Location = new System.Drawing.Point(73, 22);
            this.linkLabel_PageProcessedStatus_Value.Name = "linkLabel_PageProcessedStatus_Value";
            this.linkLabel_PageProcessedStatus_Value.Size = new System.Drawing.Size(468, 17);
            this.linkLabel_PageProcessedStatus_Value.TabIndex = 3;
            this.linkLabel_PageProcessedStatus_Value.TabStop = true;
            this.linkLabel_PageProcessedStatus_Value.Text = "N/A";
            this.linkLabel_PageProcessedStatus_Value.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_PageProcessedStatus_Value_LinkClicked);
            this.linkLabel_PageProcessedStatus_Value.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            // 
            // label_PageProcessedStatus
            // 
            this.label_PageProcessedStatus.AutoSize = true;
            this.label_PageProcessedStatus.Location = new System.Drawing.Point(8, 22);
            this.label_PageProcessedStatus.Name = "label_PageProcessedStatus";
            this.label_PageProcessedStatus.Size = new System.Drawing.Size(54, 17);
            this.label_PageProcessedStatus.TabIndex = 2;
            this.label_PageProcessedStatus.Text = "Status:";
            // 
            // label_NumOfScannedPages
            // 
            this.label_NumOfScannedPages.AutoSize = true;
            this.label_NumOfScannedPages.Location = new System.Drawing.Point(6, 7);
            this.label_NumOfScannedPages.Name = "label_NumOfScannedPages";
            this.label_NumOfScannedPages.Size = new System.Drawing.Size(130, 17);
            this.label_NumOfScannedPages.TabIndex = 30;
            this.label_NumOfScannedPages.Text = "No record(s) found";
            // 
            // gridView_ScanedPages
            // 
            this.gridView_ScanedPages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gridView_ScanedPages.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gridView_ScanedPages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView_ScanedPages.Location = new System.Drawing.Point(40, 32);
            this.gridView_ScanedPages.Name = "gridView_ScanedPages";
            this.gridView_ScanedPages.Size = new System.Drawing.Size(266, 510);
            this.gridView_ScanedPages.TabIndex = 0;
            this.gridView_ScanedPages.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_RowEnter);
            // 
            // _toolTip
            // 
            this._toolTip.AutoPopDelay = 100000;
            this._toolTip.InitialDelay = 0;
            this._toolTip.IsBalloon = true;
            this._toolTip.ReshowDelay = 0;
            // 
            // LoadQuestsToAdminDBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 616);
            this.Controls.Add(this.tabControl_Questionnaires);
            this.Controls.Add(this.menuStrip_Main);
            this.MainMenuStrip = this.menuStrip_Main;
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "LoadQuestsToAdminDBForm";
            this.Text = "Load Questionnaires to Administrative Database";
            this.menuStrip_Main.ResumeLayout(false);
            this.menuStrip_Main.PerformLayout();
            this.tabControl_Questionnaires.ResumeLayout(false);
            this.tabPage_LoadedQuestionnaires.ResumeLayout(false);
            this.tabPage_LoadedQuestionnaires.PerformLayout();
            this.groupBox_QuestInfo.ResumeLayout(false);
            this.groupBox_QuestInfo.PerformLayout();
            this.groupBox_ParticipantDataInAdminDB.ResumeLayout(false);
            this.groupBox_ParticipantDataInAdminDB.PerformLayout();
            this.groupBox_ParticipantInfoInPDFFile.ResumeLayout(false);
            this.groupBox_ParticipantInfoInPDFFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Birthdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ParticipantName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_IDBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ScanedQuestionnaires)).EndInit();
            this.tabPage_Pages.ResumeLayout(false);
            this.tabPage_Pages.PerformLayout();
            this.groupBox_PageInfo.ResumeLayout(false);
            this.groupBox_PageInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PageNumAsInPDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_ScanedPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip_Main;
        private System.Windows.Forms.ToolStripMenuItem menu_File;
        private System.Windows.Forms.ToolStripMenuItem menuItem_OpenPDFFileWithQuest;
        private System.Windows.Forms.ToolStripMenuItem menu_Tests;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_SavePDFAsBMP;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_CreatePDFFromImages;
        private Base_Lib.UserControls.TabControl tabControl_Questionnaires;
        private System.Windows.Forms.TabPage tabPage_LoadedQuestionnaires;
        private System.Windows.Forms.TabPage tabPage_Pages;
        private Base_Lib.UserControls.GridViews.DataGridViewStatisticsValueLabel label_NumOfScannedQuestionnaires;
        private ScanedQuestsGridView gridView_ScanedQuestionnaires;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_QuestInfo;
        private Base_Lib.UserControls.NorvovikLinkLabel_M linkLabel_QuestReadFromPDFStatus_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_QuestReadFromPDFStatus;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_PageNumbersInPDF_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_PageNumbersInPDF;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_ParticipantInfoInPDFFile;
        private Base_Lib.UserControls.NorvovikButton button_ModifyParticipantId;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_ParticipantID_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_ParticipantID;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_ParticipantDataInAdminDB;
        private Base_Lib.UserControls.NorvovikLabel_M label_ParticipantDateOfBirthInDB;
        private Base_Lib.UserControls.NorvovikComboBox comboBox_ParticipantsWithSimilarID;
        private Base_Lib.UserControls.NorvovikLabelValue_M label_ParticipantDateOfBirthInDB_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_IDBoxBitmap;
        private Base_Lib.UserControls.NorvovikLabel_M label_BirthdateBitmap;
        private Base_Lib.UserControls.NorvovikLabel_M label_NameBitmap;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ReloadQuestsFromCurPDFFile;
        private Base_Lib.UserControls.NorvovikButton button_ShowQuestionnaire;
        private System.Windows.Forms.PictureBox pictureBox_Birthdate;
        private System.Windows.Forms.PictureBox pictureBox_ParticipantName;
        private System.Windows.Forms.PictureBox pictureBox_IDBox;
        private System.Windows.Forms.ToolStripMenuItem menu_LoadToSpirola;
        private System.Windows.Forms.ToolStripMenuItem menuItem_UploadQuestsToDB;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_TestParticipantLists;
        private ScannedPageInfosGridView gridView_ScanedPages;
        private Base_Lib.UserControls.GridViews.DataGridViewStatisticsValueLabel label_NumOfScannedPages;
        private Base_Lib.UserControls.NorvovikGroupBox groupBox_PageInfo;
        private Base_Lib.UserControls.NorvovikLinkLabel_M linkLabel_PageProcessedStatus_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_PageProcessedStatus;
        private Base_Lib.UserControls.NorvovikLabel_M label_ParsedPageNum;
        private Base_Lib.UserControls.NorvovikComboBox combobox_ParsedPageNum;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_ShowAllTables;
        private System.Windows.Forms.ToolTip _toolTip;
        private Base_Lib.UserControls.NorvovikButton button_MovePageDown;
        private Base_Lib.UserControls.NorvovikButton button_MovePageUp;
        private System.Windows.Forms.PictureBox pictureBox_PageNumAsInPDF;
        private Base_Lib.UserControls.NorvovikLabel_M label_PageNumAsInPDF;
        private Base_Lib.UserControls.NorvovikComboBox comboBox_PageScaleFactor;
        private Base_Lib.UserControls.NorvovikLinkLabel_M linkLabel_QuestTransferredStatus_Value;
        private Base_Lib.UserControls.NorvovikLabel_M label_QuestTransferredStatus;
        private System.Windows.Forms.ToolStripMenuItem menu_Help;
        private System.Windows.Forms.ToolStripMenuItem menuItem_HelpUsage;
        private System.Windows.Forms.Label label_Dummy;
        private Base_Lib.UserControls.NorvovikLabelValue_M labelValue_SelectedSurvey;
        private Base_Lib.UserControls.NorvovikLinkLabel_M linkLabel_SelectedSurvey;
        private Base_Lib.UserControls.NorvovikLinkLabel_M linkLabel_AssignedParticipant;
        private Base_Lib.UserControls.NorvovikLabel_M label_AssignedParticipant;
        private Base_Lib.UserControls.NorvovikComboBox comboBox_PageSelectionsMode;
        private QuestPageControl questPageControl;
        private Base_Lib.UserControls.NorvovikButton button_ShowOriginalPage;
        private System.Windows.Forms.ToolStripMenuItem menu_Options;
        private System.Windows.Forms.ToolStripMenuItem menu_QuestLoadingOptions;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ShowLoadedPDFFilePath;
    }
}
