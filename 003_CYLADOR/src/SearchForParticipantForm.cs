/*
 * Lets the user narrow the current participant list by ID and name fragments and pick one
 * participant to select in the main form. The constructor builds a string-only DataTable with one
 * column per ColumnNames member and binds it to the grid. Find Participant refills that same table
 * from SpirolaForm's SpirometryDBInfo, and entering a grid row stores that row's ID in
 * _selectedParticipantID. Apply then hands the stored ID to the main form's SelectParticipantById,
 * so a row must be entered before Apply does anything.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYLADOR.Library;
using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using System.ComponentModel;

namespace CYLADOR
{
    public partial class SearchForParticipantForm : UserControls.FormBase
    {
        #region "Data members"

        /// <summary>
        /// Each member's integer value is both its column position in the table and its index into
        /// the row array built in LoadFilteredParticipants, so reordering members moves columns and
        /// row values together.
        /// </summary>
        private enum ColumnNames
        {
            [Description("Id")]           ID,
            [Description("Last Name")]    Last_Name,
            [Description("Middle Initial")]   Middle_Initial,
            [Description("First Name")]   First_Name,
            [Description("Sex")]            SEX,
            [Description("Race")]           RACE
        };

        /// <summary>
        /// Stays null until a grid row is entered, and is reset to null for a negative row index.
        /// </summary>
        protected string _selectedParticipantID;
        /// <summary>
        /// This is the same table bound as the grid's DataSource, so LoadFilteredParticipants
        /// (through DataSource) and RowEnter (through this field) work on one object.
        /// </summary>
        protected DataTable _filteredParticipsDataTable;

        #endregion

        #region "Constructor"

        public SearchForParticipantForm()
        {
            InitializeComponent();

            InitControlsAtRuntime();
        }

        #endregion

        #region "Helper Functions"

        private void InitControlsAtRuntime()
        {
            Settings.ControlStyles.ApplyGeneralStyleToDataGridView(dataGridViewParticipants, Settings.ControlStyles.DefaultDataGridViewStyles, DataGridViewTriState.True, false);

            dataGridViewParticipants.AutoGenerateColumns = true;
            dataGridViewParticipants.AllowUserToAddRows = false;
            dataGridViewParticipants.AllowUserToDeleteRows = false;
            dataGridViewParticipants.EditMode = DataGridViewEditMode.EditProgrammatically;

            // add columns
            _filteredParticipsDataTable = new DataTable("Participants");
            // Enum.GetValues yields members in ascending value order, so column i matches the
            // member whose value is i, and column 0 is the ID column.
            foreach (ColumnNames columnName in Enum.GetValues(typeof(ColumnNames)))
            {

                DataColumn column = new DataColumn(HelperFunctions.EnumToString(columnName), typeof(string));
                _filteredParticipsDataTable.Columns.Add(column);
            }

            dataGridViewParticipants.DataSource = _filteredParticipsDataTable;
            for (int i = 0; i < dataGridViewParticipants.Columns.Count; i++)
            {
                dataGridViewParticipants.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        protected void LoadFilteredParticipants()
        {
            // Filters are trimmed and uppercased, and both sides are uppercased before Contains,
            // so matching is a case-insensitive substring test; for example "sm" keeps a last name
            // of "Smith".
            string filterByID = (textBoxID.Text == null) ? String.Empty : textBoxID.Text.Trim().ToUpper();
            string filterByFirstName = (textBoxFirstName.Text == null) ? String.Empty : textBoxFirstName.Text.Trim().ToUpper();
            string filterByLastName = (textBoxLastName.Text == null) ? String.Empty : textBoxLastName.Text.Trim().ToUpper();
            string filterByMiddleName = (textBoxMiddleName.Text == null) ? String.Empty : textBoxMiddleName.Text.Trim().ToUpper();

            SpirolaForm spirolaFormInst = SpirolaForm.GetInstance();
            SpirometryDBInfo SpirometryDBData = spirolaFormInst.SpirometryDBInfo;
            int numOfParticipants = SpirometryDBData.NumOfParticipants_Curr;

            DataTable participantsDataTable = (DataTable)dataGridViewParticipants.DataSource;
            // Clearing first means each search replaces the previous results instead of appending
            // to them; the bound grid refreshes from the table.
            participantsDataTable.Rows.Clear();

            for (int i = 0; i < numOfParticipants; i++)
            {
                ParticipantInfo participant = SpirometryDBData.GetParticipantInfoFromCurrPartsAt(i);

                // Each non-empty filter must match, so the filters combine with AND; an empty
                // filter places no restriction on its field.
                if ((filterByID != string.Empty) && !participant.Id.ToUpper().Contains(filterByID))
                    continue;
                // A null name passes only when its filter is empty; with any non-empty filter that
                // participant is skipped.
                if ((filterByFirstName != string.Empty) && 
                    ((participant.FirstName == null) || !participant.FirstName.ToUpper().Contains(filterByFirstName)))
                    continue;
                if ((filterByLastName != string.Empty) && 
                    ((participant.LastName == null) || !participant.LastName.ToUpper().Contains(filterByLastName)))
                    continue;
                if ((filterByMiddleName != string.Empty) &&
                    ((participant.MiddleName == null) || !participant.MiddleName.ToUpper().Contains(filterByMiddleName)))
                    continue;

                // The array length equals the six table columns and is filled by ColumnNames
                // index.
                int numOfItems = participantsDataTable.Columns.Count;
                object[] dataRowItems = new object[numOfItems];
                dataRowItems[(int)ColumnNames.ID] = participant.Id;
                dataRowItems[(int)ColumnNames.Last_Name] = participant.LastName;
                dataRowItems[(int)ColumnNames.Middle_Initial] = participant.MiddleName;
                dataRowItems[(int)ColumnNames.First_Name] = participant.FirstName;

                // Pass 0 fills the SEX cell and pass 1 the RACE cell, each stored as the string
                // from EnumToString.
                for (int j = 0; j < 2; j++)
                {
                    object sexOrRaceEnumAsString;
                    ColumnNames columnName;

                    if (j == 0)
                    {
                        columnName = ColumnNames.SEX;
                        sexOrRaceEnumAsString = HelperFunctions.EnumToString(participant.ParticipantSex);
                    }
                    else
                    {
                        columnName = ColumnNames.RACE;
                        sexOrRaceEnumAsString = HelperFunctions.EnumToString(participant.ParticipantRace);
                    }

                    dataRowItems[(int)columnName] = sexOrRaceEnumAsString;
                }

                // add the row to the data-table
                participantsDataTable.Rows.Add(dataRowItems);
            }
        }

        #endregion
 
        #region "Event Handlers for the controls"

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // With no row entered the click is ignored and the form stays open.
            if (_selectedParticipantID == null)
                return;

            // get a handle to the main form
            SpirolaForm spirolaFormInst = SpirolaForm.GetInstance();

            spirolaFormInst.SelectParticipantById(_selectedParticipantID);
        }

        private void buttonFindParticipant_Click(object sender, EventArgs e)
        {
            // read filter options and load & apply the appropriate data-table as the data source of the data grid view
            LoadFilteredParticipants();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // just close this dlg with no results returned
            Close();
        }

        private void dataGridViewParticipants_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)     //entering a ROW stores the row's id so that other controls can access it
            {
                // Column 0 holds the ID, and e.RowIndex is used directly as a table row index.
                _selectedParticipantID = _filteredParticipsDataTable.Rows[e.RowIndex][0].ToString();
            }
            else
            {
                _selectedParticipantID = null;
            }
        }

        private void dataGridViewParticipants_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row numbers in the row headers are drawn by the shared helper using the same default
            // grid styles applied at start-up.
            HelperFunctions.DrawRowNumOnDataGridViewRowPostPaint(dataGridViewParticipants, Settings.ControlStyles.DefaultDataGridViewStyles, e);
        }

        #endregion
    }
}
