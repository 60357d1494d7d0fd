/*
 * A paged grid of plans or questionnaires. A host calls InitPlansQuestPagedGridView once: it
 * builds the inner grid with the chosen columns, hooks the click and formatting handlers, sets up
 * the pager, and binds a new sorted data source whose ListChanged rebinds the grid. Columns tied
 * to a property fill themselves; CellFormatting fills the participant id, participant name and
 * status, which have no property. Edit and Print are handled here, with the item's runtime type
 * choosing plan or questionnaire. Every content click is then raised as
 * PlanQuestDataGridViewCellClick with the page and absolute row indexes, so the host handles the
 * other buttons and the participant link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Base_Lib;
using Base_Lib.Styles;
using Base_Lib.UserControls.GridViews;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Forms.InterventionPlans;
using CYLADOR.Printing.Intervention;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.SpirometryData;
using SPIROLA_Lib.Intervention.BOL;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL;
using SPIROLA_Lib.Intervention.Forms.Questionnaires;
using SPIROLA_Lib.Participant;
using ControlStyles = Base_Lib.Styles.ControlStyles;

namespace SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls
{
    /// <summary>
    /// A click in a cell of the plans/questionnaires list.
    /// </summary>
    public class PlanQuestPagedGridViewArgs : EventArgs
    {
        /// <summary>
        /// RowIndex_CurrPage indexes the rows of the shown page; RowIndex_Absolute is that row's
        /// position across all pages.
        /// </summary>
        public PlanQuestPagedGridViewArgs(IntervPlansQuestPagedGridView.ColumnNames column, int rowIndex_CurrPage, int rowIndex_Absolute, IntervPlanQuest intervPlanQuest)
        {
            Column = column;
            RowIndex_CurrPage = rowIndex_CurrPage;
            RowIndex_Absolute = rowIndex_Absolute;
            IntervPlanQuest = intervPlanQuest;
        }

        public IntervPlansQuestPagedGridView.ColumnNames Column { get; private set; }
        public int RowIndex_CurrPage { get; private set; }
        public int RowIndex_Absolute { get; private set; }
        public IntervPlanQuest IntervPlanQuest { get; private set; }
    }

    /// <summary>
    /// The paged list of intervention plans or questionnaires: one row a plan/questionnaire of the
    /// data source, in its sorted order; clicks on the participant link and the buttons are handed
    /// on through PlanQuestDataGridViewCellClick.
    /// </summary>
    public class IntervPlansQuestPagedGridView : NorvovikPagedGridViewWrapper
    {
        public enum ColumnNames
        {
            ParticipantId,
            FullPrincipalName_or_ContactEmail,
            PlanQuestId,
            PlanQuestParentId,
            Status_Finish,
            DateCreatedModified,
            PlanQuestEditedDate,
            DateToStart,
            DateTimeComplete,
            PlanQuestPrint,
            PlanQuestEdit,
            Delete,
            RemoveQuestFromSurvey,
            DeleteQuestFromDB
        }

        public delegate void PlanQuestDataGridViewCellEventHandler(Object sender, PlanQuestPagedGridViewArgs e);
        /// <summary>
        /// Raised for every content click, including Edit and Print after this class has handled
        /// them.
        /// </summary>
        public event PlanQuestDataGridViewCellEventHandler PlanQuestDataGridViewCellClick;

        /// <summary>
        /// The inner grid; its column order maps grid column indexes to ColumnNames.
        /// </summary>
        IntervPlansQuestGridView _gridView;
        IntervPlanQuestFormsOptions _intervPlanQuestFormsOptions;

        public IntervPlanQuestFormsOptions IntervPlanQuestFormsOptions
        {
            get { return _intervPlanQuestFormsOptions; }
        }

        public void InitPlansQuestPagedGridView(bool isIntervPlansGridView, IList<ColumnNames> displayedColumns, bool isNewParticipant,
                                                int numOfRecordsPerPage, IntervPlanQuestFormsOptions intervPlanQuestFormsOptions,
                                                bool deleteChildrenOfDeletedPlan, ViewModifyParticipantOptions viewModifyParticipantOptions,
                                                IList<Control> addedControls)
        {
            _intervPlanQuestFormsOptions = intervPlanQuestFormsOptions;
            // The participant options decide only whether the ParticipantId column is a link.
            _gridView = new IntervPlansQuestGridView(isIntervPlansGridView, displayedColumns, viewModifyParticipantOptions);
            _gridView.InitializeDataGridView(false, true, true, DataGridViewTriState.True, ControlStyles.DataGridViewStylesWithMediumFonts);
            _gridView.CellContentClick += new DataGridViewCellEventHandler(GridView_CellContentClick);
            _gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(GridView_CellFormatting);

            string itemsName = isIntervPlansGridView ? "intervention plans" : "questionnaires";
            // The text function gets the record count. For example, 12 plans gives "Number of
            // intervention plans: 12".
            Init(_gridView, false, numOfRecordsPerPage,
                PagedGridViewControls.TotalNumOfRecordsText | PagedGridViewControls.PagesCombobox | PagedGridViewControls.GoToPrevNextPage,
                addedControls,
                delegate (int numOfFoundRecords) { return string.Format("Number of {0}: {1}", itemsName, numOfFoundRecords); },
                null);

            // The list's DAO refills this source (and callers add to / remove from it): the grid shows it anew each time
            IntervPlanQuestDataSourceSorted dataSource = new IntervPlanQuestDataSourceSorted(isIntervPlansGridView, new PlanQuestComparer());
            // Any change to the source, whether a refill, an add or a remove, rebinds the whole
            // grid.
            dataSource.ListChanged += delegate (object sender, ListChangedEventArgs e) { DataBind(); };
            DataSource = dataSource;
            DataBind();
        }

        /// <summary>
        /// Hides the base property behind a typed one and keeps it out of the designer; the getter
        /// returns null when the base holds another type.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new IntervPlanQuestDataSourceSorted DataSource
        {
            get { return base.DataSource as IntervPlanQuestDataSourceSorted; }
            set { base.DataSource = value; }
        }

        void GridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a -1 index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // The row index is relative to the current page, so the item is taken from the page's
            // records, not from the whole source.
            IntervPlanQuest planQuest = (IntervPlanQuest)DataSource_CurrPageRecords[e.RowIndex];
            // The plan checks come first. The later two branches take any item that is not an
            // IntervPlan and treat it as a questionnaire.
            if (_gridView.GetColumnAt(e.ColumnIndex) == ColumnNames.PlanQuestEdit && planQuest is IntervPlan)
                EditIntervPlan(planQuest);
            else if (_gridView.GetColumnAt(e.ColumnIndex) == ColumnNames.PlanQuestPrint && planQuest is IntervPlan)
                PrintIntervPlan(planQuest);
            else if (_gridView.GetColumnAt(e.ColumnIndex) == ColumnNames.PlanQuestEdit)
            {
                // The options object is cast to QuestFormsOptions here. Refresh repaints the rows
                // so that changes made in the form show.
                QuestionnaireDetailsForm.OpenQuestionnaireDetailsFormForExistingQuest((IntervQuestionnaire)planQuest, (QuestFormsOptions)_intervPlanQuestFormsOptions);
                _gridView.Refresh();
            }
            else if (_gridView.GetColumnAt(e.ColumnIndex) == ColumnNames.PlanQuestPrint)
                PrintQuestionnaire(planQuest);
            if (PlanQuestDataGridViewCellClick != null)
                PlanQuestDataGridViewCellClick(this, new PlanQuestPagedGridViewArgs(_gridView.GetColumnAt(e.ColumnIndex), e.RowIndex,
                                                                               GetAbsoluteRecornNum(e.RowIndex), planQuest));
        }

        /// <summary>
        /// Opens the plan in the plan form; what is saved there shows in the list.
        /// </summary>
        void EditIntervPlan(IntervPlanQuest planQuest)
        {
            // Opens the plan modally and returns after the form closes; the form is null when
            // loading failed.
            IntervPlanForm form = IntervPlanForm.OpenLoadIntervPlanForm(FindForm(), planQuest.ParticipantInfo, planQuest.Id);
            if (form == null || form.IntervPlan == null)
                return;
            // Only the modified and completed dates are copied into the listed item, since those
            // are the only plan fields the list displays.
            planQuest.DateLastModified = form.IntervPlan.DateLastModified;
            planQuest.DateCompleted = form.IntervPlan.DateCompleted;
            _gridView.Refresh();
        }

        /// <summary>
        /// Prints the plan with its answers (the plan document over the plan's mapped schema).
        /// </summary>
        void PrintIntervPlan(IntervPlanQuest planQuest)
        {
            IntervPlan intervPlan;
            try
            {
                // The plan is loaded afresh by id through the settings connection string, not
                // through the options' connection.
                intervPlan = IntervPlanDao.LoadIntervPlan(CYLADOR.SpirolaSettings.Settings.ConnectionStrForAdminDb, planQuest.ParticipantInfo, planQuest.Id);
            }
            catch (Exception)
            {
                IntervPlanDao.ShowErrorMessageOnAdminDBError();
                return;
            }
            PrintDocument_IntervPlan printDocument = new PrintDocument_IntervPlan(_intervPlanQuestFormsOptions.PrintManager);
            // The plan's own schema is handed to the print document.
            printDocument.InitBeforePrinting(intervPlan.IntervPlanQuestSchema);
            _intervPlanQuestFormsOptions.PrintManager.PrintDocument(printDocument, true, FindForm());
        }

        /// <summary>
        /// Prints the questionnaire with its answers (the questionnaire document over the questionnaire
        /// schema, mapped to it while it prints).
        /// </summary>
        void PrintQuestionnaire(IntervPlanQuest planQuest)
        {
            // The listed item is loaded through the options' database; when that fails, nothing is
            // printed.
            if (!IntervPlanQuestDao.LoadIntervPlanQuest(planQuest, _intervPlanQuestFormsOptions.DBConnectionOptions, _intervPlanQuestFormsOptions.DatabaseType, SessionRequestsType.None))
                return;
            PrintDocument_IntervQuestionnaire printDocument = new PrintDocument_IntervQuestionnaire(_intervPlanQuestFormsOptions.PrintManager);
            // Every questionnaire is printed over the one shared default schema.
            printDocument.InitBeforePrinting(IntervQuestionnaireSchema.DefaultIntervQuestSchema);
            _intervPlanQuestFormsOptions.PrintManager.PrintDocument(printDocument, true, FindForm());
            // Runs after PrintDocument returns, releasing this questionnaire from the shared
            // schema before another one is printed.
            IntervQuestionnaireSchema.DefaultIntervQuestSchema.ReleaseIntervPlanQuest();
        }

        void GridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rows outside the current page's records are skipped, so the cast below always has an
            // item.
            if (e.RowIndex < 0 || e.RowIndex >= DataSource_CurrPageRecords.Count)
                return;
            IntervPlanQuest planQuest = (IntervPlanQuest)DataSource_CurrPageRecords[e.RowIndex];
            // Only the three unbound columns get a value here; every other column keeps its bound
            // or button value.
            switch (_gridView.GetColumnAt(e.ColumnIndex))
            {
                case ColumnNames.ParticipantId:
                    e.Value = planQuest.ParticipantInfo == null ? null : planQuest.ParticipantInfo.Id_Company;
                    break;
                case ColumnNames.FullPrincipalName_or_ContactEmail:
                    e.Value = planQuest.ParticipantInfo == null ? null : planQuest.ParticipantInfo.GenerateParticipantName();
                    break;
                case ColumnNames.Status_Finish:
                    e.Value = planQuest.DateCompleted != null ? "Completed" : "Not completed";
                    break;
            }
        }

        /// <summary>
        /// The grid inside the list: its columns are the displayed ColumnNames, bound to the
        /// plan/questionnaire properties where they have one.
        /// </summary>
        class IntervPlansQuestGridView : NorvovikAdvancedDataGridView
        {
            bool _isIntervPlansGridView;
            List<ColumnNames> _displayedColumns;
            ViewModifyParticipantOptions _viewModifyParticipantOptions;

            public IntervPlansQuestGridView(bool isIntervPlansGridView, IList<ColumnNames> displayedColumns, ViewModifyParticipantOptions viewModifyParticipantOptions)
            {
                _isIntervPlansGridView = isIntervPlansGridView;
                // The caller's column list is copied, so later changes to it cannot shift the
                // column mapping.
                _displayedColumns = new List<ColumnNames>(displayedColumns);
                _viewModifyParticipantOptions = viewModifyParticipantOptions;
                ReadOnly = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
            }

            /// <summary>
            /// Assumes the grid's columns were made in _displayedColumns order by
            /// CreateDataGridViewColumn, so a grid column index is a list index.
            /// </summary>
            public ColumnNames GetColumnAt(int index)
            {
                return _displayedColumns[index];
            }

            protected override int NumOfColumns
            {
                get { return _displayedColumns.Count; }
            }

            protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
            {
                ColumnNames colName = _displayedColumns[colInd];
                string itemName = _isIntervPlansGridView ? "Plan" : "Questionnaire";
                DataGridViewColumn column;
                // The enum name is the default header, replaced for most columns below. A button
                // column takes its button text as its header.
                string headerText = HelperFunctions.EnumToString(colName);
                string buttonText = null;
                string dataPropertyName = null;
                switch (colName)
                {
                    case ColumnNames.ParticipantId:
                        headerText = "Participant ID";
                        break;
                    case ColumnNames.FullPrincipalName_or_ContactEmail:
                        headerText = "Participant Name";
                        break;
                    case ColumnNames.PlanQuestId:
                        headerText = itemName + " ID";
                        dataPropertyName = "Id";
                        break;
                    case ColumnNames.PlanQuestParentId:
                        headerText = "Intervention ID";
                        dataPropertyName = "IntervId";
                        break;
                    case ColumnNames.Status_Finish:
                        headerText = "Status";
                        break;
                    case ColumnNames.DateCreatedModified:
                        headerText = "Date Created";
                        dataPropertyName = "DateCreated";
                        break;
                    case ColumnNames.PlanQuestEditedDate:
                        headerText = "Date Modified";
                        dataPropertyName = "DateLastModified";
                        break;
                    case ColumnNames.DateToStart:
                        headerText = "To Be Completed By";
                        dataPropertyName = "DateToBeCompleted";
                        break;
                    case ColumnNames.DateTimeComplete:
                        headerText = "Date Completed";
                        dataPropertyName = "DateCompleted";
                        break;
                    case ColumnNames.PlanQuestPrint:
                        buttonText = "Print";
                        break;
                    case ColumnNames.PlanQuestEdit:
                        buttonText = "Edit";
                        break;
                    case ColumnNames.Delete:
                    case ColumnNames.DeleteQuestFromDB:
                        buttonText = "Delete";
                        break;
                    case ColumnNames.RemoveQuestFromSurvey:
                        buttonText = "Remove";
                        break;
                }

                // UseColumnTextForButtonValue makes every cell show the column's text. Delete and
                // DeleteQuestFromDB look alike and differ only by column Name.
                if (buttonText != null)
                {
                    DataGridViewButtonColumn buttonCol = new DataGridViewButtonColumn();
                    buttonCol.Text = buttonText;
                    buttonCol.UseColumnTextForButtonValue = true;
                    column = buttonCol;
                    headerText = buttonText;
                }
                else if (colName == ColumnNames.ParticipantId && _viewModifyParticipantOptions != ViewModifyParticipantOptions.NoModifyNoView)
                {
                    column = new DataGridViewLinkColumn();
                }
                else
                {
                    column = new DataGridViewTextBoxColumn();
                }

                // Columns without a property name (participant, status and buttons) get their cell
                // values from CellFormatting or from the button text.
                if (dataPropertyName != null)
                    column.DataPropertyName = dataPropertyName;
                column.ReadOnly = true;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Users cannot sort by column header; the row order comes from the data source's
                // comparer.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.HeaderText = headerText;
                column.Name = colName.ToString();
                return column;
            }

            /// <summary>
            /// Makes a new sorted source of the same kind, plans or questionnaires, as the grid.
            /// </summary>
            public override IBindingList CreateBindingListDataSource()
            {
                return new IntervPlanQuestDataSourceSorted(_isIntervPlansGridView, new PlanQuestComparer());
            }
        }
    }
}
