/*
 * Starting from a fresh administrative database, saves a "Lifestyle" template with a Diet category
 * and one plan, then asks BlankAdminDBGeneratorDao for a TEMPLATE-type blank copy. The blank copy
 * must keep the templates and their category schemas. It must drop plans and their values. It must
 * contain every table that FillAdminDBSchema lists for the TEMPLATE type, and hold one
 * DatabaseInfo row typed as an administrative database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Base_Lib.DB;
using CYLADOR.Intervention;
using CYLADOR.Intervention.DAL;
using CYLADOR.Intervention.InterventionPlans;
using SpirolaDataProviderBase.DB;
using Xunit;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;
using TypeOfAdminDB = SPIROLA_Lib.DB.AdminDBTables.TypeOfAdminDB;

/// <summary>
/// xUnit never runs tests of one collection in parallel. These tests replace the shared current
/// settings and their administrative database path.
/// </summary>
[Collection("Program settings")]
public class BlankAdminDBGeneratorDaoTests : IDisposable
{
    /// <summary>
    /// This field initializer runs for each test instance, so every test gets a new administrative
    /// database, made current before the test body runs.
    /// </summary>
    readonly string _adminDbFilePath = AdminDbFile.CreateAndMakeCurrent();
    readonly string _blankDbFilePath = Path.Combine(Path.GetTempPath(), "blank-admin-db-" + Guid.NewGuid().ToString("N") + ".mdb");
    /// <summary>
    /// This path is handed to CreateBlankAdminDB as its last argument. Dispose deletes it along
    /// with the others; File.Delete does not throw for a file that was never created.
    /// </summary>
    readonly string _tempFilePath = Path.Combine(Path.GetTempPath(), "admin-db-work-copy-" + Guid.NewGuid().ToString("N") + ".mdb");

    public void Dispose()
    {
        foreach (string filePath in new[] { _adminDbFilePath, _blankDbFilePath, _tempFilePath })
            File.Delete(filePath);
    }

    /// <summary>
    /// Each call opens the given file afresh through its own connection options.
    /// </summary>
    static DataTable Select(string filePath, string sql)
    {
        return Base_Lib.DB.HelperDBFunctions.GetDataTable(DBConnectionOptions.CreateMSAccessDBConnOptions(filePath),
            SpirolaDBConnection.DatabaseType.SpirolaAdminDB, CommandType.Text, sql);
    }

    [Fact]
    public void ABlankAdminDBKeepsThePlanTemplatesAndDropsThePlans()
    {
        string connStr = SpirolaSettings.ConnectionStrForAdminDb;
        IntervPlanSchema template = IntervPlanDao.CreateIntervPlanSchema(connStr);
        template.SchemaName = "Lifestyle";
        var root = (IntervPlanCategorySchema)template.RootCategorySchema;
        root.AddSubcategory(new IntervPlanCategorySchema(root, "Diet", CustomDataTypes.TEXT_MULTI_LINE_DATATYPE));
        Assert.True(IntervPlanDao.SaveIntervPlanSchema(connStr, template, new List<List<long>>(), true));
        Assert.True(IntervPlanDao.SaveIntervPlan(connStr, IntervPlanDao.CreateIntervPlan(connStr, null, 3)));
        // This precondition makes the zero count in the blank database meaningful: the source
        // really held a plan.
        Assert.Equal(1, Select(_adminDbFilePath, "SELECT * FROM tblIntervPlan").Rows.Count);

        Assert.True(BlankAdminDBGeneratorDao.CreateBlankAdminDB(TypeOfAdminDB.TEMPLATE,
            SpirolaSettings.CurrSettings.AdminDBConnectionOptions, _blankDbFilePath, _tempFilePath));

        Assert.Equal(0, Select(_blankDbFilePath, "SELECT * FROM tblIntervPlan").Rows.Count);
        Assert.Equal(0, Select(_blankDbFilePath, "SELECT * FROM tblIntervPlanCategory1").Rows.Count);
        DataTable templates = Select(_blankDbFilePath, "SELECT * FROM tblIntervPlanSchema");
        Assert.Equal("Lifestyle", Assert.Single(templates.Rows.Cast<DataRow>())["Name"]);
        // Diet is checked separately below; this count also includes the level-1 categories the
        // new template already had.
        Assert.Equal(5, Select(_blankDbFilePath, "SELECT Title FROM tblIntervPlanCategory1_Schema").Rows.Count);
        Assert.Equal(1, Select(_blankDbFilePath, "SELECT Id FROM QuestSchema").Rows.Count);
        // Naming columns makes the query fail if the emptied table lost its columns, not just its
        // rows.
        Assert.Equal(0, Select(_blankDbFilePath, "SELECT Id, ParticipantId, DateToBeCompleted FROM IntervPlan").Rows.Count);
        Assert.Equal(0, Select(_blankDbFilePath, "SELECT CategoryId, TextValue FROM IntervPlanCatValue_Text").Rows.Count);
        Assert.Equal(1, Select(_blankDbFilePath, "SELECT Title FROM tblIntervPlanCategory1_Schema WHERE Title='Diet'").Rows.Count);
        List<SPIROLA_Lib.DB.AdminDBTables.TablesList> adminTables;
        SPIROLA_Lib.DB.AdminDBTables.FillAdminDBSchema(TypeOfAdminDB.TEMPLATE, Base_Lib.DB.DatabaseObjectType.Table, out adminTables);
        // A change in how many tables are listed fails here, before the per-table check.
        Assert.Equal(23, adminTables.Count);
        using (var connection = new System.Data.OleDb.OleDbConnection(DBConnectionOptions.CreateMSAccessDBConnOptions(_blankDbFilePath).ConnectionString))
        {
            connection.Open();
            // The fourth restriction is TABLE_TYPE, so only user tables are returned, not views or
            // system tables.
            var blankDbTables = connection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" })
                .Rows.Cast<DataRow>().Select(row => (string)row["TABLE_NAME"]).ToList();
            foreach (var table in adminTables)
                Assert.Contains(SPIROLA_Lib.DB.AdminDBTables.GetTableName(table), blankDbTables);
        }
        DataRow dbInfo = Assert.Single(Select(_blankDbFilePath, "SELECT * FROM DatabaseInfo").Rows.Cast<DataRow>());
        // Convert.ToInt64 accepts whichever integer type the column's data comes back as.
        Assert.Equal((long)SpirolaDBConnection.DatabaseType.SpirolaAdminDB, Convert.ToInt64(dbInfo["DB_TYPE_ID"]));
    }
}
