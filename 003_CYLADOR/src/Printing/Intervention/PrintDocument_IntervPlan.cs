/*
 * Prints an intervention plan. Setup chooses which level-1 categories and which parts (summary,
 * categories) are printed. DrawSummaryPage draws header fields and then a table with one row per
 * top-level category. The table is drawn with lines and strings: three columns have fixed widths
 * and the type column takes the rest. Each row is measured in one pass and drawn in a second, so
 * every cell shares the height of the tallest cell. When IsIntervPlanQuestTemplate is true, the
 * header values and the Checked and Date Completed cells stay empty.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using CYLADOR.Intervention;
using CYLADOR.Library;
using Base_Lib;

namespace CYLADOR.Printing.Intervention
{
    public class PrintDocument_IntervPlan : PrintDocument_IntervPlanQuestionnaire
    {
        /// <summary>
        /// Member order sets the column order: each value cast to int indexes the width and X
        /// arrays, and Enum.GetValues returns the members in this order because their values run
        /// from 0 to 3.
        /// </summary>
        protected enum SummaryTableColumns
        {
            [Description("")]
            InterventionOrder,
            [Description("Intervention Type")]
            InterventionType,
            [Description("Checked")]
            Checked,
            [Description("Date Completed")]
            DateCompleted
        }

        /// <summary>
        /// Left X coordinate of each column, recomputed on every summary page from the print
        /// rectangle.
        /// </summary>
        private int[] _summaryTableCols_X;
        private int[] _summaryTableColWidths;

        public PrintDocument_IntervPlan(SPIROLA_Lib.Printing.PrintManager spirolaPrintManager)
            : base(spirolaPrintManager)
        {
            int numOfTableColumns = Enum.GetValues(typeof(SummaryTableColumns)).Length;
            _summaryTableCols_X = new int[numOfTableColumns];
            _summaryTableColWidths = new int[numOfTableColumns];

            // Fixed widths of 50, 100 and 100; InterventionType stays 0 here because it depends on
            // the page rectangle and is set in DrawSummaryPage.
            _summaryTableColWidths[(int)SummaryTableColumns.InterventionOrder] = 50;
            _summaryTableColWidths[(int)SummaryTableColumns.Checked] = 100;
            _summaryTableColWidths[(int)SummaryTableColumns.DateCompleted] = 100;
        }

        #region InitBeforePrinting overloads
        /// <summary>
        /// The default setup prints both the summary and the categories for every level-1 category,
        /// by passing a null category to the overload.
        /// </summary>
        public override void InitBeforePrinting(IntervPlanQuestSchema intervPlanQuestSchema)
        {
            base.InitBeforePrinting(intervPlanQuestSchema);

            InitBeforePrinting(intervPlanQuestSchema, null, PrintedObjects.PrintSummary | PrintedObjects.PrintCategories);
        }

        public void InitBeforePrinting(IntervPlanQuestSchema intervPlanQuestSchema, IntervPlanQuestCategory printedLevel_1_Category, PrintedObjects printedObjects)
        {
            base.InitBeforePrinting(intervPlanQuestSchema);

            _printedObjects = printedObjects;

            // A given category limits printing to that one schema; null adds each schema
            // enumerated from RootCategorySchema, in enumeration order.
            if (printedLevel_1_Category != null)
            {
                _printedLevel_1_CategorySchemas.Add(printedLevel_1_Category.CategorySchema);
            }
            else
            {
                //---Add all level-1 section schemas to the list of printed section schemas.
                foreach (IntervPlanQuestCategorySchema secSchema in _intervPlanQuestSchema.RootCategorySchema)
                {
                    _printedLevel_1_CategorySchemas.Add(secSchema);
                }
            }
        }
        #endregion

        protected override void DrawSummaryPage()
        {
            Base_Lib.Drawing.NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;

            Font columnHeadersFont = Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts.ColumnHeadersStyle.Font;
            Font dataFont = Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts.CellsStyle.Font;

            SizeF size;
            // Used as the number of data rows and as the upper bound when indexing
            // RootCategorySchema.
            int numOfSurveyCategories = _intervPlanQuestSchema.RootCategorySchema.NumOfSubcategories;

            //---First, print the summary fields.
            string[] fieldHeaders = new string[5];
            string[] fieldValues = new string[5];

            fieldHeaders[0] = "Id:";
            fieldHeaders[1] = "Name:";
            fieldHeaders[2] = "Date Created:";
            fieldHeaders[3] = "Date Last Modified:";
            fieldHeaders[4] = "Date Completed:";

            // For a template, fieldValues keeps its five null entries; otherwise a missing date
            // prints as "".
            if (!IsIntervPlanQuestTemplate)
            {
                fieldValues[0] = _intervPlanQuestSchema.MappedIntervPlanQuest.ParticipantInfo.Id_Company.ToString();
                fieldValues[1] = SpirolaSettings.Settings.GenerateParticipantNameForInterForms(_intervPlanQuestSchema.MappedIntervPlanQuest.ParticipantInfo);
                fieldValues[2] = _intervPlanQuestSchema.MappedIntervPlanQuest.DateCreated.HasValue ? _intervPlanQuestSchema.MappedIntervPlanQuest.DateCreated.Value.ToShortDateString() : "";
                fieldValues[3] = _intervPlanQuestSchema.MappedIntervPlanQuest.DateLastModified.HasValue ? _intervPlanQuestSchema.MappedIntervPlanQuest.DateLastModified.Value.ToShortDateString() : "";
                fieldValues[4] = _intervPlanQuestSchema.MappedIntervPlanQuest.DateCompleted.HasValue ? _intervPlanQuestSchema.MappedIntervPlanQuest.DateCompleted.Value.ToShortDateString() : "";
            }

            // Drawing starts at the top of the printable rectangle; the summary-field call gets
            // _curr_Y_Coord by ref, so the table starts 30 units below wherever that call leaves
            // it.
            _curr_Y_Coord = _rectangleWithinWhichToPrint.Y;
            DrawIntervPlanQuestSummaryFields(fieldHeaders,
                                             fieldValues,
                                             true,
                                             false,
                                             _printPageEventArgs_CurrPage.MarginBounds.X,
                                             ref _curr_Y_Coord);

            _curr_Y_Coord += 30;

            //---Will print the table-with-a-rectangular-border by drawing lines, because it is difficult to 
            //---position a DataGridView precisely + there can be problems with getting the complete table border to print.
            int tableLeft = _rectangleWithinWhichToPrint.X + 20;
            // Together with tableLeft, this insets the table 20 units from each side of the
            // printable rectangle.
            int tableRight = _rectangleWithinWhichToPrint.Right - 20;

            //---Draw first row's top-line for the table. 
            //---IMPORTANT: Use Y-co-ordinate for any of the table-borders that are horizontal lines, even after
            //---printing data on top of these lines; because _curr_Y_Coord may change after drawing the data
            //---on top of a line! So, any StringFormat that prints text vertically-centered on top of a table-line
            //---should not use _curr_Y_Coord, but should use some other variable instead.
            g.DrawLine(Pens.Black, tableLeft, _curr_Y_Coord, tableRight, _curr_Y_Coord);

            //---Fix the widths and X-coords of all table-columns.
            _summaryTableColWidths[(int)SummaryTableColumns.InterventionType] = tableRight - tableLeft - (_summaryTableColWidths[(int)SummaryTableColumns.InterventionOrder] + _summaryTableColWidths[(int)SummaryTableColumns.Checked] + _summaryTableColWidths[(int)SummaryTableColumns.DateCompleted]);
            // Read once so the cell loop can map a column index back to its enum member.
            Array enumValues = Enum.GetValues(typeof(SummaryTableColumns));
            // Each column starts where the previous one ends; for a 700-wide table the
            // InterventionType width above is 700 - (50 + 100 + 100) = 450, giving X offsets of 0,
            // 50, 500 and 600 from tableLeft.
            for (int i = 0; i < _summaryTableColWidths.Length; i++)
            {
                _summaryTableCols_X[i] = (i == 0) ? tableLeft : _summaryTableCols_X[i - 1] + _summaryTableColWidths[i - 1];
            }

            // Centering every cell vertically keeps a short cell in the middle of the full row
            // height.
            _tempStringFormat.LineAlignment = StringAlignment.Center;

            //---Print headers.
            //---The header row is drawn in the first iteration (-1), before the data rows,
            //---so that the entire table does not shift vertically.
            float maxLinesHeight;
            IntervPlanQuestCategorySchema intervPlanQuestCategorySchema;
            Font font;
            // Each value from 0 upward indexes RootCategorySchema for one data row, and every row,
            // the header included, ends with a horizontal rule.
            for (int drawingIterationNum = -1; drawingIterationNum < numOfSurveyCategories; drawingIterationNum++)
            {
                //---First, determine the heights for all cells.
                maxLinesHeight = 0;

                // Reset for each row so the header iteration carries no category; the data switch
                // reads it only when an index has set it.
                intervPlanQuestCategorySchema = null;

                if (drawingIterationNum == -1)
                {
                    font = columnHeadersFont;
                }
                else
                {
                    intervPlanQuestCategorySchema = _intervPlanQuestSchema.RootCategorySchema[drawingIterationNum];
                    font = dataFont;
                }


                // All cells in the row share this top edge, and it is set before both passes so
                // the measured row and the drawn row line up.
                _tempRectangle_1.Y = _curr_Y_Coord;

                //---measureSizeIterationNum is used to first calculate the heights of all cells, then to print the cell values.--
                for (int measureSizeIterationNum = 1; measureSizeIterationNum >= 0; measureSizeIterationNum--)
                {
                    for (int colNum = 0; colNum < _summaryTableColWidths.Length; colNum++)
                    {
                        SummaryTableColumns stc = (SummaryTableColumns)enumValues.GetValue(colNum);
                        string cellValue = null;

                        _tempRectangle_1.X = _summaryTableCols_X[colNum];
                        _tempRectangle_1.Width = _summaryTableColWidths[colNum];

                        // Reset for each cell because the InterventionType case switches it to
                        // Near; headers and the other columns stay centered.
                        _tempStringFormat.Alignment = StringAlignment.Center;

                        if (drawingIterationNum == -1)
                        {
                            cellValue = HelperFunctions.EnumToString(stc);
                        }
                        else
                        {
                            switch (stc)
                            {
                                case SummaryTableColumns.InterventionOrder:
                                    // Rows are numbered from 1, so the first category shows "1".
                                    cellValue = (drawingIterationNum + 1).ToString();
                                    break;

                                case SummaryTableColumns.InterventionType:
                                    cellValue = intervPlanQuestCategorySchema.Title;

                                    _tempStringFormat.Alignment = StringAlignment.Near;

                                    break;

                                case SummaryTableColumns.Checked:
                                    if (!IsIntervPlanQuestTemplate)
                                    {
                                        // A section without a list value (no value type, or a
                                        // text) or with an unset list item leaves the cell null,
                                        // so it is neither measured nor drawn.
                                        if (intervPlanQuestCategorySchema.IntervPlanQuestCategoryValue.ListItemValue != null &&
                                            !intervPlanQuestCategorySchema.IntervPlanQuestCategoryValue.ListItemValue.IsNull)
                                        {
                                            cellValue = intervPlanQuestCategorySchema.IntervPlanQuestCategoryValue.ListItemValue.ListItemName;
                                        }
                                    }
                                    break;

                                case SummaryTableColumns.DateCompleted:
                                    if (!IsIntervPlanQuestTemplate)
                                    {
                                        // A missing completion date leaves the cell null, so
                                        // nothing is measured or drawn there.
                                        if (intervPlanQuestCategorySchema.IntervPlanQuestCategoryValue.DateCompleted != null)
                                        {
                                            cellValue = intervPlanQuestCategorySchema.IntervPlanQuestCategoryValue.DateCompleted.Value.ToShortDateString();
                                        }
                                    }
                                    break;
                            }
                        }

                        if (measureSizeIterationNum == 1)
                        {
                            if (cellValue != null)
                            {
                                // The column width acts as the wrap limit, so the result is the
                                // wrapped height; for cells 18, 36 and 18 high the row takes 36.
                                size = g.MeasureString(cellValue,
                                                       font,
                                                       _summaryTableColWidths[colNum],
                                                       _tempStringFormat);

                                if (size.Height > maxLinesHeight)
                                    maxLinesHeight = size.Height;
                            }
                        }
                        else
                        {
                            // Padding is added once per row, at the first column of the draw pass
                            // and before any cell is drawn, so the 36 above becomes a 42-high
                            // rectangle used by every cell in the row.
                            if (colNum == 0)
                            {
                                maxLinesHeight += 6;
                                _tempRectangle_1.Height = maxLinesHeight;
                            }

                            // Null cells are skipped, which leaves blank space in that part of the
                            // row.
                            if (cellValue != null)
                            {
                                g.DrawString(cellValue,
                                             font,
                                             Base_Lib.Drawing.DrawingObjects.BlackBrush,
                                             _tempRectangle_1,
                                             _tempStringFormat);
                            }
                        }
                    }
                }

                //---Can always increment _curr_Y_Coord, because a newly added page will always be blank at the beginning!
                _curr_Y_Coord += maxLinesHeight;
                // The rule is drawn at the advanced Y, so it also serves as the top border of the
                // next row.
                g.DrawLine(Pens.Black, tableLeft, _curr_Y_Coord, tableRight, _curr_Y_Coord);
            }
        }

        /// <summary>
        /// The heading follows IsCurrPageASummaryPage, so the summary page and the category pages
        /// get different titles.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                if (!IsCurrPageASummaryPage)
                    return "Intervention Plan";
                else
                    return "Intervention Plan Summary";
            }
        }
    }
}
