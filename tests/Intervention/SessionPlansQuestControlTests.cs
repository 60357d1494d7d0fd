/*
 * Drives the session plans control inside a real form against a fresh admin database. Direct SQL
 * inserts one participant with two plans, plan 700 and plan 701, on one intervention. PlansSession
 * sets up a workplace-safety session on the admin connection, and the control loads that session's
 * plans into its grid. Cell clicks go through DataGridView.OnCellContentClick, called by
 * reflection. The test checks that clicking a participant id raises the event with its company id,
 * and that Remove takes a plan out of the session's data source.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.Forms.Session;
using SPIROLA_Lib.Printing;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

[Collection("Program settings")]
public class SessionPlansQuestControlTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
    }

    /// <summary>A workplace-safety session over the admin DB, as the main program configures one.</summary>
    class PlansSession : AbstrIntervPlanQuestSessionManager
    {
        public PlansSession() : base(SessionRequestsType.IntervPlans_WorkplaceSafety, SpirolaSettings.CurrSettings.AdminDBConnectionOptions)
        {
            // SessionInfo is built after the base constructor has run, and it receives this
            // session.
            SessionInfo = new IntervPlanQuestSessionInfo(this);
        }
        public override bool IsPartOfSpirola { get { return true; } }
        /// <summary>
        /// The session has no print manager, so this returns null.
        /// </summary>
        public override PrintManager PrintManager { get { return null; } }
    }

    [Fact]
    public void TheSessionListsItsPlansWithTheirParticipants_AndAPlanRemovedFromTheListIsNotSent()
    {
        // The dates use the #...# literal form that Access SQL takes for date values.
        Assert.True(Base_Lib.DB.HelperDBFunctions.ExecSQLUpdateStatements(SpirolaSettings.CurrSettings.AdminDBConnectionOptions, SpirolaSettings.CurrAdminDBType, new[] {
            "INSERT INTO Participants (ParticipantId_Spirola, ParticipantId_Company) VALUES (7, 'P-7')",
            "INSERT INTO Intervention (InterventionId, ParticipantId) VALUES (70, 7)",
            "INSERT INTO tblIntervPlan (Id, InterventionId, DateCreated) VALUES (700, 70, #2012-02-03#)",
            "INSERT INTO tblIntervPlan (Id, InterventionId, DateCreated) VALUES (701, 70, #2012-02-04#)" }));
        var session = new PlansSession();
        using (var form = new Form())
        {
            var control = new SessionPlansQuestControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            control.InitControlsAtRuntime(session, SessionPlansQuestControl.Mode.ConfigurationOrAssessment);
            form.Show();

            Assert.True(control.LoadSessionIntervPlansQuest(true));
            DataGridView grid = control.SessionIntervPlansQuestGridView;
            // Both inserted plans, 700 and 701, count as selected right after loading.
            Assert.Equal(2, control.GetNumOfSelectedPlansQuest());
            Assert.Equal("P-7", grid.Rows[0].Cells["ParticipantId_Company"].Value);

            string clickedParticipant = null;
            control.SessionIntervPlansQuestGridView.ParticipantIdClickedEvent += (sender, e) => clickedParticipant = e.ParticipantId_Company;
            // OnCellContentClick is a protected member of DataGridView, so reflection is the way
            // to raise CellContentClick as a user's click would.
            MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // Clicks the participant cell of row 1. Both rows belong to P-7, so the event must
            // carry that id.
            click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["ParticipantId_Company"].Index, 1) });
            Assert.Equal("P-7", clickedParticipant);

            // Clicks Remove in row 0. The check below finds only plan 701 left, so row 0 held plan
            // 700.
            click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Remove"].Index, 0) });

            Assert.Equal(1, control.GetNumOfSelectedPlansQuest());
            Assert.Equal(701L, Convert.ToInt64(session.IntervPlansQuestGridViewDataSource.Rows[0]["Id"]));
        }
    }
}
