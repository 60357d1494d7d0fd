/*
 * Prints risk-list results in one of two modes: a single summary page of analysis counts grouped
 * under four headings, or a paginated table of the risk-list rows. The constructor builds the
 * fixed heading and subcategory layout. InitBeforePrinting must then supply the mode and the table
 * before printing starts. InitializeNumOfPages measures every font height and column width that
 * both drawing paths reuse, and works out rows per page, before DrawPage sends each page to the
 * summary or the table drawer. Measured sizes, _numOfRecordsPerPage and the reused cell rectangle
 * are instance state shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Base_Lib;
using Base_Lib.Drawing;
using SPIROLA_Lib.Printing;
using SpirolaDataProviderBase.DB;

using CYLADOR.SpirometryData;
using CYLADOR.RiskListForms;
using CYLADOR.SpirolaSettings;
using CYLADOR.Printing;
using SpirolaGraphics = Base_Lib.Drawing.NorvovikGraphics;

namespace CYLADOR.Printing
{
	public class PrintDocument_RiskList : SpirolaPrintDocument
	{
		/// <summary>
		/// Selects summary or table output; set only by InitBeforePrinting and left unchanged by
		/// Reset.
		/// </summary>
		protected PrintedObject _printedObject;

		protected SpirometryDBInfo _spirometryDBInfo;

		/// <summary>
		/// Supplies the column captions and the rows of the table. It is cleared by Reset, so
		/// InitBeforePrinting must run again before the next print.
		/// </summary>
		protected RiskListDataTable _riskListDataTable;

		/// <summary>
		/// Computed only in table mode by InitializeNumOfPages, and used by DrawRiskListPage to
		/// find which rows belong to a page.
		/// </summary>
		protected int _numOfRecordsPerPage;

		protected string _reportTitle = "Risk List Summary";

		/// <summary>
		/// Base vertical gap; the summary page uses four times this value after the title and
		/// between heading blocks.
		/// </summary>
		protected float _vertDistanceBetweenText = 10f;

		// Calculated in InitializeTextSizes

		private float _reportTitleHeight;

		private float _reportTitleWidth;

		private float _category1_Labels_Height;

		private float _category2_Labels_Height;

		/// <summary>
		/// Padding above and below the text in a table row, so row height is text height plus 12.
		/// </summary>
		protected int _rowMargin = 6;

		/// <summary>
		/// Added above and below the tallest header caption, so the header row grows by 30.
		/// </summary>
		protected int _headerCellsMargin = 15;

		private float _riskListTableHeaderColumns_Height;

		private float _riskListTableHeaderColumns_Width;

		private float _textHeight;

		private float _rowHeight;

		/// <summary>
		/// The four heading groups filled by the constructor; list order is the order they are
		/// printed in.
		/// </summary>
		protected List<Category1_Label> _category_1_Labels = new List<Category1_Label>(3);

		/// <summary>
		/// Moved cell by cell while drawing the table; DrawRiskListPage resets X and Y at its
		/// start, so no position carries over from one page to the next.
		/// </summary>
		private RectangleF _cellValueRect = new RectangleF();

		/// <summary>
		/// Builds four headings with three subcategories each; DrawSummaryPage fetches a value for
		/// each pair through an explicit match, so a new subcategory needs a matching branch there.
		/// </summary>
		public PrintDocument_RiskList(PrintManager spirolaPrintManager, SpirometryDBInfo spirometryDBInfo)
			: base(spirolaPrintManager)
		{
			_spirometryDBInfo = spirometryDBInfo;

			Category1_Label category_1_Label = new Category1_Label(Category1_Labels.Summary);
			category_1_Label.Subcategories.Add(Category2_Labels.TotalIndividualsScreened);
			category_1_Label.Subcategories.Add(Category2_Labels.TotalWithTwoOrMoreObservations);
			category_1_Label.Subcategories.Add(Category2_Labels.SelectedIntoRiskList);
			_category_1_Labels.Add(category_1_Label);

			category_1_Label = new Category1_Label(Category1_Labels.ExcessiveDecline);
			category_1_Label.Subcategories.Add(Category2_Labels.FEV1_Below_CYLADOR);
			category_1_Label.Subcategories.Add(Category2_Labels.ExcessiveSlope);
			category_1_Label.Subcategories.Add(Category2_Labels.Excessive_FEV1_Variability);
			_category_1_Labels.Add(category_1_Label);

			category_1_Label = new Category1_Label(Category1_Labels.ExcessiveDeclineFVC);
			category_1_Label.Subcategories.Add(Category2_Labels.FVC_Below_CYLADOR);
			category_1_Label.Subcategories.Add(Category2_Labels.ExcessiveSlopeFVC);
			category_1_Label.Subcategories.Add(Category2_Labels.Excessive_FVC_Variability);
			_category_1_Labels.Add(category_1_Label);

			category_1_Label = new Category1_Label(Category1_Labels.LastObservationBellowLLN);
			category_1_Label.Subcategories.Add(Category2_Labels.FEV1_Below_LLN);
			category_1_Label.Subcategories.Add(Category2_Labels.FVC_Below_LLN);
			category_1_Label.Subcategories.Add(Category2_Labels.FEV1_FVC_Ratio_Below_LLN);
			_category_1_Labels.Add(category_1_Label);
		}

		/// <summary>
		/// Must be called before printing, because InitializeTextSizes reads the table's columns
		/// and InitializeNumOfPages and DrawPage branch on the mode.
		/// </summary>
		public void InitBeforePrinting(PrintedObject printedObject, RiskListDataTable riskListDataTable)
		{
			_printedObject = printedObject;

			_riskListDataTable = riskListDataTable;
		}


		/// <summary>
		/// Releases the table after a print; the mode stays set.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			_riskListDataTable = null;
		}

		/// <summary>
		/// Measures sample strings once per print job so that both drawing paths can lay out text
		/// without measuring each line again.
		/// </summary>
		protected void InitializeTextSizes(Rectangle rectangleWithinWhichToPrint)
		{
			SpirolaGraphics spirolaGraphics = _printPageEventArgs_CurrPage.Graphics;

			SizeF textSize = spirolaGraphics.MeasureString(_reportTitle, _reportTitle1_Font, rectangleWithinWhichToPrint.Width);
			_reportTitleWidth = textSize.Width;
			_reportTitleHeight = textSize.Height;

			_category1_Labels_Height = spirolaGraphics.MeasureString("Label_1", _reportLabels_Font, _rectangleWithinWhichToPrint.Width).Height;

			_category2_Labels_Height = spirolaGraphics.MeasureString("Label_2", _reportLabels_Font, _rectangleWithinWhichToPrint.Width).Height;

			_textHeight = spirolaGraphics.MeasureString("0", _reportText_Font, _rectangleWithinWhichToPrint.Width).Height;

			// Example: text height 14 gives a row height of 14 + 2 × 6 = 26.
			_rowHeight = _textHeight + _rowMargin * 2;


			// Every column gets an equal share of the print width; for example, 700 units over 7
			// columns gives 100 each. Captions are then wrapped to that width.
			_riskListTableHeaderColumns_Width = (float)rectangleWithinWhichToPrint.Width / (float)_riskListDataTable.Columns.Count;

			// Find the tallest column header
			_riskListTableHeaderColumns_Height = 0;
			float tempHeight = 0;
			foreach (DataColumn dataColumn in _riskListDataTable.Columns)
			{
				// The header height must fit the tallest wrapped caption, because all header cells
				// share one height.
				tempHeight = spirolaGraphics.MeasureString(dataColumn.Caption, _reportTableColTitles_Font, (int)_riskListTableHeaderColumns_Width).Height;
				if (tempHeight > _riskListTableHeaderColumns_Height)
					_riskListTableHeaderColumns_Height = tempHeight;
			}
			_riskListTableHeaderColumns_Height += (float)_headerCellsMargin * 2;
		}

		protected override int InitializeNumOfPages(Rectangle rectangleWithinWhichToPrint)
		{
			SpirolaGraphics spirolaGraphics = _printPageEventArgs_CurrPage.Graphics;

			// Sizes are measured even for the one-page summary, because DrawSummaryPage relies on
			// the title and label heights.
			InitializeTextSizes(rectangleWithinWhichToPrint);

			if (_printedObject == PrintedObject.SummaryReport)
				return 1;

			// Example: height 1000, header 60 and row 26 give floor(940 / 26) = 36 rows per page,
			// and 100 rows then give ceil(100 / 36) = 3 pages. An empty table gives 0 pages.
			_numOfRecordsPerPage = (int)Math.Floor((rectangleWithinWhichToPrint.Height - _riskListTableHeaderColumns_Height) / _rowHeight);
			return (int)Math.Ceiling((float)_riskListDataTable.Rows.Count / (float)_numOfRecordsPerPage);
		}

		/// <summary>
		/// The page index matters only in table mode; the summary always fits on its single page.
		/// </summary>
		protected override void DrawPage(SpirolaPrintPageEventArgs e)
		{
			if (_printedObject == PrintedObject.SummaryReport)
				DrawSummaryPage();
			else
				DrawRiskListPage(e.PageInd);
		}

		/// <summary>
		/// Lays out the page from top to bottom with a running y. It draws a centred title, five
		/// header rows describing the date, database, table and test-date filter, a rule, and then
		/// each heading with its subcategory values.
		/// </summary>
		protected override void DrawSummaryPage()
		{
			string dateString = DateTime.Now.ToShortDateString();

			SpirolaGraphics spirolaGraphics = _printPageEventArgs_CurrPage.Graphics;

			// A single-unit width
			float width_30 = 30;

			// Drawing location of the current text
			float y = _rectangleWithinWhichToPrint.Top;

			// Vertical distance between items on different categories
			float verticalDistanceBetweenCategories = 4 * _vertDistanceBetweenText;
			// Centres the title: with a width of 700 and a title 200 wide, the title starts 250
			// units from the left edge.
			spirolaGraphics.DrawString(_reportTitle, _reportTitle1_Font, DrawingObjects.BlackBrush,
			(float)(_rectangleWithinWhichToPrint.Left + (_rectangleWithinWhichToPrint.Width - _reportTitleWidth) * 0.5), y);
			y += _reportTitleHeight + 4 * _vertDistanceBetweenText;


			string headerItem_Date = "Date:";
			string headerItem_DatabaseName = "Database:";
			string headerItem_TableName = "Table:";
			string headerItem_FirstTest = "First Test:";
			string headerItem_LastTest = "Last Test:";

			// Report Header
			SizeF stringSize = spirolaGraphics.MeasureString(headerItem_FirstTest, _reportLabels_Font);
			// Every header value starts at the measured width of the "First Test:" label plus 30,
			// so all the values line up in one column.
			float itemValueDrawingPoint_X_Offset = stringSize.Width;

			stringSize = spirolaGraphics.MeasureString(dateString, _reportText_Font);
			// The end date of a range is placed after the width of today's date string plus 30,
			// which clears a start date written in the same short format.
			float intervalValueGap = stringSize.Width + 10;

			RectangleF rectangleF = new RectangleF();

			// Each index from 0 to 4 picks one header row. Rows 3 and 4 show a date range, with
			// the start in fieldValue and the end in firstTestValue2.
			for (int itemInd = 0; itemInd < 5; itemInd++)
			{
				float rowHeight = _category1_Labels_Height;
				float itemTitleDrawingPoint_X = _rectangleWithinWhichToPrint.Left;

				string fieldString = null;
				// Both values start empty, so a missing setting prints a blank instead of skipping
				// the row.
				string fieldValue = string.Empty;
				string firstTestValue2 = string.Empty;
				if (itemInd == 0)
				{
					fieldString = headerItem_Date;
					fieldValue = dateString;
				}
				else if (itemInd == 1)
				{
					fieldString = headerItem_DatabaseName;

					if (Settings.CurrSettings.DbSettings.DBConnectionOptions != null)
						fieldValue = Settings.CurrSettings.DbSettings.DBConnectionOptions.GetFriendlyDescription();
				}
				else if (itemInd == 2)
				{
					fieldString = headerItem_TableName;

					if (Settings.CurrSettings.DbSettings.SpirolaTableInfo != null)
						fieldValue = Settings.CurrSettings.DbSettings.SpirolaTableInfo.FullTableName;
				}
				else if (itemInd == 3)
				{
					fieldString = headerItem_FirstTest;

					if (Settings.CurrSettings.DbSettings.DatasetFilter.FirstTestRange_Start != null)
						fieldValue = Settings.CurrSettings.DbSettings.DatasetFilter.FirstTestRange_Start.Value.ToShortDateString();

					if (Settings.CurrSettings.DbSettings.DatasetFilter.FirstTestRange_End != null)
						firstTestValue2 = Settings.CurrSettings.DbSettings.DatasetFilter.FirstTestRange_End.Value.ToShortDateString();
				}
				else if (itemInd == 4)
				{
					fieldString = headerItem_LastTest;

					if (Settings.CurrSettings.DbSettings.DatasetFilter.LastTestRange_Start != null)
						fieldValue = Settings.CurrSettings.DbSettings.DatasetFilter.LastTestRange_Start.Value.ToShortDateString();

					if (Settings.CurrSettings.DbSettings.DatasetFilter.LastTestRange_End != null)
						firstTestValue2 = Settings.CurrSettings.DbSettings.DatasetFilter.LastTestRange_End.Value.ToShortDateString();
				}


				spirolaGraphics.DrawString(fieldString, _reportLabels_Font, DrawingObjects.BlackBrush, itemTitleDrawingPoint_X, y);

				// The x location for the title of the divided value
				float itemValueTitleDraingPoint_X = itemTitleDrawingPoint_X + itemValueDrawingPoint_X_Offset + width_30;

				// The x location of the value
				float itemValueDraingPoint_X = itemValueTitleDraingPoint_X + intervalValueGap + 20;

				// The first value is drawn inside a rectangle that runs to the page width, so a
				// long database description wraps and makes this row taller.
				if (fieldValue != null)
				{
					rectangleF.X = itemValueTitleDraingPoint_X;
					rectangleF.Y = y;
					rectangleF.Width = _rectangleWithinWhichToPrint.Width - rectangleF.Left;
					rectangleF.Height = 500;
					float height = spirolaGraphics.MeasureString(fieldValue, _reportLabels_Font, (int)rectangleF.Width).Height;

					if (height > rowHeight)
					{
						// If the string is too long to fit in one row, the next row will have to start much lower
						rowHeight = height;
					}

					spirolaGraphics.DrawString(fieldValue, _reportText_Font, DrawingObjects.BlackBrush, rectangleF);
				}
				if (firstTestValue2 != null)
				{
					spirolaGraphics.DrawString(firstTestValue2, _reportText_Font, DrawingObjects.BlackBrush, itemValueDraingPoint_X, y);
				}

				// The y position advances by the possibly enlarged row height, so a wrapped value
				// pushes the following rows down.
				y += rowHeight + _vertDistanceBetweenText;
			}


			// A horizontal black line
			spirolaGraphics.DrawLine(Pens.Black,
				(float)_rectangleWithinWhichToPrint.Left, (float)y,
				(float)_rectangleWithinWhichToPrint.Right, (float)y);
			y += 2 * _vertDistanceBetweenText;


			// Each heading is drawn at the left margin, and its subcategories are indented by 30.
			foreach (Category1_Label category1_Label in _category_1_Labels)
			{
				spirolaGraphics.DrawString(HelperFunctions.EnumToString(category1_Label.Category1), _reportLabels_Font, DrawingObjects.BlackBrush, _rectangleWithinWhichToPrint.Left, y);
				y += _category1_Labels_Height + _vertDistanceBetweenText;

				// The max width of the subcategory labels
				float subcategoriesMaxWidth = 0;

				// First find the longest text, then draw the text
				for (int dataInd = 1; dataInd >= 0; dataInd--)
				{
					foreach (Category2_Labels category2_Labels in category1_Label.Subcategories)
					{
						string subcategoryString = HelperFunctions.EnumToString(category2_Labels);

						if (dataInd == 1)
						{
							float subcategoryStringWidth = spirolaGraphics.MeasureString(subcategoryString, _reportLabels_Font, _rectangleWithinWhichToPrint.Width).Width;

							if (subcategoryStringWidth > subcategoriesMaxWidth)
								subcategoriesMaxWidth = subcategoryStringWidth;
						}
						else
						{
							object fieldValue = null;

							// Counts come from the database info's analysis engine. Some are shown
							// as a count plus a percentage rounded to one decimal; for example, 12
							// and 7.456 become "12(7.5%)".
							SpirometryDBInfo.RiskListAnalysis riskListAnalysis = _spirometryDBInfo.RiskListAnalysisEngine;

							if (category1_Label.Category1 == Category1_Labels.Summary)
							{
								if (category2_Labels == Category2_Labels.TotalIndividualsScreened)
									fieldValue = riskListAnalysis.NumOParticipantsAnalysed;
								else if (category2_Labels == Category2_Labels.TotalWithTwoOrMoreObservations)
									fieldValue = riskListAnalysis.NumOfParticipantsWithTwoOrMoreObservations;
								else if (category2_Labels == Category2_Labels.SelectedIntoRiskList)
									fieldValue = riskListAnalysis.NumOfParticipantsInRiskList;
							}
							else if (category1_Label.Category1 == Category1_Labels.ExcessiveDecline)
							{
								if (category2_Labels == Category2_Labels.FEV1_Below_CYLADOR)
									fieldValue = string.Format("{0}({1}%)", riskListAnalysis.NumOfParticipantsWithFEV1BelowCYLADOR, Math.Round(riskListAnalysis.PercentageOfParticipantsWithFEV1BelowCYLADOR, 1));
								else if (category2_Labels == Category2_Labels.ExcessiveSlope)
									fieldValue = riskListAnalysis.NumOfParticipantsWithExcessiveSlope;
								else if (category2_Labels == Category2_Labels.Excessive_FEV1_Variability)
									fieldValue = riskListAnalysis.NumOfParticipantsWithExcessive_FEV1_Variability;
							}
							else if (category1_Label.Category1 == Category1_Labels.ExcessiveDeclineFVC)
							{
								if (category2_Labels == Category2_Labels.FVC_Below_CYLADOR)
									fieldValue = string.Format("{0}({1}%)", riskListAnalysis.NumOfParticipantsWithFVCBelowCYLADOR, Math.Round(riskListAnalysis.PercentageOfParticipantsWithFVCBelowCYLADOR, 1));
								else if (category2_Labels == Category2_Labels.ExcessiveSlopeFVC)
									fieldValue = riskListAnalysis.NumOfParticipantsWithExcessiveSlopeFVC;
								else if (category2_Labels == Category2_Labels.Excessive_FVC_Variability)
									fieldValue = riskListAnalysis.NumOfParticipantsWithExcessive_FVC_Variability;
							}
							else if (category1_Label.Category1 == Category1_Labels.LastObservationBellowLLN)
							{
								if (category2_Labels == Category2_Labels.FEV1_Below_LLN)
									fieldValue = string.Format("{0}({1}%)", riskListAnalysis.NumOfParticipantsWithFEV1BelowLLN, Math.Round(riskListAnalysis.PercentageOfParticipantsWithFEV1BelowLLN, 1));
								else if (category2_Labels == Category2_Labels.FVC_Below_LLN)
									fieldValue = string.Format("{0}({1}%)", riskListAnalysis.NumOfParticipantsWithFVCBelowLLN, Math.Round(riskListAnalysis.PercentageOfParticipantsWithFVCBelowLLN, 1));
								else if (category2_Labels == Category2_Labels.FEV1_FVC_Ratio_Below_LLN)
									fieldValue = string.Format("{0}({1}%)", riskListAnalysis.NumOfParticipantsWithFEV1_FVC_RatioBelowLLN, Math.Round(riskListAnalysis.PercentageOfParticipantsWithFEV1_FVC_RatioBelowLLN, 1));
							}

							spirolaGraphics.DrawString(subcategoryString, _reportLabels_Font, DrawingObjects.BlackBrush, _rectangleWithinWhichToPrint.Left + width_30, y);

							// Values start 20 units past the widest label. The y offset centres
							// the text-font line within the taller label line by adding half the
							// height difference.
							if (fieldValue != null)
								spirolaGraphics.DrawString(fieldValue.ToString(), _reportText_Font, DrawingObjects.BlackBrush, _rectangleWithinWhichToPrint.Left + width_30 + subcategoriesMaxWidth + 20, y + ((_category2_Labels_Height - _textHeight) * 0.5f));

							y += _category2_Labels_Height + _vertDistanceBetweenText;
						}

					}
				}

				// After each heading block the page skips an extra 4 × 10 = 40 units.
				y += verticalDistanceBetweenCategories;
			}
		}

		/// <summary>
		/// Draws the header again at the top of every page, then this page's slice of rows. Example
		/// with 36 rows per page and 100 rows: page index 2 starts at row 72 and draws min(28, 36)
		/// = 28 rows, ending at row 99.
		/// </summary>
		protected void DrawRiskListPage(int pageInd)
		{
			SpirolaGraphics spirolaGraphics = _printPageEventArgs_CurrPage.Graphics;

			int startRowInd = pageInd * _numOfRecordsPerPage;
			int numOfRowsOnCurrPage = Math.Min(_riskListDataTable.Rows.Count - startRowInd, _numOfRecordsPerPage);
			int endRowInd = startRowInd + numOfRowsOnCurrPage - 1;


			// Table header
			_cellValueRect.X = _rectangleWithinWhichToPrint.Left;
			_cellValueRect.Y = _rectangleWithinWhichToPrint.Top;
			_cellValueRect.Width = _riskListTableHeaderColumns_Width;
			_cellValueRect.Height = _riskListTableHeaderColumns_Height;


			// Centring both ways applies to the header captions and to every data cell drawn
			// afterwards.
			_tempStringFormat.Alignment = StringAlignment.Center;
			_tempStringFormat.LineAlignment = StringAlignment.Center;

			// Draw the top horizontal line
			spirolaGraphics.DrawLine(Pens.Black, _rectangleWithinWhichToPrint.X, _cellValueRect.Y, _rectangleWithinWhichToPrint.Right, _cellValueRect.Y);

			// First draw the text for each column
			foreach (DataColumn col in _riskListDataTable.Columns)
			{
				spirolaGraphics.DrawString(col.Caption, _reportTableColTitles_Font, DrawingObjects.BlackBrush, _cellValueRect, _tempStringFormat);
				_cellValueRect.X += _riskListTableHeaderColumns_Width;
			}

			_cellValueRect.Y += _riskListTableHeaderColumns_Height;


			// Table rows
			_cellValueRect.Height = _rowHeight;


			// Each row draws a rule above itself, then its cells in column order at equal widths.
			// Values are printed through ToString, so a DBNull cell prints blank.
			for (int rowInd = startRowInd; rowInd <= endRowInd; rowInd++)
			{
				DataRow currDataRow = _riskListDataTable.Rows[rowInd];

				_cellValueRect.X = _rectangleWithinWhichToPrint.Left;

				// Draw the top horizontal line
				spirolaGraphics.DrawLine(Pens.Black, _rectangleWithinWhichToPrint.X, _cellValueRect.Y, _rectangleWithinWhichToPrint.Right, _cellValueRect.Y);

				for (int colInd = 0; colInd < _riskListDataTable.Columns.Count; colInd++)
				{
					spirolaGraphics.DrawString(currDataRow[colInd].ToString(), _reportText_Font, DrawingObjects.BlackBrush, _cellValueRect, _tempStringFormat);
					_cellValueRect.X += _riskListTableHeaderColumns_Width;
				}

				_cellValueRect.Y += _rowHeight;
			}

			// Draw the bottom horizontal line
			spirolaGraphics.DrawLine(Pens.Black, _rectangleWithinWhichToPrint.X, _cellValueRect.Y, _rectangleWithinWhichToPrint.Right, _cellValueRect.Y);
		}


		/// <summary>
		/// Pairs one summary heading with the ordered subcategory rows printed beneath it.
		/// </summary>
		protected class Category1_Label
		{
			// Label on the left side

			protected Category1_Labels _category1_Label;

			// Secondary label on the left side

			protected List<Category2_Labels> _subcategories = new List<Category2_Labels>(3);

			public Category1_Labels Category1
			{
				get { return _category1_Label; }
			}

			public List<Category2_Labels> Subcategories
			{
				get { return _subcategories; }
			}

			public Category1_Label(Category1_Labels category1_Label)
			{
				_category1_Label = category1_Label;
			}

		}

		/// <summary>
		/// Summary-page headings; the constructor uses each member once, in declaration order.
		/// </summary>
		protected enum Category1_Labels
		{
			Summary,

			[DescriptionAttribute("FEV1 Excessive Decline or Variation")]
			ExcessiveDecline,

			[DescriptionAttribute("FVC Excessive Decline or Variation")]
			ExcessiveDeclineFVC,

			[DescriptionAttribute("Last Observation Bellow LLN")]
			LastObservationBellowLLN
		}

		/// <summary>
		/// Subcategory rows; the constructor assigns three consecutive members, starting after
		/// Summary, to each heading.
		/// </summary>
		protected enum Category2_Labels
		{

			Summary,

			[DescriptionAttribute("Total Individuals Screened:")]
			TotalIndividualsScreened,

			[DescriptionAttribute("Total with 2 or More Observations:")]
			TotalWithTwoOrMoreObservations,

			[DescriptionAttribute("Selected Into Risk List:")]
			SelectedIntoRiskList,


			[DescriptionAttribute("FEV1  Below CYLADOR:")]
			FEV1_Below_CYLADOR,

			[DescriptionAttribute("Excessive Slope:")]
			ExcessiveSlope,

			[DescriptionAttribute("Excessive FEV1 Variation:")]
			Excessive_FEV1_Variability,


			[DescriptionAttribute("FVC  Below CYLADOR:")]
			FVC_Below_CYLADOR,

			[DescriptionAttribute("FVC Excessive Slope:")]
			ExcessiveSlopeFVC,

			[DescriptionAttribute("Excessive FVC Variation:")]
			Excessive_FVC_Variability,


			[DescriptionAttribute("FEV1 Below LLN:")]
			FEV1_Below_LLN,

			[DescriptionAttribute("FVC Below LLN:")]
			FVC_Below_LLN,

			[DescriptionAttribute("FEV1/FVC Below LLN:")]
			FEV1_FVC_Ratio_Below_LLN
		}

		/// <summary>
		/// Chosen through InitBeforePrinting; SummaryReport always prints one page, and RiskList
		/// prints as many pages as the rows need.
		/// </summary>
		public enum PrintedObject
		{
			SummaryReport,
			RiskList
		}
	}
}
