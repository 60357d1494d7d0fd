/*
 * Loads the interventions to print into a PrintDocument_Interventions. It builds one SQL query
 * joining the participants-interventions table with Participants, optionally restricted to the
 * given ids, and runs it on the admin database. It then turns the rows into InterventionInfo
 * objects and appends them to printDocument.Interventions, merging consecutive rows that share an
 * InterventionId. It returns true on success and false after an exception has been passed to
 * ExceptionProcessor. The connection is closed in every case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Base_Lib;
using Base_Lib.ExceptionHandling;
using Base_Lib.DB;
using SPIROLA_Lib.DB;

using CYLADOR.Printing;
using SPIROLA_Lib.Intervention.BOL;
using NorvovikDBConnection = Base_Lib.DB.SpirolaDBConnection;
using NorvovikSettings = CYLADOR.SpirolaSettings.Settings;

namespace CYLADOR.Printing.DAL
{
    public class PrintDocument_Interventions_DAO
    {
        /// <summary>
        /// A null interventionIds loads every intervention. Results are appended to
        /// printDocument.Interventions without clearing it first.
        /// </summary>
        public static bool LoadInterventions(PrintDocument_Interventions printDocument, List<long> interventionIds)
        {
            // Declared outside the try so that the catch and finally blocks can reach it. It is
            // still null if the failure happens before the connection opens.
            NorvovikDBConnection connection = null;

            try
            {
                StringBuilder query = new StringBuilder(5000);
                string interventionTable = AdminDBTables.GetTableName(AdminDBTables.TablesList.ParticipantsInterventions);
                string participantsRoomsPlacesTable = AdminDBTables.GetTableName(AdminDBTables.TablesList.ParticipantsRoomsPlaces);                
                string roomsTable = AdminDBTables.GetTableName(AdminDBTables.TablesList.Rooms);
                string placesTable = AdminDBTables.GetTableName(AdminDBTables.TablesList.Places);
                query.Append("SELECT Interv.InterventionId, Interv.TagTypeId, Interv.DateCreated AS IntervDateCreated, Interv.Comments, Participants.ParticipantId_Spirola, Participants.ParticipantId_Company  ");
                query.Append(" FROM ");
                query.Append(interventionTable);
                query.Append(" AS Interv INNER JOIN Participants ON Interv.ParticipantId=Participants.ParticipantId_Spirola");

                //Añadimos los ids de intervenciones pasados como filtro
                if (interventionIds != null)
                {
                    // An empty list returns true before any connection is opened, leaving
                    // printDocument unchanged. Going on would leave a WHERE with no condition.
                    if (interventionIds.Count == 0)
                        return true;
                    query.Append(" WHERE ");
                    // An empty list returns above, so at least one id is appended after WHERE.
                    if (interventionIds != null)
                    {
                        // For example, ids {5, 9} append "( Interv.InterventionId=5 OR
                        // Interv.InterventionId=9) ".
                        for (int i = 0; i < interventionIds.Count; i++)
                        {
                            if (i == 0)
                                query.Append("( ");
                            else
                                query.Append(" OR ");
                            query.Append("Interv.InterventionId=");
                            query.Append(interventionIds[i]);
                            if (i == (interventionIds.Count-1))
                                query.Append(") ");
                        }                            
                    }
                }
                // This sort sets the order of the printed list, by company participant id and then
                // creation date.
                query.Append(" ORDER BY ParticipantId_Company, Interv.DateCreated");

                connection = NorvovikDBConnection.OpenSpirolaDBConnection(NorvovikSettings.CurrSettings.AdminDBConnectionOptions,
                    NorvovikSettings.CurrAdminDBType, true, false);
                DataTable interventionsData = HelperDBFunctions.GetDataTable(connection, CommandType.Text, query.ToString());

                if (interventionsData != null && interventionsData.Rows.Count > 0)
                {
                    // The -1 starting value makes the first row open a new intervention. Later
                    // rows are merged only when they directly follow a row with the same id.
                    long currInterventionId = -1;
                    PrintDocument_Interventions.InterventionInfo printInterventionInfo = null;
                    PrintDocument_Interventions.InterventionInfo prevPrintIntervInfo = null;
                    //Filas con la información de cada intervención; las filas con el mismo InterventionId se agrupan en una sola intervención
                    for (int i = 0; i < interventionsData.Rows.Count; i++)
                    {
                        DataRow currRow = interventionsData.Rows[i];
                        // A null or non-numeric cell makes long.Parse throw, which ends in the
                        // catch and returns false.
                        long readInterventionId = long.Parse(currRow["InterventionId"].ToString());
                        //Si la intervención es diferente a la que leemos, se trata de una nueva intervención, nos guardamos la anterior en la lista
                        if (readInterventionId != currInterventionId)
                        {
                            // An intervention is stored only when the next distinct id appears, so
                            // the last one has to be added after the loop.
                            if (prevPrintIntervInfo != null)
                                printDocument.Interventions.Add(prevPrintIntervInfo);
                            printInterventionInfo = new PrintDocument_Interventions.InterventionInfo(readInterventionId, currRow["ParticipantId_Company"].ToString());
                            if (!currRow.IsNull("IntervDateCreated"))
                                printInterventionInfo.DateCreated = (DateTime)currRow["IntervDateCreated"];
                            // int.Parse throws on a null TagTypeId, so such a row fails the whole
                            // load.
                            printInterventionInfo.TagType = TagTypeFunctions.FindTagTypeById(int.Parse(currRow["TagTypeId"].ToString()));
                            printInterventionInfo.Comments = currRow["Comments"] as string;
                            //Limitamos hasta 255 los comentarios (para que no empiecen a apilarse unas líneas encima de otras)
                            if (printInterventionInfo.Comments != null && printInterventionInfo.Comments.Length > 255)
                            {
                                // A 300-character comment becomes its first 255 characters plus
                                // "...", 258 characters in all.
                                printInterventionInfo.Comments = String.Format("{0}...", printInterventionInfo.Comments.Substring(0, 255));
                            }
                            currInterventionId = readInterventionId;
                            //Nos guardamos este nuevo PrintInterventionInfo
                            prevPrintIntervInfo = printInterventionInfo;
                        }
                    }
                    //Cuando acabamos de leer tenemos que guardarnos la última Intervención leída
                    printDocument.Interventions.Add(prevPrintIntervInfo);
                
                }
                return true;
            }
            catch (Exception e)
            {
                // Interventions already added before the exception stay in
                // printDocument.Interventions even though the method returns false.
                ExceptionProcessor.ProcessDBOperationError(connection, DatabaseOperationType.QueryingDB, e, false);
                return false;
            }
            finally
            {
                // Runs on every path, including the early return for an empty list, where
                // connection is still null.
                NorvovikDBConnection.CloseConnection(connection);
            }
        }
    }
}
