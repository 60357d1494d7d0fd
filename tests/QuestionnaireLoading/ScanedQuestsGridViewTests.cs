/*
 * Binds the questionnaire and page grids to a loader built from nine pages the user numbered, and
 * shows them in a form. It checks the listed rows and cells, then clicks a check box cell by
 * calling the grid's protected OnCellContentClick through reflection.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CYLADOR.QuestionnaireLoading.Forms;
using SPIROLA_Lib.Participant.BOL;
using Xunit;
using L = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader;

[Collection("Program settings")]
public class ScanedQuestsGridViewTests
{
    [Fact]
    public void TheGridsListTheQuestionnairesAndPagesAndAClickUnmarksAQuestionnaire()
    {
        // Nine pages the user numbered 1-4, 1-4, 1: three questionnaires, whose participants are not known.
        var pages = new List<L.LoadedPageInfo>();
        for (int i = 0; i < 9; i++)
        {
            var page = new L.LoadedPageInfo(i, System.IO.Path.GetTempPath(), L.PageBitmapDPI);
            // i % 4 + 1 gives 1,2,3,4,1,2,3,4,1, and a new questionnaire starts at each page
            // numbered 1.
            page.SetPageData(L.LoadedPageInfo.QuestPageSelectionsMode.SelectionAreMadeByUser, i % 4 + 1);
            pages.Add(page);
        }
        var loader = new L(null, new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false), "scanned.pdf", pages);

        using (var form = new Form())
        {
            var questsGrid = new ScanedQuestsGridView { Width = 300, Height = 200 };
            var pagesGrid = new ScannedPageInfosGridView { Width = 300, Height = 200 };
            form.Controls.Add(questsGrid);
            form.Controls.Add(pagesGrid);
            questsGrid.InitializeDataGridView();
            pagesGrid.InitializeDataGridView();
            questsGrid.DataSource = loader.ScanedQuestionnaires;
            pagesGrid.DataSource = loader.ScannedPageInfos;
            form.Show();

            Assert.Equal(3, questsGrid.Rows.Count);
            // The second questionnaire is PDF pages 5 to 8, counted from 1.
            Assert.Equal("5-8", questsGrid.Rows[1].Cells[(int)ScanedQuestsGridView.ColumnNames.PageNumbersInPDF].FormattedValue);
            Assert.Equal(9, pagesGrid.Rows.Count);
            // Row 5 is the sixth page, i = 5, numbered 5 % 4 + 1 = 2.
            Assert.Equal("2", pagesGrid.Rows[5].Cells[(int)ScannedPageInfosGridView.ColumnNames.PageNumInQuestionnaire].FormattedValue);

            // The user assigns the first questionnaire's participant: it is marked for transfer,
            // and a click on its check box unmarks it.
            pages[0].LoadedParticipantInfo.ParticipantInfo = new ParticipantInfoBasic("204518");
            // Setting the participant on the first page is enough for its questionnaire to be
            // marked.
            Assert.True(loader.ScanedQuestionnaires[0].ShouldBeTransferredToDB);
            var onCellContentClick = typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Row 0 of the check box column is clicked as a user would, without a mouse.
            onCellContentClick.Invoke(questsGrid, new object[] { new DataGridViewCellEventArgs((int)ScanedQuestsGridView.ColumnNames.ShouldBeTransferredToDB, 0) });
            Assert.False(loader.ScanedQuestionnaires[0].ShouldBeTransferredToDB);
        }
    }
}
