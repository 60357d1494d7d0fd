/*
 * Edits one fixed-layout respiratory questionnaire in a modal WinForms dialog. The constructor
 * attaches the default questionnaire schema to the incoming record and wraps it in a
 * Questionnaire. It then builds the controls, loads the record from the database and fills every
 * answer control. Parent yes/no answers decide which follow-up controls are enabled, through one
 * routine that either re-checks every section or only the section whose parent changed. Save,
 * Print and Print Preview all first copy the controls back into the Questionnaire properties and
 * into the schema's category values, using fixed positions. Save then writes the record through
 * QuestionnaireDao and sets the flag callers read after the dialog closes.
 */
namespace CYLADOR.RemovedClasses.QuestFixedSchema.Forms
{
    using Base_Lib;
    using Base_Lib.DB;
    using Base_Lib.UserControls;
    using SPIROLA_Lib.Intervention.BOL;
    using SPIROLA_Lib.Intervention.BOL.Questionnaires;
    using SPIROLA_Lib.Intervention.DAL;
    using SPIROLA_Lib.Intervention.Forms;
    using SPIROLA_Lib.Intervention.Forms.IntervPlan;
    using SPIROLA_Lib.Intervention.Forms.Questionnaires;
    using SPIROLA_Lib.Printing;
    using SPIROLA_Lib.Printing.Intervention;
    using SPIROLA_Lib.Settings;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CYLADOR.RemovedClasses.QuestFixedSchema.BOL;
    using CYLADOR.RemovedClasses.QuestFixedSchema.DAL;

    /// <summary>
    /// Dialog bound to a single Questionnaire for its whole life; outside code creates it through
    /// OpenQuestionnaireDetailsForm or a subclass, because the constructor is protected.
    /// </summary>
    public class QuestionnaireDetailsForm : FormBase
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private GroupBox groupBoxQuestionnaireDetails;
        /// <summary>
        /// The designer sets HideTabs, so the single page shows as a plain scrolling area rather
        /// than a visible tab.
        /// </summary>
        private Base_Lib.UserControls.TabControl tabControl1;
        /// <summary>
        /// The only page. Its auto-scroll minimum height of 4840 pixels lets the whole question
        /// list, from the Asthma heading down to the END label near y 4780, scroll inside a tab
        /// control that is 376 pixels high.
        /// </summary>
        private TabPage tabPage1;
        /// <summary>
        /// Holds the four asthma follow-ups. Panels like this one only group sub-questions
        /// visually; enabling and clearing are done per control in
        /// ConfigurQuestControlsOnYesNoRadioButtonChanged.
        /// </summary>
        private Panel panelAsthmaSub;
        private YesNoUnknownRadioButtons rbtnsUseAsthmaInhaler;
        private YesNoUnknownRadioButtons rbtnsPrescribedAsthmaMedication;
        private YesNoUnknownRadioButtons rbtnsStillHaveAsthma;
        private YesNoUnknownRadioButtons rbtnsDiagnosedByDoctor;
        private Label label4;
        private Label label2;
        private Label label6;
        private Label label8;
        private Label lblHadAsthma;
        /// <summary>
        /// Parent answer of the asthma section; any value other than Yes disables and clears the
        /// four controls in panelAsthmaSub.
        /// </summary>
        private YesNoUnknownRadioButtons rbtnsHaveAsthma;
        private Label lblAsthma;
        private SpirolaLabelValue_M lblLastUpdated;
        private SpirolaLabel_M label11;
        private SpirolaLabelValue_M lblDateCreated;
        private SpirolaLabel_M label7;
        private SpirolaLabelValue_M lblParticipantId;
        private SpirolaLabel_M label5;
        private SpirolaLabelValue_M lblPatientName;
        private SpirolaLabel_M label1;
        private Label label10;
        private Panel panelCoughSub;
        private YesNoUnknownRadioButtons rbtnsHaveCoughMostDays;
        private Label label12;
        private Label label13;
        private Label label14;
        /// <summary>
        /// Parent of the cough follow-ups; gates rbtnsHaveCoughMostDays and
        /// numText_NumHaveCoughYears.
        /// </summary>
        private YesNoUnknownRadioButtons rbtnsHadCough;
        private Panel panelPhlegmSub;
        private YesNoUnknownRadioButtons rbtnsBroughtUpPhlegmMostDays;
        private Label label17;
        private Label label18;
        private Label label19;
        /// <summary>
        /// One of two phlegm parents; either this or rbtnsBroughtUpPhlegm being Yes is enough to
        /// enable the phlegm follow-ups.
        /// </summary>
        private YesNoUnknownRadioButtons rbtnsBroughtUpPhlegmInMorning;
        private YesNoUnknownRadioButtons rbtnsBroughtUpPhlegm;
        private Label label15;
        private Label label16;
        private Panel panelShortnessOfBreathSub;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label23;
        private YesNoUnknownRadioButtons rbtnsStopForBreath;
        private YesNoUnknownRadioButtons rbtnsWalkSlowerThanPeople;
        private YesNoUnknownRadioButtons rbtnsShortnessOfBreath;
        private Panel panelWheezingSub;
        private Label label24;
        private Label label25;
        private Label label26;
        private YesNoUnknownRadioButtons rbtnsPersistentWheezing;
        private YesNoUnknownRadioButtons rbtnsSoundWheezing;
        private TextBox txtConditionsAtWork;
        private Label label27;
        private Label label28;
        private YesNoUnknownRadioButtons rbtnsConditionsAtWork;
        private Label label55;
        private Label label56;
        private YesNoUnknownRadioButtons rbtnsLungProblem;
        private YesNoUnknownRadioButtons rbtnsAsbestosis;
        private YesNoUnknownRadioButtons rbtnsPneumonia;
        private YesNoUnknownRadioButtons rbtnsPulmonary;
        private YesNoUnknownRadioButtons rbtnsTuberculosis;
        private YesNoUnknownRadioButtons rbtnsSilicosis;
        private YesNoUnknownRadioButtons rbtnsPneumoconiosis;
        private YesNoUnknownRadioButtons rbtnsLungCancer;
        private TextBox txtLungDiseaseOther;
        private YesNoUnknownRadioButtons rbtnsChestInjury;
        private YesNoUnknownRadioButtons rbtnsChestSurgery;
        private Label label68;
        private Label label67;
        private Label label66;
        private Label label65;
        private Label label64;
        private Label label63;
        private Label label62;
        private Label lblTuberculosisYes;
        private Label label60;
        private Label label59;
        private Label label58;
        private TextBox txtPillsForProblem;
        private Label label69;
        private Label label71;
        private YesNoUnknownRadioButtons rbtnsPillsForProblem;
        private Panel panelMineralDustSub;
        private YesNoUnknownRadioButtons rbtnsKindOfDust;
        private Label label29;
        private Label label30;
        private YesNoUnknownRadioButtons rbtnsRegularlyExposed;
        private Label label31;
        private Label label32;
        private Panel panelOrganicDustSub;
        private YesNoUnknownRadioButtons rbtnsKindOrganicDust;
        private Label label61;
        private Label label72;
        private YesNoUnknownRadioButtons rbtnsOrganicDust;
        private Label label74;
        private Panel panelChemicalFumesSub;
        private YesNoUnknownRadioButtons rbtnsCurrentlyExposedToChemicalFumes;
        private Label label75;
        private Label label76;
        private YesNoUnknownRadioButtons rbtnsExposedToChemicalFumes;
        private Label label78;
        private Panel panelWeldingSub;
        private YesNoUnknownRadioButtons rbtnsDoingWelding;
        private Label label79;
        private Label label80;
        private YesNoUnknownRadioButtons rbtnsWelding;
        private Label label82;
        private Panel panelFoundrySub;
        private Label label83;
        private YesNoUnknownRadioButtons rbtnsWorkFoundry;
        private Label label86;
        private TextBox txtCurrentJob;
        private Label label84;
        private YesNoUnknownRadioButtons rbtnsCurrentlyExposed;
        private Label label87;
        private Panel panelCurrentJobSub;
        private TextBox txtJobSafetyComment;
        private Label label92;
        private Label label91;
        private Label label88;
        private Label label89;
        private Label label90;
        /// <summary>
        /// Parent of the whole smoking block; any value other than Yes clears and disables every
        /// smoking follow-up.
        /// </summary>
        private YesNoUnknownRadioButtons rbtnsSmokedCigarettes;
        /// <summary>
        /// Second-level gate inside the smoking block: only an answer of No enables the quit-age
        /// box.
        /// </summary>
        private YesNoUnknownRadioButtons rbtnsCurrentlySmoke;
        private Label label99;
        private Label label96;
        private Label label97;
        private Label label93;
        private YesNoUnknownRadioButtons rbtnsSmokeCessation;
        private Label label94;
        private Label label95;
        private YesNoUnknownRadioButtons rbtnsParticipateProgram;
        private YesNoUnknownRadioButtons rbtnsSafetyProgram;
        private YesNoUnknownRadioButtons rbtnsWearRespirator;
        private Button btnExit;
        private Label label9;
        private Label label33;
        private Button btnSave;
        private Button btnPrint;
        private Button btnPrintPreview;
        private Label lblEnd;
        /// <summary>
        /// Numeric answer boxes start with NumericValue null. Loading fills them with
        /// SetFromDBStringValue, saving reads NumericValue, and the gating code clears them by
        /// assigning Text.
        /// </summary>
        private SpirolaNumericTextbox numText_NumHaveCoughYears;
        private SpirolaNumericTextbox numText_NumYearsWelding;
        private SpirolaNumericTextbox numText_NumExposedChemical;
        private SpirolaNumericTextbox numText_NumYearsKindOrganicDust;
        private SpirolaNumericTextbox numText_NumYearsExposed;
        private SpirolaNumericTextbox numText_NumBroughtUpPhlegmYears;
        private SpirolaNumericTextbox numText_NumSmokedPerDay;
        private SpirolaNumericTextbox numText_NumYearsSmoked;
        private SpirolaNumericTextbox numText_AgeWhenQuitSmoking;
        private SpirolaNumericTextbox numText_AgeWhenStartedSmoking;
        private SpirolaNumericTextbox numText_NumYearsFoundry;
        /// <summary>
        /// Masked date input; the designer gives it the mask 00/00/2000 and DateTime as its
        /// validating type. Only text that Base_Lib.HelperFunctions.TryParseDate accepts reaches
        /// the record on save or print.
        /// </summary>
        private SpirolaMaskedDateTimeTextBox maskedDateTimeTextBox_DateToBeCompleted;
        private SpirolaLabel_M label_DateToBeCompleted;
        /// <summary>
        /// Display-only completion date, filled once from DateCompleted_Short when the form loads.
        /// </summary>
        private SpirolaLabelValue_M labelValue_DateCompleted;
        private SpirolaLabel_M label_DateCompleted;

        /// <summary>
        /// Supplied by the caller; creates the questionnaire print document and then prints or
        /// previews it.
        /// </summary>
        protected PrintManager _printManager;
        /// <summary>
        /// Supplies the connection options and database type passed to every QuestionnaireDao call
        /// and to the participant synchronisation.
        /// </summary>
        protected QuestFormsOptions _questFormsOptions;
        /// <summary>
        /// Typed answers the controls load from and save to. Its IntervQuestionnaire also carries
        /// the schema whose category values printing reads, so both must be updated together.
        /// </summary>
        protected Questionnaire _questionnaire;
        /// <summary>
        /// Becomes true only after a successful Update in btnSave_Click and never goes back to
        /// false, so it reports whether any save succeeded while the dialog was open.
        /// </summary>
        protected bool _databaseWasModified = false;

        /// <summary>
        /// Standard form disposal: releases the designer container on an explicit dispose, then
        /// lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null when the designer created no components, hence the check.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer generated code

