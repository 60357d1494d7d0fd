/*
 * Prints a paged one-table report of interventions: a title, a date-range summary block, a column
 * header and one row per intervention with participant ID, creation date, tag description and
 * reason text. InitBeforePrinting stores the date range and loads records into Interventions.
 * InitializeNumOfPages then builds the column layout, sets the minimum row height and measures the
 * title and summary heights without drawing. Each DrawPage call draws as many rows as fit and
 * records in _currPrintedTableInd and _lastPrintedRecordIndex where the next page resumes;
 * HasMorePages reads that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;

using SPIROLA_Lib.Printing;

using Base_Lib.Collections;
using Base_Lib.Drawing;
using Base_Lib.Printing;

using CYLADOR.Printing.BOL;
using CYLADOR.Printing.DAL;
using NorvovikPrintDocument = CYLADOR.Printing.SpirolaPrintDocument;
using NorvovikPrintManager = SPIROLA_Lib.Printing.PrintManager;
using NorvovikPrintPageEventArgs = CYLADOR.Printing.SpirolaPrintPageEventArgs;

namespace CYLADOR.Printing
{
	public class PrintDocument_Interventions : NorvovikPrintDocument
	{
		/// <summary>
		/// Intervention record built from an ID and a participant's company ID; every other field
		/// keeps its default until set, so DateCreated starts null and prints as "-".
		/// </summary>
		public class InterventionInfo : CYLADOR.Intervention.BOL.Intervention
		{
			protected int _indOfFirstIntervPlan;
			public int IndOfFirstIntervPlan { get { return _indOfFirstIntervPlan; } }

			protected int _numOfIntervPlans;
			public int NumOfIntervPlans { get { return _numOfIntervPlans; } }

			public InterventionInfo(long interventionId, string participantId_Company)
			{
				InterventionId = interventionId;
				_participantInfo = new SPIROLA_Lib.Participant.BOL.ParticipantInfoBasic(participantId_Company);
			}
		}


		protected const int TABLES_X_OFFSET = 0;

		/// <summary>
		/// Column positions in the table, matching the order columns are added in
		/// InitTablesColsTitlesAndLocations and the col cases in GetTableCellValue.
		/// </summary>
		private const int PART_ID_COL_IND = 0;
		private const int INTERV_DATE_CREATE_COL_IND = 1;
		private const int TAG_COL_IND = 2;
		private const int COMMENTS_COL_IND = 3;

		private const int PLAN_DATE_CREATE_COL_IND = 2;
		private const int SMOKING_REFERRAL_COL_IND = 3;
		private const int WEIGHT_LOSS_REFERRAL_COL_IND = 4;
		private const int DESEASE_MANAGMNT_COL_IND = 5;
		private const int CLINIC_INTERV_COL_IND = 6;

		/// <summary>
		/// Bounds of the date range shown in the summary; a null bound is simply not drawn.
		/// </summary>
		protected DateTime? _dateStart;
		protected DateTime? _dateEnd;

		/// <summary>
		/// Result of the load in InitBeforePrinting; while false, one page is set up and it shows
		/// only a failure message.
		/// </summary>
		protected bool _interventionsLoaded;

		protected List<InterventionInfo> _interventions;
		public List<InterventionInfo> Interventions { get { return _interventions; } }

		protected string _reportTitle;

		protected int _numOfTablesToPrint;
		protected ReportTableInfo_DELETE_THIS _reportTable1Info;
		protected ReportTableInfo_DELETE_THIS _reportTable2Info;

		/// <summary>
		/// Heights measured before drawing; DrawTableRow uses the first two to cap very tall rows
		/// and _tableRowHeight as the minimum row height.
		/// </summary>
		protected int _reportTitleHeigth;
		protected int _reportSummaryBlockHeigt;
		protected int _tableRowHeight;

		/// <summary>
		/// Resume point across pages: the table being printed and the index of its last drawn row,
		/// where -1 means no row of that table is printed yet, which also makes the next page draw
		/// the summary block.
		/// </summary>
		protected int _currPrintedTableInd;
		protected int _lastPrintedRecordIndex;


		protected override bool HasMorePages
		{
			get
			{
				if(!_interventionsLoaded) return false;

				// With one table, this turns false once DrawPage has drawn the last row and moved
				// _currPrintedTableInd to 1.
				if(_currPrintedTableInd < _numOfTablesToPrint) return true;
				return false;
			}
		}


		//Constructor
		public PrintDocument_Interventions(NorvovikPrintManager norvovikPrintManager)
			: base(norvovikPrintManager)
		{
		}

		//Sets _numOfPages, and _numOfTablesToPrint
		protected override int InitializeNumOfPages(Rectangle rectangleWithinWhichToPrint)
		{
			// Without data there is only the failure-message page, so no layout or measuring is
			// done.
			if(!_interventionsLoaded)
			{
				_numOfPages = 1;
				return _numOfPages;
			}

			InitTablesColsTitlesAndLocations();

			NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;

			_numOfTablesToPrint = 1;

			const int EXTRA_HEIGHT_PER_ROW = 10;

			// Minimum row height is one line of cell font plus padding, e.g. a measured height of
			// 14.2 gives 15 + 10 = 25.
			_tableRowHeight = (int)Math.Ceiling(g.MeasureString("A", _reportTableCells_Font).Height) +
				 EXTRA_HEIGHT_PER_ROW;


			//
			//Calculates _reportSummaryBlockHeigt, and _reportTitleHeigth
			int dummy;
			// All flags are false, so nothing is drawn; the call only records _reportTitleHeigth
			// and _reportSummaryBlockHeigt for the row cap in DrawTableRow.
			DrawOrMeasureSummaryTextBlocks(false, false, false, false, out dummy);

			// -1 is returned rather than a computed page count; whether another page follows is
			// reported by HasMorePages.
			_numOfPages = -1;

			return _numOfPages;
		}

		protected override void DrawPage(NorvovikPrintPageEventArgs e)
		{
			NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;

			//Exit here if failed to load info
			if(!_interventionsLoaded)
			{
				_tempStringFormat.Alignment = StringAlignment.Center;
				_tempStringFormat.LineAlignment = StringAlignment.Center;

				_tempRectangle_1.X = (int)(_rectangleWithinWhichToPrint.Y + .5 * _rectangleWithinWhichToPrint.Height);
				g.DrawString("Failed to load interventions from database", _reportTitle1_Font,
					DrawingObjects.BlackBrush, _rectangleWithinWhichToPrint, _tempStringFormat);

				return;
			}



			int curr_Y_Coord;

			// The first page resets the resume state, so printing the same document again starts
			// from the first row.
			if(e.PageInd == 0)
			{
				_currPrintedTableInd = 0;
				_lastPrintedRecordIndex = -1;
			}

			int numOfRecordsInCurrTable = GetNumOfRecordsInTable(_currPrintedTableInd);

			//Draw Report Summary
			DrawOrMeasureSummaryTextBlocks(true, (_lastPrintedRecordIndex == -1), (_currPrintedTableInd == 0),
					(_currPrintedTableInd == 1), out curr_Y_Coord);

			//Draw table rows and calculate current Y coordinate
			int rowInd = _lastPrintedRecordIndex;
			// Rows are tried while one remains and a minimum-height row would still fit above the
			// bottom; a taller row can still be refused by DrawTableRow.
			while(rowInd + 1 < numOfRecordsInCurrTable && curr_Y_Coord + _tableRowHeight < _rectangleWithinWhichToPrint.Bottom)
			{
				rowInd++;
				if( !DrawTableRow(_currPrintedTableInd, rowInd, ref curr_Y_Coord) )
				{
					// The rejected row is stepped back so the next page starts with it again. A
					// row is never taller than the table space of a new page, so it fits there.
					rowInd--;
					break;
				}

			}

			//rowInd == _numOfRecords indicates that last record of table is rendered
			if(rowInd == numOfRecordsInCurrTable - 1)
			{
				// The whole table is printed; with an empty table rowInd stays at -1, which equals
				// 0 - 1, so the table ends on a page holding only the title, summary and header.
				_currPrintedTableInd++;
				_lastPrintedRecordIndex = -1;
			}
			else
				_lastPrintedRecordIndex = rowInd;
		}



		/// <summary>
		/// Must run before printing: stores the range, creates an empty list and passes this
		/// document and the IDs to the DAO, whose result sets _interventionsLoaded.
		/// </summary>
		public void InitBeforePrinting(List<long> interventionIds, DateTime? dateStart, DateTime? dateEnd)
		{
			_dateStart = dateStart;
			_dateEnd = dateEnd;

			// Capacity is at least 100: 12 IDs give 100, 250 IDs give 250.
			_interventions = new List<InterventionInfo>( Math.Max(100, interventionIds.Count) );
			
			_interventionsLoaded = PrintDocument_Interventions_DAO.LoadInterventions(this, interventionIds);
		}

		/// <summary>
		/// Builds the column layout once, each column starting at the previous column's right edge.
		/// </summary>
		protected void InitTablesColsTitlesAndLocations()
		{
			//InitTablesColsTitlesAndLocations is first called from PrintDocument_Interventions.InitializeNumOfPages
			//Because InitializeNumOfPages can be called multiple times on the same print document, we need
			//to guard against reinitialization here
			if(_reportTable1Info != null && _reportTable1Info.NumOfColumns > 0) return;



			int tx = _rectangleWithinWhichToPrint.X;

			_reportTable1Info = new ReportTableInfo_DELETE_THIS();

			ReportTableInfo_DELETE_THIS ti = _reportTable1Info;
			// Height given to every column of the header row.
			const int ROW_SELECTION_HEIGTH = 40;

			_reportTitle = "Tag List";

			ReportTableInfo_DELETE_THIS.ColInfo prev_ci;

			prev_ci = ti.AddColInfo(new ReportTableInfo_DELETE_THIS.ColInfo("Participant ID", tx, 0,
				150, ROW_SELECTION_HEIGTH));
			prev_ci = ti.AddColInfo(new ReportTableInfo_DELETE_THIS.ColInfo("Date Created", prev_ci.Right, 0, 
				130, ROW_SELECTION_HEIGTH));
			prev_ci = ti.AddColInfo(new ReportTableInfo_DELETE_THIS.ColInfo("Tag", prev_ci.Right, 0, 
				140, ROW_SELECTION_HEIGTH));
			// The reason column takes the rest of the print width: with X 50 and Right 800 the
			// columns span 50-200, 200-330, 330-470 and 470-800.
			prev_ci = ti.AddColInfo(new ReportTableInfo_DELETE_THIS.ColInfo("Reason", prev_ci.Right, 0, 
				_rectangleWithinWhichToPrint.Right - prev_ci.Right, ROW_SELECTION_HEIGTH));
		}

		/// <summary>
		/// tableInd is ignored; every table counts the same intervention list.
		/// </summary>
		protected int GetNumOfRecordsInTable(int tableInd)
		{
			return _interventions.Count;
		}

		/// <summary>
		/// Maps a column index to the row's display text; tableInd is not used, and a column past 3
		/// gives an empty string.
		/// </summary>
		protected string GetTableCellValue(int tableInd, int row, int col)
		{
			InterventionInfo refRecord = Interventions[row];

			if(col == 0) return refRecord.ParticipantInfo.Id_Company;
			if(col == 1)
			{
				if(refRecord.DateCreated == null) return "-";
				return refRecord.DateCreated.Value.ToShortDateString();
			}
			if(col == 2) return SPIROLA_Lib.Intervention.BOL.TagTypeFunctions.GetTagTypeDescription(refRecord.TagType);
			if(col == 3) return refRecord.Comments;


			return "";
		}



		//drawTable1_ColsHeader and drawTable2_ColsHeader determines which columns will be drawn
		//if drawTable1_ColsHeader is false, first table won't have column headers
		protected void DrawOrMeasureSummaryTextBlocks(bool drawTitle, bool drawSummary,
			bool drawTable1_ColsHeader, bool drawTable2_ColsHeader, out int curr_Y_Coord)
		{
			// Every block is measured whether drawn or not, so the stored heights hold even in
			// measure-only calls; a block not drawn leaves the Y coordinate where it started.
			curr_Y_Coord = _rectangleWithinWhichToPrint.Top;
			int y_Coord_1;

			NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;
			_tempStringFormat.Alignment = StringAlignment.Center;
			_tempStringFormat.LineAlignment = StringAlignment.Near;



			y_Coord_1 = curr_Y_Coord;
			
			SizeF textSize = g.MeasureString(_reportTitle, _reportTitle1_Font,
				_rectangleWithinWhichToPrint.Width);
			if(drawTitle) g.DrawString(_reportTitle, _reportTitle1_Font, DrawingObjects.BlackBrush, _rectangleWithinWhichToPrint, _tempStringFormat);
			// Title height is the wrapped text height plus 10, rounded up: 31.4 gives 42.
			curr_Y_Coord += (int)Math.Ceiling(textSize.Height + 10);

			_reportTitleHeigth = curr_Y_Coord - y_Coord_1;
			if(!drawTitle) curr_Y_Coord = y_Coord_1;
			




			y_Coord_1 = curr_Y_Coord;

			string text = "Date Range:";
			string text2 = "Workplace Intervention";

			textSize = g.MeasureString(text, _reportLabels_Font);
			float lebelWidth = textSize.Width;
			// The width of a sample date sets the gap between the two dates, so the end date
			// starts past a full-width start date.
			float dateEndLabelWidth = g.MeasureString("11/11/9999", _reportText_Font).Width;
			float position_1, position_2;

			if(drawSummary)
			{
				//Draw report summary
				g.DrawString(text, _reportLabels_Font, DrawingObjects.BlackBrush, _rectangleWithinWhichToPrint.Left, curr_Y_Coord);
				position_1 = _rectangleWithinWhichToPrint.Left + lebelWidth + 20;
				position_2 = position_1 + dateEndLabelWidth + 20;
				if(_dateStart != null)
					g.DrawString(_dateStart.Value.ToShortDateString(), _reportText_Font, DrawingObjects.BlackBrush, position_1, curr_Y_Coord);
				if(_dateEnd != null)
					g.DrawString(_dateEnd.Value.ToShortDateString(), _reportText_Font, DrawingObjects.BlackBrush, position_2, curr_Y_Coord);
			}

			// Both summary lines advance by the label font's height, plus 10 after the date line
			// and plus 5 after the second line.
			curr_Y_Coord += (int)Math.Ceiling(textSize.Height + 10);

			if(drawSummary)
			{
				g.DrawString(text2, _reportLabels_Font, DrawingObjects.BlackBrush, _rectangleWithinWhichToPrint.Left, curr_Y_Coord);
			}

			curr_Y_Coord += (int)Math.Ceiling(textSize.Height + 5);

			_reportSummaryBlockHeigt = curr_Y_Coord - y_Coord_1;
			if(!drawSummary) curr_Y_Coord = y_Coord_1;



			//Draw Intervention Table headers
			for(int tableInd = 0; tableInd < 2; tableInd++)
			{
				// Only the header of the table being printed is drawn, as row -1 of DrawTableRow,
				// which also moves curr_Y_Coord below it.
				if(tableInd == 0 && !drawTable1_ColsHeader) continue;
				if(tableInd == 1 && !drawTable2_ColsHeader) continue;
				DrawTableRow(tableInd, -1, ref curr_Y_Coord);
			}
		}
	
		/// <summary>
		/// Draws a header row (rowInd below 0) or a data row at curr_Y_Coord and moves curr_Y_Coord
		/// to its bottom edge; returns false, drawing no cells, when the row would pass the bottom
		/// of the print area.
		/// </summary>
		protected bool DrawTableRow(int tableInd, int rowInd, ref int curr_Y_Coord)
		{
			NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;
			// Vertical alignment is set on each call because the shared format is also changed by
			// the other drawing code.
			_tempStringFormat.LineAlignment = StringAlignment.Center;



			CYLADOR.Printing.PrintDocument_Interventions.InterventionInfo refRecord = null;
			Font textFont;
			ReportTableInfo_DELETE_THIS ti;
			if(tableInd == 0)
			{
				ti = _reportTable1Info;
			}
			else
			{
				ti = _reportTable2Info;
				if(rowInd < 0) _tempStringFormat.LineAlignment = StringAlignment.Near;
			}



			int left = ti.TableLeft;
			int right = ti.TableRight;
			int curr_Y_Coord_In = curr_Y_Coord;



			int rowHeight;
			if(rowInd < 0)
			{
				rowHeight = ti.HeaderColsHeight;
				// Header rows also get a top line one unit above them; data rows draw only their
				// bottom line.
				g.DrawLine(Pens.Black, left, curr_Y_Coord_In - 1, right, curr_Y_Coord_In - 1);

				textFont = _reportTableColTitles_Font;
			}
			else
			{
				textFont = _reportTableCells_Font;

				refRecord = _interventions[rowInd];

				string commentsText = GetTableCellValue(0, rowInd, COMMENTS_COL_IND);

				// Row height depends only on the reason text: empty text gives the minimum height,
				// otherwise the text's wrapped height at the reason column's width.
				if(commentsText == null || commentsText.Length == 0)
				{
					rowHeight = _tableRowHeight;
				}
				else
				{
					ReportTableInfo_DELETE_THIS.ColInfo ci = ti[COMMENTS_COL_IND];
					const int EXTRA_HEIGHT = 5;

					// With a minimum of 25, text 40.3 high gives 41 + 5 = 46, and text 12 high
					// gives 25.
					rowHeight = (int)Math.Ceiling(g.MeasureString(refRecord.Comments, _reportTableCells_Font,
						ci.Width).Height);
					if(rowHeight < _tableRowHeight)
						rowHeight = _tableRowHeight;
					else
						rowHeight += EXTRA_HEIGHT;

					// A row taller than the table space of a first page (under the title, summary
					// and header) is cut to that space, and its reason text is clipped.
					int emptyPageRowSpace = _rectangleWithinWhichToPrint.Bottom - _rectangleWithinWhichToPrint.Top -
						_reportTitleHeigth - _reportSummaryBlockHeigt - ti.HeaderColsHeight;
					if(rowHeight > emptyPageRowSpace && emptyPageRowSpace >= _tableRowHeight)
						rowHeight = emptyPageRowSpace;
				}
			}

			int rowEnd_Y_Coord = curr_Y_Coord + rowHeight;

			// Nothing of a data row is drawn when it does not fit, so DrawPage can retry it on the
			// next page.
			if(rowEnd_Y_Coord > _rectangleWithinWhichToPrint.Bottom) return false;

			g.DrawLine(Pens.Black, left, rowEnd_Y_Coord, right, rowEnd_Y_Coord);


			for(int colInd = 0; colInd < ti.NumOfColumns; colInd++)
			{
				ReportTableInfo_DELETE_THIS.ColInfo ci = ti[colInd];
				
				_tempRectangle_1.X = ci.X;
				_tempRectangle_1.Width = ci.Width;

				_tempStringFormat.Alignment = StringAlignment.Center;

				string cellText;
				if(rowInd < 0)
				{
					cellText = ci.Title;
					_tempRectangle_1.Y = ci.Y + curr_Y_Coord_In;
					_tempRectangle_1.Height = ci.Height;

					if(tableInd == 1)
					{
						if(colInd == 3)
						{
							g.DrawLine(Pens.Black, _tempRectangle_1.X,
								_tempRectangle_1.Bottom - 3, _tempRectangle_1.Right, _tempRectangle_1.Bottom - 3);
						}
						else if(colInd == 4)
						{
							g.DrawLine(Pens.Black, _tempRectangle_1.Right,
								_tempRectangle_1.Top + 3, _tempRectangle_1.Right, _tempRectangle_1.Bottom - 3);
						}
					}
				}
				else
				{
					// Columns whose CellValueShouldBeRendered is false get no text.
					if(!ci.CellValueShouldBeRendered) continue;
					cellText = GetTableCellValue(tableInd, rowInd, colInd);
					_tempRectangle_1.Y = curr_Y_Coord_In;
					_tempRectangle_1.Height = rowHeight;

					// Reason text is left-aligned so wrapped lines read normally; other cells stay
					// centered.
					if(colInd == COMMENTS_COL_IND)
						_tempStringFormat.Alignment = StringAlignment.Near;
				}

				
				g.DrawString(cellText, textFont,
					DrawingObjects.BlackBrush, _tempRectangle_1, _tempStringFormat);
			}








			curr_Y_Coord = rowEnd_Y_Coord;

			return true;
		}



		/// <summary>
		/// Drops the loaded records and the column layout, so the next InitializeNumOfPages
		/// rebuilds the columns; InitBeforePrinting must run again to reload records.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			_interventions = null;
			_reportTable1Info = null;
			_reportTable2Info = null;
		}
	}
}
