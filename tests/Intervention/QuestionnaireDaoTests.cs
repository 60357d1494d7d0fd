/*
 * Tests that a questionnaire keeps its answers and dates when saved and read back through
 * QuestionnaireDao, using an admin database that each test instance creates and Dispose deletes.
 * The first test inserts a record and finds it by intervention id. It then copies the database key
 * back into the object, updates the record and reads it again by questionnaire id. The second test
 * repeats the insert and update under a day-first culture, so a day and month swap in the stored
 * dates would fail the asserts. The "Program settings" collection keeps these tests from running
 * in parallel with other classes in that collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Library;
using Xunit;

[Collection("Program settings")]
public class QuestionnaireDaoTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this initializer gives every test its own
    /// database file and makes it current before the test body runs.
    /// </summary>
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        // Runs after each test, so no database file outlives the test that made it.
        File.Delete(_adminDbFilePath);
    }

    [Fact]
    public void AQuestionnaireSavedAndReadBackKeepsItsAnswersAndDates()
    {
        var questionnaire = new Questionnaire();
        questionnaire.InterventionId = 5;
        questionnaire.HadAsthma = YesNoValue.Yes;
        questionnaire.DiagnosedByDoctor = YesNoValue.No;
        questionnaire.HaveCoughYears = 3;
        questionnaire.ExposureAtWorkComment = "Silica dust";
        questionnaire.CurrentJob = "Welder";
        questionnaire.DateAdded = new DateTime(2010, 3, 4, 10, 20, 30);
        questionnaire.DateLastModified = new DateTime(2010, 3, 5, 8, 0, 0);
        Assert.True(QuestionnaireDao.Insert(questionnaire));

        // Only one row carries intervention 5, so the sort column and direction passed here cannot
        // change the result.
        DataTable saved = QuestionnaireDao.SelectByInterventionId(5, "DateAdded", "DESC");
        // Assert.Single fails unless there is exactly one row, and it returns that row.
        DataRow row = Assert.Single(saved.Rows.Cast<DataRow>());
        Assert.Equal(YesNoValue.Yes, YesNoValueFunctions.GenerateFromDBStringValue(row["HadAsthma"]));
        Assert.Equal(YesNoValue.No, YesNoValueFunctions.GenerateFromDBStringValue(row["DiagnosedByDoctor"]));
        Assert.Equal(3, Convert.ToInt32(row["HaveCoughYears"]));
        // BroughtUpPhlegmYears was never set on the object, and the test expects the column to be
        // stored as a database null.
        Assert.True(row.IsNull("BroughtUpPhlegmYears"));
        Assert.Equal("Silica dust", row["ExposureAtWorkComment"]);
        Assert.Equal(new DateTime(2010, 3, 4, 10, 20, 30), row["DateAdded"]);

        // Update needs the key the database assigned on insert, and the object only gets it by
        // copying it back from the row.
        questionnaire.QuestionnaireId = Convert.ToInt32(row["QuestionnaireId"]);
        questionnaire.StillHaveAsthma = YesNoValue.Yes;
        questionnaire.DateLastModified = new DateTime(2010, 4, 1, 9, 0, 0);
        Assert.True(QuestionnaireDao.Update(questionnaire));

        row = QuestionnaireDao.SelectByQuestionnaireId(questionnaire.QuestionnaireId).Rows[0];
        Assert.Equal(YesNoValue.Yes, YesNoValueFunctions.GenerateFromDBStringValue(row["StillHaveAsthma"]));
        Assert.Equal(new DateTime(2010, 4, 1, 9, 0, 0), row["DateLastModified"]);
        // DateAdded must keep its first value through the update, while DateLastModified takes the
        // new one.
        Assert.Equal(new DateTime(2010, 3, 4, 10, 20, 30), row["DateAdded"]);
    }

    [Fact]
    public void UnderADayFirstCultureAQuestionnaireKeepsItsDates()
    {
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // en-GB reads dates day first. If a date went through culture-formatted text and was read
        // month first, 4 March 2010 would come back as 3 April, and the equality asserts would
        // catch it.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
        try
        {
            var questionnaire = new Questionnaire { InterventionId = 6, ExposureAtWorkComment = "", CurrentJob = "", DateAdded = new DateTime(2010, 3, 4), DateLastModified = new DateTime(2010, 3, 4) };
            Assert.True(QuestionnaireDao.Insert(questionnaire));
            DataRow row = Assert.Single(QuestionnaireDao.SelectByInterventionId(6, "DateAdded", "DESC").Rows.Cast<DataRow>());
            Assert.Equal(new DateTime(2010, 3, 4), row["DateAdded"]);

            questionnaire.QuestionnaireId = Convert.ToInt32(row["QuestionnaireId"]);
            questionnaire.DateLastModified = new DateTime(2010, 4, 1);
            Assert.True(QuestionnaireDao.Update(questionnaire));
            Assert.Equal(new DateTime(2010, 4, 1), QuestionnaireDao.SelectByQuestionnaireId(questionnaire.QuestionnaireId).Rows[0]["DateLastModified"]);
        }
        finally
        {
            // Sits in finally so the thread's culture is restored even when an assert throws, and
            // later tests on this thread do not run under en-GB.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