        //NOTE: The following procedure is required by the Windows Form Designer.
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionnaireDetailsForm));
            this.groupBoxQuestionnaireDetails = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new Base_Lib.UserControls.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.numText_NumSmokedPerDay = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.numText_NumYearsSmoked = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.numText_AgeWhenQuitSmoking = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.numText_AgeWhenStartedSmoking = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.rbtnsSmokeCessation = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsCurrentlySmoke = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsSmokedCigarettes = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsCurrentlyExposed = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsWorkFoundry = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsWelding = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsExposedToChemicalFumes = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsOrganicDust = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsRegularlyExposed = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsPillsForProblem = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsChestSurgery = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsChestInjury = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsLungCancer = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsPneumoconiosis = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsSilicosis = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsTuberculosis = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsPulmonary = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsPneumonia = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsAsbestosis = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsLungProblem = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsConditionsAtWork = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsSoundWheezing = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsShortnessOfBreath = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsBroughtUpPhlegmInMorning = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsBroughtUpPhlegm = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsHadCough = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsHaveAsthma = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.lblEnd = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.txtCurrentJob = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.panelCurrentJobSub = new System.Windows.Forms.Panel();
            this.rbtnsParticipateProgram = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsSafetyProgram = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsWearRespirator = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.txtJobSafetyComment = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.panelFoundrySub = new System.Windows.Forms.Panel();
            this.numText_NumYearsFoundry = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.label83 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.panelWeldingSub = new System.Windows.Forms.Panel();
            this.numText_NumYearsWelding = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.rbtnsDoingWelding = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label79 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.panelChemicalFumesSub = new System.Windows.Forms.Panel();
            this.numText_NumExposedChemical = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.rbtnsCurrentlyExposedToChemicalFumes = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.panelOrganicDustSub = new System.Windows.Forms.Panel();
            this.numText_NumYearsKindOrganicDust = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.rbtnsKindOrganicDust = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label61 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.panelMineralDustSub = new System.Windows.Forms.Panel();
            this.numText_NumYearsExposed = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.rbtnsKindOfDust = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.txtPillsForProblem = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.txtLungDiseaseOther = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.lblTuberculosisYes = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.txtConditionsAtWork = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.panelWheezingSub = new System.Windows.Forms.Panel();
            this.rbtnsPersistentWheezing = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.panelShortnessOfBreathSub = new System.Windows.Forms.Panel();
            this.rbtnsStopForBreath = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsWalkSlowerThanPeople = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.panelPhlegmSub = new System.Windows.Forms.Panel();
            this.numText_NumBroughtUpPhlegmYears = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.rbtnsBroughtUpPhlegmMostDays = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panelCoughSub = new System.Windows.Forms.Panel();
            this.numText_NumHaveCoughYears = new SPIROLA_Lib.Intervention.Forms.SpirolaNumericTextbox();
            this.rbtnsHaveCoughMostDays = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panelAsthmaSub = new System.Windows.Forms.Panel();
            this.rbtnsUseAsthmaInhaler = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsPrescribedAsthmaMedication = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsStillHaveAsthma = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.rbtnsDiagnosedByDoctor = new SPIROLA_Lib.Intervention.Forms.YesNoUnknownRadioButtons();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblHadAsthma = new System.Windows.Forms.Label();
            this.lblAsthma = new System.Windows.Forms.Label();
            this.lblLastUpdated = new Base_Lib.UserControls.SpirolaLabelValue_M();
            this.label11 = new Base_Lib.UserControls.SpirolaLabel_M();
            this.lblDateCreated = new Base_Lib.UserControls.SpirolaLabelValue_M();
            this.label7 = new Base_Lib.UserControls.SpirolaLabel_M();
            this.lblParticipantId = new Base_Lib.UserControls.SpirolaLabelValue_M();
            this.label5 = new Base_Lib.UserControls.SpirolaLabel_M();
            this.lblPatientName = new Base_Lib.UserControls.SpirolaLabelValue_M();
            this.label1 = new Base_Lib.UserControls.SpirolaLabel_M();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.maskedDateTimeTextBox_DateToBeCompleted = new Base_Lib.UserControls.SpirolaMaskedDateTimeTextBox();
            this.label_DateToBeCompleted = new Base_Lib.UserControls.SpirolaLabel_M();
            this.labelValue_DateCompleted = new Base_Lib.UserControls.SpirolaLabelValue_M();
            this.label_DateCompleted = new Base_Lib.UserControls.SpirolaLabel_M();
            this.groupBoxQuestionnaireDetails.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelCurrentJobSub.SuspendLayout();
            this.panelFoundrySub.SuspendLayout();
            this.panelWeldingSub.SuspendLayout();
            this.panelChemicalFumesSub.SuspendLayout();
            this.panelOrganicDustSub.SuspendLayout();
            this.panelMineralDustSub.SuspendLayout();
            this.panelWheezingSub.SuspendLayout();
            this.panelShortnessOfBreathSub.SuspendLayout();
            this.panelPhlegmSub.SuspendLayout();
            this.panelCoughSub.SuspendLayout();
            this.panelAsthmaSub.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxQuestionnaireDetails
            // 
            this.groupBoxQuestionnaireDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxQuestionnaireDetails.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxQuestionnaireDetails.Controls.Add(this.tabControl1);
            this.groupBoxQuestionnaireDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxQuestionnaireDetails.ForeColor = System.Drawing.SystemColors.Desktop;
            this.groupBoxQuestionnaireDetails.Location = new System.Drawing.Point(5, 125);
            this.groupBoxQuestionnaireDetails.Name = "groupBoxQuestionnaireDetails";
            this.groupBoxQuestionnaireDetails.Size = new System.Drawing.Size(878, 403);
            this.groupBoxQuestionnaireDetails.TabIndex = 0;
            this.groupBoxQuestionnaireDetails.TabStop = false;
            this.groupBoxQuestionnaireDetails.Text = "Details";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.HideTabs = true;
            this.tabControl1.Location = new System.Drawing.Point(3, 19);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(870, 376);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AllowDrop = true;
            this.tabPage1.AutoScroll = true;
            this.tabPage1.AutoScrollMinSize = new System.Drawing.Size(0, 4840);
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.numText_NumSmokedPerDay);
            this.tabPage1.Controls.Add(this.numText_NumYearsSmoked);
            this.tabPage1.Controls.Add(this.numText_AgeWhenQuitSmoking);
            this.tabPage1.Controls.Add(this.numText_AgeWhenStartedSmoking);
            this.tabPage1.Controls.Add(this.rbtnsSmokeCessation);
            this.tabPage1.Controls.Add(this.rbtnsCurrentlySmoke);
            this.tabPage1.Controls.Add(this.rbtnsSmokedCigarettes);
            this.tabPage1.Controls.Add(this.rbtnsCurrentlyExposed);
            this.tabPage1.Controls.Add(this.rbtnsWorkFoundry);
            this.tabPage1.Controls.Add(this.rbtnsWelding);
            this.tabPage1.Controls.Add(this.rbtnsExposedToChemicalFumes);
            this.tabPage1.Controls.Add(this.rbtnsOrganicDust);
            this.tabPage1.Controls.Add(this.rbtnsRegularlyExposed);
            this.tabPage1.Controls.Add(this.rbtnsPillsForProblem);
            this.tabPage1.Controls.Add(this.rbtnsChestSurgery);
            this.tabPage1.Controls.Add(this.rbtnsChestInjury);
            this.tabPage1.Controls.Add(this.rbtnsLungCancer);
            this.tabPage1.Controls.Add(this.rbtnsPneumoconiosis);
            this.tabPage1.Controls.Add(this.rbtnsSilicosis);
            this.tabPage1.Controls.Add(this.rbtnsTuberculosis);
            this.tabPage1.Controls.Add(this.rbtnsPulmonary);
            this.tabPage1.Controls.Add(this.rbtnsPneumonia);
            this.tabPage1.Controls.Add(this.rbtnsAsbestosis);
            this.tabPage1.Controls.Add(this.rbtnsLungProblem);
            this.tabPage1.Controls.Add(this.rbtnsConditionsAtWork);
            this.tabPage1.Controls.Add(this.rbtnsSoundWheezing);
            this.tabPage1.Controls.Add(this.rbtnsShortnessOfBreath);
            this.tabPage1.Controls.Add(this.rbtnsBroughtUpPhlegmInMorning);
            this.tabPage1.Controls.Add(this.rbtnsBroughtUpPhlegm);
            this.tabPage1.Controls.Add(this.rbtnsHadCough);
            this.tabPage1.Controls.Add(this.rbtnsHaveAsthma);
            this.tabPage1.Controls.Add(this.lblEnd);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.label99);
            this.tabPage1.Controls.Add(this.label96);
            this.tabPage1.Controls.Add(this.label97);
            this.tabPage1.Controls.Add(this.label93);
            this.tabPage1.Controls.Add(this.label94);
            this.tabPage1.Controls.Add(this.label95);
            this.tabPage1.Controls.Add(this.txtCurrentJob);
            this.tabPage1.Controls.Add(this.label84);
            this.tabPage1.Controls.Add(this.label87);
            this.tabPage1.Controls.Add(this.panelCurrentJobSub);
            this.tabPage1.Controls.Add(this.label90);
            this.tabPage1.Controls.Add(this.panelFoundrySub);
            this.tabPage1.Controls.Add(this.label86);
            this.tabPage1.Controls.Add(this.panelWeldingSub);
            this.tabPage1.Controls.Add(this.label82);
            this.tabPage1.Controls.Add(this.panelChemicalFumesSub);
            this.tabPage1.Controls.Add(this.label78);
            this.tabPage1.Controls.Add(this.panelOrganicDustSub);
            this.tabPage1.Controls.Add(this.label74);
            this.tabPage1.Controls.Add(this.panelMineralDustSub);
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.txtPillsForProblem);
            this.tabPage1.Controls.Add(this.label69);
            this.tabPage1.Controls.Add(this.label71);
            this.tabPage1.Controls.Add(this.txtLungDiseaseOther);
            this.tabPage1.Controls.Add(this.label68);
            this.tabPage1.Controls.Add(this.label67);
            this.tabPage1.Controls.Add(this.label66);
            this.tabPage1.Controls.Add(this.label65);
            this.tabPage1.Controls.Add(this.label64);
            this.tabPage1.Controls.Add(this.label63);
            this.tabPage1.Controls.Add(this.label62);
            this.tabPage1.Controls.Add(this.lblTuberculosisYes);
            this.tabPage1.Controls.Add(this.label60);
            this.tabPage1.Controls.Add(this.label59);
            this.tabPage1.Controls.Add(this.label58);
            this.tabPage1.Controls.Add(this.label55);
            this.tabPage1.Controls.Add(this.label56);
            this.tabPage1.Controls.Add(this.txtConditionsAtWork);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.panelWheezingSub);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.panelShortnessOfBreathSub);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.panelPhlegmSub);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.panelCoughSub);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.panelAsthmaSub);
            this.tabPage1.Controls.Add(this.lblHadAsthma);
            this.tabPage1.Controls.Add(this.lblAsthma);
            this.tabPage1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(870, 376);
            this.tabPage1.TabIndex = 0;
            // 
            // numText_NumSmokedPerDay
            // 
            this.numText_NumSmokedPerDay.Location = new System.Drawing.Point(633, 4696);
            this.numText_NumSmokedPerDay.Name = "numText_NumSmokedPerDay";
            this.numText_NumSmokedPerDay.NumericValue = null;
            this.numText_NumSmokedPerDay.Size = new System.Drawing.Size(116, 23);
            this.numText_NumSmokedPerDay.TabIndex = 159;
            // 
            // numText_NumYearsSmoked
            // 
            this.numText_NumYearsSmoked.Location = new System.Drawing.Point(633, 4655);
            this.numText_NumYearsSmoked.Name = "numText_NumYearsSmoked";
            this.numText_NumYearsSmoked.NumericValue = null;
            this.numText_NumYearsSmoked.Size = new System.Drawing.Size(116, 23);
            this.numText_NumYearsSmoked.TabIndex = 158;
            // 
            // numText_AgeWhenQuitSmoking
            // 
            this.numText_AgeWhenQuitSmoking.Location = new System.Drawing.Point(633, 4618);
            this.numText_AgeWhenQuitSmoking.Name = "numText_AgeWhenQuitSmoking";
            this.numText_AgeWhenQuitSmoking.NumericValue = null;
            this.numText_AgeWhenQuitSmoking.Size = new System.Drawing.Size(116, 23);
            this.numText_AgeWhenQuitSmoking.TabIndex = 157;
            // 
            // numText_AgeWhenStartedSmoking
            // 
            this.numText_AgeWhenStartedSmoking.Location = new System.Drawing.Point(633, 4524);
            this.numText_AgeWhenStartedSmoking.Name = "numText_AgeWhenStartedSmoking";
            this.numText_AgeWhenStartedSmoking.NumericValue = null;
            this.numText_AgeWhenStartedSmoking.Size = new System.Drawing.Size(116, 23);
            this.numText_AgeWhenStartedSmoking.TabIndex = 156;
            // 
            // rbtnsSmokeCessation
            // 
            this.rbtnsSmokeCessation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsSmokeCessation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsSmokeCessation.Location = new System.Drawing.Point(631, 4736);
            this.rbtnsSmokeCessation.Name = "rbtnsSmokeCessation";
            this.rbtnsSmokeCessation.Size = new System.Drawing.Size(169, 28);
            this.rbtnsSmokeCessation.TabIndex = 155;
            // 
            // rbtnsCurrentlySmoke
            // 
            this.rbtnsCurrentlySmoke.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsCurrentlySmoke.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsCurrentlySmoke.Location = new System.Drawing.Point(629, 4560);
            this.rbtnsCurrentlySmoke.Name = "rbtnsCurrentlySmoke";
            this.rbtnsCurrentlySmoke.Size = new System.Drawing.Size(169, 28);
            this.rbtnsCurrentlySmoke.TabIndex = 154;
            // 
            // rbtnsSmokedCigarettes
            // 
            this.rbtnsSmokedCigarettes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsSmokedCigarettes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsSmokedCigarettes.Location = new System.Drawing.Point(629, 4460);
            this.rbtnsSmokedCigarettes.Name = "rbtnsSmokedCigarettes";
            this.rbtnsSmokedCigarettes.Size = new System.Drawing.Size(169, 28);
            this.rbtnsSmokedCigarettes.TabIndex = 153;
            // 
            // rbtnsCurrentlyExposed
            // 
            this.rbtnsCurrentlyExposed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsCurrentlyExposed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsCurrentlyExposed.Location = new System.Drawing.Point(629, 4057);
            this.rbtnsCurrentlyExposed.Name = "rbtnsCurrentlyExposed";
            this.rbtnsCurrentlyExposed.Size = new System.Drawing.Size(169, 28);
            this.rbtnsCurrentlyExposed.TabIndex = 149;
            // 
            // rbtnsWorkFoundry
            // 
            this.rbtnsWorkFoundry.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsWorkFoundry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsWorkFoundry.Location = new System.Drawing.Point(629, 3795);
            this.rbtnsWorkFoundry.Name = "rbtnsWorkFoundry";
            this.rbtnsWorkFoundry.Size = new System.Drawing.Size(169, 28);
            this.rbtnsWorkFoundry.TabIndex = 148;
            // 
            // rbtnsWelding
            // 
            this.rbtnsWelding.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsWelding.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsWelding.Location = new System.Drawing.Point(628, 3547);
            this.rbtnsWelding.Name = "rbtnsWelding";
            this.rbtnsWelding.Size = new System.Drawing.Size(169, 28);
            this.rbtnsWelding.TabIndex = 147;
            // 
            // rbtnsExposedToChemicalFumes
            // 
            this.rbtnsExposedToChemicalFumes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsExposedToChemicalFumes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsExposedToChemicalFumes.Location = new System.Drawing.Point(624, 3248);
            this.rbtnsExposedToChemicalFumes.Name = "rbtnsExposedToChemicalFumes";
            this.rbtnsExposedToChemicalFumes.Size = new System.Drawing.Size(169, 28);
            this.rbtnsExposedToChemicalFumes.TabIndex = 146;
            // 
            // rbtnsOrganicDust
            // 
            this.rbtnsOrganicDust.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsOrganicDust.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsOrganicDust.Location = new System.Drawing.Point(624, 2953);
            this.rbtnsOrganicDust.Name = "rbtnsOrganicDust";
            this.rbtnsOrganicDust.Size = new System.Drawing.Size(169, 28);
            this.rbtnsOrganicDust.TabIndex = 145;
            // 
            // rbtnsRegularlyExposed
            // 
            this.rbtnsRegularlyExposed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsRegularlyExposed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsRegularlyExposed.Location = new System.Drawing.Point(629, 2652);
            this.rbtnsRegularlyExposed.Name = "rbtnsRegularlyExposed";
            this.rbtnsRegularlyExposed.Size = new System.Drawing.Size(169, 28);
            this.rbtnsRegularlyExposed.TabIndex = 144;
            // 
            // rbtnsPillsForProblem
            // 
            this.rbtnsPillsForProblem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsPillsForProblem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsPillsForProblem.Location = new System.Drawing.Point(629, 2420);
            this.rbtnsPillsForProblem.Name = "rbtnsPillsForProblem";
            this.rbtnsPillsForProblem.Size = new System.Drawing.Size(169, 28);
            this.rbtnsPillsForProblem.TabIndex = 143;
            // 
            // rbtnsChestSurgery
            // 
            this.rbtnsChestSurgery.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsChestSurgery.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsChestSurgery.Location = new System.Drawing.Point(629, 2305);
            this.rbtnsChestSurgery.Name = "rbtnsChestSurgery";
            this.rbtnsChestSurgery.Size = new System.Drawing.Size(169, 28);
            this.rbtnsChestSurgery.TabIndex = 142;
            // 
            // rbtnsChestInjury
            // 
            this.rbtnsChestInjury.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsChestInjury.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsChestInjury.Location = new System.Drawing.Point(629, 2272);
            this.rbtnsChestInjury.Name = "rbtnsChestInjury";
            this.rbtnsChestInjury.Size = new System.Drawing.Size(169, 28);
            this.rbtnsChestInjury.TabIndex = 141;
            // 
            // rbtnsLungCancer
            // 
            this.rbtnsLungCancer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsLungCancer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsLungCancer.Location = new System.Drawing.Point(629, 2239);
            this.rbtnsLungCancer.Name = "rbtnsLungCancer";
            this.rbtnsLungCancer.Size = new System.Drawing.Size(169, 28);
            this.rbtnsLungCancer.TabIndex = 140;
            // 
            // rbtnsPneumoconiosis
            // 
            this.rbtnsPneumoconiosis.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsPneumoconiosis.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsPneumoconiosis.Location = new System.Drawing.Point(629, 2206);
            this.rbtnsPneumoconiosis.Name = "rbtnsPneumoconiosis";
            this.rbtnsPneumoconiosis.Size = new System.Drawing.Size(169, 28);
            this.rbtnsPneumoconiosis.TabIndex = 139;
            // 
            // rbtnsSilicosis
            // 
            this.rbtnsSilicosis.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsSilicosis.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsSilicosis.Location = new System.Drawing.Point(629, 2174);
            this.rbtnsSilicosis.Name = "rbtnsSilicosis";
            this.rbtnsSilicosis.Size = new System.Drawing.Size(169, 28);
            this.rbtnsSilicosis.TabIndex = 138;
            // 
            // rbtnsTuberculosis
            // 
            this.rbtnsTuberculosis.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsTuberculosis.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsTuberculosis.Location = new System.Drawing.Point(629, 2140);
            this.rbtnsTuberculosis.Name = "rbtnsTuberculosis";
            this.rbtnsTuberculosis.Size = new System.Drawing.Size(169, 28);
            this.rbtnsTuberculosis.TabIndex = 137;
            // 
            // rbtnsPulmonary
            // 
            this.rbtnsPulmonary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsPulmonary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsPulmonary.Location = new System.Drawing.Point(629, 2107);
            this.rbtnsPulmonary.Name = "rbtnsPulmonary";
            this.rbtnsPulmonary.Size = new System.Drawing.Size(169, 28);
            this.rbtnsPulmonary.TabIndex = 136;
            // 
            // rbtnsPneumonia
            // 
            this.rbtnsPneumonia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsPneumonia.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsPneumonia.Location = new System.Drawing.Point(629, 2073);
            this.rbtnsPneumonia.Name = "rbtnsPneumonia";
            this.rbtnsPneumonia.Size = new System.Drawing.Size(169, 28);
            this.rbtnsPneumonia.TabIndex = 135;
            // 
            // rbtnsAsbestosis
            // 
            this.rbtnsAsbestosis.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsAsbestosis.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsAsbestosis.Location = new System.Drawing.Point(629, 2042);
            this.rbtnsAsbestosis.Name = "rbtnsAsbestosis";
            this.rbtnsAsbestosis.Size = new System.Drawing.Size(169, 28);
            this.rbtnsAsbestosis.TabIndex = 134;
            // 
            // rbtnsLungProblem
            // 
            this.rbtnsLungProblem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsLungProblem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsLungProblem.Location = new System.Drawing.Point(629, 1931);
            this.rbtnsLungProblem.Name = "rbtnsLungProblem";
            this.rbtnsLungProblem.Size = new System.Drawing.Size(169, 28);
            this.rbtnsLungProblem.TabIndex = 133;
            // 
            // rbtnsConditionsAtWork
            // 
            this.rbtnsConditionsAtWork.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsConditionsAtWork.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsConditionsAtWork.Location = new System.Drawing.Point(633, 1710);
            this.rbtnsConditionsAtWork.Name = "rbtnsConditionsAtWork";
            this.rbtnsConditionsAtWork.Size = new System.Drawing.Size(169, 28);
            this.rbtnsConditionsAtWork.TabIndex = 132;
            // 
            // rbtnsSoundWheezing
            // 
            this.rbtnsSoundWheezing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsSoundWheezing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsSoundWheezing.Location = new System.Drawing.Point(629, 1396);
            this.rbtnsSoundWheezing.Name = "rbtnsSoundWheezing";
            this.rbtnsSoundWheezing.Size = new System.Drawing.Size(169, 28);
            this.rbtnsSoundWheezing.TabIndex = 131;
            // 
            // rbtnsShortnessOfBreath
            // 
            this.rbtnsShortnessOfBreath.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsShortnessOfBreath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsShortnessOfBreath.Location = new System.Drawing.Point(629, 1080);
            this.rbtnsShortnessOfBreath.Name = "rbtnsShortnessOfBreath";
            this.rbtnsShortnessOfBreath.Size = new System.Drawing.Size(169, 28);
            this.rbtnsShortnessOfBreath.TabIndex = 130;
            // 
            // rbtnsBroughtUpPhlegmInMorning
            // 
            this.rbtnsBroughtUpPhlegmInMorning.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsBroughtUpPhlegmInMorning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsBroughtUpPhlegmInMorning.Location = new System.Drawing.Point(629, 762);
            this.rbtnsBroughtUpPhlegmInMorning.Name = "rbtnsBroughtUpPhlegmInMorning";
            this.rbtnsBroughtUpPhlegmInMorning.Size = new System.Drawing.Size(169, 28);
            this.rbtnsBroughtUpPhlegmInMorning.TabIndex = 129;
            // 
            // rbtnsBroughtUpPhlegm
            // 
            this.rbtnsBroughtUpPhlegm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsBroughtUpPhlegm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsBroughtUpPhlegm.Location = new System.Drawing.Point(629, 695);
            this.rbtnsBroughtUpPhlegm.Name = "rbtnsBroughtUpPhlegm";
            this.rbtnsBroughtUpPhlegm.Size = new System.Drawing.Size(169, 28);
            this.rbtnsBroughtUpPhlegm.TabIndex = 128;
            // 
            // rbtnsHadCough
            // 
            this.rbtnsHadCough.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsHadCough.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsHadCough.Location = new System.Drawing.Point(629, 419);
            this.rbtnsHadCough.Name = "rbtnsHadCough";
            this.rbtnsHadCough.Size = new System.Drawing.Size(169, 28);
            this.rbtnsHadCough.TabIndex = 127;
            // 
            // rbtnsHaveAsthma
            // 
            this.rbtnsHaveAsthma.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsHaveAsthma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsHaveAsthma.Location = new System.Drawing.Point(629, 53);
            this.rbtnsHaveAsthma.Name = "rbtnsHaveAsthma";
            this.rbtnsHaveAsthma.Size = new System.Drawing.Size(169, 28);
            this.rbtnsHaveAsthma.TabIndex = 126;
            // 
            // lblEnd
            // 
            this.lblEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnd.Location = new System.Drawing.Point(35, 4780);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(98, 30);
            this.lblEnd.TabIndex = 123;
            this.lblEnd.Text = "END";
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(101, 4618);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(528, 34);
            this.label33.TabIndex = 120;
            this.label33.Text = "14.d) How old were you when you quit smoking?";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(54, 4524);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(576, 34);
            this.label9.TabIndex = 118;
            this.label9.Text = "14.b) How old were you when you started smoking?";
            // 
            // label99
            // 
            this.label99.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label99.Location = new System.Drawing.Point(54, 4736);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(582, 29);
            this.label99.TabIndex = 115;
            this.label99.Text = "14.g) Have you ever participated in a smoking cessation program?";
            // 
            // label96
            // 
            this.label96.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label96.Location = new System.Drawing.Point(54, 4696);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(601, 29);
            this.label96.TabIndex = 114;
            this.label96.Text = "14.f)  On average how many cigarettes have you smoked per/day? ";
            // 
            // label97
            // 
            this.label97.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label97.Location = new System.Drawing.Point(54, 4655);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(576, 34);
            this.label97.TabIndex = 113;
            this.label97.Text = "14.e) How many years have you smoked?";
            // 
            // label93
            // 
            this.label93.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label93.Location = new System.Drawing.Point(54, 4560);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(549, 50);
            this.label93.TabIndex = 111;
            this.label93.Text = "14.c) Do you currently smoke cigarettes? If the answer is  Yes, skip to Question 1" +
    "4e.";
            // 
            // label94
            // 
            this.label94.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label94.Location = new System.Drawing.Point(35, 4414);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(700, 30);
            this.label94.TabIndex = 110;
            this.label94.Text = "Cigarettes smoking";
            // 
            // label95
            // 
            this.label95.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label95.Location = new System.Drawing.Point(37, 4460);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(613, 55);
            this.label95.TabIndex = 108;
            this.label95.Text = "14.a) Have you ever smoked cigarettes (more than 20 packs)? If the answer is  No," +
    " skip to the END. ";
            // 
            // txtCurrentJob
            // 
            this.txtCurrentJob.Location = new System.Drawing.Point(295, 4020);
            this.txtCurrentJob.Name = "txtCurrentJob";
            this.txtCurrentJob.Size = new System.Drawing.Size(481, 20);
            this.txtCurrentJob.TabIndex = 106;
            // 
            // label84
            // 
            this.label84.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label84.Location = new System.Drawing.Point(33, 4057);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(566, 53);
            this.label84.TabIndex = 104;
            this.label84.Text = "13.b) Are you currently exposed to any dust, gases or fumes at your work? ";
            // 
            // label87
            // 
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.Location = new System.Drawing.Point(33, 3981);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(700, 30);
            this.label87.TabIndex = 103;
            this.label87.Text = "Current job and safety practice";
            // 
            // panelCurrentJobSub
            // 
            this.panelCurrentJobSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelCurrentJobSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCurrentJobSub.Controls.Add(this.rbtnsParticipateProgram);
            this.panelCurrentJobSub.Controls.Add(this.rbtnsSafetyProgram);
            this.panelCurrentJobSub.Controls.Add(this.rbtnsWearRespirator);
            this.panelCurrentJobSub.Controls.Add(this.txtJobSafetyComment);
            this.panelCurrentJobSub.Controls.Add(this.label92);
            this.panelCurrentJobSub.Controls.Add(this.label91);
            this.panelCurrentJobSub.Controls.Add(this.label88);
            this.panelCurrentJobSub.Controls.Add(this.label89);
            this.panelCurrentJobSub.Location = new System.Drawing.Point(40, 4112);
            this.panelCurrentJobSub.Name = "panelCurrentJobSub";
            this.panelCurrentJobSub.Size = new System.Drawing.Size(762, 278);
            this.panelCurrentJobSub.TabIndex = 102;
            // 
            // rbtnsParticipateProgram
            // 
            this.rbtnsParticipateProgram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsParticipateProgram.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsParticipateProgram.Location = new System.Drawing.Point(588, 104);
            this.rbtnsParticipateProgram.Name = "rbtnsParticipateProgram";
            this.rbtnsParticipateProgram.Size = new System.Drawing.Size(169, 28);
            this.rbtnsParticipateProgram.TabIndex = 152;
            // 
            // rbtnsSafetyProgram
            // 
            this.rbtnsSafetyProgram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsSafetyProgram.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsSafetyProgram.Location = new System.Drawing.Point(588, 46);
            this.rbtnsSafetyProgram.Name = "rbtnsSafetyProgram";
            this.rbtnsSafetyProgram.Size = new System.Drawing.Size(169, 28);
            this.rbtnsSafetyProgram.TabIndex = 151;
            // 
            // rbtnsWearRespirator
            // 
            this.rbtnsWearRespirator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsWearRespirator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsWearRespirator.Location = new System.Drawing.Point(588, 11);
            this.rbtnsWearRespirator.Name = "rbtnsWearRespirator";
            this.rbtnsWearRespirator.Size = new System.Drawing.Size(169, 28);
            this.rbtnsWearRespirator.TabIndex = 150;
            // 
            // txtJobSafetyComment
            // 
            this.txtJobSafetyComment.Location = new System.Drawing.Point(26, 154);
            this.txtJobSafetyComment.Multiline = true;
            this.txtJobSafetyComment.Name = "txtJobSafetyComment";
            this.txtJobSafetyComment.Size = new System.Drawing.Size(717, 107);
            this.txtJobSafetyComment.TabIndex = 12;
            // 
            // label92
            // 
            this.label92.AutoEllipsis = true;
            this.label92.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label92.Location = new System.Drawing.Point(22, 128);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(121, 33);
            this.label92.TabIndex = 11;
            this.label92.Text = "Comment:";
            // 
            // label91
            // 
            this.label91.AutoEllipsis = true;
            this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label91.Location = new System.Drawing.Point(22, 104);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(551, 33);
            this.label91.TabIndex = 9;
            this.label91.Text = "13.e) Do you participate in the program?";
            // 
            // label88
            // 
            this.label88.AutoEllipsis = true;
            this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.Location = new System.Drawing.Point(22, 46);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(578, 59);
            this.label88.TabIndex = 7;
            this.label88.Text = "13.d) Does your workplace have a respiratory workplace safety program?";
            // 
            // label89
            // 
            this.label89.AutoEllipsis = true;
            this.label89.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label89.Location = new System.Drawing.Point(22, 11);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(551, 33);
            this.label89.TabIndex = 5;
            this.label89.Text = "13.c) Do you regularly wear a respirator at work?";
            // 
            // label90
            // 
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label90.Location = new System.Drawing.Point(33, 4020);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(338, 36);
            this.label90.TabIndex = 101;
            this.label90.Text = "13.a) What is your current job? ";
            // 
            // panelFoundrySub
            // 
            this.panelFoundrySub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelFoundrySub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFoundrySub.Controls.Add(this.numText_NumYearsFoundry);
            this.panelFoundrySub.Controls.Add(this.label83);
            this.panelFoundrySub.Location = new System.Drawing.Point(39, 3886);
            this.panelFoundrySub.Name = "panelFoundrySub";
            this.panelFoundrySub.Size = new System.Drawing.Size(763, 66);
            this.panelFoundrySub.TabIndex = 100;
            // 
            // numText_NumYearsFoundry
            // 
            this.numText_NumYearsFoundry.Location = new System.Drawing.Point(589, 20);
            this.numText_NumYearsFoundry.Name = "numText_NumYearsFoundry";
            this.numText_NumYearsFoundry.NumericValue = null;
            this.numText_NumYearsFoundry.Size = new System.Drawing.Size(116, 23);
            this.numText_NumYearsFoundry.TabIndex = 150;
            // 
            // label83
            // 
            this.label83.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label83.Location = new System.Drawing.Point(28, 20);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(568, 65);
            this.label83.TabIndex = 7;
            this.label83.Text = "12.b) How many years altogether have you worked in these jobs?";
            // 
            // label86
            // 
            this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label86.Location = new System.Drawing.Point(34, 3795);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(618, 85);
            this.label86.TabIndex = 97;
            this.label86.Text = "12.a) In the past, have you worked in a foundry, mine, quarry, sandblasting, a co" +
    "tton textile mill?";
            // 
            // panelWeldingSub
            // 
            this.panelWeldingSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelWeldingSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWeldingSub.Controls.Add(this.numText_NumYearsWelding);
            this.panelWeldingSub.Controls.Add(this.rbtnsDoingWelding);
            this.panelWeldingSub.Controls.Add(this.label79);
            this.panelWeldingSub.Controls.Add(this.label80);
            this.panelWeldingSub.Location = new System.Drawing.Point(39, 3586);
            this.panelWeldingSub.Name = "panelWeldingSub";
            this.panelWeldingSub.Size = new System.Drawing.Size(763, 144);
            this.panelWeldingSub.TabIndex = 96;
            // 
            // numText_NumYearsWelding
            // 
            this.numText_NumYearsWelding.Location = new System.Drawing.Point(588, 97);
            this.numText_NumYearsWelding.Name = "numText_NumYearsWelding";
            this.numText_NumYearsWelding.NumericValue = null;
            this.numText_NumYearsWelding.Size = new System.Drawing.Size(116, 23);
            this.numText_NumYearsWelding.TabIndex = 149;
            // 
            // rbtnsDoingWelding
            // 
            this.rbtnsDoingWelding.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsDoingWelding.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsDoingWelding.Location = new System.Drawing.Point(588, 29);
            this.rbtnsDoingWelding.Name = "rbtnsDoingWelding";
            this.rbtnsDoingWelding.Size = new System.Drawing.Size(169, 28);
            this.rbtnsDoingWelding.TabIndex = 148;
            // 
            // label79
            // 
            this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label79.Location = new System.Drawing.Point(22, 97);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(568, 65);
            this.label79.TabIndex = 7;
            this.label79.Text = "11.c) Over how many years have you done welding?";
            // 
            // label80
            // 
            this.label80.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label80.Location = new System.Drawing.Point(22, 29);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(591, 54);
            this.label80.TabIndex = 5;
            this.label80.Text = "11.b) Are you currently doing welding?";
            // 
            // label82
            // 
            this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label82.Location = new System.Drawing.Point(35, 3547);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(618, 85);
            this.label82.TabIndex = 93;
            this.label82.Text = "11.a) Have you done welding on a regular basis? ";
            // 
            // panelChemicalFumesSub
            // 
            this.panelChemicalFumesSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelChemicalFumesSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelChemicalFumesSub.Controls.Add(this.numText_NumExposedChemical);
            this.panelChemicalFumesSub.Controls.Add(this.rbtnsCurrentlyExposedToChemicalFumes);
            this.panelChemicalFumesSub.Controls.Add(this.label75);
            this.panelChemicalFumesSub.Controls.Add(this.label76);
            this.panelChemicalFumesSub.Location = new System.Drawing.Point(39, 3339);
            this.panelChemicalFumesSub.Name = "panelChemicalFumesSub";
            this.panelChemicalFumesSub.Size = new System.Drawing.Size(763, 156);
            this.panelChemicalFumesSub.TabIndex = 92;
            // 
            // numText_NumExposedChemical
            // 
            this.numText_NumExposedChemical.Location = new System.Drawing.Point(584, 97);
            this.numText_NumExposedChemical.Name = "numText_NumExposedChemical";
            this.numText_NumExposedChemical.NumericValue = null;
            this.numText_NumExposedChemical.Size = new System.Drawing.Size(116, 23);
            this.numText_NumExposedChemical.TabIndex = 148;
            // 
            // rbtnsCurrentlyExposedToChemicalFumes
            // 
            this.rbtnsCurrentlyExposedToChemicalFumes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsCurrentlyExposedToChemicalFumes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsCurrentlyExposedToChemicalFumes.Location = new System.Drawing.Point(584, 29);
            this.rbtnsCurrentlyExposedToChemicalFumes.Name = "rbtnsCurrentlyExposedToChemicalFumes";
            this.rbtnsCurrentlyExposedToChemicalFumes.Size = new System.Drawing.Size(169, 28);
            this.rbtnsCurrentlyExposedToChemicalFumes.TabIndex = 147;
            // 
            // label75
            // 
            this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label75.Location = new System.Drawing.Point(22, 97);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(568, 65);
            this.label75.TabIndex = 7;
            this.label75.Text = "10.c) Over how many years have you been exposed?";
            // 
            // label76
            // 
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label76.Location = new System.Drawing.Point(22, 29);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(591, 54);
            this.label76.TabIndex = 5;
            this.label76.Text = "10.b) Are you currently exposed to those kinds of dusts?";
            // 
            // label78
            // 
            this.label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label78.Location = new System.Drawing.Point(34, 3248);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(618, 85);
            this.label78.TabIndex = 89;
            this.label78.Text = "10.a) In any job, have you been regularly exposed to chemical fumes, exhaust fume" +
    "s, smoke, or any other gases, vapors or fumes?";
            // 
            // panelOrganicDustSub
            // 
            this.panelOrganicDustSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelOrganicDustSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOrganicDustSub.Controls.Add(this.numText_NumYearsKindOrganicDust);
            this.panelOrganicDustSub.Controls.Add(this.rbtnsKindOrganicDust);
            this.panelOrganicDustSub.Controls.Add(this.label61);
            this.panelOrganicDustSub.Controls.Add(this.label72);
            this.panelOrganicDustSub.Location = new System.Drawing.Point(39, 3044);
            this.panelOrganicDustSub.Name = "panelOrganicDustSub";
            this.panelOrganicDustSub.Size = new System.Drawing.Size(763, 149);
            this.panelOrganicDustSub.TabIndex = 88;
            // 
            // numText_NumYearsKindOrganicDust
            // 
            this.numText_NumYearsKindOrganicDust.Location = new System.Drawing.Point(588, 97);
            this.numText_NumYearsKindOrganicDust.Name = "numText_NumYearsKindOrganicDust";
            this.numText_NumYearsKindOrganicDust.NumericValue = null;
            this.numText_NumYearsKindOrganicDust.Size = new System.Drawing.Size(116, 23);
            this.numText_NumYearsKindOrganicDust.TabIndex = 147;
            // 
            // rbtnsKindOrganicDust
            // 
            this.rbtnsKindOrganicDust.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsKindOrganicDust.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsKindOrganicDust.Location = new System.Drawing.Point(588, 29);
            this.rbtnsKindOrganicDust.Name = "rbtnsKindOrganicDust";
            this.rbtnsKindOrganicDust.Size = new System.Drawing.Size(169, 28);
            this.rbtnsKindOrganicDust.TabIndex = 146;
            // 
            // label61
            // 
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(22, 97);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(568, 65);
            this.label61.TabIndex = 7;
            this.label61.Text = "9.c) Over how many years have you been exposed?";
            // 
            // label72
            // 
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.Location = new System.Drawing.Point(22, 29);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(591, 54);
            this.label72.TabIndex = 5;
            this.label72.Text = "9.b) Are you currently exposed to those kinds of dusts?";
            // 
            // label74
            // 
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.Location = new System.Drawing.Point(34, 2953);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(596, 85);
            this.label74.TabIndex = 85;
            this.label74.Text = "9.a) In any job, have you been regularly exposed to organic dusts such as: dust f" +
    "rom baking flours, grains, wood, cotton, or other plants or animals? ";
            // 
            // panelMineralDustSub
            // 
            this.panelMineralDustSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelMineralDustSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMineralDustSub.Controls.Add(this.numText_NumYearsExposed);
            this.panelMineralDustSub.Controls.Add(this.rbtnsKindOfDust);
            this.panelMineralDustSub.Controls.Add(this.label29);
            this.panelMineralDustSub.Controls.Add(this.label30);
            this.panelMineralDustSub.Location = new System.Drawing.Point(38, 2743);
            this.panelMineralDustSub.Name = "panelMineralDustSub";
            this.panelMineralDustSub.Size = new System.Drawing.Size(764, 148);
            this.panelMineralDustSub.TabIndex = 84;
            // 
            // numText_NumYearsExposed
            // 
            this.numText_NumYearsExposed.Location = new System.Drawing.Point(590, 100);
            this.numText_NumYearsExposed.Name = "numText_NumYearsExposed";
            this.numText_NumYearsExposed.NumericValue = null;
            this.numText_NumYearsExposed.Size = new System.Drawing.Size(116, 23);
            this.numText_NumYearsExposed.TabIndex = 146;
            // 
            // rbtnsKindOfDust
            // 
            this.rbtnsKindOfDust.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsKindOfDust.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsKindOfDust.Location = new System.Drawing.Point(590, 29);
            this.rbtnsKindOfDust.Name = "rbtnsKindOfDust";
            this.rbtnsKindOfDust.Size = new System.Drawing.Size(169, 28);
            this.rbtnsKindOfDust.TabIndex = 145;
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(22, 97);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(568, 65);
            this.label29.TabIndex = 7;
            this.label29.Text = "8. c) Over how many years have you been exposed?";
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(22, 29);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(591, 54);
            this.label30.TabIndex = 5;
            this.label30.Text = "8. b) Are you currently exposed to those kinds of dusts?";
            // 
            // label31
            // 
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(33, 2609);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(700, 32);
            this.label31.TabIndex = 83;
            this.label31.Text = "Occupational exposure";
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(33, 2652);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(594, 85);
            this.label32.TabIndex = 81;
            this.label32.Text = "8. a) In any job, have you been regularly exposed to mineral dusts such as: concr" +
    "ete demolition, sandblasting, drilling concrete, cutting concrete, coal dust, as" +
    "bestos, silica, sand or soil?";
            // 
            // txtPillsForProblem
            // 
            this.txtPillsForProblem.Location = new System.Drawing.Point(35, 2497);
            this.txtPillsForProblem.Multiline = true;
            this.txtPillsForProblem.Name = "txtPillsForProblem";
            this.txtPillsForProblem.Size = new System.Drawing.Size(766, 92);
            this.txtPillsForProblem.TabIndex = 80;
            // 
            // label69
            // 
            this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.Location = new System.Drawing.Point(41, 2473);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(176, 32);
            this.label69.TabIndex = 79;
            this.label69.Text = "Comment:";
            // 
            // label71
            // 
            this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label71.Location = new System.Drawing.Point(31, 2420);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(619, 55);
            this.label71.TabIndex = 76;
            this.label71.Text = "7. c) Are you taking any treatment such as inhalers or pills for your breathing o" +
    "r lung problems?";
            // 
            // txtLungDiseaseOther
            // 
            this.txtLungDiseaseOther.Location = new System.Drawing.Point(190, 2343);
            this.txtLungDiseaseOther.Multiline = true;
            this.txtLungDiseaseOther.Name = "txtLungDiseaseOther";
            this.txtLungDiseaseOther.Size = new System.Drawing.Size(611, 59);
            this.txtLungDiseaseOther.TabIndex = 74;
            // 
            // label68
            // 
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label68.Location = new System.Drawing.Point(31, 2338);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(176, 33);
            this.label68.TabIndex = 73;
            this.label68.Text = "Others (describe)";
            // 
            // label67
            // 
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label67.Location = new System.Drawing.Point(31, 2305);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(249, 33);
            this.label67.TabIndex = 72;
            this.label67.Text = "Chest surgery";
            // 
            // label66
            // 
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label66.Location = new System.Drawing.Point(31, 2272);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(249, 33);
            this.label66.TabIndex = 70;
            this.label66.Text = "Chest injury";
            // 
            // label65
            // 
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label65.Location = new System.Drawing.Point(31, 2106);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(428, 33);
            this.label65.TabIndex = 68;
            this.label65.Text = "Chronic obstructive pulmonary disease ";
            // 
            // label64
            // 
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.Location = new System.Drawing.Point(31, 2239);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(249, 33);
            this.label64.TabIndex = 66;
            this.label64.Text = "Lung cancer";
            // 
            // label63
            // 
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.Location = new System.Drawing.Point(31, 2206);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(463, 33);
            this.label63.TabIndex = 64;
            this.label63.Text = "Pneumoconiosis (coal worker pneumoconiosis)";
            // 
            // label62
            // 
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.Location = new System.Drawing.Point(31, 2173);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(249, 33);
            this.label62.TabIndex = 62;
            this.label62.Text = "Silicosis";
            // 
            // lblTuberculosisYes
            // 
            this.lblTuberculosisYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTuberculosisYes.Location = new System.Drawing.Point(31, 2140);
            this.lblTuberculosisYes.Name = "lblTuberculosisYes";
            this.lblTuberculosisYes.Size = new System.Drawing.Size(249, 33);
            this.lblTuberculosisYes.TabIndex = 60;
            this.lblTuberculosisYes.Text = "Tuberculosis";
            // 
            // label60
            // 
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(31, 2074);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(249, 33);
            this.label60.TabIndex = 58;
            this.label60.Text = "Pneumonia";
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(31, 2041);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(249, 33);
            this.label59.TabIndex = 56;
            this.label59.Text = "Asbestosis";
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(19, 2014);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(618, 29);
            this.label58.TabIndex = 53;
            this.label58.Text = "7.b) Have you ever had any of the following lung problems? ";
            // 
            // label55
            // 
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(22, 1881);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(700, 50);
            this.label55.TabIndex = 36;
            this.label55.Text = "Existing lung disease";
            // 
            // label56
            // 
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(22, 1931);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(618, 61);
            this.label56.TabIndex = 34;
            this.label56.Text = "7.a) Have you seen your doctor for lung problems over the last few years?";
            // 
            // txtConditionsAtWork
            // 
            this.txtConditionsAtWork.Location = new System.Drawing.Point(27, 1774);
            this.txtConditionsAtWork.Multiline = true;
            this.txtConditionsAtWork.Name = "txtConditionsAtWork";
            this.txtConditionsAtWork.Size = new System.Drawing.Size(774, 80);
            this.txtConditionsAtWork.TabIndex = 33;
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(22, 1660);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(700, 50);
            this.label27.TabIndex = 32;
            this.label27.Text = "Work-related symptoms";
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(22, 1710);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(618, 61);
            this.label28.TabIndex = 30;
            this.label28.Text = "6. a) Are there exposures or conditions at work that make your breathing worse? ";
            // 
            // panelWheezingSub
            // 
            this.panelWheezingSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelWheezingSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWheezingSub.Controls.Add(this.rbtnsPersistentWheezing);
            this.panelWheezingSub.Controls.Add(this.label24);
            this.panelWheezingSub.Location = new System.Drawing.Point(27, 1457);
            this.panelWheezingSub.Name = "panelWheezingSub";
            this.panelWheezingSub.Size = new System.Drawing.Size(774, 121);
            this.panelWheezingSub.TabIndex = 29;
            // 
            // rbtnsPersistentWheezing
            // 
            this.rbtnsPersistentWheezing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsPersistentWheezing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsPersistentWheezing.Location = new System.Drawing.Point(600, 29);
            this.rbtnsPersistentWheezing.Name = "rbtnsPersistentWheezing";
            this.rbtnsPersistentWheezing.Size = new System.Drawing.Size(169, 28);
            this.rbtnsPersistentWheezing.TabIndex = 135;
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(22, 29);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(591, 83);
            this.label24.TabIndex = 5;
            this.label24.Text = "5. b) In the last 12 months, have you had persistent (for more than a week) wheez" +
    "ing or whistling in the chest when you did not have a cold?";
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(22, 1358);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(700, 35);
            this.label25.TabIndex = 28;
            this.label25.Text = "Respiratory symptoms (wheeze)";
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(22, 1396);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(618, 70);
            this.label26.TabIndex = 26;
            this.label26.Text = "5. a) Does your chest ever sound wheezing or whistling?";
            // 
            // panelShortnessOfBreathSub
            // 
            this.panelShortnessOfBreathSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelShortnessOfBreathSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelShortnessOfBreathSub.Controls.Add(this.rbtnsStopForBreath);
            this.panelShortnessOfBreathSub.Controls.Add(this.rbtnsWalkSlowerThanPeople);
            this.panelShortnessOfBreathSub.Controls.Add(this.label20);
            this.panelShortnessOfBreathSub.Controls.Add(this.label21);
            this.panelShortnessOfBreathSub.Location = new System.Drawing.Point(27, 1141);
            this.panelShortnessOfBreathSub.Name = "panelShortnessOfBreathSub";
            this.panelShortnessOfBreathSub.Size = new System.Drawing.Size(781, 161);
            this.panelShortnessOfBreathSub.TabIndex = 25;
            // 
            // rbtnsStopForBreath
            // 
            this.rbtnsStopForBreath.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsStopForBreath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsStopForBreath.Location = new System.Drawing.Point(605, 97);
            this.rbtnsStopForBreath.Name = "rbtnsStopForBreath";
            this.rbtnsStopForBreath.Size = new System.Drawing.Size(169, 28);
            this.rbtnsStopForBreath.TabIndex = 135;
            // 
            // rbtnsWalkSlowerThanPeople
            // 
            this.rbtnsWalkSlowerThanPeople.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsWalkSlowerThanPeople.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsWalkSlowerThanPeople.Location = new System.Drawing.Point(605, 29);
            this.rbtnsWalkSlowerThanPeople.Name = "rbtnsWalkSlowerThanPeople";
            this.rbtnsWalkSlowerThanPeople.Size = new System.Drawing.Size(169, 28);
            this.rbtnsWalkSlowerThanPeople.TabIndex = 134;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(22, 97);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(568, 65);
            this.label20.TabIndex = 7;
            this.label20.Text = "4. c) Do you ever have to stop for breath when walking at your own pace on level" +
    " ground?";
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(22, 29);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(591, 54);
            this.label21.TabIndex = 5;
            this.label21.Text = "4.b) Do you have to walk slower than people of your age on level ground because " +
    "of shortness of breath? ";
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(22, 1037);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(700, 32);
            this.label22.TabIndex = 24;
            this.label22.Text = "Respiratory symptoms (shortness of breath)";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(22, 1080);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(618, 70);
            this.label23.TabIndex = 22;
            this.label23.Text = "4.a) Are you troubled by shortness of breath when hurrying on level ground or wal" +
    "king up a slight hill? ";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(26, 762);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(566, 53);
            this.label15.TabIndex = 20;
            this.label15.Text = "3. b) During the past 12 months, have you brought up phlegm from your chest on ge" +
    "tting up or first thing in the morning?";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(27, 656);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(700, 30);
            this.label16.TabIndex = 19;
            this.label16.Text = "Respiratory symptoms (phlegm)";
            // 
            // panelPhlegmSub
            // 
            this.panelPhlegmSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelPhlegmSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPhlegmSub.Controls.Add(this.numText_NumBroughtUpPhlegmYears);
            this.panelPhlegmSub.Controls.Add(this.rbtnsBroughtUpPhlegmMostDays);
            this.panelPhlegmSub.Controls.Add(this.label17);
            this.panelPhlegmSub.Controls.Add(this.label18);
            this.panelPhlegmSub.Location = new System.Drawing.Point(27, 822);
            this.panelPhlegmSub.Name = "panelPhlegmSub";
            this.panelPhlegmSub.Size = new System.Drawing.Size(781, 144);
            this.panelPhlegmSub.TabIndex = 18;
            // 
            // numText_NumBroughtUpPhlegmYears
            // 
            this.numText_NumBroughtUpPhlegmYears.Location = new System.Drawing.Point(601, 97);
            this.numText_NumBroughtUpPhlegmYears.Name = "numText_NumBroughtUpPhlegmYears";
            this.numText_NumBroughtUpPhlegmYears.NumericValue = null;
            this.numText_NumBroughtUpPhlegmYears.Size = new System.Drawing.Size(116, 23);
            this.numText_NumBroughtUpPhlegmYears.TabIndex = 131;
            // 
            // rbtnsBroughtUpPhlegmMostDays
            // 
            this.rbtnsBroughtUpPhlegmMostDays.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsBroughtUpPhlegmMostDays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsBroughtUpPhlegmMostDays.Location = new System.Drawing.Point(601, 29);
            this.rbtnsBroughtUpPhlegmMostDays.Name = "rbtnsBroughtUpPhlegmMostDays";
            this.rbtnsBroughtUpPhlegmMostDays.Size = new System.Drawing.Size(169, 28);
            this.rbtnsBroughtUpPhlegmMostDays.TabIndex = 130;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(22, 97);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(476, 45);
            this.label17.TabIndex = 7;
            this.label17.Text = "3. d) For how many years have you brought up phlegm like this?";
            // 
            // label18
            // 
            this.label18.AutoEllipsis = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(22, 29);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(600, 54);
            this.label18.TabIndex = 5;
            this.label18.Text = "3. c) Have you brought up phlegm like this on most days for three months or more " +
    "during the year?";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(27, 695);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(593, 70);
            this.label19.TabIndex = 16;
            this.label19.Text = "3. a) During the past 12 months, have you brought up phlegm from your chest apart" +
    " from colds?";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(26, 376);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(751, 31);
            this.label10.TabIndex = 15;
            this.label10.Text = "Respiratory symptoms (cough)";
            // 
            // panelCoughSub
            // 
            this.panelCoughSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelCoughSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCoughSub.Controls.Add(this.numText_NumHaveCoughYears);
            this.panelCoughSub.Controls.Add(this.rbtnsHaveCoughMostDays);
            this.panelCoughSub.Controls.Add(this.label12);
            this.panelCoughSub.Controls.Add(this.label13);
            this.panelCoughSub.Location = new System.Drawing.Point(28, 476);
            this.panelCoughSub.Name = "panelCoughSub";
            this.panelCoughSub.Size = new System.Drawing.Size(773, 146);
            this.panelCoughSub.TabIndex = 14;
            // 
            // numText_NumHaveCoughYears
            // 
            this.numText_NumHaveCoughYears.Location = new System.Drawing.Point(604, 86);
            this.numText_NumHaveCoughYears.Name = "numText_NumHaveCoughYears";
            this.numText_NumHaveCoughYears.NumericValue = null;
            this.numText_NumHaveCoughYears.Size = new System.Drawing.Size(116, 23);
            this.numText_NumHaveCoughYears.TabIndex = 129;
            // 
            // rbtnsHaveCoughMostDays
            // 
            this.rbtnsHaveCoughMostDays.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsHaveCoughMostDays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsHaveCoughMostDays.Location = new System.Drawing.Point(600, 29);
            this.rbtnsHaveCoughMostDays.Name = "rbtnsHaveCoughMostDays";
            this.rbtnsHaveCoughMostDays.Size = new System.Drawing.Size(169, 28);
            this.rbtnsHaveCoughMostDays.TabIndex = 128;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(22, 86);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(443, 24);
            this.label12.TabIndex = 7;
            this.label12.Text = "2. c) For how many years have you had this cough?";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(22, 29);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(587, 54);
            this.label13.TabIndex = 5;
            this.label13.Text = "2. b) Have you had this cough on most days for three months or more during the p" +
    "ast  12 months?";
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(24, 419);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(568, 59);
            this.label14.TabIndex = 12;
            this.label14.Text = "2.a) During the past 12 months, have you had a cough apart from colds?";
            // 
            // panelAsthmaSub
            // 
            this.panelAsthmaSub.BackColor = System.Drawing.Color.Cornsilk;
            this.panelAsthmaSub.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAsthmaSub.Controls.Add(this.rbtnsUseAsthmaInhaler);
            this.panelAsthmaSub.Controls.Add(this.rbtnsPrescribedAsthmaMedication);
            this.panelAsthmaSub.Controls.Add(this.rbtnsStillHaveAsthma);
            this.panelAsthmaSub.Controls.Add(this.rbtnsDiagnosedByDoctor);
            this.panelAsthmaSub.Controls.Add(this.label4);
            this.panelAsthmaSub.Controls.Add(this.label2);
            this.panelAsthmaSub.Controls.Add(this.label6);
            this.panelAsthmaSub.Controls.Add(this.label8);
            this.panelAsthmaSub.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAsthmaSub.Location = new System.Drawing.Point(31, 87);
            this.panelAsthmaSub.Name = "panelAsthmaSub";
            this.panelAsthmaSub.Size = new System.Drawing.Size(770, 224);
            this.panelAsthmaSub.TabIndex = 9;
            // 
            // rbtnsUseAsthmaInhaler
            // 
            this.rbtnsUseAsthmaInhaler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsUseAsthmaInhaler.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsUseAsthmaInhaler.Location = new System.Drawing.Point(592, 166);
            this.rbtnsUseAsthmaInhaler.Name = "rbtnsUseAsthmaInhaler";
            this.rbtnsUseAsthmaInhaler.Size = new System.Drawing.Size(169, 28);
            this.rbtnsUseAsthmaInhaler.TabIndex = 134;
            // 
            // rbtnsPrescribedAsthmaMedication
            // 
            this.rbtnsPrescribedAsthmaMedication.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsPrescribedAsthmaMedication.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsPrescribedAsthmaMedication.Location = new System.Drawing.Point(592, 106);
            this.rbtnsPrescribedAsthmaMedication.Name = "rbtnsPrescribedAsthmaMedication";
            this.rbtnsPrescribedAsthmaMedication.Size = new System.Drawing.Size(169, 28);
            this.rbtnsPrescribedAsthmaMedication.TabIndex = 133;
            // 
            // rbtnsStillHaveAsthma
            // 
            this.rbtnsStillHaveAsthma.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsStillHaveAsthma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsStillHaveAsthma.Location = new System.Drawing.Point(592, 67);
            this.rbtnsStillHaveAsthma.Name = "rbtnsStillHaveAsthma";
            this.rbtnsStillHaveAsthma.Size = new System.Drawing.Size(169, 28);
            this.rbtnsStillHaveAsthma.TabIndex = 132;
            // 
            // rbtnsDiagnosedByDoctor
            // 
            this.rbtnsDiagnosedByDoctor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbtnsDiagnosedByDoctor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtnsDiagnosedByDoctor.Location = new System.Drawing.Point(592, 10);
            this.rbtnsDiagnosedByDoctor.Name = "rbtnsDiagnosedByDoctor";
            this.rbtnsDiagnosedByDoctor.Size = new System.Drawing.Size(169, 28);
            this.rbtnsDiagnosedByDoctor.TabIndex = 131;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(22, 166);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(650, 53);
            this.label4.TabIndex = 11;
            this.label4.Text = "d) Do/did you take medication or use an inhaler for asthma?";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(22, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(650, 48);
            this.label2.TabIndex = 9;
            this.label2.Text = "c) Has a doctor ever prescribed asthma medication for you? ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(22, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(191, 24);
            this.label6.TabIndex = 7;
            this.label6.Text = "b) Do you still have it?";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(22, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(663, 50);
            this.label8.TabIndex = 5;
            this.label8.Text = "a) Was it diagnosed by a doctor or other health professional?";
            // 
            // lblHadAsthma
            // 
            this.lblHadAsthma.AutoSize = true;
            this.lblHadAsthma.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHadAsthma.Location = new System.Drawing.Point(24, 44);
            this.lblHadAsthma.Name = "lblHadAsthma";
            this.lblHadAsthma.Size = new System.Drawing.Size(264, 24);
            this.lblHadAsthma.TabIndex = 7;
            this.lblHadAsthma.Text = "1. Have you ever had asthma?";
            // 
            // lblAsthma
            // 
            this.lblAsthma.AutoSize = true;
            this.lblAsthma.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAsthma.Location = new System.Drawing.Point(23, 19);
            this.lblAsthma.Name = "lblAsthma";
            this.lblAsthma.Size = new System.Drawing.Size(90, 25);
            this.lblAsthma.TabIndex = 6;
            this.lblAsthma.Text = "Asthma";
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastUpdated.AutoSize = true;
            this.lblLastUpdated.Location = new System.Drawing.Point(778, 40);
            this.lblLastUpdated.Name = "lblLastUpdated";
            this.lblLastUpdated.Size = new System.Drawing.Size(91, 18);
            this.lblLastUpdated.TabIndex = 21;
            this.lblLastUpdated.Text = "Not Defined";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(590, 40);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(156, 19);
            this.label11.TabIndex = 20;
            this.label11.Text = "Date Last Updated:";
            // 
            // lblDateCreated
            // 
            this.lblDateCreated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDateCreated.AutoSize = true;
            this.lblDateCreated.Location = new System.Drawing.Point(778, 13);
            this.lblDateCreated.Name = "lblDateCreated";
            this.lblDateCreated.Size = new System.Drawing.Size(91, 18);
            this.lblDateCreated.TabIndex = 18;
            this.lblDateCreated.Text = "Not Defined";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(590, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(114, 19);
            this.label7.TabIndex = 17;
            this.label7.Text = "Date Created:";
            // 
            // lblParticipantId
            // 
            this.lblParticipantId.AutoSize = true;
            this.lblParticipantId.Location = new System.Drawing.Point(140, 13);
            this.lblParticipantId.Name = "lblParticipantId";
            this.lblParticipantId.Size = new System.Drawing.Size(91, 18);
            this.lblParticipantId.TabIndex = 16;
            this.lblParticipantId.Text = "Not Defined";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 19);
            this.label5.TabIndex = 15;
            this.label5.Text = "Participant ID:";
            // 
            // lblPatientName
            // 
            this.lblPatientName.AutoSize = true;
            this.lblPatientName.Location = new System.Drawing.Point(140, 40);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Size = new System.Drawing.Size(91, 18);
            this.lblPatientName.TabIndex = 14;
            this.lblPatientName.Text = "Not Defined";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 19);
            this.label1.TabIndex = 13;
            this.label1.Text = "Name:";
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExit.Location = new System.Drawing.Point(789, 538);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(94, 30);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(392, 538);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(126, 30);
            this.btnSave.TabIndex = 25;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(657, 538);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(126, 30);
            this.btnPrint.TabIndex = 26;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrintPreview.Location = new System.Drawing.Point(525, 538);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(126, 30);
            this.btnPrintPreview.TabIndex = 27;
            this.btnPrintPreview.Text = "Print Preview";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // maskedDateTimeTextBox_DateToBeCompleted
            // 
            this.maskedDateTimeTextBox_DateToBeCompleted.DisplayName = "Date to be Completed";
            this.maskedDateTimeTextBox_DateToBeCompleted.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedDateTimeTextBox_DateToBeCompleted.Location = new System.Drawing.Point(775, 91);
            this.maskedDateTimeTextBox_DateToBeCompleted.Mask = "00/00/2000";
            this.maskedDateTimeTextBox_DateToBeCompleted.Name = "maskedDateTimeTextBox_DateToBeCompleted";
            this.maskedDateTimeTextBox_DateToBeCompleted.Size = new System.Drawing.Size(94, 29);
            this.maskedDateTimeTextBox_DateToBeCompleted.TabIndex = 31;
            this.maskedDateTimeTextBox_DateToBeCompleted.ValidatingType = typeof(System.DateTime);
            // 
            // label_DateToBeCompleted
            // 
            this.label_DateToBeCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DateToBeCompleted.AutoSize = true;
            this.label_DateToBeCompleted.Location = new System.Drawing.Point(590, 94);
            this.label_DateToBeCompleted.Name = "label_DateToBeCompleted";
            this.label_DateToBeCompleted.Size = new System.Drawing.Size(179, 19);
            this.label_DateToBeCompleted.TabIndex = 30;
            this.label_DateToBeCompleted.Text = "Date to be Completed:";
            // 
            // labelValue_DateCompleted
            // 
            this.labelValue_DateCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelValue_DateCompleted.AutoSize = true;
            this.labelValue_DateCompleted.Location = new System.Drawing.Point(778, 67);
            this.labelValue_DateCompleted.Name = "labelValue_DateCompleted";
            this.labelValue_DateCompleted.Size = new System.Drawing.Size(91, 18);
            this.labelValue_DateCompleted.TabIndex = 32;
            this.labelValue_DateCompleted.Text = "Not Defined";
            // 
            // label_DateCompleted
            // 
            this.label_DateCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DateCompleted.AutoSize = true;
            this.label_DateCompleted.Location = new System.Drawing.Point(590, 67);
            this.label_DateCompleted.Name = "label_DateCompleted";
            this.label_DateCompleted.Size = new System.Drawing.Size(137, 19);
            this.label_DateCompleted.TabIndex = 33;
            this.label_DateCompleted.Text = "Date Completed:";
            // 
            // QuestionnaireDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 576);
            this.Controls.Add(this.label_DateCompleted);
            this.Controls.Add(this.labelValue_DateCompleted);
            this.Controls.Add(this.maskedDateTimeTextBox_DateToBeCompleted);
            this.Controls.Add(this.label_DateToBeCompleted);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblLastUpdated);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lblDateCreated);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblParticipantId);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblPatientName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxQuestionnaireDetails);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "QuestionnaireDetailsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Questionnaire Details";
            this.groupBoxQuestionnaireDetails.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panelCurrentJobSub.ResumeLayout(false);
            this.panelCurrentJobSub.PerformLayout();
            this.panelFoundrySub.ResumeLayout(false);
            this.panelFoundrySub.PerformLayout();
            this.panelWeldingSub.ResumeLayout(false);
            this.panelWeldingSub.PerformLayout();
            this.panelChemicalFumesSub.ResumeLayout(false);
            this.panelChemicalFumesSub.PerformLayout();
            this.panelOrganicDustSub.ResumeLayout(false);
            this.panelOrganicDustSub.PerformLayout();
            this.panelMineralDustSub.ResumeLayout(false);
            this.panelMineralDustSub.PerformLayout();
            this.panelWheezingSub.ResumeLayout(false);
            this.panelShortnessOfBreathSub.ResumeLayout(false);
            this.panelPhlegmSub.ResumeLayout(false);
            this.panelPhlegmSub.PerformLayout();
            this.panelCoughSub.ResumeLayout(false);
            this.panelCoughSub.PerformLayout();
            this.panelAsthmaSub.ResumeLayout(false);
            this.panelAsthmaSub.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Attaches the default schema to intervQuest, wraps it, stores the collaborators, builds
        /// the controls and then loads and displays the record. The record is modified in place, so
        /// the caller's IntervQuestionnaire receives the schema as well.
        /// </summary>
        protected QuestionnaireDetailsForm(IntervQuestionnaire intervQuest, PrintManager printManager, QuestFormsOptions questFormsOptions)
        {
            // The schema attached here is the category tree that LoadQuestionnaireFromControls
            // walks by index and that printing receives. Its layout must match the fixed positions
            // used further down.
            intervQuest.IntervPlanQuestSchema = IntervQuestionnaireSchema.DefaultIntervQuestSchema;
            ((IntervQuestionnaireSchema)IntervQuestionnaireSchema.DefaultIntervQuestSchema).MapToIntervPlanQuest(intervQuest, true);
            // The wrapper is built after the schema is attached, so it is created from the already
            // mapped record.
            _questionnaire = new Questionnaire(intervQuest);
            _printManager = printManager;
            _questFormsOptions = questFormsOptions;

            // Controls must exist before InitControlsAtRuntime writes values into them and hooks
            // their events.
            InitializeComponent();
            // Runs the database load and fills the controls. If loading fails, it closes the form
            // before any control is filled.
            InitControlsAtRuntime();
        }

        /// <summary>
        /// Creates the form, shows it modally and returns it after it closes, so the caller can
        /// read DatabaseWasModified.
        /// </summary>
        public static QuestionnaireDetailsForm OpenQuestionnaireDetailsForm(IntervQuestionnaire intervQuest, PrintManager printManager, QuestFormsOptions questFormsOptions)
        {
            QuestionnaireDetailsForm muestFormInstance = new QuestionnaireDetailsForm(intervQuest, printManager, questFormsOptions);
            // Blocks until the user exits. Because the form is closed by then, only non-UI state
            // such as DatabaseWasModified is meaningful on the returned object.
            muestFormInstance.ShowDialog();
            // The returned instance is already closed.
            return muestFormInstance;
        }

        /// <summary>
        /// Loads the questionnaire row into _questionnaire, refreshes participant data and copies
        /// every stored answer into its control. It then applies the gating rules once for all
        /// sections.
        /// </summary>
        protected void InitControlsAtRuntime()
        {
            try
            {
                // A Select through the DAO fills _questionnaire from the database. A false result
                // means the questionnaire could not be loaded.
                if (!QuestionnaireDao.SelectInsertUpdateQuestionnaire(this._questFormsOptions.DBConnectionOptions, this._questFormsOptions.DatabaseType, this._questionnaire, QuestionnaireDao.SelInsUpdQuestOperType.Select))
                {
                    CustomMessageBox.Show("The questionnaire could not be loaded", "Questionnaire could not be loaded",
                                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The user has already seen the message, so this throw exists only to jump to
                    // the catch below, which closes the form.
                    Base_Lib.ExceptionHandling.ExceptionProcessor.ThrowNoErrorMessageException();
                }

                // Refreshes the participant details from the admin database before the header
                // labels use them.
                this._questionnaire.IntervQuestionnaire.ParticipantInfo.SynchParticipantInfoWithAdminDB(this._questFormsOptions.DBConnectionOptions, this._questFormsOptions.DatabaseType, true);

            }
            catch (Exception ex)
            {
                // Any failure while loading closes the form with the exception and skips all
                // control filling below.
                this.Close(ex);
                return;
            }
            IntervQuestionnaireSchema intervQuestSchema = (IntervQuestionnaireSchema)this._questionnaire.IntervQuestionnaire.IntervPlanQuestSchema;
            IntervQuestionnaireCategorySchema intervQuestRootCategSchema = intervQuestSchema.RootCategorySchema;

            // Header labels show read-only participant and date information; none of them are read
            // back on save.
            this.lblParticipantId.Text = this._questionnaire.IntervQuestionnaire.ParticipantInfo.Id_Company.ToString();
            this.lblPatientName.Text = Settings.GenerateParticipantNameForInterForms(this._questionnaire.IntervQuestionnaire.ParticipantInfo);
            this.lblDateCreated.Text = this._questionnaire.IntervQuestionnaire.DateCreated_Short;
            this.lblLastUpdated.Text = this._questionnaire.IntervQuestionnaire.DateLastModified_Short;
            this.labelValue_DateCompleted.Text = this._questionnaire.IntervQuestionnaire.DateCompleted_Short;
            // The only editable header value; on save it is parsed back into DateToBeCompleted.
            this.maskedDateTimeTextBox_DateToBeCompleted.Text = this._questionnaire.IntervQuestionnaire.DateToBeCompleted_Short;

            // Each parent's value is assigned before its ValueChangedEvent handler is attached, so
            // loading the stored value does not go through YesNoRadioButton_ValueChangedEvent.
            rbtnsHaveAsthma.SelectedValue = _questionnaire.HadAsthma;
            // Only parent questions subscribe. Changing one of them re-runs the gating for its own
            // section.
            rbtnsHaveAsthma.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsDiagnosedByDoctor.SelectedValue = _questionnaire.DiagnosedByDoctor;
            rbtnsStillHaveAsthma.SelectedValue = _questionnaire.StillHaveAsthma;
            rbtnsPrescribedAsthmaMedication.SelectedValue = _questionnaire.PrescribedAasthmaMedication;
            rbtnsUseAsthmaInhaler.SelectedValue = _questionnaire.UseAsthmaInhaler;
            rbtnsHadCough.SelectedValue = _questionnaire.HaveCough;
            rbtnsHadCough.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsHaveCoughMostDays.SelectedValue = _questionnaire.HaveCoughMostDays;
            // Year counts come from the questionnaire through SetFromDBStringValue rather than
            // through NumericValue.
            numText_NumHaveCoughYears.SetFromDBStringValue(_questionnaire.HaveCoughYears);
            rbtnsBroughtUpPhlegm.SelectedValue = _questionnaire.BroughtUpPhlegm;
            rbtnsBroughtUpPhlegm.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsBroughtUpPhlegmInMorning.SelectedValue = _questionnaire.BroughtUpPhlegmInMorning;
            // Morning phlegm also subscribes, because it is the second gate for the phlegm
            // follow-ups.
            rbtnsBroughtUpPhlegmInMorning.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsBroughtUpPhlegmMostDays.SelectedValue = _questionnaire.BroughtUpPhlegmMostDays;
            numText_NumBroughtUpPhlegmYears.SetFromDBStringValue(_questionnaire.BroughtUpPhlegmYears);
            rbtnsShortnessOfBreath.SelectedValue = _questionnaire.ShortnessOfBreath;
            rbtnsShortnessOfBreath.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsWalkSlowerThanPeople.SelectedValue = _questionnaire.WalkSlow;
            rbtnsStopForBreath.SelectedValue = _questionnaire.StopForBreath;
            rbtnsSoundWheezing.SelectedValue = _questionnaire.ChestWheezing;
            rbtnsSoundWheezing.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsPersistentWheezing.SelectedValue = _questionnaire.PersistentWheezing;
            rbtnsConditionsAtWork.SelectedValue = _questionnaire.ExposureAtWork;
            rbtnsConditionsAtWork.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            // Free-text comments are copied straight into their text boxes.
            txtConditionsAtWork.Text = _questionnaire.ExposureAtWorkComment;
            // The doctor-visit question and the nine disease answers below have no subscription;
            // they are never enabled or disabled by another answer.
            rbtnsLungProblem.SelectedValue = _questionnaire.LungProblem;
            rbtnsAsbestosis.SelectedValue = _questionnaire.Asbestosis;
            rbtnsPneumonia.SelectedValue = _questionnaire.Pneumonia;
            rbtnsPulmonary.SelectedValue = _questionnaire.ChronicObstructivePulmonary;
            rbtnsTuberculosis.SelectedValue = _questionnaire.Tuberculosis;
            rbtnsSilicosis.SelectedValue = _questionnaire.Silicosis;
            rbtnsPneumoconiosis.SelectedValue = _questionnaire.Pneumoconiosis;
            rbtnsLungCancer.SelectedValue = _questionnaire.LungCancer;
            rbtnsChestInjury.SelectedValue = _questionnaire.ChestInjury;
            rbtnsChestSurgery.SelectedValue = _questionnaire.ChestSurgery;
            txtLungDiseaseOther.Text = _questionnaire.OthersDisease;
            rbtnsPillsForProblem.SelectedValue = _questionnaire.TreatmentLungProblem;
            // The treatment question gates only the treatment comment box.
            rbtnsPillsForProblem.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            txtPillsForProblem.Text = _questionnaire.TreatmentLungProblemComment;
            rbtnsRegularlyExposed.SelectedValue = _questionnaire.ExposedMineralDusts;
            rbtnsRegularlyExposed.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsKindOfDust.SelectedValue = _questionnaire.CurrentlyExposedKindOfDust;
            numText_NumYearsExposed.SetFromDBStringValue(_questionnaire.KindOfDustYearsExposed);
            rbtnsOrganicDust.SelectedValue = _questionnaire.ExposedOrganicDust;
            rbtnsOrganicDust.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsKindOrganicDust.SelectedValue = _questionnaire.CurrentlyExposedOrganicDust;
            numText_NumYearsKindOrganicDust.SetFromDBStringValue(_questionnaire.KindOfOrganicDustYearsExposed);
            rbtnsExposedToChemicalFumes.SelectedValue = _questionnaire.ChemicalFumes;
            rbtnsExposedToChemicalFumes.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsCurrentlyExposedToChemicalFumes.SelectedValue = _questionnaire.CurrentlyExposedChemicalFumes;
            numText_NumExposedChemical.SetFromDBStringValue(_questionnaire.ChemicalFumesYearsExposed);
            rbtnsWelding.SelectedValue = _questionnaire.DoneWelding;
            rbtnsWelding.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsDoingWelding.SelectedValue = _questionnaire.DoingWelding;
            numText_NumYearsWelding.SetFromDBStringValue(_questionnaire.DoneWeldingYears);
            rbtnsWorkFoundry.SelectedValue = _questionnaire.WorkedInFoundry;
            rbtnsWorkFoundry.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            // The foundry question has no radio follow-up; it gates only the years box.
            numText_NumYearsFoundry.SetFromDBStringValue(_questionnaire.WorkedInFoundryYears);
            txtCurrentJob.Text = _questionnaire.CurrentJob;
            rbtnsCurrentlyExposed.SelectedValue = _questionnaire.ExposedGasesAtWork;
            rbtnsCurrentlyExposed.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            rbtnsWearRespirator.SelectedValue = _questionnaire.WearRespiratorAtWork;
            rbtnsSafetyProgram.SelectedValue = _questionnaire.RespiratorProgramAtWork;
            rbtnsParticipateProgram.SelectedValue = _questionnaire.ParticipateProgram;
            txtJobSafetyComment.Text = _questionnaire.ParticipateProgramComment;
            rbtnsSmokedCigarettes.SelectedValue = _questionnaire.SmokedCigarettes;
            rbtnsSmokedCigarettes.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            numText_AgeWhenStartedSmoking.SetFromDBStringValue(_questionnaire.AgeStartedSmokingCigarettes);
            rbtnsCurrentlySmoke.SelectedValue = _questionnaire.CurrentlySmokeCigarettes;
            rbtnsCurrentlySmoke.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;
            numText_AgeWhenQuitSmoking.SetFromDBStringValue(_questionnaire.AgeQuitSmokingCigarettes);
            numText_NumYearsSmoked.SetFromDBStringValue(_questionnaire.YearsSmoked);
            numText_NumSmokedPerDay.SetFromDBStringValue(_questionnaire.CigarettesPerDay);
            rbtnsSmokeCessation.SelectedValue = _questionnaire.SmokingCessationProgram;
            rbtnsSmokeCessation.ValueChangedEvent += YesNoRadioButton_ValueChangedEvent;

            // Runs every gating rule once. Follow-up values stored under a parent that is not Yes
            // are cleared and their controls disabled, so the form opens consistent with what a
            // save would store.
            ConfigurQuestControls();
        }

        /// <summary>
        /// Read by the caller after the dialog closes; true means at least one Save in this session
        /// succeeded.
        /// </summary>
        public bool DatabaseWasModified
        {
            get { return this._databaseWasModified; }
        }

        /// <summary>
        /// Shared handler for every subscribed parent control; passes the sender along, so only
        /// that control's section is re-checked.
        /// </summary>
        private void YesNoRadioButton_ValueChangedEvent(YesNoUnknownRadioButtons yesNoUnknownRadioButtons)
        {
            ConfigurQuestControlsOnYesNoRadioButtonChanged(yesNoUnknownRadioButtons);
        }

        #region Control Events

        /// <summary>
        /// Closes without saving; unsaved edits in the controls are discarded.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        #endregion Control Events

        /// <summary>
        /// Passing null selects every section in the routine below.
        /// </summary>
        private void ConfigurQuestControls() { ConfigurQuestControlsOnYesNoRadioButtonChanged(null); }

        /// <summary>
        /// Gating rules for the follow-up questions. A null argument runs every section; otherwise
        /// only the section whose parent matches the argument runs. In each section a parent value
        /// of Yes enables the children; any other value disables them and resets them to
        /// DefaultNullValue or empty text.
        /// </summary>
        private void ConfigurQuestControlsOnYesNoRadioButtonChanged(YesNoUnknownRadioButtons yesNoUnknownRadioButtons)
        {
            // Reused by every section; each section sets it before use.
            bool b;

            // Asthma: the four sub-questions depend on rbtnsHaveAsthma alone.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsHaveAsthma))
            {
                if (this.rbtnsHaveAsthma.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    // Not Yes (No, unknown or unanswered) wipes the sub-answers, so stale answers
                    // do not survive a change of the parent.
                    b = false;
                    this.rbtnsDiagnosedByDoctor.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.rbtnsStillHaveAsthma.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.rbtnsPrescribedAsthmaMedication.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.rbtnsUseAsthmaInhaler.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                }
                // The enable state is applied in both branches, so switching back to Yes
                // re-enables the controls, which stay empty.
                this.rbtnsDiagnosedByDoctor.Enabled = b;
                this.rbtnsStillHaveAsthma.Enabled = b;
                this.rbtnsPrescribedAsthmaMedication.Enabled = b;
                this.rbtnsUseAsthmaInhaler.Enabled = b;
            }
     
            // Cough: gates the most-days answer and the years box.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsHadCough))
            {
                if (this.rbtnsHadCough.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsHaveCoughMostDays.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    // Numeric boxes are cleared through Text rather than NumericValue.
                    this.numText_NumHaveCoughYears.Text = "";
                }
                this.rbtnsHaveCoughMostDays.Enabled = b;
                this.numText_NumHaveCoughYears.Enabled = b;
            }

            // Phlegm runs when either of its two parents changes, because both feed one condition.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsBroughtUpPhlegm) || (yesNoUnknownRadioButtons == this.rbtnsBroughtUpPhlegmInMorning))
            {
                // OR of the two parents. For example, Yes for the past 12 months and No for the
                // morning still enables the follow-ups; the follow-ups are cleared only when
                // neither answer is Yes.
                if ((this.rbtnsBroughtUpPhlegm.SelectedValue == YesNoValue.Yes) || (this.rbtnsBroughtUpPhlegmInMorning.SelectedValue == YesNoValue.Yes))
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsBroughtUpPhlegmMostDays.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.numText_NumBroughtUpPhlegmYears.Text = "";
                }
                this.rbtnsBroughtUpPhlegmMostDays.Enabled = b;
                this.numText_NumBroughtUpPhlegmYears.Enabled = b;
            }

            // Shortness of breath: gates walking slower and stopping for breath.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsShortnessOfBreath))
            {
                if (this.rbtnsShortnessOfBreath.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsWalkSlowerThanPeople.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.rbtnsStopForBreath.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                }
                this.rbtnsWalkSlowerThanPeople.Enabled = b;
                this.rbtnsStopForBreath.Enabled = b;
            }

            // Wheezing: gates only the persistent-wheezing answer.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsSoundWheezing))
            {
                if (this.rbtnsSoundWheezing.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsPersistentWheezing.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                }
                this.rbtnsPersistentWheezing.Enabled = b;
            }

            // Work conditions: gates only the comment box, which is emptied when the answer is not
            // Yes.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsConditionsAtWork))
            {
                if (this.rbtnsConditionsAtWork.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.txtConditionsAtWork.Text = "";
                }
                this.txtConditionsAtWork.Enabled = b;
            }


            // Treatment for lung problems: gates only its comment box.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsPillsForProblem))
            {
                if (this.rbtnsPillsForProblem.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.txtPillsForProblem.Text = "";
                }
                this.txtPillsForProblem.Enabled = b;
            }

            // Mineral dust: gates the current-exposure answer and the years box.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsRegularlyExposed))
            {
                if (this.rbtnsRegularlyExposed.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsKindOfDust.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.numText_NumYearsExposed.Text = "";
                }
                this.rbtnsKindOfDust.Enabled = b;
                this.numText_NumYearsExposed.Enabled = b;
            }

            // Organic dust: same pattern as mineral dust.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsOrganicDust))
            {
                if (this.rbtnsOrganicDust.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsKindOrganicDust.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.numText_NumYearsKindOrganicDust.Text = "";
                }
                this.rbtnsKindOrganicDust.Enabled = b;
                this.numText_NumYearsKindOrganicDust.Enabled = b;
            }

            // Chemical fumes: same pattern, with its own current-exposure answer and years box.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsExposedToChemicalFumes))
            {
                if (this.rbtnsExposedToChemicalFumes.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsCurrentlyExposedToChemicalFumes.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.numText_NumExposedChemical.Text = "";
                }
                this.rbtnsCurrentlyExposedToChemicalFumes.Enabled = b;
                this.numText_NumExposedChemical.Enabled = b;
            }

            // Welding: gates current welding and the years of welding.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsWelding))
            {
                if (this.rbtnsWelding.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsDoingWelding.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.numText_NumYearsWelding.Text = "";
                }
                this.rbtnsDoingWelding.Enabled = b;
                this.numText_NumYearsWelding.Enabled = b;
            }

            // Foundry and similar jobs: gates only the years box.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsWorkFoundry))
            {
                if (this.rbtnsWorkFoundry.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.numText_NumYearsFoundry.Text = "";
                }
                this.numText_NumYearsFoundry.Enabled = b;
            }

            // Current exposure at work: gates the respirator, safety program and participation
            // answers and the safety comment.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsCurrentlyExposed))
            {
                if (this.rbtnsCurrentlyExposed.SelectedValue == YesNoValue.Yes)
                    b = true;
                else
                {
                    b = false;
                    this.rbtnsWearRespirator.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.rbtnsSafetyProgram.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.rbtnsParticipateProgram.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                    this.txtJobSafetyComment.Text = "";
                }
                this.rbtnsWearRespirator.Enabled = b;
                this.rbtnsSafetyProgram.Enabled = b;
                this.rbtnsParticipateProgram.Enabled = b;
                this.txtJobSafetyComment.Enabled = b;
            }

            // Smoking has two levels, so this block runs for either parent and then decides inside
            // which inner rules apply.
            if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsSmokedCigarettes) || (yesNoUnknownRadioButtons == this.rbtnsCurrentlySmoke))
            {
			    // Outer rule: the whole smoking block depends on having smoked.
			    if ((yesNoUnknownRadioButtons == null) || (yesNoUnknownRadioButtons == this.rbtnsSmokedCigarettes))
				{
					if (rbtnsSmokedCigarettes.SelectedValue == YesNoValue.Yes)
						b = true;
					else
					{
						// Not Yes clears every smoking answer, including the current-smoking
						// answer, which is itself the parent of the quit age.
						b = false;
                        this.numText_AgeWhenStartedSmoking.Text = "";
                        this.rbtnsCurrentlySmoke.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
                        this.numText_AgeWhenQuitSmoking.Text = "";
                        this.numText_NumYearsSmoked.Text = "";
                        this.numText_NumSmokedPerDay.Text = "";
						this.rbtnsSmokeCessation.SelectedValue = YesNoUnknownRadioButtons.DefaultNullValue;
					}
					// When the trigger is rbtnsSmokedCigarettes alone, only this inner block runs,
					// so the quit-age box takes the enabled state of the outer answer until the
					// current-smoking rule runs again.
					this.numText_AgeWhenStartedSmoking.Enabled = b;
					this.rbtnsCurrentlySmoke.Enabled = b;
                    this.numText_AgeWhenQuitSmoking.Enabled = b;
					this.numText_NumYearsSmoked.Enabled = b;
					this.numText_NumSmokedPerDay.Enabled = b;
					this.rbtnsSmokeCessation.Enabled = b;
				}
				
				// Inner rule. It runs on a full pass, where it follows the outer rule, or when
				// rbtnsCurrentlySmoke itself changes.
				if((yesNoUnknownRadioButtons==null) || (yesNoUnknownRadioButtons == this.rbtnsCurrentlySmoke))
				{
					// Only an explicit No enables the quit age; Yes, unknown or unanswered disable
					// and clear it. For example, smoked Yes with currently smoking Yes leaves the
					// quit age empty.
					if (this.rbtnsCurrentlySmoke.SelectedValue == YesNoValue.No)
						b = true;
					else
					{
						b = false;
                        this.numText_AgeWhenQuitSmoking.Text = "";
					}
                    this.numText_AgeWhenQuitSmoking.Enabled = b;
				}
            }
        }

       

        /// <summary>
        /// Copies the controls into the record, then runs an Update through the DAO. On a false
        /// result nothing is shown here, and the flag and the label stay unchanged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Must run before the Update, which writes whatever _questionnaire holds at that
            // point.
            this.LoadQuestionnaireFromControls();
           if(QuestionnaireDao.SelectInsertUpdateQuestionnaire(this._questFormsOptions.DBConnectionOptions, this._questFormsOptions.DatabaseType, this._questionnaire, QuestionnaireDao.SelInsUpdQuestOperType.Update))
            {
               // Tells the caller that the stored questionnaire changed.
               this._databaseWasModified = true;            
                // Shows the DateLastModified held by the record after the update, using the short
                // date format.
                this.lblLastUpdated.Text = _questionnaire.IntervQuestionnaire.DateLastModified.Value.ToShortDateString();
                CustomMessageBox.Show("Questionnaire was successfully updated.", "Questionnaire updated", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Turns a yes/no answer into the strings Yes and No. Any other value becomes an empty
        /// string, then the common category setter stores it.
        /// </summary>
        protected void SetYesNoCategoryValue(IntervPlanQuestCategorySchema categorySchema, YesNoValue yesNoValue)
        {
            string yesNoValueStr;
            // Only the two definite answers get a name; unknown or unanswered values share the
            // third branch.
            if (yesNoValue == YesNoValue.Yes)
                yesNoValueStr = "Yes";
            else if (yesNoValue == YesNoValue.No)
                yesNoValueStr = "No";
            else
                yesNoValueStr = "";

            SetCategoryValue(categorySchema, yesNoValueStr);
        }

        /// <summary>
        /// Stores one answer string on a schema category. A list-typed category gets the list item
        /// whose name matches the string; any other category gets the string as text.
        /// </summary>
        protected void SetCategoryValue(IntervPlanQuestCategorySchema categorySchema, string categoryValueStr)
        {
            CustomDataType dataType = categorySchema.ValueDataType;
            // Categories without a value type cannot hold an answer, so the call does nothing.
            if (categorySchema.ValueDataType == null)
                return;

            // The category's value object is cast to the questionnaire-specific type that exposes
            // ListItemValue and TextValue.
            IntervQuestionnaireCategory boLQuestCategoryValue = (IntervQuestionnaireCategory)categorySchema.IntervPlanQuestCategoryValue;
            if (dataType.IsListType)
            {
                // Linear search over the list items; the first name match wins, so a duplicate
                // name after it is never chosen.
                for (int i = 0; i < dataType.NumOfListItems; i++)
                {
                    CustomDataType.CustomListItem listItem = dataType.CustomListItems.GetItemAt(i);
                    // Case-insensitive comparison; for example, the string yes selects an item
                    // named Yes.
                    if (string.Compare(categoryValueStr, listItem.ListItemName, true) == 0)
                    {
                        boLQuestCategoryValue.ListItemValue = listItem;
                        return;
                    }
                }
                // No matching name, such as the string used for an unknown answer when the list
                // has no item with that name, falls back to the type's null list item rather than
                // leaving the old value.
                boLQuestCategoryValue.ListItemValue = dataType.NullListItem;
            }
            else
                boLQuestCategoryValue.TextValue = categoryValueStr;
        }

        /// <summary>
        /// Copies every control into the Questionnaire properties and mirrors each answer into the
        /// schema category tree, which printing reads. It walks the root categories by fixed index,
        /// so each index below must stay in step with the layout of the default schema. Follow-ups
        /// are taken from the controls only when their parent is Yes; otherwise they are reset,
        /// matching the gating rules.
        /// </summary>
        private void LoadQuestionnaireFromControls()
        {
            DateTime dateToBeCompleted;
            // Text that does not parse leaves the stored DateToBeCompleted unchanged instead of
            // clearing it.
            if (Base_Lib.HelperFunctions.TryParseDate(this.maskedDateTimeTextBox_DateToBeCompleted.Text, out dateToBeCompleted))
                this._questionnaire.IntervQuestionnaire.DateToBeCompleted = dateToBeCompleted;

            // Root of the category tree attached in the constructor; the indices 0 to 9 below
            // follow the order of the form's question sections.
            IntervQuestionnaireCategorySchema intervQuestRootCategSchema = (IntervQuestionnaireCategorySchema)this._questionnaire.IntervQuestionnaire.IntervPlanQuestSchema.RootCategorySchema;

            // Section 0, asthma: its first child holds the parent answer, and that child's
            // children hold the four sub-answers.
            IntervPlanQuestCategorySchema intervCategorySchema = intervQuestRootCategSchema[0];
            IntervPlanQuestCategorySchema intervCategorySubSchema = intervCategorySchema[0];

            this._questionnaire.HadAsthma = this.rbtnsHaveAsthma.SelectedValue;
            // The parent answer is stored on the section's first child, not on the section itself.
            this.SetYesNoCategoryValue(intervCategorySubSchema, _questionnaire.HadAsthma);
            // Sub-answers are read from the controls only under Yes. Otherwise they are forced
            // back to DefaultNullValue even if a control still holds a value.
            if (this._questionnaire.HadAsthma == YesNoValue.Yes)
            {
                this._questionnaire.DiagnosedByDoctor = this.rbtnsDiagnosedByDoctor.SelectedValue;
                this._questionnaire.StillHaveAsthma = this.rbtnsStillHaveAsthma.SelectedValue;
                this._questionnaire.PrescribedAasthmaMedication = this.rbtnsPrescribedAsthmaMedication.SelectedValue;
                this._questionnaire.UseAsthmaInhaler = this.rbtnsUseAsthmaInhaler.SelectedValue;
            }
            else
            {
                this._questionnaire.DiagnosedByDoctor = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.StillHaveAsthma = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.PrescribedAasthmaMedication = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.UseAsthmaInhaler = YesNoUnknownRadioButtons.DefaultNullValue;
            }

            // The sub-answers go to children 0 to 3 of the parent category, in the same order as
            // the controls on screen.
            SetYesNoCategoryValue(intervCategorySubSchema[0], _questionnaire.DiagnosedByDoctor);
            SetYesNoCategoryValue(intervCategorySubSchema[1], _questionnaire.StillHaveAsthma);
            SetYesNoCategoryValue(intervCategorySubSchema[2], _questionnaire.PrescribedAasthmaMedication);
            SetYesNoCategoryValue(intervCategorySubSchema[3], _questionnaire.UseAsthmaInhaler);


            // Section 1, cough: its first child holds the parent answer, child 0 of that holds the
            // most-days answer and child 1 holds the years.
            intervCategorySchema = intervQuestRootCategSchema[1];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.HaveCough = this.rbtnsHadCough.SelectedValue;               
            SetYesNoCategoryValue(intervCategorySubSchema, _questionnaire.HaveCough);

            if (this._questionnaire.HaveCough == YesNoValue.Yes)
            {
                this._questionnaire.HaveCoughMostDays = this.rbtnsHaveCoughMostDays.SelectedValue;
                // The numeric value is taken only under Yes; otherwise the years are set to null.
                this._questionnaire.HaveCoughYears = this.numText_NumHaveCoughYears.NumericValue;
            }
            else
            {
                this._questionnaire.HaveCoughMostDays = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.HaveCoughYears = null;
            }
            SetYesNoCategoryValue(intervCategorySubSchema[0], _questionnaire.HaveCoughMostDays);

            // The years are stored as text on a category through ToString.
            SetCategoryValue(intervCategorySubSchema[1], _questionnaire.HaveCoughYears.ToString());



            // Section 2, phlegm: children 0 and 1 hold the two parent answers.
            intervCategorySchema = intervQuestRootCategSchema[2];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.BroughtUpPhlegm = this.rbtnsBroughtUpPhlegm.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.BroughtUpPhlegm);
            // After this reassignment, the follow-ups below are stored under the morning-phlegm
            // category (child 1), not under child 0.
            intervCategorySubSchema = intervCategorySchema[1];
            this._questionnaire.BroughtUpPhlegmInMorning = this.rbtnsBroughtUpPhlegmInMorning.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.BroughtUpPhlegmInMorning);
            // Same OR rule as the gating: either parent being Yes keeps the follow-ups.
            if ((this._questionnaire.BroughtUpPhlegm == YesNoValue.Yes) || (this._questionnaire.BroughtUpPhlegmInMorning == YesNoValue.Yes))
            {
                this._questionnaire.BroughtUpPhlegmMostDays = this.rbtnsBroughtUpPhlegmMostDays.SelectedValue;
                this._questionnaire.BroughtUpPhlegmYears = this.numText_NumBroughtUpPhlegmYears.NumericValue;
            }
            else
            {
                this._questionnaire.BroughtUpPhlegmMostDays = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.BroughtUpPhlegmYears = null;
            }
            // Most-days and years become children 0 and 1 of the morning-phlegm category.
            SetYesNoCategoryValue(intervCategorySubSchema[0], _questionnaire.BroughtUpPhlegmMostDays);
            SetCategoryValue(intervCategorySubSchema[1], this._questionnaire.BroughtUpPhlegmYears.ToString());



            // Section 3, shortness of breath: children 0 and 1 of the parent category hold walking
            // slower and stopping for breath.
            intervCategorySchema = intervQuestRootCategSchema[3];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.ShortnessOfBreath = this.rbtnsShortnessOfBreath.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.ShortnessOfBreath);
            if (this._questionnaire.ShortnessOfBreath == YesNoValue.Yes)
            {
                this._questionnaire.WalkSlow = this.rbtnsWalkSlowerThanPeople.SelectedValue;
                this._questionnaire.StopForBreath = this.rbtnsStopForBreath.SelectedValue;
            }
            else
            {
                this._questionnaire.WalkSlow = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.StopForBreath = YesNoUnknownRadioButtons.DefaultNullValue;
            }
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.WalkSlow);
            SetYesNoCategoryValue(intervCategorySubSchema[1], this._questionnaire.StopForBreath);


            // Section 4, wheezing: a single follow-up at child 0.
            intervCategorySchema = intervQuestRootCategSchema[4];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.ChestWheezing = this.rbtnsSoundWheezing.SelectedValue;      
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.ChestWheezing);
            if (this._questionnaire.ChestWheezing == YesNoValue.Yes)
                this._questionnaire.PersistentWheezing = this.rbtnsPersistentWheezing.SelectedValue;
            else
                this._questionnaire.PersistentWheezing = YesNoUnknownRadioButtons.DefaultNullValue;
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.PersistentWheezing);



            // Section 5, work conditions: the comment is stored at child 0.
            intervCategorySchema = intervQuestRootCategSchema[5];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.ExposureAtWork = this.rbtnsConditionsAtWork.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.ExposureAtWork);
            // When the answer is not Yes, the comment is set to null before it reaches
            // SetCategoryValue.
            if (this._questionnaire.ExposureAtWork == YesNoValue.Yes)
                this._questionnaire.ExposureAtWorkComment = this.txtConditionsAtWork.Text;
            else
                this._questionnaire.ExposureAtWorkComment = null;
            SetCategoryValue(intervCategorySubSchema[0], this._questionnaire.ExposureAtWorkComment);



            // Section 6, existing lung disease, has three parts: child 0 is the doctor visit,
            // child 1 the disease list and child 2 the treatment.
            intervCategorySchema = intervQuestRootCategSchema[6];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.LungProblem = this.rbtnsLungProblem.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.LungProblem);
            // The nine disease answers and the other-disease text are not gated; they are always
            // copied as shown.
            intervCategorySubSchema = intervCategorySchema[1];
            this._questionnaire.Asbestosis = this.rbtnsAsbestosis.SelectedValue;
            this._questionnaire.Pneumonia = this.rbtnsPneumonia.SelectedValue;
            this._questionnaire.ChronicObstructivePulmonary = this.rbtnsPulmonary.SelectedValue;
            this._questionnaire.Tuberculosis = this.rbtnsTuberculosis.SelectedValue;
            this._questionnaire.Silicosis = this.rbtnsSilicosis.SelectedValue;
            this._questionnaire.Pneumoconiosis = this.rbtnsPneumoconiosis.SelectedValue;
            this._questionnaire.LungCancer = this.rbtnsLungCancer.SelectedValue;
            this._questionnaire.ChestInjury = this.rbtnsChestInjury.SelectedValue;
            this._questionnaire.ChestSurgery = this.rbtnsChestSurgery.SelectedValue;
            this._questionnaire.OthersDisease = this.txtLungDiseaseOther.Text;
            // Disease answers go to children 0 to 8 in screen order, from asbestosis to chest
            // surgery.
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.Asbestosis);
            SetYesNoCategoryValue(intervCategorySubSchema[1], this._questionnaire.Pneumonia);
            SetYesNoCategoryValue(intervCategorySubSchema[2], this._questionnaire.ChronicObstructivePulmonary);
            SetYesNoCategoryValue(intervCategorySubSchema[3], this._questionnaire.Tuberculosis);
            SetYesNoCategoryValue(intervCategorySubSchema[4], this._questionnaire.Silicosis);
            SetYesNoCategoryValue(intervCategorySubSchema[5], this._questionnaire.Pneumoconiosis);
            SetYesNoCategoryValue(intervCategorySubSchema[6], this._questionnaire.LungCancer);
            SetYesNoCategoryValue(intervCategorySubSchema[7], this._questionnaire.ChestInjury);
            SetYesNoCategoryValue(intervCategorySubSchema[8], this._questionnaire.ChestSurgery);
            // Child 9 holds the free-text other diseases.
            SetCategoryValue(intervCategorySubSchema[9], this._questionnaire.OthersDisease);

            // Child 2 is the treatment question, with its comment at its own child 0.
            intervCategorySubSchema = intervCategorySchema[2];
            this._questionnaire.TreatmentLungProblem = this.rbtnsPillsForProblem.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.TreatmentLungProblem);
            // When the treatment answer is not Yes, the comment is stored as an empty string.
            if (this._questionnaire.TreatmentLungProblem == YesNoValue.Yes)
                this._questionnaire.TreatmentLungProblemComment = this.txtPillsForProblem.Text;
            else
                this._questionnaire.TreatmentLungProblemComment = "";
            SetCategoryValue(intervCategorySubSchema[0], this._questionnaire.TreatmentLungProblemComment);


            // Section 7, occupational exposure: children 0 to 4 are mineral dust, organic dust,
            // chemical fumes, welding and foundry. Each has its current-exposure answer at child 0
            // and its years at child 1, except foundry.
            intervCategorySchema = intervQuestRootCategSchema[7];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.ExposedMineralDusts = this.rbtnsRegularlyExposed.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.ExposedMineralDusts);
            if (this._questionnaire.ExposedMineralDusts == YesNoValue.Yes)
            {
                this._questionnaire.CurrentlyExposedKindOfDust = this.rbtnsKindOfDust.SelectedValue;
                this._questionnaire.KindOfDustYearsExposed = this.numText_NumYearsExposed.NumericValue;
            }
            else
            {
                this._questionnaire.CurrentlyExposedKindOfDust = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.KindOfDustYearsExposed = null;
            }
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.CurrentlyExposedKindOfDust);
            SetCategoryValue(intervCategorySubSchema[1], this._questionnaire.KindOfDustYearsExposed.ToString());

            // Organic dust, child 1 of section 7, follows the same Yes-gated pattern as mineral
            // dust.
            intervCategorySubSchema = intervCategorySchema[1];
            this._questionnaire.ExposedOrganicDust = this.rbtnsOrganicDust.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.ExposedOrganicDust);
            if (this._questionnaire.ExposedOrganicDust == YesNoValue.Yes)
            {
                this._questionnaire.CurrentlyExposedOrganicDust = this.rbtnsKindOrganicDust.SelectedValue;
                this._questionnaire.KindOfOrganicDustYearsExposed = this.numText_NumYearsKindOrganicDust.NumericValue;
            }
            else
            {
                this._questionnaire.CurrentlyExposedOrganicDust = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.KindOfOrganicDustYearsExposed = null;
            }
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.CurrentlyExposedOrganicDust);
            SetCategoryValue(intervCategorySubSchema[1], this._questionnaire.KindOfOrganicDustYearsExposed.ToString());



            // Chemical fumes, child 2 of section 7.
            intervCategorySubSchema = intervCategorySchema[2];
            this._questionnaire.ChemicalFumes = this.rbtnsExposedToChemicalFumes.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.ChemicalFumes);
            if (this._questionnaire.ChemicalFumes == YesNoValue.Yes)
            {
                this._questionnaire.CurrentlyExposedChemicalFumes = this.rbtnsCurrentlyExposedToChemicalFumes.SelectedValue;
                this._questionnaire.ChemicalFumesYearsExposed = this.numText_NumExposedChemical.NumericValue;
            }
            else
            {
                this._questionnaire.CurrentlyExposedChemicalFumes = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.ChemicalFumesYearsExposed = null;
            }
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.CurrentlyExposedChemicalFumes);
            SetCategoryValue(intervCategorySubSchema[1], this._questionnaire.ChemicalFumesYearsExposed.ToString());

            // Welding, child 3 of section 7; current welding and the years are read only under
            // Yes.
            intervCategorySubSchema = intervCategorySchema[3];
            this._questionnaire.DoneWelding = this.rbtnsWelding.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.DoneWelding);
            if (this._questionnaire.DoneWelding == YesNoValue.Yes)
            {
                this._questionnaire.DoingWelding = this.rbtnsDoingWelding.SelectedValue;
                this._questionnaire.DoneWeldingYears = this.numText_NumYearsWelding.NumericValue;
            }
            else
            {
                this._questionnaire.DoingWelding = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.DoneWeldingYears = null;
            }
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.DoingWelding);
            SetCategoryValue(intervCategorySubSchema[1], this._questionnaire.DoneWeldingYears.ToString());

            // Foundry, child 4 of section 7, has no radio follow-up.
            intervCategorySubSchema = intervCategorySchema[4];
            this._questionnaire.WorkedInFoundry = this.rbtnsWorkFoundry.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.WorkedInFoundry);
            if (this._questionnaire.WorkedInFoundry == YesNoValue.Yes)
            {
                this._questionnaire.WorkedInFoundryYears = this.numText_NumYearsFoundry.NumericValue;
            }
            else
            {
                this._questionnaire.WorkedInFoundryYears = null;
            }
            // The foundry years are stored at child 0, since this category has no radio child
            // before them.
            SetCategoryValue(intervCategorySubSchema[0], this._questionnaire.WorkedInFoundryYears.ToString());


            // Section 8, current job: child 0 is the job text and child 1 the current-exposure
            // question.
            intervCategorySchema = intervQuestRootCategSchema[8];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.CurrentJob = this.txtCurrentJob.Text;
            // The job text is not gated and is stored as typed.
            SetCategoryValue(intervCategorySubSchema, this.txtCurrentJob.Text);

            // Current exposure gates the respirator, safety program and participation answers, and
            // the comment.
            intervCategorySubSchema = intervCategorySchema[1];
            this._questionnaire.ExposedGasesAtWork = this.rbtnsCurrentlyExposed.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.ExposedGasesAtWork);
            if (this._questionnaire.ExposedGasesAtWork == YesNoValue.Yes)
            {
                this._questionnaire.WearRespiratorAtWork = this.rbtnsWearRespirator.SelectedValue;
                this._questionnaire.RespiratorProgramAtWork = this.rbtnsSafetyProgram.SelectedValue;
                this._questionnaire.ParticipateProgram = this.rbtnsParticipateProgram.SelectedValue;
                this._questionnaire.ParticipateProgramComment = this.txtJobSafetyComment.Text;
            }
            else
            {
                this._questionnaire.WearRespiratorAtWork = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.RespiratorProgramAtWork = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.ParticipateProgram = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.ParticipateProgramComment = "";
            }
            SetYesNoCategoryValue(intervCategorySubSchema[0], this._questionnaire.WearRespiratorAtWork);
            SetYesNoCategoryValue(intervCategorySubSchema[1], this._questionnaire.RespiratorProgramAtWork);
            SetYesNoCategoryValue(intervCategorySubSchema[2], this._questionnaire.ParticipateProgram);
            // The safety comment sits one level deeper, under the participation category at child
            // 2.
            SetCategoryValue(intervCategorySubSchema[2][0], this._questionnaire.ParticipateProgramComment);

            // Section 9, smoking: its first child holds the smoked answer. Its children are the
            // start age, current smoking (with the quit age beneath it), years smoked, cigarettes
            // per day and the cessation program.
            intervCategorySchema = intervQuestRootCategSchema[9];
            intervCategorySubSchema = intervCategorySchema[0];
            this._questionnaire.SmokedCigarettes = this.rbtnsSmokedCigarettes.SelectedValue;
            SetYesNoCategoryValue(intervCategorySubSchema, this._questionnaire.SmokedCigarettes);
            if (this._questionnaire.SmokedCigarettes == YesNoValue.Yes)
            {
                this._questionnaire.AgeStartedSmokingCigarettes = this.numText_AgeWhenStartedSmoking.NumericValue;
                this._questionnaire.CurrentlySmokeCigarettes = this.rbtnsCurrentlySmoke.SelectedValue;
                // The quit age is kept only when the person does not currently smoke, matching the
                // inner gating rule.
                if (this._questionnaire.CurrentlySmokeCigarettes == YesNoValue.No)
                    this._questionnaire.AgeQuitSmokingCigarettes = this.numText_AgeWhenQuitSmoking.NumericValue;
                else
                    this._questionnaire.AgeQuitSmokingCigarettes = null;
                this._questionnaire.YearsSmoked = this.numText_NumYearsSmoked.NumericValue;
                this._questionnaire.CigarettesPerDay = this.numText_NumSmokedPerDay.NumericValue;
                this._questionnaire.SmokingCessationProgram = this.rbtnsSmokeCessation.SelectedValue;
            }
            else
            {
                this._questionnaire.AgeStartedSmokingCigarettes = null;
                this._questionnaire.CurrentlySmokeCigarettes = YesNoUnknownRadioButtons.DefaultNullValue;
                this._questionnaire.AgeQuitSmokingCigarettes = null;
                this._questionnaire.YearsSmoked = null;
                this._questionnaire.CigarettesPerDay = null;
                this._questionnaire.SmokingCessationProgram = YesNoUnknownRadioButtons.DefaultNullValue;
            }
            // Numeric answers are stored as category text through ToString.
            SetCategoryValue(intervCategorySubSchema[0], this._questionnaire.AgeStartedSmokingCigarettes.ToString());
            SetYesNoCategoryValue(intervCategorySubSchema[1], this._questionnaire.CurrentlySmokeCigarettes);
            // The quit age is stored under the current-smoking category, at its child 0.
            SetCategoryValue(intervCategorySubSchema[1][0], this._questionnaire.AgeQuitSmokingCigarettes.ToString());
            SetCategoryValue(intervCategorySubSchema[2], this._questionnaire.YearsSmoked.ToString());
            SetCategoryValue(intervCategorySubSchema[3], this._questionnaire.CigarettesPerDay.ToString());
            SetYesNoCategoryValue(intervCategorySubSchema[4], this._questionnaire.SmokingCessationProgram);

            this._questionnaire.IntervQuestionnaire.DateCreated = this._questionnaire.IntervQuestionnaire.DateCreated;
            this._questionnaire.IntervQuestionnaire.DateLastModified = this._questionnaire.IntervQuestionnaire.DateLastModified;
        }


        /// <summary>
        /// Prints directly, without a preview.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintOrPrintPreviewQuestionnaire(false);
        }

        /// <summary>
        /// Opens the print preview instead of printing.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            PrintOrPrintPreviewQuestionnaire(true);
        }

        /// <summary>
        /// Prints or previews the current screen state without saving it to the database.
        /// </summary>
        private void PrintOrPrintPreviewQuestionnaire(bool preview)
        {
            // Copies the controls into the schema first, so the printout shows unsaved edits too.
            LoadQuestionnaireFromControls();

            // The document comes from the print manager and is cast with as, so a type that does
            // not match gives null here.
            PrintDocument_IntervQuestionnaire questPrintDoc = this._printManager.CreatePrintDocument(PrintManager.PrintedDocumentTypes.IntervQuestionnaire) as PrintDocument_IntervQuestionnaire;
            // The print document reads the answers from the schema category tree, together with
            // the participant info loaded at start.
            questPrintDoc.InitBeforePrinting(this._questionnaire.IntervQuestionnaire.IntervPlanQuestSchema, this._questionnaire.IntervQuestionnaire.ParticipantInfo, false, null, PrintDocument_IntervQuestionnaire.PrintedObjects.EnergyExpenditureActivities, false);

            // The form is passed as the owner of the preview or print dialog.
            if (preview)
                _printManager.PrintPreviewDocument(questPrintDoc, this);
            else
                _printManager.PrintDocument(questPrintDoc, true, this);
        }

        /// <summary>
        /// Shows panelAsthmaSub only while the asthma answer is Yes; calls from any other sender
        /// are ignored.
        /// </summary>
        private void rbtnsHaveAsthma_ValueChangedEvent(YesNoUnknownRadioButtons yesNoUnknownRadioButtons)
        {
            if (yesNoUnknownRadioButtons == this.rbtnsHaveAsthma)
            {
                if (yesNoUnknownRadioButtons.SelectedValue == YesNoValue.Yes)
                    this.panelAsthmaSub.Visible = true;
                else this.panelAsthmaSub.Visible = false;
            }
        }
    }
}
