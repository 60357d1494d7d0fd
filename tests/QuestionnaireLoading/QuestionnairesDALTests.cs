using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using CYLADOR.QuestionnaireLoading.DAL;
using Xunit;

[Collection("Program settings")]
public class QuestionnairesDALTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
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
        return result.Trim();
    }

    [Fact]
    public void QuestionnairesAreRemovedFromTheirSurveyOrDeletedWithIt()
    {
        Assert.True(Questionnaires_DAL.RemoveQuestFromSurvey(3));
        Assert.Equal("1:10 2:10 3:", Questionnaires());

        Assert.True(Questionnaires_DAL.DeleteOrRemoveAllQuestionnairesInSurvey(10, false));
        Assert.Equal("1: 2: 3:", Questionnaires());

        using (var conn = new OleDbConnection(_connectionString))
        {
            conn.Open();
            new OleDbCommand("UPDATE Quest SET SurveyId = 10 WHERE QuestId = 2", conn).ExecuteNonQuery();
        }
        Assert.True(Questionnaires_DAL.DeleteOrRemoveAllQuestionnairesInSurvey(10, true));
        Assert.Equal("1: 3:", Questionnaires());
    }
}
