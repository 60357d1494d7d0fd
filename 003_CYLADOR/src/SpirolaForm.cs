/*
 * SpirolaForm is the main window: it declares the designer-built menu, status bar, panel, grid and
 * picture controls, and holds the chart and print managers, current and previous operator and
 * participant info, and the mode flags. RefreshSpirolaChartsPanel sets the window title from the
 * selected reference equation type, then calls DrawMainPanel. DrawMainPanel picks what the main
 * panel shows from _spirolaMode: the charts drawn by _chartsManager when the analyse-data mask
 * bits are set, otherwise the labels and pictures over a cleared background.
 * OnShownChartsListChanged re-runs ShowIndividualEvaluationCharts with the None chart type, and
 * Dispose releases the designer component container.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Base_Lib;
using CYLADOR.Printing;
using Base_Lib.UserControls.GridViews;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using SPIROLA_Lib.Intervention;

namespace CYLADOR
{
    public partial class SpirolaForm : Base_Lib.UserControls.FormBase, SPIROLA_Lib.Intervention.Forms.IntervPlanQuestFormsOptionsOwner
    {
        /// <summary>
        /// Container the designer registers non-control components in; Dispose below releases it
        /// only on the disposing path and skips it when it is null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusBar statusBar;
        /// <summary>
        /// The fields from here down to the last menu item are designer-created controls; their
        /// layout and event wiring are set up wherever InitializeComponent builds them, so renaming
        /// one here must be matched there.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuItem_File;
        private System.Windows.Forms.SplitContainer splitContainer_Main;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.PictureBox pictureBox_NORBETOR;
        private System.Windows.Forms.PictureBox pictureBox_DALRIVIK;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_SubText;
        private Base_Lib.UserControls.GridViews.NorvovikDataGridView_DEPRICATED dataGridView_SpirometryData;
        private System.Windows.Forms.PictureBox pictureBox_LUNGS;
        private System.Windows.Forms.MenuStrip menuStrip_Main;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectAdminDatabase;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem menuItem_IndividualEvaluations;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MultipleIndividualEvalCharts;
        private System.Windows.Forms.ToolStripMenuItem menuItem_IndividualEvalChartsToShow;
        private System.Windows.Forms.ToolStripMenuItem menuItem_IndividualEvalSummaryReports;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SearchForParticipant;
        private System.Windows.Forms.ToolStripMenuItem menuItem_GroupEvaluations;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MultipleGroupEvalCharts;
        private System.Windows.Forms.ToolStripMenuItem menuItem_GroupEvaluationChartsToShow;
        private System.Windows.Forms.ToolStripMenuItem menuItem_GroupSlope;
        private System.Windows.Forms.ToolStripMenuItem menuItem_QualityControl;
        private System.Windows.Forms.ToolStripMenuItem menuItem_QualityControlEval;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Print;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PrintpreviewReport;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PrintReport;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SaveReport;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Options;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Curves;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ShowHeightInCm;
        private System.Windows.Forms.ToolStripMenuItem menuItem_WhiteBackground;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Risk;
        private System.Windows.Forms.ToolStripMenuItem menuItem_RiskEval;
        private System.Windows.Forms.ToolStripMenuItem menuItem_TagList;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Intervention;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Help;
        private System.Windows.Forms.ToolStripMenuItem menuItem_HelpUsage;
        private System.Windows.Forms.ToolStripMenuItem menuItem_HelpAbout;
        private System.Windows.Forms.ToolStripMenuItem menuItem_IndividualEvalFEV1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_IndividualEvalFVC;
        private System.Windows.Forms.ToolStripMenuItem menuItem_IndividualEvalPercentPredicted;
        private System.Windows.Forms.ToolStripMenuItem menuItem_GroupEvalWithinPersoVariation;
        private System.Windows.Forms.ToolStripMenuItem menuItem_GroupEvalFEV1Means;
        private System.Windows.Forms.ToolStripMenuItem menuItem_GroupEvalFVCMeans;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_ShowConsole;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_PrintMeanFEV1_FVC_Values;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ParticipantsGroupSelection;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ViewAllParticipants;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ViewParticipantsInRiskList;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ViewParticipantsWithInvalidData;
        private System.Windows.Forms.ToolStripMenuItem menuItem_MultipleCharts;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Options_Display;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PageSetupReport;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PrintReportQuick;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PrintBlankQuestionnaire;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PrintBlankIntervPlan;
        private System.Windows.Forms.ToolStripMenuItem menuItem_DesignInterventionPlan;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SpirolaHomePage;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_Print_LLDa_LLDr;
        private System.Windows.Forms.ToolStripMenuItem menuItem_RequestWorkplaceSafetyAssessment;
        private System.Windows.Forms.ToolStripMenuItem menuItem_QuestionnairesRequests;
        private System.Windows.Forms.ToolStripMenuItem menuItem_InterventionPrintAndDesign;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Testing;
        private System.Windows.Forms.ToolStripMenuItem menuItem_RequestLifestyleAssessment;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PlansList;
        private System.Windows.Forms.ToolStripMenuItem menuItem_QuestList;
        private System.Windows.Forms.ToolStripMenuItem menuItem_CreateInterventionPlan;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Questionnaire;
        private System.Windows.Forms.ToolStripMenuItem menuItem_TagForQualityControlAndRetesting;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_LoadQuestSchema;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_LoadQuestionnaire;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_OpenQuestionnaireDetails;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SaveBlankIntervPlan;
        private System.Windows.Forms.ToolStripSeparator menuItem_FileSeparator1;
        private System.Windows.Forms.ToolStripSeparator menuItem_IndividualEvaluationSeparator1;
        private System.Windows.Forms.ToolStripSeparator menuItem_IndividualEvaluationSeparator2;
        private System.Windows.Forms.ToolStripSeparator menuItem_GroupEvaluationSeparator1;
        private System.Windows.Forms.ToolStripSeparator menuItem_GroupEvaluationSeparator2;
        private System.Windows.Forms.ToolStripSeparator menuItem_SeparatorForTagItems;
        private System.Windows.Forms.ToolStripSeparator menuItem_SeparatorForPlansQuestRequestsItems;
        private System.Windows.Forms.ToolStripSeparator menuItem_SeparatorForQuestionnairesItems2;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_TestAdminDBUpgrade;
        private System.Windows.Forms.ToolStripSeparator menuItem_SeparatorForPlansItems;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_TestDataValidityCheck;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_GenerateUniqueIds;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ReceiveCompletedQuests;
        private System.Windows.Forms.ToolStripMenuItem menuItem_DesignQuestionnaire;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_loadLogoToAdminDB;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_getLogoFromAdminDB;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_CeatePDFFromImages;
        private System.Windows.Forms.ToolStripMenuItem menuItem_OpenDatabase;
        private System.Windows.Forms.ToolStripMenuItem menuItem_OpenMSAccessDatabase;
        private System.Windows.Forms.ToolStripMenuItem menuItem_OpenSQLServersDatabase;
        private System.Windows.Forms.ToolStripMenuItem menuItem_OpenODBCDatabase;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_OpenDBConnectionForm;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_OpenDBConnectionForm_Access;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_OpenDBConnectionForm_SQL_Server;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_OpenDBConnectionForm_ODBC;
        private System.Windows.Forms.ToolStripSeparator menuItem_SeparatorForQuestionnairesItems1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_CreatePDFFileWithBlankQuest;
        private System.Windows.Forms.ToolStripMenuItem menuItem_PrintPreviewBlankQuestionnaire;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_TestSpirolaDataProvider;
        private System.Windows.Forms.ToolStripMenuItem menuItem_Reload;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ReloadAllTestResults;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ReloadNewTestResults;
        private System.Windows.Forms.ToolStripMenuItem menuItem_OpenedDatabaseInfo;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_General;
        private System.Windows.Forms.ToolStripMenuItem menuItemTest_SearchModifyParticipants;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SaveIntervPlansToFile;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SaveQuestionnairesToFile;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ManageParticipants_Interv;
        private System.Windows.Forms.ToolStripSeparator menuItem_SeparatorForManageParticipantsInterv;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ManageParticipants_Quest;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ReceiveAssesment;
        private System.Windows.Forms.ToolStripMenuItem menuItem_createEmptyDatabase;
        private System.Windows.Forms.ToolStripMenuItem longitudinalLimitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crosssectionalLimitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referenceEquationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem heightOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fEV1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referentialRateOfDeclineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem withinpersonVariationToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem relativeValueToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem absoluteValueToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fVCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem withinpersonVariationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relativeValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem absoluteValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relativeValueToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem absoluteValueToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem referentialRateOfDeclineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItem_GroupEvalWithinPersoVariationFVC;
        private System.Windows.Forms.ToolStripMenuItem menuItem_emptyMicrosoftAccessDatabase;
        private System.Windows.Forms.ToolStripMenuItem menuItem_emptyExcelFile;

        /// <summary>
        /// Static, so a single reference typed as this form is shared by every instance of the
        /// class instead of each form holding its own.
        /// </summary>
        protected static SpirolaForm _spirolaForm;        
        
        /// <summary>
        /// Read by DrawMainPanel to show or hide report charts and to draw them, and exposed
        /// unchanged through ChartsManager.
        /// </summary>
        protected SpirolaChartsManager _chartsManager;
        protected ToolTip _toolTip;        
        protected SpirolaPrintManager _printManager;
        
        /// <summary>
        /// Operator info is kept as a current and previous pair, so code comparing the two can see
        /// whether the value changed between steps.
        /// </summary>
        protected OperatorInfo _currOperatorInfo;
        protected OperatorInfo _prevOperatorInfo;
        /// <summary>
        /// Participant info uses the same current and previous pairing as the operator fields
        /// above.
        /// </summary>
        protected ParticipantInfo _currParticipantInfo;
        protected ParticipantInfo _prevParticipantInfo;

        /// <summary>
        /// Flag set tested bitwise in DrawMainPanel; CurrSpirolaMode exposes it read-only, so the
        /// mode can only change from inside this class or a subclass.
        /// </summary>
        protected SpirolaMode _spirolaMode;
        

        /// <summary>
        /// Helper whose RedrawControls is called when the form is not in analyse-data mode, to
        /// repaint the title, text and picture controls instead of charts.
        /// </summary>
        protected SpirolaFormLabelsAndPictures _spirolaFormLabelsAndPictures;
        /// <summary>
        /// A Rectangle, so location and size are stored together in one value.
        /// </summary>
        protected System.Drawing.Rectangle _formPositionOnLoad;
        

        /// <summary>
        /// Starts false for every new form instance.
        /// </summary>
        private bool onSprioaFormReadyCalled = false;

        /// <summary>
        /// Both cached paths start as null, which stands for no path stored yet; code reading them
        /// has to handle null before using the value as a file path.
        /// </summary>
        private string _cachedSavedPlansFilePath = null;
        private string _cachedSavedQuestionnairesFilePath = null;
        

        /// <summary>
        /// Read-only view of _spirolaMode; DrawMainPanel goes through this property rather than the
        /// field, so the two always agree.
        /// </summary>
        public SpirolaMode CurrSpirolaMode
        {
            get { return _spirolaMode; }
        }
        
        /// <summary>
        /// Returns the same manager instance the form uses, so callers act on the live charts
        /// rather than on a copy.
        /// </summary>
        public SpirolaChartsManager ChartsManager
        {
            get { return _chartsManager; }
        }

        #region UI drawing methods
      
        /// <summary>
        /// Updates the title bar and then redraws the panel; triggerChartsDataChanged is only
        /// passed through to DrawMainPanel and from there to DrawCharts.
        /// </summary>
        public void RefreshSpirolaChartsPanel(bool triggerChartsDataChanged)
        {
            // Starts empty so that a reference equation type not matched by any case below still
            // yields a title, with empty brackets.
            string referenceEquationInUse = string.Empty;

            // Only the three listed enum values set a caption; any other value leaves the empty
            // string in place.
            switch (SpirolaSettings.Settings.CurrSettings.ReferenceEquations.SelectedReferenceEquationType)
            {
                case CYLADOR.ReferenceEq.ReferenceEquationsType.USPopulation:
                    referenceEquationInUse = "US population equation in use";
                    
                    break;
                case CYLADOR.ReferenceEq.ReferenceEquationsType.EuropeanPopulation:
                    referenceEquationInUse = "European population equation in use";
                    
                    break;
                case CYLADOR.ReferenceEq.ReferenceEquationsType.Custom:
                    referenceEquationInUse = "Custom equation in use";

                    break;
            }

            // Format adds one space and the bracket text adds another, so USPopulation gives
            // "SPIROLA  [US population equation in use]" with two spaces, and an unmatched type
            // gives "SPIROLA  []".
            this.Text = string.Format("SPIROLA {0}", " [" + referenceEquationInUse + "]");

            // Redrawing comes after the title update, so the title already names the new equation
            // while the panel redraws.
            DrawMainPanel(triggerChartsDataChanged);
        }

        /// <summary>
        /// Called when the list of shown charts changes; it passes the None individual chart type
        /// instead of naming a specific chart.
        /// </summary>
        public void OnShownChartsListChanged()
        {
            ShowIndividualEvaluationCharts
            (
                SpirolaSettings.Settings.EvaluationChartOptions.IndividualEvalChartTypes.None
            );
        }
		
        /// <summary>
        /// Decides from the current mode whether the main panel shows charts or the default labels
        /// and pictures; SuspendLayout at the start and ResumeLayout at the end batch the layout
        /// passes caused by showing and hiding controls into one.
        /// </summary>
        protected void DrawMainPanel(bool triggerChartsDataChanged)
        {
            panel_Main.SuspendLayout();
          
            // Runs in both modes and before any drawing, so chart visibility matches the report
            // settings before either branch paints.
            _chartsManager.ShowHideReportCharts();
            // Equality with the mask, not merely a non-zero AND, means every bit of
            // IsAnalyseDataOperation_MASK must be set in the mode; a mode carrying only some of
            // those bits falls through to the else branch.
            if ((this.CurrSpirolaMode & SpirolaForm.SpirolaMode.IsAnalyseDataOperation_MASK) == SpirolaForm.SpirolaMode.IsAnalyseDataOperation_MASK)
            {
                // triggerChartsDataChanged comes straight from the caller; the second argument is
                // fixed to true here.
                _chartsManager.DrawCharts(triggerChartsDataChanged, true);
            }
            else
            {
                // Non-analysis path: the labels and pictures are redrawn and the panel is cleared
                // to the default background colour.
                _spirolaFormLabelsAndPictures.RedrawControls();
               
                // CreateGraphics paints straight onto the panel at once, outside its Paint event,
                // so the cleared background lasts only until the panel next repaints itself.
                Graphics g = this.panel_Main.CreateGraphics();

                g.Clear(Base_Lib.Styles.ControlStyles.DefaultBackroundColorOfMainPanel);
                // The Graphics object wraps a GDI device context, so it is released right after
                // the clear.
                g.Dispose();
            }

            // Pairs with SuspendLayout at the start of the method; both branches reach this line,
            // so layout is resumed whichever mode was drawn.
            this.panel_Main.ResumeLayout();
        }

        #endregion

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose and false from a
        /// finalizer, so managed components are released only in the first case, and base.Dispose
        /// runs last so the form's own handle goes after its components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
