/*
 * Shows a modal list of session requests, either for intervention plans or for questionnaires, in
 * a grid bound to IntervPlansQuestSessionsGridViewDataSource, with one editable empty row kept at
 * the end for entering a new session. The constructor builds an IntervPlanQuestSessionManager for
 * the request type, and InitControlsAtRuntime loads worksites and sessions and then builds the
 * columns from two enums, whose order fixes the column indexes the event handlers rely on. When
 * the new row is left or its Send button is pressed, ValidateRowAndSaveIfNeeded checks it, loads
 * the active plans or questionnaires, saves it and appends a fresh empty row. Saved rows become
 * read-only; their Send button opens the sending form and their Delete button removes them from
 * the database and the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using CYLADOR.Intervention.Forms.Worksite;
using Base_Lib;
using Base_Lib.UserControls;
using Base_Lib.ExceptionHandling;
using Base_Lib.Styles;
using Base_Lib.UserControls.GridViews;
using Base_Lib.Collections;
using CYLADOR.SpirolaSettings;

using SPIROLA_Lib.Worksite;
using static SPIROLA_Lib.DB.AdminDBTables;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL.Session;

using CYLADOR.Intervention.Forms.IntervQuestPlans.Session;
using CYLADOR.Intervention.BOL.IntervQuestPlans.Session;
using SpirolaButton = Base_Lib.UserControls.NorvovikButton;
using SpirolaDataGridView_DEPRICATED = Base_Lib.UserControls.GridViews.NorvovikDataGridView_DEPRICATED;
using SpirolaDatePickerCell = Base_Lib.UserControls.GridViews.NorvovikDatePickerCell;
using SpirolaGroupBox = Base_Lib.UserControls.NorvovikGroupBox;

namespace CYLADOR.Intervention.Forms.IntervQuestPlans.Session
{
    public class ListOfSessionsForm : FormBase, WorksitesForm.IWorksitesListUser
    {
        /// <summary>
        /// Declaration order is the grid column order: ValidateRowAndSaveIfNeeded casts these
        /// members to int to pick cells, and CellLeave uses the literal indexes 2 and 3 for the two
        /// date-range members. The Description attributes supply the header text through
        /// GetColumnHeaderText.
        /// </summary>
        public enum DataGridViewDataCols
        {
            [Description("Description")]
            Description,

            [Description("Worksite")]
            WorksiteId,

            [Description("[Plan/Quest] Creation Date From")]
            IntervPlanQuestDateRangeStart,

            [Description("[Plan/Quest] Creation Date To")]
            IntervPlanQuestDateRangeEnd,

            [Description("Date of Request")]
            DateCreated_Short,

            [Description("Status")]
            Status
        }

        /// <summary>
        /// These are added after all data columns, so with the six data columns they take grid
        /// indexes 6 (Send) and 7 (Delete).
        /// </summary>
        private enum DataGridViewButtonCols
        {
            [Description("Send")]
            SendRequests,

            [Description("Delete")]
            Delete
        }

        protected WorksitesDataSource _worksitesComboboxDataSource;
        protected IntervPlansQuestSessionsGridViewDataSource _sessionsDataSource;
        /// <summary>
        /// Maps each grid column index to the enum value that produced it, either a
        /// DataGridViewDataCols or a DataGridViewButtonCols; CellClick tests the type of the entry
        /// to tell button columns from data columns.
        /// </summary>
        protected List<object> _sessionsListCols = new List<object>(10);
        /// <summary>
        /// Shared by every handler; it carries the request type and has its SessionInfo set to the
        /// row being saved or sent before any DAO or sending call.
        /// </summary>
        protected IntervPlanQuestSessionManager _intervPlanQuestSessionManager;

        /// <summary>
        /// Protected, so outside code opens the dialog through OpenListOfSessionsForm. The manager
        /// must exist before InitControlsAtRuntime, which reads its SessionRequestsType and
        /// IsIntervPlansSessionManager.
        /// </summary>
        protected ListOfSessionsForm(SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType sessionRequestsType)
        {
            InitializeComponent();

            _intervPlanQuestSessionManager = new IntervPlanQuestSessionManager(sessionRequestsType, CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions);

            InitControlsAtRuntime();
        }

        /// <summary>
        /// Construction and ShowDialog both run inside the try, so any exception thrown while
        /// loading data goes to ExceptionProcessor.ProcessException instead of the caller. The
        /// return value is null if the constructor threw, and otherwise the form after its dialog
        /// has closed.
        /// </summary>
        public static ListOfSessionsForm OpenListOfSessionsForm(SPIROLA_Lib.Intervention.BOL.Session.SessionRequestsType sessionRequestsType)
        {
            ListOfSessionsForm listOfSessionsForm = null;

            try
            {
                listOfSessionsForm = new ListOfSessionsForm(sessionRequestsType);

                listOfSessionsForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionProcessor.ProcessException(ex, false);
            }

            return listOfSessionsForm;
        }

        /// <summary>
        /// Shortcut for row-only events; column 0 always passes the column test, so only the row
        /// index decides.
        /// </summary>
        private bool DataGridViewEventShouldBeProcessed(int rowInd)
        {
            return DataGridViewEventShouldBeProcessed(rowInd, 0);
        }

        /// <summary>
        /// Rejects header cells (index -1) and any row past the end of the data source. The empty
        /// trailing row is an item of the data source, so events on it are processed.
        /// </summary>
        private bool DataGridViewEventShouldBeProcessed(int rowInd, int colInd)
        {
            if (rowInd < 0 || colInd < 0 ||
                rowInd >= this._sessionsDataSource.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs once from the constructor, and the order matters: worksites load before the
        /// combobox data source is built, and sessions load before the grid is bound and its
        /// columns are added.
        /// </summary>
        protected void InitControlsAtRuntime()
        {
            // On a failed load this hands off to ExceptionProcessor.ThrowNoErrorMessageException;
            // anything thrown here during construction reaches the catch in
            // OpenListOfSessionsForm.
            if (!WorksitesDAO.LoadWorksites(CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions))
            {
                ExceptionProcessor.ThrowNoErrorMessageException();
            }

            _worksitesComboboxDataSource = new WorksitesDataSource(true);

            // In the text, replace the placeholder with the session's text

            String textPlaceholder = "[Replaced_Text]";
            // The designer sets both the form title and the group box caption to "List of
            // [Replaced_Text]"; the token is swapped for the plural name of the current request
            // type.
            String sessionText = SessionRequestsTexts.GetText(_intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.LongPlural, true, true);
            
            this.Text = this.Text.Replace(textPlaceholder, sessionText);
            groupBox_ListOfSessions.Text = groupBox_ListOfSessions.Text.Replace(textPlaceholder, sessionText);

            // Initialize the data grid view

            dataGridView_ListOfSessions.InitializeDataGridView(true, false, true, DataGridViewTriState.True, Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts);

            dataGridView_ListOfSessions.AllowUserToDeleteRows = false;
            // The list keeps its own empty last row (below): Mono's DataGridView cannot add a row to a
            // bound list itself.
            dataGridView_ListOfSessions.AllowUserToAddRows = false;
            
            // Enum.GetValues returns members in value order, which here is declaration order, so
            // column indexes match the integer values of DataGridViewDataCols.
            Array listOfSessionsCols = Enum.GetValues(typeof(DataGridViewDataCols));

            // Add the data cols

            foreach (DataGridViewDataCols listOfSessionsCol in listOfSessionsCols)
            {
                _sessionsListCols.Add(listOfSessionsCol);
            }

            // Add the button cols

            _sessionsListCols.Add(DataGridViewButtonCols.SendRequests);
            // Button columns must come after every data column, otherwise the (int) casts in
            // ValidateRowAndSaveIfNeeded would point at the wrong cells.
            _sessionsListCols.Add(DataGridViewButtonCols.Delete);

            // Load the sessions infos

            _sessionsDataSource = IntervPlanQuestSessionDao.LoadSessionsInfos(true, _intervPlanQuestSessionManager, null);

            // The DAO signals a failed load by returning null, which aborts construction the same
            // way as a failed worksite load.
            if (_sessionsDataSource == null)
            {
                ExceptionProcessor.ThrowNoErrorMessageException();
            }

            // Adds the empty trailing row used to enter a new session before the list is bound to
            // the grid.
            _sessionsDataSource.AddNew();
                        
            // Columns are built by hand below, so automatic generation is switched off to avoid
            // getting a second column for each bound property.
            dataGridView_ListOfSessions.AutoGenerateColumns = false;
            dataGridView_ListOfSessions.DataSource = _sessionsDataSource;

            for (int i = 0; i < _sessionsListCols.Count; i++)
            {
                DataGridViewColumn newCol = null;
                String columnName, columnHeaderText, columnDataPropertyName;
                int columnWidth = -1;

                if (_sessionsListCols[i] is DataGridViewDataCols)
                {
                    DataGridViewDataCols dataGridViewDataCol = (DataGridViewDataCols)_sessionsListCols[i];
                    
                    columnName = dataGridViewDataCol.ToString();
                    // Header text depends on whether the manager handles plans or questionnaires,
                    // which changes the two date-range headers.
                    columnHeaderText = GetColumnHeaderText(dataGridViewDataCol, _intervPlanQuestSessionManager.IsIntervPlansSessionManager);
                    columnDataPropertyName = dataGridViewDataCol.ToString();

                    if (dataGridViewDataCol == DataGridViewDataCols.Description)
                    {
                        // Description
                        
                        newCol = newCol = new DataGridViewTextBoxColumn();
                        newCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        columnWidth = 100;

                        columnDataPropertyName = "Description";

                        newCol.ReadOnly = false;
                    }
                    else if (dataGridViewDataCol == DataGridViewDataCols.WorksiteId)
                    {
                        // Worksite Combobox
                        
                        WorksitesGridViewCombobox worksiteCombobox_GridViewCell = new WorksitesGridViewCombobox(_worksitesComboboxDataSource);
                        // The worksite column is a combobox fed by the worksites data source and
                        // bound to WorksiteId through the DataPropertyName set below.
                        newCol = worksiteCombobox_GridViewCell;
                        columnWidth = 120;

                        newCol.ReadOnly = false;
                    }
                    else if (dataGridViewDataCol == DataGridViewDataCols.Status)
                    {
                        // Status

                        newCol = newCol = new DataGridViewTextBoxColumn();
                        columnDataPropertyName = "Status";
                        columnWidth = 120;

                        // Status is shown only; the row's own data sets it, not the user.
                        newCol.ReadOnly = true;
                    }
                    else if (dataGridViewDataCol == DataGridViewDataCols.DateCreated_Short)
                    {
                        // Date of Request

                        newCol = newCol = new DataGridViewTextBoxColumn();
                        
                        // No width is set here, so this column falls through to header-based auto
                        // sizing below.
                        newCol.ReadOnly = true;
                    }
                    else if (dataGridViewDataCol == DataGridViewDataCols.IntervPlanQuestDateRangeStart ||
                             dataGridViewDataCol == DataGridViewDataCols.IntervPlanQuestDateRangeEnd)
                    {
                        // DateRange Start/End

                        newCol = newCol = new DataGridViewTextBoxColumn();
                        columnWidth = 120;

                        newCol.ReadOnly = false;
                        // The date-range columns keep text-box column behaviour but use a date
                        // picker cell template; CellLeave parses the edited text back into the
                        // session info.
                        newCol.CellTemplate = new SpirolaDatePickerCell();
                    }
                    else
                    {
                        // All others
                        
                        newCol = newCol = new DataGridViewTextBoxColumn();

                        newCol.ReadOnly = false;
                    }
                }
                else
                {
                    // Buttons

                    DataGridViewButtonCols buttonCol = (DataGridViewButtonCols)_sessionsListCols[i];

                    DataGridViewButtonColumn newButtonCol = new DataGridViewButtonColumn();
                    newCol = newButtonCol;

                    if (buttonCol == DataGridViewButtonCols.SendRequests)
                    {
                        columnWidth = 60;

                        // Button captions are bound to properties of each session info object, so
                        // each row supplies its own button text.
                        columnDataPropertyName = "DataGridViewSendRequestsButtonText";
                    }
                    else
                    {
                        columnWidth = 60;

                        columnDataPropertyName = "DataGridViewDeleteButtonText";
                    }

                    columnName = buttonCol.ToString();
                    columnHeaderText = "";
                }
                
                // A positive width fixes the column: auto sizing is off and the minimum width
                // equals the width, so the user cannot shrink it. Without a width, data columns
                // size to their header and button columns to their cell contents.
                if (columnWidth > 0)
                {
                    newCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    newCol.Width = columnWidth;
                    newCol.MinimumWidth = newCol.Width;
                }
                else if (_sessionsListCols[i] is DataGridViewDataCols)
                {
                    newCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                }
                else
                {
                    // Buttons

                    newCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                }

                // Sorting is disabled because a sorted view would break the mapping between row
                // index and data source index that every handler uses.
                newCol.SortMode = DataGridViewColumnSortMode.NotSortable;

                newCol.Name = columnName;
                newCol.HeaderText = columnHeaderText;
                newCol.DataPropertyName = columnDataPropertyName;

                // Columns are added in the order of _sessionsListCols, so grid column i always
                // matches _sessionsListCols[i].
                dataGridView_ListOfSessions.Columns.Add(newCol);
            }
        }
        
        /// <summary>
        /// Builds one "Col:&lt;name&gt;=&lt;width&gt;" line per grid column and shows the whole
        /// text in a message box.
        /// </summary>
        private void ShowColWidths_TEMP()
        {
            StringBuilder strSB = new StringBuilder(1000);

            for (int i = 0; i < this.dataGridView_ListOfSessions.Columns.Count; i++)
            {
                DataGridViewColumn col = this.dataGridView_ListOfSessions.Columns[i];

                strSB.Append("Col:" + col.Name +"=" + col.Width);
                strSB.Append(Environment.NewLine);
            }

            CustomMessageBox.Show(strSB.ToString(), string.Empty);
        }

        /// <summary>
        /// Copies the text being edited in a date-range cell into the session info as soon as the
        /// cell loses focus. Text that HelperFunctions.TryParseDate cannot parse stores null, which
        /// validation later reports as an empty field. For example, leaving column 3 with
        /// unparseable text sets IntervPlanQuestDateRangeEnd to null. Description and all other
        /// columns are left to the normal binding.
        /// </summary>
        private void dataGridView_ListOfIntervPlanSessions_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.DataGridViewEventShouldBeProcessed(e.RowIndex, e.ColumnIndex))
            {
                return;
            }

            IntervPlanQuestSessionInfo intervPlanSessionInfo = _sessionsDataSource[e.RowIndex];
            DataGridViewRow dataRow = dataGridView_ListOfSessions.Rows[e.RowIndex];

            // Handle the Description column change

            if (e.ColumnIndex == 0)
            {
                return;
            }
            else if (e.ColumnIndex == 2 ||
                     e.ColumnIndex == 3)
            {
                //  DateRange start-end dates

                // Get the form date

                string formTextHandle = this.dataGridView_ListOfSessions.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();

                DateTime? intervPlanSessionDate = null;

                // Try to convert it into a DateTime object

                DateTime localDateTime;

                if (HelperFunctions.TryParseDate(formTextHandle, out localDateTime))
                {
                    intervPlanSessionDate = localDateTime;
                }

                // Save it at the correct spot

                if (e.ColumnIndex == 2)
                {
                    intervPlanSessionInfo.IntervPlanQuestDateRangeStart = intervPlanSessionDate;
                }
                else
                {
                    intervPlanSessionInfo.IntervPlanQuestDateRangeEnd = intervPlanSessionDate;
                }
            }
        }

        /// <summary>
        /// Checks one session and, on failure, shows a warning box itself and returns false with
        /// the message and the offending column. Description only counts as filled if something
        /// remains after trailing whitespace is trimmed. Only the first problem is reported, in the
        /// order Description, worksite, start date, end date, then start later than end. For
        /// example, a description of "   " with no worksite reports only Description. The headers
        /// in the message use the Plan or Questionnaire wording of the session.
        /// </summary>
        public static bool SessionInfoFieldsAreValid(IntervPlanQuestSessionInfo sessionInfo, out string errorMessage, out List<DataGridViewDataCols> columnsWithInvalidEntries)
        {
            columnsWithInvalidEntries = null;
            errorMessage = null;
            StringBuilder strSB = null;

            // Description

            string desription = sessionInfo.Description;

            if (desription != null)
            {
                desription = desription.TrimEnd();
                
                if (desription == string.Empty)
                {
                    desription = null;
                }
            }
            
            int invalidEntryIndex = -1; // 1 = empty, 2 = DateRange begin/end dates

            if (sessionInfo.IntervPlanQuestDateRangeStart != null &&
                sessionInfo.IntervPlanQuestDateRangeEnd != null &&
                desription != null &&
                sessionInfo.WorksiteId != null)
            {
                // All four fields are present here; a start date equal to the end date counts as
                // valid.
                if (sessionInfo.IntervPlanQuestDateRangeStart <= sessionInfo.IntervPlanQuestDateRangeEnd)
                {
                    // Data looks fine

                    return true;
                }
            }

            // Mark the column which is invalid, and show a popup with an error message

            columnsWithInvalidEntries = new List<DataGridViewDataCols>(10);
            strSB = new StringBuilder(1000);

            invalidEntryIndex = 1;

            DataGridViewDataCols currInvalidColumn;

            if (desription == null)
            {
                currInvalidColumn = DataGridViewDataCols.Description;
            }
            else if (sessionInfo.WorksiteId == null)
            {
                currInvalidColumn = DataGridViewDataCols.WorksiteId;
            }
            else if (sessionInfo.IntervPlanQuestDateRangeStart == null)
            {
                currInvalidColumn = DataGridViewDataCols.IntervPlanQuestDateRangeStart;
            }
            else if (sessionInfo.IntervPlanQuestDateRangeEnd == null)
            {
                currInvalidColumn = DataGridViewDataCols.IntervPlanQuestDateRangeEnd;
            }
            else
            {
                // Every field is filled, so the only way to get here is a start date later than
                // the end date.
                invalidEntryIndex = 2;

                currInvalidColumn = DataGridViewDataCols.IntervPlanQuestDateRangeEnd;
            }

            if (invalidEntryIndex == 1)
            {
                columnsWithInvalidEntries.Add(currInvalidColumn);

                strSB.Append("The field '");
                strSB.Append(GetColumnHeaderText(currInvalidColumn, sessionInfo.IsIntervPlansSessionInfo));
                strSB.Append("' cannot be empty!");
            }
            else if (invalidEntryIndex == 2)
            {
                // For a reversed date range the start column is the one flagged, although the
                // message names both dates.
                columnsWithInvalidEntries.Add(DataGridViewDataCols.IntervPlanQuestDateRangeStart);

                strSB.Append("The date '");
                strSB.Append(GetColumnHeaderText(DataGridViewDataCols.IntervPlanQuestDateRangeStart, sessionInfo.IsIntervPlansSessionInfo));
                strSB.Append("' cannot be greater than the date '");
                strSB.Append(GetColumnHeaderText(DataGridViewDataCols.IntervPlanQuestDateRangeEnd, sessionInfo.IsIntervPlansSessionInfo));
                strSB.Append("'");
            }
                
            if (columnsWithInvalidEntries != null)
            {
                errorMessage = strSB.ToString();

                CustomMessageBox.Show(errorMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the row only if it is not yet in the database and, when runOnlyIfRowDirty is true,
        /// only if it has been changed. rowHasInvalidData is true only when validation failed; a
        /// failed database save leaves it false. After any attempt that passes validation, a new
        /// empty row is appended.
        /// </summary>
        private void ValidateRowAndSaveIfNeeded(int rowIndex, out bool rowHasInvalidData, bool runOnlyIfRowDirty)
        {
            rowHasInvalidData = false;
          
            IntervPlanQuestSessionInfo intervPlanQuestSessionInfo = _sessionsDataSource[rowIndex];
            
            string errorMessage;
            List<DataGridViewDataCols> columnsWithInvalidEntriesTEMP = null;

            DataGridViewRow dataRow = this.dataGridView_ListOfSessions.Rows[rowIndex];

            // Saved rows are never validated or saved again, which also keeps RowValidating from
            // blocking navigation away from them.
            if (intervPlanQuestSessionInfo.SessionExistsInDB ||
                (runOnlyIfRowDirty && !intervPlanQuestSessionInfo.IsDirty))
            {
                return;
            }

            // Validate the request entries

            if (SessionInfoFieldsAreValid(
                    new IntervPlanQuestSessionInfo(_intervPlanQuestSessionManager)
                    {
                        Description = (String)dataRow.Cells[(int)DataGridViewDataCols.Description].Value,
                        WorksiteId = (long?)dataRow.Cells[(int)DataGridViewDataCols.WorksiteId].Value,
                        IntervPlanQuestDateRangeStart = (DateTime?)dataRow.Cells[(int)DataGridViewDataCols.IntervPlanQuestDateRangeStart].Value,
                        IntervPlanQuestDateRangeEnd = (DateTime?)dataRow.Cells[(int)DataGridViewDataCols.IntervPlanQuestDateRangeEnd].Value,
                        Status = (PlanQuestSessionStatus)dataRow.Cells[(int)DataGridViewDataCols.Status].Value
                    }, out errorMessage, out columnsWithInvalidEntriesTEMP))
            {
                // Entries look fine
            }
            else
            {
                // The row stays unsaved and a caller such as RowValidating uses this flag to keep
                // the user on the row.
                rowHasInvalidData = true;

                return;
            }

            // Only save if all data looks legit

            bool sessionSent = false;
            
            if (!intervPlanQuestSessionInfo.SessionExistsInDB)
            {
                // The manager works on a single current session, so it is pointed at this row
                // before the plans or questionnaires are loaded and saved.
                _intervPlanQuestSessionManager.SessionInfo = intervPlanQuestSessionInfo;

                // Load the corresponding plans/quests

                bool okayResult = IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(_intervPlanQuestSessionManager, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.ActivePlanQuestsOnly);

                // The save runs only after the active plans or questionnaires have loaded; if
                // either step fails, the failure branch below runs.
                if (okayResult && IntervPlanQuestSessionDao.SaveIntervPlansQuestSessionInfoState(_intervPlanQuestSessionManager))
                {
                    // Add a copy at the end, then remove the original

                    sessionSent = true;

                    intervPlanQuestSessionInfo.SessionExistsInDB = true;
                    
                    // Removing and adding back the same item moves it to the end of the list,
                    // ahead of the empty row appended below.
                    _sessionsDataSource.RemoveAt(rowIndex);
                    _sessionsDataSource.Add(intervPlanQuestSessionInfo);
                }
            }
            
            if (sessionSent)
            {
                CustomMessageBox.Show("Intervention plans set was successfully saved to a database!", "Database operation result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                CustomMessageBox.Show("Failed to create intervention plans set!", "Database operation result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
                // The data provided was wrong

                _sessionsDataSource.CancelNew(rowIndex);
            }

            // Runs after both success and failure, so the list again ends with an empty row for
            // the next entry.
            _sessionsDataSource.AddNew();

            dataGridView_ListOfSessions.Invalidate();
        }

        /// <summary>
        /// Fires when the user tries to leave a row. Only changed, unsaved rows are checked and
        /// saved; cancelling the event on invalid data keeps the current cell on that row.
        /// </summary>
        private void dataGridView_ListOfIntervPlanSessions_RowValidating(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            if (!this.DataGridViewEventShouldBeProcessed(e.RowIndex))
            {
                return;
            }

            bool rowHasInvalidData;

            ValidateRowAndSaveIfNeeded(e.RowIndex, out rowHasInvalidData, true);

            if (rowHasInvalidData)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancelling edits for rows that exist in the database makes saved sessions read-only in
        /// the grid.
        /// </summary>
        private void dataGridView_ListOfIntervPlanSessions_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!this.DataGridViewEventShouldBeProcessed(e.RowIndex, e.ColumnIndex))
            {
                return;
            }

            IntervPlanQuestSessionInfo intervPlanSessionInfo = _sessionsDataSource[e.RowIndex];

            if (intervPlanSessionInfo.SessionExistsInDB)
            {
                e.Cancel = true;
            }
        }

         /// <summary>
         /// Handles only the two button columns, looked up through _sessionsListCols; clicks on
         /// data cells fall through with no action.
         /// </summary>
         private void dataGridView_ListOfIntervPlanSessions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.DataGridViewEventShouldBeProcessed(e.RowIndex, e.ColumnIndex))
            {
                return;
            }
            
            IntervPlanQuestSessionInfo intervPlanSessionInfo = _sessionsDataSource[e.RowIndex];
            DataGridViewRow dataRow = dataGridView_ListOfSessions.Rows[e.RowIndex];

            if (_sessionsListCols[e.ColumnIndex] is DataGridViewButtonCols)
            {
                // Buttons

                DataGridViewButtonCols buttonCol = (DataGridViewButtonCols)_sessionsListCols[e.ColumnIndex];

                if (buttonCol == DataGridViewButtonCols.SendRequests)
                {
                    if (intervPlanSessionInfo.SessionExistsInDB)
                    {
                        // Sending works on a saved session: the manager is pointed at the clicked
                        // row and passed to the form that configures and sends its plans or
                        // questionnaires.
                        _intervPlanQuestSessionManager.SessionInfo = intervPlanSessionInfo;

                        ConfigureIntervPlansQuestInSessionForm.OpenConfigureIntervPlansQuestInSessionFormForSending(_intervPlanQuestSessionManager);
                        return;
                    }
                    else
                    {
                        if (buttonCol == DataGridViewButtonCols.SendRequests)
                        {
                            bool rowHasInvalidData;

                            // Send on an unsaved row saves it instead, ignoring the dirty flag so
                            // that even an unchanged row gets validated and shows its error
                            // message.
                            ValidateRowAndSaveIfNeeded(e.RowIndex, out rowHasInvalidData, false);
                        }
                    }
                }
                else if (buttonCol == DataGridViewButtonCols.Delete)
                {
                    if (!intervPlanSessionInfo.SessionExistsInDB)
                    {
                        // Not in database we cannot delete it

                        return;
                    }
                    
                    // Lower-case singular name of the request type, used in both the confirmation
                    // text and the result message.
                    string sessionText = SessionRequestsTexts.GetText(_intervPlanQuestSessionManager.SessionRequestsType, HelperFunctions.TextFormat.LongSingleLow, true, false);
                    
                    DialogResult dlgResult = CustomMessageBox.Show(string.Format("Are you sure you want to delete the selected {0}?", sessionText), string.Format("Deleting {0}", sessionText), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dlgResult != DialogResult.Yes)
                    {
                        // Cancel

                        return;
                    }
                    
                    // The row leaves the list only after the DAO reports a successful delete; on
                    // failure the list is left unchanged.
                    if (IntervPlanQuestSessionDao.DeleteIntervPlansQuestSession(intervPlanSessionInfo))
                    {
                        this._sessionsDataSource.RemoveAt(e.RowIndex);

                        CustomMessageBox.Show(string.Format("Successfully deleted the {0}!", sessionText), "Records deleted", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the text from HelperFunctions.EnumToString. When that text holds the
        /// "[Plan/Quest]" token, as the Description attributes of the two date-range members do,
        /// the token becomes "Plan" for plan sessions or "Questionnaire" otherwise, for example
        /// "Questionnaire Creation Date To".
        /// </summary>
        public static string GetColumnHeaderText(DataGridViewDataCols dataGridViewDataCol, bool isIntervPlansSession)
        {
            String strCol = HelperFunctions.EnumToString(dataGridViewDataCol);

            if (dataGridViewDataCol == DataGridViewDataCols.IntervPlanQuestDateRangeStart || dataGridViewDataCol == DataGridViewDataCols.IntervPlanQuestDateRangeEnd)
            {
                strCol = strCol.Replace("[Plan/Quest]", isIntervPlansSession ? "Plan" : "Questionnaire");
            }

            return strCol;
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the static Worksite.Worksites collection once the dialog closes;
        /// InitControlsAtRuntime calls WorksitesDAO.LoadWorksites again each time the form is
        /// built.
        /// </summary>
        private void ListOfSessionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
           SPIROLA_Lib.Worksite.Worksite.Worksites.Clear();
        }

        private void button_Worksites_Click(object sender, EventArgs e)
        {
            // Passes this form as a worksite list user so the worksites form can call
            // WorksitesModified after changes.
            WorksitesForm.OpenWorksitesForm(false, new WorksitesForm.IWorksitesListUser[] { this });
        }

        private void button_SendRequestsInstallPackage_Click(object sender, EventArgs e)
        {
            // The installer path is resolved against the folder of the running executable, not the
            // current working directory.
            string installerPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SyroLia\\SyroLia_Setup_V2.0.msi");
            
            HelperFunctions.OpenFileFolder(installerPath, true);
        }

        /// <summary>
        /// Only repaints the grid so the worksite combobox cells redraw; the session list itself is
        /// not reloaded.
        /// </summary>
        void WorksitesForm.IWorksitesListUser.WorksitesModified()
        {
            // Changes were made to the worksites, so we update the grid display

            dataGridView_ListOfSessions.Invalidate();
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both captions start with the [Replaced_Text] token, and the grid's
        /// CellBeginEdit, CellClick, CellLeave and RowValidating events are wired here to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_ListOfSessions = new Base_Lib.UserControls.NorvovikGroupBox();
            this.dataGridView_ListOfSessions = new Base_Lib.UserControls.GridViews.NorvovikDataGridView_DEPRICATED();
            this.button_Worksites = new Base_Lib.UserControls.NorvovikButton();
            this.button_Exit = new Base_Lib.UserControls.NorvovikButton();
            this.button_SendRequestsInstallPackage = new Base_Lib.UserControls.NorvovikButton();
            this.groupBox_ListOfSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ListOfSessions)).BeginInit();
            this.SuspendLayout();

            
            // 
            // groupBox_ListOfSessions
            // 
            this.groupBox_ListOfSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ListOfSessions.Controls.Add(this.button_SendRequestsInstallPackage);
            this.groupBox_ListOfSessions.Controls.Add(this.button_Worksites);
            this.groupBox_ListOfSessions.Controls.Add(this.dataGridView_ListOfSessions);
            this.groupBox_ListOfSessions.Location = new System.Drawing.Point(5, 5);
            this.groupBox_ListOfSessions.Name = "groupBox_ListOfSessions";
            this.groupBox_ListOfSessions.Size = new System.Drawing.Size(880, 271);
            this.groupBox_ListOfSessions.TabIndex = 1;
            this.groupBox_ListOfSessions.TabStop = false;
            this.groupBox_ListOfSessions.Text = "List of [Replaced_Text]";

            // 
            // dataGridView_ListOfSessions
            // 
            this.dataGridView_ListOfSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_ListOfSessions.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.dataGridView_ListOfSessions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ListOfSessions.Location = new System.Drawing.Point(6, 55);
            this.dataGridView_ListOfSessions.Name = "dataGridView_ListOfSessions";
            this.dataGridView_ListOfSessions.Size = new System.Drawing.Size(868, 210);
            this.dataGridView_ListOfSessions.TabIndex = 1;
            this.dataGridView_ListOfSessions.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_ListOfIntervPlanSessions_CellBeginEdit);
            this.dataGridView_ListOfSessions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ListOfIntervPlanSessions_CellClick);
            this.dataGridView_ListOfSessions.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_ListOfIntervPlanSessions_CellLeave);
            this.dataGridView_ListOfSessions.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_ListOfIntervPlanSessions_RowValidating);

            // 
            // button_Worksites
            // 
            this.button_Worksites.Location = new System.Drawing.Point(6, 21);
            this.button_Worksites.Name = "button_Worksites";
            this.button_Worksites.Size = new System.Drawing.Size(109, 30);
            this.button_Worksites.TabIndex = 2;
            this.button_Worksites.Text = "Worksites";
            this.button_Worksites.Click += new System.EventHandler(this.button_Worksites_Click);

            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(775, 282);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(109, 30);
            this.button_Exit.TabIndex = 3;
            this.button_Exit.Text = "Exit";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);

            // 
            // button_SendRequestsInstallPackage
            // 
            this.button_SendRequestsInstallPackage.Location = new System.Drawing.Point(121, 21);
            this.button_SendRequestsInstallPackage.Name = "button_SendRequestsInstallPackage";
            this.button_SendRequestsInstallPackage.Size = new System.Drawing.Size(298, 30);
            this.button_SendRequestsInstallPackage.TabIndex = 3;
            this.button_SendRequestsInstallPackage.Text = "Send SyroLia Installer";
            this.button_SendRequestsInstallPackage.Click += new System.EventHandler(this.button_SendRequestsInstallPackage_Click);

            // 
            // ListOfSessionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 316);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.groupBox_ListOfSessions);
            this.MinimumSize = new System.Drawing.Size(600, 200);
            this.Name = "ListOfSessionsForm";
            this.Text = "List of [Replaced_Text]";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ListOfSessionsForm_FormClosed);
            this.groupBox_ListOfSessions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ListOfSessions)).EndInit();
            this.ResumeLayout(false);

        }

        private SpirolaGroupBox groupBox_ListOfSessions;
        /// <summary>
        /// The bound session grid; its columns are not defined here but added at runtime by
        /// InitControlsAtRuntime.
        /// </summary>
        private SpirolaDataGridView_DEPRICATED dataGridView_ListOfSessions;
        private SpirolaButton button_Worksites;
        private SpirolaButton button_Exit;
        private SpirolaButton button_SendRequestsInstallPackage;
        /// <summary>
        /// Container that Dispose releases, if the designer created one.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
