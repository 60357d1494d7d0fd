/*
 * An end-to-end test of the safety assessment request round trip, plus a check of which plans a
 * session picks up. Each test gets its own new administrative database file, made current before
 * the connection string is read, and its own request file path. SavePlan and SaveSession build
 * plans and sessions in that database. The first test writes the session's open plans into a copy
 * of the blank file, opens and answers that file through SyroLia's DAL, and transfers the answers
 * back. Dispose deletes both files and empties the static worksite list, so the next test starts
 * clean.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using CYLADOR.Intervention;
using CYLADOR.Intervention.BOL.IntervQuestPlans.Session;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.InterventionPlans;
using SPIROLA_Lib.Intervention.BOL.Session;
using SPIROLA_Lib.Intervention.DAL.Session;
using SPIROLA_Lib.Worksite;
using SpirolaDataProviderBase.DB;
using SyroLia.DAL;
using Xunit;
using PlanQuestSessionStatus = SPIROLA_Lib.DB.AdminDBTables.PlanQuestSessionStatus;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

/// <summary>
/// A safety assessment request made by the main program, opened and answered by SyroLia, and
/// received back into the administrative database.
/// </summary>
[Collection("Program settings")]
public class RequestsFileTests : IDisposable
{
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
    readonly string _requestsFilePath = Path.Combine(Path.GetTempPath(), "assessment-request-" + Guid.NewGuid().ToString("N") + ".spreq");
    /// <summary>
    /// Field initializers run in the order they are written, so this reads the connection string
    /// only after the line above has created and selected the new database.
    /// </summary>
    readonly string _connStr = SpirolaSettings.ConnectionStrForAdminDb;
    /// <summary>
    /// xUnit makes a new instance for each test, so the template is saved once per database, before
    /// its first plan.
    /// </summary>
    bool _templateSaved;

    public void Dispose()
    {
        File.Delete(_adminDbFilePath);
        File.Delete(_requestsFilePath);
        // The worksite list is static; the first test inserts worksite 77, which would otherwise
        // still be there in later tests.
        Worksite.Worksites.Clear();
    }

    /// <summary>A saved plan (under a new default template with one yes/no category) of an intervention.</summary>
    IntervPlan SavePlan(long intervId, DateTime? dateCompleted)
    {
        if (!_templateSaved)
        {
            _templateSaved = true;
            // The schema gets one yes/no subcategory, "Wear a mask", directly under its root,
            // which Category later finds by title.
            IntervPlanSchema schema = IntervPlanDao.CreateIntervPlanSchema(_connStr);
            var root = (IntervPlanCategorySchema)schema.RootCategorySchema;
            root.AddSubcategory(new IntervPlanCategorySchema(root, "Wear a mask", CustomDataTypes.YES_NO_COMBO_DATATYPE));
            Assert.True(IntervPlanDao.SaveIntervPlanSchema(_connStr, schema, new List<List<long>>(), true));
        }
        // A null dateCompleted leaves the plan open, and ActivePlanQuestsOnly loads only open
        // plans; a date marks the plan as completed.
        IntervPlan plan = IntervPlanDao.CreateIntervPlan(_connStr, null, intervId);
        plan.DateCompleted = dateCompleted;
        Assert.True(IntervPlanDao.SaveIntervPlan(_connStr, plan));
        return plan;
    }

    /// <summary>A safety assessment session over the last days, saved as the list of sessions saves it.</summary>
    IntervPlanQuestSessionManager SaveSession(DateTime rangeEnd)
    {
        // The range runs from seven days before rangeEnd up to rangeEnd. For example, rangeEnd =
        // today gives today-7..today, which holds plans created today. rangeEnd = yesterday gives
        // today-8..today-1, which does not.
        var sessionManager = new IntervPlanQuestSessionManager(SessionRequestsType.IntervPlans_WorkplaceSafety, SpirolaSettings.CurrSettings.AdminDBConnectionOptions);
        sessionManager.SessionInfo = new IntervPlanQuestSessionInfo(sessionManager);
        sessionManager.SessionInfo.Description = "Paint shop";
        sessionManager.SessionInfo.IntervPlanQuestDateRangeStart = rangeEnd.AddDays(-7);
        sessionManager.SessionInfo.IntervPlanQuestDateRangeEnd = rangeEnd;
        Assert.True(IntervPlanQuestSessionDao.SaveIntervPlansQuestSessionInfoState(sessionManager));
        return sessionManager;
    }

    /// <summary>
    /// Searches only the root's direct subcategories and returns the first whose title matches, or
    /// null if none does.
    /// </summary>
    static IntervPlanCategorySchema Category(IntervPlan plan, string title)
    {
        var root = (IntervPlanCategorySchema)plan.IntervPlanQuestSchema.RootCategorySchema;
        for (int i = 0; i < root.NumOfSubcategories; i++)
            if (((IntervPlanCategorySchema)root[i]).Title == title)
                return (IntervPlanCategorySchema)root[i];
        return null;
    }

    /// <summary>
    /// Keeps the rows' order, so callers can compare against an ordered list when only one id is
    /// expected.
    /// </summary>
    static List<long> PlanIds(DataTable plans)
    {
        var ids = new List<long>();
        foreach (DataRow row in plans.Rows)
            ids.Add(Convert.ToInt64(row["Id"]));
        return ids;
    }

    [Fact]
    public void ARequestFileMadeByTheMainProgramIsOpenedAndAnsweredBySyroLiaAndReceivedBackAsTheSessionGoesActiveSentReceivedClosed()
    {
        IntervPlan plan = SavePlan(7, null);
        // Plan 8 is completed, so it is in the session's range but should not go into the request.
        SavePlan(8, new DateTime(2011, 5, 20));
        using (var conn = new OleDbConnection(_connStr))
        {
            conn.Open();
            // Links intervention 7 to participant 42; the request file must carry that id on plan
            // 7's IntervPlan row.
            new OleDbCommand("INSERT INTO Intervention (InterventionId, ParticipantId) VALUES (7, 42)", conn).ExecuteNonQuery();
        }
        IntervPlanQuestSessionManager sessionManager = SaveSession(DateTime.Today);
        Assert.True(WorksitesDAO.InsertModifyDeleteWorksite(sessionManager.SessionDBConnectionOptions, new Worksite(77, "Paint shop", ""), WorksitesDAO.OperationType.Insert));
        sessionManager.SessionInfo.WorksiteId = 77;
        // The session is saved a second time so that the worksite id is stored with it.
        Assert.True(IntervPlanQuestSessionDao.SaveIntervPlansQuestSessionInfoState(sessionManager));
        long sessionId = sessionManager.SessionInfo.SessionId;
        // A newly saved session starts as Active.
        Assert.Equal(PlanQuestSessionStatus.Active, IntervPlanQuestSessionDao.LoadSessionsInfos(true, sessionManager, sessionId)[0].Status);

        // Request Safety Assessment: the session's open plans are loaded (as the list of sessions does), the request
        // goes into a copy of the blank file, then where the user saves it.
        Assert.True(IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(sessionManager, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.ActivePlanQuestsOnly));
        // Mirrors the user action: the blank template is copied to a temporary file and filled
        // there. Only then is it copied to where the user saves it, and the temporary copy is
        // removed.
        string tempFilePath = Path.Combine(Path.GetTempPath(), "assessment-request-" + Guid.NewGuid().ToString("N") + ".spreq");
        File.Copy(SpirolaSettings.ACCESS_TEMPLATE_FILE_PATH, tempFilePath, true);
        Assert.True(IntervPlanQuestSessionDao.TransferSessionIntervPlansQuestFromMainDBForSending(sessionManager, tempFilePath));
        File.Copy(tempFilePath, _requestsFilePath, true);
        File.Delete(tempFilePath);
        // Filling the request moves the session in the administrative database to Sent.
        Assert.Equal(PlanQuestSessionStatus.Sent, IntervPlanQuestSessionDao.LoadSessionsInfos(true, sessionManager, sessionId)[0].Status);

        // SyroLia opens the file: its session and the requested plan.
        AbstrIntervPlanQuestSessionManager syroLiaManager;
        // The session is read from the file alone, and the manager it returns is SyroLia's own
        // type.
        IntervPlanQuestSessionInfo sessionInfo = SyroLia_DAL.LoadSpirolaRequestsSessionInfo(DBConnectionOptions.CreateMSAccessDBConnOptions(_requestsFilePath), out syroLiaManager);
        Assert.IsType<SyroLia.BOL.SessionManager>(syroLiaManager);
        Assert.Equal(SessionRequestsType.IntervPlans_WorkplaceSafety, syroLiaManager.SessionRequestsType);
        Assert.Equal(sessionManager.SessionInfo.SessionId, sessionInfo.SessionId);
        Assert.Equal("Paint shop", sessionInfo.Description);
        Assert.Equal(PlanQuestSessionStatus.Sent, sessionInfo.Status);
        Assert.True(IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(syroLiaManager, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.AllIntervPlansQuest));
        // Only the open plan 7 reached the file, so it holds just that one plan.
        Assert.Equal(new List<long> { plan.Id }, PlanIds(syroLiaManager.IntervPlansQuestGridViewDataSource));
        // SyroLia's plans list reads the plans (with their participants) from the file as from an administrative database.
        using (var conn = new OleDbConnection(syroLiaManager.SessionDBConnectionOptions.ConnectionString))
        {
            conn.Open();
            var command = new OleDbCommand("SELECT ParticipantId FROM IntervPlan WHERE Id=" + plan.Id, conn);
            Assert.Equal(42, Convert.ToInt64(command.ExecuteScalar()));
        }

        // The assessor answers the plan in the file.
        string requestsConnStr = syroLiaManager.SessionDBConnectionOptions.ConnectionString;
        // Loading and saving with the file's connection string makes the assessor's changes in the
        // request file, not in the administrative database.
        IntervPlan answered = IntervPlanDao.LoadIntervPlan(requestsConnStr, null, plan.Id);
        Category(answered, "Wear a mask").IntervPlanCategoryValue.ListItemValue = CustomDataTypes.YES_NO_COMBO_DATATYPE.GetCustomListItemById(1);
        answered.Comments = "Masks worn";
        Assert.True(IntervPlanDao.SaveIntervPlan(requestsConnStr, answered));

        // Receive Assessment: the session in the administrative database takes the answered plan;
        // a plan made after the request was sent is not in the file and stays as it is.
        IntervPlan later = SavePlan(9, null);
        // Plan 9 is created today, inside the session's range, but after the file was made. Its
        // "Kept" comment shows the transfer leaves it alone.
        later.Comments = "Kept";
        Assert.True(IntervPlanDao.SaveIntervPlan(_connStr, later));
        var adminManager = new IntervPlanQuestSessionManager(syroLiaManager.SessionRequestsType, SpirolaSettings.CurrSettings.AdminDBConnectionOptions);
        // Clearing the static list first means the worksite name found below was not left over
        // from the insert earlier in this test.
        Worksite.Worksites.Clear();
        IntervPlansQuestSessionsGridViewDataSource sessions = IntervPlanQuestSessionDao.LoadSessionsInfos(true, adminManager, sessionInfo.SessionId);
        adminManager.SessionInfo = Assert.Single(sessions);
        Assert.Equal("Paint shop", adminManager.SessionInfo.FindSessionWorksiteInWorksitesList().WorksiteName); // the receiving window names it
        Assert.True(IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(adminManager, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.AllIntervPlansQuest));
        int received;
        // received counts the plans taken from the file; only the one answered plan is expected.
        Assert.True(IntervPlanQuestSessionDao.TransferAllIntervPlansQuestToMainAdminDB(adminManager, adminManager.IntervPlansQuestGridViewDataSource, _requestsFilePath, out received));

        Assert.Equal(1, received);
        Assert.Equal("Kept", IntervPlanDao.LoadIntervPlan(_connStr, null, later.Id).Comments);
        IntervPlan loaded = IntervPlanDao.LoadIntervPlan(_connStr, null, plan.Id);
        Assert.Equal("Masks worn", loaded.Comments);
        // The received plan keeps the modification time it had in the file, not a new time from
        // the transfer.
        Assert.Equal(IntervPlanDao.LoadIntervPlan(requestsConnStr, null, plan.Id).DateLastModified, loaded.DateLastModified);
        Assert.True(Category(loaded, "Wear a mask").IntervPlanCategoryValue.IsYesValue);
        // The transfer moves the session from Sent to Received.
        Assert.Equal(PlanQuestSessionStatus.Received, IntervPlanQuestSessionDao.LoadSessionsInfos(true, adminManager, sessionId)[0].Status);

        // The user ends the session (the session details dialog saves its status).
        adminManager.SessionInfo.Status = PlanQuestSessionStatus.Closed;
        // Closing is an ordinary save of the session state with its status changed.
        Assert.True(IntervPlanQuestSessionDao.SaveIntervPlansQuestSessionInfoState(adminManager));
        Assert.Equal(PlanQuestSessionStatus.Closed, IntervPlanQuestSessionDao.LoadSessionsInfos(true, adminManager, sessionId)[0].Status);
    }

    [Fact]
    public void ASessionTakesThePlansCreatedInItsDateRangeOrOnlyThoseNotCompleted()
    {
        IntervPlan open = SavePlan(7, null);
        IntervPlan completed = SavePlan(8, new DateTime(2011, 5, 20));

        IntervPlanQuestSessionManager current = SaveSession(DateTime.Today);
        Assert.True(IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(current, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.AllIntervPlansQuest));
        // A set comparison, because the order of the loaded rows is not checked here.
        Assert.Equal(new HashSet<long> { open.Id, completed.Id }, new HashSet<long>(PlanIds(current.IntervPlansQuestGridViewDataSource)));
        Assert.True(IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(current, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.ActivePlanQuestsOnly));
        // ActivePlanQuestsOnly leaves out the completed plan.
        Assert.Equal(new List<long> { open.Id }, PlanIds(current.IntervPlansQuestGridViewDataSource));

        // This range ends yesterday, so neither plan, both created today, falls in it.
        IntervPlanQuestSessionManager past = SaveSession(DateTime.Today.AddDays(-1));
        Assert.True(IntervPlanQuestSessionDao.LoadSessionIntervPlansQuest(past, true, IntervPlanQuestSessionDao.IntervPlansQuestToLoad.AllIntervPlansQuest));
        Assert.Empty(PlanIds(past.IntervPlansQuestGridViewDataSource));

        // The list of sessions holds both; a deleted one is gone.
        Assert.Equal(2, IntervPlanQuestSessionDao.LoadSessionsInfos(true, current, null).Count);
        Assert.True(IntervPlanQuestSessionDao.DeleteIntervPlansQuestSession(past.SessionInfo));
        // Only the current session remains after the other one is deleted.
        Assert.Equal(current.SessionInfo.SessionId, Assert.Single(IntervPlanQuestSessionDao.LoadSessionsInfos(true, current, null)).SessionId);
    }
}
