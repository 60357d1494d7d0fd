using System;
using System.Data.OleDb;
using System.IO;
using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.QuestionnaireLoading.DAL;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Worksite;
using Xunit;

[Collection("Program settings")]
public class SurveyInfoDAOTests : IDisposable
{
    readonly string _dbFilePath = Path.GetTempFileName();
    readonly string _dataHome = Path.Combine(Path.GetTempPath(), "i9-settings-" + Guid.NewGuid().ToString("N"));
    readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    readonly DBConnectionOptions _options;

    /// <summary>
    /// An administrative database with the tables the survey code reads: its DatabaseInfo row,
    /// Worksites, QuestionnaireSurveys and Quest (with the survey a questionnaire belongs to).
    /// </summary>
    public SurveyInfoDAOTests()
    {
        _options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
        using (var setup = new OleDbConnection(_options.ConnectionString))
        {
            setup.Open();
            new OleDbCommand("CREATE TABLE DatabaseInfo (DB_TYPE_ID DECIMAL(20,0), DB_VERSION_ID LONG)", setup).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO DatabaseInfo VALUES (633832505370726405, 1)", setup).ExecuteNonQuery();
            new OleDbCommand("CREATE TABLE Worksites (WorksiteId DECIMAL(20,0), Name TEXT(100), Description TEXT(255))", setup).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO Worksites VALUES (77, 'North plant', '')", setup).ExecuteNonQuery();
            new OleDbCommand("CREATE TABLE QuestionnaireSurveys (SurveyId DECIMAL(20,0), Name TEXT(255), Description TEXT(255), DateCreated DATETIME, WorksiteId DECIMAL(20,0))", setup).ExecuteNonQuery();
            new OleDbCommand("CREATE TABLE Quest (QuestId DECIMAL(20,0), SurveyId DECIMAL(20,0))", setup).ExecuteNonQuery();
        }
        Worksite.Worksites.Clear();
        // The program's settings as its start makes them (their user folder under a temp folder).
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        Base_Lib.Settings.Settings.SetAndLoadCurrSettings(new CYLADOR.SpirolaSettings.Settings(), false);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldDataHome);
        if (Directory.Exists(_dataHome))
            Directory.Delete(_dataHome, true);
        Worksite.Worksites.Clear();
        File.Delete(_dbFilePath);
    }

    SurveyInfo ReadBack(long id)
    {
        var surveys = new SurveyInfoDataSource();
        Assert.True(SurveyInfo_DAO.LoadQuestSurveys(_options, surveys));
        foreach (SurveyInfo survey in surveys)
            if (survey.Id == id) return survey;
        return null;
    }

    [Fact]
    public void ASavedSurveyIsReadBackWithItsFields()
    {
        var survey = new SurveyInfo("  Spring 2026 ", "Lung health, O'Hare site", null);
        Assert.True(SurveyInfo_DAO.InsertModifyDeleteSurvey(_options, survey, SurveyInfo_DAO.OperationType.Insert));

        SurveyInfo read = ReadBack(survey.Id);
        Assert.Equal("Spring 2026", read.Name);
        Assert.Equal("Lung health, O'Hare site", read.Description);
        Assert.Equal("North plant", Worksite.Worksites.TryGetValue(77).WorksiteName);
        Assert.Null(read.Worksite);
        Assert.Equal(survey.DateCreated.Value.Date, read.DateCreated.Value.Date);

        survey.Name = "Spring 2026 (retest)";
        survey.Worksite = Worksite.Worksites.TryGetValue(77);
        Assert.True(SurveyInfo_DAO.InsertModifyDeleteSurvey(_options, survey, SurveyInfo_DAO.OperationType.Modify));
        read = ReadBack(survey.Id);
        Assert.Equal("Spring 2026 (retest)", read.Name);
        Assert.Equal("North plant", read.WorksiteName);
    }

    [Fact]
    public void ASurveyHoldingQuestionnairesIsNotDeleted()
    {
        var survey = new SurveyInfo("Autumn", "", null);
        Assert.True(SurveyInfo_DAO.InsertModifyDeleteSurvey(_options, survey, SurveyInfo_DAO.OperationType.Insert));
        using (var conn = new OleDbConnection(_options.ConnectionString))
        {
            conn.Open();
            new OleDbCommand("INSERT INTO Quest VALUES (1, " + survey.Id + ")", conn).ExecuteNonQuery();
        }

        // The refusal is told in a message box: the timer closes it from inside its modal loop.
        bool messageShown = false;
        using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            closer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                    if (form is Base_Lib.UserControls.CustomMessageBox && !form.InvokeRequired) { messageShown = true; form.DialogResult = System.Windows.Forms.DialogResult.OK; return; }
            };
            closer.Start();
            Assert.False(SurveyInfo_DAO.InsertModifyDeleteSurvey(_options, survey, SurveyInfo_DAO.OperationType.Delete));
        }
        Assert.True(messageShown);
        Assert.NotNull(ReadBack(survey.Id));
    }
}
