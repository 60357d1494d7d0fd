/*
 * Builds an Access file through plain OLE DB, opens it as a spirometry dataset with
 * OpenSpirolaDBConnection and reads a test row back. A second test opens a path that does not
 * exist.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Base_Lib.DB;
using SpirolaDataProviderBase.DB;
using Xunit;

public class SpirolaDBConnectionTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own temporary path, and
    /// Dispose deletes it afterwards.
    /// </summary>
    readonly string _dbFilePath = Path.GetTempFileName();

    public void Dispose()
    {
        File.Delete(_dbFilePath);
    }

    [Fact]
    public void OpensAnAccessDatasetAndReadsItsTestResults()
    {
        var options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
        using (var setup = new OleDbConnection(options.ConnectionString))
        {
            setup.Open();
            // The tables exist before the dataset is opened. The Access literal #3/4/2000# is
            // month first, which is why the read-back date is March 4.
            new OleDbCommand("CREATE TABLE Participants (Id LONG, Last_Name TEXT(50), BirthDate DATETIME)", setup).ExecuteNonQuery();
            new OleDbCommand("CREATE TABLE TestResults (Id LONG, TestDate DATETIME, FEV1 SINGLE, FVC SINGLE)", setup).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO TestResults VALUES (7, #3/4/2000#, 3.1, 4.2)", setup).ExecuteNonQuery();
        }

        SpirolaDBConnection connection = SpirolaDBConnection.OpenSpirolaDBConnection(options,
            SpirolaDBConnection.DatabaseType.SpirometryDB, true, true);
        try
        {
            // Opening the connection is expected to have set the Access query handler on the
            // options.
            Assert.IsType<MSAccess_DBMSQueryHandler>(options.DbmsQueryHandler);
            DataTable table = SpirolaDataProviderBase.DB.HelperDBFunctions.GetDataTable(connection.Connection, CommandType.Text, "SELECT TOP 1 * FROM TestResults");
            Assert.Single(table.Rows);
            Assert.Equal(new DateTime(2000, 3, 4), (DateTime)table.Rows[0]["TestDate"]);
        }
        finally
        {
            // In finally, so the connection is closed even when an assert fails.
            SpirolaDBConnection.CloseConnection(connection);
        }
    }

    [Fact]
    public void AMissingFileGivesTheOleDbException()
    {
        // This path is never created, and the OLE DB failure reaches the caller as OleDbException
        // or a type derived from it.
        var options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath + ".missing.mdb");
        Assert.ThrowsAny<OleDbException>(() => SpirolaDBConnection.OpenSpirolaDBConnection(options,
            SpirolaDBConnection.DatabaseType.SpirometryDB, true, true));
    }
}
