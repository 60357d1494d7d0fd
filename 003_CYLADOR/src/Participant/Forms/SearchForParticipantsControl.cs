using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Base_Lib;
using Base_Lib.UserControls;
using Base_Lib.UserControls.GridViews;
using SpirolaPagedGridViewWrapper = Base_Lib.UserControls.GridViews.NorvovikPagedGridViewWrapper;

namespace CYLADOR.Participant.Forms
{
    public partial class SearchForParticipantsControl : UserControl
    {
        /// <summary>
        /// Signature of the callback passed to InitSearchForParticipantsControl. It is subscribed
        /// to ParticipantAddedUpdatedDeletedEvent and called at the end of
        /// OnParticipantInfoCreatedModified, after each insert, update or delete has been applied
        /// to the grid.
        /// </summary>
        public delegate void ParticipantAddedUpdatedDeleted(ParticipantAddedUpdatedDeletedEventArgs e);
        /// <summary>
        /// Protected, so outside code can only subscribe through the last argument of the init
        /// method.
        /// </summary>
        protected event ParticipantAddedUpdatedDeleted ParticipantAddedUpdatedDeletedEvent;
        /// <summary>
        /// Handler signature for SelectedParticipantsChangedEvent, which the
        /// SelectedParticipantInfo setter raises.
        /// </summary>
        public delegate void SelectedParticipantsChangedDelegate(SelectedParticipantsChangedEventArgs e);

        /// <summary>
        /// Kind of change passed to OnParticipantInfoCreatedModified. It decides whether a row is
        /// appended, moved into place or removed.
        /// </summary>
        public enum ParticipantModifyOperType
        {
            Insert,
            Update,
            Delete
        }

        /// <summary>
        /// Read-only payload of ParticipantAddedUpdatedDeletedEvent: the operation plus the
        /// participant before and after it.
        /// </summary>
        public class ParticipantAddedUpdatedDeletedEventArgs : EventArgs
        {
            protected ParticipantModifyOperType _participantModifyOperType;
            protected SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic _participantInfo_Old;
            protected SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic _participantInfo_New;
            /// <summary>
            /// For Insert the old value is null, because button_CreateNewParticipant_Click passes
            /// null. For Delete the old and new values are the same deleted object. For an Update
            /// that splits into a new participant, New is a copy rather than the object that was
            /// edited.
            /// </summary>
            public ParticipantAddedUpdatedDeletedEventArgs(ParticipantModifyOperType participantModifyOperType,
                SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo_Old,
                SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfo_New)
            {
                _participantModifyOperType = participantModifyOperType;
                _participantInfo_Old = participantInfo_Old;
                _participantInfo_New = participantInfo_New;
            }

            public ParticipantModifyOperType ParticipantModifyOperType
            {
                get { return _participantModifyOperType; }
            }

            public SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic ParticipantInfo_Old
            {
                get { return _participantInfo_Old; }
            }

            public SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic ParticipantInfo_New
            {
                get { return _participantInfo_New; }
            }
        }

        /// <summary>
        /// Payload of SelectedParticipantsChangedEvent. The participant is null when the selection
        /// is cleared, for example at the start of every LoadFilteredParticipants call.
        /// </summary>
        public class SelectedParticipantsChangedEventArgs : EventArgs
        {
            protected SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic _selectedParticipantInfo;
            public SelectedParticipantsChangedEventArgs(SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic selectedParticipantInfo)
            {
                _selectedParticipantInfo = selectedParticipantInfo;
            }

            public SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic SelectedParticipantInfo
            {
                get { return this._selectedParticipantInfo; }
                // Protected setter. The control builds a new instance for every change instead of
                // reusing one.
                protected set { this._selectedParticipantInfo = value; }
            }
        }

        /// <summary>
        /// List supplied by the host. When an edit changes which person a participant is,
        /// OnParticipantInfoCreatedModified looks up the stored record with the old company ID
        /// here.
        /// </summary>
        protected SpirometryData.ParticipantsList _participantsInSpirometryDB;
        /// <summary>
        /// Passed to the admin-DB query. In CreateAndEditAnyParticipant mode it is a separate list
        /// copied from _participantsInSpirometryDB; in every other mode it is the same object.
        /// </summary>
        protected SPIROLA_Lib.Participant.BOL.IParticipantInfosCollection _participantsInSpirometryDB_Cloned;

        /// <summary>
        /// May be supplied by the host. When it is null and all participants are displayed, the
        /// first LoadFilteredParticipants call creates it and keeps it, so later loads reuse it
        /// without querying again.
        /// </summary>
        protected SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> _allLoadedParticipants; //participants loaded from Spirola database (if DB is present), then from Admin database
        /// <summary>
        /// Exposes the shared list so a host can pass it to another instance of this control
        /// through the six-argument init method and skip reloading.
        /// </summary>
        public SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> AllLoadedParticipants
        {
            get { return _allLoadedParticipants; }
        }

        /// <summary>
        /// Participant to select after the first load. It is matched by Id_Spirola and cleared at
        /// the end of LoadFilteredParticipants, so it applies to one load only.
        /// </summary>
        protected SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic _initiallySelectedParticipant;
        /// <summary>
        /// Backing field of SelectedParticipantInfo. Always assign through the property so that
        /// subscribers hear of changes.
        /// </summary>
        protected SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic _selectedParticipantInfo;
        public event SelectedParticipantsChangedDelegate SelectedParticipantsChangedEvent;

        /// <summary>
        /// When false, the duplicate-ID check box and its label are removed, and participants are
        /// loaded by calling the load delegate directly instead of through the async task manager.
        /// </summary>
        protected bool _searchAdminDB;
        protected SPIROLA_Lib.Participant.ViewModifyParticipantOptions _viewModifyParticipantOptions;

        /// <summary>
        /// Rows of the grid: one ParticipantInfoDataSourceObj per participant, kept at the same
        /// index as in the loaded list. The paged wrapper shows one page of it at a time.
        /// </summary>
        protected ParticipantsGridViewDataSource _participantsGridViewDataSource = new ParticipantsGridViewDataSource();

