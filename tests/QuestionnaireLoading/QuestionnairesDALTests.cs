/*
 * Checks the questionnaire data access code against a fresh copy of the administrative database,
 * made current for each test. The constructor seeds three questionnaires. One test moves
 * questionnaires out of their survey or deletes them with it. The other reads scanned pages,
 * transfers the questionnaire to a new survey and checks the answers its export writes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.QuestionnaireLoading.DAL;
using SPIROLA_Lib.Participant.BOL;
using Xunit;
using L = CYLADOR.QuestionnaireLoading.BOL.QuestionnairesLoader;

[Collection("Program settings")]
public class QuestionnairesDALTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
    /// <summary>
    /// Field initializers run in order, so the database is created and made current before its
    /// connection string is read from the settings.
    /// </summary>
    readonly string _connectionString = CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions.ConnectionString;

    /// <summary>Questionnaires 1 and 2 are in survey 10, 3 in survey 20.</summary>
    public QuestionnairesDALTests()
    {
        using (var conn = new OleDbConnection(_connectionString))
        {
            conn.Open();
            new OleDbCommand("INSERT INTO Quest (QuestId, SurveyId) VALUES (1, 10)", conn).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO Quest (QuestId, SurveyId) VALUES (2, 10)", conn).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO Quest (QuestId, SurveyId) VALUES (3, 20)", conn).ExecuteNonQuery();
        }
    }

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    /// <summary>QuestId:SurveyId of every questionnaire, by QuestId.</summary>
    string Questionnaires()
    {
        var table = new DataTable();
        using (var conn = new OleDbConnection(_connectionString))
            new OleDbDataAdapter("SELECT QuestId, SurveyId FROM Quest ORDER BY QuestId", conn).Fill(table);
        string result = "";
        foreach (DataRow row in table.Rows)
            result += string.Format("{0}:{1} ", row["QuestId"], row["SurveyId"]);
        // A null SurveyId formats as empty, so a questionnaire outside any survey shows as "3:".
        // Trim drops the trailing space.
        return result.Trim();
    }

    [Fact]
    public void QuestionnairesAreRemovedFromTheirSurveyOrDeletedWithIt()
    {
        Assert.True(Questionnaires_DAL.RemoveQuestFromSurvey(3));
        Assert.Equal("1:10 2:10 3:", Questionnaires());

        // With false, the questionnaires of survey 10 lose their survey but are kept.
        Assert.True(Questionnaires_DAL.DeleteOrRemoveAllQuestionnairesInSurvey(10, false));
        Assert.Equal("1: 2: 3:", Questionnaires());

        using (var conn = new OleDbConnection(_connectionString))
        {
            conn.Open();
            new OleDbCommand("UPDATE Quest SET SurveyId = 10 WHERE QuestId = 2", conn).ExecuteNonQuery();
        }
        // With true they are deleted: questionnaire 2, put back in survey 10, goes, while 1 and 3,
        // which are outside it, stay.
        Assert.True(Questionnaires_DAL.DeleteOrRemoveAllQuestionnairesInSurvey(10, true));
        Assert.Equal("1: 3:", Questionnaires());
    }

    [Fact]
    public void ATransferredQuestionnaireKeepsItsReadAnswers_AsExportQuestionnaireDataWritesThem()
    {
        string pagesFolder = Path.Combine(Path.GetTempPath(), "questionnaire-pages-" + Guid.NewGuid().ToString("N"));
        string outFilePath = pagesFolder + ".csv";
        Directory.CreateDirectory(pagesFolder);
        var numberAnalyzer = new Base_Lib.TextRecognition.ImageNumberAnalyzer(L.PageBitmapDPI, L.DrawOrMeasurePageNumText);
        numberAnalyzer.InitImageTextAnalyzer();
        var pages = new List<L.LoadedPageInfo>();
        // Every page of one questionnaire is made, so it is complete; only page 1 carries the ID
        // and answers.
        for (int pageNum = 1; pageNum <= L.NumOfPagesInQuestionnaire; pageNum++)
        {
            var page = new L.LoadedPageInfo(pages.Count, pagesFolder, L.PageBitmapDPI);
            // Page 1 answers the first two yes/no questions: Yes, then No.
            using (var bitmap = QuestionnairePageReadingTests.MakePage(pageNum, pageNum == 1 ? "204518" : null, pageNum == 1 ? new[] { 0, 1 } : new int[0]))
                page.ReadPage(bitmap, numberAnalyzer, true);
            pages.Add(page);
        }
        var participants = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);
        participants.AddSorted(new ParticipantInfoBasic("204518") { LastName = "Smith" });
        // The participant list holds the ID drawn on page 1, so the questionnaire finds its
        // participant, and the transfer below counts 1.
        var loader = new L(null, participants, "scanned.pdf", pages);

        Assert.Equal(1, Questionnaires_DAL.TransferQuestionnairesToSurvey(new SurveyInfo("Spring", null, null), new List<L.LoadedQuestInfo>(loader.ScanedQuestionnaires)));
        Dictionary<string, string> line = SavePlansQuestsInTabularFormatTests.Export(false, outFilePath).Single(l => l["ParticipantId"] == "204518");
        Directory.Delete(pagesFolder, true);
        File.Delete(outFilePath);

        // As the export writes them, the first option is 1, the second is 0 and an unanswered
        // question is a space.
        Assert.Equal("1", line["1. Have you ever had asthma?"]);
        Assert.Equal("0", line["a) Was it diagnosed by a doctor or other health professional?"]);
        Assert.Equal(" ", line["b) Do you still have it?"]);
    }
}
