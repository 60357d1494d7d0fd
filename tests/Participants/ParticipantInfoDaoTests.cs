/*
 * Tests ParticipantInfoDao against a blank admin database made from the build's SQL script, with
 * three participants inserted by the constructor: A12 Ann Carter, B7 Ben Doe and C3 Cy Dole. Find
 * searches only by company id and last name, and can merge an in-memory list of spirometry
 * participants into the result. The tests cover search, the in-memory filter, merging, a partial
 * update, deleting with and without a merge target, synchronization, and an edit made through the
 * participant form.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Base_Lib.DB;
using CYLADOR.Participant.Forms;
using CYLADOR.SpirolaSettings;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant.DAL;
using Xunit;

[Collection("Program settings")]
public class ParticipantInfoDaoTests : IDisposable
{
    /// <summary>
    /// Built per test instance from the script, so each test sees only the three constructor
    /// participants.
    /// </summary>
    readonly string _adminDbFilePath = AdminDbFile.MakeFromScript("003_CYLADOR/Template Files/SPIROLA_Admin.sql");
    readonly DBConnectionOptions _options;
    const SpirolaDBConnection.DatabaseType AdminDB = SpirolaDBConnection.DatabaseType.SpirolaAdminDB;

    /// <summary>A blank administrative database as the build makes it, with three participants.</summary>
    public ParticipantInfoDaoTests()
    {
        // The DAO calls get these options directly, apart from the form test, which goes through
        // the current settings.
        _options = DBConnectionOptions.CreateMSAccessDBConnOptions(_adminDbFilePath);
        // All three are female, Black and born on 17 May, so only the ids, names and birth years
        // tell them apart.
        foreach (var p in new[] { Participant("A12", "Ann", "Carter", 1960), Participant("B7", "Ben", "Doe", 1955), Participant("C3", "Cy", "Dole", 1970) })
            Assert.True(ParticipantInfoDao.InsertParticipant(_options, AdminDB, p));
    }

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    static ParticipantInfoBasic Participant(string id, string firstName, string lastName, int yearOfBirth)
    {
        return new ParticipantInfoBasic(id) { FirstName = firstName, LastName = lastName, DateOfBirth = new DateTime(yearOfBirth, 5, 17),
            ParticipantSex = Sex.Female, ParticipantRace = Race.Black };
    }

    ParticipantInfosList<ParticipantInfoBasic> Find(string id, string lastName, IParticipantInfosCollection spirometryParticipants = null)
    {
        var found = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);
        // Only the company id and last name criteria are filled in. Results are added to found,
        // together with any spirometryParticipants passed in.
        Assert.True(ParticipantInfoDao.FindParticipantInfosInAdminDB(_options, AdminDB, null, id, null, lastName, null, null,
            true, false, false, spirometryParticipants, found, null));
        return found;
    }

    [Fact]
    public void SearchFindsByIdAndByNameAndNoneForAnUnknownId()
    {
        // "b7" finds B7, so the id search ignores case.
        var byId = Find("b7", null);
        Assert.Single(byId);
        Assert.Equal("Ben", byId[0].FirstName);
        Assert.Equal(new DateTime(1955, 5, 17), byId[0].DateOfBirth);
        Assert.Equal(Race.Black, byId[0].ParticipantRace);
        // A participant read from the admin database comes back marked as synchronized with it.
        Assert.True(byId[0].IsSynchronizedWithAdminDB);

        // Doe and Dole both begin with "Do", and Carter does not, so two participants come back.
        var byLastName = Find(null, "Do");
        Assert.Equal(new[] { "B7", "C3" }, new[] { byLastName[0].Id_Company, byLastName[1].Id_Company });

        Assert.Empty(Find("Z9", null));
    }

    [Fact]
    public void FilterTakesExactValuesOrBeginningsAndEmptyColumnsOnlyWhenAsked()
    {
        var participant = new ParticipantInfoBasic("X1") { FirstName = "Anna", LastName = "" };
        var filter = new ParticipantInfoDao.ParticipantInfoFilter { FirstName = "an" };
        // "an" matches "Anna" as a beginning, regardless of case.
        Assert.True(ParticipantInfoDao.ParticipantShouldBeSelected(filter, participant));
        filter.GetOnlyExactMaches = true;
        // Once only exact matches are allowed, "an" no longer equals "Anna".
        Assert.False(ParticipantInfoDao.ParticipantShouldBeSelected(filter, participant));

        filter = new ParticipantInfoDao.ParticipantInfoFilter { LastName = "Doe" };
        // The participant's empty last name fails the "Doe" criterion unless records with missing
        // values are asked for.
        Assert.False(ParticipantInfoDao.ParticipantShouldBeSelected(filter, participant));
        filter.IncludeRecordsWithMissingColValues = true;
        Assert.True(ParticipantInfoDao.ParticipantShouldBeSelected(filter, participant));
    }

    [Fact]
    public void ASpirometryParticipantTakesTheKeyOfItsAdminRecordInsteadOfASecondRow()
    {
        var spirometryParticipants = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);
        // a12 and ANN differ only in case from the admin record A12 Ann, so the merge should pair
        // them.
        spirometryParticipants.AddSorted(Participant("a12", "ANN", "Carter", 1960));
        spirometryParticipants.AddSorted(Participant("D1", "Dee", "Fox", 1980));

        var found = Find(null, null, spirometryParticipants);

        // a12 stands in place of the admin row A12 and keeps the spirometry spelling of its id. D1
        // exists only in the spirometry list, and no row appears twice.
        Assert.Equal(new[] { "a12", "B7", "C3", "D1" }, new[] { found[0].Id_Company, found[1].Id_Company, found[2].Id_Company, found[3].Id_Company });
        Assert.True(found[0].ExistsInSpirometryDB && found[0].IsSynchronizedWithAdminDB);
        // D1 has no admin record, so it is shown but not synchronized.
        Assert.True(found[3].ExistsInSpirometryDB && !found[3].IsSynchronizedWithAdminDB);
        // Repeating the same search with the same list still gives four rows, with no duplicate
        // added.
        Assert.Equal(4, Find(null, null, spirometryParticipants).Count);
    }

    [Fact]
    public void UpdateWritesOnlyTheGivenColumns()
    {
        var ben = Find("B7", null)[0];
        ben.LastName = "Doherty";
        ben.FirstName = "Benjamin";
        // Only the LastName column is named, so the changed FirstName must not reach the database.
        Assert.True(ParticipantInfoDao.UpdateParticipant(_options, AdminDB, ben, ParticipantsTableColumns.LastName));

        var stored = Find("B7", null)[0];
        Assert.Equal("Doherty", stored.LastName);
        Assert.Equal("Ben", stored.FirstName);
    }

    [Fact]
    public void DeletingWithAMergeHandsTheRecordsOnElseDeletesThem()
    {
        var ann = Find("A12", null)[0];
        var ben = Find("B7", null)[0];
        var cy = Find("C3", null)[0];
        // Direct SQL gives Ann and Cy one intervention record each, keyed by their database ids.
        using (var setup = new OleDbConnection(_options.ConnectionString))
        {
            setup.Open();
            new OleDbCommand("INSERT INTO Intervention (ParticipantId) VALUES (" + ann.Id_Spirola + ")", setup).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO Intervention (ParticipantId) VALUES (" + cy.Id_Spirola + ")", setup).ExecuteNonQuery();
        }

        // With Ben as the merge target, Ann's intervention passes to Ben before her record is
        // deleted.
        Assert.True(ParticipantInfoDao.DeleteParticipant(_options, AdminDB, ann.Id_Spirola, ben));
        // With a null target, Cy's intervention is deleted together with Cy.
        Assert.True(ParticipantInfoDao.DeleteParticipant(_options, AdminDB, cy.Id_Spirola, null));

        Assert.Empty(Find("A12", null));
        Assert.Empty(Find("C3", null));
        using (var check = new OleDbConnection(_options.ConnectionString))
        {
            check.Open();
            // The count check below proves there is a single row, so this first-row scalar is
            // Ben's handed-on intervention.
            Assert.Equal(ben.Id_Spirola, Convert.ToInt64(new OleDbCommand("SELECT ParticipantId FROM Intervention", check).ExecuteScalar()));
            Assert.Equal(1, Convert.ToInt32(new OleDbCommand("SELECT COUNT(*) FROM Intervention", check).ExecuteScalar()));
        }
    }

    [Fact]
    public void SynchronizingFindsThePersonUnderItsCompanyIdOrInsertsIt()
    {
        var ann = Participant("A12", "Ann", "Carter", 1960);
        var eve = Participant("E5", "Eve", "Gray", 1990);
        var annId = Find("A12", null)[0].Id_Spirola;

        // With false nothing is inserted. Ann is already stored under A12, so she takes that
        // record's key.
        ann.SynchParticipantInfoWithAdminDB(_options, AdminDB, false);
        // Eve is not in the database and false forbids inserting her, so she stays unsynchronized.
        eve.SynchParticipantInfoWithAdminDB(_options, AdminDB, false);
        Assert.Equal(annId, ann.Id_Spirola);
        Assert.False(eve.IsSynchronizedWithAdminDB);

        // With true, Eve is inserted and takes the key that the search then finds under E5.
        eve.SynchParticipantInfoWithAdminDB(_options, AdminDB, true);
        Assert.True(eve.IsSynchronizedWithAdminDB);
        Assert.Equal(eve.Id_Spirola, Find("E5", null)[0].Id_Spirola);
    }

    [Fact]
    public void TheFirstNameAndSexEditedInTheParticipantFormAreSaved()
    {
        // Sets up current settings with a throwaway database, deletes that file at once, and
        // points the current admin path at this test's file. The form, which gets no connection
        // options, then saves into the database the test checks.
        File.Delete(AdminDbFile.CreateAndMakeCurrent());
        Settings.CurrSettings.SetAdminDbFilePath(_adminDbFilePath, false);
        var ben = Find("B7", null)[0];
        // The user types the first name, picks Male and clicks Save.
        using (var user = new Timer { Interval = 100 })
        {
            bool typed = false;
            // Counts ticks over all open forms, for the time limit in the loop below.
            int ticks = 0;
            user.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.InvokeRequired) continue; // another test's
                    if (++ticks > 50) { form.Close(); return; } // a form that takes no clicks fails the test, not hangs it
                    if (form is CreateModifyParticipantForm && !typed)
                    {
                        typed = true;
                        form.Controls.Find("textBox_FirstName", true)[0].Text = "Benjamin";
                        ((ComboBox)form.Controls.Find("comboBox_Sex", true)[0]).SelectedIndex = 1;
                        // BeginInvoke queues the Save click, so it runs from the form's message
                        // loop after this tick handler has returned.
                        form.BeginInvoke((MethodInvoker)((Button)form.Controls.Find("button_Save", true)[0]).PerformClick);
                        return;
                    }
                }
            };
            user.Start();
            CreateModifyParticipantForm.OpenModifyParticipantForm(false, ref ben);
        }

        var stored = Find("B7", null)[0];
        Assert.Equal("Benjamin", stored.FirstName);
        Assert.Equal(Sex.Male, stored.ParticipantSex);
    }
}