        protected ParticipantsGridView _participantsGridView;

        /// <summary>
        /// Set while the data source is built or modified, so that
        /// ParticipantsGridView_CellFormatting doesn't read rows by index in the middle of the
        /// change.
        /// </summary>
        protected bool _tempDisableEvents;

        protected bool _allParticipantsLoaded;

        /// <summary>
        /// True only in CreateAndEditAnyParticipant mode. Then the grid lists every participant and
        /// Find only moves the selection; in other modes Find reloads a filtered set.
        /// </summary>
        protected bool _alwaysDisplayAllParticipants;
        public bool AlwaysDisplayAllParticipants
        {
            get { return this._alwaysDisplayAllParticipants; }
        }


        /// <summary>
        /// Builds only the designer controls. The grid view, its data source and all search state
        /// are set up by InitSearchForParticipantsControl, so that method must run before the
        /// control is shown.
        /// </summary>
        public SearchForParticipantsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Variant without a preloaded list. _allLoadedParticipants starts as null and is filled on
        /// the first load when all participants are displayed.
        /// </summary>
        public void InitSearchForParticipantsControl(SpirometryData.ParticipantsList participantsInSpirometryDB,
            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic initiallySelectedParticipant, 
            SPIROLA_Lib.Participant.ViewModifyParticipantOptions viewModifyParticipantOptions, bool searchAdminDB,
            ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted)
        {
            InitSearchForParticipantsControl(participantsInSpirometryDB, null, initiallySelectedParticipant, viewModifyParticipantOptions, searchAdminDB, participantAddedUpdatedDeleted);
        }

        /// <summary>
        /// Stores the inputs, adapts the visible controls to the options and wires the grid and
        /// paging. The Load handler fills the grid only if this method has already set
        /// _alwaysDisplayAllParticipants, so the call must come before the control loads.
        /// </summary>
        public void InitSearchForParticipantsControl(SpirometryData.ParticipantsList participantsInSpirometryDB,
            SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> allLoadedParticipants,
            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic initiallySelectedParticipant,
            SPIROLA_Lib.Participant.ViewModifyParticipantOptions viewModifyParticipantOptions, bool searchAdminDB,
            ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted)
        {
            _participantsInSpirometryDB = participantsInSpirometryDB;
            _allLoadedParticipants = allLoadedParticipants;

            _initiallySelectedParticipant = initiallySelectedParticipant;
            _viewModifyParticipantOptions = viewModifyParticipantOptions;
            _searchAdminDB = searchAdminDB;

            // A null callback is allowed; the change event then has no subscriber unless a
            // subclass adds one.
            if (participantAddedUpdatedDeleted != null)
            {
                this.ParticipantAddedUpdatedDeletedEvent += participantAddedUpdatedDeleted;
            }

            // Only this mode allows editing. The spirometry list is copied into a new list of the
            // same capacity and numeric-ID flag, so the admin query works on a separate list while
            // _participantsInSpirometryDB keeps the stored records.
            if (this._viewModifyParticipantOptions == SPIROLA_Lib.Participant.ViewModifyParticipantOptions.CreateAndEditAnyParticipant)
            {
                _alwaysDisplayAllParticipants = true;
                _participantsInSpirometryDB_Cloned = new SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic>
                    (false, _participantsInSpirometryDB.Capacity, _participantsInSpirometryDB.AllIDsAreNumeric);
                _participantsInSpirometryDB.CopyTo(_participantsInSpirometryDB_Cloned);
            }
            else
            {
                _alwaysDisplayAllParticipants = false;
                _participantsInSpirometryDB_Cloned = _participantsInSpirometryDB;
                // In other modes participants can't be created, so the button is removed from its
                // group box rather than disabled.
                this.button_CreateNewParticipant.Parent.Controls.Remove(this.button_CreateNewParticipant);
            }

            // The duplicate-ID filter applies only to admin-DB results, so without that database
            // its controls are removed.
            if (!_searchAdminDB)
            {
                this.checkBox_ShowOnlyParticipantsWithDuplicateIds.Parent.Controls.Remove(this.checkBox_ShowOnlyParticipantsWithDuplicateIds);
                this.label_ShowOnlyParticipantsWithDuplicateIds.Parent.Controls.Remove(this.label_ShowOnlyParticipantsWithDuplicateIds);
            }

            // Pauses cell formatting while the grid view is created, wired and bound to the
            // wrapper.
            _tempDisableEvents = true;
            
            _participantsGridView = new ParticipantsGridView();
            // The formatting handler is attached before InitializeDataGridView, so it is already
            // in place when the columns are created.
            _participantsGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(ParticipantsGridView_CellFormatting);
            _participantsGridView.InitializeDataGridView(_viewModifyParticipantOptions, searchAdminDB);

            _participantsGridView.RowEnter += new DataGridViewCellEventHandler(participantsGridView_RowEnter);
            _participantsGridView.CellClick += new DataGridViewCellEventHandler(participantsGridView_CellClick);

            // The flags pick the controls the wrapper shows: total record count, page combo box
            // and previous/next buttons. The two delegates build the status texts. Record indices
            // are zero-based, hence the +1: indices 0 and 99 display as "Participants: 1 to 100".
            this.pagedGridViewWrapper.Init(_participantsGridView, false, 100,
                SpirolaPagedGridViewWrapper.PagedGridViewControls.TotalNumOfRecordsText | SpirolaPagedGridViewWrapper.PagedGridViewControls.PagesCombobox
                | SpirolaPagedGridViewWrapper.PagedGridViewControls.GoToPrevNextPage,
                null,
                delegate(int numOfFoundRecords)
                {
                    return string.Format("Number of found participants: {0}", numOfFoundRecords);
                },
                (firstRecordIndOnPage, lastRecordIndOnPage) => string.Format("Participants: {0} to {1}", firstRecordIndOnPage + 1, lastRecordIndOnPage + 1));

            // The same data source object is kept for the control's lifetime.
            // LoadFilteredParticipants clears and refills it instead of replacing it.
            this.pagedGridViewWrapper.DataSource = _participantsGridViewDataSource;


            _tempDisableEvents = false;

            // In display-all mode the text boxes are still empty here, so Find starts disabled.
            SetFindParticipantButtonEnabledState();
        }

