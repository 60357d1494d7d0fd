/*
 * Checks how HelperDBFunctions writes values as SQL literals for a DBMS query handler and reads
 * yes/no text back, how column types map to DBDataType, which handler each DBMSType gets, and how
 * DatabaseTableInfo formats names. Every ToDBValue call but one uses the shared Access handler.
 * The culture test restores the thread's culture in a finally block, so later tests on the same
 * thread are not affected.
 */
using System;
using Base_Lib.DB;
using CYLADOR.Library;
using SpirolaDataProviderBase.DB;
using Xunit;
using HelperDBFunctions = Base_Lib.DB.HelperDBFunctions;

public class HelperDBFunctionsTests
{
    static readonly DBMSQueryHandler Access = new MSAccess_DBMSQueryHandler();

    [Fact]
    public void TextValuesAreQuotedWithInnerQuotesDoubled()
    {
        // Trailing blanks are expected to be trimmed and the inner quote doubled; empty text stays
        // '' while null gives the bare keyword null.
        Assert.Equal("'O''Neil'", HelperDBFunctions.ToDBValue("O'Neil  ", DBDataType.Text, Access));
        Assert.Equal("''", HelperDBFunctions.ToDBValue("", DBDataType.Text, Access));
        Assert.Equal("null", HelperDBFunctions.ToDBValue(null, DBDataType.Text, Access));
    }

    [Fact]
    public void NumbersAndYesNoValuesAreWrittenBare()
    {
        Assert.Equal("42", HelperDBFunctions.ToDBValue(42, DBDataType.Numeric, Access));
        // Unlike text, empty input for a number gives null, not ''.
        Assert.Equal("null", HelperDBFunctions.ToDBValue("", DBDataType.Numeric, Access));
        Assert.Equal("1", HelperDBFunctions.ToDBValue(YesNoValue.Yes, DBDataType.YesNoUndefNumericType, Access));
        Assert.Equal("0", HelperDBFunctions.ToDBValue(YesNoValue.No, DBDataType.YesNoUndefNumericType, Access));
        Assert.Equal("null", HelperDBFunctions.ToDBValue(YesNoValue.Undefined, DBDataType.YesNoUndefNumericType, Access));
    }

    [Fact]
    public void DecimalNumbersAreWrittenWithAPointUnderACommaCulture()
    {
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Under de-DE, 2.5 would format as "2,5", so the expected "2.5" shows a point is written
        // whatever the thread culture.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Assert.Equal("2.5", HelperDBFunctions.ToDBValue(2.5, DBDataType.Numeric, Access));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void DatesAreWrappedForTheDatabaseWithoutTheTime()
    {
        var date = new DateTime(2001, 2, 3, 14, 5, 0);
        // Access drops the 14:05 time and wraps MM/dd/yyyy in #; the SQL Server literal depends on
        // the current culture, so it is built with ToShortDateString.
        Assert.Equal("#02/03/2001#", HelperDBFunctions.ToDBValue(date, DBDataType.Date, Access));
        Assert.Equal("'" + date.ToShortDateString() + "'",
            HelperDBFunctions.ToDBValue(date, DBDataType.Date, new MSSQLServer_DBMSQueryHandler()));
    }

    /// <summary>
    /// Blanks around the text are ignored; any other text, and null, give Undefined.
    /// </summary>
    [Theory]
    [InlineData("1", YesNoValue.Yes)]
    [InlineData(" 0 ", YesNoValue.No)]
    [InlineData("2", YesNoValue.Undefined)]
    [InlineData(null, YesNoValue.Undefined)]
    public void YesNoValuesAreReadFromTheirDatabaseText(string dbValue, YesNoValue expected)
    {
        Assert.Equal(expected, HelperDBFunctions.GenerateFromDBStringValue(dbValue));
    }

    [Fact]
    public void ColumnTypesMapToTheirSqlValueKinds()
    {
        Assert.Equal(DBDataType.Text, HelperDBFunctions.GetDBDataTypeFromDataTableColumn(typeof(string)));
        // Nullable<bool> is expected to map to Boolean.
        Assert.Equal(DBDataType.Boolean, HelperDBFunctions.GetDBDataTypeFromDataTableColumn(typeof(bool?)));
        Assert.Equal(DBDataType.Date, HelperDBFunctions.GetDBDataTypeFromDataTableColumn(typeof(DateTime)));
        Assert.Equal(DBDataType.Numeric, HelperDBFunctions.GetDBDataTypeFromDataTableColumn(typeof(decimal)));
    }

    [Fact]
    public void EachDbmsGetsItsOwnQueryHandler()
    {
        Assert.IsType<MSAccess_DBMSQueryHandler>(DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.MS_Access));
        Assert.IsType<MSSQLServer_DBMSQueryHandler>(DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.MS_SQL_Server));
        Assert.IsType<Excel_DBMSQueryHandler>(DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.Excel));
        Assert.IsType<ODBC_SAS_DBMSQueryHandler>(DBMSQueryHandlersFactory.GetDBMSInfo(DBMSType.ODBC_SAS));
    }

    [Fact]
    public void TableNamesWithSpecialCharactersAreBracketed()
    {
        // The blank in the name causes the brackets; a null owner gives the bare name.
        Assert.Equal("dbo.[Test Results]:Query",
            new DatabaseTableInfo(DatabaseTableInfo.TableType.Query, "Test Results", "dbo").ToString());
        Assert.Equal("Participants", new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "Participants", null).FullTableName);
    }
}
