/*
 * Checks how QuestionnairesLoader groups read pages into questionnaires and matches them to
 * participants. Each test draws pages with Scan into its own temporary folder, using one number
 * analyzer initialized per test. It then builds the loader from the pages and a participant list.
 * The first test also changes page data and the participant list after the loader is made, and
 * checks that the loader recomputes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Base_Lib.TextRecognition;
using SPIROLA_Lib.Participant.BOL;
using Xunit;
using L = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader;

public class QuestionnairesLoaderTests : IDisposable
{
    readonly string _pagesFolder = Path.Combine(Path.GetTempPath(), "questionnaire-pages-" + Guid.NewGuid().ToString("N"));
    readonly ImageNumberAnalyzer _numberAnalyzer = new ImageNumberAnalyzer(L.PageBitmapDPI, L.DrawOrMeasurePageNumText);
    /// <summary>
    /// Holds the pages of all Scan calls in one test, in scan order; its count gives each new page
    /// its index.
    /// </summary>
    readonly List<L.LoadedPageInfo> _pages = new List<L.LoadedPageInfo>();

    public QuestionnairesLoaderTests()
    {
        Directory.CreateDirectory(_pagesFolder);
        _numberAnalyzer.InitImageTextAnalyzer();
    }

    public void Dispose()
    {
        Directory.Delete(_pagesFolder, true);
    }

    /// <summary>The scanned pages of one questionnaire: its first page carries the ID grid.</summary>
    void Scan(string id, params int[] pageNums)
    {
        foreach (int pageNum in pageNums)
        {
            var page = new L.LoadedPageInfo(_pages.Count, _pagesFolder, L.PageBitmapDPI);
            // The first answer row of each page is marked pageNum % NumOfAnswerOptions, so an
            // answer shows which page it came from: page 1 gives 1, page 2 gives 2.
            using (var bitmap = QuestionnairePageReadingTests.MakePage(pageNum, pageNum == 1 ? id : null, new[] { pageNum % L.NumOfAnswerOptions }))
                page.ReadPage(bitmap, _numberAnalyzer, true);
            _pages.Add(page);
        }
    }

    [Fact]
    public void QuestionnairesAreMadeFromThePagesAndTheirParticipantsFound()
    {
        var participants = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);
        var smith = new ParticipantInfoBasic("204518") { LastName = "Smith" };
        var jones = new ParticipantInfoBasic("204519") { LastName = "Jones" };
        participants.AddSorted(smith);
        participants.AddSorted(jones);
        Scan("204518", 1, 2, 3, 4);
        Scan("204518", 1, 2, 3, 4);
        // The '?' fills no circle in that ID column, and page 3 is missing.
        Scan("7?0000", 1, 2, 4);

        var loader = new L(null, participants, "scanned.pdf", _pages);

        Assert.Equal(3, loader.ScanedQuestionnaires.Count);
        L.LoadedQuestInfo first = loader.ScanedQuestionnaires[0], second = loader.ScanedQuestionnaires[1], third = loader.ScanedQuestionnaires[2];
        Assert.Same(smith, first.LoadedParticipantInfo.ParticipantInfo);
        Assert.True(first.QuestCanBeTransferredToDB && first.ShouldBeTransferredToDB);
        List<int> answers = first.GetAnswers();
        Assert.Equal(1, answers[0]);
        // Page 2's first answer comes after all the answer rows of page 1.
        Assert.Equal(2, answers[L.NumOfAnswerRowsOnPage(1)]);

        // The second questionnaire of the same participant can be transferred, but only one of them is marked.
        Assert.True(second.QuestCanBeTransferredToDB);
        Assert.False(second.ShouldBeTransferredToDB);
        Assert.Contains("another questionnaire of the same participant", second.GetQuestionnaireReadStatusDescription());
        second.ShouldBeTransferredToDB = true;
        Assert.False(first.ShouldBeTransferredToDB);

        // A questionnaire with a missing page and an ID not read cannot be transferred.
        Assert.False(third.QuestCanBeTransferredToDB);
        Assert.True(third.LoadedParticipantInfo.ParticipantDoesNotExistInDB);
        Assert.Equal("The questionnaire has 3 page(s) instead of 4.", third.GetQuestionnaireReadStatusDescription());

        // Similar IDs: the one assigned first, then one differing in one digit.
        int selected;
        IList<ParticipantInfoBasic> similar = first.LoadedParticipantInfo.FindParticipantsWithSimilarId(out selected);
        Assert.Equal(new[] { smith, jones }, similar);
        // selected is the position of the assigned participant in the returned list.
        Assert.Equal(0, selected);

        // Ignoring the first questionnaire's first page leaves its other pages to no questionnaire;
        // the others keep their Ids, and the current one stays current (the transfer reports its status there).
        long secondId = second.Id;
        loader.CurrLoadedQuestInfo = second;
        // Page 0 is the first questionnaire's page 1.
        _pages[0].SetPageData(L.LoadedPageInfo.QuestPageSelectionsMode.PageDataIsIgnored, 1);
        loader.RecreateQuestionnairesOnPageDataChanged();
        Assert.Equal(2, loader.ScanedQuestionnaires.Count);
        Assert.Equal(secondId, loader.ScanedQuestionnaires.FindLoadedQuestInfo(secondId).Id);
        Assert.Same(loader.ScanedQuestionnaires.FindLoadedQuestInfo(secondId), loader.CurrLoadedQuestInfo);
        // Index 0 is now the former second questionnaire, which the user marked.
        Assert.True(loader.ScanedQuestionnaires[0].ShouldBeTransferredToDB);

        // A participant deleted from the loaded participants no longer belongs to the questionnaire.
        participants.Remove(smith);
        // Called after the removal so the questionnaire checks its participant against the list
        // again.
        loader.ScanedQuestionnaires[0].OnParticipantDataChanged();
        Assert.True(loader.ScanedQuestionnaires[0].LoadedParticipantInfo.ParticipantDoesNotExistInDB);
        Assert.False(loader.ScanedQuestionnaires[0].ShouldBeTransferredToDB);
    }

    [Fact]
    public void APageWhoseSelectionsTheUserMakesLeavesTheNextPagesAnswersInTheirRows()
    {
        // The second page is drawn numbered 0, with its first row marked 0; the user then numbers
        // it 2 and makes its selections.
        Scan("204518", 1, 0, 3, 4);
        _pages[1].SetPageData(L.LoadedPageInfo.QuestPageSelectionsMode.SelectionAreMadeByUser, 2);

        // No participant list is needed to group the pages.
        List<int> answers = new L(null, null, "scanned.pdf", _pages).ScanedQuestionnaires[0].GetAnswers();

        // A page whose selections the user makes gives -1 for its first row, not the drawn mark.
        // Page 3's first answer, 3, still starts after the rows of pages 1 and 2.
        Assert.Equal(-1, answers[L.NumOfAnswerRowsOnPage(1)]);
        Assert.Equal(3, answers[L.NumOfAnswerRowsOnPage(1) + L.NumOfAnswerRowsOnPage(2)]);
    }

    [Fact]
    public void AnIdNotFoundOffersTheParticipantsWithSimilarIdsAndAssignsNoneOfThem()
    {
        var participants = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);
        participants.AddSorted(new ParticipantInfoBasic("204518"));
        participants.AddSorted(new ParticipantInfoBasic("204519"));
        Scan("2045?8", 1, 2, 3, 4);

        L.LoadedParticipantInfo participant = new L(null, participants, "scanned.pdf", _pages).ScanedQuestionnaires[0].LoadedParticipantInfo;
        int selected;

        // Both IDs differ from the read ID only in its unread digit.
        Assert.Equal(2, participant.FindParticipantsWithSimilarId(out selected).Count);
        Assert.Equal(-1, selected);
        Assert.True(participant.ParticipantDoesNotExistInDB);
    }

    [Fact]
    public void AnUnknownIdIsCarriedAsParticipantsKeepIt_SoTheParticipantCreatedWithItIsMatched()
    {
        Scan("000099", 1, 2, 3, 4);

        L.LoadedQuestInfo quest = new L(null, new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false), "scanned.pdf", _pages).ScanedQuestionnaires[0];

        // The ID's leading zeros are dropped.
        Assert.Equal("99", quest.ParticipantID);
    }
}
