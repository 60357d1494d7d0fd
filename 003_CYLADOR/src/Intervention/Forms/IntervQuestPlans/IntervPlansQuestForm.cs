/*
 * Shows a list of intervention plans or questionnaires in a resizable window, with buttons to
 * print the list, preview it or close. The constructor builds the designer layout first and only
 * then passes the filter options to the hosted IntervPlansQuestControl, which holds the list; the
 * window title follows whether plans or questionnaires are shown. OpenIntervPlansQuestForm shows
 * the form as a modal dialog, while CreateIntervPlansQuestForm only builds it from a session
 * manager. Printing reads the id of every row in the control's data source. It hands these ids, a
 * fixed set of columns and the control's database options to a print document made by a print
 * manager shared through a static property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using CYLADOR.Printing;
using CYLADOR.SpirometryData;
using Base_Lib;
using Base_Lib.UserControls;
using System.Drawing;
using System.Windows.Forms;

using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using CYLADOR.Printing.Intervention;
using SpirolaButton = Base_Lib.UserControls.NorvovikButton;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.Intervention.Forms.IntervQuestPlans
{
    public class IntervPlansQuestForm : FormBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_Main;
        private IntervPlansQuestControl intervPlansQuestControl;       
        private SpirolaButton button_Exit;
        private SpirolaButton button_PrintPreviewPlansQuest;
        private SpirolaButton button_PrintPlansQuest;
        /// <summary>
        /// Shared by every instance and null until a caller sets it; the
        /// IntervPlansQuestPrintManager getter then falls back to the main window's print manager.
        /// </summary>
        private static SPIROLA_Lib.Printing.PrintManager _intervPlansQuestPrintManager;
    

        #region Initialization Code

        /// <summary>
        /// This creates a new instance of this form that lists either intervention plans
        /// or questionnaires
        /// </summary>
        protected IntervPlansQuestForm(IntervPlansQuestFilterControl.FilterControlOptions intervPlansQuestFilterControlOptions, 
                                                                                                            bool showEditPlanQuestButton)
		{
            this.InitializeComponent();

            //Calls InitControlsAtRuntime
            //     (this has to be after this.InitializeComponent() because we use at least one variable
            //      in this method that is only initialized in InitializeComponent()).
            InitControlsAtRuntime(intervPlansQuestFilterControlOptions, showEditPlanQuestButton);
        }

        /// <summary>
        /// This sets the form title and calls InitIntervPlansQuesionnairesControl with the filter options and 
        /// showEditPlanQuestButton - it's necessary to call this method separate from the constructor so the forms wizard can call it  
        /// </summary>
        protected void InitControlsAtRuntime(IntervPlansQuestFilterControl.FilterControlOptions intervPlansQuestFilterControlOptions, 
                                                                                                            bool showEditPlanQuestButton)
        {
            // Only IsIntervPlansControl is read here, to choose the title; the whole options
            // object goes on to the control.
            if (intervPlansQuestFilterControlOptions.IsIntervPlansControl == true)
            {
                this.Text = "Intervention Plans";
            }
            else
            {
                this.Text = "Questionnaires";
            }

            intervPlansQuestControl.InitIntervPlansQuesionnairesControl(intervPlansQuestFilterControlOptions,
                                                                                            showEditPlanQuestButton);
        }

        #endregion

        ///<summary>
        /// This method will create a new instance of IntervPlansQuestForm and displays it as an 
        /// dialog box - if an error occurs, null is returned (and an appropriate error dialog will have been
        /// shown to the user by the ExceptionProcessor class) 
        ///</summary>
        public static IntervPlansQuestForm OpenIntervPlansQuestForm(IntervPlansQuestFilterControl.FilterControlOptions intervPlansQuestFilterControlOptions,
                                                                                                                                    bool showEditPlanQuestButton)
        {
            // Stays null only when the constructor throws; if ShowDialog throws, the constructed
            // form is still returned. After a normal close the returned form has already been
            // shown and closed.
            IntervPlansQuestForm intervPlansQuestForm = null;
            try
            {                            
                intervPlansQuestForm = new IntervPlansQuestForm(intervPlansQuestFilterControlOptions,
                                                                                            showEditPlanQuestButton);
                intervPlansQuestForm.ShowDialog();
            }
            catch (Exception caughtException)
            {
                // The exception is handed to ExceptionProcessor and not rethrown, so callers learn
                // of a failure only through the return value.
                ExceptionProcessor.ProcessException(caughtException, false);
            }

            return intervPlansQuestForm;
        }

        /// <summary>
        /// Creates, without showing it, the list of a session's plans or questionnaires (with
        /// editing), for a program that runs it as its main window. The list reads the current
        /// settings' administrative database.
        /// </summary>
        public static IntervPlansQuestForm CreateIntervPlansQuestForm(SPIROLA_Lib.Intervention.BOL.Session.AbstrIntervPlanQuestSessionManager sessionManager)
        {
            // Only IsIntervPlansControl is copied from the session manager; every other filter
            // option keeps its default, and the edit button is always shown.
            IntervPlansQuestFilterControl.FilterControlOptions filterControlOptions = new IntervPlansQuestFilterControl.FilterControlOptions();
            filterControlOptions.IsIntervPlansControl = sessionManager.IsIntervPlansSessionManager;
            return new IntervPlansQuestForm(filterControlOptions, true);
        }

        /// <summary>
        /// The print manager the list prints with: the one a program other than the main one sets
        /// (SyroLia), else the main window's.
        /// </summary>
        public static SPIROLA_Lib.Printing.PrintManager IntervPlansQuestPrintManager
        {
            // The fallback is applied on each read, so setting the property back to null restores
            // the main window's print manager.
            get { return _intervPlansQuestPrintManager ?? SpirolaForm.GetInstance().PrintManager; }
            set { _intervPlansQuestPrintManager = value; }
        }

        /// <summary>
        /// Returns if the opening form should be hidden
        /// </summary>
        protected override bool ShouldHideOpeningForm { get { return false; } }
        
        # region Events

        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both print buttons share one routine and differ only in the preview flag.
        /// </summary>
        private void button_PrintPreviewPlansQuest_Click(object sender, EventArgs e)
        {
            PrintOrPrintPreviewPlansQuest(true);
        }

        private void button_PrintPlansQuest_Click(object sender, EventArgs e)
        {
            PrintOrPrintPreviewPlansQuest(false);
        }

        /// <summary>
        /// An empty list prints nothing and shows no message. Otherwise every row currently in the
        /// data source is printed, identified by its Id and collected in data-source order.
        /// </summary>
        protected void PrintOrPrintPreviewPlansQuest(Boolean previewPlansQuest)
        {
            if (this.intervPlansQuestControl.IntervPlansQuestDataSource.Count == 0)
            {
                return;
            }

            List<long> IPQIds = new List<long>(this.intervPlansQuestControl.IntervPlansQuestDataSource.Count);

            // The print manager is the list's (IntervPlansQuestPrintManager), not this dialog's.
            SPIROLA_Lib.Printing.PrintManager myPrintManager = IntervPlansQuestPrintManager;

            foreach (IntervPlanQuest ipq in this.intervPlansQuestControl.IntervPlansQuestDataSource)
            {
                IPQIds.Add(ipq.Id);
            }

            PrintDocument_IntervPlansQuestionnnaires printDocument_IntervPlansQuestionnnaires =
                myPrintManager.CreatePrintDocument(SPIROLA_Lib.Printing.PrintManager.PrintedDocumentTypes.IntervPlansQuest)
                                                                            as PrintDocument_IntervPlansQuestionnnaires;

            // The same five columns are printed whatever the list shows; the capacity of 10 only
            // presizes the list.
            List<PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint> columnsToPrint =
                new List<PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint>(10);

            columnsToPrint.Add(PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint.FirstName);
            columnsToPrint.Add(PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint.LastName);
            columnsToPrint.Add(PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint.SessionDate);
            columnsToPrint.Add(PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint.ConfirmedBy);

            columnsToPrint.Add(PrintDocument_IntervPlansQuestionnnaires.ColumnsToPrint.Type);

            // Plans use the INTERV_PLAN request type and questionnaires use INTERV_QUEST, both
            // chosen from the control's filter options, together with its connection options and
            // database type.
            printDocument_IntervPlansQuestionnnaires.InitBeforePrinting(
                    intervPlansQuestControl.IntervPlanQuestFormsOptions.DBConnectionOptions,
                    intervPlansQuestControl.IntervPlanQuestFormsOptions.DatabaseType,
                    intervPlansQuestControl.IntervPlansQuestFilterControlOptions.IsIntervPlansControl ?
                                                SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType.INTERV_PLAN : SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType.INTERV_QUEST,
                    intervPlansQuestControl.IntervPlansQuestFilterControlOptions.IsIntervPlansControl,
                    false,
                    columnsToPrint,
                    IPQIds);

            // Both paths pass this form as the owner; printing also passes true, whose effect is
            // defined by PrintManager.PrintDocument.
            if (previewPlansQuest == true)
            {
                myPrintManager.PrintPreviewDocument(printDocument_IntervPlansQuestionnnaires,
                                        this);
            }
            else
            {
                myPrintManager.PrintDocument(printDocument_IntervPlansQuestionnnaires,
                    true,
                    this);
            }
            // Runs after either the preview or the print call has returned.
            printDocument_IntervPlansQuestionnnaires.Reset();            
        }        

        #endregion Events

        #region Component Designer generated code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
            // The container is disposed only on explicit disposal, not from a finalizer, and
            // base.Dispose runs in both cases.
            if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel_Main = new System.Windows.Forms.Panel();
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.button_PrintPreviewPlansQuest = new Base_Lib.UserControls.NorvovikButton();
            this.button_PrintPlansQuest = new Base_Lib.UserControls.NorvovikButton();
            this.intervPlansQuestControl = new CYLADOR.Intervention.Forms.IntervQuestPlans.IntervPlansQuestControl();
            this.panel_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Main.Controls.Add(this.intervPlansQuestControl);
            this.panel_Main.Location = new System.Drawing.Point(0, 0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(842, 388);
            this.panel_Main.TabIndex = 0;
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Image = global::CYLADOR.Properties.Resources.process_stop;
            this.button_Exit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Exit.Location = new System.Drawing.Point(756, 389);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(81, 30);
            this.button_Exit.TabIndex = 37;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new EventHandler(this.button_Exit_Click);
            // 
            // button_PrintPreviewPlansQuest
            // 
            this.button_PrintPreviewPlansQuest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_PrintPreviewPlansQuest.Image = global::CYLADOR.Properties.Resources.search_blue;
            this.button_PrintPreviewPlansQuest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_PrintPreviewPlansQuest.Location = new System.Drawing.Point(505, 389);
            this.button_PrintPreviewPlansQuest.Name = "button_PrintPreviewPlansQuest";
            this.button_PrintPreviewPlansQuest.Size = new System.Drawing.Size(142, 30);
            this.button_PrintPreviewPlansQuest.TabIndex = 35;
            this.button_PrintPreviewPlansQuest.Text = "Print Preview List";
            this.button_PrintPreviewPlansQuest.Click += new EventHandler(this.button_PrintPreviewPlansQuest_Click);
            // 
            // button_PrintPlansQuest
            // 
            this.button_PrintPlansQuest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_PrintPlansQuest.Image = global::CYLADOR.Properties.Resources.printer_green;
            this.button_PrintPlansQuest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_PrintPlansQuest.Location = new System.Drawing.Point(653, 389);
            this.button_PrintPlansQuest.Name = "button_PrintPlansQuest";
            this.button_PrintPlansQuest.Size = new System.Drawing.Size(98, 30);
            this.button_PrintPlansQuest.TabIndex = 36;
            this.button_PrintPlansQuest.Text = "Print List";
            this.button_PrintPlansQuest.Click += new EventHandler(this.button_PrintPlansQuest_Click);
            // 
            // intervPlansQuestControl
            // 
            this.intervPlansQuestControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intervPlansQuestControl.Location = new System.Drawing.Point(0, 0);
            this.intervPlansQuestControl.MinimumSize = new System.Drawing.Size(700, 296);
            this.intervPlansQuestControl.Name = "intervPlansQuestControl";
            this.intervPlansQuestControl.Size = new System.Drawing.Size(842, 388);
            this.intervPlansQuestControl.TabIndex = 0;
            // 
            // IntervPlansQuestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 423);
            this.Controls.Add(this.button_PrintPlansQuest);
            this.Controls.Add(this.button_PrintPreviewPlansQuest);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.panel_Main);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 300);
            this.Name = "IntervPlansQuestForm";
            this.Text = "[Replaced_Text]";
            this.panel_Main.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion Component Designer generated code
    }
}
