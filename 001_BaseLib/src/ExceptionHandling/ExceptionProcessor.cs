/*
 * Builds and shows error reports for exceptions and database failures, and offers helpers that
 * throw this library's own exception types. ProcessException and ProcessDBOperationError both lead
 * into the protected ProcessException overload. That overload first decides whether the exception
 * still needs showing, which depends on a "shown" entry in its Data collection and on flags of the
 * optional connection. It then writes a short database-oriented summary and a detailed text with
 * the messages and stack trace. Both texts are passed to ErrorsDetailsForm. If asked, it rethrows
 * the exception afterwards, so the same exception can pass through several handlers but is
 * displayed only once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using Base_Lib.DB;
using NorvovikDBConnection = Base_Lib.DB.SpirolaDBConnection;

namespace Base_Lib.ExceptionHandling
{
    public class ExceptionProcessor
    {
        /// <summary>
        /// Same as the overload below, with no extra data attached.
        /// </summary>
        public static void ThrowNoErrorMessageException()
        {
            ThrowNoErrorMessageException(null);
        }

        /// <summary>
        /// Throws an exception type that ProcessException returns early on without building or
        /// showing any message; data, when given, is copied into the exception's Data collection
        /// first.
        /// </summary>
        public static void ThrowNoErrorMessageException(IDictionary<long, object> data)
        {
            NorvovikException_NoErrorMessage ex = new NorvovikException_NoErrorMessage();

            if (data != null)
            {
                AddDataToException(ex, data);
            }

            throw ex;
        }

        /// <summary>
        /// Always throws; the message becomes the NorvovikException's message.
        /// </summary>
        public static void ThrowSpirolsException(string message)
        {
            NorvovikException ex = new NorvovikException(message);
            throw ex;
        }

        /// <summary>
        /// Always throws, wrapping originalException together with addedMessage in an
        /// ExceptionWithAdditionalInfo.
        /// </summary>
        public static void ThrowNorvovikException(string addedMessage, Exception originalException)
        {
            ExceptionWithAdditionalInfo excWithAdditInfo = new ExceptionWithAdditionalInfo(addedMessage, originalException);
            throw excWithAdditInfo;
        }

        /// <summary>
        /// Only called on a freshly created exception whose Data is empty, and the source
        /// dictionary cannot hold duplicate keys, so Add never meets an existing key here.
        /// </summary>
        private static void AddDataToException(Exception e, IDictionary<long, object> exceptionData)
        {
            foreach (KeyValuePair<long, object> keyAndValuePair in exceptionData)
            {
                e.Data.Add(keyAndValuePair.Key, keyAndValuePair.Value);
            }
        }

        /// <summary>
        /// Non-database path: passes no connection and NoDBOperation, so only the detailed
        /// description is built.
        /// </summary>
        public static void ProcessException(Exception thrownException, bool rethrowException)
        {
            ProcessException(thrownException, rethrowException, null, DatabaseOperationType.NoDBOperation);
        }
        
        /// <summary>
        /// Database path: the connection and operation type choose the wording of the short summary
        /// and the connection's flags can suppress the dialog.
        /// </summary>
        public static void ProcessDBOperationError(NorvovikDBConnection norvovikDBConnection,
            DatabaseOperationType databaseOperationType, Exception thrownException, bool rethrowException)
        {
            ProcessException(thrownException, rethrowException, norvovikDBConnection, databaseOperationType);
        }
        
        public static void MarkExceptionAsShown(Exception e)
        {
            /* Note: Seems we get an error when we change the Data collection of 
             * DBConnection class, which was sent to client, so we set our value
             * additionally.
             */

            if (e.Data.Contains("shown"))
            {
                // IDictionary.Add would throw for an existing key, hence overwriting when the mark
                // is already present.
                e.Data["shown"] = "1";
            }
            else
            {
                e.Data.Add("shown", "1");
            }
        }

        public static bool IsExceptionShown(Exception e)
        {
            // Reads the mark written by MarkExceptionAsShown; exceptions never marked report
            // false.
            return (e.Data.Contains("shown") && (e.Data["shown"] == "1"));
        }

        /// <summary>
        /// The shared worker: it decides whether to show, builds the summary only when a connection
        /// is given, always builds the details when showing, opens ErrorsDetailsForm and finally
        /// rethrows if requested, whether or not anything was shown.
        /// </summary>
        protected static void ProcessException(Exception thrownException, bool rethrowException,
            NorvovikDBConnection norvovikDBConnection, DatabaseOperationType databaseOperationType)
        {
            // These exceptions carry no message for the user, so they skip display and only honour
            // the rethrow request.
            if ((thrownException is NorvovikException_NoErrorMessage))
            {
                if (rethrowException)
                {
                    throw thrownException;
                }
                return;
            }

            bool showThrownException = true;
            // 8000 is just the starting capacity; the builder grows if the text is longer.
            StringBuilder stringBuilder = new StringBuilder(8000);
            string compactErrorDescription = null;
            string errorDescription = null; 
            string tabStr = "   ";
            // Cleared when no database file is chosen, so the list of possible causes is left out
            // of the summary.
            bool dbErrorMessageToBeShown = true;

            // The casts run as a cascade, so at most one of the three provider-specific references
            // ends up non-null.
            DbException dbException = thrownException as DbException;
            OleDbException dbException_OleDB = null;
            OdbcException dbException_ODBC = null;
            SqlException dbException_SqlServer = null;
            if (dbException != null)
            {
                dbException_OleDB = dbException as OleDbException;
                if (dbException_OleDB == null)
                {
                    dbException_ODBC = dbException as OdbcException;
                    if (dbException_ODBC == null)
                    {
                        dbException_SqlServer = dbException as SqlException;
                    }
                }
            }

            // An exception already marked as shown by an earlier call is not displayed again.
            showThrownException = !IsExceptionShown(thrownException);
            if (norvovikDBConnection != null)
            {
                // With a connection, display is also skipped if that connection's error was
                // already processed or if it suppresses messages.
                showThrownException = showThrownException 
                    && !norvovikDBConnection.DatabaseErrorIfAnyIsProcessed
                    && !norvovikDBConnection.SuppressErrorMessages;
            }

            if (showThrownException)
            {
                // Marked before the form opens, so any later ProcessException call on the same
                // object, for example after a rethrow, skips it.
                MarkExceptionAsShown(thrownException);

                if (norvovikDBConnection != null)
                {
                    // Setting this makes later failures reported against the same connection skip
                    // the dialog while the flag stays true.
                    norvovikDBConnection.DatabaseErrorIfAnyIsProcessed = true;

                    //Creating the simple error description
                    if (databaseOperationType == DatabaseOperationType.ConnectingToDB)
                    {
                        // Without the required connection parameters only a one-line summary is
                        // written and dbErrorMessageToBeShown is turned off.
                        if (!norvovikDBConnection.DatabaseInfo.DBConnectionOptions.HasRequiredParameters)
                        {
                            stringBuilder.Append("Database connection failed, since no database file was selected'!");
                            dbErrorMessageToBeShown = false;
                        }
                        else
                        {
                            stringBuilder.Append("Database connection to ");
                            stringBuilder.Append(norvovikDBConnection.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription());
                            stringBuilder.Append(" failed!");
                        }
                    }
                    else if (databaseOperationType == DatabaseOperationType.QueryingDB)
                    {
                        stringBuilder.Append("Failed to load data from database: ");
                        stringBuilder.Append(norvovikDBConnection.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription());
                        stringBuilder.Append("!");
                    }
                    else if ((databaseOperationType & DatabaseOperationType.UpdatingDatabase) > 0)
                    {
                        stringBuilder.Append("Failed to update the database: ");
                        stringBuilder.Append(norvovikDBConnection.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription());
                        stringBuilder.Append("!");
                    }
                    else if ((databaseOperationType & DatabaseOperationType.DoesntMatter) > 0)
                    {
                        stringBuilder.Append("The database operation failed (database=");
                        stringBuilder.Append(norvovikDBConnection.DatabaseInfo.DBConnectionOptions.GetFriendlyDescription());
                        stringBuilder.Append(")!");
                    }

                    //Creating the detailed error description
                    if (dbErrorMessageToBeShown)
                    {
                        stringBuilder.Append(Environment.NewLine);
                        stringBuilder.Append("The following are possible reasons of the database operation failure:");
                        stringBuilder.Append(Environment.NewLine);

                        // Writes five cause lines, indices 0 to 4, each on its own line after
                        // tabStr; only the first one varies with the expected database type.
                        for (int ind = 0; ind <= 4; ind++)
                        {
                            string cause = null;
                            stringBuilder.Append(Environment.NewLine);
                            stringBuilder.Append(tabStr);

                            if (ind == 0)
                            {
                                StringBuilder temp = new StringBuilder(8000);

                                // Only this cause adds a hint about which File menu command can
                                // repair the setup.
                                if (norvovikDBConnection.ExpectedDatabaseType == NorvovikDBConnection.DatabaseType.SpirolaAdminDB)
                                {
                                    temp.Append("-Database does not exist, or some tables are missing in the database.");
                                    temp.Append(" If this is the case, you can use the 'Select Administrative Database' function under 'File' menu, to locate an existing, or to create new administrative database.");
                                }
                                else if (norvovikDBConnection.ExpectedDatabaseType == NorvovikDBConnection.DatabaseType.SpirometryDB)
                                {
                                    temp.Append("-Database does not exist, the selected table does not exist in the database, or some of the required columns are missing or have wrong data types.");
                                    temp.Append(" If this is the case, you can use the 'Open Database' function under 'File' menu, to locate an existing database.");
                                }
                                else
                                {
                                    temp.Append("-Database does not exist, or some tables are missing in the database.");
                                }

                                cause = temp.ToString();
                            }
                            else if (ind == 1)
                            {
                                cause = "-Database is corrupt or locked by other user.";
                            }
                            else if (ind == 2)
                            {
                                cause = "-Database table(s) is(are) open in MS Access in design mode.";
                            }
                            else if (ind == 3)
                            {
                                cause = "-Database structure was changed (e.g., some columns critical tables were deleted/renamed or column data types were changed).";
                            }
                            else if (ind == 4)
                            {
                                cause = "-User does not have read or write permissions on the database file, or the folder, where the database is located.";
                            }

                            stringBuilder.Append(cause);
                        }
                        stringBuilder.Append(Environment.NewLine);
                        stringBuilder.Append(Environment.NewLine);
                        stringBuilder.Append("Please contact the system administrator to resolve the problem, or press the 'Details' button below to see more detailed description of the problem.");
                    }
                    
                    // Stays null when there is no connection, which is why the two-text
                    // NorvovikErrorInfo constructor is used only in that case.
                    compactErrorDescription = stringBuilder.ToString();
                }

                // A fresh builder keeps the summary text out of the detailed description.
                stringBuilder = new StringBuilder(8000);

                stringBuilder.Append("Error details:");
                // Each provider error message gets its own indented line; a DbException from any
                // other provider adds no message lines beneath the header.
                if (dbException != null)
                {
                    if (dbException_OleDB != null)
                    {
                        for (int ind = 0; ind < dbException_OleDB.Errors.Count; ind++)
                        {
                            OleDbError dbError = dbException_OleDB.Errors[ind];
                            stringBuilder.Append(Environment.NewLine);
                            stringBuilder.Append(tabStr);
                            stringBuilder.Append("-");
                            stringBuilder.Append(dbError.Message);
                        }
                    }
                    else if (dbException_ODBC != null)
                    {
                        for (int ind = 0; ind < dbException_ODBC.Errors.Count; ind++)
                        {
                            OdbcError dbError = dbException_ODBC.Errors[ind];
                            stringBuilder.Append(Environment.NewLine);
                            stringBuilder.Append(tabStr);
                            stringBuilder.Append("-");
                            stringBuilder.Append(dbError.Message);
                        }
                    }
                    else if (dbException_SqlServer != null)
                    {
                        for (int ind = 0; ind < dbException_SqlServer.Errors.Count; ind++)
                        {
                            System.Data.SqlClient.SqlError dbError = dbException_SqlServer.Errors[ind];
                            stringBuilder.Append(Environment.NewLine);
                            stringBuilder.Append(tabStr);
                            stringBuilder.Append("-");
                            stringBuilder.Append(dbError.Message);
                        }
                    }
                }
                else
                {
                    stringBuilder.Append(Environment.NewLine);
                    stringBuilder.Append(tabStr);
                    stringBuilder.Append("-");
                    stringBuilder.Append(thrownException.Message);
                }

                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Error stack trace (this information can be used by a software developer to locate the code block, where the problem occurred):");
                stringBuilder.Append(Environment.NewLine);
                // The stack trace of the thrown exception is appended after the messages.
                stringBuilder.Append(thrownException.StackTrace);
                errorDescription = stringBuilder.ToString();
                
                ErrorsDetailsForm.NorvovikErrorInfo norvovikErrorInfo = null;

                // With a connection the form gets both the summary and the details; otherwise it
                // gets only the details.
                if (norvovikDBConnection != null)
                {
                    norvovikErrorInfo = new ErrorsDetailsForm.NorvovikErrorInfo(
                        thrownException, compactErrorDescription, errorDescription, DateTime.Now);
                }
                else
                {
                    norvovikErrorInfo = new ErrorsDetailsForm.NorvovikErrorInfo(
                        thrownException, errorDescription, DateTime.Now);
                }

                // Counted as a database error if the exception is a DbException or a connection
                // was passed, even for a non-database exception.
                norvovikErrorInfo.IsDatabaseError = (dbException != null) || (norvovikDBConnection != null);

                ErrorsDetailsForm.Show(norvovikErrorInfo);
            }

            // Reached both after showing and after skipping, so callers that request a rethrow
            // always get the exception back.
            if (rethrowException)
            {
                throw thrownException;
            }
        }
    }
}
