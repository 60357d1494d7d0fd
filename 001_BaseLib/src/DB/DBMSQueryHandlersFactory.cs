/*
 * Maps each DBMSType value to one query handler built once in the static constructor, so every
 * GetDBMSInfo call for the same type returns the same shared instance.
 */
using System;
using SpirolaDataProviderBase.DB;

namespace Base_Lib.DB
{
    public class DBMSQueryHandlersFactory
    {
        public static DBMSQueryHandler GetDBMSInfo(DBMSType dbmsType)
        {
            // The enum value is used directly as an array index, so it must lie between 0 and the
            // number of enum values minus one; otherwise IndexOutOfRangeException is thrown.
            return _dBMSQueryHandlers[(int) dbmsType];

        }

        static DBMSQueryHandlersFactory()
        {
            // The array is sized by the count of enum values, so any type given no handler below
            // would be returned as null.
            _dBMSQueryHandlers = new DBMSQueryHandler[Enum.GetValues(typeof(DBMSType)).Length];

            _dBMSQueryHandlers[(int) DBMSType.Unknown            ] = new Unknown_DBMSQueryHandler();
            _dBMSQueryHandlers[(int) DBMSType.MS_Access          ] = new MSAccess_DBMSQueryHandler();
            _dBMSQueryHandlers[(int) DBMSType.MS_SQL_Server      ] = new MSSQLServer_DBMSQueryHandler();
            _dBMSQueryHandlers[(int) DBMSType.ODBC_Oracle        ] = new ODBC_Oracle_DBMSQueryHandler();
            _dBMSQueryHandlers[(int) DBMSType.ODBC_InterSystemsCache] = new ODBC_InterSystemsCache_DBMSQueryHandler();
            _dBMSQueryHandlers[(int) DBMSType.Excel              ] = new Excel_DBMSQueryHandler();
            _dBMSQueryHandlers[(int) DBMSType.ODBC_Text          ] = new ODBC_Text_DBMSQueryHandler();
            _dBMSQueryHandlers[(int) DBMSType.ODBC_SAS           ] = new ODBC_SAS_DBMSQueryHandler();
        }

        protected static DBMSQueryHandler[] _dBMSQueryHandlers;
    }
}
