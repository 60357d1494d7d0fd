/*
 * Builds a paged table of plans or questionnaires with their participants. InitBeforePrinting must
 * run first: it clears earlier state, reads every plan or questionnaire joined with its
 * participant from the administrative database, and keeps one text row per requested id.
 * InitializeNumOfPages measures the row height and works out how many rows fit on the first page,
 * below the title, and on each later page. DrawPage uses those two counts to pick each page's
 * slice of the shared row list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Base_Lib;
using Base_Lib.DB;
using Base_Lib.Drawing;
using CYLADOR.Intervention.DAL.IntervQuestPlans;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Intervention.BOL.Session;

namespace CYLADOR.Printing.Intervention
{
    /// <summary>
    /// The printout of the plans/questionnaires list: one table row a listed plan/questionnaire
    /// (its participant and the chosen columns), over as many pages as the rows need.
    /// </summary>
    public class PrintDocument_IntervPlansQuestionnnaires : SpirolaPrintDocument
    {
        public enum ColumnsToPrint
        {
            FirstName,
            LastName,
            /// <summary>The date the plan/questionnaire was created.</summary>
            SessionDate,
            /// <summary>The date it was completed (confirmed).</summary>
            ConfirmedBy,
            /// <summary>Intervention plan or questionnaire.</summary>
            Type
        }

        /// <summary>
        /// Padding added to the measured text height of every row; DrawPage also uses half of it to
        /// place the rule under the header.
        /// </summary>
        const int EXTRA_HEIGHT_PER_ROW = 8;

        bool _isIntervPlans;
        List<ColumnsToPrint> _columnsToPrint = new List<ColumnsToPrint>();
        List<string[]> _rows = new List<string[]>();
        int _rowHeight;
        int _rowsOnFirstPage;
        int _rowsPerPage;

        public PrintDocument_IntervPlansQuestionnnaires(SPIROLA_Lib.Printing.PrintManager printManager)
            : base(printManager)
        {
        }

        /// <summary>
        /// Loads the listed plans (isIntervPlans) or questionnaires with the given ids, in that
        /// order, from the administrative database. (The list hands in its request type and a flag,
        /// always false, that the printout does not need.)
        /// </summary>
        public void InitBeforePrinting(DBConnectionOptions dbConnectionOptions, SpirolaDBConnection.DatabaseType databaseType,
            SessionRequestsType sessionRequestsType, bool isIntervPlans, bool flag,
            List<ColumnsToPrint> columnsToPrint, List<long> planQuestIds)
        {
            // Without this, a second call would append to the previous printout's columns and
            // rows.
            Reset();
            _isIntervPlans = isIntervPlans;
            _columnsToPrint.AddRange(columnsToPrint);

            // The plan or questionnaire table and column names are set before the table info is
            // read below.
            PlansQuestTablesInfo.SetTableAndColumnNames(isIntervPlans);
            PlansQuestTablesInfo.PlanQuestTableInfo table = PlansQuestTablesInfo.PlanQuestTable;
            // There is no filter in the query, so all records are read and matched to the
            // requested ids in memory; the inner join leaves out records that have no matching
            // participant.
            DataTable records = Base_Lib.DB.HelperDBFunctions.GetDataTable(dbConnectionOptions, databaseType, CommandType.Text,
                "SELECT " + table.TableName + "." + table.PlanQuestId_ColName + " AS PlanQuestId, ParticipantId_Company, FirstName, LastName, " +
                table.DateCreated_ColName + " AS DateCreated, DateCompleted FROM " + table.TableName +
                " INNER JOIN Participants ON Participants.ParticipantId_Spirola=" + table.TableName + ".ParticipantId");
            // If the same id appears twice, the later record replaces the earlier one; a null
            // table leaves this empty, so no rows are printed.
            Dictionary<long, DataRow> recordsById = new Dictionary<long, DataRow>();
            if (records != null)
            {
                foreach (DataRow record in records.Rows)
                    recordsById[Convert.ToInt64(record["PlanQuestId"])] = record;
            }

            // Going through the requested ids keeps the list's order; ids with no record are
            // skipped, and a repeated id prints twice.
            foreach (long id in planQuestIds)
            {
                DataRow record;
                if (!recordsById.TryGetValue(id, out record))
                    continue;
                // Cell 0 holds the participant id, so each row is one longer than the chosen
                // columns, matching the header that DrawPage draws.
                string[] row = new string[_columnsToPrint.Count + 1];
                row[0] = record["ParticipantId_Company"].ToString().Trim();
                for (int col = 0; col < _columnsToPrint.Count; col++)
                    row[col + 1] = CellText(_columnsToPrint[col], record);
                _rows.Add(row);
            }
        }

        string CellText(ColumnsToPrint column, DataRow record)
        {
            switch (column)
            {
                case ColumnsToPrint.FirstName: return record["FirstName"].ToString().Trim();
                case ColumnsToPrint.LastName: return record["LastName"].ToString().Trim();
                case ColumnsToPrint.SessionDate: return DateText(record["DateCreated"]);
                case ColumnsToPrint.ConfirmedBy: return DateText(record["DateCompleted"]);
                // Type and any other value fall here.
                default: return _isIntervPlans ? "Intervention plan" : "Questionnaire";
            }
        }

        static string DateText(object value)
        {
            // DBNull or any other non-date value gives an empty cell, so a plan with no
            // DateCompleted shows a blank Date Completed.
            return value is DateTime ? HelperFunctions.ConvertDateToStr((DateTime)value) : string.Empty;
        }

        static string ColumnTitle(ColumnsToPrint column)
        {
            switch (column)
            {
                case ColumnsToPrint.FirstName: return "First Name";
                case ColumnsToPrint.LastName: return "Last Name";
                case ColumnsToPrint.SessionDate: return "Date Created";
                case ColumnsToPrint.ConfirmedBy: return "Date Completed";
                default: return "Type";
            }
        }

        public int NumOfPrintedRows
        {
            get { return _rows.Count; }
        }

        string ReportTitle
        {
            get { return _isIntervPlans ? "Intervention Plans" : "Questionnaires"; }
        }

        protected override int InitializeNumOfPages(Rectangle rectangleWithinWhichToPrint)
        {
            NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;
            // For example, a measured height of 14.3 rounds up to 15, plus 8 gives 23.
            _rowHeight = (int)Math.Ceiling(g.MeasureString("A", _reportTableCells_Font).Height) + EXTRA_HEIGHT_PER_ROW;
            int titleHeight = (int)Math.Ceiling(g.MeasureString(ReportTitle, _reportTitle1_Font).Height) + _rowHeight;
            // The -1 keeps one line free for the column header. With a height of 900 and rows of
            // 23: 900/23 = 39, so 38 rows per page; with a 53-unit title block: 847/23 = 36, so 35
            // rows on the first page.
            _rowsPerPage = Math.Max(1, rectangleWithinWhichToPrint.Height / _rowHeight - 1);
            _rowsOnFirstPage = Math.Max(1, (rectangleWithinWhichToPrint.Height - titleHeight) / _rowHeight - 1);
            int rowsAfterFirstPage = Math.Max(0, _rows.Count - _rowsOnFirstPage);
            // This is ceiling division. In the example, 100 rows leave 65 after page one, and 1 +
            // (65+37)/38 gives 3 pages; an empty list still prints one page with the title and
            // header.
            _numOfPages = 1 + (rowsAfterFirstPage + _rowsPerPage - 1) / _rowsPerPage;
            return _numOfPages;
        }

        protected override void DrawPage(SpirolaPrintPageEventArgs e)
        {
            NorvovikGraphics g = e.Graphics;
            Rectangle area = _rectangleWithinWhichToPrint;
            int y = area.Y;
            // Page 0 starts at row 0 and holds the smaller first-page count.
            int firstRow = 0, numOfRows = _rowsOnFirstPage;
            if (e.PageInd == 0)
            {
                g.DrawString(ReportTitle, _reportTitle1_Font, DrawingObjects.BlackBrush, area.X, y);
                y += (int)Math.Ceiling(g.MeasureString(ReportTitle, _reportTitle1_Font).Height) + _rowHeight;
            }
            else
            {
                // For example, with 35 rows on the first page and 38 on each later one, page index
                // 2 starts at row 35 + 38 = 73.
                firstRow = _rowsOnFirstPage + (e.PageInd - 1) * _rowsPerPage;
                numOfRows = _rowsPerPage;
            }

            // All columns get equal widths: the participant id plus each chosen column.
            float colWidth = (float)area.Width / (_columnsToPrint.Count + 1);
            g.DrawString("Participant ID", _reportTableColTitles_Font, DrawingObjects.BlackBrush, area.X, y);
            for (int col = 0; col < _columnsToPrint.Count; col++)
                g.DrawString(ColumnTitle(_columnsToPrint[col]), _reportTableColTitles_Font, DrawingObjects.BlackBrush, area.X + (col + 1) * colWidth, y);
            y += _rowHeight;
            // The rule sits in the middle of the header row's padding.
            g.DrawLine(DrawingObjects.BlackPen, area.X, y - EXTRA_HEIGHT_PER_ROW / 2, area.Right, y - EXTRA_HEIGHT_PER_ROW / 2);

            // The Min stops the last page at the final row.
            for (int row = firstRow; row < Math.Min(_rows.Count, firstRow + numOfRows); row++)
            {
                for (int col = 0; col < _rows[row].Length; col++)
                    g.DrawString(_rows[row][col], _reportTableCells_Font, DrawingObjects.BlackBrush, area.X + col * colWidth, y);
                y += _rowHeight;
            }
        }

        /// <summary>
        /// Only the columns and rows are cleared; the sizes are recalculated by
        /// InitializeNumOfPages.
        /// </summary>
        public override void Reset()
        {
            _columnsToPrint.Clear();
            _rows.Clear();
        }
    }
}
