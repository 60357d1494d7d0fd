/*
 * Tests the intervention tag data access on a fresh admin database per test. It inserts a tag for
 * a participant, filters by participant, tag type and dates, deletes the tag, and checks that
 * dates stay intact under a day-first culture. The participant row is first inserted with plain
 * SQL, since the tag refers to it by its Spirola id of 7.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using SPIROLA_Lib.Participant.BOL;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class InterventionDaoTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    [Fact]
    public void ATagIsListedWithItsTypeByParticipantAndTagTypeAndDeleted()
    {
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.CurrSettings.AdminDBConnectionOptions,
            SpirolaSettings.CurrAdminDBType, new[] { "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company) VALUES (7, 'P-7')" }));
        var tag = new CYLADOR.Intervention.BOL.Intervention
        {
            ParticipantInfo = new ParticipantInfoBasic("P-7", 7L),
            TagType = TagType.RFID,
            Comments = "Retest: cough during the test",
            DateCreated = new DateTime(2012, 2, 3, 9, 30, 0),
            DateLastModified = new DateTime(2012, 2, 3, 9, 30, 0)
        };
        Assert.True(InterventionDao.Insert(tag));

        // The arguments are no date bounds, company id P-7, the tag type as its int value, then a
        // sort column and direction. Each row also carries the type's description.
        DataTable rfidTags = InterventionDao.FilterRecords(null, null, "P-7", (int)TagType.RFID, "Intervention.DateCreated", "DESC");
        DataRow row = Assert.Single(rfidTags.Rows.Cast<DataRow>());
        Assert.Equal("RFID", row["TagTypeDescr"]);
        Assert.Equal("Retest: cough during the test", row["Comments"]);
        // The same participant with the other tag type gives no rows, so the type filter applies.
        Assert.Empty(InterventionDao.FilterRecords(null, null, "P-7", (int)TagType.Barcode, null, null).Rows.Cast<DataRow>());
        // A start bound after the tag's creation day returns no rows, so the From bound excludes
        // earlier tags.
        Assert.Empty(InterventionDao.FilterRecords(new DateTime(2012, 2, 4), null, "P-7", 0, null, null).Rows.Cast<DataRow>());

        // Deleting by the id read from the row leaves SelectAll empty.
        Assert.True(InterventionDao.DeleteIntervention(Convert.ToInt32(row["InterventionId"])));
        Assert.Empty(InterventionDao.SelectAll(null, null).Rows.Cast<DataRow>());
    }

    [Fact]
    public void UnderADayFirstCultureATagKeepsItsDateAndIsFoundByIt()
    {
        // The culture is saved and restored in finally, so tests run later on this thread are not
        // left under en-GB.
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // en-GB reads dates day first, so any date text passed through the culture would swap the
        // day and month of 3 February.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
        try
        {
            Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.CurrSettings.AdminDBConnectionOptions,
                SpirolaSettings.CurrAdminDBType, new[] { "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company) VALUES (7, 'P-7')" }));
            Assert.True(InterventionDao.Insert(new CYLADOR.Intervention.BOL.Intervention
            {
                ParticipantInfo = new ParticipantInfoBasic("P-7", 7L), TagType = TagType.RFID, Comments = "",
                DateCreated = new DateTime(2012, 2, 3, 9, 30, 0), DateLastModified = new DateTime(2012, 2, 3, 9, 30, 0)
            }));

            // The creation date comes back whole, including the time of day.
            Assert.Equal(new DateTime(2012, 2, 3, 9, 30, 0), InterventionDao.SelectAll(null, null).Rows[0]["DateCreated"]);
            // From and To on the same day still find a tag created partway through that day.
            Assert.Single(InterventionDao.FilterRecords(new DateTime(2012, 2, 3), new DateTime(2012, 2, 3), "P-7", 0, null, null).Rows);
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
