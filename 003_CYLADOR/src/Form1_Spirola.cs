/*
 * Holds the state and lifecycle of a Windows Forms form. The state covers a data set with the
 * chosen database, table and subset, arrays of test dates, ages and lung-function values, and
 * group means, slopes and regression results. It also holds fixed plot coordinates and scale
 * values, true/false flags that pick which reference curves are drawn, and the menu, status bar,
 * printing and dialog controls. Construction runs in a set order: field initializers first, then
 * InitializeComponent builds the controls, then the icon is read from disk, and LoadOptions runs
 * last. Dispose releases the component container before the base form's own cleanup.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace CYLADOR
{
    public partial class Form1 : System.Windows.Forms.Form
    {
       
        public System.Data.DataSet ds;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Field initializers run before the constructor body, so this captures the process working
        /// directory at the moment the form is created; a later change of working directory does
        /// not update it.
        /// </summary>
        public string currentDir = Directory.GetCurrentDirectory();
        public bool HasDOB = false;
        public bool HasBirthdate = false;
        private static Form1 _form1;
        public  string SelectedDatabaseName;
        public  string SelectedTableName;   
        /// <summary>
        /// The subset label and the WholedataSet flag both start out describing the full data set,
        /// so anything that changes one should also change the other.
        /// </summary>
        string SelectedSubSet = "Whole Dataset";
        bool WholedataSet = true;
        public string AdminDatabaseName = "Spirola_Admin.mdb";
        public bool  SaveDeletedRecords = true;     
        private string DataFormat;
        private DatabaseInfo DBInfo;

        string TestDateStart;
        string TestDateEnd;
        public EvaluationType EvaluationT;
        
       
        /// <summary>
        /// The per-test arrays are not allocated here and stay null until assigned, so indexing
        /// them before data is loaded throws a NullReferenceException.
        /// </summary>
        public DateTime[] tstdate;
        public int[] testyear;

        /// <summary>
        /// Sp and Sr start null while their means start at 0, and SpSrreliable starts false, so a
        /// mean of 0 alone does not show that a value was computed.
        /// </summary>
        public double[] Sp;
        public double MeanSp;
        public double[] Sr;
        public double MeanSr;
        bool SpSrreliable = false;
        private int[] yearlyn;
        private int[] nprd;
        
        public bool ShowFVC = false;
        public string TitleStr = "FEV1";
        public double[] GroupMean; 
        public double[] GroupMeanPrd;
        public double[] GroupMeanPrdPct;
        string GroupMeanType;
        private int Yunit;
        private int Yunitp;
        public double[] GroupMeanFVC;
        public double[] GroupMeanPrdFVC;
        public double[] GroupMeanPrdPctFVC;
        double GroupSlope = 0;
        string GroupSlopeText = "N/A";
        double GroupSw = 0;
        string GroupSwText = "N/A";
        bool DualWin = false;

        FormParameter FparameterA;
        FormParameter FparameterR;
        FormDisplay Fdisplay;
        SummaryReport FResults;
        public bool UpdatingRiskList = false;
     
       
        private Splitter splitter1;

        private System.Windows.Forms.Panel panel1;
        int intervalX;
        int intervalY;

        /// <summary>
        /// These start values put the two x bounds 1020 apart (60 to 1080) and the two y bounds 690
        /// apart (30 to 720), each with an offset of 10.
        /// </summary>
        int x1 = 60;
        int x2 = 1080;
        int x1Offset = 10;
        int y1 = 30;
        int y2 = 720;
        int y1Offset = 10;

        /// <summary>
        /// Fixed scale values for the plots; the trailing comments tie cmpsy0 to FVC and cmpsySp
        /// and cmpsySr to Sp and Sr.
        /// </summary>
        int cmpsy = 7000;
        int cmpsx = 20;
        int cmpsy0 = 500;       // for FVC

        int cmpsySp = 300;       // for Sp
        int cmpsySr = 18;

        int AgeStart = 20;
        int AgeEnd = 70;       
        int cmpsxSp = 1970;
        int tickxSp = 4;
        int cmpsxQC = 1988;     
        int MainTickX = 2;       
        int cmpsyQC = 60;
        int MainTickY = 10;

        int Startyr = 1970;      // for reference plot
        int Endyr = 2010;
        /// <summary>
        /// Computed once when the form is created, as twenty years before the current calendar
        /// year, so a form left open into a new year keeps the old value.
        /// </summary>
        int Oldyr = System.DateTime.Today.Year - 20;      // for NHANES III reference values
        int oldyears = 0;
        
        
        int cmpsyMean = 4500;
        int cmpsyMeanpct = 108;
        int cmpsypctpred = 140;

        #region variables for selection of curves and LLN RMSE
        /// <summary>
        /// These initial values hold unless code such as LoadOptions sets them after construction;
        /// of the nine flags, CYLADOR and LLN80FVC start false and the rest start true.
        /// </summary>
        public bool ACOEM = true;      // by default set these 
        public bool CYLADOR = false;
        public bool LLDr =true;
        public bool LLN = true;
        public bool PV = true;
        public bool ACCP = true;
        public bool LLN80FVC = false;
        public bool PV70FVC = true;
        public bool PV60FVC = true;
        #endregion

        /// <summary>
        /// Slope and intercept start at 0, which is also a valid fitted result, so a 0 here does
        /// not by itself mean no fit was made.
        /// </summary>
        double RegSlope = 0;
        double RegIntercept = 0;

        /// <summary>
        /// Starts at -1, a value no root-mean-square error can take, because such an error is never
        /// negative.
        /// </summary>
        double RegRMSE = -1;
        
        /// <summary>
        /// A default DateTime equals DateTime.MinValue, so both dates hold that value until they
        /// are set.
        /// </summary>
        DateTime LastTestDate = new DateTime();
        DateTime DateOfBirth = new DateTime();

        int MinFlUpYr = 3;       // at least 3 year follow-ups
        int MinCIYr = 4;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem4;

        bool isanumber = false;
        bool haverace = false;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemFileOpen;
        private System.Windows.Forms.MenuItem menuItemFileExit;
        private System.Windows.Forms.MenuItem menuItemOptions;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.MenuItem menuItemHelpUsage;
        private System.Windows.Forms.MenuItem menuItemHelpAbout;
        private System.Windows.Forms.MenuItem menuItemOptionsVariation;
        private System.Windows.Forms.MenuItem menuItemOptionsDisplay;
        private System.Windows.Forms.PrintDialog printDialog1;
        public System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;

        /// <summary>
        /// Six labels come first and the remaining slots are empty strings, so later code can write
        /// into fixed positions without resizing the array.
        /// </summary>
        public string[] Info = { "ID", "SEX", "RACE", "LAST DATE OF TEST", "Height", "SLOPE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Built the same way as Info: named slots first, then empty strings, with the same overall
        /// length.
        /// </summary>
        public string[] RiskInfo = {"DataBase","DataTable","Total Scanned","Total Screened","Height","SLOPE", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        private System.Windows.Forms.MenuItem menuItemResults;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuItem menuItemEvaluation;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.MenuItem menuItemReference;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MenuItem menuItemCurves;
        private System.Windows.Forms.MenuItem menuItemUnit;
        private System.Windows.Forms.MenuItem menuItemAbsoluteSigma;
        private System.Windows.Forms.MenuItem menuItemRelativeSigma;
        private System.Windows.Forms.MenuItem menuItemPercentpred;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItemDualWin;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.MenuItem menuItemReport;
        private System.Windows.Forms.MenuItem menuItemOptionRefRate;
        private System.Windows.Forms.MenuItem menuItemSaveOptions;
        private System.Windows.Forms.MenuItem menuItemTagEC;
        private System.Windows.Forms.MenuItem menuItemRisk;
        private System.Windows.Forms.ProgressBar progressBarRiskList;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.MenuItem menuItemFVC;
        private System.Windows.Forms.MenuItem menuItemIdentity;
        private System.Windows.Forms.RichTextBox richTextBoxDisclaimer;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.PictureBox pictureBoxDALRIVIK;
        private System.Windows.Forms.PictureBox pictureBoxNORBETOR;
        private System.Windows.Forms.MenuItem menuItemRiskList;
        private System.Windows.Forms.MenuItem menuItemGroupEvaluations;
        private System.Windows.Forms.MenuItem menuItemMeanFEV1;
        private System.Windows.Forms.MenuItem menuItemSpSr;
        private System.Windows.Forms.MenuItem menuItemMeanFVC;
        private System.Windows.Forms.MenuItem menuItemQCIndices;
        private System.Windows.Forms.MenuItem menuItemTagList;
        private System.Windows.Forms.MenuItem menuItemGroupSlope;

        private Intervention Interv;
        private System.Windows.Forms.MenuItem menuItemFEV1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuItem menuItemQC;
        private System.Windows.Forms.MenuItem menuItemWhiteBackground;
        private System.Windows.Forms.MenuItem menuItemTag;
        private System.Windows.Forms.MenuItem menuItemTagForQC;
        private System.Windows.Forms.MenuItem menuItemTagForRetesting;
        private System.Windows.Forms.MenuItem menuItemTagForIntervention;
        private System.Windows.Forms.MenuItem menuItemTagForMedical;
        private System.Windows.Forms.MenuItem menuItemTagForOthers;
        private System.Windows.Forms.MenuItem menuItemTagForWorkSafety;
        private System.Windows.Forms.StatusBarPanel statusBarPanel1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel2;
        private System.Windows.Forms.StatusBarPanel statusBarPanel3;
        private System.Windows.Forms.StatusBarPanel statusBarPanel4;
        private System.Windows.Forms.StatusBarPanel statusBarPanel5;
        private System.Windows.Forms.StatusBarPanel statusBarPanel6;
        private System.Windows.Forms.StatusBarPanel statusBarPanel7;
        private System.Windows.Forms.StatusBarPanel statusBarPanel8;
        private System.Windows.Forms.StatusBarPanel statusBarPanel9;
        private System.Windows.Forms.MenuItem menuItemReportSave;
        private System.Windows.Forms.MenuItem menuItemReportPrintpreview;
        private System.Windows.Forms.MenuItem menuItemReportPrint;
        private System.Windows.Forms.MenuItem menuItemIntervention;

        private bool QCFlag = false;

        private System.Drawing.Printing.PageSettings pgSettings = null;
        private System.Drawing.Printing.PrinterSettings prtSettings = null;

        /// <summary>
        /// These arrays also start null and get no length here; their sizes come from whatever code
        /// assigns them.
        /// </summary>
        private double[] age;
        private double[] MLFEV1;
        private double[] MLFVC;
        private double[] FEV1FVC;

        private double[] FEV1pctpred;
        private double[] FVCpctpred;
        private double[] SlopeList;
        private double[] Accelerate;
        private double[] Acc;
        private double[] AccRMSE;
        private double d8, p8;
        public string[] IDList;
        public string[] COPDIDList;
        public string[] OperatorList;

        /// <summary>
        /// Numeric fields default to 0 and FollowUpYears defaults to null until assigned.
        /// </summary>
        int TheRace;
        int TheSex;
        double TheHeight;
        double TheAge;
        string FollowUpYears;
        int FollowUpYearsI;
        System.IO.FileStream ECfs;
        System.IO.StreamWriter m_streamWriter;
       
     
       QC QControl;

       DataSetAid dsAid;
        #region constructor

        /// <summary>
        /// Construction order matters: controls must exist before later steps use the form, and
        /// LoadOptions runs last so that it sees the finished form.
        /// </summary>
        public Form1()
        {
            // Creates and lays out the designer-declared controls; the menu, grid, status bar and
            // print fields stay null until this runs.
            InitializeComponent();

            // The relative path resolves against the process working directory, so if Spirola.ico
            // is not there the Icon constructor throws and the form is never created.
            System.Drawing.Icon Icon = new System.Drawing.Icon("Spirola.ico");
            this.Icon = Icon;

            // Runs after InitializeComponent and the icon load, so any option values it sets
            // replace the field initializers above.
            LoadOptions();
         }

      
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call; on the finalizer path it is
            // false, and managed components must not be touched there.
            if (disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            // Called on both paths so the base form always releases its own window resources,
            // whichever way Dispose was reached.
            base.Dispose(disposing);
        }
        #endregion
    }
}
