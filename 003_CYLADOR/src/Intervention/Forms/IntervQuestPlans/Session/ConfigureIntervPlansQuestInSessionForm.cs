/*
 * Shows a modal dialog for one request session of intervention plans or questionnaires. It opens
 * in one of two modes: saving the checked entries into a request file for sending, or loading a
 * received assessment file into the administrative database. The constructor stores the mode and
 * session manager, then InitControlsAtRuntime adapts buttons and texts to that mode, fills the
 * session details, loads the grid and picks a default requests folder. Each action button passes
 * work to one of two nested handlers, which check the selection, ask the user, and run the
 * transfer as a background task whose completion callback reports the result. In receiving mode,
 * closing asks for confirmation until a load has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Drawing;

using CYLADOR.SpirolaSettings;

using Base_Lib;
using Base_Lib.ExceptionHandling;
using Base_Lib.AsyncTasks;
using Base_Lib.UserControls;

using SPIROLA_Lib.Intervention;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Intervention.DAL.Session;

using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.BOL.Session;

using SPIROLA_Lib.Intervention.Forms;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using SPIROLA_Lib.Intervention.Forms.Session;

using CYLADOR.Intervention.BOL.IntervQuestPlans;
using CYLADOR.Intervention.BOL.IntervQuestPlans.Session;


using SPIROLA_Lib.Worksite;




namespace CYLADOR.Intervention.Forms.IntervQuestPlans.Session
{
    public partial class ConfigureIntervPlansQuestInSessionForm : Base_Lib.UserControls.FormBase, ISessionDetailsModifiedListener
    {
        /// <summary>
        /// Session whose details and grid rows the form shows; both nested handlers read it through
        /// their back reference to the form.
        /// </summary>
        protected IntervPlanQuestSessionManager _intervPlanQuestSessionManager;

        protected SaveSessionPlansQuest_OperationHandler _saveSessionPlansQuest_OperationHandler;
        protected ReceiveSessionPlansQuest_OperationHandler _receiveSessionPlansQuest_OperationHandler;

        /// <summary>
        /// Chosen once in the constructor and never changed; it decides which action button stays
        /// on the form, which default folder is picked and whether OnClosing warns.
        /// </summary>
        protected bool _formOpenedForSendingRequests;
        /// <summary>
        /// Set only in receiving mode; it stays null when the form is opened for sending.
        /// </summary>
        protected string _receivedAssessmentRequestFilePath;
        /// <summary>
        /// Set by the receive handler's background worker after a successful load; while it is
        /// false in receiving mode, closing the form asks for confirmation.
        /// </summary>
        protected bool _receivedAssessmentWasLoadedToAdminDB;

        /// <summary>
        /// One of the six sent or received folders from the settings, chosen in
        /// InitControlsAtRuntime by mode and session request type; the Open Default Folder button
        /// opens it.
        /// </summary>
        protected string _defaultFolderForRequests;

        #region Constructors
        protected ConfigureIntervPlansQuestInSessionForm(IntervPlanQuestSessionManager intervPlanQuestSessionManager, bool openFormForSendingRequests,

                                                         string receivedAssessmentRequestFilePath)

        {
            // Must run first, because InitControlsAtRuntime reads the designer positions of the
            // buttons and labels.
            InitializeComponent();

            _intervPlanQuestSessionManager = intervPlanQuestSessionManager;
            _formOpenedForSendingRequests = openFormForSendingRequests;
            // In sending mode the path argument is ignored, so the field keeps its default null.
            if (!_formOpenedForSendingRequests)
                _receivedAssessmentRequestFilePath = receivedAssessmentRequestFilePath;


            // Both handlers only keep a reference to this form and start no work here, so they can
            // be created before the controls are set up.
            _saveSessionPlansQuest_OperationHandler = new SaveSessionPlansQuest_OperationHandler(this);
            _receiveSessionPlansQuest_OperationHandler = new ReceiveSessionPlansQuest_OperationHandler(this);

            InitControlsAtRuntime();
        }

        /// <summary>
        /// Builds the form and shows it modally, so this method returns only after the dialog
        /// closes. If the constructor throws, for example when the grid cannot be loaded, the
        /// exception goes to ExceptionProcessor and null is returned. Callers therefore get either
        /// a closed form or null.
        /// </summary>
        protected static ConfigureIntervPlansQuestInSessionForm OpenConfigureIntervPlansQuestInSessionForm(
                            IntervPlanQuestSessionManager intervPlanQuestSessionManager, bool openFormForSendingRequests, string receivedAssessmentRequestFilePath)
        {
            ConfigureIntervPlansQuestInSessionForm form = null;

            try
            {
                form = new ConfigureIntervPlansQuestInSessionForm(intervPlanQuestSessionManager, openFormForSendingRequests, receivedAssessmentRequestFilePath);

                form.ShowDialog();
            }
            catch (Exception e)
            {
                ExceptionProcessor.ProcessException(e, false); 
            }

            return form;
        }

        public static ConfigureIntervPlansQuestInSessionForm OpenConfigureIntervPlansQuestInSessionFormForSending(
                                                        IntervPlanQuestSessionManager intervPlanQuestSessionManager)
        {
            // Sending mode needs no received file path, so null is passed.
            return OpenConfigureIntervPlansQuestInSessionForm (intervPlanQuestSessionManager, true, null);
        }
        public static ConfigureIntervPlansQuestInSessionForm OpenConfigureIntervPlansQuestInSessionFormForReceiving(
                                                       IntervPlanQuestSessionManager intervPlanQuestSessionManager, string receivedAssessmentRequestFilePath)
        {
            return OpenConfigureIntervPlansQuestInSessionForm (intervPlanQuestSessionManager, false, receivedAssessmentRequestFilePath);
        }

        /// <summary>
        /// Adapts the designer layout and texts to the mode and the session type, fills the session
        /// details and the grid, and picks the default folder. Any failure here aborts the
        /// constructor, and the open method then returns null.
        /// </summary>
        public void InitControlsAtRuntime()
        {
           
            int shift;
            bool formOpenedForSending;

            formOpenedForSending = _formOpenedForSendingRequests;


            // Only one of the two action buttons is kept. The free space is closed by shifting the
            // remaining buttons right by the gap it leaves. With the designer positions in sending
            // mode, shift = 793 - 473 = 320: Send Request moves from x 296 to 616 and ends 3
            // pixels left of Exit.
            if (formOpenedForSending)
            {
                shift = button_Exit.Left - button_SaveReceivedIntervPlansQuestToMainAdminDB.Left;
                button_SaveSessionForSending.Location = new Point(button_SaveSessionForSending.Location.X + shift, button_SaveSessionForSending.Top);

                Controls.Remove(button_SaveReceivedIntervPlansQuestToMainAdminDB);
            }
            else
            {
                // In receiving mode, shift = 473 - 296 = 177. Open Default Folder then moves from
                // x 134 to 311, ending 3 pixels left of the load button.
                shift = button_SaveReceivedIntervPlansQuestToMainAdminDB.Left - button_SaveSessionForSending.Left;
                Controls.Remove(button_SaveSessionForSending);
            }

            // The vertical position is taken from the send button even when that button was
            // removed, because the control object still exists and keeps its top of 530.
            button_OpenDefaultFolder.Location = new Point(button_OpenDefaultFolder.Location.X + shift, button_SaveSessionForSending.Top); 

            // The designer texts of the title, the group boxes and the criteria label contain this
            // same token, and each occurrence is replaced with a text that fits the session.
            string requestsTypeInCaps = "[Replaced_Text]";
            string requestsTypeInTitle = SessionRequestsTexts.GetText(_intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.TitleCase, true, false);

            Text = Text.Replace(requestsTypeInCaps, requestsTypeInTitle);
            groupBox_SessionDetails.Text = groupBox_SessionDetails.Text.Replace(requestsTypeInCaps, requestsTypeInTitle);

            // Plan sessions and questionnaire sessions use different wording in the grid group box
            // and the date-range label.
            if (_intervPlanQuestSessionManager.IsIntervPlansSessionManager)
            {
                groupBox_SelectedPlansQuest.Text  = groupBox_SelectedPlansQuest.Text.Replace(requestsTypeInCaps, "Interventions"); 
                label_IncludedPlansQuestCriteria.Text = label_IncludedPlansQuestCriteria.Text.Replace(requestsTypeInCaps, "Intervention Plans");
            }
            else
            {
                groupBox_SelectedPlansQuest.Text = groupBox_SelectedPlansQuest.Text.Replace(requestsTypeInCaps, "Questionnaires");
                label_IncludedPlansQuestCriteria.Text = label_IncludedPlansQuestCriteria.Text.Replace(requestsTypeInCaps, "Questionnaires");
            }

            // The description label may grow only as far as the group box right edge and the
            // Modify button top. At designer sizes this is a width of 883 - 106 = 777 and a height
            // of 156 - 124 = 32.
            labelValue_SessionDescription.MaximumSize = new Size(groupBox_SessionDetails.Right - labelValue_SessionDescription.Left,  
                                                              button_ModifySessionDetails.Top - labelValue_SessionDescription.Top);
            
            RefreshSessionDetails();

            // Registers the form so that SessionDetailsHasBeenModified is called back after the
            // details dialog or a received load changes the session. The listener collection is a
            // field initializer, so it already exists when this runs.
            _sessionDetailsModifiedListeners.AddListener(this);

            // The grid must be set up with the session manager before its grid view event is
            // hooked and before its rows are loaded.
            sessionPlansQuestControl.InitControlsAtRuntime(_intervPlanQuestSessionManager, SessionPlansQuestControl.Mode.ConfigurationOrAssessment); 

            // Clicks on a participant id in the grid are forwarded to the shared helper, together
            // with the grid view they came from.
            sessionPlansQuestControl.SessionIntervPlansQuestGridView.ParticipantIdClickedEvent += 
                delegate(Object sender, IntervPlanQuestGridEventArgs eventArgs) 
                {
                    IntervPlansQuestHelpers.On_ParticipantId_Clicked(sender, sessionPlansQuestControl.SessionIntervPlansQuestGridView, eventArgs); 
                };


            // A failed grid load aborts form construction with an exception that carries no
            // message of its own; the open method catches it and no dialog is shown.
            if (!sessionPlansQuestControl.LoadSessionIntervPlansQuest(true)) 
                ExceptionProcessor.ThrowNoErrorMessageException();


            // Passes 0 to 2 cover the three sent-request folders and passes 3 to 5 the three
            // received folders, one per request type. The default folder is taken only from the
            // half that matches the mode. For example, a questionnaire session in receiving mode
            // gets ReceivedQuestionnairesFolder at pass 5.
            for(int i = 0; i<=5; i++)
            {
                string requestsFolder = null;
                SessionRequestsType sessionRequestsType = SessionRequestsType.IntervPlans_WorkplaceSafety;

                if (i < 3)
                {
                    if ( i == 0 )
                    {
                        requestsFolder = Settings.CurrSettings.SentWorkplaceSafetyRequestsFolder;
                        sessionRequestsType = SessionRequestsType.IntervPlans_WorkplaceSafety;
                    }
                    else if ( i == 1 ) 
                    {
                        requestsFolder = Settings.CurrSettings.SentHealthyLifestyleRequestsFolder;
                        sessionRequestsType = SessionRequestsType.IntervPlans_HealthyWorkenv;
                    }
                    else if ( i == 2 )  
                    {
                        requestsFolder = Settings.CurrSettings.SentQuestionnairesFolder;
                        sessionRequestsType = SessionRequestsType.Questionnaires; 
                    }

                    if (formOpenedForSending &&
                        _intervPlanQuestSessionManager.SessionRequestsType == sessionRequestsType)
                        _defaultFolderForRequests = requestsFolder;
                }
                else
                {
                    if (i == 3)
                    {
                        requestsFolder = Settings.CurrSettings.ReceivedWorkplaceSafetyRequestsFolder;
                        sessionRequestsType = SessionRequestsType.IntervPlans_WorkplaceSafety;
                    }
                    else if (i == 4)
                    {
                        requestsFolder = Settings.CurrSettings.ReceivedHealthyLifestyleRequestsFolder;
                        sessionRequestsType = SessionRequestsType.IntervPlans_HealthyWorkenv;
                    }
                    else if (i == 5)
                    {
                        requestsFolder = Settings.CurrSettings.ReceivedQuestionnairesFolder;
                        sessionRequestsType = SessionRequestsType.Questionnaires; 
                    }

                    if (!formOpenedForSending &&
                        _intervPlanQuestSessionManager.SessionRequestsType == sessionRequestsType)
                        _defaultFolderForRequests = requestsFolder;
                }




                // All six folders are created if missing, whatever the mode, so later file dialogs
                // and the folder button find them.
                DirectoryInfo requestsFolderDir = new DirectoryInfo(requestsFolder);
                if (!requestsFolderDir.Exists) 
                    requestsFolderDir.Create();  
            }
        }
        #endregion




        /// <summary>
        /// Collection of listeners to tell when session details change; the details dialog and the
        /// receive handler both notify through it.
        /// </summary>
        protected SessionDetailsModifiedListeners _sessionDetailsModifiedListeners = new SessionDetailsModifiedListeners();




        #region Events



        /// <summary>
        /// In receiving mode, closing before a successful load asks the user first. Answering No
        /// cancels the close and skips the base handler, so the form stays open for the load button
        /// named in the message.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!_formOpenedForSendingRequests &&
                !_receivedAssessmentWasLoadedToAdminDB)
            {
                DialogResult dialogResult = CustomMessageBox.Show(string.Format("The received assessment was not saved to the administrative database.{0}"+ 
                                                                                "Do you still want to exit the form?{0}{0}"+
                                                                                "To modify the checked intervention plans with the data in the received assessment file '{1}', click on 'No' button and then on '{2}' button!",
                                                                                                 Environment.NewLine, Path.GetFileName(_receivedAssessmentRequestFilePath), 
                                                                                                 button_SaveReceivedIntervPlansQuestToMainAdminDB.Text),
                                                                  "Received assessment not saved...", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            
            base.OnClosing(e);
        }

        #region Button Methods
        /// <summary>
        /// Close goes through OnClosing, so the unsaved-assessment prompt also applies to this
        /// button.
        /// </summary>
        private void button_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_CloseSession_Click(object sender, EventArgs e)
        {

        }

        private void button_SaveSessionForSending_Click(System.Object sender, System.EventArgs e)
        {
           _saveSessionPlansQuest_OperationHandler.SaveIntervPlansQuestForSending();
        }
        private void button_SaveReceivedIntervPlansQuestToMainAdminDB_Click(object sender, EventArgs e)
        {
            _receiveSessionPlansQuest_OperationHandler.SaveReceivedIntervPlansQuestToMainAdminDB();
        }
        #endregion

        /// <summary>
        /// Copies status, worksite, date range and description from the session info into the value
        /// labels. It runs at start-up and again whenever the listener callback reports modified
        /// details.
        /// </summary>
        public void RefreshSessionDetails()
        {
            
            
            IntervPlanQuestSessionInfo sessionInfo = _intervPlanQuestSessionManager.SessionInfo;
            SPIROLA_Lib.Worksite.Worksite sessionWorksite = sessionInfo.FindSessionWorksiteInWorksitesList();

            labelValue_SessionStatus.Text = HelperFunctions.EnumToString(sessionInfo.Status);
            // A missing worksite and a worksite flagged by IsNullWorksie are both shown as "N/A".
            labelValue_SessionWorksite.Text = (sessionWorksite == null || sessionWorksite.IsNullWorksie) ? "N/A" : sessionWorksite.WorksiteName;
             

            labelValue_IncludedPlansQuestFromDate.Text = HelperFunctions.ConvertDateToStr(sessionInfo.IntervPlanQuestDateRangeStart.Value);
            labelValue_IncludedPlansQuestToDate.Text = HelperFunctions.ConvertDateToStr(sessionInfo.IntervPlanQuestDateRangeEnd.Value);

            string description = sessionInfo.Description;
            // Descriptions over 50 characters are cut to 47 characters plus "...", so the shown
            // text is at most 50 characters; a 60-character description shows its first 47
            // characters and the dots.
            if (description != null && description.Length > 50)
                description = string.Format("{0}...", description.Substring(0, 47));


            labelValue_SessionDescription.Text = description;
        }

        private void button_ModifySessionDetails_Click(object sender, EventArgs e)
        {
            // The details dialog receives the listener collection, which is how this form learns
            // of changes and calls RefreshSessionDetails.
            IntervPlanQuestSessionDetailsForm.OpenIntervPlanQuestSessionDetailsForm(_sessionDetailsModifiedListeners,_intervPlanQuestSessionManager);
        }

        /// <summary>
        /// Callback for the listener collection; it only redraws the detail labels and does not
        /// reload the grid.
        /// </summary>
        public void SessionDetailsHasBeenModified()
        {
            RefreshSessionDetails();
        }
        #endregion

        private void button_OpenDefaultFolder_Click(object sender, EventArgs e)
        {
            // Opens the folder picked at initialization for this mode and request type.
            HelperFunctions.OpenFileFolder(_defaultFolderForRequests, false);
        }


        

        /// <summary>
        /// Runs the sending flow. It validates the selection, asks for a target file, then writes
        /// the checked entries into a copy of the template file on a background task. The result is
        /// reported in OnOperationCompleted. Fields carry the user's choices and the outcome from
        /// one step to the next.
        /// </summary>
        protected class SaveSessionPlansQuest_OperationHandler
        {
            protected ConfigureIntervPlansQuestInSessionForm _confSessPlansQuestForm;
            
            /// <summary>
            /// Written by the background worker and read by the completion callback, which shows
            /// its message and opens Explorer only when the flag is true.
            /// </summary>
            protected bool _sessionPlansQuestSaved; 
            /// <summary>
            /// Copied from the file dialog before the task starts, because the worker reads its
            /// input from these fields rather than from its arguments.
            /// </summary>
            protected string _filePathWhereToSave; 
            protected bool _includeInstallPackage;

            public SaveSessionPlansQuest_OperationHandler(ConfigureIntervPlansQuestInSessionForm confSessPlansQuestForm)
            {
                _confSessPlansQuestForm = confSessPlansQuestForm;
            }

            /// <summary>
            /// Runs on the UI thread and returns early with no task started when nothing is
            /// selected, the user picks no file, or the user declines to overwrite.
            /// </summary>
            public void SaveIntervPlansQuestForSending()
            {
                string intervPlanQuest;
                if (_confSessPlansQuestForm._intervPlanQuestSessionManager.IsIntervPlansSessionManager)
                    intervPlanQuest = "intervention plan";
                else
                    intervPlanQuest = "questionnaire";

                if (_confSessPlansQuestForm.sessionPlansQuestControl.GetNumOfSelectedPlansQuest() == 0)
                {
                    CustomMessageBox.Show(string.Format("The operation has been canceled, since no {0}s are selected to be saved!", intervPlanQuest),
                                          "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }





                // Builds a suggested file name: worksite name (when there is a real worksite),
                // start date, end date and a letter for the request type, joined by underscores.
                StringBuilder fileName = new StringBuilder(1000);

                SPIROLA_Lib.Worksite.Worksite sessionWorksite = _confSessPlansQuestForm._intervPlanQuestSessionManager.SessionInfo.FindSessionWorksiteInWorksitesList();

                if (sessionWorksite != null && !sessionWorksite.IsNullWorksie)
                {
                    fileName.Append(sessionWorksite.WorksiteName);
                    fileName.Append("_");
                } 

                fileName.Append(HelperFunctions.ConvertDateToStr(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionInfo.IntervPlanQuestDateRangeStart.Value,
                                                                 US_European_DateFormat.EUROPEAN_DD_MM_YYYY,null));
                fileName.Append("_");
                fileName.Append(HelperFunctions.ConvertDateToStr(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionInfo.IntervPlanQuestDateRangeEnd.Value,
                                    US_European_DateFormat.EUROPEAN_DD_MM_YYYY, null));
                fileName.Append("_");

                // S marks workplace-safety plans, H healthy-work-environment plans, and any other
                // type gets Q.
                if (_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType == SessionRequestsType.IntervPlans_WorkplaceSafety)
                    fileName.Append("S"); 
                else if (_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType == SessionRequestsType.IntervPlans_HealthyWorkenv)
                    fileName.Append("H");
                else
                    fileName.Append("Q");
                
                // Every '/' from the date conversion is turned into '-' before the name is
                // suggested, since '/' is not allowed in a Windows file name.
                SelectPackagedIntervPlansQuestFileForm selectPackagedIntervPlansQuestFileForm = SelectPackagedIntervPlansQuestFileForm.
                    OpenSelectPackagedIntervPlansFileForm(_confSessPlansQuestForm._intervPlanQuestSessionManager, fileName.ToString().Replace("/", "-"));


                // Null means the user left the dialog without choosing a file.
                string filePathWhereToSave = selectPackagedIntervPlansQuestFileForm.SelectedFilePath;

                if (filePathWhereToSave != null)
                {
                    // An existing file is only replaced after an explicit Yes; any other answer
                    // ends the operation before a task is started.
                    bool overwriteFile = File.Exists(filePathWhereToSave);
                    if (overwriteFile)
                    {
                        DialogResult dialogResult = CustomMessageBox.Show(string.Format("The file '{0}' exists. Do you want to overwrite it?", filePathWhereToSave),
                            string.Format("Saving the {0} for sending...",
                             SessionRequestsTexts.GetText(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.Normal, true, false)), MessageBoxButtons.YesNo);

                        if (dialogResult != DialogResult.Yes)
                                return;
                    }

                
                    _filePathWhereToSave = selectPackagedIntervPlansQuestFileForm.SelectedFilePath;
                    _includeInstallPackage = selectPackagedIntervPlansQuestFileForm.IncludeInstallPackage;
                    

                    string initialProgressStatus = string.Format("Saving {0} for sending", SessionRequestsTexts.GetText(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.Normal, true, false));
                    string operationDescr = string.Format("Saving {0} into a file!", SessionRequestsTexts.GetText(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.Normal, true, false));


                    // The task runs SaveIntervPlansQuestForSendingAsync and then calls
                    // OnOperationCompleted.
                    TaskHandler taskHandler = TaskHandler.CreateTaskHandlerWithSimpleProgressBar("SAVE_REQUESTS_FOR_SENDING",
                                                                 operationDescr, false, OnOperationCompleted, null, null, SaveIntervPlansQuestForSendingAsync);
                    AsyncTasksManager.AsyncTasksManagerInstance.StartTask(taskHandler);
                }
            }

            /// <summary>
            /// The background step. It builds the request in a fresh temporary folder, copies the
            /// result to the chosen path and optionally copies the installer beside it. Any
            /// exception is passed to ExceptionProcessor and leaves the success flag false.
            /// </summary>
            protected void SaveIntervPlansQuestForSendingAsync(params object[] args)
            {
                // Reset first so that a success from an earlier run cannot be reported for this
                // one.
                _sessionPlansQuestSaved = false;
        
                string tempSubFolderName = "SentRequests_";

                DirectoryInfo tempDir = null;
                try
                {
                    // A random file name makes the temporary subfolder unique for each run.
                    tempDir = new DirectoryInfo(Path.Combine(Settings.TEMP_FOLDER_PATH, string.Format("{0}{1}", tempSubFolderName, Path.GetRandomFileName())));

                    bool overwriteFile = false; 
                    string filePathCurrExeAssemblyFolder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                    string installPackageFileName = "SyroLia_Setup_V2.0.msi";
                    string spirolaReqFileName = Path.GetFileName(_filePathWhereToSave);
                    string folderWhereToSaveInstallPackage = Path.GetDirectoryName(_filePathWhereToSave);
                    string spirolaFileNameWithoutExt = Path.GetFileNameWithoutExtension(spirolaReqFileName);


                    string srcTemplateFilePath = Settings.ACCESS_TEMPLATE_FILE_PATH;
                    string srcInstallPackageFilePath = Path.Combine(filePathCurrExeAssemblyFolder, installPackageFileName);

                    if (tempDir.Exists) 
                        tempDir.Delete(true);
                    tempDir.Create();  

                    // The temporary request file keeps the base name of the chosen file but always
                    // gets the "spreq" extension; for a chosen "Plant_x.abc" it is
                    // "Plant_x.spreq".
                    string spirolaFileWithPathTempResultFile = Path.Combine(tempDir.FullName, string.Format("{0}.{1}", spirolaFileNameWithoutExt, "spreq")); 

                    // The data transfer writes into a copy of the template file, so the template
                    // itself is never changed.
                    File.Copy(srcTemplateFilePath, spirolaFileWithPathTempResultFile, true); 


                    // A false result ends the step quietly, leaving the flag false, so no success
                    // message appears.
                    bool transferResult = IntervPlanQuestSessionDao.TransferSessionIntervPlansQuestFromMainDBForSending(_confSessPlansQuestForm._intervPlanQuestSessionManager,
                                                                                     spirolaFileWithPathTempResultFile);
                    if (!transferResult) 
                        return;

               
 

                    // Overwrites any existing file at the chosen path; the user has already
                    // confirmed this on the UI thread.
                    if (!overwriteFile)
                        File.Copy(spirolaFileWithPathTempResultFile, _filePathWhereToSave, true);


                    // The installer is taken from the application folder and placed in the same
                    // folder as the saved request file.
                    if (_includeInstallPackage)
                        File.Copy(srcInstallPackageFilePath, Path.Combine(folderWhereToSaveInstallPackage, installPackageFileName), true);


                    // Set only after every copy has succeeded.
                    _sessionPlansQuestSaved = true;
                }
                catch (Exception e)
                {
                    ExceptionProcessor.ProcessException(e, false); 
                }

                
            }

            /// <summary>
            /// Reports success and opens Explorer with the saved file selected; after a failure it
            /// does nothing, and any error was already reported by the worker.
            /// </summary>
            protected void OnOperationCompleted(TaskExecIsOverEventArgs e)
            {
                if (_sessionPlansQuestSaved)
                {
                    StringBuilder strBuilder = new StringBuilder(2000);
                    strBuilder.Append("The ");
                    strBuilder.Append(SessionRequestsTexts.GetText(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.Normal, true, false));
                    strBuilder.Append(" were successfully saved into a  file '");
                    strBuilder.Append(Path.GetFileName(_filePathWhereToSave));
                    strBuilder.Append("' for sending!");

                    strBuilder.Append(Environment.NewLine);
                    strBuilder.Append("Please locate the saved file in the windows folder, which opens next, and send it.");


                    CustomMessageBox.Show(strBuilder.ToString(), string.Format("{0} saved", SessionRequestsTexts.GetText(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.Singular, true, false)),
                                                                                      MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    Process.Start("explorer.exe", string.Format("/select,\"{0}\"", _filePathWhereToSave));
                }
            }


        }

        /// <summary>
        /// Runs the receiving flow. It validates the selection, confirms with the user, then loads
        /// the received assessment file into the administrative database on a background task. The
        /// result is reported, and the form is refreshed, in OnOperationCompleted.
        /// </summary>
        protected class ReceiveSessionPlansQuest_OperationHandler
        {
            protected ConfigureIntervPlansQuestInSessionForm _confSessPlansQuestForm;
            
            /// <summary>
            /// Written by the background worker and read by the completion callback to decide
            /// whether to show the success message.
            /// </summary>
            protected bool _sessionPlansQuestReceived;

            public ReceiveSessionPlansQuest_OperationHandler(ConfigureIntervPlansQuestInSessionForm confSessPlansQuestForm)
            {
                _confSessPlansQuestForm = confSessPlansQuestForm;
            }

            public void SaveReceivedIntervPlansQuestToMainAdminDB()
            {
                // Set by either early exit; the finally block then shows the cancellation message
                // after the warning or the No answer.
                bool operationCancelled = false;

                bool isIntervPlanForm = _confSessPlansQuestForm._intervPlanQuestSessionManager.IsIntervPlansSessionManager;

                try
                {
                    string intervPlanQuest;
                    if (isIntervPlanForm)
                        intervPlanQuest = "intervention plan";
                    else
                        intervPlanQuest = "questionnaire";


                    // Nothing is loaded when no entries are checked in the grid.
                    if (_confSessPlansQuestForm.sessionPlansQuestControl.GetNumOfSelectedPlansQuest() == 0)
                    {
                        operationCancelled = true;

                        CustomMessageBox.Show(string.Format("The operation has been canceled, since no {0}s are selected!", intervPlanQuest), "Warning",
                                                                                                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                




                    DialogResult dialogResult;

                    string intervPlanReqsSaving = SessionRequestsTexts.GetText(_confSessPlansQuestForm._intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.Normal,true,false);


                    StringBuilder strBuilder = new StringBuilder(2000);
                    strBuilder.Append(string.Format("Are you sure you want to modify the selected {0}s in the administrative database with {0}s in the received assessment file '{1}'?",
                                       intervPlanQuest, Path.GetFileName(_confSessPlansQuestForm._receivedAssessmentRequestFilePath)));


                    // Only a No answer cancels; Yes goes on to start the background task.
                    dialogResult = CustomMessageBox.Show(strBuilder.ToString(),
                                                        string.Format("Saving received {0}...", intervPlanReqsSaving), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dialogResult == DialogResult.No)
                    {
                        operationCancelled = true;

                        return;
                    }


                    string initialProgressStatus = string.Format("Saving received {0}...", intervPlanReqsSaving);
                    strBuilder = new StringBuilder(2000);
                    strBuilder.Append("Saving received ");
                    strBuilder.Append(intervPlanReqsSaving);
                    strBuilder.Append(" to an administrative database ");
                    strBuilder.Append(Settings.CurrSettings.AdminDbFilePath);
                    strBuilder.Append("...");


                    // The progress text names the administrative database path from the settings;
                    // the task runs the load and then calls OnOperationCompleted.
                    TaskHandler taskHandler = TaskHandler.CreateTaskHandlerWithSimpleProgressBar("LOAD_RECEIVED_REQUESTS_TO_ADMIN_DB",
                                                                 strBuilder.ToString(), false, OnOperationCompleted, null, null, SaveReceivedIntervPlansQuestToMainAdminDB_Asynch);
                    AsyncTasksManager.AsyncTasksManagerInstance.StartTask(taskHandler); 
                }
                finally
                {
                    if (operationCancelled)
                    {
                        CustomMessageBox.Show("The operation was cancelled!", "Operation Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }

            /// <summary>
            /// Background step that sends the grid's data source and the received file path to the
            /// DAO for the transfer into the administrative database.
            /// </summary>
            public void SaveReceivedIntervPlansQuestToMainAdminDB_Asynch(params object[] args)
            {
                System.Threading.Thread.Sleep(5000); 

                int numOfSessionIntervQuestReceived;
                _sessionPlansQuestReceived = IntervPlanQuestSessionDao.TransferAllIntervPlansQuestToMainAdminDB(_confSessPlansQuestForm._intervPlanQuestSessionManager,
                                                                        _confSessPlansQuestForm._intervPlanQuestSessionManager.IntervPlansQuestGridViewDataSource,
                                                                                _confSessPlansQuestForm._receivedAssessmentRequestFilePath, out numOfSessionIntervQuestReceived);

                // Marks the form as loaded, so that OnClosing no longer asks for confirmation.
                if(_sessionPlansQuestReceived)
                    _confSessPlansQuestForm._receivedAssessmentWasLoadedToAdminDB = true;

                System.Threading.Thread.Sleep(5000); 
            }

            /// <summary>
            /// Shows a success message only when the load succeeded. It then notifies the session
            /// listeners and redraws the form in every case, so the details reflect whatever state
            /// the load left behind.
            /// </summary>
            public void OnOperationCompleted(TaskExecIsOverEventArgs e)
            {
                if (_sessionPlansQuestReceived)
                {
                    
                    StringBuilder strBuilder = new StringBuilder(2000);
                    bool isIntervPlanForm = _confSessPlansQuestForm._intervPlanQuestSessionManager.IsIntervPlansSessionManager;

                    if (isIntervPlanForm)
                        strBuilder.Append("Intervention plans");
                    else
                        strBuilder.Append("Questionnaires");

                    strBuilder.Append(" were submitted to a database '");
                    strBuilder.Append(Settings.CurrSettings.AdminDbFilePath);
                    strBuilder.Append("'!");

                    CustomMessageBox.Show(strBuilder.ToString(), string.Format("{0} saved",
                                     isIntervPlanForm ? "Intervention plans" : "Questionnaires"),
                                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // The form registered itself with this collection in InitControlsAtRuntime, so
                // this notification is how its detail labels are refreshed after a load.
                _confSessPlansQuestForm._sessionDetailsModifiedListeners.SessionDetailsHasBeenModified(this); 
                _confSessPlansQuestForm.Refresh();
            }
        }
    }
}
