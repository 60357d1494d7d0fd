using System;
using Base_Lib.Styles;
using Base_Lib.UserControls.GridViews;
using Base_Lib;
using System.Windows.Forms;
using CYLADOR.QuestionnaireLoading.BOL;
using System.ComponentModel;
using SpirolaAdvancedDataGridView = Base_Lib.UserControls.GridViews.NorvovikAdvancedDataGridView;

namespace CYLADOR.QuestionnaireLoading.Forms
{
		/// <summary>
		/// The questionnaires read from a PDF: a check box marking each for transfer, its read status,
		/// participant ID and pages in the PDF.
		/// </summary>
		public class ScanedQuestsGridView : SpirolaAdvancedDataGridView
		{
				public ScanedQuestsGridView() : base()
				{
				}

				public void InitializeDataGridView()
				{
						this.InitializeDataGridView(true, false, true, DataGridViewTriState.False, Base_Lib.Styles.ControlStyles.DataGridViewStylesWithMediumFonts);

						this.AllowUserToAddRows = false;
						this.AllowUserToDeleteRows = false;
				}

				public enum ColumnNames
				{
						[Description("Transfer")]ShouldBeTransferredToDB = 0,
						[Description("Status")]QuestReadStatusImage,
						[Description("Participant ID")]ParticipantID,
						[Description("Pages in PDF")]PageNumbersInPDF,
				}

				public new ScannedQuestInfoDataSource DataSource
				{
						get { return (ScannedQuestInfoDataSource)base.DataSource; }
						set { base.DataSource = value; }
				}

				protected override int NumOfColumns
				{
						get { return Enum.GetValues(typeof(ColumnNames)).Length; }
				}

				public override IBindingList CreateBindingListDataSource()
				{
						return new ScannedQuestInfoDataSource();
				}

				protected override DataGridViewColumn CreateDataGridViewColumn(int colInd)
				{
						ColumnNames columnNameDisplayed = (ColumnNames)Enum.GetValues(typeof(ColumnNames)).GetValue(colInd);

						DataGridViewColumn column;
						if (columnNameDisplayed == ColumnNames.ShouldBeTransferredToDB)
						{
								column = new DataGridViewCheckBoxColumn();
						}
						else if (columnNameDisplayed == ColumnNames.QuestReadStatusImage)
						{
								column = new DataGridViewImageColumn(false);
						}
						else
						{
								column = new DataGridViewTextBoxColumn();
						}

						// Each column binds to the questionnaire's property of its name.
						column.DataPropertyName = columnNameDisplayed.ToString();
						column.Width = (this.Width - 10) / 4;
						column.MinimumWidth = Math.Max(column.Width, 2);
						// The check box changes only through a click (OnCellContentClick).
						column.ReadOnly = true;
						column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
						// Rows keep the order of the questionnaires, which the row index lookups depend on.
						column.SortMode = DataGridViewColumnSortMode.NotSortable;
						column.HeaderText = HelperFunctions.EnumToString(columnNameDisplayed);
						column.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
						column.Name = columnNameDisplayed.ToString();

						return column;
				}

				/// <summary>
				/// A click on the check box marks or unmarks the questionnaire for transfer; marking it
				/// unmarks the other questionnaires of the same participant, so all rows are redrawn.
				/// </summary>
				protected override void OnCellContentClick(DataGridViewCellEventArgs e)
				{
						base.OnCellContentClick(e);
						if (e.RowIndex < 0 || e.ColumnIndex != (int)ColumnNames.ShouldBeTransferredToDB || DataSource == null)
						{
								return;
						}

						QuestionnairesLoader.LoadedQuestInfo questInfo = this.DataSource[e.RowIndex];
						questInfo.ShouldBeTransferredToDB = !questInfo.ShouldBeTransferredToDB;
						Invalidate();
				}

				protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
				{
						base.OnCellToolTipTextNeeded(e);
						if (e.RowIndex < 0 || e.ColumnIndex != (int)ColumnNames.QuestReadStatusImage || DataSource == null)
						{
								return;
						}
						e.ToolTipText = this.DataSource[e.RowIndex].GetQuestionnaireReadStatusDescription();
				}
		}
}
