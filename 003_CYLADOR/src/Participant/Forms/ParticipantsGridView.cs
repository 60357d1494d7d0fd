/*
 * Shows participants in a read-only, single-row-selection grid whose columns come from an ordered
 * list of ColumnNames. InitializeDataGridView must be called before use: it records the
 * view/modify option and the admin-DB flag, fills the column list, then runs the base
 * initialization. The NumOfColumns and CreateDataGridViewColumn overrides answer from that list.
 * Each column binds by name to a ParticipantInfoDataSourceObj property.
 * CreateBindingListDataSource supplies the ParticipantsGridViewDataSource that holds those rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Base_Lib;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant;
using SPIROLA_Lib;
using Base_Lib.DB;
using Base_Lib.Styles;
using Base_Lib.UserControls.GridViews;
using SpirolaAdvancedDataGridView = Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;
using ControlStyles = Base_Lib.Styles.ControlStyles;

namespace CYLADOR.Participant.Forms
{
    public partial class ParticipantsGridView : SpirolaAdvancedDataGridView
    {
        /// <summary>
        /// Member order is the default column order. Each member's ToString becomes a column's
        /// DataPropertyName, so every name must match a ParticipantInfoDataSourceObj property.
        /// </summary>
        public enum ColumnNames
        {
            [Description("ID")]
            Id_Company,
            [Description("First Name")]
            FirstName,
            [Description("Middle Initial")]
            MiddleName,
            [Description("Last Name")]
            LastName,
            [Description("Birthdate")]
            DateOfBirth,
            [Description("Sex")]
            Sex,
            [Description("Race")]
            Race,
            [Description("Comments")]
            Comments,
            [Description("Delete")]
            DeleteButton
        }

        /// <summary>
        /// Chooses the Id column type and whether a delete column appears, and is also read by each
        /// row's DateOfBirth getter.
        /// </summary>
        protected ViewModifyParticipantOptions _viewModifyParticipantOptions;
        public ViewModifyParticipantOptions ViewModifyParticipantOptions
        {
            get { return _viewModifyParticipantOptions; }
        }

        /// <summary>
        /// Its only effect here is to relabel the DateOfBirth header as "Year of Birth".
        /// </summary>
        protected bool _displaysAlsoParticipantsFromAdminDB;
        public bool DisplaysAlsoParticipantsFromAdminDB
        {
            get { return _displaysAlsoParticipantsFromAdminDB; }
        }

        protected ParticipantsGridViewDataSource _participantsGridViewDataSource;

        /// <summary>
        /// Position i holds the content of grid column i, and GetColumnAt indexes it directly, so
        /// an out-of-range index throws.
        /// </summary>
        protected List<ColumnNames> _diplayedColumns;
        public ColumnNames GetColumnAt(int index)
        {
            return _diplayedColumns[index];
        }
        
        public ParticipantsGridView() : base() {
            // The capacity of 15 only preallocates; the list stays empty until
            // InitializeDataGridView fills it.
            _diplayedColumns = new List<ColumnNames>(15);             
        }

        public void InitializeDataGridView(ViewModifyParticipantOptions viewModifyParticipantOptions, bool displaysAlsoParticipantsFromAdminDB)
        {
            // Passing null selects the default column set.
            InitializeDataGridView(viewModifyParticipantOptions, displaysAlsoParticipantsFromAdminDB, null);
        }

        public void InitializeDataGridView(ViewModifyParticipantOptions viewModifyParticipantOptions, bool displaysAlsoParticipantsFromAdminDB, IList<ColumnNames> diplayedColumns)
        {
            _viewModifyParticipantOptions = viewModifyParticipantOptions;
            _displaysAlsoParticipantsFromAdminDB = displaysAlsoParticipantsFromAdminDB;

            //set the _diplayedColumns list
            if (diplayedColumns == null)
            {
                // By default Comments is left out, and DeleteButton is kept only in ViewModify
                // mode, giving 8 columns (Id through Race, plus Delete) or 7 otherwise.
                Array colsEnumValues = Enum.GetValues(typeof(ColumnNames));

                foreach (ColumnNames colName in colsEnumValues)
                {
                    if (colName == ColumnNames.Comments)
                        continue;
                    if (colName == ColumnNames.DeleteButton && _viewModifyParticipantOptions != ViewModifyParticipantOptions.ViewModify)
                        continue;

                    _diplayedColumns.Add(colName);
                }
            }
            else
            {
                // The caller's order, repeats and Comments are kept as given; only DeleteButton is
                // still filtered by mode.
                foreach (ColumnNames colName in diplayedColumns)
                {
                    if (colName == ColumnNames.DeleteButton && _viewModifyParticipantOptions != ViewModifyParticipantOptions.ViewModify)
                        continue;

                    _diplayedColumns.Add(colName);
                }
            }

            // This runs after the column list is filled, because the column overrides read that
            // list.
            this.InitializeDataGridView(true, false, true, DataGridViewTriState.True, ControlStyles.DataGridViewStylesWithMediumFonts);

            this.ReadOnly = true;
            this.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Turning off automatic columns means only the columns built from the list appear.
            this.AutoGenerateColumns = false;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.MultiSelect = false;
           
        }

        public ParticipantsGridViewDataSource ParticipantsDataSource
        {
            // The 'as' cast yields null when DataSource is unset or of any other type.
            get { return this.DataSource as ParticipantsGridViewDataSource; }
        }

        protected override int NumOfColumns
        {
            get { return _diplayedColumns.Count; }
        }

        protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
        {
            ColumnNames colName = _diplayedColumns[colInd];
            DataGridViewColumn column = null;
            DataGridViewTextBoxColumn textBoxCol = null;
            DataGridViewLinkColumn linkCol = null;
            DataGridViewButtonColumn deleteTextCol = null;

            string headerText = null;

            if (colName == ColumnNames.Id_Company)
            {
                // The Id cell is plain text in NoModifyNoView mode and a clickable link in the
                // other modes.
                if (_viewModifyParticipantOptions == ViewModifyParticipantOptions.NoModifyNoView)
                {
                    textBoxCol = new DataGridViewTextBoxColumn();
                    column = textBoxCol;
                }
                else
                {
                    linkCol = new DataGridViewLinkColumn();
                    column = linkCol;
                }
            }
            else if (colName == ColumnNames.DeleteButton)
            {
                // The button text comes from each row's DeleteButton property.
                deleteTextCol = new DataGridViewButtonColumn();
                column = deleteTextCol;
                headerText = "Delete";
            }
            else
            {
                textBoxCol = new DataGridViewTextBoxColumn();
                column = textBoxCol;

                // The header override applies only when the admin-DB flag is set.
                if (colName == ColumnNames.DateOfBirth && _displaysAlsoParticipantsFromAdminDB)
                {
                    headerText = "Year of Birth";
                }
            }
            
            // Binding is by name: the cell value is read from the row property with the same name.
            column.DataPropertyName = colName.ToString();
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Columns without an explicit header get theirs from the enum member via
            // HelperFunctions.EnumToString.
            if (headerText == null)
                headerText = HelperFunctions.EnumToString(colName);

            column.HeaderText = headerText;
            column.Name = colName.ToString();
            

            return column;
        }

        public override IBindingList CreateBindingListDataSource()
        {
            // A new, empty typed list, so rows added to it must be ParticipantInfoDataSourceObj.
            return new ParticipantsGridViewDataSource();
        }
               

    }
}
