/*
 * Tests the tag list print document on a fresh admin database. Tags are inserted through
 * InterventionDao, and their ids are read back with SelectAll. The ids and a date range go to
 * InitBeforePrinting, which loads the tags with their participants, and PrintToImages renders the
 * pages. The second test checks that a tag whose comment runs over many lines still gives one page
 * and that printing ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Printing;
using SPIROLA_Lib.Participant.BOL;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class PrintDocument_InterventionsTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    [Fact]
    public void TheTagListPrintsTheListedTagsWithTheirParticipantsAndTypes()
    {
        Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.CurrSettings.AdminDBConnectionOptions,
            SpirolaSettings.CurrAdminDBType, new[] { "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company) VALUES (3, 'P-3')" });
        // One tag of each type for the same participant.
        foreach (TagType tagType in new[] { TagType.RFID, TagType.Barcode })
            Assert.True(InterventionDao.Insert(new CYLADOR.Intervention.BOL.Intervention
            {
                ParticipantInfo = new ParticipantInfoBasic("P-3", 3L), TagType = tagType, Comments = "Retest",
                DateCreated = new DateTime(2012, 5, 6), DateLastModified = new DateTime(2012, 5, 6)
            }));
        // The ids come from the database, since Insert does not hand them back here.
        List<long> ids = InterventionDao.SelectAll(null, null).Rows.Cast<DataRow>().Select(row => Convert.ToInt64(row["InterventionId"])).ToList();

        var document = new PrintDocument_Interventions(new SPIROLA_Lib.Printing.PrintManager());
        document.InitBeforePrinting(ids, new DateTime(2012, 5, 1), new DateTime(2012, 5, 31));

        Assert.Equal(new[] { "P-3", "P-3" }, document.Interventions.Select(i => i.ParticipantInfo.Id_Company));
        // Sorted before comparing, so the order the document holds the tags in does not matter.
        Assert.Equal(new[] { "Barcode", "RFID" }, document.Interventions.Select(i => i.TagType.ToString()).OrderBy(t => t));
        Assert.Single(document.PrintToImages(new Rectangle(0, 0, 850, 1100), new Rectangle(100, 100, 650, 900)));
    }

    [Fact]
    public void ATagWhoseReasonIsTallerThanThePagePrintsOnOnePage()
    {
        Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.CurrSettings.AdminDBConnectionOptions,
            SpirolaSettings.CurrAdminDBType, new[] { "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company) VALUES (3, 'P-3')" });
        Assert.True(InterventionDao.Insert(new CYLADOR.Intervention.BOL.Intervention
        {
            ParticipantInfo = new ParticipantInfoBasic("P-3", 3L), TagType = TagType.RFID,
            Comments = string.Join("\n", Enumerable.Range(1, 20).Select(i => "Retest step " + i)),
            DateCreated = new DateTime(2012, 5, 6), DateLastModified = new DateTime(2012, 5, 6)
        }));
        var document = new PrintDocument_Interventions(new SPIROLA_Lib.Printing.PrintManager());
        document.InitBeforePrinting(InterventionDao.SelectAll(null, null).Rows.Cast<DataRow>().Select(row => Convert.ToInt64(row["InterventionId"])).ToList(),
            new DateTime(2012, 5, 1), new DateTime(2012, 5, 31));
        int printedPages = 0;
        // Fails on reaching ten pages, so a page loop that keeps asking for more shows as a failed
        // assertion rather than a hang.
        document.PrintPage += delegate { Assert.True(++printedPages < 10, "printing does not end"); };

        // The page is 500 high with a 300-high margin box. The tag must still come out as exactly
        // one page.
        Assert.Single(document.PrintToImages(new Rectangle(0, 0, 850, 500), new Rectangle(100, 100, 650, 300)));
    }
}
