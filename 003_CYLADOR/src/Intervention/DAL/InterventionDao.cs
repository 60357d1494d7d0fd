/*
 * Builds SQL text for the Intervention table joined to Participants and runs it through
 * HelperDBFunctions against the admin database chosen in Settings.CurrSettings. The read methods
 * share one shape: a fixed SELECT and join, optional WHERE conditions, and an ORDER BY added only
 * when IsSafeSortColumn accepts the column. Most of them then give the returned DataTable an extra
 * TagTypeDescr column, filled row by row by AddTagTypeDescrColValuesToInterventionsTable.
 * SelectAll is FilterRecords with every filter switched off. Insert and DeleteIntervention each
 * send one statement through ExecSQLUpdateStatements and return its bool result. All members are
 * static and keep no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

using Base_Lib.DB;

using CYLADOR.SpirolaSettings;

using SPIROLA_Lib.Intervention.BOL;

namespace CYLADOR.Intervention.DAL
{
    /// <summary>
    /// Intervention Dao class
    /// </summary>
    public class InterventionDao
    {
       
        /// <summary>
        /// Creator
        /// </summary>
        public InterventionDao()
        {
        }

        /// <summary>
        /// Select interventions
        /// </summary>
        /// <param name="sortColumn">Sort by column</param>
        /// <param name="sortDirection">Sorting by 'ASC'/'DESC'</param>
        /// <returns>DataTable</returns>
        public static DataTable SelectAll( string sortColumn , string sortDirection )
        {
            // Null dates, an empty participant id and tag type -1 fail every filter test in
            // FilterRecords, so no WHERE clause is written and every joined row comes back, sorted
            // as requested.
            return FilterRecords( null , null , string.Empty , - 1 , sortColumn , sortDirection );
        } //End of Select method

        /// <summary>
        /// Select with filters
        /// </summary>
        /// <param name="dateFrom">Date from</param>
        /// <param name="dateThruInclusive">Date to (inclusive)</param>
        /// <param name="participantId">Participant</param>
        /// <param name="tagTypeId">Tag type</param>
        /// <param name="sortColumn">Sort by column</param>
        /// <param name="sortDirection">Sort by (ASC/DESC)</param>
        /// <returns>DataTable</returns>
        public static DataTable FilterRecords(  DateTime? dateFrom , DateTime? dateThruInclusive , string participantId , int tagTypeId , string sortColumn , string sortDirection )
        {
            StringBuilder sbSelect = new StringBuilder() ;

            sbSelect.Append( "SELECT Intervention.InterventionId,Intervention.TagTypeId,Intervention.Comments,Intervention.DateCreated,Intervention.DateLastModified, Participants.ParticipantId_Company, Participants.ParticipantId_Spirola " ) ;            
            sbSelect.Append( " FROM Intervention INNER JOIN Participants ON Intervention.ParticipantId=Participants.ParticipantId_Spirola" ) ;

            // Add filter criteria
            if( participantId != string.Empty || tagTypeId > 0 || dateFrom != null || dateThruInclusive != null )
            {
                // Counts the conditions already written, so each later one knows to put AND in
                // front of itself. WHERE itself is added only because at least one filter is
                // active. For tag type 3 and a start date only, the clause reads WHERE
                // Intervention.TagTypeId = 3 AND Intervention.[DateCreated] >= followed by the
                // converted date.
                int countConds = 0 ;
                sbSelect.Append( " WHERE " ) ;
                if( participantId != string.Empty )
                {
                    // Matches on the company-side id, not on the ParticipantId_Spirola key used in
                    // the join; the value goes through ToDBValue as text.
                    sbSelect.Append( " Participants.ParticipantId_Company =" + HelperDBFunctions.ToDBValue( participantId , DBDataType.Text ) ) ;
                    countConds++ ;
                }
                // Zero and negative tag types mean no tag filter, which is how SelectAll's -1
                // turns it off.
                if( tagTypeId > 0 )
                {
                    if( countConds > 0 )
                    {
                        sbSelect.Append( " AND " ) ;
                    }
                    sbSelect.Append( "  Intervention.TagTypeId = " + tagTypeId + " " ) ;
                    countConds++ ;
                }
                if ( dateFrom != null )
                {
                    if ( countConds > 0 )
                    {
                       sbSelect.Append( " AND " ) ;
                    }
                    sbSelect.Append( "  Intervention.[DateCreated] >= " ) ;
                    sbSelect.Append( Settings.CurrSettings.AdminDBConnectionOptions.DbmsQueryHandler.ConvertDateTimeValueToDBValue( dateFrom , true ) ) ;
                    countConds++ ;
                }
                if ( dateThruInclusive != null )
                {
                    if ( countConds > 0 )
                    {
                       sbSelect.Append( " AND " ) ;
                    }
                    // The inclusive end becomes an exclusive bound one day later. A thru value at
                    // midnight of day D becomes DateCreated < midnight of D+1, so rows from any
                    // time on day D still match. A thru value that carries a time of day moves the
                    // bound to that same time on the next day.
                    sbSelect.Append( "  Intervention.[DateCreated] < " ) ;
                    sbSelect.Append( Settings.CurrSettings.AdminDBConnectionOptions.DbmsQueryHandler.ConvertDateTimeValueToDBValue( dateThruInclusive.Value.AddDays( 1 ) , true ) ) ;
                    countConds ++ ;
                }
            } // End of if

            // Sorting is optional: a null or empty column, or one the pattern check rejects,
            // leaves the rows in database order without raising an error.
            if ( !string.IsNullOrEmpty( sortColumn ) && IsSafeSortColumn( sortColumn ) )
            {
                 sbSelect.Append( " ORDER BY " + sortColumn ) ;
                 if ( IsSafeSortDirection( sortDirection ) )
                 {
                     // The direction is appended as passed, surrounding spaces included, because
                     // IsSafeSortDirection trims only for its comparison. A rejected direction
                     // leaves the database default direction for the column.
                     sbSelect.Append( " " + sortDirection ) ;
                 }
            }

            // TagTypeDescr is added only after the query, so it exists only in the DataTable;
            // passing it as sortColumn would send the database a column the SELECT does not have.
            DataTable table = HelperDBFunctions.GetDataTable( Settings.CurrSettings.AdminDBConnectionOptions, Settings.CurrAdminDBType, CommandType.Text , sbSelect.ToString() ) ;
            AddTagTypeDescrColValuesToInterventionsTable( table ) ;
            return table ;
        } //End of filter method

        /// <summary>
        /// Get records
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable SelectUniqueParticipantId()
        {
            StringBuilder sbSelect = new StringBuilder() ;

            // Lists each company-side participant id that has at least one intervention. The inner
            // join drops participants with none, and DISTINCT removes repeats. No TagTypeDescr
            // column is added here.
            sbSelect.Append( "SELECT DISTINCT Participants.ParticipantId_Company  " ) ;
            sbSelect.Append( " FROM Intervention INNER JOIN Participants ON Intervention.ParticipantId=Participants.ParticipantId_Spirola" ) ;
            sbSelect.Append( " ORDER BY ParticipantId_Company " ) ;

            return HelperDBFunctions.GetDataTable( Settings.CurrSettings.AdminDBConnectionOptions, Settings.CurrAdminDBType, CommandType.Text , sbSelect.ToString() ) ;
        } //SelectUniqueParticipantId

        /// <summary>
        /// Runs on the tables returned by the intervention selects, after the query; a null table
        /// is left alone. It adds one string column and fills it from each row's TagTypeId through
        /// TagTypeFunctions. The table must therefore contain TagTypeId and must not already have a
        /// TagTypeDescr column, because DataColumnCollection.Add rejects a duplicate name.
        /// </summary>
        private static void AddTagTypeDescrColValuesToInterventionsTable( DataTable interventionsTable )
        {
            if ( interventionsTable == null )
                return ;

            // Make sure "Allow Nulls" property is "true"
            string colName = "TagTypeDescr" ;
            interventionsTable.Columns.Add( new DataColumn( colName , typeof( string ) ) ) ;

            // Add tagType description values.
            TagType tagType ;
            foreach ( DataRow row in interventionsTable.Rows )
            {
                // TagTypeId is read through its string form and parsed, so the lookup gets a plain
                // int whatever numeric type the provider returned for the column.
                tagType = SPIROLA_Lib.Intervention.BOL.TagTypeFunctions.FindTagTypeById( int.Parse( row[ "TagTypeId" ].ToString() ) ) ;
                row[ colName ] = SPIROLA_Lib.Intervention.BOL.TagTypeFunctions.GetTagTypeDescription(tagType) ;
            } // End of foreach
        }  // End of AddTagTypeDescrColValuesToInterventionsTable method

        /// <summary>
        /// Get records
        /// </summary>
        /// <param name="participantId">Participant id</param>
        /// <param name="tagTypeId">Tag type</param>
        /// <param name="sortColumn">Sort by column</param>
        /// <param name="sortDirection">Sorting by 'ASC'/'DESC'</param>
        /// <returns>DataTable</returns>
        public static DataTable SelectByParticipantAndTagTypeId( long participantId , int tagTypeId , string sortColumn , string sortDirection )
        {
            StringBuilder sbSelect = new StringBuilder() ;

            sbSelect.Append( "SELECT Intervention.InterventionId, Intervention.TagTypeId, Intervention.Comments,Intervention.DateCreated,Intervention.DateLastModified, ParticipantId_Company, ParticipantId_Spirola " ) ;
            sbSelect.Append( " FROM Intervention INNER JOIN Participants ON Intervention.ParticipantId=Participants.ParticipantId_Spirola " ) ;
            // Unlike FilterRecords, this filters on Intervention.ParticipantId, the Spirola-side
            // key, written as a number. It applies the tag type condition every time, even for
            // zero or negative values.
            sbSelect.Append( " WHERE Intervention.ParticipantId =" + HelperDBFunctions.ToDBValue( participantId, DBDataType.Numeric ) ) ;
            sbSelect.Append( " AND Intervention.TagTypeId = "  + tagTypeId + " " ) ;

            if ( !string.IsNullOrEmpty( sortColumn ) && IsSafeSortColumn( sortColumn ) )
            {
                 sbSelect.Append( " ORDER BY " + sortColumn ) ;
                 if ( IsSafeSortDirection( sortDirection ) )
                 {
                     sbSelect.Append( " " + sortDirection ) ;
                 }
            }                        

            DataTable table = HelperDBFunctions.GetDataTable( Settings.CurrSettings.AdminDBConnectionOptions, Settings.CurrAdminDBType, CommandType.Text , sbSelect.ToString() ) ;
            AddTagTypeDescrColValuesToInterventionsTable( table ) ;
            return table ;
        } //End of Select method


        /// <summary>
        /// Insert new data
        /// </summary>
        /// <param name="intervention">Intervention</param>
        /// <returns>True if no errors occurs</returns>
        public static bool Insert( CYLADOR.Intervention.BOL.Intervention intervention )
        {
            StringBuilder sbInsert = new StringBuilder() ;

            sbInsert.Append( "INSERT INTO  Intervention(") ;
            sbInsert.Append( " ParticipantId, TagTypeId, Comments, DateCreated, DateLastModified) ");
            sbInsert.Append( " VALUES(  " );

            // Values follow the column list in order: the participant's Spirola id as a raw
            // number, the TagType enum as its integer, the comments as text through ToDBValue,
            // then both timestamps through AdminDBQueryHandler. InterventionId is not in the
            // column list.
            sbInsert.Append( intervention.ParticipantInfo.Id_Spirola + "," );
            sbInsert.Append( ( ( int ) intervention.TagType ).ToString() + "," );
            sbInsert.Append( HelperDBFunctions.ToDBValue( intervention.Comments, DBDataType.Text ) + ",") ;
            sbInsert.Append( Settings.CurrSettings.AdminDBQueryHandler.ConvertDateTimeValueToDBValue( intervention.DateCreated , false ) + "," ) ;
            sbInsert.Append( Settings.CurrSettings.AdminDBQueryHandler.ConvertDateTimeValueToDBValue( intervention.DateLastModified , false ) );
            sbInsert.Append( " ) " );

            string sqlStr = sbInsert.ToString() ;

            // Returns whatever ExecSQLUpdateStatements reports for the one-statement batch.
            // Nothing is read back, so the caller does not learn the new InterventionId.
            return HelperDBFunctions.ExecSQLUpdateStatements( Settings.CurrSettings.AdminDBConnectionOptions, Settings.CurrAdminDBType,
                new string[]{ sbInsert.ToString() } ) ;
        } // End of insert method

        /// <summary>
        /// Delete data from Intervention
        /// </summary>
        /// <param name="interventionId">Intervention Id</param>
        /// <returns>true if no errors occurs</returns>
        public static bool DeleteIntervention( int interventionId )
        {
            StringBuilder sbDelete = new StringBuilder() ;

            sbDelete.Append( "DELETE FROM Intervention " );
            // Targets only rows with this InterventionId. An id that matches no row gets no
            // special handling here.
            sbDelete.Append( " WHERE  [InterventionId]= " + interventionId + "  ");

            string sqlStr = sbDelete.ToString() ;

            return HelperDBFunctions.ExecSQLUpdateStatements( Settings.CurrSettings.AdminDBConnectionOptions, Settings.CurrAdminDBType,
                new string[]{ sbDelete.ToString() } ) ;
        } //End of Delete method

        private static bool IsSafeSortColumn( string sortColumn )
        {
            // The whole string may hold only word characters, dots, square brackets, commas and
            // spaces. Multi-column and bracketed forms such as Intervention.[DateCreated],
            // Comments pass, and so does a trailing word like DESC; quotes, parentheses,
            // semicolons or dashes anywhere make it fail.
            return Regex.IsMatch( sortColumn , @"^[\w\.\[\], ]+$" ) ;
        }

        private static bool IsSafeSortDirection( string sortDirection )
        {
            if ( string.IsNullOrEmpty( sortDirection ) )
                return false ;

            string direction = sortDirection.Trim() ;
            // The comparison ignores case and runs after trimming, so " desc " and "Asc" both
            // pass. Null, empty or any other word returns false.
            return string.Compare( direction , "ASC" , true ) == 0 || string.Compare( direction , "DESC" , true ) == 0 ;
        }
    } //End of InterventionDao class 
}
