/*
 * Shows a session's plans or questionnaires in a read-only grid bound to the session manager's
 * data table, with a participant link and a remove button on each row. InitControlsAtRuntime
 * stores the session manager and builds the columns, so it must be called first.
 * LoadSessionIntervPlansQuest then calls the DAO, takes the manager's table, and adds a
 * participant-ID column. It fills that column by matching InterventionId against the session
 * database's Intervention and Participants tables, then binds the table. Clicking Remove deletes
 * the row from that shared table. Clicking a participant raises ParticipantIdClickedEvent on the
 * nested grid with the row and ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Base_Lib.DB;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL.Session;

namespace SPIROLA_Lib.Intervention.Forms.Session
{
    /// <summary>
    /// A click on the participant of a plan/questionnaire in a session's list.
    /// </summary>
    public class IntervPlanQuestGridEventArgs : EventArgs
    {
        public IntervPlanQuestGridEventArgs(DataRow intervPlanQuestRow, string participantId_Company)
        {
            IntervPlanQuestRow = intervPlanQuestRow;
            ParticipantId_Company = participantId_Company;
        }

        public DataRow IntervPlanQuestRow { get; private set; }
        public string ParticipantId_Company { get; private set; }
    }

    /// <summary>
    /// The list of a session's plans/questionnaires (the session manager's
    /// IntervPlansQuestGridViewDataSource): each row is sent with the request, or received back,
    /// unless the user removes it from the list.
    /// </summary>
    public class SessionPlansQuestControl : UserControl
    {
        public enum Mode
        {
            ConfigurationOrAssessment
        }

        public class SessionPlansQuestGridView : DataGridView
        {
            public delegate void ParticipantIdClicked(Object sender, IntervPlanQuestGridEventArgs e);
            public event ParticipantIdClicked ParticipantIdClickedEvent;

            /// <summary>
            /// Raised only by the control's click handler. The null check skips the call when no
            /// handler is attached.
            /// </summary>
            internal void OnParticipantIdClicked(IntervPlanQuestGridEventArgs e)
            {
                if (ParticipantIdClickedEvent != null)
                    ParticipantIdClickedEvent(this, e);
            }
        }

        const string PARTICIPANT_COLUMN = "ParticipantId_Company";
        const string REMOVE_COLUMN = "Remove";

        AbstrIntervPlanQuestSessionManager _sessionManager;
        SessionPlansQuestGridView _gridView;

        public SessionPlansQuestControl()
        {
            _gridView = new SessionPlansQuestGridView();
            _gridView.Dock = DockStyle.Fill;
            // ReadOnly blocks cell editing only. Link and button cells still raise
            // CellContentClick, which carries the remove and participant actions.
            _gridView.ReadOnly = true;
            _gridView.AllowUserToAddRows = false;
            _gridView.AllowUserToDeleteRows = false;
            _gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With automatic columns off, the grid shows only the columns built in
            // InitControlsAtRuntime, each bound to a table column by DataPropertyName.
            _gridView.AutoGenerateColumns = false;
            _gridView.CellContentClick += new DataGridViewCellEventHandler(GridView_CellContentClick);
            Controls.Add(_gridView);
        }

        public SessionPlansQuestGridView SessionIntervPlansQuestGridView
        {
            get { return _gridView; }
        }

        /// <summary>
        /// Plan sessions show Id, DateCreated and DateCompleted. Questionnaire sessions show
        /// QuestionnaireId and DateAdded instead, with no completion date.
        /// </summary>
        public void InitControlsAtRuntime(AbstrIntervPlanQuestSessionManager sessionManager, Mode mode)
        {
            _sessionManager = sessionManager;
            bool plans = sessionManager.IsIntervPlansSessionManager;
            _gridView.Columns.Clear();
            _gridView.Columns.Add(new DataGridViewLinkColumn { Name = PARTICIPANT_COLUMN, DataPropertyName = PARTICIPANT_COLUMN, HeaderText = "Participant ID" });
            AddTextColumn(plans ? "Id" : "QuestionnaireId", plans ? "Plan ID" : "Questionnaire ID");
            AddTextColumn(plans ? "DateCreated" : "DateAdded", "Date Created");
            AddTextColumn("DateLastModified", "Date Modified");
            if (plans)
                AddTextColumn("DateCompleted", "Date Completed");
            // The button column is not bound to the table. UseColumnTextForButtonValue puts the
            // text Remove on every row's button.
            _gridView.Columns.Add(new DataGridViewButtonColumn { Name = REMOVE_COLUMN, HeaderText = REMOVE_COLUMN, Text = REMOVE_COLUMN, UseColumnTextForButtonValue = true });
        }

        void AddTextColumn(string dataPropertyName, string headerText)
        {
            _gridView.Columns.Add(new DataGridViewTextBoxColumn { Name = dataPropertyName, DataPropertyName = dataPropertyName, HeaderText = headerText });
        }

        /// <summary>
        /// Loads the session's plans/questionnaires (from its database: the admin DB or a received
        /// request file) with their participants' IDs, and shows them.
        /// </summary>
        public bool LoadSessionIntervPlansQuest(bool showErrorMessage)
        {
            if (!IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(_sessionManager, showErrorMessage, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.AllIntervPlansQuest))
                return false;

            DataTable plansQuest = _sessionManager.IntervPlansQuestGridViewDataSource;
            DataTable participants = HelperDBFunctions.GetDataTable(_sessionManager.SessionDBConnectionOptions, SpirolaDBConnection.DatabaseType.OtherAdminDB, CommandType.Text,
                "SELECT Intervention.InterventionId, Participants.ParticipantId_Company FROM Intervention INNER JOIN Participants ON Intervention.ParticipantId = Participants.ParticipantId_Spirola");
            // The column is added only when missing, so loading again does not add it a second
            // time, which DataTable would reject as a duplicate name.
            if (!plansQuest.Columns.Contains(PARTICIPANT_COLUMN))
                plansQuest.Columns.Add(PARTICIPANT_COLUMN, typeof(string));
            foreach (DataRow row in plansQuest.Rows)
            {
                // The participant cell stays empty for rows without an InterventionId, and for all
                // rows when the participants query returned no table. The click handler ignores
                // empty cells.
                if (participants == null || row.IsNull("InterventionId"))
                    continue;
                foreach (DataRow participant in participants.Rows)
                {
                    // Both IDs are compared as text, so an integer 7 in one table matches "7" in
                    // the other. Every participant row is checked, and the last match sets the
                    // value.
                    if (participant["InterventionId"].ToString() == row["InterventionId"].ToString())
                        row[PARTICIPANT_COLUMN] = participant[PARTICIPANT_COLUMN].ToString().Trim();
                }
            }
            _gridView.DataSource = plansQuest;
            return true;
        }

        /// <summary>
        /// The plans/questionnaires left in the list (those sent or received).
        /// </summary>
        public int GetNumOfSelectedPlansQuest()
        {
            // Returns 0 before InitControlsAtRuntime has set a session manager, or while the
            // manager has no table.
            DataTable plansQuest = _sessionManager == null ? null : _sessionManager.IntervPlansQuestGridViewDataSource;
            return plansQuest == null ? 0 : plansQuest.Rows.Count;
        }

        void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with a row index of -1, so they are ignored here.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataRow row = ((DataRowView)_gridView.Rows[e.RowIndex].DataBoundItem).Row;
            string columnName = _gridView.Columns[e.ColumnIndex].Name;
            if (columnName == REMOVE_COLUMN)
                row.Table.Rows.Remove(row);
            else if (columnName == PARTICIPANT_COLUMN && !row.IsNull(PARTICIPANT_COLUMN))
                _gridView.OnParticipantIdClicked(new IntervPlanQuestGridEventArgs(row, (string)row[PARTICIPANT_COLUMN]));
        }
    }
}
