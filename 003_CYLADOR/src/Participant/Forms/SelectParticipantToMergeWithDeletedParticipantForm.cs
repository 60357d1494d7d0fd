/*
 * Shows a modal dialog, during the deletion of a participant, that lets the user pick the
 * participant who receives the deleted one's related records. The static opener stores the
 * candidate list and the deleted participant, shows the form, and passes the confirmed choice out,
 * or null after Cancel or a plain close. On Load the grid is filled, and row 0 always holds the
 * deleted participant: it is painted red, labelled "This participant will be deleted" and cannot
 * be selected. Rows 1 onward are the other candidates. _currentlySelectedRowIndex tracks the
 * chosen row, and RowStateChanged moves the "Data will be transferred" comment to whichever row is
 * selected. Clicking an Id cell opens that participant's details.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.UserControls.GridViews;
using Base_Lib.UserControls;

using SPIROLA_Lib;
using SPIROLA_Lib.Participant;
using SPIROLA_Lib.Participant.BOL;

namespace CYLADOR.Participant.Forms
{
    public partial class SelectParticipantToMergeWithDeletedParticipantForm : FormBase
    {
        protected ParticipantInfoBasic _deletedParticipant;
        /// <summary>
        /// Stays null unless Ok is pressed with a row other than row 0 selected.
        /// </summary>
        protected ParticipantInfoBasic _participantToMergeDeletedParticipantWith;
        /// <summary>
        /// May include the deleted participant itself, which is filtered out by reference when the
        /// grid is filled.
        /// </summary>
        protected IList<ParticipantInfoBasic> _participantsWithSimilarId;
        /// <summary>
        /// Starts at 1, the first row after the deleted participant's row, and that row is selected
        /// when the grid is filled.
        /// </summary>
        protected int _currentlySelectedRowIndex = 1;
        /// <summary>
        /// Bound as the grid's DataSource, so a grid row index is also an index into this list, and
        /// the handlers rely on that.
        /// </summary>
        protected ParticipantsGridViewDataSource _participantsWithSimilarIdDataSource = new ParticipantsGridViewDataSource();
        /// <summary>
        /// Stays -1 until InitControlsAtRuntime finds the Comments column; it is used to repaint
        /// only that cell.
        /// </summary>
        protected int _commentsColIndex = -1;
        /// <summary>
        /// Set only after the DataSource is assigned, so that RowStateChanged ignores the events
        /// raised while the grid is binding.
        /// </summary>
        protected bool _gridViewIsReady = false;

        /// <summary>
        /// Only stores the arguments; the grid is built later, in the Load handler.
        /// </summary>
        protected SelectParticipantToMergeWithDeletedParticipantForm(IList<ParticipantInfoBasic> participantsWithSimilarId,
                                                                                                                 ParticipantInfoBasic deletedParticipant)
        {
            InitializeComponent();
            _deletedParticipant = deletedParticipant;
            _participantsWithSimilarId = participantsWithSimilarId;
        }

        protected void InitControlsAtRuntime()
        {
            // Comments is in the column list, so the scan below finds its position.
            participantsGridView.InitializeDataGridView(ViewModifyParticipantOptions.ViewParticipant,
                                                                    true,
                                                                    new ParticipantsGridView.ColumnNames[] {
                                                                    ParticipantsGridView.ColumnNames.Id_Company,
                                                                    ParticipantsGridView.ColumnNames.FirstName,
                                                                    ParticipantsGridView.ColumnNames.MiddleName,
                                                                    ParticipantsGridView.ColumnNames.LastName,
                                                                    ParticipantsGridView.ColumnNames.DateOfBirth,
                                                                    ParticipantsGridView.ColumnNames.Comments });

            DataGridViewColumn commentsCol = null;
            // GetColumnAt maps a grid position to a column name, and the first match is kept.
            for (int c = 0; c < participantsGridView.Columns.Count; ++c)
            {
                if (participantsGridView.GetColumnAt(c) == ParticipantsGridView.ColumnNames.Comments)
                {
                    _commentsColIndex = c;
                    commentsCol = participantsGridView.Columns[c];
                    break;
                }
            }
            // Sizes the Comments column to fit its full text on one line, without wrapping.
            commentsCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            commentsCol.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // Added before the others, so it becomes row 0, which CellFormatting paints red and
            // RowStateChanged refuses to select.
            ParticipantInfoDataSourceObj participantInfoDataSourceObjDelete = new ParticipantInfoDataSourceObj(_deletedParticipant, participantsGridView);
            participantInfoDataSourceObjDelete.Comments = "This participant will be deleted";
            _participantsWithSimilarIdDataSource.Add(participantInfoDataSourceObjDelete);

            foreach (ParticipantInfoBasic pi in _participantsWithSimilarId)
            {
                // Compares by reference. For example, the list [A, D, B] with D being deleted
                // gives the rows D, A, B.
                if (pi != _deletedParticipant)
                    _participantsWithSimilarIdDataSource.Add(new ParticipantInfoDataSourceObj(pi, participantsGridView));
            }
            participantsGridView.DataSource = _participantsWithSimilarIdDataSource;
            // Set before SelectRow so that selecting row 1 goes through RowStateChanged and writes
            // the transfer comment on that row.
            _gridViewIsReady = true;
            participantsGridView.SelectRow(_currentlySelectedRowIndex);
        }

        public static void OpenSelectParticipantToMergeWithDeletedParticipantForm(IList<ParticipantInfoBasic> participantsWithSimilarId,
                                                                                                                           ParticipantInfoBasic deletedParticipant, 
                                                                                                                           out ParticipantInfoBasic participantToMergeDeletedParticipantWith)
        {
            SelectParticipantToMergeWithDeletedParticipantForm f = new SelectParticipantToMergeWithDeletedParticipantForm(participantsWithSimilarId, deletedParticipant);
            f.ShowDialog();
            // Reads the field after ShowDialog returns, so the value reflects how the dialog was
            // closed.
            participantToMergeDeletedParticipantWith = f._participantToMergeDeletedParticipantWith;
        }

        protected override bool ShouldHideOpeningForm
        {
            get
            {
                return false;
            }
        }


        #region Event Handlers

        private void SelectParticipantToMergeWithDeletedParticipantForm_Load(object sender, EventArgs e)
        {
            InitControlsAtRuntime();
        }

        private void button_SelectParticpant_Click(object sender, EventArgs e)
        {
            // With no selection, or with only row 0 selected, Ok does nothing and the form stays
            // open.
            if (participantsGridView.SelectedRows.Count == 0 || participantsGridView.SelectedRows[0].Index == 0)
                return;
            // Uses the grid row index directly as the data source index.
            _participantToMergeDeletedParticipantWith = _participantsWithSimilarIdDataSource[participantsGridView.SelectedRows[0].Index].ParticipantInfo;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void participantsGridView_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Skips events before the grid is ready, rows with a negative index, and events while
            // the grid still has fewer rows than the source, as happens during binding.
            if (!_gridViewIsReady || e.Row.Index < 0 || participantsGridView.Rows.Count < _participantsWithSimilarIdDataSource.Count)
                return;
            // Only selection changes are handled; deselection events fall through.
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                if (e.Row.Index == 0)   // disable selecting the row for the participant to be deleted (first row)
                {
                    // Moves the selection back to the last valid row. For example, clicking row 0
                    // while row 2 is chosen selects row 2 again and leaves the comments unchanged.
                    participantsGridView.SelectRow(_currentlySelectedRowIndex);
                    return;
                }

                //Removing comments from previously selected
                _participantsWithSimilarIdDataSource[_currentlySelectedRowIndex].Comments = string.Empty;
                // Repaints only the Comments cell so that the cleared text shows at once.
                participantsGridView.InvalidateCell(_commentsColIndex, _currentlySelectedRowIndex);

                // For example, moving from row 1 to row 3 clears row 1's comment, and row 3 then
                // gets the transfer text.
                _currentlySelectedRowIndex = e.Row.Index;

                _participantsWithSimilarIdDataSource[_currentlySelectedRowIndex].Comments = string.Empty;
                _participantsWithSimilarIdDataSource[_currentlySelectedRowIndex].Comments = "Data will be transferred to this participant  ";
                participantsGridView.InvalidateCell(_commentsColIndex, _currentlySelectedRowIndex);
            }
        }

        private void participantsGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void participantsGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report an index of -1, so they are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            ParticipantsGridView.ColumnNames colname = participantsGridView.GetColumnAt(e.ColumnIndex);
            if (colname == ParticipantsGridView.ColumnNames.Id_Company)
            {
                // Only the Id column opens the details form, and it does so for any row, including
                // row 0.
                CreateModifyParticipantForm.OpenParticipantDetailsForm(_participantsWithSimilarIdDataSource[e.RowIndex].ParticipantInfo);
            }
        }

        /// <summary>
        /// Runs for every cell as it is painted; rows other than 0 keep the grid's default style.
        /// </summary>
        private void participantsGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // 1) set back color for the first row with the row of the participant to be deleted to red (this row will be always the first)
            if (e.RowIndex == 0)
                e.CellStyle.BackColor = Color.Red;
        }

        #endregion

    }

}
