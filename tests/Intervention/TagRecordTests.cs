/*
 * Tests tagging a participant for QC or retesting. XDG_DATA_HOME points at a fresh temp folder
 * during the test and is restored in Dispose. A participant is loaded from ChartTestData and
 * synchronized into a new admin database with insertion allowed. A timer fills in the tag form's
 * comment and clicks Save while OpenTagRecordForm runs the form. The saved tag is then looked up
 * by company id and tag type.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.Forms;
using CYLADOR.SpirometryData;
using Spirola.Tests.Charts;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class TagRecordTests : IDisposable
{
    /// <summary>
    /// A Guid-named folder per test instance, removed together with its contents in Dispose.
    /// </summary>
    readonly string _dataHome = Path.Combine(Path.GetTempPath(), "program-settings-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Kept for Dispose. When the variable was unset this is null, and setting null back removes
    /// the variable again.
    /// </summary>
    readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    string _adminDbFilePath;

    public TagRecordTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldDataHome);
        if (Directory.Exists(_dataHome))
            Directory.Delete(_dataHome, true);
        File.Delete(_adminDbFilePath);
    }

    /// <summary>
    /// Intervention > Tag for QC/retesting, as the main window runs it: the participant is
    /// synchronized with the admin DB, the tag form takes a comment and Save writes the tag,
    /// which the tag list then shows for that participant.
    /// </summary>
    [Fact]
    public void ASavedTagIsListedForTheParticipant()
    {
        ParticipantInfo participant = ChartTestData.Load(ChartTestData.Columns,
            "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 4300, 5300, 'op1', 'A', 'A'").GetParticipantInfoFromAllPartsAt(0);
        _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
        // The last argument true lets the participant be inserted when the admin database does not
        // have it yet, as ParticipantInfoDaoTests shows for Eve.
        participant.SynchParticipantInfoWithAdminDB(SpirolaSettings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.CurrAdminDBType, true);
        Assert.True(participant.IsSynchronizedWithAdminDB);

        // The ticks run on the UI thread while the form's message loop pumps. Forms with
        // InvokeRequired belong to another thread and are skipped.
        var timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            // ToList copies the open forms first, because clicking Save can close a form and
            // change OpenForms during the loop.
            foreach (TagRecord form in Application.OpenForms.OfType<TagRecord>().Where(f => !f.InvokeRequired).ToList())
            {
                form.Controls.OfType<TextBox>().Single().Text = "Retest: coughed during the test";
                form.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            }
        };
        timer.Start();
        // The timer is started before this call because the call runs the form, and the ticks fill
        // and save it while it is open.
        TagRecord tagForm = TagRecord.OpenTagRecordForm(TagType.Generic, participant);
        timer.Stop();

        Assert.True(tagForm.TagSaved);
        // Filters on company id "7" and the Generic tag type, with the other criteria left null.
        // Exactly one tag must come back.
        DataRow row = Assert.Single(InterventionDao.FilterRecords(null, null, "7", (int)TagType.Generic, null, null).Rows.Cast<DataRow>());
        Assert.Equal("Retest: coughed during the test", row["Comments"]);
    }
}