        /// <summary>
        /// Selection exposed to the host. Only the grid's row events and LoadFilteredParticipants
        /// set it.
        /// </summary>
        public SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic SelectedParticipantInfo
        {
            get { return _selectedParticipantInfo; }
            protected set
            {
                // Reference comparison: entering the same row again raises nothing, and null is a
                // valid value meaning no selection.
                if (value != this._selectedParticipantInfo)
                {
                    this._selectedParticipantInfo = value;

                    if (SelectedParticipantsChangedEvent != null)
                    {
                        SelectedParticipantsChangedEventArgs selParticipantsChangedEvent = new SelectedParticipantsChangedEventArgs(SelectedParticipantInfo);
                        SelectedParticipantsChangedEvent(selParticipantsChangedEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Colors yellow every cell of a row whose company ID equals, ignoring case, the ID of the
        /// row just before or just after it in the whole data source, not only on the current page.
        /// Only neighbours are compared, so duplicates are marked only when equal IDs sit next to
        /// each other: rows with IDs "A1", "a1", "B2" mark the first two.
        /// </summary>
        protected void ParticipantsGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this.pagedGridViewWrapper.GridViewDataSoureSet && e.RowIndex >= 0 && e.ColumnIndex >= 0
                && !_tempDisableEvents)
            {
                // Converts the row index on the current page into an index in the full data
                // source.
                int rowIndexInDS = this.pagedGridViewWrapper.GetAbsoluteRecornNum(e.RowIndex);
                ParticipantInfoDataSourceObj colorPartInfoObj = (pagedGridViewWrapper.DataSource[rowIndexInDS]) as ParticipantInfoDataSourceObj;

                // Last valid index, used as the bound for the comparison with the next row.
                int lastRecond = pagedGridViewWrapper.DataSource.Count - 1;

                if ((rowIndexInDS > 0 && string.Compare(colorPartInfoObj.ParticipantInfo.Id_Company, _participantsGridViewDataSource[(rowIndexInDS - 1)].ParticipantInfo.Id_Company, true) == 0)
                    || (rowIndexInDS < lastRecond && string.Compare(colorPartInfoObj.ParticipantInfo.Id_Company, _participantsGridViewDataSource[(rowIndexInDS + 1)].ParticipantInfo.Id_Company, true) == 0))
                {
                    e.CellStyle.BackColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Finds a participant in _allLoadedParticipants that has the same company ID but a
        /// different Id_Spirola, that ParticipantInfosRelateToSamePerson accepts in its non-strict
        /// form, and that exists in one of the requested databases. Returns the first such
        /// participant and its index in the loaded list, or null and -1.
        /// </summary>
        protected SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic FindParticipantInfoSimilarTo(SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic matchedParticipantInfo, bool searchSpirolaDB, bool searchAdminDB,
            out int indexOfSmilarParticipant)
        {
            indexOfSmilarParticipant = -1;

            //First search already loaded participants
            int indOfFirstParticipantWithMatchedId;
            // Returns the block of participants sharing this ID and the index of its first
            // element; a negative index means no participant has the ID.
            IList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> participantsWithMatchedId = _allLoadedParticipants.FindParticipantInfosWithId(matchedParticipantInfo.Id_Company, out indOfFirstParticipantWithMatchedId); 

            if (indOfFirstParticipantWithMatchedId >= 0)
            {
                for (int ind = 0, indCount = participantsWithMatchedId.Count; ind < indCount; ind++)
                {
                    SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic similarParticipant = participantsWithMatchedId[ind];

                    // Skips the participant being matched, identified by its Spirola ID.
                    if (similarParticipant.Id_Spirola != matchedParticipantInfo.Id_Spirola)
                    {
                        bool firstNameEquals, middleNameEquals;
                        if (SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(matchedParticipantInfo, similarParticipant, false, out firstNameEquals, out middleNameEquals))
                        {
                            if ((searchSpirolaDB && similarParticipant.ExistsInSpirometryDB) || (searchAdminDB && similarParticipant.IsSynchronizedWithAdminDB))
                            {
                                // Index in the whole list = start of the block + position inside
                                // it. Callers also use it as an index into the grid data source,
                                // which relies on both lists holding the same participants in the
                                // same order.
                                indexOfSmilarParticipant = indOfFirstParticipantWithMatchedId + ind;
                                return similarParticipant;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Applies a finished insert, update or delete to the grid data source and to
        /// _allLoadedParticipants, moves the changed row to its comparer position, rebinds and
        /// selects it, then raises the change event. modifiedParticipant is passed by ref because
        /// the update branch can swap it for a copy. modifiedPartIndInCurrPage is a row index on
        /// the current page; for Insert it is ignored, and the create button passes -1.
        /// </summary>
        protected void OnParticipantInfoCreatedModified(ParticipantModifyOperType participantModifyOperType, ref SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic modifiedParticipant,
            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantInfoOld, int modifiedPartIndInCurrPage)
        {            
            // Insert starts at the end of the data source, its current Count. Update and Delete
            // convert the page row into an absolute index.
            int modifiedPartInd = participantModifyOperType == ParticipantModifyOperType.Insert ? this._participantsGridViewDataSource.Count : pagedGridViewWrapper.GetAbsoluteRecornNum(modifiedPartIndInCurrPage);
            // Keeps the original position, because modifiedPartInd may be redirected below while
            // the old row may still need removing.
            int modifiedPartRelIndex = modifiedPartInd;

            IList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> allLoadedParticipants = _allLoadedParticipants;
            // Pause cell formatting until both lists are consistent again.
            _tempDisableEvents = true;

            ParticipantInfoDataSourceObj modifiedParticipantDSObj = new ParticipantInfoDataSourceObj(modifiedParticipant, this._participantsGridView);
            bool participantModifyRelatesToAnother = false;
            bool participantInfoHasBeenReplaced = false;
            if (participantModifyOperType == ParticipantModifyOperType.Insert || participantModifyOperType == ParticipantModifyOperType.Update)
            {
                //if participant is being updated to a participant that already exists in db, the remaining similar participant should be overwritten with participant exists in db - this will be done before we search for similar participants in the other DB (where records would be deleted)
                if (participantModifyOperType == ParticipantModifyOperType.Update && participantInfoOld.ExistsInSpirometryDB)
                {
                    int ind;
                    bool firstNameEquals, middleNameEquals;
                    SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic currParticipantWithOldId = _participantsInSpirometryDB.FindFirstParticipantInfoWithId(participantInfoOld.Id_Company, out ind);
                    if (currParticipantWithOldId != null && SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(
                            currParticipantWithOldId, participantInfoOld, false, out firstNameEquals, out middleNameEquals) 
                            //if participant is being updated to exactly same participant (which could be in the db or offline, then no anonymization should be performed - it would be locally confusing as the updated participant info is not stored anywhere
                        && !SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(
                            currParticipantWithOldId, modifiedParticipant, false, out firstNameEquals, out middleNameEquals))
                    {
                        // Case handled here: the old values matched the spirometry-DB record with
                        // the old ID, but the new values describe a different person. The existing
                        // row goes back to the stored record and is flagged as present in that
                        // database. The edited values become a new participant, not in that
                        // database, appended at the end.
                        participantModifyRelatesToAnother = true;

                        // Copy of the edited values with the same two IDs. It becomes the
                        // participant that is added and reported to subscribers.
                        SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic modifiedIfyParticipant_AllBlank = new SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic(modifiedParticipant.Id_Company, modifiedParticipant.Id_Spirola);
                        modifiedIfyParticipant_AllBlank.CopyParticipantInfoFrom(modifiedParticipant);
                        modifiedIfyParticipant_AllBlank.ExistsInSpirometryDB = false;

                        // Overwrites the edited object in place, so the row that already holds it
                        // shows the stored record again.
                        modifiedParticipant.CopyParticipantInfoFrom(currParticipantWithOldId);
                        modifiedParticipant.ExistsInSpirometryDB = true;

                        modifiedParticipant = modifiedIfyParticipant_AllBlank;
                        
                        // The copy will be appended by the Add branch further down, so its
                        // starting position is the current end of the data source.
                        modifiedPartInd = this._participantsGridViewDataSource.Count;

                        modifiedParticipantDSObj = new ParticipantInfoDataSourceObj(modifiedParticipant, this._participantsGridView);
                    }
                }

                int indexOfSmilarParticipant = -1;
                // Searches only participants that exist in the spirometry DB (Spirola flag true,
                // admin flag false).
                SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic similarParticipant = FindParticipantInfoSimilarTo(modifiedParticipant, true, false, out indexOfSmilarParticipant);
                // A matching participant that isn't synchronized with the admin DB takes the place
                // of the modified one. Its row is reused, and the add and move steps below are
                // skipped.
                if (similarParticipant != null && !similarParticipant.IsSynchronizedWithAdminDB)
                {
                    participantInfoHasBeenReplaced = true;

                    bool firstNameEquals, middleNameEquals;
                    bool participantInfosAreSimilar = SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(
                            modifiedParticipant, similarParticipant, true, out firstNameEquals, out middleNameEquals);

                    //the participant is probably merged to spirola database as the IDs are quite unique
                    modifiedPartInd = indexOfSmilarParticipant;
                    // Redirects to the matching row so the selection and rebinding at the end show
                    // it.
                    modifiedParticipantDSObj = this._participantsGridViewDataSource[modifiedPartInd];

                    //if before the participant was used in administrative db, remove it, because it is not valid any more
                    if (participantModifyOperType == ParticipantModifyOperType.Update && !participantModifyRelatesToAnother)
                    {
                        // For a plain update, the edited row at its original position is dropped
                        // from both lists, leaving only the matched row. modifiedPartRelIndex
                        // holds that position from before the redirect.
                        this._allLoadedParticipants.Remove(this._participantsGridViewDataSource[modifiedPartRelIndex].ParticipantInfo);
                        this._participantsGridViewDataSource.RemoveAt(modifiedPartRelIndex);
                    }
                }
            }

            //modified participant is complete similar to the record found in database  => so no operation  is needed in data source!
            //otherwise, do the appropriate operation (add new record to data source, replace previous record in data source or delete record from data source)
            if (!participantInfoHasBeenReplaced)
            {
                // Appends the row for an Insert and for a copy split off by the update branch. A
                // plain Update edited its object in place, so nothing is added.
                if (participantModifyOperType == ParticipantModifyOperType.Insert || participantModifyRelatesToAnother)
                {
                    this._participantsGridViewDataSource.Add(modifiedParticipantDSObj);
                    allLoadedParticipants.Add(modifiedParticipantDSObj.ParticipantInfo);
                }
                else if (participantModifyOperType == ParticipantModifyOperType.Delete)
                {
                    // Removes the row at its absolute index and the object from the loaded list.
                    // The decrement points the later selection at the row before the deleted one:
                    // deleting index 5 selects 4, and deleting index 0 gives -1.
                    this._participantsGridViewDataSource.RemoveAt(modifiedPartInd);
                    this._allLoadedParticipants.Remove(modifiedParticipant);
                    modifiedPartInd--;
                }
            }

            if (participantModifyOperType != ParticipantModifyOperType.Delete && !participantInfoHasBeenReplaced)
            {
                //place the modified participant on a new place, if modifed id participant is modified (that will most probably happen at some moment)
                int participantsCount = this._participantsGridViewDataSource.Count;
                int indBetweenDirectionOfScanning = 0;  //-1 - descending order, 1 - ascending order, 0 - not known
                int indNextToScan = 0;
                int indFinalPositionOfModifiedParticipant = modifiedPartInd;

                // First compares with the previous row. If the modified participant sorts before
                // it, the row must move toward index 0.
                if (modifiedPartInd > 0)
                {
                    indNextToScan = modifiedPartInd - 1;
                    SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic prevParticipant = this._participantsGridViewDataSource[indNextToScan].ParticipantInfo;
                    if (SPIROLA_Lib.Participant.BOL.ParticipantsComparer.Comparer.Compare(modifiedParticipant, prevParticipant) < 0)
                    {
                        indBetweenDirectionOfScanning = -1;
                    }
                }
                // Only if the row isn't moving up is the next row checked. Sorting after it means
                // the row must move toward the end.
                if (indBetweenDirectionOfScanning == 0 && modifiedPartInd < participantsCount - 1)
                {
                    indNextToScan = modifiedPartInd + 1;
                    SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic nextParticipant = this._participantsGridViewDataSource[indNextToScan].ParticipantInfo;
                    if (SPIROLA_Lib.Participant.BOL.ParticipantsComparer.Comparer.Compare(modifiedParticipant, nextParticipant) > 0)
                    {
                        indBetweenDirectionOfScanning = 1;
                    }
                }

                // Walks in the chosen direction while the participant still sorts before each row
                // (moving up) or after it (moving down); the last row passed is the target.
                // Example, with the comparer ordering A before B, C and D: rows B, C, D, A with A
                // at index 3 gives direction -1, and the target runs 2, 1, 0. A is then removed
                // from 3 and inserted at 0.
                if (indBetweenDirectionOfScanning != 0)
                {
                    indFinalPositionOfModifiedParticipant = indNextToScan;
                    indNextToScan = indNextToScan + indBetweenDirectionOfScanning;
                    while (indNextToScan >= 0 && indNextToScan < participantsCount)
                    {
                        SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic currParticipant = this._participantsGridViewDataSource[indNextToScan].ParticipantInfo;
                        int compareRes = SPIROLA_Lib.Participant.BOL.ParticipantsComparer.Comparer.Compare(modifiedParticipant, currParticipant);

                        if ((indBetweenDirectionOfScanning == -1 && compareRes >= 0) || (indBetweenDirectionOfScanning == 1 && compareRes <= 0))
                        {
                            break;
                        }

                        indFinalPositionOfModifiedParticipant = indNextToScan;
                        indNextToScan = indNextToScan + indBetweenDirectionOfScanning;
                    }

                    // Both lists are changed at the same indices, which keeps them aligned.
                    // Removal shifts later rows back by one, so inserting at the target found
                    // before removal lands correctly in both directions: Z, B, C with Z at index 0
                    // gets target 2, removal leaves B, C, and inserting at 2 gives B, C, Z.
                    this._participantsGridViewDataSource.RemoveAt(modifiedPartInd);
                    allLoadedParticipants.RemoveAt(modifiedPartInd);
                    this._participantsGridViewDataSource.Insert(indFinalPositionOfModifiedParticipant, modifiedParticipantDSObj);
                    allLoadedParticipants.Insert(indFinalPositionOfModifiedParticipant, modifiedParticipantDSObj.ParticipantInfo);
                    modifiedPartInd = indFinalPositionOfModifiedParticipant;
                }
            }

            // With the duplicate filter on, the data source is a filtered subset, so it is rebuilt
            // from the loaded list instead of selecting the row by index.
            if (((CheckBox)this.checkBox_ShowOnlyParticipantsWithDuplicateIds).Checked)
            {
                LoadFilteredParticipants(true, true);
            }
            else
            {
                // Otherwise shows the page that holds the changed row and selects that row.
                int pageOfRecord = this.pagedGridViewWrapper.GetPageOfRow(modifiedPartInd);
                this.pagedGridViewWrapper.DataBind(pageOfRecord);
                this.pagedGridViewWrapper.SelectRow(modifiedPartInd);
            }
            _tempDisableEvents = false;
            // Repaint so the duplicate highlighting is recomputed now that formatting is enabled
            // again.
            this.pagedGridViewWrapper.GridView.Invalidate();

            // Subscribers receive the final participant, which may be the copy made in the update
            // branch.
            if (ParticipantAddedUpdatedDeletedEvent != null)
            {
                ParticipantAddedUpdatedDeletedEventArgs participantAddedUpdatedDeleteEventArgs = 
                    new ParticipantAddedUpdatedDeletedEventArgs(participantModifyOperType, participantInfoOld, modifiedParticipant);
                ParticipantAddedUpdatedDeletedEvent(participantAddedUpdatedDeleteEventArgs);
            }
        }

        /// <summary>
        /// Rebuilds the grid rows and/or selects a row that matches the search text. ignoreFilter
        /// skips reading the text boxes, and populateGridViewDataSource reloads the rows. In
        /// filtered mode the rows are always reloaded and the filter goes to the admin query. In
        /// display-all mode the full list is reused, and the filter only decides which row gets
        /// selected.
        /// </summary>
        protected void LoadFilteredParticipants(bool ignoreFilter, bool populateGridViewDataSource)
        {
            // Clears the selection first, so subscribers are told of null whenever something was
            // selected.
            this.SelectedParticipantInfo = null;

            bool showOnlyParticipantsWithMatchedIDs = this.checkBox_ShowOnlyParticipantsWithDuplicateIds.Checked;

            SPIROLA_Lib.Participant.DAL.ParticipantInfoDao.ParticipantInfoFilter filter = new SPIROLA_Lib.Participant.DAL.ParticipantInfoDao.ParticipantInfoFilter();

            // Outside display-all mode the query applies the filter, so the rows must always be
            // reloaded.
            if (!_alwaysDisplayAllParticipants)
            {
                populateGridViewDataSource = true;
            }

            if (!ignoreFilter)
            {
                filter.IdCompany = textBox_ID.Text.Trim();
                filter.FirstName = textBox_FirstName.Text.Trim();
                filter.LastName = textBox_LastName.Text.Trim();
                filter.MiddleName = textBox_MiddleName.Text.Trim();
                // The same filter object also goes to ParticipantShouldBeSelected below, so the
                // query and the row selection use the same settings.
                filter.IncludeRecordsWithMissingColValues = false;
                filter.GetOnlyExactMaches = false;

                // All four boxes blank after trimming counts as no filter.
                if (string.IsNullOrEmpty(filter.IdCompany) && string.IsNullOrEmpty(filter.FirstName) && string.IsNullOrEmpty(filter.LastName) && string.IsNullOrEmpty(filter.MiddleName))
                {
                    ignoreFilter = true;
                }
            }

            if (populateGridViewDataSource)
            {
                #region Populate grid view data source

                // These stay null in display-all mode or with an empty filter, so the query then
                // gets no ID or name values.
                string idCompany_Filter = null;
                string firstName_Filter = null;
                string lastName_Filter = null;
                string middleName_Filter = null;
                if (!ignoreFilter && !_alwaysDisplayAllParticipants)
                {
                    idCompany_Filter = filter.IdCompany;
                    firstName_Filter = filter.FirstName;
                    lastName_Filter = filter.LastName;
                    middleName_Filter = filter.MiddleName;
                }

                // The wrapper is detached while the rows are cleared and refilled, then attached
                // again and bound at the end of this region.
                pagedGridViewWrapper.DataSource = null;
                this._participantsGridViewDataSource.Clear();

                bool participantsAreLoaded = false;
                SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> loadedParticipants;
                // Display-all mode reuses _allLoadedParticipants once it exists, so the database
                // is queried only on the first load. Filtered mode always queries into a fresh
                // list with an initial capacity of 5000.
                if (_alwaysDisplayAllParticipants)
                {
                    if (_allLoadedParticipants == null)
                    {
                        _allLoadedParticipants = new SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic>(false, 5000, false);
                    }
                    else
                    {
                        participantsAreLoaded = true;
                    }
                    loadedParticipants = _allLoadedParticipants;
                }
                else
                {
                    loadedParticipants = new SPIROLA_Lib.Participant.BOL.ParticipantInfosList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic>(false, 5000, false);
                }

                

                if (!participantsAreLoaded)
                {
                    Base_Lib.AsyncTasks.TaskDelegate loadParticipants = null;

                    // The delegate writes the query's success flag into participantsAreLoaded and
                    // the participants into loadedParticipants, both captured from this method.
                    loadParticipants = delegate(object[] args)
                    {
                        participantsAreLoaded = SPIROLA_Lib.Participant.DAL.ParticipantInfoDao.FindParticipantInfosInAdminDB(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType,
                                    null, idCompany_Filter, firstName_Filter, lastName_Filter, middleName_Filter,
                                    null, _searchAdminDB, filter.GetOnlyExactMaches, filter.IncludeRecordsWithMissingColValues, 
                                    _participantsInSpirometryDB_Cloned, loadedParticipants, null);
                    };

                    // Admin-DB searches run the delegate as a load/save task started on the async
                    // task manager. Otherwise the delegate is called directly with an empty
                    // argument array.
                    if (_searchAdminDB)
                    {
                        Base_Lib.AsyncTasks.TaskHandler loadParticipantsTaskHandler = Base_Lib.AsyncTasks.TaskHandler.CreateSimpleTaskHandler(Base_Lib.AsyncTasks.TaskType.LoadSave, "Loading particpants",
                            false, loadParticipants, null);
                        Base_Lib.AsyncTasks.AsyncTasksManager.AsyncTasksManagerInstance.StartTask(loadParticipantsTaskHandler);
                    }
                    else
                    {
                        loadParticipants(new object[0]);
                    }
                }

                // Rows are added only when the query reported success or the list had already been
                // loaded.
                if (participantsAreLoaded)
                {
                    ParticipantsGridView participantsGridView = pagedGridViewWrapper.GridView as ParticipantsGridView;

                    SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic prevPartInfo = null;
                    int lastInd = loadedParticipants.Count - 1;
                    for (int ind = 0; ind <= lastInd; ind++)
                    {
                        SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic currPartInfo = loadedParticipants[ind];

                        // Duplicate mode keeps a participant only if its company ID equals,
                        // ignoring case, that of the participant before or after it in the loaded
                        // list. IDs 7, 8, 8, 9 keep only the two rows with ID 8.
                        if (showOnlyParticipantsWithMatchedIDs)
                        {
                            if ((prevPartInfo != null && string.Compare(currPartInfo.Id_Company, prevPartInfo.Id_Company, true) == 0)
                             || (ind < lastInd && string.Compare(currPartInfo.Id_Company, loadedParticipants[ind + 1].Id_Company, true) == 0))
                            {
                                this._participantsGridViewDataSource.Add(new ParticipantInfoDataSourceObj(currPartInfo, participantsGridView));
                            }
                            // Tracks the previous loaded participant whether or not it was kept,
                            // so comparisons use list neighbours, not kept rows.
                            prevPartInfo = currPartInfo;
                        }
                        else
                        {
                            this._participantsGridViewDataSource.Add(new ParticipantInfoDataSourceObj(currPartInfo, participantsGridView));
                        }
                    }
                }

                pagedGridViewWrapper.DataSource = _participantsGridViewDataSource;
                this.pagedGridViewWrapper.DataBind();
            #endregion
            }

            // Rows are selected only in display-all mode, and only for a real search or a pending
            // initial selection.
            if (_alwaysDisplayAllParticipants)
            {
                if (!ignoreFilter || _initiallySelectedParticipant != null)
                {
                    if (_participantsGridViewDataSource.Count > 0)
                    {
                        #region Find participant which should be selected

                        int participantsCount = _participantsGridViewDataSource.Count;
                        int currSelectedRowIndex = -1;
                        int currSelIndInDataSource = -1;

                        // A user search continues from the current selection, so repeated Find
                        // clicks move on to the next match.
                        if (_initiallySelectedParticipant == null && pagedGridViewWrapper.GridView.SelectedRows.Count > 0)
                        {
                            currSelectedRowIndex = pagedGridViewWrapper.GridView.SelectedRows[0].Index;
                            currSelIndInDataSource = pagedGridViewWrapper.GetAbsoluteRecornNum(currSelectedRowIndex);
                        }
                        else
                        {
                            currSelectedRowIndex = -1;
                        }

                        int indOfRowToBeSelected = -1;

                        // Scans in a circle starting after the selected row, or at 0 when nothing
                        // or the last row is selected. With 10 rows and row 3 selected, it checks
                        // 4 through 9, then 0 through 3.
                        int startSearchIndex = (currSelIndInDataSource == -1 || currSelIndInDataSource == _participantsGridViewDataSource.Count - 1) ? 0 : (currSelIndInDataSource + 1);
                        int currentParticipantInDataSource = startSearchIndex;

                        // With no initial participant the ID test compares against Int64.MinValue,
                        // and ParticipantShouldBeSelected decides the match.
                        long initiallySelectedParticipantID_SpirolaDB = _initiallySelectedParticipant == null ? Int64.MinValue : _initiallySelectedParticipant.Id_Spirola;
                        do
                        {
                            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic currParticipantInfo = _participantsGridViewDataSource[currentParticipantInDataSource].ParticipantInfo;
                            // With an initial participant the filter is ignored and rows match by
                            // Id_Spirola alone.
                            if ((_initiallySelectedParticipant == null && SPIROLA_Lib.Participant.DAL.ParticipantInfoDao.ParticipantShouldBeSelected(filter, currParticipantInfo)) 
                                || initiallySelectedParticipantID_SpirolaDB == currParticipantInfo.Id_Spirola)
                            {
                                indOfRowToBeSelected = currentParticipantInDataSource;
                                break;
                            }

                            if (currentParticipantInDataSource == participantsCount - 1)
                            {
                                currentParticipantInDataSource = 0;
                            }
                            else
                            {
                                currentParticipantInDataSource++;
                            }
                        } while (currentParticipantInDataSource != startSearchIndex);

                        #endregion

                        // When no row matches, a message is shown only for a user search, not when
                        // the initial participant is missing.
                        if (indOfRowToBeSelected >= 0)
                        {
                            pagedGridViewWrapper.SelectRow(indOfRowToBeSelected);
                        }
                        else if (_initiallySelectedParticipant == null)
                        {
                            CustomMessageBox.Show("No participant was found for the specified search criteria!", "No participant found...");
                        }
                    }
                }
            }

            // Refreshes the Find button. The initial selection is then dropped so it applies to
            // the first load only.
            SetFindParticipantButtonEnabledState();

            _initiallySelectedParticipant = null;
        }

        /// <summary>
        /// In filtered mode this reloads the rows; in display-all mode it only searches the rows
        /// already loaded.
        /// </summary>
        private void button_FindParticipant_Click(object sender, EventArgs e)
        {
            LoadFilteredParticipants(false, !_alwaysDisplayAllParticipants);
        }

        /// <summary>
        /// In filtered mode Find is always enabled, and an empty search queries without ID or name
        /// values. In display-all mode it needs at least one non-blank box, since an empty search
        /// there selects nothing.
        /// </summary>
        protected void SetFindParticipantButtonEnabledState()
        {
            if (!this._alwaysDisplayAllParticipants)
            {
                button_FindParticipant.Enabled = true;
            }
            else
            {
                if (!string.IsNullOrEmpty(textBox_ID.Text.Trim()) || !string.IsNullOrEmpty(textBox_FirstName.Text.Trim())
                    || !string.IsNullOrEmpty(textBox_LastName.Text.Trim()) || !string.IsNullOrEmpty(textBox_MiddleName.Text.Trim()))
                {
                    button_FindParticipant.Enabled = true;
                }
                else
                {
                    button_FindParticipant.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens the creation form. Only a confirmed creation is applied, as an Insert with no old
        /// value and no page row.
        /// </summary>
        private void button_CreateNewParticipant_Click(object sender, EventArgs e)
        {
            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic newParticipatInserted;
            CreateModifyParticipantForm createParticipantForm = CreateModifyParticipantForm.OpenCreateParticipantForm(out newParticipatInserted);
            if (createParticipantForm.DBOperationResult == CreateModifyParticipantForm.DBOperResult.ParticipantCreated)
            {
                OnParticipantInfoCreatedModified(ParticipantModifyOperType.Insert, ref newParticipatInserted, null, -1);
            }
        }

        /// <summary>
        /// Display-all mode fills the grid on load with no filter, which also selects
        /// _initiallySelectedParticipant if one was given. Filtered mode stays empty until Find is
        /// clicked.
        /// </summary>
        private void SearchForParticipantsControl_Load(object sender, EventArgs e)
        {
            if (_alwaysDisplayAllParticipants)
            {
                LoadFilteredParticipants(true, true);
            }
        }

        /// <summary>
        /// Row indices here are relative to the page, so the record is read from the current page's
        /// records. A negative index clears the selection.
        /// </summary>
        private void participantsGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                ParticipantInfoDataSourceObj partInfo = pagedGridViewWrapper.DataSource_CurrPageRecords[e.RowIndex] as ParticipantInfoDataSourceObj;
                this.SelectedParticipantInfo = partInfo.ParticipantInfo;
            }
            else
            {
                this.SelectedParticipantInfo = null;
            }
        }

        /// <summary>
        /// Only the company-ID column and the delete-button column react. Header clicks, which have
        /// negative indices, are ignored.
        /// </summary>
        private void participantsGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                ParticipantInfoDataSourceObj partInfo = pagedGridViewWrapper.DataSource_CurrPageRecords[e.RowIndex] as ParticipantInfoDataSourceObj;
                SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantClicked = partInfo.ParticipantInfo;
                ParticipantsGridView.ColumnNames columnClicked = _participantsGridView.GetColumnAt(e.ColumnIndex);

                if (columnClicked == ParticipantsGridView.ColumnNames.Id_Company
                    || columnClicked == ParticipantsGridView.ColumnNames.DeleteButton)
                {
                    if (columnClicked == ParticipantsGridView.ColumnNames.Id_Company)
                    {
                        if (_viewModifyParticipantOptions == SPIROLA_Lib.Participant.ViewModifyParticipantOptions.CreateAndEditAnyParticipant)
                        {
                            // Snapshot of the values before editing, since the form changes
                            // participantClicked through ref. It becomes the old value in the
                            // change event and the basis of the identity checks in
                            // OnParticipantInfoCreatedModified.
                            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantClicked_OriginalValues = new SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic(participantClicked.Id_Company, participantClicked.Id_Spirola);
                            participantClicked_OriginalValues.CopyParticipantInfoFrom(partInfo.ParticipantInfo);

                            CreateModifyParticipantForm modifyParticipant = CreateModifyParticipantForm.OpenModifyParticipantForm(true, ref participantClicked);
                            // A null form or any other result means nothing was saved, so the grid
                            // is left unchanged.
                            if (modifyParticipant != null && modifyParticipant.DBOperationResult == CreateModifyParticipantForm.DBOperResult.ParticipantModified)
                            {
                                OnParticipantInfoCreatedModified(ParticipantModifyOperType.Update, ref participantClicked, participantClicked_OriginalValues, e.RowIndex);
                                CustomMessageBox.Show("Participant was saved in administrative database!", "Participant saved...");
                            }
                        }
                        else if (_viewModifyParticipantOptions == SPIROLA_Lib.Participant.ViewModifyParticipantOptions.SeeInformationOnly)
                        {
                            // Read-only mode only shows the details. Other option values do
                            // nothing on this column.
                            CreateModifyParticipantForm.OpenParticipantDetailsForm(participantClicked);
                        }
                    }
                    else if (columnClicked == ParticipantsGridView.ColumnNames.DeleteButton && _viewModifyParticipantOptions == SPIROLA_Lib.Participant.ViewModifyParticipantOptions.CreateAndEditAnyParticipant)
                    {
                        // Only participants absent from the opened spirometry DB can be deleted.
                        if (!participantClicked.ExistsInSpirometryDB)
                        {
                            string deleteMessage = "Are you sure you want to delete the selected participant?";

                            DialogResult deleteMessageResult = DialogResult.None;

                            int indOfFirstParticipantWithMatchedId;
                            // Looks up other participants with the same company ID that could
                            // receive the deleted participant's related records.
                            IList<SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic> participantsWithSameId = this._allLoadedParticipants.FindParticipantInfosWithId(participantClicked.Id_Company, out indOfFirstParticipantWithMatchedId);
                            SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic participantToMergeWith = null;

                            // The clicked participant is itself among those found, so more than
                            // one means others exist. The user first confirms, then picks Yes to
                            // move the related records to another participant, No to delete
                            // everything, or Cancel.
                            if (participantsWithSameId.Count > 1)
                            {
                                deleteMessageResult = CustomMessageBox.Show(deleteMessage, "Deleting  participant...", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (deleteMessageResult != DialogResult.Yes)
                                {
                                    return;
                                }

                                StringBuilder sb_NextMessage = new StringBuilder(2000);
                                sb_NextMessage.Append("Spirola found other participants with ID '"); sb_NextMessage.Append(participantClicked.Id_Company); sb_NextMessage.Append("'.");
                                sb_NextMessage.Append(System.Environment.NewLine); sb_NextMessage.Append(
                                    "Do you want to assign the records related to participant being deleted (e.g., interventions, questionnaires) to some other participant with similar participant ID.");
                                sb_NextMessage.Append(System.Environment.NewLine); sb_NextMessage.Append(System.Environment.NewLine);
                                sb_NextMessage.Append("If you click 'Yes', the records related to participant will be assigned to some other participant with similar ID (you will select "
                                    + "participant in the window that opens next). Afterwards, the participant will be deleted!"); sb_NextMessage.Append(System.Environment.NewLine);
                                sb_NextMessage.Append("If you click 'No', the participant and all related records will be deleted!"); sb_NextMessage.Append(System.Environment.NewLine);
                                sb_NextMessage.Append("If you click 'Cancel', the participant will not be deleted!");
                                deleteMessageResult = CustomMessageBox.Show(sb_NextMessage.ToString(), "Deleting  participant...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                if (deleteMessageResult == DialogResult.Cancel)
                                {
                                    return;
                                }

                                if (deleteMessageResult == DialogResult.Yes)
                                {
                                    // The form picks the participant to merge with; null means the
                                    // user cancelled.
                                    SelectParticipantToMergeWithDeletedParticipantForm.OpenSelectParticipantToMergeWithDeletedParticipantForm(
                                        participantsWithSameId, participantClicked, out participantToMergeWith);

                                    if (participantToMergeWith == null)
                                    {
                                        CustomMessageBox.Show("The delete participant operation was canceled", "Operation canceled...");
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                deleteMessageResult = CustomMessageBox.Show("Are you sure you want to delete the selected participant?"
                                    + System.Environment.NewLine + "If you click Yes, all the questionnaires and interventions related to the participant will be deleted as well!",
                                    "Deleting  participant...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                if (deleteMessageResult != DialogResult.Yes)
                                {
                                    return;
                                }
                            }


                            // participantToMergeWith stays null unless one was chosen. The grid
                            // changes only if the DAO reports success, and the clicked participant
                            // is passed as both the new and the old value.
                            if (SPIROLA_Lib.Participant.DAL.ParticipantInfoDao.DeleteParticipant(SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.Settings.CurrAdminDBType, participantClicked.Id_Spirola, participantToMergeWith))
                            {
                                OnParticipantInfoCreatedModified(ParticipantModifyOperType.Delete, ref participantClicked, participantClicked, e.RowIndex);
                                CustomMessageBox.Show("Participant was deleted!", "Participant deleted...");
                            }
                        }
                        else
                        {
                            CustomMessageBox.Show("You can only delete participants in administrative database, which are not present in currently opened spirometry database!", "Participant cannot be deleted...");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only display-all mode ties the Find button state to the text.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (this._alwaysDisplayAllParticipants)
            {
                SetFindParticipantButtonEnabledState();
            }
        }

        /// <summary>
        /// Every toggle reloads all rows with no text filter, keeping either only the duplicates or
        /// everything. Creating participants is disabled while only duplicates are shown.
        /// </summary>
        private void checkBox_ShowOnlyParticipantsWithDuplicateIds_CheckedChanged(object sender, EventArgs e)
        {
            LoadFilteredParticipants(true, true);
            this.button_CreateNewParticipant.Enabled = !this.checkBox_ShowOnlyParticipantsWithDuplicateIds.Checked;
        }
    }
}
