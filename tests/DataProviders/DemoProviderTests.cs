/*
 * Builds an MS Access dataset in a temporary file and drives the demo Provider through Init,
 * OnInitForDataLoading, GetDataReader and OnLoadingCompleted, in that order. It checks the columns
 * the provider reports, their types, and the single row the reader returns for participant 1 after
 * the start date. A second test checks that opening a missing Access file raises an OleDbException
 * whose first error names the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using SpirolaDataProviderBase.DB;
using SpirolaDataProviderDemo.SpirolaDataProvider;
using Xunit;

public class DemoProviderTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own temporary path, and
    /// Dispose deletes it afterwards.
    /// </summary>
    readonly string _dbFilePath = Path.GetTempFileName();

    public void Dispose()
    {
        File.Delete(_dbFilePath);
    }

    /// <summary>An MS Access dataset file with the tables that the demo provider's Init lists.</summary>
    OleDbConnection OpenDatasetWithTwoParticipants(DBConnectionOptions options)
    {
        // The connection is returned still open, and the caller owns it; the test disposes it
        // through its using block.
        var connection = new OleDbConnection(options.ConnectionString);
        connection.Open();
        foreach (string sql in new[] {
            "CREATE TABLE Participants (Id LONG, First_Name TEXT(50), Middle_Initial TEXT(1), Last_Name TEXT(50), Sex TEXT(1), Race TEXT(20), BirthDate DATETIME, Height SHORT, CONSTRAINT Participants_PK PRIMARY KEY(Id))",
            "CREATE TABLE TestResults (Id LONG, TestDate DATETIME, FEV1 SINGLE, FVC SINGLE, FEV12 SINGLE, FVC2 SINGLE, QFEV1 TEXT(1), QFVC TEXT(1), Oper TEXT(20))",
            "INSERT INTO Participants VALUES (1, 'Ann', 'B', 'Carter', 'F', 'White', #5/17/1960#, 165)",
            "INSERT INTO Participants VALUES (2, 'Ben', 'C', 'Doe', 'M', 'Black', #1/2/1955#, 180)",
            "INSERT INTO TestResults VALUES (1, #3/4/2000#, 3.1, 4.2, 3.0, 4.1, 'A', 'A', 'op')",
            "INSERT INTO TestResults VALUES (2, #3/4/2000#, 3.5, 4.6, 3.4, 4.5, 'A', 'B', 'op')" })
            new OleDbCommand(sql, connection).ExecuteNonQuery();
        // The OleDb provider binds parameters by position, not by name, so the AddWithValue calls
        // must follow the order of the placeholders. Unlike the literal rows, this row carries a
        // time of day, and it leaves FEV12, FVC2, QFVC and Oper null.
        var insert = new OleDbCommand("INSERT INTO TestResults (Id, TestDate, FEV1, FVC, QFEV1) VALUES (@Id, @TestDate, @FEV1, @FVC, @QFEV1)", connection);
        insert.Parameters.AddWithValue("@Id", 1);
        insert.Parameters.AddWithValue("@TestDate", new DateTime(2003, 6, 7, 8, 9, 10));
        insert.Parameters.AddWithValue("@FEV1", 2.9f);
        insert.Parameters.AddWithValue("@FVC", 4.0f);
        insert.Parameters.AddWithValue("@QFEV1", "B");
        insert.ExecuteNonQuery();
        return connection;
    }

    [Fact]
    public void DemoProviderLoadsTheParticipantsTestResultsFromAnAccessFile()
    {
        var options = DBConnectionOptions.CreateMSAccessDBConnOptions(_dbFilePath);
        options.DbmsQueryHandler = new MSAccess_DBMSQueryHandler();
        using (OleDbConnection connection = OpenDatasetWithTwoParticipants(options))
        {
            var provider = new Provider();
            // The test relies on Init accepting two null arguments.
            provider.Init(null, null);
            DataColumnCollection columns;
            int numOfTestResults;
            // Participant 1 has two results, on 2000-03-04 and 2003-06-07, and the start date is
            // 2001-01-01. Only the 2003 result lies after the start date, so the reader below
            // should give exactly one row.
            provider.OnInitForDataLoading(connection, options, new List<string> { "1" }, new DateTime(2001, 1, 1), null,
                out columns, out numOfTestResults);

            var names = new List<string>();
            foreach (DataColumn column in columns)
                names.Add(column.ColumnName);
            // The participant columns come first, then the test-result columns; TestResults' own
            // Id is not repeated, and the key appears as "ID".
            Assert.Equal(new[] { "ID", "First_Name", "Middle_Initial", "Last_Name", "Sex", "Race", "BirthDate", "Height",
                "TestDate", "FEV1", "FVC", "FEV12", "FVC2", "QFEV1", "QFVC", "Oper" }, names);
            // Access LONG maps to int, SHORT to short, SINGLE to float and TEXT to string.
            Assert.Equal(typeof(int), columns["ID"].DataType);
            Assert.Equal(typeof(DateTime), columns["BirthDate"].DataType);
            Assert.Equal(typeof(short), columns["Height"].DataType);
            Assert.Equal(typeof(float), columns["FEV1"].DataType);
            Assert.Equal(typeof(string), columns["QFEV1"].DataType);

            DbDataReader reader = provider.GetDataReader();
            Assert.True(reader.Read());
            Assert.Equal(1, reader["ID"]);
            Assert.Equal(new DateTime(2003, 6, 7, 8, 9, 10), reader["TestDate"]);
            Assert.Equal(new DateTime(1960, 5, 17), reader["BirthDate"]);
            Assert.Equal((short)165, reader["Height"]);
            // An exact float comparison holds here because 2.9f round-trips unchanged through a
            // SINGLE column.
            Assert.Equal(2.9f, reader["FEV1"]);
            // The parameterized insert gave no FEV12, so the value reads back as DBNull.
            Assert.Equal(DBNull.Value, reader["FEV12"]);
            Assert.False(reader.Read());
            provider.OnLoadingCompleted();
        }
    }

    [Fact]
    public void AMissingAccessFileGivesTheOleDbExceptionThatTheProgramShows()
    {
        // The path sits in the temporary folder and is never created, so the file is missing.
        var options = DBConnectionOptions.CreateMSAccessDBConnOptions(Path.Combine(Path.GetTempPath(), "no-such-dataset.mdb"));
        var connection = new OleDbConnection(options.ConnectionString);

        // The connection was never opened, so the failure surfaces inside GetDataTable itself.
        var exc = Assert.Throws<OleDbException>(() => HelperDBFunctions.GetDataTable(connection, CommandType.Text, "SELECT TOP 1 * FROM TestResults"));
        Assert.Contains("no-such-dataset.mdb", exc.Errors[0].Message);
    }
}
