/*
 * Builds an empty admin database from an existing one. The public wrapper copies an Access
 * template file to a temporary path, opens the existing admin DB as the data source and the
 * temporary file as the target, and passes both connections to the worker overload. The worker
 * drops every table in the target and recreates the tables from the admin schema. It copies rows
 * only for a fixed set of reference and template tables, writes a fresh special-schema row and the
 * logo image, and only then adds foreign keys and views. On success the temporary file is copied
 * to the requested path; on failure the wrapper reports the error and returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using System.IO;
using System.Drawing;
using SpirolaDataProviderBase.DB;
using Base_Lib.UserControls;
using HelperDBFunctions = Base_Lib.DB.HelperDBFunctions;
using SPIROLA_Lib.DB;
using TablesList = SPIROLA_Lib.DB.AdminDBTables.TablesList;
using DBType = Base_Lib.DB.SpirolaDBConnection.DatabaseType;

namespace CYLADOR.Intervention.DAL
{
    public class BlankAdminDBGeneratorDao
    {
        #region Static methods

        /// <summary>
        /// Creates blank admin DB from existing Admin DB by removing all its data and saving it to
        /// the specified destination paths.
        /// </summary>
        /// <param name="typeOfAdminDB"></param>
        /// <param name="adminDBConnOptions"></param>
        /// <param name="adminDBCopyFilePath"></param>
        /// <param name="tempAdminDBFilePath"></param>
        /// <returns></returns>
        #region CreateBlankAdminDB

        public static bool CreateBlankAdminDB(SPIROLA_Lib.DB.AdminDBTables.TypeOfAdminDB typeOfAdminDB, DBConnectionOptions adminDBConnOptions, string adminDBCopyFilePath, string tempAdminDBFilePath)
        {
            // The three locals are reused. After the opens below, conn_dest holds the existing
            // admin DB, which is passed as the source, and conn_Template holds the temporary copy,
            // which is passed as the destination. conn_src points at whichever connection was
            // opened last, so the catch can report against it.
            SpirolaDBConnection conn_src = null;
            SpirolaDBConnection conn_dest = null;
            SpirolaDBConnection conn_Template = null;
            try
            {
                // Overwrites any file already at tempAdminDBFilePath, so each run starts from a
                // fresh template rather than from what an earlier run left there.
                File.Copy(CYLADOR.SpirolaSettings.Settings.ACCESS_TEMPLATE_FILE_PATH, tempAdminDBFilePath, true);

                DBConnectionOptions adminDBConnOptions_Temp = DBConnectionOptions.CreateMSAccessDBConnOptions(tempAdminDBFilePath);
                conn_src = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, SpirolaDBConnection.DatabaseType.SpirolaAdminDB, true, false);
                conn_dest = conn_src;
                conn_src = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions_Temp, SpirolaDBConnection.DatabaseType.OtherAdminDB, true, false);
                conn_Template = conn_src;

                // Argument order matters: the worker reads from its second parameter and clears
                // and fills its third. The existing admin DB is therefore only read, and only the
                // temporary file is modified.
                CreateBlankAdminDB(typeOfAdminDB, conn_dest, conn_Template);

                // Reached only if the worker did not throw, so a failed build leaves the file at
                // adminDBCopyFilePath untouched.
                File.Copy(tempAdminDBFilePath, adminDBCopyFilePath, true);

                return true;
            }
            catch (Exception eToBeHandled)
            {
                // conn_src is null only if opening the existing admin DB failed; otherwise the
                // error is reported against the last connection opened.
                if (conn_src != null)
                {
                    ExceptionProcessor.ProcessDBOperationError(conn_src, DatabaseOperationType.ModifyingDBGeneral, eToBeHandled, false);
                }
                else
                {
                    ExceptionProcessor.ProcessException(eToBeHandled, false);
                }
                return false;
            }
            finally
            {
                // conn_src only aliases one of the other two, so it is cleared rather than closed;
                // both real connections are closed whether or not the build succeeded.
                conn_src = null;
                SpirolaDBConnection.CloseConnection(conn_dest);
                SpirolaDBConnection.CloseConnection(conn_Template);
            }
        } // CreateBlankAdminDB(TypeOfAdminDB typeOfAdminDB, DBConnectionOptions adminDBConnOptions, string adminDBCopyFilePath, string tempAdminDBFilePath)

        /// <summary>
        /// Creates blank admin DB from existing Admin DB by removing all its data and saving it to
        /// the specified destination path.
        /// </summary>
        /// <param name="typeOfAdminDB"></param>
        /// <param name="spirolaDBConnection_Src"></param>
        /// <param name="spirolaDBConnection_Dest"></param>
        public static void CreateBlankAdminDB(SPIROLA_Lib.DB.AdminDBTables.TypeOfAdminDB typeOfAdminDB, SpirolaDBConnection spirolaDBConnection_Src, SpirolaDBConnection spirolaDBConnection_Dest)
        {
            // Tracks the connection the current step works on, so the catch at the end reports the
            // error against the right database.
            SpirolaDBConnection spirolaDBConnection = null;

            SpirolaDBConnection.DatabaseType adminDBType = SpirolaDBConnection.DatabaseType.SpirolaAdminDB;

            // Each supported type maps to SpirolaAdminDB, and that value is later written into the
            // special-schema row. Any other type throws here, before the try, so that error does
            // not pass through the catch below.
            if (typeOfAdminDB == SPIROLA_Lib.DB.AdminDBTables.TypeOfAdminDB.MS_Access_97_Admin_DB)
            {
                adminDBType = SpirolaDBConnection.DatabaseType.SpirolaAdminDB;
            }
            else if (typeOfAdminDB == SPIROLA_Lib.DB.AdminDBTables.TypeOfAdminDB.MS_SQL_Server_7_Admin_DB)
            {
                adminDBType = SpirolaDBConnection.DatabaseType.SpirolaAdminDB;
            }
            else if (typeOfAdminDB == SPIROLA_Lib.DB.AdminDBTables.TypeOfAdminDB.MS_SQL_Server_2000_Admin_DB)
            {
                adminDBType = SpirolaDBConnection.DatabaseType.SpirolaAdminDB;
            }
            else if (typeOfAdminDB == SPIROLA_Lib.DB.AdminDBTables.TypeOfAdminDB.MS_SQL_Server_2005_Admin_DB)
            {
                adminDBType = SpirolaDBConnection.DatabaseType.SpirolaAdminDB;
            }
            else
            {
                ExceptionProcessor.ThrowSpirolsException(
                    "Wrong value for  typeOfAdminDB parameter:" + typeOfAdminDB.ToString());
            } // if

            try
            {
                StringBuilder sqlComm;
                List<TablesList> newAdminTablesUpdated;
                // Loads the schema for tables and foreign keys together, plus the list of tables
                // it covers. The same DataSet drives table creation, the column lists for copying
                // and the later foreign-key pass.
                DataSet adminDBSchema = AdminDBTables.FillAdminDBSchema(typeOfAdminDB, DatabaseObjectType.Table | DatabaseObjectType.ForeignKey, out newAdminTablesUpdated);
                int tablesLen = newAdminTablesUpdated.Count;
                // flags[i] is true for tables whose contents are kept in the blank DB (lookup,
                // equipment, image, trajectory, subject and plan/questionnaire template tables);
                // every other table is recreated empty.
                bool[] flags = new bool[tablesLen];
                DataTable dataTable;
                spirolaDBConnection = spirolaDBConnection_Src;
                for (int i = 0; i < tablesLen; i++)
                {
                    TablesList ol = newAdminTablesUpdated[i];
                    if (ol == TablesList.Spec_Table_Spirola) // SPECIAL_SCHEMA
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Images_Admin) // IMAGES
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Net_Srv_Param) // NETSRVPARAM
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Equipment) // EQUIPMENT
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Serial_Port_Names) // SERIALPORTNAMES
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Equipment_Types)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Motion_Device_Control_Param)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Motion_Device_Control_Types)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Image_Types)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Motion_Device_Control_Param_Types)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Operation_Modes)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Save_Image_To_File_Options_Types)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Subjects)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.Saved_Trajectories)
                    {
                        flags[i] = true;
                    }
                    else if (ol == TablesList.tblDataTypes || ol == TablesList.tblListItems ||
                             ol == TablesList.tblIntervPlanPreferences || ol == TablesList.tblIntervPlanSchema ||
                             ol == TablesList.tblIntervPlanCategory1_Schema || ol == TablesList.tblIntervPlanCategory2_Schema ||
                             ol == TablesList.QuestSchema) // plan templates, the questionnaire schema
                    {
                        flags[i] = true;
                    }
                    else
                    {
                        flags[i] = false;
                    }
                }

                spirolaDBConnection = spirolaDBConnection_Dest;
                // delete all objects in the destination database
                HelperDBFunctions.DeleteAllTables(spirolaDBConnection);
                HelperDBFunctions.CreateDBObjectsInDBIfNeeded(spirolaDBConnection, adminDBSchema, false, DatabaseObjectType.Table);

                #region // copy from src db to dest DB

                spirolaDBConnection = spirolaDBConnection_Src;
                for (int i = 0; i < tablesLen; i++)
                {
                    TablesList ol = newAdminTablesUpdated[i];
                    if (flags[i])
                    {
                        string tableName = AdminDBTables.GetTableName(ol);
                        dataTable = adminDBSchema.Tables[tableName];
                        sqlComm = new StringBuilder(3000);
                        if (ol == TablesList.Spec_Table_Spirola) // special
                        {
                            // The special-schema row is built fresh rather than copied: id 1, the
                            // numeric admin DB type, and the current version and subversion ids.
                            // It is added to the schema's table so the save below writes it.
                            dataTable.Rows.Add(new object[] { 1, (long)adminDBType, SpirolaDBConnection.DatabaseValidator.GetNorvovikDBVersionId(), SpirolaDBConnection.DatabaseValidator.GetLastSubversionForCurVersionOfDB(adminDBType) });
                        }
                        else if (ol == TablesList.Images_Admin)
                        {
                            // Only the logo image is carried over. Any failure loading or saving
                            // it is ignored, and the build continues without it.
                            try
                            {
                                Image img = LoadSaveByteArraysObjectsInAdminDB_Helper.LoadImageFromAdminDB(spirolaDBConnection_Src, LoadSaveByteArraysObjectsInAdminDB_Helper.DBImageTypes.Logo);
                                LoadSaveByteArraysObjectsInAdminDB_Helper.SaveImageInAdminDB(spirolaDBConnection_Dest, LoadSaveByteArraysObjectsInAdminDB_Helper.DBImageTypes.Logo, img);
                            }
                            catch (Exception)
                            {
                                // This could be result of compatibility issues when converting from ms access to mssqlServer.
                            }
                        }
                        else // regular, just copy
                        {
                            // Selects exactly the columns the schema defines; for example, a table
                            // X with columns Id and Name yields SELECT Id,Name FROM X. Source
                            // columns that are not in the schema are not copied.
                            sqlComm.Append("SELECT ");
                            int currInd = 0;
                            for (int j = 0; j < dataTable.Columns.Count; j++)
                            {
                                DataColumn dataColumn = dataTable.Columns[j];
                                // currInd > 0 puts a comma before every column except the first.
                                if (currInd > 0)
                                {
                                    sqlComm.Append(",");
                                }
                                sqlComm.Append(dataColumn.ColumnName);
                                currInd++;
                            }
                            sqlComm.Append(" FROM ");
                            sqlComm.Append(tableName);
                            spirolaDBConnection = spirolaDBConnection_Src;
                            // Replaces the schema table with the source rows, whose column layout
                            // follows the query above.
                            dataTable = HelperDBFunctions.GetDataTable(spirolaDBConnection, CommandType.Text, sqlComm.ToString());
                        }


                        // A null or empty DataTable skips the save, leaving the recreated
                        // destination table empty.
                        if (dataTable != null && dataTable.Rows.Count > 0)
                        {
                            spirolaDBConnection = spirolaDBConnection_Dest;
                            HelperDBFunctions.SaveTableRecordsToDB(spirolaDBConnection, dataTable, tableName, false);
                        }
                    }
                }
                #endregion // copy from src 


                // re-create constraints in the template data. All objects create fresh with no data in them (except some constant tables)
                spirolaDBConnection = spirolaDBConnection_Dest;
                // Foreign keys are added only after all data is in place, and VIEWS_SQL is then
                // run on the destination.
                HelperDBFunctions.CreateDBObjectsInDBIfNeeded(spirolaDBConnection, adminDBSchema, false, DatabaseObjectType.ForeignKey);
                // The views the plans/questionnaires list and the export read (as in the template script).
                HelperDBFunctions.ExecSQLUpdateStatements(spirolaDBConnection, AdminDBTables.VIEWS_SQL);
            }
            catch (Exception eToBeHandled)
            {
                // Reports the error against the connection of the failing step, then throws a
                // no-message exception so callers still see the failure; the wrapper overload
                // catches it and returns false.
                ExceptionProcessor.ProcessDBOperationError(spirolaDBConnection, DatabaseOperationType.ModifyingDBGeneral, eToBeHandled, false);
                ExceptionProcessor.ThrowNoErrorMessageException();
            }
        } // CreateBlankAdminDB(TypeOfAdminDB typeOfAdminDB, SpirolaDBConnection spirolaDBConnection_Src, SpirolaDBConnection spirolaDBConnection_Dest)

        #endregion // CreateBlankAdminDB

        #endregion // Static methods
    }
}
