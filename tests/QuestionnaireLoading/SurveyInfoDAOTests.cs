/*
 * Checks the survey data access code and the new survey form against a fresh administrative
 * database that holds worksite 77. Surveys are written with InsertModifyDeleteSurvey and read back
 * by loading every survey. The delete and form tests answer modal windows from a WinForms timer,
 * whose ticks the modal loop delivers.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using CYLADOR.QuestionnaireLoading.BOL;
using CYLADOR.QuestionnaireLoading.DAL;
using CYLADOR.QuestionnaireLoading.Forms;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Worksite;
using Xunit;

[Collection("Program settings")]
public class SurveyInfoDAOTests : IDisposable
{
    /// <summary>The program's blank administrative database, made current, with one worksite.</summary>
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
    readonly DBConnectionOptions _options = CYLADOR.SpirolaSettings.Settings.CurrSettings.AdminDBConnectionOptions;

    public SurveyInfoDAOTests()
    {
        Assert.True(WorksitesDAO.InsertModifyDeleteWorksite(_options, new Worksite(77, "North plant", ""), WorksitesDAO.OperationType.Insert));
        // The worksite cache is emptied so each test sees what loading surveys puts in it.
        Worksite.Worksites.Clear();
    }

    public void Dispose()
    {
        // The cache is emptied again so later tests do not see this database's worksite.
        Worksite.Worksites.Clear();
        File.Delete(_adminDbFilePath);
    }

    SurveyInfo ReadBack(long id)
    {
        var surveys = new SurveyInfoDataSource();
        Assert.True(SurveyInfo_DAO.LoadQuestSurveys(_options, surveys));
        foreach (SurveyInfo survey in surveys)
            if (survey.Id == id) return survey;
        // Returns null when no survey has the Id.
        return null;
    }

    [Fact]
    public void ASavedSurveyIsReadBackWithItsFields()
    {
        // The name is padded with spaces, and the description holds a comma and an apostrophe, so
        // the assertions can show how each is stored and read back.
        var survey = new SurveyInfo("  Spring 2026 ", "Lung health, O'Hare site", null);
        // survey.Id is read after the insert to find the row again.
        Assert.True(SurveyInfo_DAO.InsertModifyDeleteSurvey(_options, survey, SurveyInfo_DAO.OperationType.Insert));

        SurveyInfo read = ReadBack(survey.Id);
        Assert.Equal("Spring 2026", read.Name);
        Assert.Equal("Lung health, O'Hare site", read.Description);
        // Loading the surveys has filled the worksite cache that the constructor emptied.
        Assert.Equal("North plant", Worksite.Worksites.TryGetValue(77).WorksiteName);
        Assert.Null(read.Worksite);
        // Only the date part of the creation time is compared.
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
            // One questionnaire is put in the survey so that the delete is refused.
            new OleDbCommand("INSERT INTO Quest (QuestId, SurveyId) VALUES (1, " + survey.Id + ")", conn).ExecuteNonQuery();
        }

        // The refusal is told in a message box: the timer closes it from inside its modal loop.
        bool messageShown = false;
        using (var closer = new Timer { Interval = 100 })
        {
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form is Base_Lib.UserControls.CustomMessageBox && !form.InvokeRequired) { messageShown = true; form.DialogResult = DialogResult.OK; return; }
            };
            closer.Start();
            // The delete is refused: it returns false, and the survey is still read back below.
            Assert.False(SurveyInfo_DAO.InsertModifyDeleteSurvey(_options, survey, SurveyInfo_DAO.OperationType.Delete));
        }
        Assert.True(messageShown);
        Assert.NotNull(ReadBack(survey.Id));
    }

    [Fact]
    public void ASurveyTypedInTheNewSurveyFormIsCreated()
    {
        SurveyInfo created;
        // The user types a name, picks the worksite and clicks Create.
        using (var user = new Timer { Interval = 100 })
        {
            bool typed = false;
            // ticks counts every form on this thread seen on each tick, the Create form included,
            // until it passes 50.
            int ticks = 0;
            user.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.InvokeRequired) continue; // another test's
                    // A form that takes no clicks is given up after 5 s, so the test fails, not hangs.
                    if (++ticks > 50)
                    {
                        form.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    if (form is CreateModifySurveyForm && !typed)
                    {
                        typed = true;
                        // The name is typed with spaces, and the read-back shows it trimmed; index
                        // 1 of the worksite list gives North plant, as read back.
                        form.Controls.Find("textBox_Name", true)[0].Text = " Winter ";
                        ((ComboBox)form.Controls.Find("combobox_Worksite", true)[0]).SelectedIndex = 1;
                        // Clicked through BeginInvoke, so the click runs after this tick handler
                        // has returned.
                        form.BeginInvoke((MethodInvoker)((Button)form.Controls.Find("button_Ok", true)[0]).PerformClick);
                        return;
                    }
                }
            };
            user.Start();
            // Blocks until the form is closed; created is set from it.
            CreateModifySurveyForm.OpenCreateSurveyForm(out created);
        }

        Assert.NotNull(created);
        SurveyInfo read = ReadBack(created.Id);
        Assert.Equal("Winter", read.Name);
        Assert.Equal("North plant", read.WorksiteName);
    }
}
