/*
 * Builds the main window at startup, sets it up once it is first shown or activated, reacts when
 * another instance of the program starts, and clears old working files on close. The constructor
 * registers a database validator and wires the menus, tooltip, chart and print managers, the
 * status bar with its participant combo box, and the data grid. OnSprioaFormReady then runs the
 * first data load once, whichever of Shown or Activated arrives first. When another instance
 * starts, OnOtherSpiorlaTriesToStart decides on the UI thread whether to load, may ask the user,
 * closes every other open form while the task manager is paused, and reloads with the new
 * participant or database. On closing, files not accessed for three days are deleted from the temp
 * folder and from home folders whose names match no registered provider.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Text;
using System.IO;
using System.ComponentModel;

using Base_Lib;
using Base_Lib.Styles;
using Base_Lib.DB;
using Base_Lib.Charts;
using Base_Lib.UserControls;
using Base_Lib.UserControls.GridViews;
using Base_Lib.Settings;
using Base_Lib.AsyncTasks;

using SPIROLA_Lib;
using SPIROLA_Lib.DB;
using SPIROLA_Lib.Intervention;
using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Settings;
using CYLADOR.Printing;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;

namespace CYLADOR
{
    public partial class SpirolaForm : FormBase, IntervPlanQuestFormsOptionsOwner
    {
        #region Global Variables
        /// <summary>
        /// Handed to the charts manager created in InitControlsAtRuntime, so both work on this same
        /// instance.
        /// </summary>
        protected SpirometryDBInfo _spirometryDBInfo = new SpirometryDBInfo();
        /// <summary>
        /// Placed inside the status bar over its first panel; MouseScrollEvent steps its selection
        /// with the mouse wheel.
        /// </summary>
        protected ComboBox comboBox_Participants = new ComboBox();
        #endregion
        /// <summary>
        /// Holds -1 until InitControlsAtRuntime records the splitter's initial distance.
        /// </summary>
        private int _currSplitDistOfSplitContainer = -1;
        /// <summary>
        /// Sized from the chart counts; the group items are written from index
        /// NumOfIndividualEvalCharts - 1 up to NumOfIndividualEvalCharts + 2. With 5 individual and
        /// 5 group charts the length is 8, and indices 0-3 and 4-7 are filled with no gap. Fewer
        /// than 5 individual charts would overwrite individual slots, and fewer than 5 group charts
        /// would put the last write out of range.
        /// </summary>
        private ToolStripMenuItem[] _menuItemsForSingleEvalCharts = new ToolStripMenuItem[SpirolaSettings.Settings.EvaluationChartOptions.NumOfIndividualEvalCharts + SpirolaSettings.Settings.EvaluationChartOptions.NumOfGroupEvalCharts - 2];
        #region StatusBarPanel
        /// <summary>
        /// Fixed-width panel that reserves room under the participant combo box; its width is the
        /// combo box's right edge plus 3 pixels.
        /// </summary>
        protected StatusBarPanel _statusBarPanel_Combobox = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_RegressionLineSlope_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_RegressionLineSlope_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_RegressionLineGroupSlope_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_RegressionLineGroupSlope_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_WithinPersonVariation_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_WithinPersonVariationRel_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_WithinPersonVariation_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_WithinPersonVariationRel_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_GroupWithinPersonVariation_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_GroupWithinPersonVariationRel_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_GroupWithinPersonVariation_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_GroupWithinPersonVariationRel_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_MeanSp_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_MeanSr_FEV1 = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_MeanSp_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_MeanSr_FVC = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_MeanSp_FEV1_Qual_Control = new StatusBarPanel();
        protected StatusBarPanel _statusBarPanel_MeanSr_FEV1_Qual_Control = new StatusBarPanel();
        #endregion StatusBarPanel
        # region Thread control variables
        protected Object _threadLockObject = new Object();
        #endregion
        public SpirolaForm()
        {
            #region Constructor
            InitializeComponent();

            // Done in the constructor, ahead of InitControlsAtRuntime and ahead of the first data
            // load started from OnSprioaFormReady.
            SpirolaDBConnection.InitDatabaseValidator(new SpirolaDBValidator());

            _spirolaForm = this;

            InitControlsAtRuntime();
            menuItem_Testing.Visible = false;
            #endregion
        }
        #region Overwriten Events
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Base handlers run first; the cleanup below follows.
            base.OnClosing(e);

            //Clean the temporary files
            int maxNumOfSecondsToKeepFiles = 3 * 24 * 60 * 60; // 3 days;
            // 3 * 24 * 60 * 60 = 259200 seconds. Failures here, such as reading the settings paths
            // or listing the home folders, are swallowed so closing goes on.
            try
            {
                DirectoryInfo tmpFolder = new DirectoryInfo(SpirolaSettings.Settings.TEMP_FOLDER_PATH);
                if (tmpFolder.Exists)
                {
                    // deleteDirectoryToo is false, so the temp folder itself stays even when
                    // emptied; its subfolders are removed once they are empty.
                    DeleteSubirectoriesAndFiles(tmpFolder, maxNumOfSecondsToKeepFiles, false);
                }
                DirectoryInfo homeFolders = new DirectoryInfo(SpirolaSettings.Settings.CurrSettings.DbSettings.SpirolaDataProviders.ProvidersHomeDirectoryForUserFiles);
                if (homeFolders.Exists)
                {
                    DirectoryInfo[] allHomeDirecotires = homeFolders.GetDirectories();
                    foreach (DirectoryInfo info in allHomeDirecotires)
                    {
                        bool delete = true;
                        // A home folder survives when its name equals a registered provider key
                        // with path and extension stripped, ignoring case; for example, a key
                        // "Study.sdb" protects a folder named "study".
                        foreach (string provName in SpirolaSettings.SpirolaDataProviders.RegisteredProviders.Keys)
                        {
                            if (string.Compare(Path.GetFileNameWithoutExtension(provName), info.Name, true) == 0)
                            {
                                delete = false;
                                break;
                            }
                        }
                        if (delete)
                        {
                            // Folders that match no provider lose their stale files, and the
                            // folder goes too when nothing remains in it.
                            DeleteSubirectoriesAndFiles(info, maxNumOfSecondsToKeepFiles, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Catch exceptions but do nothing...
            }
        }
        /// <summary>
        /// Recursive cleanup: stale files go first, then each subfolder is cleaned the same way,
        /// then the folder itself is removed if asked and empty. Each call catches its own
        /// exceptions, so a failure inside one subfolder stops only that subfolder's work, and its
        /// siblings are still processed.
        /// </summary>
        private static void DeleteSubirectoriesAndFiles(DirectoryInfo direcoryInfo, int maxNumOfSecondsToKeepFiles, bool deleteDirectoryToo)
        {
            try
            {
                FileInfo[] allFIles = direcoryInfo.GetFiles();
                DirectoryInfo[] allDirecotires = direcoryInfo.GetDirectories();
                DateTime now = DateTime.Now;
                foreach (FileInfo info in allFIles)
                {
                    // Age is measured from the last access time. A file last accessed 4 days ago
                    // gives "1 day ago", which is before now, so it is deleted. A file accessed 2
                    // days ago gives "1 day ahead", so it is kept.
                    if (info.LastAccessTime.AddSeconds(maxNumOfSecondsToKeepFiles) < now)
                    {
                        info.Delete();
                    }
                }
                foreach (DirectoryInfo info in allDirecotires)
                {
                    // Subfolders always pass true, so every emptied subfolder is removed after its
                    // own cleanup.
                    DeleteSubirectoriesAndFiles(info, maxNumOfSecondsToKeepFiles, true);
                }
                direcoryInfo.Refresh();
                // Only an empty folder is deleted; a folder still holding a recent file stays.
                if (deleteDirectoryToo && direcoryInfo.GetDirectories().Length == 0 && direcoryInfo.GetFiles().Length == 0)
                {
                    direcoryInfo.Delete();
                }
            }
            catch (Exception ex)
            {
                //Catch exceptions but do nothing...
            }
        }


        /// <summary>
        /// Overload with an untyped argument list. parameters[0] is cast to the participant Id,
        /// which may be null, and the user is not asked again.
        /// </summary>
        protected void OnOtherSpiorlaTriesToStart(params object[] parameters)
        {
            OnOtherSpiorlaTriesToStart((string)parameters[0], false);
        }

        /// <summary>
        /// Public entry for another instance's request; this path asks the user before closing open
        /// forms.
        /// </summary>
        public void OnOtherSpiorlaTriesToStart(string participantIdToLoad)
        {
            OnOtherSpiorlaTriesToStart(participantIdToLoad, true);
        }

        /// <summary>
        /// Brings the window forward. A minimized window is restored to normal size, and it returns
        /// to its load-time bounds if it is now narrower or shorter than they were, or not fully
        /// inside the primary screen's working area.
        /// </summary>
        protected void ActivateSpirolaWindow()
        {
            Activate();
            if (WindowState != FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                Rectangle rect = Bounds;
                // For example, with load-time bounds 1000x700, a window restored at 1000x500 or
                // partly off screen is put back to those bounds.
                if (rect.Width < _formPositionOnLoad.Width || rect.Height < _formPositionOnLoad.Height ||
                    !Screen.PrimaryScreen.WorkingArea.Contains(rect))
                {
                    Bounds = _formPositionOnLoad;
                }
            }
            BringToFront();
        }

        /// <summary>
        /// Both the decision and the reload are marshalled with Invoke, so this method may be
        /// entered from a thread other than the UI thread; the other forms are closed between those
        /// two steps.
        /// </summary>
        protected void OnOtherSpiorlaTriesToStart(string participantIdToLoad, bool promptIfPartShouldBeLoaded)
        {
            SpirolaStartMode startMode = SPIROLA_Lib.Settings.Settings.StartMode;

            // arg1 and arg2 are not read; the delegate uses the captured participantIdToLoad and
            // promptIfPartShouldBeLoaded.
            FindIfNewPartDataShouldBeLoadedDelegate findIfNewPartDataShouldBeLoaded = delegate (string arg1, bool arg2)
            {

                bool load = false;
                if (!string.IsNullOrEmpty(participantIdToLoad))
                {
                    //If Here the second instance of Spirola tries to load a given participant
                    load = true;
                }
                else
                {
                    //Load the new database only if the spirola already runs in "DB mode"
                    load = (SPIROLA_Lib.Settings.Settings.StartMode == SpirolaStartMode.LoadDatabase);
                }
                // The window is raised even when nothing will be loaded, so a second start always
                // brings this window forward.
                ActivateSpirolaWindow();
                FormCollection loadedForms = Application.OpenForms;
                if (load)
                {
                    // A second open form, unless it is a CustomMessageBox, or an open file dialog
                    // means other forms must be dealt with before loading.
                    if ((loadedForms.Count > 1 && !(loadedForms[1] is CustomMessageBox))
                        || HelperFunctions.FileDialogIsOpened)

                    {
                        DialogResult result = DialogResult.Yes;
                        // Only the public entry asks. The message names either the database or the
                        // given participant Id, and the caption names the next task.
                        if (promptIfPartShouldBeLoaded)
                        {
                            StringBuilder mes = new StringBuilder(2000);
                            mes.Append("Do you want to close the opened forms");
                            string nextTask;
                            if (string.IsNullOrEmpty(participantIdToLoad))
                            {
                                nextTask = "Open spirola database...";
                                mes.Append(" and open spirola database");
                            }
                            else
                            {
                                nextTask = "Load participant records...";
                                mes.Append(" and load spirometry records for participant with Id '");
                                mes.Append(participantIdToLoad);
                                mes.Append("'");
                            }
                            mes.Append("?");
                            result = CustomMessageBox.Show(mes.ToString(), nextTask, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        else
                        {
                            result = DialogResult.Yes;
                        }
                        if (result == DialogResult.Yes)
                        {
                            // On Yes, the open file dialog is handed to PromptForCloseFileDialog
                            // along with this method and the participant Id; load stays true.
                            HelperFunctions.PromptForCloseFileDialog(OnOtherSpiorlaTriesToStart, participantIdToLoad);
                        }
                        else
                        {
                            // On No, nothing is closed and nothing is loaded.
                            load = false;
                        }
                    }
                }

                return load;
            };

            LoadNewParticipantData loadNewParticipantData = delegate ()
              {
                  SPIROLA_Lib.Settings.Settings.StartParameters.ParticipantId = participantIdToLoad;
                  LoadSpirometryDataWithCurrSettings(false, false);
              };

            if ((bool)this.Invoke(findIfNewPartDataShouldBeLoaded, new object[] { participantIdToLoad, promptIfPartShouldBeLoaded }))
            {
                // Any running async task is stopped first. The manager stays disabled while other
                // forms close, and finally re-enables it even if a Close throws.
                AsyncTasksManager.AsyncTasksManagerInstance.StopCurrentTaskProgrammatically();
                try
                {
                    //We want turn off the task manager to not let the 
                    //Flows this way somehow process anything.
                    AsyncTasksManager.AsyncTasksManagerInstance.Enabled = false;
                    FormCollection app = Application.OpenForms;
                    // Counts down because each Close can remove the form from
                    // Application.OpenForms; counting up would then skip the form after each one
                    // closed.
                    for (int indx = app.Count - 1; indx >= 0; indx--)
                    {
                        Form tmpForm = app[indx];
                        if (tmpForm != this)
                        {
                            tmpForm.Close();
                        }
                    }
                }
                finally
                {
                    AsyncTasksManager.AsyncTasksManagerInstance.Enabled = true;
                }
                // The participant Id, which is null or empty for a database load, is stored in the
                // start parameters, and the data is then reloaded on the UI thread.
                this.Invoke(loadNewParticipantData);
            }
        }

        private void SpirolaForm_Shown(object sender, EventArgs e)
        {
            // These are the bounds ActivateSpirolaWindow restores if the window later ends up too
            // small or off screen.
            _formPositionOnLoad = Bounds;

            // Where the window system activates no window (an X display without a window
            // manager), OnActivated never comes; the setup runs once either way.
            OnSprioaFormReady();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Fires on every activation; after the first call, OnSprioaFormReady's flag makes it
            // return at once.
            OnSprioaFormReady();
        }
        private void SpirolaForm_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// One-time setup after the window first appears. It tells the program's manager that the
        /// form has loaded, sets the mode to SpirolaStarted, and then starts the first data load
        /// with the current settings.
        /// </summary>
        protected void OnSprioaFormReady()
        {
            if (onSprioaFormReadyCalled)
            {
                return;
            }
            // The unlocked check is a quick exit for repeated activations. The second check,
            // inside the lock, keeps two simultaneous callers from both running the setup.
            lock (this)
            {
                if (onSprioaFormReadyCalled)
                {
                    return;
                }
                onSprioaFormReadyCalled = true;
            }

            Program.SpirolaManager.OnSpirolaFormLoad();

            SetCurrSpirolaMode(SpirolaMode.SpirolaStarted);

            bool loadSpirometryData = true;
            if (loadSpirometryData)
            {
                LoadSpirometryDataWithCurrSettings(true, false);
            }
        }

        #endregion Overwriten Events
        #region Window Methods
        /// <summary>
        /// Runs from the constructor after InitializeComponent. It sets up the parts that the
        /// designer does not: the title from the entry assembly, the tooltip, the chart and print
        /// managers, the status bar layout, the grid behaviour, the evaluation menu table and the
        /// mouse-wheel hooks.
        /// </summary>
        private void InitControlsAtRuntime()
        {
            #region Init Panels

            #endregion
            #region Init MenuStrip Items
            // The window's width fits the top menu items in Windows' 9 pt menu font; Mono's menu font
            // is 11 pt, in which Options and Help fall off the right end.
            menuStrip_Main.Font = new Font(menuStrip_Main.Font.FontFamily, 9F);
            #endregion
            #region Init statusBar

            #endregion
            #region Init

            //Set the Icons
            menuItem_OpenedDatabaseInfo.Image = SystemIcons.Information.ToBitmap();
            #endregion Context Menu Stuff

            //Titles
            this.Text = HelperFunctions.GetAssemblyAttributeInfo(HelperFunctions.AssemblyInfoType.AssemblyTitle, Assembly.GetEntryAssembly());
           
            //Tool tip
            _toolTip = new ToolTip();
            // Shows at once and stays up to 100 seconds, but is created inactive, so it shows
            // nothing until something sets Active; the charts manager receives the same instance.
            _toolTip.AutoPopDelay = 100000;
            _toolTip.InitialDelay = 0;
            _toolTip.ReshowDelay = 0;
            _toolTip.Active = false;


            //Charts Stuff
            _chartsManager = new SpirolaChartsManager(_spirometryDBInfo, panel_Main, _toolTip);
            // Each manager is initialised right after it is constructed.
            _chartsManager.InitializeChartsManager();
            _printManager = new SpirolaPrintManager(this);
            _printManager.InitPrintManeger();

            // The menu check mirrors the saved height format: it is checked only for centimetres.
            menuItem_ShowHeightInCm.Checked = SpirolaSettings.Settings.CurrSettings.DisplayedHeightFormat == HeightFormat.Centimeters;
            //Status bar

            #region normal items

            comboBox_Participants.Width = 250;
            // The status bar grows so its client height fits the combo box plus 3 pixels above and
            // below. For example, a combo box 21 high in a client area 22 high needs 27, so 5 is
            // added.
            if (statusBar.ClientSize.Height < comboBox_Participants.Height + 6)
                statusBar.Height += (comboBox_Participants.Height + 6) - statusBar.ClientSize.Height;
            // Centered vertically: (27 - 21) >> 1 = 3 pixels from the top, 2 pixels in from the
            // left.
            comboBox_Participants.Location = new Point(statusBar.ClientRectangle.X + 2,
                (statusBar.ClientSize.Height - (comboBox_Participants.Height)) >> 1);
            comboBox_Participants.Font = Base_Lib.Styles.ControlStyles.ControlsStyleMedium.Font;
            comboBox_Participants.ForeColor = Base_Lib.Styles.ControlStyles.ControlsStyleMedium.ForegroundColor;
            // DropDown allows text to be typed as well as an item to be picked.
            comboBox_Participants.DropDownStyle = ComboBoxStyle.DropDown;
            
            comboBox_Participants.SelectedIndexChanged += new System.EventHandler(this.comboBox_Participants_SelectedIndexChanged);

            #endregion Normal Items

            #region Controls for CustomData



            #endregion
            #region Init Text Controls
            // One helper holds the main panel's title, subtext and three picture boxes.
            _spirolaFormLabelsAndPictures = new SpirolaFormLabelsAndPictures(
                panel_Main, label_Title, label_SubText,
                pictureBox_LUNGS, pictureBox_DALRIVIK, pictureBox_NORBETOR);


            #endregion

            #region Data Grid Stuff
            _currSplitDistOfSplitContainer = splitContainer_Main.SplitterDistance;


            // The grid is display-only: columns come from the bound data, the user cannot add or
            // delete rows, and cells change only through code.
            dataGridView_SpirometryData.InitializeDataGridView(
                true, false, false, DataGridViewTriState.False, Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts);
            dataGridView_SpirometryData.Visible = true;
            dataGridView_SpirometryData.AutoGenerateColumns = true;
            dataGridView_SpirometryData.AllowUserToAddRows = false;
            dataGridView_SpirometryData.AllowUserToDeleteRows = false;
            dataGridView_SpirometryData.EditMode = DataGridViewEditMode.EditProgrammatically;
            #endregion
            #region context menu

            #endregion



            //Now complete the statusBar
            _statusBarPanel_Combobox.Width = comboBox_Participants.Right+3;
            // Fixed width, so the combo box always sits over this panel however the panel text
            // changes.
            _statusBarPanel_Combobox.AutoSize = StatusBarPanelAutoSize.None;
            statusBar.Panels.Add(_statusBarPanel_Combobox);
            // A width of 0 leaves the width unbounded; setting the minimum equal to the maximum
            // pins the height that was grown above.
            statusBar.MaximumSize = new Size(0, statusBar.Height);
            statusBar.MinimumSize = statusBar.MaximumSize;

            // The combo box is a child control of the status bar, drawn over its first panel.
            statusBar.Controls.Add(comboBox_Participants);
            StringBuilder mes_regSlp = null;
            mes_regSlp = new StringBuilder(2000);
            mes_regSlp.Append("The Within-person variation Sw is estimated from the regression analysis");
            mes_regSlp.Append(Environment.NewLine);
            mes_regSlp.Append("and approximates the average deviation of the observed values from the regression line.");
            // Taken before the group line is appended, so mes_GrSw_FEV1 is this same text plus one
            // more line.
            string mes_Sw_FEV1 = mes_regSlp.ToString();
            mes_regSlp.Append(Environment.NewLine);
            mes_regSlp.Append("The Group Sw is Mean within-person variation for the group.");
            string mes_GrSw_FEV1 = mes_regSlp.ToString();


            mes_regSlp = new StringBuilder(2000);
            mes_regSlp.Append("The regression slope represents the rate of change in FEV1 in ml/yr for an individual.");
            mes_regSlp.Append(Environment.NewLine);
            mes_regSlp.Append("The Group slope represents the mean rate of change for the group.");
            string mes_regSlpWithGroup_FEV1 = mes_regSlp.ToString();
            // Each pass picks one panel by i and sets its tooltip where one is given, then sizes
            // it to its content, raises it and aligns it left. The two if-chains are independent:
            // for i 0 and 1 the second chain matches nothing and keeps the panel chosen by the
            // first.
            for (int i = 0; i <= 11; i++)
            {
                StatusBarPanel statusBarPanel = null;
                StringBuilder msg = null;
                if (i == 0)
                {
                    statusBarPanel = _statusBarPanel_RegressionLineSlope_FEV1;
                    statusBarPanel.ToolTipText = mes_regSlpWithGroup_FEV1;
                }
                else if (i == 1)
                {
                    statusBarPanel = _statusBarPanel_RegressionLineGroupSlope_FEV1;
                    statusBarPanel.ToolTipText = mes_regSlpWithGroup_FEV1;
                }




                if (i == 2)
                {
                    statusBarPanel = _statusBarPanel_WithinPersonVariation_FEV1;
                    statusBarPanel.ToolTipText = mes_GrSw_FEV1;
                }
                else if (i == 3)
                {
                    statusBarPanel = _statusBarPanel_GroupWithinPersonVariation_FEV1;
                    statusBarPanel.ToolTipText = mes_GrSw_FEV1;
                }
                else if (i == 4)
                {
                    statusBarPanel = _statusBarPanel_WithinPersonVariationRel_FEV1;
                    statusBarPanel.ToolTipText = "Relative Within-person variation Swr";
                }
                else if (i == 5)
                {
                    statusBarPanel = _statusBarPanel_GroupWithinPersonVariationRel_FEV1;
                    statusBarPanel.ToolTipText = "Relative Within-person variation Swr for the group";
                }
                else if (i == 6)
                {
                    statusBarPanel = _statusBarPanel_RegressionLineSlope_FVC;
                    msg = new StringBuilder(500);
                    msg.Append("The regression slope represents the rate of change in FVC in ml/yr for an individual.");
                    statusBarPanel.ToolTipText = msg.ToString();
                }
                else if (i == 7)
                {
                    statusBarPanel = _statusBarPanel_WithinPersonVariation_FVC;
                    // The FVC within-person panel reuses the individual Sw text.
                    statusBarPanel.ToolTipText = mes_Sw_FEV1;
                }
                else if ((i >= 8) && (i <= 11))
                {

                    if (i == 8)
                    {
                        statusBarPanel = _statusBarPanel_MeanSp_FEV1;
                        statusBarPanel.ToolTipText = "Absolute Within-person Variation.";
                    }
                    else if (i == 9)
                    {
                        statusBarPanel = _statusBarPanel_MeanSr_FEV1;
                        statusBarPanel.ToolTipText = "Relative Within-person Variation.";
                    }
                    else if (i == 10)
                    {
                        // The two quality-control panels get no tooltip.
                        statusBarPanel = _statusBarPanel_MeanSp_FEV1_Qual_Control;
                    }
                    else if (i == 11)
                    {
                        statusBarPanel = _statusBarPanel_MeanSr_FEV1_Qual_Control;
                    }
                }
                else if (i == 12)
                {
                    statusBarPanel = _statusBarPanel_GroupWithinPersonVariation_FVC;
                }
                else if (i == 13)
                {
                    statusBarPanel = _statusBarPanel_GroupWithinPersonVariationRel_FVC;
                }

                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Contents;
                statusBarPanel.BorderStyle = StatusBarPanelBorderStyle.Raised;
                statusBarPanel.Alignment = HorizontalAlignment.Left;
            }

            // The four individual items take slots 0-3.
            _menuItemsForSingleEvalCharts[0] = menuItem_IndividualEvalFEV1;
            _menuItemsForSingleEvalCharts[1] = menuItem_IndividualEvalFVC;
            _menuItemsForSingleEvalCharts[2] = menuItem_IndividualEvalPercentPredicted;
            _menuItemsForSingleEvalCharts[3] = menuItem_IndividualEvalSummaryReports;
            // The group items start at NumOfIndividualEvalCharts - 1; see the sizing rule on the
            // array's declaration.
            int indx = SpirolaSettings.Settings.EvaluationChartOptions.NumOfIndividualEvalCharts - 1;

            _menuItemsForSingleEvalCharts[indx] = menuItem_GroupEvalFEV1Means;
            _menuItemsForSingleEvalCharts[indx + 1] = menuItem_GroupEvalFVCMeans;
            _menuItemsForSingleEvalCharts[indx + 2] = menuItem_GroupEvalWithinPersoVariation;
            _menuItemsForSingleEvalCharts[indx + 3] = menuItem_GroupEvalWithinPersoVariationFVC;

            //Since the TextBox didon't update, when I used the mouse wheel, I stated this event.
            MouseWheel += new MouseEventHandler(this.MouseScrollEvent);
            //Otherwhise the table, could be only scrolled, when the mouse were over a scrool bar.
            panel_Main.MouseWheel += new MouseEventHandler(this.MouseScrollEvent);
            dataGridView_SpirometryData.MouseWheel += new MouseEventHandler(this.MouseScrollEvent);
        }
        #endregion Window Methods

        #region Event Handler
        /// <summary>
        /// Steps the participant combo box with the mouse wheel when the event reaches the form,
        /// the main panel or the grid. It only acts while the combo box is not focused, and it
        /// focuses the combo box as it does.
        /// </summary>
        protected void MouseScrollEvent(object sender, MouseEventArgs args)
        {
            if (!comboBox_Participants.Focused)
            {
                comboBox_Participants.Focus();
                // With fewer than two items there is nothing to step to.
                if (comboBox_Participants.Items.Count < 2)
                {
                    return;
                }
                int ind = comboBox_Participants.SelectedIndex;
                // Wheel toward the user (negative Delta) moves to the next item; away moves to the
                // previous item.
                if (args.Delta < 0)
                {
                    ind += 1;
                }
                else
                {
                    ind -= 1;
                }
                // Index 0 can be reached only in OtherSingleModeEvaluationSelected mode; in every
                // other mode the wheel stops at 1.
                int minIndx = (CurrSpirolaMode == SpirolaMode.OtherSingleModeEvaluationSelected ? 0 : 1);
                // Clamped to the valid range. With 5 items and item 4 selected, scrolling down
                // gives 5, which is clamped back to 4. With nothing selected (-1) in a normal
                // mode, scrolling down gives 0, which is clamped to 1.
                ind = Math.Min(Math.Max(minIndx, ind), comboBox_Participants.Items.Count - 1);
                // Assigns only when the clamped index differs, so scrolling past either end leaves
                // the selection untouched.
                if (comboBox_Participants.SelectedIndex != ind)
                {
                    comboBox_Participants.SelectedIndex = ind;
                }
            }
        }
        #endregion
    }
}
