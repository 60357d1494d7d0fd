/*
 * Displays one stored respiratory questionnaire for a participant on a single scrolling page of
 * yes/no/unknown answers, numeric fields and free-text comments, and lets it be saved or printed.
 * The constructor stores the participant and ids, builds the controls, and creates an
 * IntervQuestionnaire over the default questionnaire schema. The Load handler then reads the
 * questionnaire row from QuestionnaireDao and copies each column into its control. Save, Print and
 * Print Preview all go through LoadQuestionnaireFromControls, which builds a Questionnaire object
 * and, in the same pass, writes every answer into the schema's category tree through
 * SetYesNoCategoryValue and SetCategoryValue. Save hands the object to QuestionnaireDao.Update,
 * while printing passes the filled schema to the print manager.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYLADOR;
using CYLADOR.UserControls;
using CYLADOR.Library;
using CYLADOR.SpirometryData;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Intervention.Forms.Questionnaires.UserControls;
using CYLADOR.Printing;
#endregion

namespace CYLADOR.Intervention.Forms.Questionnaires
{
	/// <summary>
	/// Apart from its controls, the form holds only the participant, the two ids, the edit flag and
	/// the IntervQuestionnaire built in the constructor; the database row is read once on Load and
	/// is not kept.
	/// </summary>
	public class QuestionnaireDetails : FormBase
	{
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The group box is anchored on all four sides, so it and the tab control inside it stretch
		/// with the form while the header labels and buttons stay pinned to their corners.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxQuestionnaireDetails;
		/// <summary>
		/// The value labels start as "Not Defined" and Load replaces them.
		/// LoadQuestionnaireFromControls parses lblDateCreated and lblLastUpdated back into dates,
		/// so their text must stay in a form DateTime.Parse accepts.
		/// </summary>
		private CYLADOR.UserControls.SpirolaLabelValue_M lblLastUpdated;
		private CYLADOR.UserControls.SpirolaLabel_M label11;
		private CYLADOR.UserControls.SpirolaLabelValue_M lblDateCreated;
		private CYLADOR.UserControls.SpirolaLabel_M label7;
		private CYLADOR.UserControls.SpirolaLabelValue_M lblParticipantId;
		private CYLADOR.UserControls.SpirolaLabel_M label5;
		private CYLADOR.UserControls.SpirolaLabelValue_M lblPatientName;
		private CYLADOR.UserControls.SpirolaLabel_M label1;
		private System.Windows.Forms.TabPage tabPage1;
		/// <summary>
		/// tabControl1 hides its tabs and holds only tabPage1, so the questionnaire appears as one
		/// long page that scrolls through an AutoScrollMinSize height of 4840 pixels.
		/// </summary>
		private CYLADOR.UserControls.TabControl tabControl1;
		/// <summary>
		/// The Cornsilk "Sub" panels group follow-up questions. LoadQuestionnaireFromControls keeps
		/// their answers only when the parent question above the panel is Yes.
		/// </summary>
		private System.Windows.Forms.Panel panelAsthmaSub;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblHadAsthma;
		private System.Windows.Forms.Label lblAsthma;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel panelCoughSub;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Panel panelPhlegmSub;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Panel panelShortnessOfBreathSub;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Panel panelWheezingSub;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtConditionsAtWork;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.TextBox txtLungDiseaseOther;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label lblTuberculosisYes;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.TextBox txtPillsForProblem;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Panel panelMineralDustSub;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Panel panelOrganicDustSub;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Panel panelChemicalFumesSub;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Panel panelWeldingSub;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Panel panelFoundrySub;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.TextBox txtCurrentJob;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.Panel panelCurrentJobSub;
		private System.Windows.Forms.TextBox txtJobSafetyComment;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.Label label90;
		private System.Windows.Forms.Label label99;
		private System.Windows.Forms.Label label96;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.Label label94;
		private System.Windows.Forms.Label label95;
		/// <summary>
		/// The Load handler hides btnSave in read-only mode; Print and Print Preview stay available
		/// in both modes.
		/// </summary>
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnPrintPreview;
		private System.Windows.Forms.Label lblEnd;
		/// <summary>
		/// Each YesNoUnknownRadioButtons group exposes its answer as a YesNoValue through
		/// SelectedValue. Load sets it from a database value, and LoadQuestionnaireFromControls
		/// reads it back.
		/// </summary>
		private YesNoUnknownRadioButtons rbtnsHaveAsthma;
		private YesNoUnknownRadioButtons rbtnsUseAsthmaInhaler;
		private YesNoUnknownRadioButtons rbtnsPrescribedAsthmaMedication;
		private YesNoUnknownRadioButtons rbtnsStillHaveAsthma;
		private YesNoUnknownRadioButtons rbtnsDiagnosedByDoctor;
		private YesNoUnknownRadioButtons rbtnsHadCough;
		private YesNoUnknownRadioButtons rbtnsHaveCoughMostDays;
		private YesNoUnknownRadioButtons rbtnsBroughtUpPhlegmInMorning;
		private YesNoUnknownRadioButtons rbtnsBroughtUpPhlegm;
		private YesNoUnknownRadioButtons rbtnsBroughtUpPhlegmMostDays;
		private YesNoUnknownRadioButtons rbtnsShortnessOfBreath;
		private YesNoUnknownRadioButtons rbtnsStopForBreath;
		private YesNoUnknownRadioButtons rbtnsWalkSlowerThanPeople;
		private YesNoUnknownRadioButtons rbtnsPneumonia;
		private YesNoUnknownRadioButtons rbtnsAsbestosis;
		private YesNoUnknownRadioButtons rbtnsLungProblem;
		private YesNoUnknownRadioButtons rbtnsConditionsAtWork;
		private YesNoUnknownRadioButtons rbtnsSoundWheezing;
		private YesNoUnknownRadioButtons rbtnsPersistentWheezing;
		private YesNoUnknownRadioButtons rbtnsChestSurgery;
		private YesNoUnknownRadioButtons rbtnsChestInjury;
		private YesNoUnknownRadioButtons rbtnsLungCancer;
		private YesNoUnknownRadioButtons rbtnsPneumoconiosis;
		private YesNoUnknownRadioButtons rbtnsSilicosis;
		private YesNoUnknownRadioButtons rbtnsTuberculosis;
		private YesNoUnknownRadioButtons rbtnsPulmonary;
		private YesNoUnknownRadioButtons rbtnsOrganicDust;
		private YesNoUnknownRadioButtons rbtnsRegularlyExposed;
		private YesNoUnknownRadioButtons rbtnsPillsForProblem;
		private YesNoUnknownRadioButtons rbtnsKindOfDust;
		private YesNoUnknownRadioButtons rbtnsExposedToChemicalFumes;
		private YesNoUnknownRadioButtons rbtnsCurrentlyExposedToChemicalFumes;
		private YesNoUnknownRadioButtons rbtnsKindOrganicDust;
		private YesNoUnknownRadioButtons rbtnsWorkFoundry;
		private YesNoUnknownRadioButtons rbtnsWelding;
		private YesNoUnknownRadioButtons rbtnsDoingWelding;
		private YesNoUnknownRadioButtons rbtnsCurrentlyExposed;
		private YesNoUnknownRadioButtons rbtnsSmokedCigarettes;
		private YesNoUnknownRadioButtons rbtnsParticipateProgram;
		private YesNoUnknownRadioButtons rbtnsSafetyProgram;
		private YesNoUnknownRadioButtons rbtnsWearRespirator;
		private YesNoUnknownRadioButtons rbtnsSmokeCessation;
		private YesNoUnknownRadioButtons rbtnsCurrentlySmoke;

		/// <summary>
		/// Each SpirolaNumericTextbox holds its number in NumericValue, which starts null and is
		/// filled from the row by SetFromDBStringValue. A null value is saved as null and written
		/// to the schema as an empty string.
		/// </summary>
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumHaveCoughYears;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumYearsWelding;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumExposedChemical;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumYearsKindOrganicDust;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumYearsExposed;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumBroughtUpPhlegmYears;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumSmokedPerDay;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumYearsSmoked;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_AgeWhenQuitSmoking;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_AgeWhenStartedSmoking;
		private CYLADOR.UserControls.SpirolaNumericTextbox numText_NumYearsFoundry;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call (disposing true) releases the component container; a
			// finalizer pass skips it, and the base class is disposed in either case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent()
		/// <summary>
		/// Places every control at an absolute pixel position on tabPage1, from the asthma section
		/// near the top down to the END label at y 4780. That is why the page's AutoScrollMinSize
		/// is 4840 high. Follow-up controls sit inside child panels, so their coordinates are
		/// relative to the panel. Layout is suspended while controls are added and resumed at the
		/// end. The Load, FormClosing and four button Click handlers are attached at the bottom.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionnaireDetails));
			this.groupBoxQuestionnaireDetails = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new CYLADOR.UserControls.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.numText_NumSmokedPerDay = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.numText_NumYearsSmoked = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.numText_AgeWhenQuitSmoking = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.numText_AgeWhenStartedSmoking = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.rbtnsSmokeCessation = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsCurrentlySmoke = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsSmokedCigarettes = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsCurrentlyExposed = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsWorkFoundry = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsWelding = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsExposedToChemicalFumes = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsOrganicDust = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsRegularlyExposed = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsPillsForProblem = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsChestSurgery = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsChestInjury = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsLungCancer = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsPneumoconiosis = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsSilicosis = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsTuberculosis = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsPulmonary = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsPneumonia = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsAsbestosis = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsLungProblem = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsConditionsAtWork = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsSoundWheezing = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsShortnessOfBreath = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsBroughtUpPhlegmInMorning = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsBroughtUpPhlegm = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsHadCough = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsHaveAsthma = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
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
			this.rbtnsParticipateProgram = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsSafetyProgram = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsWearRespirator = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.txtJobSafetyComment = new System.Windows.Forms.TextBox();
			this.label92 = new System.Windows.Forms.Label();
			this.label91 = new System.Windows.Forms.Label();
			this.label88 = new System.Windows.Forms.Label();
			this.label89 = new System.Windows.Forms.Label();
			this.label90 = new System.Windows.Forms.Label();
			this.panelFoundrySub = new System.Windows.Forms.Panel();
			this.numText_NumYearsFoundry = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.label83 = new System.Windows.Forms.Label();
			this.label86 = new System.Windows.Forms.Label();
			this.panelWeldingSub = new System.Windows.Forms.Panel();
			this.numText_NumYearsWelding = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.rbtnsDoingWelding = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label79 = new System.Windows.Forms.Label();
			this.label80 = new System.Windows.Forms.Label();
			this.label82 = new System.Windows.Forms.Label();
			this.panelChemicalFumesSub = new System.Windows.Forms.Panel();
			this.numText_NumExposedChemical = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.rbtnsCurrentlyExposedToChemicalFumes = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label75 = new System.Windows.Forms.Label();
			this.label76 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.panelOrganicDustSub = new System.Windows.Forms.Panel();
			this.numText_NumYearsKindOrganicDust = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.rbtnsKindOrganicDust = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label61 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.panelMineralDustSub = new System.Windows.Forms.Panel();
			this.numText_NumYearsExposed = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.rbtnsKindOfDust = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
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
			this.rbtnsPersistentWheezing = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.panelShortnessOfBreathSub = new System.Windows.Forms.Panel();
			this.rbtnsStopForBreath = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsWalkSlowerThanPeople = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.panelPhlegmSub = new System.Windows.Forms.Panel();
			this.numText_NumBroughtUpPhlegmYears = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.rbtnsBroughtUpPhlegmMostDays = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.panelCoughSub = new System.Windows.Forms.Panel();
			this.numText_NumHaveCoughYears = new CYLADOR.UserControls.SpirolaNumericTextbox();
			this.rbtnsHaveCoughMostDays = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.panelAsthmaSub = new System.Windows.Forms.Panel();
			this.rbtnsUseAsthmaInhaler = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsPrescribedAsthmaMedication = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsStillHaveAsthma = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.rbtnsDiagnosedByDoctor = new CYLADOR.Intervention.Forms.Questionnaires.UserControls.YesNoUnknownRadioButtons();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblHadAsthma = new System.Windows.Forms.Label();
			this.lblAsthma = new System.Windows.Forms.Label();
			this.lblLastUpdated = new CYLADOR.UserControls.SpirolaLabelValue_M();
			this.label11 = new CYLADOR.UserControls.SpirolaLabel_M();
			this.lblDateCreated = new CYLADOR.UserControls.SpirolaLabelValue_M();
			this.label7 = new CYLADOR.UserControls.SpirolaLabel_M();
			this.lblParticipantId = new CYLADOR.UserControls.SpirolaLabelValue_M();
			this.label5 = new CYLADOR.UserControls.SpirolaLabel_M();
			this.lblPatientName = new CYLADOR.UserControls.SpirolaLabelValue_M();
			this.label1 = new CYLADOR.UserControls.SpirolaLabel_M();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPrintPreview = new System.Windows.Forms.Button();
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
			this.groupBoxQuestionnaireDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxQuestionnaireDetails.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxQuestionnaireDetails.Controls.Add(this.tabControl1);
			this.groupBoxQuestionnaireDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxQuestionnaireDetails.ForeColor = System.Drawing.SystemColors.Desktop;
			this.groupBoxQuestionnaireDetails.Location = new System.Drawing.Point(5, 78);
			this.groupBoxQuestionnaireDetails.Name = "groupBoxQuestionnaireDetails";
			this.groupBoxQuestionnaireDetails.Size = new System.Drawing.Size(878, 450);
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
			this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControl1.HideTabs = true;
			this.tabControl1.Location = new System.Drawing.Point(3, 19);
			this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Padding = new System.Drawing.Point(0, 0);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(870, 423);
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
			this.tabPage1.Size = new System.Drawing.Size(870, 423);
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
			this.lblEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEnd.Location = new System.Drawing.Point(35, 4780);
			this.lblEnd.Name = "lblEnd";
			this.lblEnd.Size = new System.Drawing.Size(98, 30);
			this.lblEnd.TabIndex = 123;
			this.lblEnd.Text = "END";
			// 
			// label33
			// 
			this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label33.Location = new System.Drawing.Point(101, 4618);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(528, 34);
			this.label33.TabIndex = 120;
			this.label33.Text = "14.d) How old were you when you quit smoking?";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(54, 4524);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(576, 34);
			this.label9.TabIndex = 118;
			this.label9.Text = "14.b) How old were you when you started smoking?";
			// 
			// label99
			// 
			this.label99.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label99.Location = new System.Drawing.Point(54, 4736);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(582, 29);
			this.label99.TabIndex = 115;
			this.label99.Text = "14.g) Have you ever participated in a smoking cessation program?";
			// 
			// label96
			// 
			this.label96.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label96.Location = new System.Drawing.Point(54, 4696);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(601, 29);
			this.label96.TabIndex = 114;
			this.label96.Text = "14.f)  On average how many cigarettes have you smoked per/day? ";
			// 
			// label97
			// 
			this.label97.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label97.Location = new System.Drawing.Point(54, 4655);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(576, 34);
			this.label97.TabIndex = 113;
			this.label97.Text = "14.e) How many years have you smoked?";
			// 
			// label93
			// 
			this.label93.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label93.Location = new System.Drawing.Point(54, 4560);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(549, 50);
			this.label93.TabIndex = 111;
			this.label93.Text = "14.c) Do you currently smoke cigarettes? If the answer is  Yes, skip to Question 1" +
				"4e.";
			// 
			// label94
			// 
			this.label94.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label94.Location = new System.Drawing.Point(35, 4414);
			this.label94.Name = "label94";
			this.label94.Size = new System.Drawing.Size(700, 30);
			this.label94.TabIndex = 110;
			this.label94.Text = "Cigarettes smoking";
			// 
			// label95
			// 
			this.label95.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label84.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label84.Location = new System.Drawing.Point(33, 4057);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(566, 53);
			this.label84.TabIndex = 104;
			this.label84.Text = "13.b) Are you currently exposed to any dust, gases or fumes at your work? ";
			// 
			// label87
			// 
			this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label92.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label92.Location = new System.Drawing.Point(22, 128);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(121, 33);
			this.label92.TabIndex = 11;
			this.label92.Text = "Comment:";
			// 
			// label91
			// 
			this.label91.AutoEllipsis = true;
			this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label91.Location = new System.Drawing.Point(22, 104);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(551, 33);
			this.label91.TabIndex = 9;
			this.label91.Text = "13.e) Do you participate in the program?";
			// 
			// label88
			// 
			this.label88.AutoEllipsis = true;
			this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label88.Location = new System.Drawing.Point(22, 46);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(578, 59);
			this.label88.TabIndex = 7;
			this.label88.Text = "13.d) Does your workplace have a respiratory workplace safety program?";
			// 
			// label89
			// 
			this.label89.AutoEllipsis = true;
			this.label89.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label89.Location = new System.Drawing.Point(22, 11);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(551, 33);
			this.label89.TabIndex = 5;
			this.label89.Text = "13.c) Do you regularly wear a respirator at work?";
			// 
			// label90
			// 
			this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label83.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label83.Location = new System.Drawing.Point(28, 20);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(568, 65);
			this.label83.TabIndex = 7;
			this.label83.Text = "12.b) How many years altogether have you worked in these jobs?";
			// 
			// label86
			// 
			this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label86.Location = new System.Drawing.Point(34, 3795);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(618, 85);
			this.label86.TabIndex = 97;
			this.label86.Text = "12.a) In the past, have you worked in a foundry, mine, quarry, sandblasting, a cot" +
				"ton textile mill?";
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
			this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label79.Location = new System.Drawing.Point(22, 97);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(568, 65);
			this.label79.TabIndex = 7;
			this.label79.Text = "11.c) Over how many years have you done welding?";
			// 
			// label80
			// 
			this.label80.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label80.Location = new System.Drawing.Point(22, 29);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(591, 54);
			this.label80.TabIndex = 5;
			this.label80.Text = "11.b) Are you currently doing welding?";
			// 
			// label82
			// 
			this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label75.Location = new System.Drawing.Point(22, 97);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(568, 65);
			this.label75.TabIndex = 7;
			this.label75.Text = "10.c) Over how many years have you been exposed?";
			// 
			// label76
			// 
			this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label76.Location = new System.Drawing.Point(22, 29);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(591, 54);
			this.label76.TabIndex = 5;
			this.label76.Text = "10.b) Are you currently exposed to those kinds of dusts?";
			// 
			// label78
			// 
			this.label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label61.Location = new System.Drawing.Point(22, 97);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(568, 65);
			this.label61.TabIndex = 7;
			this.label61.Text = "9.c) Over how many years have you been exposed?";
			// 
			// label72
			// 
			this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label72.Location = new System.Drawing.Point(22, 29);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(591, 54);
			this.label72.TabIndex = 5;
			this.label72.Text = "9.b) Are you currently exposed to those kinds of dusts?";
			// 
			// label74
			// 
			this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label29.Location = new System.Drawing.Point(22, 97);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(568, 65);
			this.label29.TabIndex = 7;
			this.label29.Text = "8. c) Over how many years have you been exposed?";
			// 
			// label30
			// 
			this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label30.Location = new System.Drawing.Point(22, 29);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(591, 54);
			this.label30.TabIndex = 5;
			this.label30.Text = "8. b) Are you currently exposed to those kinds of dusts?";
			// 
			// label31
			// 
			this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label31.Location = new System.Drawing.Point(33, 2609);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(700, 32);
			this.label31.TabIndex = 83;
			this.label31.Text = "Occupational exposure";
			// 
			// label32
			// 
			this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label32.Location = new System.Drawing.Point(33, 2652);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(594, 85);
			this.label32.TabIndex = 81;
			this.label32.Text = @"8. a) In any job, have you been regularly exposed to mineral dusts such as: concrete demolition, sandblasting, drilling concrete, cutting concrete, coal dust, asbestos, silica, sand or soil?";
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
			this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label69.Location = new System.Drawing.Point(41, 2473);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(176, 32);
			this.label69.TabIndex = 79;
			this.label69.Text = "Comment:";
			// 
			// label71
			// 
			this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label68.Location = new System.Drawing.Point(31, 2338);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(176, 33);
			this.label68.TabIndex = 73;
			this.label68.Text = "Others (describe)";
			// 
			// label67
			// 
			this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label67.Location = new System.Drawing.Point(31, 2305);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(249, 33);
			this.label67.TabIndex = 72;
			this.label67.Text = "Chest surgery";
			// 
			// label66
			// 
			this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label66.Location = new System.Drawing.Point(31, 2272);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(249, 33);
			this.label66.TabIndex = 70;
			this.label66.Text = "Chest injury";
			// 
			// label65
			// 
			this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label65.Location = new System.Drawing.Point(31, 2106);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(428, 33);
			this.label65.TabIndex = 68;
			this.label65.Text = "Chronic obstructive pulmonary disease ";
			// 
			// label64
			// 
			this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label64.Location = new System.Drawing.Point(31, 2239);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(249, 33);
			this.label64.TabIndex = 66;
			this.label64.Text = "Lung cancer";
			// 
			// label63
			// 
			this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label63.Location = new System.Drawing.Point(31, 2206);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(463, 33);
			this.label63.TabIndex = 64;
			this.label63.Text = "Pneumoconiosis (coal worker pneumoconiosis)";
			// 
			// label62
			// 
			this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label62.Location = new System.Drawing.Point(31, 2173);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(249, 33);
			this.label62.TabIndex = 62;
			this.label62.Text = "Silicosis";
			// 
			// lblTuberculosisYes
			// 
			this.lblTuberculosisYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTuberculosisYes.Location = new System.Drawing.Point(31, 2140);
			this.lblTuberculosisYes.Name = "lblTuberculosisYes";
			this.lblTuberculosisYes.Size = new System.Drawing.Size(249, 33);
			this.lblTuberculosisYes.TabIndex = 60;
			this.lblTuberculosisYes.Text = "Tuberculosis";
			// 
			// label60
			// 
			this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label60.Location = new System.Drawing.Point(31, 2074);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(249, 33);
			this.label60.TabIndex = 58;
			this.label60.Text = "Pneumonia";
			// 
			// label59
			// 
			this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label59.Location = new System.Drawing.Point(31, 2041);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(249, 33);
			this.label59.TabIndex = 56;
			this.label59.Text = "Asbestosis";
			// 
			// label58
			// 
			this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label58.Location = new System.Drawing.Point(19, 2014);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(618, 29);
			this.label58.TabIndex = 53;
			this.label58.Text = "7.b) Have you ever had any of the following lung problems? ";
			// 
			// label55
			// 
			this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label55.Location = new System.Drawing.Point(22, 1881);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(700, 50);
			this.label55.TabIndex = 36;
			this.label55.Text = "Existing lung disease";
			// 
			// label56
			// 
			this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label27.Location = new System.Drawing.Point(22, 1660);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(700, 50);
			this.label27.TabIndex = 32;
			this.label27.Text = "Work-related symptoms";
			// 
			// label28
			// 
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label24.Location = new System.Drawing.Point(22, 29);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(591, 83);
			this.label24.TabIndex = 5;
			this.label24.Text = @"5. b) In the last 12 months, have you had persistent (for more than a week) wheezing or whistling in the chest when you did not have a cold?";
			// 
			// label25
			// 
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label25.Location = new System.Drawing.Point(22, 1358);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(700, 35);
			this.label25.TabIndex = 28;
			this.label25.Text = "Respiratory symptoms (wheeze)";
			// 
			// label26
			// 
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label20.Location = new System.Drawing.Point(22, 97);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(568, 65);
			this.label20.TabIndex = 7;
			this.label20.Text = "4. c) Do you ever have to stop for breath when walking at your own pace on level " +
				"ground?";
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label21.Location = new System.Drawing.Point(22, 29);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(591, 54);
			this.label21.TabIndex = 5;
			this.label21.Text = "4.b) Do you have to walk slower than people of your age on level ground because o" +
				"f shortness of breath? ";
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.Location = new System.Drawing.Point(22, 1037);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(700, 32);
			this.label22.TabIndex = 24;
			this.label22.Text = "Respiratory symptoms (shortness of breath)";
			// 
			// label23
			// 
			this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label23.Location = new System.Drawing.Point(22, 1080);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(618, 70);
			this.label23.TabIndex = 22;
			this.label23.Text = "4.a) Are you troubled by shortness of breath when hurrying on level ground or wal" +
				"king up a slight hill? ";
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(26, 762);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(566, 53);
			this.label15.TabIndex = 20;
			this.label15.Text = "3. b) During the past 12 months, have you brought up phlegm from your chest on g" +
				"etting up or first thing in the morning?";
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.Location = new System.Drawing.Point(22, 97);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(476, 45);
			this.label17.TabIndex = 7;
			this.label17.Text = "3. d) For how many years have you brought up phlegm like this?";
			// 
			// label18
			// 
			this.label18.AutoEllipsis = true;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.Location = new System.Drawing.Point(22, 29);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(600, 54);
			this.label18.TabIndex = 5;
			this.label18.Text = @"3. c) Have you brought up phlegm like this on most days for three months or more during the year?";
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label19.Location = new System.Drawing.Point(27, 695);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(593, 70);
			this.label19.TabIndex = 16;
			this.label19.Text = "3. a) During the past 12 months, have you brought up phlegm from your chest apart" +
				" from colds?";
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(22, 86);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(443, 24);
			this.label12.TabIndex = 7;
			this.label12.Text = "2. c) For how many years have you had this cough?";
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(22, 29);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(587, 54);
			this.label13.TabIndex = 5;
			this.label13.Text = "2. b) Have you had this cough on most days for three months or more during the pa" +
				"st  12 months?";
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.panelAsthmaSub.Font = new System.Drawing.Font("Courier New", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(22, 166);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(650, 53);
			this.label4.TabIndex = 11;
			this.label4.Text = "d) Do/did you take medication or use an inhaler for asthma?";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(22, 106);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(650, 48);
			this.label2.TabIndex = 9;
			this.label2.Text = "c) Has a doctor ever prescribed asthma medication for you? ";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(22, 67);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(191, 24);
			this.label6.TabIndex = 7;
			this.label6.Text = "b) Do you still have it?";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(22, 10);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(663, 50);
			this.label8.TabIndex = 5;
			this.label8.Text = "a) Was it diagnosed by a doctor or other health professional?";
			// 
			// lblHadAsthma
			// 
			this.lblHadAsthma.AutoSize = true;
			this.lblHadAsthma.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHadAsthma.Location = new System.Drawing.Point(24, 44);
			this.lblHadAsthma.Name = "lblHadAsthma";
			this.lblHadAsthma.Size = new System.Drawing.Size(264, 24);
			this.lblHadAsthma.TabIndex = 7;
			this.lblHadAsthma.Text = "1. Have you ever had asthma?";
			// 
			// lblAsthma
			// 
			this.lblAsthma.AutoSize = true;
			this.lblAsthma.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label11.Location = new System.Drawing.Point(611, 40);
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
			this.label7.Location = new System.Drawing.Point(611, 13);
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
			// QuestionnaireDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(888, 576);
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
			this.Name = "QuestionnaireDetails";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Questionnaire Details";
			this.Load += new System.EventHandler(this.QuestionnaireDetails_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuestionnaireDetails_FormClosing);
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
		#endregion

		/// <summary>
		/// _participantInfo supplies the Id and name shown in the header and is passed to the
		/// IntervQuestionnaire constructor. It is protected, so subclasses can read it.
		/// </summary>
		protected CYLADOR.SpirometryData.ParticipantInfo _participantInfo;
		/// <summary>
		/// _intervQuest is created once per form in InitIntervQuestionnaire. Each save or print
		/// rewrites its dates and the category values reached through its IntervPlanQuestSchema.
		/// </summary>
		protected CYLADOR.Intervention.Questionnaires.IntervQuestionnaire _intervQuest;
		/// <summary>
		/// In this class _editMode decides only whether Save is visible and which title is shown;
		/// the answer controls stay editable either way.
		/// </summary>
		private bool _editMode;
		/// <summary>
		/// Both ids stay 0 until the constructor sets them, and their property getters throw for 0
		/// or negative values.
		/// </summary>
		private int _interventionId;
		private int _questionnaireId;

		/// <summary>
		/// Order matters here. The ids are stored before InitIntervQuestionnaire reads
		/// InterventionId, and InitializeComponent runs before anything touches a control. An
		/// interventionId of 0 makes the constructor throw at that read, while a bad
		/// questionnaireId only surfaces when Load reads QuestionnaireId.
		/// </summary>
		public QuestionnaireDetails(
			CYLADOR.SpirometryData.ParticipantInfo participantInfo,
			int interventionId,
			int questionnaireId,
			bool editMode)
		{
			_participantInfo = participantInfo;
			QuestionnaireId = questionnaireId;
			InterventionId = interventionId;

			InitializeComponent();
			// EditMode must be set before the form is shown, because Load reads it once to choose
			// the title and the Save button's visibility. Changing it after Load has no visible
			// effect.
			EditMode = editMode;
			InitIntervQuestionnaire();
		}

		/// <summary>
		/// Creates the IntervQuestionnaire for this intervention and participant over
		/// DefaultIntervQuestSchema, then calls MapToIntervPlanQuest on that schema with it.
		/// LoadQuestionnaireFromControls walks the schema reached through
		/// _intervQuest.IntervPlanQuestSchema, so this setup has to run before any save or print.
		/// </summary>
		protected void InitIntervQuestionnaire()
		{
			_intervQuest = new CYLADOR.Intervention.Questionnaires.IntervQuestionnaire(
				CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema.DefaultIntervQuestSchema,
				this.InterventionId, _participantInfo);
			// These are fixed dates. LoadQuestionnaireFromControls replaces both with the dates
			// parsed from the header labels before anything is saved or printed.
			_intervQuest.DateCreated = new DateTime(2005, 10, 10);
			_intervQuest.DateLastModified = new DateTime(2005, 11, 11);
			CYLADOR.Intervention.Questionnaires.IntervQuestionnaireSchema.DefaultIntervQuestSchema.MapToIntervPlanQuest(
				_intervQuest, true);
		}

		public bool EditMode
		{
			get { return _editMode; }
			set { _editMode = value; }
		}

		/// <summary>
		/// The getter throws for 0 or negative values, so any read before a positive id is set
		/// fails; the setter accepts any value.
		/// </summary>
		public int InterventionId
		{
			get
			{
				if (_interventionId <= 0)
					throw new Exception("Intervention Id not set.");

				return _interventionId;
			}
			set { _interventionId = value; }
		}

		/// <summary>
		/// Same guard as InterventionId. Load and LoadQuestionnaireFromControls both read it, so a
		/// non-positive id fails as soon as the form loads.
		/// </summary>
		public int QuestionnaireId
		{
			get
			{
				if (_questionnaireId <= 0)
					throw new Exception("Questionnaire Id not set.");

				return _questionnaireId;
			}
			set { _questionnaireId = value; }
		}

		
		/// <summary>
		/// Runs once, when the form first loads, and fills the header and every answer control from
		/// the questionnaire row. Nothing reloads the row after a save, so the controls keep
		/// whatever the user entered.
		/// </summary>
		private void QuestionnaireDetails_Load(object sender, EventArgs e)
		{
			btnSave.Visible = this.EditMode;
			if (this.EditMode)
			{
				this.Text = "Questionnaire Details (Edit mode)";
			}
			else
			{
				this.Text = "Questionnaire Details (Read only mode)";
			}
			
			// basic patient info
			lblParticipantId.Text = _participantInfo.Id.ToString();
			// The name text is built from the whole ParticipantInfo by the SpirolaSettings helper,
			// not read from the questionnaire row.
			lblPatientName.Text = CYLADOR.SpirolaSettings.Settings.GenerateParticipantNameForInterForms(_participantInfo);

			// load basic timestamps and details - so its just updated once
			DataTable dtQuestionnaire = QuestionnaireDao.SelectByQuestionnaireId(QuestionnaireId);
			// With no matching row, every answer control keeps its designer default and both date
			// labels keep "Not Defined".
			if (dtQuestionnaire.Rows.Count > 0)
			{
				// Only the first row is read; any further rows are ignored.
				DataRow row = dtQuestionnaire.Rows[0];

				// timestamps
				lblDateCreated.Text = DateTime.Parse(row["DateAdded"].ToString()).ToShortDateString();
				// Stored dates are converted to strings, parsed, and shown as short dates in the
				// current culture, which drops the time of day. LoadQuestionnaireFromControls
				// parses this text back, so the saved DateAdded and DateLastModified carry
				// midnight as their time; a modification at half past two in the afternoon reads
				// back as 00:00 of the same day.
				lblLastUpdated.Text = DateTime.Parse(row["DateLastModified"].ToString()).ToShortDateString();

				// AS
				rbtnsHaveAsthma.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["HadAsthma"]);
				// Each yes/no column passes through YesNoValueFunctions.GenerateFromDBStringValue
				// as the raw row value, and the resulting YesNoValue selects the radio button.
				rbtnsDiagnosedByDoctor.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["DiagnosedByDoctor"]);
				rbtnsStillHaveAsthma.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["StillHaveAsthma"]);
				rbtnsPrescribedAsthmaMedication.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["PrescribedAasthmaMedication"]);
				rbtnsUseAsthmaInhaler.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["UseAsthmaInhaler"]);

				// Cough
				rbtnsHadCough.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["HaveCough"]);
				rbtnsHaveCoughMostDays.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["HaveCoughMostDays"]);
				
				// Numeric answers are handed to the control as the raw column value, and
				// SetFromDBStringValue does the conversion.
				numText_NumHaveCoughYears.SetFromDBStringValue(row["HaveCoughYears"]);

				// phlegm
				rbtnsBroughtUpPhlegm.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["BroughtUpPhlegm"]);
				rbtnsBroughtUpPhlegmInMorning.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["BroughtUpPhlegmInMorning"]);
				rbtnsBroughtUpPhlegmMostDays.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["BroughtUpPhlegmMostDays"]);
				numText_NumBroughtUpPhlegmYears.SetFromDBStringValue(row["BroughtUpPhlegmYears"]);

				// shortness of breath
				rbtnsShortnessOfBreath.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ShortnessOfBreath"]);
				rbtnsWalkSlowerThanPeople.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["WalkSlow"]);
				rbtnsStopForBreath.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["StopForBreath"]);

				// wheezing
				rbtnsSoundWheezing.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ChestWheezing"]);
				rbtnsPersistentWheezing.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["PersistentWheezing"]);

				// work related symptoms
				rbtnsConditionsAtWork.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ExposureAtWork"]);
				// DBNull.ToString() returns an empty string, so a null comment column shows as an
				// empty box.
				txtConditionsAtWork.Text = row["ExposureAtWorkComment"].ToString();
	
				// existing lung disease
				rbtnsLungProblem.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["LungProblem"]);
				rbtnsAsbestosis.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["Asbestosis"]);
				rbtnsPneumonia.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["Pneumonia"]);
				rbtnsTuberculosis.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["Tuberculosis"]);
				rbtnsSilicosis.SelectedValue= CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["Silicosis"]);
				rbtnsPneumoconiosis.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["Pneumoconiosis"]);
				rbtnsLungCancer.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["LungCancer"]);
				rbtnsPulmonary.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ChronicObstructivePulmonary"]);
				rbtnsChestInjury.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ChestInjury"]);
				rbtnsChestSurgery.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ChestSurgery"]);
				txtLungDiseaseOther.Text = row["OthersDisease"].ToString();
				rbtnsPillsForProblem.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["TreatmentLungProblem"]);
				txtPillsForProblem.Text = row["TreatmentLungProblemComment"].ToString();

				// currently exposed
				rbtnsRegularlyExposed.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ExposedMineralDusts"]);
				rbtnsKindOfDust.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["CurrentlyExposedKindOfDust"]);
				numText_NumYearsExposed.SetFromDBStringValue(row["KindOfDustYearsExposed"]);
				rbtnsOrganicDust.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ExposedOrganicDust"]);
				rbtnsKindOrganicDust.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["CurrentlyExposedOrganicDust"]);
				numText_NumYearsKindOrganicDust.SetFromDBStringValue(row["KindOfOrganicDustYearsExposed"]);
				rbtnsExposedToChemicalFumes.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ChemicalFumes"]);
				rbtnsCurrentlyExposedToChemicalFumes.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["CurrentlyExposedChemicalFumes"]);
				numText_NumExposedChemical.SetFromDBStringValue(row["ChemicalFumesYearsExposed"]);
					
				rbtnsWelding.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["DoneWelding"]);
				rbtnsDoingWelding.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["DoingWelding"]);
				numText_NumYearsWelding.SetFromDBStringValue(row["DoneWeldingYears"]);

				rbtnsWorkFoundry.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["WorkedInFoundry"]);
				numText_NumYearsFoundry.SetFromDBStringValue(row["WorkedInFoundryYears"]);

				// current job
				txtCurrentJob.Text = row["CurrentJob"].ToString();
				// rbtnsCurrentlyExposed belongs to question 13.b and maps to ExposedGasesAtWork,
				// not to the dust sections above.
				rbtnsCurrentlyExposed.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ExposedGasesAtWork"]);
				rbtnsWearRespirator.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["WearRespiratorAtWork"]);
				rbtnsSafetyProgram.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["RespiratorProgramAtWork"]);
				rbtnsParticipateProgram.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["ParticipateProgram"]);
				txtJobSafetyComment.Text = row["ParticipateProgramComment"].ToString();

				// ciggi smoking
				rbtnsSmokedCigarettes.SelectedValue  = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["SmokedCigarettes"]);
				// Smoking columns are loaded even when SmokedCigarettes is No; only saving applies
				// the skip rules printed in the question text.
				numText_AgeWhenStartedSmoking.SetFromDBStringValue(row["AgeStartedSmokingCigarettes"]);
				rbtnsCurrentlySmoke.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["CurrentlySmokeCigarettes"]);
				numText_AgeWhenQuitSmoking.SetFromDBStringValue(row["AgeQuitSmokingCigarettes"]);
				numText_NumYearsSmoked.SetFromDBStringValue(row["YearsSmoked"]);
				numText_NumSmokedPerDay.SetFromDBStringValue(row["CigarettesPerDay"]);
				rbtnsSmokeCessation.SelectedValue = CYLADOR.Library.YesNoValueFunctions.GenerateFromDBStringValue(row["SmokingCessationProgram"]);
			}
		} // QuestionnaireDetails_Load

		private void btnExit_Click(object sender, EventArgs e)
		{
			// FormClosing has an empty handler, so closing does not prompt about unsaved edits and
			// they are discarded.
			this.Close();
		}

		/// <summary>
		/// Builds the questionnaire from the controls and hands it to QuestionnaireDao.Update; the
		/// boolean result picks which message is shown.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			Questionnaire questionnaire = LoadQuestionnaireFromControls();

			if (questionnaire == null)
				return;

			if (CYLADOR.Intervention.DAL.QuestionnaireDao.Update(questionnaire))
			{
				// update datelastmodified from the questionnaire
				this.lblLastUpdated.Text = questionnaire.DateLastModified.ToShortDateString();

				// The date label above is refreshed from the object after Update returns, so it
				// shows whatever DateLastModified the object holds at that point.
				MessageBox.Show("Questionnaire successfully updated.");
			}
			else
			{
				MessageBox.Show("Failed to save the modifications.");
			}

		}

		/// <summary>
		/// Converts a YesNoValue to the text a category expects: Yes gives "Yes", No gives "No",
		/// and any other value, Undefined included, gives an empty string. For a list-typed
		/// category, that empty string falls to the null list item in SetCategoryValue unless some
		/// list item has an empty name.
		/// </summary>
		protected void SetYesNoCategoryValue(
			IntervPlanQuestCategorySchema categorySchema, CYLADOR.Library.YesNoValue yesNoValue)
		{
			string yesNoStr;
			if (yesNoValue == CYLADOR.Library.YesNoValue.Yes)
				yesNoStr = "Yes";
			else if (yesNoValue == CYLADOR.Library.YesNoValue.No)
				yesNoStr = "No";
			else
				yesNoStr = "";

			SetCategoryValue(categorySchema, yesNoStr);
		}

		/// <summary>
		/// Stores one answer in the category object attached to categorySchema, and stores nothing
		/// when the schema has no ValueDataType. For list types, the text is compared
		/// case-insensitively with each item name in order and the first match is stored; for
		/// example, "yes" matches an item named "Yes". If no item matches, NullListItem is stored.
		/// Any other type stores the text unchanged.
		/// </summary>
		protected void SetCategoryValue(IntervPlanQuestCategorySchema categorySchema, string categoryValueStr)
		{
			CustomDataType cdt = categorySchema.ValueDataType;
			if (cdt == null)
				return;

			// The explicit cast requires the schema's IntervPlanQuestCategoryValue to be an
			// IntervQuestionnaireCategory; any other object throws InvalidCastException, and a
			// null one fails at the first assignment below.
			CYLADOR.Intervention.Questionnaires.IntervQuestionnaireCategory iqc = 
				(CYLADOR.Intervention.Questionnaires.IntervQuestionnaireCategory)categorySchema.IntervPlanQuestCategoryValue;

			if (cdt.IsListType)
			{
				for (int i = 0; i < cdt.NumOfListItems; i++)
				{
					CustomDataType.CustomListItem cli = cdt.GetCustomListItemAt(i);
					if (string.Compare(categoryValueStr, cli.ListItemName, true) == 0)
					{
						iqc.ListItemValue = cli;
						// Returning here keeps the first matching item, so later items with the
						// same name are never reached.
						return;
					}
				}

				// Set to Null ListItem since no matches were found
				iqc.ListItemValue = cdt.NullListItem;
			}
			else
			{
				iqc.Value = categoryValueStr;
			}
		}

		/// <summary>
		/// Walks the schema's root categories by index, qcs[0] through qcs[9], in the order of the
		/// form's sections: asthma, cough, phlegm, shortness of breath, wheezing, work-related
		/// symptoms, existing lung disease, occupational exposure, current job and smoking. For
		/// each gated question it keeps follow-up answers only when the parent answer is Yes;
		/// otherwise it stores Undefined, null or an empty string, so stale entries in follow-up
		/// controls are dropped. Every value goes both to the Questionnaire object and to the
		/// matching schema category, so the child indices used here must match the schema's layout.
		/// </summary>
		private Questionnaire LoadQuestionnaireFromControls()
		{
            Questionnaire q = new Questionnaire();


			CYLADOR.Intervention.Questionnaires.IntervQuestionnaireCategorySchema qcs =
				(CYLADOR.Intervention.Questionnaires.IntervQuestionnaireCategorySchema)_intervQuest.IntervPlanQuestSchema.RootCategorySchema;

			// Asthma
			IntervPlanQuestCategorySchema categorySchema = qcs[0];
			// categorySchema[0] is the asthma question itself, and its children [0] to [3] hold
			// follow-ups a) to d) in form order.
			IntervPlanQuestCategorySchema subCategorySchema = categorySchema[0];
			q.HadAsthma = this.rbtnsHaveAsthma.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.HadAsthma);

			// Only an explicit Yes keeps the follow-ups; any other value resets all four to
			// Undefined.
			if (q.HadAsthma == YesNoValue.Yes)
			{
				q.DiagnosedByDoctor = this.rbtnsDiagnosedByDoctor.SelectedValue;
				q.StillHaveAsthma = this.rbtnsStillHaveAsthma.SelectedValue;
				q.PrescribedAasthmaMedication = this.rbtnsPrescribedAsthmaMedication.SelectedValue;
				q.UseAsthmaInhaler = this.rbtnsUseAsthmaInhaler.SelectedValue;				
			}
			else
			{
				q.DiagnosedByDoctor = CYLADOR.Library.YesNoValue.Undefined;
				q.StillHaveAsthma = CYLADOR.Library.YesNoValue.Undefined;
				q.PrescribedAasthmaMedication = CYLADOR.Library.YesNoValue.Undefined;
				q.UseAsthmaInhaler = CYLADOR.Library.YesNoValue.Undefined;
			}
			
			// The schema categories are written after the branch, so they always match what went
			// into q, including the reset values.
			SetYesNoCategoryValue(subCategorySchema[0], q.DiagnosedByDoctor);
			SetYesNoCategoryValue(subCategorySchema[1], q.StillHaveAsthma);
			SetYesNoCategoryValue(subCategorySchema[2], q.PrescribedAasthmaMedication);
			SetYesNoCategoryValue(subCategorySchema[3], q.UseAsthmaInhaler);


			// Cough
			categorySchema = qcs[1];
			subCategorySchema = categorySchema[0];
			q.HaveCough = this.rbtnsHadCough.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.HaveCough);
			if (q.HaveCough == YesNoValue.Yes)
			{
				q.HaveCoughMostDays = this.rbtnsHaveCoughMostDays.SelectedValue;
				q.HaveCoughYears = this.numText_NumHaveCoughYears.NumericValue;
			}
			else
			{
				q.HaveCoughMostDays = CYLADOR.Library.YesNoValue.Undefined;
				q.HaveCoughYears = null;
			}

			SetYesNoCategoryValue(subCategorySchema[0], q.HaveCoughMostDays);
			// ToString on an empty nullable number gives an empty string, so a No answer clears
			// this category.
			SetCategoryValue(subCategorySchema[1], q.HaveCoughYears.ToString());


			// Phlegm
			categorySchema = qcs[2];
			subCategorySchema = categorySchema[0];
			q.BroughtUpPhlegm = this.rbtnsBroughtUpPhlegm.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.BroughtUpPhlegm);
			// subCategorySchema now points at the morning-phlegm node, so the most-days and years
			// follow-ups below are written as its children, not under categorySchema[0].
			subCategorySchema = categorySchema[1];
			q.BroughtUpPhlegmInMorning = this.rbtnsBroughtUpPhlegmInMorning.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.BroughtUpPhlegmInMorning);
			
			// A Yes to either phlegm question keeps the follow-ups; for example, a) No with b) Yes
			// still saves c) and d).
			if (q.BroughtUpPhlegm == YesNoValue.Yes ||  q.BroughtUpPhlegmInMorning == YesNoValue.Yes)
			{
				q.BroughtUpPhlegmMostDays = this.rbtnsBroughtUpPhlegmMostDays.SelectedValue;
				q.BroughtUpPhlegmYears = this.numText_NumBroughtUpPhlegmYears.NumericValue;
			}
			else
			{
				q.BroughtUpPhlegmMostDays = CYLADOR.Library.YesNoValue.Undefined;
				q.BroughtUpPhlegmYears = null;
			}

			SetYesNoCategoryValue(subCategorySchema[0], q.BroughtUpPhlegmMostDays);
			SetCategoryValue(subCategorySchema[1], q.BroughtUpPhlegmYears.ToString());


			// Shortness Of Breath
			categorySchema = qcs[3];
			subCategorySchema = categorySchema[0];
			q.ShortnessOfBreath = this.rbtnsShortnessOfBreath.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.ShortnessOfBreath);
			if (q.ShortnessOfBreath == YesNoValue.Yes)
			{
				q.WalkSlow = this.rbtnsWalkSlowerThanPeople.SelectedValue;
				q.StopForBreath = this.rbtnsStopForBreath.SelectedValue;
			}
			else
			{
				q.WalkSlow = CYLADOR.Library.YesNoValue.Undefined;
				q.StopForBreath = CYLADOR.Library.YesNoValue.Undefined;
			}

			SetYesNoCategoryValue(subCategorySchema[0], q.WalkSlow);
			SetYesNoCategoryValue(subCategorySchema[1], q.StopForBreath);


			// Wheezing
			categorySchema = qcs[4];
			subCategorySchema = categorySchema[0];
			q.ChestWheezing = this.rbtnsSoundWheezing.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.ChestWheezing);
			if (q.ChestWheezing == YesNoValue.Yes)
			{
				q.PersistentWheezing = this.rbtnsPersistentWheezing.SelectedValue;
			}
			else
			{
				q.PersistentWheezing = CYLADOR.Library.YesNoValue.Undefined;
			}
		
			SetYesNoCategoryValue(subCategorySchema[0], q.PersistentWheezing);


			// Work-related symptoms
			categorySchema = qcs[5];
			subCategorySchema = categorySchema[0];
			q.ExposureAtWork = this.rbtnsConditionsAtWork.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.ExposureAtWork);
			if (q.ExposureAtWork == YesNoValue.Yes)
			{
				q.ExposureAtWorkComment = this.txtConditionsAtWork.Text;
			}
			else
			{
				q.ExposureAtWorkComment = string.Empty;
			}

			// The comment is stored as the first child of question 6.a, and any answer other than
			// Yes clears it to an empty string.
			SetCategoryValue(subCategorySchema[0], q.ExposureAtWorkComment);


			// Existing lung disease
			categorySchema = qcs[6];
			subCategorySchema = categorySchema[0];
			q.LungProblem = this.rbtnsLungProblem.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.LungProblem);
			// The nine disease answers and the "others" text are saved whatever the 7.a answer is.
			// categorySchema[1] holds them at indices 0 to 9 in the order written below.
			subCategorySchema = categorySchema[1];
			q.Asbestosis = this.rbtnsAsbestosis.SelectedValue;
			q.Pneumonia = this.rbtnsPneumonia.SelectedValue;
			q.ChronicObstructivePulmonary = this.rbtnsPulmonary.SelectedValue;
			q.Tuberculosis = this.rbtnsTuberculosis.SelectedValue;
			q.Silicosis = this.rbtnsSilicosis.SelectedValue;
			q.Pneumoconiosis = this.rbtnsPneumoconiosis.SelectedValue;
			q.LungCancer = this.rbtnsLungCancer.SelectedValue;
			q.ChestInjury = this.rbtnsChestInjury.SelectedValue;
			q.ChestSurgery = this.rbtnsChestSurgery.SelectedValue;
			q.OthersDisease = this.txtLungDiseaseOther.Text;

			SetYesNoCategoryValue(subCategorySchema[0], q.Asbestosis);
			SetYesNoCategoryValue(subCategorySchema[1], q.Pneumonia);
			SetYesNoCategoryValue(subCategorySchema[2], q.ChronicObstructivePulmonary);
			SetYesNoCategoryValue(subCategorySchema[3], q.Tuberculosis);
			SetYesNoCategoryValue(subCategorySchema[4], q.Silicosis);
			SetYesNoCategoryValue(subCategorySchema[5], q.Pneumoconiosis);
			SetYesNoCategoryValue(subCategorySchema[6], q.LungCancer);
			SetYesNoCategoryValue(subCategorySchema[7], q.ChestInjury);
			SetYesNoCategoryValue(subCategorySchema[8], q.ChestSurgery);
			SetCategoryValue(subCategorySchema[9], q.OthersDisease);

			// categorySchema[2] is question 7.c on treatment, and its comment is its first child.
			subCategorySchema = categorySchema[2];
			q.TreatmentLungProblem = this.rbtnsPillsForProblem.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.TreatmentLungProblem);
			if (q.TreatmentLungProblem == YesNoValue.Yes)
			{
				q.TreatmentLungProblemComment = this.txtPillsForProblem.Text;
			}
			else
			{
				q.TreatmentLungProblemComment = "";
			}

			SetCategoryValue(subCategorySchema[0], q.TreatmentLungProblemComment);


			// Currently exposed to 
			categorySchema = qcs[7];
			// The children [0] to [4] of qcs[7] are mineral dust, organic dust, chemical fumes,
			// welding and foundry. The first four each hold a currently-exposed yes/no at [0] and
			// the years at [1].
			subCategorySchema = categorySchema[0];
			q.ExposedMineralDusts = this.rbtnsRegularlyExposed.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.ExposedMineralDusts);
			if (q.ExposedMineralDusts == YesNoValue.Yes)
			{
				q.CurrentlyExposedKindOfDust = this.rbtnsKindOfDust.SelectedValue;
				q.KindOfDustYearsExposed = this.numText_NumYearsExposed.NumericValue;
			}
			else
			{
				q.CurrentlyExposedKindOfDust = CYLADOR.Library.YesNoValue.Undefined;
				q.KindOfDustYearsExposed = null;
			}

			SetYesNoCategoryValue(subCategorySchema[0], q.CurrentlyExposedKindOfDust);
			SetCategoryValue(subCategorySchema[1], q.KindOfDustYearsExposed.ToString());
			subCategorySchema = categorySchema[1];
			q.ExposedOrganicDust = this.rbtnsOrganicDust.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.ExposedOrganicDust);
			if (q.ExposedOrganicDust == YesNoValue.Yes)
			{
				q.CurrentlyExposedOrganicDust = this.rbtnsKindOrganicDust.SelectedValue;
				q.KindOfOrganicDustYearsExposed = this.numText_NumYearsKindOrganicDust.NumericValue;
			}
			else
			{
				q.CurrentlyExposedOrganicDust = CYLADOR.Library.YesNoValue.Undefined;
				q.KindOfOrganicDustYearsExposed = null;
			}

			SetYesNoCategoryValue(subCategorySchema[0], q.CurrentlyExposedOrganicDust);
			SetCategoryValue(subCategorySchema[1], q.KindOfOrganicDustYearsExposed.ToString());
			subCategorySchema = categorySchema[2];
			q.ChemicalFumes = this.rbtnsExposedToChemicalFumes.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.ChemicalFumes);
			if (q.ChemicalFumes == YesNoValue.Yes)
			{
				q.CurrentlyExposedChemicalFumes = this.rbtnsCurrentlyExposedToChemicalFumes.SelectedValue;
				q.ChemicalFumesYearsExposed = this.numText_NumExposedChemical.NumericValue;
			}
			else
			{
				q.CurrentlyExposedChemicalFumes = CYLADOR.Library.YesNoValue.Undefined;
				q.ChemicalFumesYearsExposed = null;
			}

			SetYesNoCategoryValue(subCategorySchema[0], q.CurrentlyExposedChemicalFumes);
			SetCategoryValue(subCategorySchema[1], q.ChemicalFumesYearsExposed.ToString());
			subCategorySchema = categorySchema[3];
			q.DoneWelding = this.rbtnsWelding.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.DoneWelding);
			if (q.DoneWelding == YesNoValue.Yes)
			{
				q.DoingWelding = this.rbtnsDoingWelding.SelectedValue;
				q.DoneWeldingYears = this.numText_NumYearsWelding.NumericValue;
			}
			else
			{
				q.DoingWelding = CYLADOR.Library.YesNoValue.Undefined;
				q.DoneWeldingYears = null;
			}

			SetYesNoCategoryValue(subCategorySchema[0], q.DoingWelding);
			SetCategoryValue(subCategorySchema[1], q.DoneWeldingYears.ToString());
			subCategorySchema = categorySchema[4];
			q.WorkedInFoundry = this.rbtnsWorkFoundry.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.WorkedInFoundry);
			if (q.WorkedInFoundry == YesNoValue.Yes)
			{
				q.WorkedInFoundryYears = this.numText_NumYearsFoundry.NumericValue;
			}
			else
			{
				q.WorkedInFoundryYears = null;
			}

			// Foundry has no currently-exposed question, so its years value is child [0] rather
			// than [1].
			SetCategoryValue(subCategorySchema[0], q.WorkedInFoundryYears.ToString());


			// current job and safety practice
			categorySchema = qcs[8];
			subCategorySchema = categorySchema[0];
			q.CurrentJob = this.txtCurrentJob.Text;
			// The current job text is written unconditionally, straight from the text box.
			SetCategoryValue(subCategorySchema, this.txtCurrentJob.Text);

			subCategorySchema = categorySchema[1];
			q.ExposedGasesAtWork = this.rbtnsCurrentlyExposed.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.ExposedGasesAtWork);
			// The respirator, program and comment answers are kept only when 13.b is Yes, although
			// the job text above is always kept.
			if (q.ExposedGasesAtWork == YesNoValue.Yes)
			{
				q.WearRespiratorAtWork = rbtnsWearRespirator.SelectedValue;
				q.RespiratorProgramAtWork = rbtnsSafetyProgram.SelectedValue;
				q.ParticipateProgram = rbtnsParticipateProgram.SelectedValue;
				q.ParticipateProgramComment = txtJobSafetyComment.Text;
			}
			else
			{
				q.WearRespiratorAtWork = CYLADOR.Library.YesNoValue.Undefined;
				q.RespiratorProgramAtWork = CYLADOR.Library.YesNoValue.Undefined;
				q.ParticipateProgram = CYLADOR.Library.YesNoValue.Undefined;
				q.ParticipateProgramComment = "";
			}
		
			SetYesNoCategoryValue(subCategorySchema[0], q.WearRespiratorAtWork);
			SetYesNoCategoryValue(subCategorySchema[1], q.RespiratorProgramAtWork);
			SetYesNoCategoryValue(subCategorySchema[2], q.ParticipateProgram);
			// The comment sits one level deeper, as the first child of the participate-in-program
			// category [2].
			SetCategoryValue(subCategorySchema[2][0], q.ParticipateProgramComment);


			// Smoked cigarettes
			categorySchema = qcs[9];
			subCategorySchema = categorySchema[0];
			q.SmokedCigarettes = this.rbtnsSmokedCigarettes.SelectedValue;
			SetYesNoCategoryValue(subCategorySchema, q.SmokedCigarettes);
			if (q.SmokedCigarettes == YesNoValue.Yes)
			{
				q.AgeStartedSmokingCigarettes = this.numText_AgeWhenStartedSmoking.NumericValue;
				q.CurrentlySmokeCigarettes = rbtnsCurrentlySmoke.SelectedValue;
				// The quit age is kept only when the answer to smoking now is No; Yes or any other
				// answer stores null. For example, Smoked Yes and Currently No with a quit age of
				// 40 saves 40, while Currently Yes drops whatever is in the quit-age box.
				if (q.CurrentlySmokeCigarettes == YesNoValue.No)
					q.AgeQuitSmokingCigarettes = this.numText_AgeWhenQuitSmoking.NumericValue;
				else
					q.AgeQuitSmokingCigarettes = null;

				q.YearsSmoked = this.numText_NumYearsSmoked.NumericValue;
				q.CigarettesPerDay = this.numText_NumSmokedPerDay.NumericValue;
				q.SmokingCessationProgram = this.rbtnsSmokeCessation.SelectedValue;
			}
			else
			{
				q.AgeStartedSmokingCigarettes = null;
				q.CurrentlySmokeCigarettes = CYLADOR.Library.YesNoValue.Undefined;
				q.AgeQuitSmokingCigarettes = null;
				q.YearsSmoked = null;
				q.CigarettesPerDay = null;
				q.SmokingCessationProgram = CYLADOR.Library.YesNoValue.Undefined;
			}

			// Under the smoking node, [0] is the starting age and [1] is smoking now, with the
			// quit age as its child [1][0]; then come [2] years, [3] cigarettes per day and [4]
			// the cessation program.
			SetCategoryValue(subCategorySchema[0], q.AgeStartedSmokingCigarettes.ToString());
			SetYesNoCategoryValue(subCategorySchema[1], q.CurrentlySmokeCigarettes);
			SetCategoryValue(subCategorySchema[1][0], q.AgeQuitSmokingCigarettes.ToString());
			SetCategoryValue(subCategorySchema[2], q.YearsSmoked.ToString());
			SetCategoryValue(subCategorySchema[3], q.CigarettesPerDay.ToString());
			SetYesNoCategoryValue(subCategorySchema[4], q.SmokingCessationProgram);


			// base stuff
			q.DateAdded = DateTime.Parse(lblDateCreated.Text);
			// Both dates come back from the header label text and are parsed in the current
			// culture. If Load found no row, the labels still read "Not Defined" and
			// DateTime.Parse throws FormatException here, so Save and Print fail.
			q.DateLastModified = DateTime.Parse(lblLastUpdated.Text);
			_intervQuest.DateCreated = q.DateAdded;
			_intervQuest.DateLastModified = q.DateLastModified;
			// Reading the ids here goes through the property getters, so a non-positive id throws
			// before the object is returned.
			q.InterventionId = this.InterventionId;
			q.QuestionnaireId = this.QuestionnaireId;

			return q;
		}

		private void QuestionnaireDetails_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintOrPrintPreviewQuestionnaire(false);
		}

		private void btnPrintPreview_Click(object sender, EventArgs e)
		{
			PrintOrPrintPreviewQuestionnaire(true);
		}

		/// <summary>
		/// Rebuilds the questionnaire from the current controls so that the schema categories hold
		/// what is on screen, saved or not. It then prepares the print manager's questionnaire
		/// document from that schema; only _intervQuest.IntervPlanQuestSchema reaches the printer,
		/// not the Questionnaire object.
		/// </summary>
		private void PrintOrPrintPreviewQuestionnaire(bool preview)
		{
			Questionnaire questionnaire = LoadQuestionnaireFromControls();

			if (questionnaire == null)
				return;

			// The print manager is reached through the application's SpirolaForm.GetInstance(),
			// and this form is passed along with the preview or print request.
			SpirolaForm sf = SpirolaForm.GetInstance();
			sf.PrintManager.IntervQuestionnaire_PrintDocument.InitBeforePrinting(_intervQuest.IntervPlanQuestSchema);

			if (preview)
			{
				sf.PrintManager.PrintPreviewDocument(SpirolaPrintManager.PrintedDocumentTypes.IntervQuestionnaire, this);
			}
			else
			{
				sf.PrintManager.PrintDocument(SpirolaPrintManager.PrintedDocumentTypes.IntervQuestionnaire, true, this);
			}

		}

		/// <summary>
		/// Shows panelAsthmaSub only for a Yes on rbtnsHaveAsthma; No or any other value hides it,
		/// and events from other radio groups are ignored.
		/// </summary>
		private void rbtnsHaveAsthma_ValueChangedEvent(YesNoUnknownRadioButtons yesNoUnknownRadioButtons)
		{
			if (yesNoUnknownRadioButtons == rbtnsHaveAsthma)
			{
				if (yesNoUnknownRadioButtons.SelectedValue == YesNoValue.Yes)
				{
					this.panelAsthmaSub.Visible = true;
				}
				else
				{
					this.panelAsthmaSub.Visible = false;
				}
			}
		}

		/// <summary>
		/// Indicates form that should be brought if this form is currently already open.
		/// </summary>
		protected override System.Windows.Forms.Form OpeningForm
		{
			// Looks up an open form by the type CYLADOR.Forms.Summary rather than by this form's
			// own type.
			get { return OpenForms.GetOpenForm(typeof(CYLADOR.Forms.Summary)); }
		}
	}
}
