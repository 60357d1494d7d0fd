using System;
using Base_Lib.Styles;
using Base_Lib.UserControls.GridViews;
using Base_Lib;
using System.Drawing;
using System.Windows.Forms;
using CYLADOR.QuestionnaireLoading.BOL;
using System.ComponentModel;
using SpirolaAdvancedDataGridView = Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;

namespace CYLADOR.QuestionnaireLoading.Forms
{
		public class ScannedPageInfosGridView : SpirolaAdvancedDataGridView
		{
				public ScannedPageInfosGridView() : base()
				{
				}

				public void InitializeDataGridView()
				{
						//call base function
						this.InitializeDataGridView(true, false, true, DataGridViewTriState.False, Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts);

						//assign properties of the data grid view specific to that object
						this.AllowUserToAddRows = false;
						this.AllowUserToDeleteRows = false;
				}

				//types of column headers for the data grid views
				public enum ColumnNames
				{
						/// <summary>
						/// Column creation maps each index through Enum.GetValues, and the tooltip
						/// handler tests index 0, so this member must keep value 0 and its first
						/// position.
						/// </summary>
						[Description("Status")]ReadStatus = 0,  //must be first
						[Description("Parsed Page#")]PageNumInQuestionnaire,
                        [Description("Page# in PDF")]PageOrderInPDF,
                    }

				//ascertain type of datasource for the grid
				public new ScannedPageInfoDataSource DataSource
				{
						// The cast throws if a source of any other type was assigned through the
						// base class.
						get { return (ScannedPageInfoDataSource)base.DataSource; }
						set { base.DataSource = value; }
				}

				protected override int NumOfColumns
				{
						//get the number of custom defined columns in the enum
						get { return Enum.GetValues(typeof(ColumnNames)).Length; }
				}

				public override IBindingList CreateBindingListDataSource()
				{
						return new ScannedPageInfoDataSource();
				}

				protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
				{
						//Create columns by the order defined in the enum
						ColumnNames columnNameDisplayed = (ColumnNames)Enum.GetValues(typeof(ColumnNames)).GetValue(colInd);

						DataGridViewColumn dummyTemplateColumnForBaseInfo = null;
						DataGridViewTextBoxColumn templateTextBoxColumn = null;
						DataGridViewImageColumn templateImageColumn = null;

						int colWidth = -1;
						bool bReadOnly = true;
						if (columnNameDisplayed == ColumnNames.ReadStatus)
						{
								templateImageColumn = new DataGridViewImageColumn(false);
								dummyTemplateColumnForBaseInfo = templateImageColumn;

								// Each of the three columns starts at a third of the grid width
								// less a 10 pixel margin, e.g. a 310 pixel grid gives (310 - 10) /
								// 3 = 100 each.
								colWidth = (this.Width - 10) / 3;

								// DataPropertyName must match a property name on the row objects
								// exactly, or the cell stays empty without any error.
								dummyTemplateColumnForBaseInfo.DataPropertyName = "PageLoadedStatusImage";
						}
						else if(  columnNameDisplayed == ColumnNames.PageNumInQuestionnaire ||
                                  columnNameDisplayed == ColumnNames.PageOrderInPDF  )
						{
								templateTextBoxColumn = new DataGridViewTextBoxColumn();
								dummyTemplateColumnForBaseInfo = templateTextBoxColumn;

								colWidth = (this.Width - 10) / 3;

								if (columnNameDisplayed == ColumnNames.PageNumInQuestionnaire)
								{
										dummyTemplateColumnForBaseInfo.DataPropertyName = "PageNumInQuestionnaireToStr";
								}
								else
								{
										dummyTemplateColumnForBaseInfo.DataPropertyName = "PageOrderInPDFToStr";
								}
						}

						// A grid narrower than 13 pixels gives a width of 0 or less, so the column
						// then keeps its default width and has no minimum.
						if (colWidth > 0)
						{
								dummyTemplateColumnForBaseInfo.Width = colWidth;
								// Auto sizing may widen the column but never narrows it below this
								// starting third.
								dummyTemplateColumnForBaseInfo.MinimumWidth = dummyTemplateColumnForBaseInfo.Width;
						}
						dummyTemplateColumnForBaseInfo.ReadOnly = bReadOnly;

						//specify alignment for the cells for the column
						dummyTemplateColumnForBaseInfo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

						// Sorting is turned off so rows keep the order of the data source, which
						// the row index lookups in the event handlers depend on.
						dummyTemplateColumnForBaseInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
						//create header text and cell style based upon the defined enum
						dummyTemplateColumnForBaseInfo.HeaderText = HelperFunctions.EnumToString(columnNameDisplayed);
						dummyTemplateColumnForBaseInfo.HeaderCell.Style.WrapMode = DataGridViewTriState.True;

						dummyTemplateColumnForBaseInfo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
						dummyTemplateColumnForBaseInfo.Name = columnNameDisplayed.ToString();

						return dummyTemplateColumnForBaseInfo;
				}

				//One way the datagridview is made to be performant is to defer these till they are needed - when they are displayed.
				protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
				{
						base.OnCellFormatting(e);

						// Header cells (row or column index -1) also raise formatting and have no
						// data row, so they are skipped here.
						if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0) && (DataSource != null) && (DataSource.Count >= 0))
						{
								//get the current row (data element in the list) to add to the row.
								QuestionnairesLoader.LoadedPageInfo currentPageInfo = this.DataSource[e.RowIndex];

								//color the page by its selections mode and processed status
								if (currentPageInfo.PageSelectionsMode == QuestionnairesLoader.LoadedPageInfo.QuestPageSelectionsMode.PageDataIsIgnored)
								{
										e.CellStyle.BackColor = Color.Gray;
								}
								else
								{
										QuestionnairesLoader.LoadedPageInfo.PageProcessedStatus pageStatus = currentPageInfo.ProcessedStatus;

										// Only these two statuses count as fine; any other status,
										// including ones added to the enum later, turns the row
										// red.
										if ((pageStatus == QuestionnairesLoader.LoadedPageInfo.PageProcessedStatus.UserIsResponsibleForPageSelections) ||
											    (pageStatus == QuestionnairesLoader.LoadedPageInfo.PageProcessedStatus.PageNumConsistentWithPrevPage))
										{
												e.CellStyle.BackColor = Color.White;
										}
										else
										{
												e.CellStyle.BackColor = Color.Red;
										}
								}
						}
				}

				protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
				{
						base.OnCellToolTipTextNeeded(e);
						if (e.RowIndex < 0 || e.ColumnIndex < 0)
						{
								return;
						}
						//status column
						if (e.ColumnIndex == 0)
						{
								// Column index 0 is taken to be the status column, which holds
								// only while ReadStatus stays first and is 0 in ColumnNames.
								QuestionnairesLoader.LoadedPageInfo currentPageInfo = this.DataSource[e.RowIndex];

								//create a "status description" tool tip
								e.ToolTipText = currentPageInfo.GetPageProcessedStatusDescription();
						}
				}
		}
}
