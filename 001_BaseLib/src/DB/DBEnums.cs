using System;

namespace Base_Lib.DB
{
    /// <summary>
    /// How HelperDBFunctions.ToDBValue writes a value into SQL text.
    /// </summary>
    public enum DBDataType
    {
        Text,
        Numeric,
        Date,
        Boolean,
        /// <summary>
        /// A YesNoValue, written as its number; Undefined is written as null.
        /// </summary>
        YesNoUndefNumericType
    }

    /// <summary>
    /// The values index DBMSQueryHandlersFactory's handlers, so they run from 0 without gaps.
    /// </summary>
    public enum DBMSType
    {
        Unknown,
        MS_Access,
        MS_SQL_Server,
        ODBC_Oracle,
        ODBC_InterSystemsCache,
        Excel,
        ODBC_Text,
        ODBC_SAS
    }

    [Flags]
    public enum DatabaseObjectType
    {
        Table = 1,
        ForeignKey = 2
    }

    /// <summary>
    /// The operation that failed, which ExceptionProcessor names in its message. ModifyingDBGeneral
    /// is a kind of UpdatingDatabase.
    /// </summary>
    [Flags]
    public enum DatabaseOperationType
    {
        NoDBOperation = 0,
        ConnectingToDB = 1,
        QueryingDB = 2,
        UpdatingDatabase = 4,
        ModifyingDBGeneral = 8 | UpdatingDatabase,
        DoesntMatter = 16
    }
}
