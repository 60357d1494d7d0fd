/*
 * Runs a modal dialog that reads scanned questionnaires from a PDF through QuestionnairesLoader,
 * lets the user check and correct page numbers, page modes and participant assignments, and then
 * transfers the checked questionnaires into a chosen survey. Opening a PDF first loads all
 * administrative participants once, then LoadQuestionnaires replaces _questsLoader, and
 * InitControlsOnQuestsLoadedStatusChanged binds both grids to it. Entering a grid row leads to
 * SelectQuestionnaire or SelectPage, which fill the detail panes and swap plain labels for status
 * links. The shared _tempDisableEvents flag stops handlers from reacting while the code itself
 * changes combo or row selections. The loader reports transfer status changes back through the
 * IQuestionnairesLoaderUser interface, and the form runs those reports through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

using Base_Lib;
using Base_Lib.AsyncTasks;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using Base_Lib.DB;
using Base_Lib.UserControls.GridViews;

using SPIROLA_Lib.Printing;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant.DAL;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;

using CYLADOR;
using CYLADOR.SpirolaSettings;
using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.QuestionnaireLoading.DAL;
using CYLADOR.Participant.Forms;
using static CYLADOR.Participant.Forms.SearchForParticipantsControl;
using CYLADOR.Intervention.DAL.IntervQuestPlans;

using CYLADOR.SpirometryData;

using SpirolaDataProviderBase.DB;

using Microsoft.Win32;

using LoadedQuestInfo = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader.LoadedQuestInfo;
using LoadedPageInfo = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader.LoadedPageInfo;
using LoadedParticipantInfo = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader.LoadedParticipantInfo;
using CYLADOR.Intervention;
using SpirolaLabelValue_M = Base_Lib.UserControls.NorvovikLabelValue_M;

namespace CYLADOR.QuestionnaireLoading.Forms
{
    public partial class LoadQuestsToAdminDBForm : FormBase
        , QuestionnairesLoader.IQuestionnairesLoaderUser
    {
        #region Fields

        /// <summary>
        /// Taken from the main SpirolaForm in the constructor; the same manager goes to the loader
        /// on every PDF load and to the print preview.
        /// </summary>
        private PrintManager _printManager;
        /// <summary>
        /// While true, the SelectedIndexChanged, RowEnter and tab handlers return at once; code
        /// that changes a selection itself sets this flag around the change and then restores the
        /// value.
        /// </summary>
        protected Boolean _tempDisableEvents;
        /// <summary>
        /// The survey that questionnaires are transferred into; it is set back to null each time a
        /// new set of questionnaires is loaded, so a survey must be picked again after every load.
        /// </summary>
        protected SurveyInfo _selectedSurveyInfo;
        /// <summary>
        /// Stays null until a PDF load succeeds; most handlers test it first and do nothing while
        /// it is null.
        /// </summary>
        protected QuestionnairesLoader _questsLoader;
        /// <summary>
        /// Filled only once, by LoadParticipantsFromAdminDB, which treats a non-null value as
        /// "already loaded"; the same list is handed to the loader, the participant selector and
        /// the surveys form.
        /// </summary>
        protected ParticipantInfosList<ParticipantInfoBasic> _allLoadedParticipants;
        protected IParticipantInfosCollection _participantsInSpirometryDB;
        /// <summary>
        /// Set when the original page window is opened; SelectPage updates it while it is visible,
        /// and OnClosing closes it.
        /// </summary>
        protected QuestionnaireOriginalPageForm _questionnaireOriginalPageForm;
        /// <summary>
        /// Created the first time the loader reports a transfer status change and reused for every
        /// later report.
        /// </summary>
        protected OnLoadedQuestionnaireTransferredStatusChanged_Delegate onLoadedQuestionnaireTransferredStatusChanged_Delegate;

        /// <summary>
        /// Plain labels that stand in for the status link labels while nothing is selected;
        /// SelectQuestionnaire and SelectPage move either the label or the link into the group box,
        /// never both.
        /// </summary>
        protected SpirolaLabelValue_M _label_QuestReadFromPDFStatus_Value = new SpirolaLabelValue_M();
        protected SpirolaLabelValue_M _label_QuestTransferredStatus_Value = new SpirolaLabelValue_M();
        protected SpirolaLabelValue_M _label_PageProcessedStatus_Value = new SpirolaLabelValue_M();

        #endregion

        #region Constructors

        /****************************************************************/
        protected LoadQuestsToAdminDBForm()
        {
            // Must run before any other step, because the calls below use the controls that the
            // designer creates.
            InitializeComponent();

            // This list of participants loaded from the spirometry database is requested again by
            // LoadParticipantsFromAdminDB when it queries the administrative database.
            _participantsInSpirometryDB =
                SpirolaForm.GetInstance().SpirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList);

            InitControlsAtRuntime();

            _printManager = SpirolaForm.GetInstance().PrintManager;
        }

        /// <summary>
        /// The only way to show this form, because the constructor is protected; the dialog is
        /// modal, so this call returns only after the form closes.
        /// </summary>
        public static void OpenLoadQuestsToAdminDBForm()
        {
            // Declared outside the try block so the catch block can close a form that was already
            // built when the exception came.
            LoadQuestsToAdminDBForm loadQuestsToAdminDBForm = null;
            try
            {
                loadQuestsToAdminDBForm = new LoadQuestsToAdminDBForm();
                loadQuestsToAdminDBForm.ShowDialog();
            }
            catch (Exception runtimeExc)
            {
                // Exceptions from either construction or the dialog loop end up here; the form is
                // closed only if it exists and has not been disposed yet.
                ExceptionProcessor.ProcessException(runtimeExc, false);
                if (loadQuestsToAdminDBForm != null && !loadQuestsToAdminDBForm.IsDisposed)
                {
                    loadQuestsToAdminDBForm.Close();
                }
            }
        }

        /****************************************************************/
        protected void ShowTooltip(Control control, String tooltipText)
        {
            // SetToolTip ties the text to the control for hovering, while Show displays it at once
            // on the form for 1,000,000 ms (about 16.7 minutes), so it stays until
            // control_MouseLeave calls HideTooltip.
            _toolTip.SetToolTip(control, tooltipText);
            _toolTip.Active = true;
            _toolTip.Show(tooltipText, this, 1000000);
        }

        /// <summary>
        /// Does nothing when the tooltip is already inactive, so extra MouseLeave events cost
        /// nothing.
        /// </summary>
        protected void HideTooltip()
        {
            if (_toolTip.Active)
            {
                // Sets empty text on the hidden dummy label, turns the component off so hovering
                // shows nothing, and hides the popup that ShowTooltip opened on the form.
                _toolTip.SetToolTip(label_Dummy, String.Empty);
                _toolTip.Active = false;
                _toolTip.Hide(this);
            }
        }

        #endregion

        #region Properties

        /****************************************************************/
        protected override bool ShouldHideOpeningForm
        {
            // The FormBase base class reads this flag; this form always answers false.
            get
            {
                return false;
            }
        }

        #endregion

        #region Methods

        /****************************************************************/
        public void InitControlsAtRuntime()
        {
            // set status values for the left aligned statuses
            labelValue_SelectedSurvey.Text = "N/A";
            _label_QuestReadFromPDFStatus_Value.Text = "N/A";
            _label_QuestReadFromPDFStatus_Value.Location = linkLabel_QuestReadFromPDFStatus_Value.Location;
            _label_QuestTransferredStatus_Value.Text = "N/A";
            _label_QuestTransferredStatus_Value.Location = linkLabel_QuestTransferredStatus_Value.Location;
            _label_PageProcessedStatus_Value.Text = "N/A";
            _label_PageProcessedStatus_Value.Location = linkLabel_PageProcessedStatus_Value.Location;
            
            // initialize data grid views
            gridView_ScanedQuestionnaires.InitializeDataGridView();
            // Both grids set up their columns before they get a DataSource in
            // InitControlsOnQuestsLoadedStatusChanged.
            gridView_ScanedPages.InitializeDataGridView();

            // initialize PDF page zooming factor combobox
            _tempDisableEvents = true;
            // Index 0 is a placeholder entry; the loop adds 50%, 75% and 100%, and the 1.0001
            // bound allows for float rounding so that 1.0 is still added. Index 1 (50%) is chosen,
            // and events are off so the combo handler does not run during setup.
            Int32 selectedIndex = 1;
            comboBox_PageScaleFactor.Items.Add("--Zooming Factor--");
            for (float zoomingFactor = 0.5F; zoomingFactor <= 1.0001F; zoomingFactor += 0.25F)
            {
                comboBox_PageScaleFactor.Items.Add(String.Format("{0}%", zoomingFactor * 100));
            }
            comboBox_PageScaleFactor.SelectedIndex = selectedIndex;
            // Turns index 1 into a zoom of 0.5 + 0.25 * (1 - 1) = 0.5 on the page control.
            SetQuestPageControlZoomFactor();
            _tempDisableEvents = false;

            // initialize comboBox_PageSelectionsMode
            comboBox_PageSelectionsMode.Items.Clear();
            // Enum.GetValues returns the values in ascending order, so each combo index is the
            // value's position; SelectPage casts the mode to Int32 to pick an index, and the two
            // only agree while the enum values run 0, 1, 2 and so on.
            QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode[] questPageSelectionsModesValues =
                (QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode[])Enum.GetValues(
                    typeof(QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode));

            foreach (QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode value in questPageSelectionsModesValues)
            {
                comboBox_PageSelectionsMode.Items.Add(HelperFunctions.EnumToString(value));
            }

            // Events are not turned off here, but the mode handler returns early because
            // _questsLoader is still null.
            comboBox_PageSelectionsMode.SelectedIndex = 0; // ... Unknown mode. 

            // init QuestPageControl
            questPageControl.InitQuestPageControl(QuestPageControl.PagePictureBoxAlignment.Right, false);

            // Called while _questsLoader is null, so the upload and show-path menu items are
            // disabled and both detail panes are cleared.
            InitControlsOnQuestsLoadedStatusChanged();
        }

        /****************************************************************/
        public void ParticipantAddedUpdatedDeleted(ParticipantAddedUpdatedDeletedEventArgs e)
        {
            // Callback given to the participant selector and the surveys form; it refreshes every
            // loaded questionnaire that refers to a participant who was added, changed or deleted.
            if (_questsLoader == null)
            {
                return;
            }

            Boolean found = false;
            foreach (LoadedQuestInfo questInfo in _questsLoader.ScanedQuestionnaires)
            {
                LoadedParticipantInfo loadedParticipantInfo = questInfo.LoadedParticipantInfo;
                // A questionnaire matches if its parsed ID equals the old company ID
                // (case-insensitive), or if it is linked to the same old record object and that
                // participant exists in the database, or if its parsed ID equals the new company
                // ID. So an added participant (old is null) matches by the new ID, and a deleted
                // one (new is null) by the old ID.
                if (e.ParticipantInfo_Old != null &&
                    (0 == String.Compare(questInfo.ParticipantID, e.ParticipantInfo_Old.Id_Company, true) ||
                    loadedParticipantInfo != null && !loadedParticipantInfo.ParticipantDoesNotExistInDB && loadedParticipantInfo.ParticipantInfo == e.ParticipantInfo_Old) ||
                   e.ParticipantInfo_New != null && 0 == String.Compare(questInfo.ParticipantID, e.ParticipantInfo_New.Id_Company, true))
                {
                    questInfo.OnParticipantDataChanged();

                    // Only notes whether the questionnaire shown on screen was affected, so the
                    // detail pane is redrawn at most once.
                    if (questInfo == _questsLoader.CurrLoadedQuestInfo)
                    {
                        found = true;
                    }
                }
            }

            // Runs after every change, whether or not any questionnaire matched, so the similar-ID
            // statuses are recalculated across the whole set.
            _questsLoader.SetStatusesForQuestWithSimilarIdMarkedForTransfer();

            if (found)
            {
                SelectQuestionnaire(_questsLoader.CurrLoadedQuestInfo);
            }
        }

        /// <summary>
        /// Hands the PDF loading to the static loader, with this form acting as its
        /// IQuestionnairesLoaderUser; when the loader returns null, the previous _questsLoader and
        /// grid bindings stay as they were and false is returned.
        /// </summary>
        protected Boolean LoadQuestionnaires(
            QuestionnairesLoader questsLoaderWithCachedData, 
            Boolean showConfirmation)
        {            
            StringBuilder sbMessage = new StringBuilder();
            String messageHead = null;

            // The participants in _allLoadedParticipants must already be loaded, which is why the
            // menu handler calls LoadParticipantsFromAdminDB first.
            QuestionnairesLoader questsLoader = QuestionnairesLoader.LoadQuestionnairesFromPDF(
                this, _printManager, _allLoadedParticipants, questsLoaderWithCachedData);

            if (questsLoader != null) 
            {
                _questsLoader = questsLoader;

                // Rebinds the grids and resets the survey choice and page controls for the new
                // set.
                InitControlsOnQuestsLoadedStatusChanged();

                // show Questionnaires Loaded form
                if (showConfirmation)
                {
                    // With 3 questionnaires the text reads "Loaded 3 questionnaire(s) from the PDF
                    // file." followed by the hint about the 'Load to SPIROLA' menu; with 0 the
                    // hint is left out.
                    messageHead = "Questionnaires Loaded";
                    sbMessage.Append("Loaded ");
                    sbMessage.Append(_questsLoader.ScanedQuestionnaires.Count);
                    sbMessage.Append(" questionnaire(s) from the PDF file.");
                    sbMessage.Append(Environment.NewLine);
                    if (_questsLoader.ScanedQuestionnaires.Count > 0)
                    {
                        sbMessage.Append(@"Please check the loaded questionnaires, and click on 'Load to SPIROLA' menu, to transfer the questionnaires to the SPIROLA administrative database.");
                    }
                }
            }

            // When showConfirmation is false or the load failed, the builder stays empty and no
            // message box is shown.
            if (sbMessage.Length > 0)
            {
                CustomMessageBox.Show(sbMessage.ToString(), messageHead);
            }

            return !(questsLoader == null);
        }

        /// <summary>
        /// Brings the menus, combos, grids and counters into line with whether a questionnaire set
        /// is loaded; it is called at startup and after every successful load.
        /// </summary>
        protected void InitControlsOnQuestsLoadedStatusChanged()
        {
            // The move buttons stay disabled until a row of the pages grid is entered, which sets
            // them by row position.
            button_MovePageUp.Enabled = false;
            button_MovePageDown.Enabled = false;

            if (_questsLoader != null)
            {
                // A new set always drops the earlier survey choice, so
                // TransferQuestionnairesToSurvey will ask for a survey again.
                _selectedSurveyInfo = null;
                menuItem_UploadQuestsToDB.Enabled = true;
                menuItem_ShowLoadedPDFFilePath.Enabled = true;

                labelValue_SelectedSurvey.Text = "N/A";

                comboBox_PageScaleFactor.Enabled = true;

                combobox_ParsedPageNum.Items.Clear();

                combobox_ParsedPageNum.Enabled = true;
                // Item 0 is "Unknown", followed by 1 through NumOfPagesInQuestionnaire, so each
                // combo index equals a page number; with 4 pages the items are Unknown, 1, 2, 3,
                // 4.
                for (Int32 i = 0; i <= QuestionnairesLoader.NumOfPagesInQuestionnaire; i++)
                {
                    combobox_ParsedPageNum.Items.Add((i == 0) ? "Unknown" : i.ToString());
                }

                // Both grids bind directly to the loader's lists, so reordering ScannedPageInfos
                // also changes what the pages grid shows.
                gridView_ScanedQuestionnaires.DataSource = _questsLoader.ScanedQuestionnaires;

                gridView_ScanedPages.DataSource = _questsLoader.ScannedPageInfos;
            }
            else
            {
                menuItem_UploadQuestsToDB.Enabled = false;
                menuItem_ShowLoadedPDFFilePath.Enabled = false;

                comboBox_PageScaleFactor.Enabled = false;

                combobox_ParsedPageNum.Enabled = false;
            }

            // The questionnaire pane is cleared when there is nothing to show, but the page pane
            // is cleared only when no set is loaded at all.
            if (_questsLoader == null || _questsLoader.ScanedQuestionnaires.Count == 0)
            {
                SelectQuestionnaire(null);
                if (_questsLoader == null)
                {
                    SelectPage(null);
                }
            }

            // The counter text comes from the bound list's Count, or from 0 when the grid has no
            // data source.
            label_NumOfScannedQuestionnaires.Text = HelperFunctions.GenerateNumOfRecordsFoundTextForTables(
                (gridView_ScanedQuestionnaires.DataSource == null) ? 0 : gridView_ScanedQuestionnaires.DataSource.Count);

            label_NumOfScannedPages.Text = HelperFunctions.GenerateNumOfRecordsFoundTextForTables(
                (gridView_ScanedPages.DataSource == null) ? 0 : gridView_ScanedPages.DataSource.Count);
        }

        /// <summary>
        /// Shows one scanned page in the Pages tab and makes it the loader's current page; with
        /// null, the pane is reset to its empty state instead.
        /// </summary>
        public void SelectPage(QuestionnairesLoader.LoadedPageInfo loadedPageInfo)
        {            
            questPageControl.LoadedPageInfo = loadedPageInfo;

            if (loadedPageInfo == null)
            {
                // show label instead of link
                if (((Control)linkLabel_PageProcessedStatus_Value).Parent == groupBox_PageInfo)
                {
                    groupBox_PageInfo.Controls.Remove(linkLabel_PageProcessedStatus_Value);
                    groupBox_PageInfo.Controls.Add(_label_PageProcessedStatus_Value);
                }

                comboBox_PageScaleFactor.Enabled = false;

                combobox_ParsedPageNum.Enabled = false;
                if (combobox_ParsedPageNum.Items.Count > 0)
                {
                    // Guarded because the items list is empty until a set has been loaded.
                    combobox_ParsedPageNum.SelectedIndex = 0;
                }

                comboBox_PageSelectionsMode.Enabled = false;
                comboBox_PageSelectionsMode.SelectedIndex = 0;

                button_ShowOriginalPage.Enabled = false;

                pictureBox_PageNumAsInPDF.Image = null;
            }
            else if (_questsLoader != null)
            {
                // True only when a different page object is chosen; the page-number image below is
                // reloaded only in that case, so calling this again for the same page after an
                // edit keeps its picture.
                Boolean pageNumInPDFHasChanged = !Object.ReferenceEquals(_questsLoader.CurrLoadedPageInfo, loadedPageInfo);
                _questsLoader.CurrLoadedPageInfo = loadedPageInfo;

                // The parsed page number cannot be edited when the page is ignored, or when
                // participant-and-user selections are used and the page has NoStatus.
                if (_questsLoader.CurrLoadedPageInfo.PageSelectionsMode == QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode.PageDataIsIgnored ||
                    (_questsLoader.CurrLoadedPageInfo.PageSelectionsMode == QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode.SelectionAreMadeByParticipantAndUser &&
                    _questsLoader.CurrLoadedPageInfo.ProcessedStatus == QuestionnairesLoader.LoadedPageInfo.PageProcessedStatus.NoStatus))
                {
                    combobox_ParsedPageNum.Enabled = false;
                }
                else
                {
                    combobox_ParsedPageNum.Enabled = true;
                }
                comboBox_PageScaleFactor.Enabled = true;
                comboBox_PageSelectionsMode.Enabled = true;

                // A page number outside 1..NumOfPagesInQuestionnaire shows as "Unknown"; otherwise
                // the index is the page number, since item i holds page i.
                if (_questsLoader.CurrLoadedPageInfo.AssignedPageNum >= 1 &&
                    _questsLoader.CurrLoadedPageInfo.AssignedPageNum <= QuestionnairesLoader.NumOfPagesInQuestionnaire)
                {
                    combobox_ParsedPageNum.SelectedIndex = _questsLoader.CurrLoadedPageInfo.AssignedPageNum;
                }
                else
                {
                    combobox_ParsedPageNum.SelectedIndex = 0;
                }

                // Setting the index fires the mode handler, which finds the mode unchanged and
                // does nothing.
                comboBox_PageSelectionsMode.SelectedIndex = (Int32)_questsLoader.CurrLoadedPageInfo.PageSelectionsMode;

                // The original page view is only offered for pages whose selections are made by
                // the user; the button's own handler checks this again.
                if (loadedPageInfo.PageSelectionsMode == QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode.SelectionAreMadeByUser)
                {
                    button_ShowOriginalPage.Enabled = true;
                }
                else
                {
                    button_ShowOriginalPage.Enabled = false;
                }

                // A visible original page window follows the selection to the new page.
                if (_questionnaireOriginalPageForm != null && _questionnaireOriginalPageForm.Visible)
                {
                    _questionnaireOriginalPageForm.Show(loadedPageInfo);
                }

                if (((Control)_label_PageProcessedStatus_Value).Parent == groupBox_PageInfo)
                {
                    groupBox_PageInfo.Controls.Remove(_label_PageProcessedStatus_Value);
                    groupBox_PageInfo.Controls.Add(linkLabel_PageProcessedStatus_Value);
                }
                QuestionnairesLoader.LoadedPageInfo.PageProcessedStatus pageProcessedStatus = _questsLoader.CurrLoadedPageInfo.ProcessedStatus;
                String pageProcessedStatusDescription = _questsLoader.CurrLoadedPageInfo.GetPageProcessedStatusDescription();

                // Only PageNumConsistentWithPrevPage gives a blue link; every other status shows
                // in red.
                if (pageProcessedStatus == QuestionnairesLoader.LoadedPageInfo.PageProcessedStatus.PageNumConsistentWithPrevPage)
                {
                    linkLabel_PageProcessedStatus_Value.LinkColor = Color.Blue;
                }
                else
                {
                    linkLabel_PageProcessedStatus_Value.LinkColor = Color.Red;
                }

                linkLabel_PageProcessedStatus_Value.Text = pageProcessedStatusDescription;

                if (pageNumInPDFHasChanged)
                {
                    // Without a bounding rectangle there is no page-number crop to show, so the
                    // picture is cleared.
                    if (_questsLoader.CurrLoadedPageInfo.PageBoundingRect != null)
                    {
                        try
                        {
                            Image pageImage = HelperFunctions.GetImageFromFile(
                                _questsLoader.CurrLoadedPageInfo.GetQuestPageBitmapItemPath(
                                    QuestionnaireLoading.BOL.QuestionnairesLoader.LoadedPageInfo.QuestPageBitmapItem.PageNum));
                            
                            pictureBox_PageNumAsInPDF.Image = pageImage;
                        }
                        catch
                        {
                            // If reading the image file fails, the picture is left empty rather
                            // than raising an error.
                            pictureBox_PageNumAsInPDF.Image = null;
                        }
                    }
                    else
                    {
                        pictureBox_PageNumAsInPDF.Image = null;
                    }
                }
            }

            Int32 questPageControlTop;
            // The participant row appears only for pages assigned as page 1, because only that
            // page carries the identification data; the name falls back to "N/A" when no
            // participant is linked or the generated name is empty.
            if (loadedPageInfo != null && loadedPageInfo.AssignedPageNum == 1)
            {
                String participantName = loadedPageInfo.LoadedParticipantInfo.ParticipantInfo == null ?
                    "N/A" :
                    loadedPageInfo.LoadedParticipantInfo.ParticipantInfo.GenerateParticipantName(true);

                if (String.IsNullOrEmpty(participantName))
                {
                    participantName = "N/A";
                }

                linkLabel_AssignedParticipant.Text = participantName;
                label_AssignedParticipant.Visible = true;
                linkLabel_AssignedParticipant.Visible = true;
                // With the row shown, the page control starts below the label; otherwise it moves
                // up to the label's top and takes over that space.
                questPageControlTop = label_AssignedParticipant.Bottom;
            }
            else
            {
                label_AssignedParticipant.Visible = false;
                linkLabel_AssignedParticipant.Visible = false;
                questPageControlTop = label_AssignedParticipant.Top;
            }

            // place the page control below the visible labels
            groupBox_PageInfo.SuspendLayout();
            questPageControl.SuspendLayout();
            questPageControl.Location = new Point(questPageControl.Location.X, questPageControlTop);
            questPageControl.Height = groupBox_PageInfo.ClientRectangle.Height - questPageControl.Top - 5;
            questPageControl.ResumeLayout();
            groupBox_PageInfo.ResumeLayout();
        }

        /// <summary>
        /// Shows one questionnaire in the Loaded Questionnaires tab and makes it the loader's
        /// current questionnaire; with null, the pane is reset to N/A values and empty images.
        /// </summary>
        public void SelectQuestionnaire(QuestionnairesLoader.LoadedQuestInfo loadedQuestInfo)
        {
            // The similar-ID combo is rebuilt on every call; setting its SelectedIndex later fires
            // its handler, which skips lists with fewer than two entries.
            comboBox_ParticipantsWithSimilarID.Items.Clear();

            Boolean showTransferButton = false;

            if (loadedQuestInfo == null)
            {
                // set text and tooltip for labels
                linkLabel_QuestReadFromPDFStatus_Value.ForeColor = Color.Black;

                if (((Control)linkLabel_QuestReadFromPDFStatus_Value).Parent == groupBox_QuestInfo)
                {
                    groupBox_QuestInfo.Controls.Remove(linkLabel_QuestReadFromPDFStatus_Value);
                    groupBox_QuestInfo.Controls.Add(_label_QuestReadFromPDFStatus_Value);
                }

                linkLabel_QuestTransferredStatus_Value.ForeColor = Color.Black;

                if (((Control)linkLabel_QuestTransferredStatus_Value).Parent == groupBox_QuestInfo)
                {
                    groupBox_QuestInfo.Controls.Remove(linkLabel_QuestTransferredStatus_Value);
                    groupBox_QuestInfo.Controls.Add(_label_QuestTransferredStatus_Value);
                }

                label_ParticipantID_Value.Text = "N/A";
                label_PageNumbersInPDF_Value.Text = "N/A";
                label_ParticipantDateOfBirthInDB_Value.Text = "N/A";
                pictureBox_IDBox.Image = null;
                pictureBox_ParticipantName.Image = null;
                pictureBox_Birthdate.Image = null;
            }
            else
            {
                if (_questsLoader != null)
                {
                    // Becomes current before anything below reads CurrLoadedQuestInfo; the first
                    // page holds the name, birth date and ID crops shown further down.
                    _questsLoader.CurrLoadedQuestInfo = loadedQuestInfo;
                    LoadedPageInfo loadedPageInfo = _questsLoader.CurrLoadedQuestInfo.QuestPageInfos[0];

                    if (((Control)_label_QuestReadFromPDFStatus_Value).Parent == groupBox_QuestInfo)
                    {
                        groupBox_QuestInfo.Controls.Remove(_label_QuestReadFromPDFStatus_Value);
                        groupBox_QuestInfo.Controls.Add(linkLabel_QuestReadFromPDFStatus_Value);
                    }

                    String questionnaireStatusLabelText = _questsLoader.CurrLoadedQuestInfo.GetQuestionnaireReadStatusDescription();

                    // Text over 50 characters is cut to 47 plus "...", making 50; a 60-character
                    // status shows as 47 characters and "...", and the full text appears in the
                    // link's tooltip.
                    if (questionnaireStatusLabelText.Length > 50)
                    {
                        questionnaireStatusLabelText = String.Format("{0}...", questionnaireStatusLabelText.Substring(0, 47));
                    }

                    // A questionnaire that can be transferred gets a blue link and enables the
                    // Show Questionnaire button; otherwise the link is red and the button is
                    // disabled.
                    if (_questsLoader.CurrLoadedQuestInfo.QuestCanBeTransferredToDB)
                    {
                        showTransferButton = true;
                        linkLabel_QuestReadFromPDFStatus_Value.LinkColor = Color.Blue;
                    }
                    else
                    {
                        linkLabel_QuestReadFromPDFStatus_Value.LinkColor = Color.Red;
                    }
                    linkLabel_QuestReadFromPDFStatus_Value.Text = questionnaireStatusLabelText;

                    {
                        if (((Control)_label_QuestTransferredStatus_Value).Parent == groupBox_QuestInfo)
                        {
                            groupBox_QuestInfo.Controls.Remove(_label_QuestTransferredStatus_Value);
                            groupBox_QuestInfo.Controls.Add(linkLabel_QuestTransferredStatus_Value);
                        }

                        LoadedQuestInfo.QuestTransferedToMainDB_Status status = _questsLoader.CurrLoadedQuestInfo.QuestTransferedToMainDB;

                        questionnaireStatusLabelText = _questsLoader.CurrLoadedQuestInfo.GetQuestionnaireTransferedStatusDescription();

                        if (questionnaireStatusLabelText.Length > 50)
                        {
                            questionnaireStatusLabelText = String.Format("{0}...", questionnaireStatusLabelText.Substring(0, 47));
                        }

                        // FailedToTransfer and SimilarParticpantExistsInTargetSurvey show in red;
                        // every other transfer status shows in blue.
                        if (status == LoadedQuestInfo.QuestTransferedToMainDB_Status.FailedToTransfer ||
                            status == LoadedQuestInfo.QuestTransferedToMainDB_Status.SimilarParticpantExistsInTargetSurvey)
                        {
                            linkLabel_QuestTransferredStatus_Value.LinkColor = Color.Red;
                        }
                        else
                        {
                            linkLabel_QuestTransferredStatus_Value.LinkColor = Color.Blue;
                        }
                        linkLabel_QuestTransferredStatus_Value.Text = questionnaireStatusLabelText;
                    }

                    label_ParticipantID_Value.Text = _questsLoader.CurrLoadedQuestInfo.ParticipantID;

                    // PageOrderInListOfAllPages counts from 0 and is shown counting from 1; pages
                    // at positions 8 to 11 show as "9-12".
                    label_PageNumbersInPDF_Value.Text = _questsLoader.CurrLoadedQuestInfo.QuestPageInfos == null ||
                            _questsLoader.CurrLoadedQuestInfo.QuestPageInfos.Count == 0 ?
                        "N/A" :
                        String.Format("{0}-{1}", _questsLoader.CurrLoadedQuestInfo.QuestPageInfos[0].PageOrderInListOfAllPages + 1,
                            _questsLoader.CurrLoadedQuestInfo.QuestPageInfos[_questsLoader.CurrLoadedQuestInfo.QuestPageInfos.Count - 1].PageOrderInListOfAllPages + 1);

                    // Only the year is shown, and "N/A" appears when no participant is linked or
                    // the birth date has no value.
                    label_ParticipantDateOfBirthInDB_Value.Text =
                        _questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.ParticipantInfo == null ||
                        !_questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.ParticipantInfo.DateOfBirth.HasValue ?
                        "N/A" :
                        _questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.ParticipantInfo.DateOfBirth.Value.Year.ToString();

                    // fill in participants with similar id
                    Int32 selectedParticipantDataIndex = -1;
                    // Returns the candidates and, through the out parameter, the index of the
                    // candidate to preselect; the combo items are added in list order, so an item
                    // index always points into this list.
                    IList<ParticipantInfoBasic> participantsWithSimilarId =
                        _questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.FindParticipantsWithSimilarId(out selectedParticipantDataIndex);

                    if (participantsWithSimilarId == null || participantsWithSimilarId.Count == 0)
                    {
                        // A single text entry replaces an empty list, and the combo handler
                        // ignores it because there are fewer than two items.
                        comboBox_ParticipantsWithSimilarID.Items.Add("Participant not found in database");
                        comboBox_ParticipantsWithSimilarID.SelectedIndex = 0;
                    }
                    else
                    {
                        for (int i = 0; i < participantsWithSimilarId.Count; i++)
                        {
                            ParticipantInfoBasic participantInfo = participantsWithSimilarId[i];
                            comboBox_ParticipantsWithSimilarID.Items.Add(participantInfo.GenerateParticipantName(true));
                        }
                        comboBox_ParticipantsWithSimilarID.SelectedIndex = selectedParticipantDataIndex;
                    }

                    // fill in images for first page
                    for (Int32 i = 0; i < 3; i++)
                    {
                        LoadedPageInfo.QuestFirstPageBitmapItem bitmapItem;
                        PictureBox pictureBox;

                        if (i == 0)
                        {
                            bitmapItem = LoadedPageInfo.QuestFirstPageBitmapItem.ParticName;
                            pictureBox = pictureBox_ParticipantName;
                        }
                        else if (i == 1)
                        {
                            bitmapItem = LoadedPageInfo.QuestFirstPageBitmapItem.ParticBirthdate;
                            pictureBox = pictureBox_Birthdate;
                        }
                        else
                        {
                            bitmapItem = LoadedPageInfo.QuestFirstPageBitmapItem.ID_Grid;
                            pictureBox = pictureBox_IDBox;
                        }

                        try
                        {
                            Image qImage = HelperFunctions.GetImageFromFile(
                                loadedPageInfo.GetQuestFirstPageBitmapItemPath(bitmapItem));

                            pictureBox.Image = qImage;
                            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                        }
                        catch
                        {
                            // A crop that cannot be read leaves its box empty and does not stop
                            // the remaining crops from loading.
                            pictureBox.Image = null;
                        }
                    }
                }
            }

            // Changing the participant needs both a loaded set and a selected questionnaire.
            button_ModifyParticipantId.Enabled = _questsLoader != null && loadedQuestInfo != null;
            button_ShowQuestionnaire.Enabled = showTransferButton;
        }

        /// <summary>
        /// Links the current questionnaire to the given participant and redraws the pane;
        /// _questsLoader and its current questionnaire must not be null when this is called.
        /// </summary>
        public void SetPartipantInfoForCurrQuestionnaire(ParticipantInfoBasic participantInfo)
        {
            _questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.ParticipantInfo = participantInfo;
            SelectQuestionnaire(_questsLoader.CurrLoadedQuestInfo);
        }

        /// <summary>
        /// Loads every administrative participant only on the first call; later calls return at
        /// once because the list already exists.
        /// </summary>
        protected void LoadParticipantsFromAdminDB()
        {
            if (_allLoadedParticipants != null)
            {
                return;
            }

            // The list is created before the task runs, so the null check above treats this call
            // as done even if the query then fails.
            _allLoadedParticipants = 
                new ParticipantInfosList<ParticipantInfoBasic>(false, 5000, false);

            Boolean participantsAreLoaded = false;

            TaskDelegate taskDelegate = delegate(Object[] args)
            {
                // Runs inside a task delegate; the result is written to a local variable that the
                // form reads once StartTask returns.
                participantsAreLoaded = ParticipantInfoDao.FindParticipantInfosInAdminDB(
                    CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaDBConnection.DatabaseType.SpirolaAdminDB,
                    null, null, null, null, null, null, true, false, true,
                    SpirolaForm.GetInstance().SpirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList),
                    _allLoadedParticipants, null);
            };
            TaskHandler taskHandler = TaskHandler.CreateSimpleTaskHandler(
                TaskType.Computing, "Loading particpants", false, taskDelegate, null);

            AsyncTasksManager.AsyncTasksManagerInstance.StartTask(taskHandler);

            // On failure the dialog closes, and the thrown exception stops whichever menu handler
            // called this method.
            if (!participantsAreLoaded)
            {
                this.Close();
                ExceptionProcessor.ThrowNoErrorMessageException();
            }
        }

        /****************************************************************/
        private void menuItem_OpenPDFFileWithQuest_Click(object sender, EventArgs e)
        {
            // Participants must exist before loading, because the loader matches parsed IDs
            // against _allLoadedParticipants.
            LoadParticipantsFromAdminDB();

            // True means the user chose to keep the current set, so no new PDF is loaded; when no
            // set is loaded there is no prompt.
            if (CheckIfShouldContinueWorkingOnQuestionnaires())
            {
                return;
            }

            LoadQuestionnaires(null, true);
        }

        /// <summary>
        /// Shows which PDF the current set came from; it does nothing before the first load, when
        /// the menu item is also disabled.
        /// </summary>
        private void menuItem_ShowCurrentlyLoadedPDFFilePath_Click(object sender, EventArgs e)
        {
            if (_questsLoader == null)
            {
                return;
            }

            CustomMessageBox.Show(
                String.Format("Loaded PDF file path: '{0}'", _questsLoader.PdfFilePath), String.Empty);
        }

        /****************************************************************/
        private void menuItemTest_CreatePDFFromImages_Click(object sender, EventArgs e)
        {
        }

        /****************************************************************/
        private void gridView_ScanedQuestionnaires_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_tempDisableEvents || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
        }

        /****************************************************************/
        private void button_ShowQuestionnaire_Click(object sender, EventArgs e)
        {
            // Previews the current questionnaire from the temporary admin database through the
            // shared print manager.
            if (_questsLoader == null || _questsLoader.CurrLoadedQuestInfo == null)
            {
                return;
            }

            _questsLoader.PrintPreviewQuestionnaireFromTempAdminDB(_printManager, _questsLoader.CurrLoadedQuestInfo, this); 
        }

        /// <summary>
        /// Shared by both grids; the sender decides whether a questionnaire or a page is shown.
        /// </summary>
        private void gridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_tempDisableEvents || e.RowIndex < 0)
            {
                return;
            }

            if (sender == gridView_ScanedQuestionnaires)
            {
                LoadedQuestInfo loadedQuestInfo = gridView_ScanedQuestionnaires.DataSource[e.RowIndex];

                SelectQuestionnaire(loadedQuestInfo);
            }
            else if (sender == gridView_ScanedPages)
            {
                // Up is disabled on the first row and down on the last, so with a single page both
                // buttons stay disabled.
                if (e.RowIndex == 0) 
                {
                    button_MovePageUp.Enabled = false;
                }
                else 
                {
                    button_MovePageUp.Enabled = true;
                }

                if (e.RowIndex == _questsLoader.ScannedPageInfos.Count - 1)
                {
                    button_MovePageDown.Enabled = false;
                }
                else
                {
                    button_MovePageDown.Enabled = true;
                }

                // The row index matches the list position because the grid is bound to
                // ScannedPageInfos.
                LoadedPageInfo loadedPageInfo = gridView_ScanedPages.DataSource[e.RowIndex];
               
                SelectPage(loadedPageInfo);                     
            }
        }

        /// <summary>
        /// Links the current questionnaire to the participant the user picked from the similar-ID
        /// list.
        /// </summary>
        private void comboBox_ParticipantsWithSimilarID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With fewer than two entries there is nothing to choose between, whether that is the
            // single "not found" text or one candidate.
            if (_tempDisableEvents || comboBox_ParticipantsWithSimilarID.Items.Count < 2)
            {
                return;
            }
            
            Int32 selectedParticipantDataIndex;
            // The list is fetched again and indexed by the combo position, which only works
            // because SelectQuestionnaire added the items in this same order.
            IList<ParticipantInfoBasic> participantsWithSimilarId =
                _questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.FindParticipantsWithSimilarId(out selectedParticipantDataIndex);

            ParticipantInfoBasic newSelectedParticipantInfo = participantsWithSimilarId[comboBox_ParticipantsWithSimilarID.SelectedIndex];

            // Picking the participant who is already linked does nothing, which also covers the
            // index set inside SelectQuestionnaire.
            if (Object.ReferenceEquals(newSelectedParticipantInfo, _questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.ParticipantInfo))
            {
                return;
            }

            SetPartipantInfoForCurrQuestionnaire(newSelectedParticipantInfo);
        }

        /// <summary>
        /// Both questionnaire status links share this handler; the tooltip shows the full
        /// description that the link text may have cut to 50 characters.
        /// </summary>
        private void linkLabel_QuestProcessedStatus_Value_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_questsLoader.CurrLoadedQuestInfo != null)
            {
                String tooltipText=null;

                if (sender == linkLabel_QuestReadFromPDFStatus_Value)
                {
                    tooltipText = _questsLoader.CurrLoadedQuestInfo.GetQuestionnaireReadStatusDescription();
                }
                else if (sender == linkLabel_QuestTransferredStatus_Value)
                {
                    tooltipText = _questsLoader.CurrLoadedQuestInfo.GetQuestionnaireTransferedStatusDescription();
                }
                else
                {
                    return;
                }


                ShowTooltip(sender as Control, tooltipText);
            }
        }

        private void button_SaveLoadedQuestToAdminDB_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In the Questionnaires tab the selector works on the current questionnaire's participant.
        /// </summary>
        private void button_ModifyParticipantId_Click(object sender, EventArgs e)
        {
            OpenParticipantSelector(false);
        }

        /// <summary>
        /// In the Pages tab the selector works on the participant of the page being shown.
        /// </summary>
        private void linkLabel_AssignedParticipant_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenParticipantSelector(true);
        }

        /// <summary>
        /// Lets the user pick a participant and assigns it either to the shown page (Pages tab) or
        /// to the current questionnaire.
        /// </summary>
        private void OpenParticipantSelector(Boolean isCalledInPagesTab)
        {
            ParticipantInfoBasic selectedParticipantInfo;
            ParticipantInfoBasic participantToUnselect = null;
            LoadedPageInfo loadedPageInfo = null;
            
            if (isCalledInPagesTab)
            {
                loadedPageInfo = questPageControl.LoadedPageInfo;
                // Only a page assigned as page 1 carries a participant, so other pages return
                // without opening the selector.
                if (loadedPageInfo.AssignedPageNum != 1)
                {
                    return;
                }
                
                participantToUnselect = loadedPageInfo.LoadedParticipantInfo.ParticipantInfo;
            }
            else
            {
                // A participant who is missing from the database is not passed as the one to
                // unselect.
                if (!_questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.ParticipantDoesNotExistInDB)
                {
                    participantToUnselect = _questsLoader.CurrLoadedQuestInfo.LoadedParticipantInfo.ParticipantInfo;
                }
            }

            // ParticipantAddedUpdatedDeleted is passed as well, so edits made inside the selector
            // refresh the loaded questionnaires.
            ParticipantsForm.OpenSelectParticipantForm(
                _allLoadedParticipants, participantToUnselect, ParticipantAddedUpdatedDeleted, out selectedParticipantInfo);

            if (selectedParticipantInfo == null)
            {
                return;
            }

            // A participant not yet synchronized with the admin database is synchronized first; if
            // it still is not afterwards, nothing is assigned.
            if (!selectedParticipantInfo.IsSynchronizedWithAdminDB)
            {
                selectedParticipantInfo.SynchParticipantInfoWithAdminDB(
                    CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, 
                    SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true);
            }

            if (!selectedParticipantInfo.IsSynchronizedWithAdminDB)
            {
                return;
            }

            if (isCalledInPagesTab)
            {
                // In the Pages tab only the page's participant changes; the questionnaires are
                // rebuilt from page data when the user returns to the Questionnaires tab.
                loadedPageInfo.LoadedParticipantInfo.ParticipantInfo = selectedParticipantInfo;
                SelectPage(loadedPageInfo);
            }
            else
            {
                SetPartipantInfoForCurrQuestionnaire(selectedParticipantInfo);
                // After a new assignment, the similar-ID transfer statuses are recalculated
                // starting from the current questionnaire.
                _questsLoader.SetStatusesForQuestWithSimilarIdMarkedForTransfer(_questsLoader.CurrLoadedQuestInfo);
            }
        }


        /// <summary>
        /// Handler for the Tests menu: opens an MS Access admin database at a fixed local path and
        /// renames tblTest and tblTest2 to Test and Test2.
        /// </summary>
        private void menuItemTest_ShowAllTables_Click(object sender, EventArgs e)
        {
            String dataBaseName = @"C:\Documents and Settings\TestUser\Desktop\PROJECTS\CURRENT SPIROLA PROJECTS\SPIROLA 3.0\bin\Debug\SPIROLA_Admin.mdb";
            SpirolaDBConnection connection = SpirolaDBConnection.OpenSpirolaDBConnection(
                DBConnectionOptions.CreateMSAccessDBConnOptions(dataBaseName), SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);

            Base_Lib.DB.HelperDBFunctions.RenameTables(connection, new String[] { "tblTest", "tblTest2" },
                new String[] { "Test", "Test2" });
        }

        /// <summary>
        /// Shows the full page status description, which the link may show cut short with
        /// AutoEllipsis.
        /// </summary>
        private void linkLabel_PageProcessedStatus_Value_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_questsLoader.CurrLoadedPageInfo != null)
            {
                String tooltipText = _questsLoader.CurrLoadedPageInfo.GetPageProcessedStatusDescription();
                ShowTooltip(linkLabel_PageProcessedStatus_Value, tooltipText);
            }
        }

        /// <summary>
        /// Shared MouseLeave handler for the three status links; it closes the tooltip that their
        /// LinkClicked handlers opened.
        /// </summary>
        private void control_MouseLeave(object sender, EventArgs e)
        {
            HideTooltip();
        }

        /// <summary>
        /// Lets the user change the page number assigned to the current page.
        /// </summary>
        private void combobox_ParsedPageNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_tempDisableEvents || _questsLoader == null || _questsLoader.CurrLoadedPageInfo == null)
            {
                return;
            }

            // "Unknown" cannot be chosen by hand for a page that already has a number; the combo
            // is set back with events off so this handler does not run again.
            if (combobox_ParsedPageNum.SelectedIndex == 0) 
            {
                if (_questsLoader.CurrLoadedPageInfo.AssignedPageNum >= 1) 
                {
                    _tempDisableEvents = true;
                    combobox_ParsedPageNum.SelectedIndex = _questsLoader.CurrLoadedPageInfo.AssignedPageNum;
                    _tempDisableEvents = false;
                }
                return;
            }

            // Because item i holds page i, the index is the page number; if the page is assigned 2
            // and the user picks "3", SetPageData receives the current mode and 3.
            Int32 selPageNum = combobox_ParsedPageNum.SelectedIndex;
            if (selPageNum != _questsLoader.CurrLoadedPageInfo.AssignedPageNum)
            {
                _questsLoader.CurrLoadedPageInfo.SetPageData(_questsLoader.CurrLoadedPageInfo.PageSelectionsMode, selPageNum);
                // Invalidate makes the pages grid repaint that row's new number, and SelectPage
                // redraws the detail pane.
                gridView_ScanedPages.Invalidate();

                SelectPage(_questsLoader.CurrLoadedPageInfo);
            }
        }

        /// <summary>
        /// Lets the user change how selections are read for the current page.
        /// </summary>
        private void comboBox_PageSelectionsMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_tempDisableEvents || 
                sender != comboBox_PageSelectionsMode ||
                _questsLoader == null || _questsLoader.CurrLoadedPageInfo == null)
            {
                return;
            }

            // The first enum value, which the initial comment marks as unknown, cannot be chosen;
            // the combo goes back to the page's current mode with events off.
            if (comboBox_PageSelectionsMode.SelectedIndex == 0)
            {
                _tempDisableEvents = true;
                comboBox_PageSelectionsMode.SelectedIndex = (Int32)_questsLoader.CurrLoadedPageInfo.PageSelectionsMode;
                _tempDisableEvents = false;
                return;
            }

            // GetEnumValue turns the combo index back into the mode, relying on the same order
            // that InitControlsAtRuntime used to fill the combo.
            QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode selectedMode =
                (QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode)HelperFunctions.GetEnumValue(
                    comboBox_PageSelectionsMode.SelectedIndex, 
                    typeof(QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode));

            if (selectedMode != _questsLoader.CurrLoadedPageInfo.PageSelectionsMode)
            {
                // A page with no number that is switched to user selections gets a number from its
                // neighbours, found by PageOrderInListOfAllPages; the previous page is checked
                // first. With 4 pages per questionnaire, a previous page 4 gives 1, a previous
                // page 2 gives 3, a next page 1 gives 4, and a next page 3 gives 2.
                Int32 assignedPageNum = _questsLoader.CurrLoadedPageInfo.AssignedPageNum;
                if (assignedPageNum < 1)
                {
                    if (selectedMode == QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode.SelectionAreMadeByUser)
                    {
                        LoadedPageInfo pageInfo;
                        if (_questsLoader.CurrLoadedPageInfo.PageOrderInListOfAllPages > 0 &&
                            _questsLoader.ScannedPageInfos[_questsLoader.CurrLoadedPageInfo.PageOrderInListOfAllPages - 1].AssignedPageNum >= 1)
                        {
                            pageInfo = _questsLoader.ScannedPageInfos[_questsLoader.CurrLoadedPageInfo.PageOrderInListOfAllPages - 1];
                            if (pageInfo.AssignedPageNum == QuestionnairesLoader.NumOfPagesInQuestionnaire) 
                            {
                                assignedPageNum = 1;
                            }
                            else 
                            {
                                assignedPageNum = pageInfo.AssignedPageNum + 1;
                            }
                        }
                        else if (_questsLoader.CurrLoadedPageInfo.PageOrderInListOfAllPages < _questsLoader.ScannedPageInfos.Count - 1 &&
                            _questsLoader.ScannedPageInfos[_questsLoader.CurrLoadedPageInfo.PageOrderInListOfAllPages + 1].AssignedPageNum >= 1)
                        {
                            pageInfo = _questsLoader.ScannedPageInfos[_questsLoader.CurrLoadedPageInfo.PageOrderInListOfAllPages + 1];
                            if (pageInfo.AssignedPageNum == 1) 
                            {
                                assignedPageNum = QuestionnairesLoader.NumOfPagesInQuestionnaire;
                            }
                            else 
                            {
                                assignedPageNum = pageInfo.AssignedPageNum - 1;
                            }
                        }
                    }
                }

                // If no neighbour has a number, the page keeps its value below 1 and only the mode
                // changes.
                _questsLoader.CurrLoadedPageInfo.SetPageData(selectedMode, assignedPageNum);
                gridView_ScanedPages.Invalidate();

                SelectPage(_questsLoader.CurrLoadedPageInfo);
            }
        }

        /// <summary>
        /// Index 0 is the "--Zooming Factor--" placeholder, so choosing it restores the index of
        /// the current zoom; 0.75 gives (0.75 - 0.5) / 0.25 + 1 = 2, which is 75%.
        /// </summary>
        private void comboBox_PageScaleFactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_tempDisableEvents)
            {
                return;
            }

            if (comboBox_PageScaleFactor.SelectedIndex == 0)
            {
                _tempDisableEvents = true;
                comboBox_PageScaleFactor.SelectedIndex = 
                    (((Int32)((questPageControl.UserSelectedZoomFactor - 0.5F) / 0.25F)) + 1);
                _tempDisableEvents = false;
                return;
            }

            SetQuestPageControlZoomFactor();
        }

        /// <summary>
        /// Turns a combo index into a zoom: 1 gives 0.5, 2 gives 0.75 and 3 gives 1.0, matching the
        /// entries added in InitControlsAtRuntime.
        /// </summary>
        protected void SetQuestPageControlZoomFactor()
        {
            questPageControl.UserSelectedZoomFactor = 0.5F + 0.25F * (comboBox_PageScaleFactor.SelectedIndex - 1);
        }

        /// <summary>
        /// Moves the selected page one row up or down, swapping it with its neighbour in
        /// ScannedPageInfos.
        /// </summary>
        private void button_MovePageUpDown_Click(object sender, EventArgs e)
        {
            if (_questsLoader == null || gridView_ScanedPages.SelectedRows == null)
            {
                return;
            }

            // The earlier flag value is saved and restored on every exit, so selecting the new row
            // does not fire RowEnter partway through the swap.
            Boolean tempDisableEvents = _tempDisableEvents;
            _tempDisableEvents = true;

            // Uses the first selected row as the page to move.
            Int32 rowPos = gridView_ScanedPages.SelectedRows[0].Index;
            Int32 newRowPos;
            
            if (sender == button_MovePageUp)
            {
                newRowPos = rowPos - 1;
            }
            else if (sender == button_MovePageDown)
            {
                newRowPos = rowPos + 1;
            }
            else
            {
                _tempDisableEvents = tempDisableEvents;
                return;
            }

            if (newRowPos < 0 || newRowPos >= _questsLoader.ScannedPageInfos.Count)
            {
                _tempDisableEvents = tempDisableEvents;
                return;
            }

            LoadedPageInfo pageInfoCurr = _questsLoader.ScannedPageInfos[rowPos];
            LoadedPageInfo pageInfoNext = _questsLoader.ScannedPageInfos[newRowPos];

            // The two pages swap their order values so that each page's PageOrderInListOfAllPages
            // keeps matching its list index, which the page number inference above depends on.
            pageInfoCurr.PageOrderInListOfAllPages = newRowPos;
            pageInfoNext.PageOrderInListOfAllPages = rowPos;

            _questsLoader.ScannedPageInfos.RemoveAt(rowPos);
            // After RemoveAt the list is one shorter, so moving row 3 down in a list of 5 gives
            // newRowPos 4, which equals Count, and the page is added at the end.
            if (newRowPos == _questsLoader.ScannedPageInfos.Count)
            {
                _questsLoader.ScannedPageInfos.Add(pageInfoCurr);
            }
            else
            {
                _questsLoader.ScannedPageInfos.Insert(newRowPos, pageInfoCurr);
            }

            button_MovePageUp.Enabled = !(newRowPos == 0);
            button_MovePageDown.Enabled = !(newRowPos == _questsLoader.ScannedPageInfos.Count - 1);

            gridView_ScanedPages.Rows[newRowPos].Selected = true;

            _tempDisableEvents = tempDisableEvents;

            // Called directly once events are back on, because the row change above was made while
            // RowEnter was suppressed.
            SelectPage(pageInfoCurr);
        }

        /// <summary>
        /// Returns true when the user chose to keep working with the loaded set, which tells the
        /// caller to drop its action.
        /// </summary>
        protected Boolean CheckIfShouldContinueWorkingOnQuestionnaires()
        {
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            CheckIfShouldContinueWorkingOnQuestionnaires(cancelEventArgs);
            return cancelEventArgs.Cancel;
        }

        protected void CheckIfShouldContinueWorkingOnQuestionnaires(CancelEventArgs e)
        {
            // With no set loaded there is nothing to lose, so there is no prompt and nothing is
            // cancelled.
            if (_questsLoader == null)
            {
                return;
            }

            DialogResult dialogResult = CustomMessageBox.Show(
                 String.Format(
                 "The loaded questionnaires might not have been transferred to Spirola or you might have made some modifications.{0}" +
                 "Do you want to continue working with loaded questionnaires?{0}{0}" +
                 "Note, if you click 'No' button, your modifications will be discarded.",
                 Environment.NewLine),
                 "Continue working with questionnaires...",
                 MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question);

            // Yes keeps the set and sets Cancel; a Cancel result is treated the same way. Only No
            // lets the caller go on and discard the set.
            if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Closing asks the same question; when the user keeps the set, the close is cancelled
        /// before the base class sees it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            CheckIfShouldContinueWorkingOnQuestionnaires(e);

            if (e.Cancel)
            {
                return;
            }

            base.OnClosing(e);

            // close originalPageForm
            if (_questionnaireOriginalPageForm != null)
            {
                // Closes the original page window through its static close method, so it does not
                // outlive this dialog.
                QuestionnaireOriginalPageForm.CloseQuestionnaireOriginalPageForm();
            }
        }

        /// <summary>
        /// Keeps the two tabs consistent: edits made on pages only reach the questionnaires when
        /// the user leaves the Pages tab.
        /// </summary>
        private void tabControl_Questionnaires_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_tempDisableEvents || _questsLoader == null) 
            {
                return;
            }

            if (tabControl_Questionnaires.SelectedTab != tabPage_Pages)
            {
                // The current questionnaire is remembered by Id (-1 when none) because rebuilding
                // replaces the questionnaire objects.
                Int64 curLoadedQuestInfoId = _questsLoader.CurrLoadedQuestInfo == null ?
                    -1 : _questsLoader.CurrLoadedQuestInfo.Id;

                _questsLoader.RecreateQuestionnairesOnPageDataChanged();

                SelectQuestionnaire(_questsLoader.ScanedQuestionnaires.FindLoadedQuestInfo(curLoadedQuestInfoId));
            }
            else
            {
                // Entering the Pages tab redraws the page the page control was already showing.
                SelectPage(questPageControl.LoadedPageInfo);
            }
        }

        /**********************TRANSFER TO SURVEY*************************/
        protected void SelectSurvey()
        {
            // Participants are loaded first because the surveys form receives
            // _allLoadedParticipants.
            LoadParticipantsFromAdminDB();

            SurveysForm surveysForm = 
                SurveysForm.OpenSurveysForm(true, _selectedSurveyInfo, _allLoadedParticipants, ParticipantAddedUpdatedDeleted);

            String surveyName = "N/A";
            // If the surveys form returns null, the earlier choice and its label are left
            // unchanged.
            if (surveysForm == null)
            {
                return;
            }

            _selectedSurveyInfo = surveysForm.SelectedSurveyInfo;
            if (_selectedSurveyInfo != null)
            {
                surveyName = _selectedSurveyInfo.Name;
            }
            // Survey names over 50 characters are cut to 47 plus "...".
            if (surveyName.Length > 50)
            {
                surveyName = String.Format("{0}...", surveyName.Substring(0, 47));
            }
            labelValue_SelectedSurvey.Text = surveyName;
        }

        private void linkLabel_SelectedSurvey_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectSurvey();
        }

        /// <summary>
        /// Transfers the questionnaires marked for transfer into the selected survey, asking before
        /// it replaces questionnaires that the survey already holds.
        /// </summary>
        protected void TransferQuestionnairesToSurvey()
        {
            if (_questsLoader == null)
            {
                return;
            }

            // recreate questionnaires in tempDB befor uploadin them to survey
            _questsLoader.RecreateQuestionnairesOnPageDataChanged();

            // Without a survey the user is told why and the survey window opens; if no survey is
            // chosen, the transfer stops.
            if (_selectedSurveyInfo == null)
            {
                CustomMessageBox.Show(String.Format(
                    "Please, select a survey in a window that opens next.{0}Note, checked questionnaires will be added to the selected survey.",
                    Environment.NewLine),
                    "Select a survey...");

                SelectSurvey();

                if (_selectedSurveyInfo == null)
                {
                    return;
                }
            }

            // Existing plan questionnaires are kept sorted by participant ID, ascending.
            IntervPlanQuestDataSourceSorted planQuestionnaireDataSource = new IntervPlanQuestDataSourceSorted(false,
                            new PlanQuestComparer(SortFieldEnum.ParticipantId, SortDirectionEnum.ASC));
            IntervPlansQuestFilterControl.FilterControlOptions filterControlOptionsWritePlans = 
                new IntervPlansQuestFilterControl.FilterControlOptions();
            filterControlOptionsWritePlans.QuestionnaireSurveyId = _selectedSurveyInfo.Id;

            ConfirmOverwritingItemForm.YesNoDialogResult yesNoAllDialogResultOverwriteQuestion =
                ConfirmOverwritingItemForm.YesNoDialogResult.Undefined;
            ParticipantInfosList<ParticipantInfoBasic> participantsListForPlans =
                new ParticipantInfosList<ParticipantInfoBasic>(true, 5000, false);
            List<LoadedQuestInfo> selectedQuestionnaires = new List<LoadedQuestInfo>();
            // Makes two passes over the questionnaires: pass 1 collects the participants of those
            // marked for transfer and then loads the survey's existing plan questionnaires for
            // them; pass 0 decides for each questionnaire whether to transfer it and whether to
            // replace an existing one. Each questionnaire's transfer status is reset to NoStatus
            // at the start of both passes.
            for (int startLoadingParticipants1Transfering0 = 1; startLoadingParticipants1Transfering0 >= 0; 
                startLoadingParticipants1Transfering0--)
            {
                for (Int32 i = 0; i < _questsLoader.ScanedQuestionnaires.Count; i++)
                {
                    LoadedQuestInfo loadedQuestInfo = _questsLoader.ScanedQuestionnaires[i];
                    loadedQuestInfo.QuestTransferedToMainDB = LoadedQuestInfo.QuestTransferedToMainDB_Status.NoStatus;

                    Int64 planQuestidWithExistingQuest = -1;

                    // check/uncheck questionnaire based on transferToSpirola flag
                    if (loadedQuestInfo.ShouldBeTransferredToDB)
                    {
                        // load participants if not loaded already)
                        if (startLoadingParticipants1Transfering0 == 1)
                        {
                            // Each participant is added only once, even when several
                            // questionnaires point to the same participant.
                            if (!participantsListForPlans.Contains(loadedQuestInfo.LoadedParticipantInfo.ParticipantInfo))
                            {
                                participantsListForPlans.AddSorted(loadedQuestInfo.LoadedParticipantInfo.ParticipantInfo);
                            }
                        }
                        else
                        {
                            // overwrite existing questionnaires ?
                            Boolean transferCurrentQuestionnaire = true;
                            // filter by id
                            List<IntervPlanQuest> existingPlansQuest = planQuestionnaireDataSource.FindPlansQuestForParticipant(
                                loadedQuestInfo.LoadedParticipantInfo.ParticipantInfo.Id_Spirola);

                            // filter by id_company (because data could be loaded before from the older versions of SPIROLA)
                            if (existingPlansQuest.Count == 0)
                            {
                                existingPlansQuest = planQuestionnaireDataSource.FindPlansQuestForParticipant(
                                loadedQuestInfo.LoadedParticipantInfo.ParticipantInfo.Id_Company);
                            }

                            if (existingPlansQuest.Count > 0)
                            {
                                // YesToAll replaces without asking again, and NoToAll skips every
                                // later conflict; any other earlier answer leads to a new
                                // question.
                                if (yesNoAllDialogResultOverwriteQuestion != ConfirmOverwritingItemForm.YesNoDialogResult.YesToAll)
                                {
                                    if (yesNoAllDialogResultOverwriteQuestion == ConfirmOverwritingItemForm.YesNoDialogResult.NoToAll)
                                    {
                                        transferCurrentQuestionnaire = false;
                                    }
                                    else
                                    {
                                        // The grid row is selected before asking, so the user can
                                        // see which questionnaire the question is about.
                                        gridView_ScanedQuestionnaires.SelectRow(i);
                                        yesNoAllDialogResultOverwriteQuestion = ConfirmOverwritingItemForm.ShowConfirmOverwritingItemSialog(
                                            String.Format("Survey '{0}' already contains questionnaire for participant with Id '{1}'.",
                                                _selectedSurveyInfo.Name, loadedQuestInfo.LoadedParticipantInfo.Id_Company),
                                            "Do you want to replace the existing questionnaire?",
                                            "Confirm Questionnaire Replace");

                                        // Cancel leaves the inner loop, and the check after the
                                        // loop then returns before anything is transferred.
                                        if (yesNoAllDialogResultOverwriteQuestion == ConfirmOverwritingItemForm.YesNoDialogResult.Cancel)
                                        {
                                            break;
                                        }

                                        if (yesNoAllDialogResultOverwriteQuestion == ConfirmOverwritingItemForm.YesNoDialogResult.No ||
                                            yesNoAllDialogResultOverwriteQuestion == ConfirmOverwritingItemForm.YesNoDialogResult.NoToAll)
                                        {
                                            transferCurrentQuestionnaire = false;
                                        }
                                    }
                                }

                                if (transferCurrentQuestionnaire)
                                {
                                    // The existing plan questionnaire's Id is reused so the
                                    // transfer replaces it; -1 means a new entry is added.
                                    planQuestidWithExistingQuest = existingPlansQuest[0].Id;
                                }
                                else
                                {
                                    // A skipped conflict is marked with this status, which
                                    // SelectQuestionnaire then shows in red.
                                    loadedQuestInfo.QuestTransferedToMainDB
                                        = LoadedQuestInfo.QuestTransferedToMainDB_Status.SimilarParticpantExistsInTargetSurvey;
                                }
                            }

                            if (transferCurrentQuestionnaire)
                            {
                                loadedQuestInfo.QuestIdUsedWhenTransferring = planQuestidWithExistingQuest;
                                selectedQuestionnaires.Add(loadedQuestInfo);
                            }
                        }
                    }
                }

                // stop if no questionnaires are selected or the transfer was cancelled
                if (participantsListForPlans.Count == 0 ||
                    (yesNoAllDialogResultOverwriteQuestion == ConfirmOverwritingItemForm.YesNoDialogResult.Cancel))
                {
                    if (participantsListForPlans.Count == 0) 
                    {
                        CustomMessageBox.Show("Select questionnaires to be transferred and try again!",
                            "No questionnaires selected...");
                    }
                    return;
                }

                // load plans questionnaires 
                if (startLoadingParticipants1Transfering0 == 1)
                {
                    filterControlOptionsWritePlans.QuestionnaireSurveyId = _selectedSurveyInfo.Id;
                    IntervPlansQuestListDAO.LoadIntervPlansQuest(filterControlOptionsWritePlans, participantsListForPlans,
                        true, IntervPlansQuestListDAO.ParticipantsPlansQuestLoadMode.PlansQuestWithParticipantsSpirolaId,
                        ref planQuestionnaireDataSource);
                }
            }

            // Only a non-negative count produces the summary; 1 gives "Transferred 1 questionnaire
            // to survey: ..." and 3 gives "questionnaires".
            int countTransferedQuestionnaires = Questionnaires_DAL.TransferQuestionnairesToSurvey(_selectedSurveyInfo, selectedQuestionnaires);
            if (countTransferedQuestionnaires >= 0)
            {
                CustomMessageBox.Show(String.Format("Transferred {0} questionnaire{1} to survey: '{2}'",
                    countTransferedQuestionnaires, (countTransferedQuestionnaires != 1 ? "s" : string.Empty), _selectedSurveyInfo.Name),
                    "Questionnaires transferred...");

            }

            // Redraws the current questionnaire so its new transfer status is shown.
            SelectQuestionnaire(_questsLoader.CurrLoadedQuestInfo);
        }

        private void menuItem_UploadQuestsToDB_Click(object sender, EventArgs e)
        {
            // Switching to the first tab brings the questionnaire grid into view for the
            // confirmation prompts, and leaving the Pages tab also makes the tab handler rebuild
            // the questionnaires.
            tabControl_Questionnaires.SelectedIndex = 0;
            TransferQuestionnairesToSurvey();
        }

        #endregion

        private void menuItem_HelpUsage_Click(object sender, EventArgs e)
        {
            // Opens the user manual through the UserManualSettings helper.
            UserManualSettings.OpenUserManual();
        }

        /// <summary>
        /// The original page view is only available for pages whose selections are made by the
        /// user; the reference is kept so SelectPage and OnClosing can reach the window.
        /// </summary>
        private void button_ShowOriginalPage_Click(object sender, EventArgs e)
        {
            if (_questsLoader == null || _questsLoader.CurrLoadedPageInfo == null ||
                _questsLoader.CurrLoadedPageInfo.PageSelectionsMode != 
                    QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode.SelectionAreMadeByUser)
            {
                return;
            }

            _questionnaireOriginalPageForm = 
                QuestionnaireOriginalPageForm.OpenQuestionnaireOriginalPageForm(_questsLoader.CurrLoadedPageInfo, this);
        }

        private void menu_QuestLoadingOptions_Click(object sender, EventArgs e)
        {
            // Opens the questionnaire loading options from the Options menu.
            QuestionnaireOptionsForm.OpenQuestionnaireSettingsForm();
        }
        

        /// <summary>
        /// Called by the loader when a questionnaire's transfer status changes; Invoke runs the
        /// update on the form's thread and waits for it to finish, whichever thread the loader
        /// calls from.
        /// </summary>
        void QuestionnairesLoader.IQuestionnairesLoaderUser.OnLoadedQuestionnaireTransferredStatusChanged(QuestionnairesLoader.LoadedQuestInfo loadedQuestInfo)
        {
            if (onLoadedQuestionnaireTransferredStatusChanged_Delegate == null)
            {
                onLoadedQuestionnaireTransferredStatusChanged_Delegate =
                    new OnLoadedQuestionnaireTransferredStatusChanged_Delegate(delegate(
                        QuestionnairesLoader.LoadedQuestInfo loadedQuestInfo2)
                        {
                            // The detail pane is redrawn only when the changed questionnaire is
                            // the one shown, and its grid row, found by QuestInd, is always
                            // repainted.
                            if (Object.ReferenceEquals(_questsLoader.CurrLoadedQuestInfo, loadedQuestInfo2))
                            {
                                SelectQuestionnaire(_questsLoader.CurrLoadedQuestInfo);
                            }

                            gridView_ScanedQuestionnaires.InvalidateRow(loadedQuestInfo2.QuestInd);
                        });
            }

            Object[] methodParams;
            methodParams = new Object[] { loadedQuestInfo };
            Invoke(onLoadedQuestionnaireTransferredStatusChanged_Delegate, methodParams);
        }
        /// <summary>
        /// Signature of the cached status-change delegate that Invoke uses.
        /// </summary>
        protected delegate void OnLoadedQuestionnaireTransferredStatusChanged_Delegate(
            QuestionnairesLoader.LoadedQuestInfo loadedQuestInfo);
 
    }
}
