/*
 * Reads intervention plan rows, either for one participant or for one intervention, by joining
 * tblIntervPlan to tblIntervention and running the built SQL text against the admin database
 * connection. Both queries share the same column list and join, and both add an optional ORDER BY
 * that must first pass IsValidSortColumn. A sort direction is appended only after a column has
 * been accepted and only if IsValidSortDirection approves it. Each query returns the first table
 * of the DataSet that the helper gives back.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using CYLADOR.Library;

namespace CYLADOR.Intervention.DAL
{
    /// <summary>
    /// Provides simple data-persistence (database reading and saving) methods for Intervention Plan objects.
    /// </summary>
    public class InterventionPlanDao
    {
        public InterventionPlanDao()
        {

        }

        /// <summary>
        /// Matches on tblIntervention.ParticipantId, with the id turned into SQL text by
        /// HelperDBFunctions.ToDBValue, and returns Tables[0] of the dataset directly.
        /// </summary>
        public static DataTable SelectAllByParticipantId(string participantId, string sortColumn, string sortDirection)
        {

            //---Build SQL string.
            System.Text.StringBuilder query = new System.Text.StringBuilder();

            query.Append("SELECT  tblIntervPlan.[Id] As IntervPlanId, tblIntervPlan.[DateCreated],tblIntervPlan.[DateLastModified], tblIntervention.[InterventionId],tblIntervention.[ParticipantId],tblIntervention.[TagTypeId],tblIntervention.[Comments],tblIntervention.[DatabaseName],tblIntervention.[TableName] ");
            query.Append(" FROM tblIntervPlan ");
            query.Append(" INNER JOIN tblIntervention ");
            query.Append("  ON  tblIntervPlan.InterventionId = tblIntervention.InterventionId  ");

            query.Append(" WHERE tblIntervention.ParticipantId=" +
                                        HelperDBFunctions.ToDBValue(participantId));

            // An empty or rejected column leaves the rows in database order, and the direction is
            // then ignored as well.
            if (!String.IsNullOrEmpty(sortColumn) && IsValidSortColumn(sortColumn))
            {
                query.Append(" ORDER BY " + sortColumn);

                // The direction is checked in trimmed form but appended as given, so " desc "
                // passes and carries its own spaces into the SQL.
                if (!String.IsNullOrEmpty(sortDirection) && IsValidSortDirection(sortDirection))
                {
                    query.Append(" " + sortDirection);
                }
            }

            //---Return the data table.
            return HelperDBFunctions.GetDataset(SpirolaSettings.Settings.ConnectionStrForAdminDb, CommandType.Text, new[] { query.ToString() }).Tables[0];
        }

        public static DataTable SelectByInterventionId(int interventionId, string sortColumn, string sortDirection)
        {
            //---Build SQL string.
            System.Text.StringBuilder query = new System.Text.StringBuilder();

            query.Append("SELECT  tblIntervPlan.[Id] As IntervPlanId, tblIntervPlan.[DateCreated],tblIntervPlan.[DateLastModified], tblIntervention.[InterventionId],tblIntervention.[ParticipantId],tblIntervention.[TagTypeId],tblIntervention.[Comments],tblIntervention.[DatabaseName],tblIntervention.[TableName] ");
            query.Append(" FROM tblIntervPlan ");
            query.Append(" INNER JOIN tblIntervention ");
            query.Append("  ON  tblIntervPlan.InterventionId = tblIntervention.InterventionId  ");

            // The id is an int, so it is appended as digits with no quoting.
            query.Append(" WHERE tblIntervPlan.InterventionId=");
            query.Append(interventionId);

            if (!String.IsNullOrEmpty(sortColumn) && IsValidSortColumn(sortColumn))
            {
                query.Append(" ORDER BY " + sortColumn);

                if (!String.IsNullOrEmpty(sortDirection) && IsValidSortDirection(sortDirection))
                {
                    query.Append(" " + sortDirection);
                }
            }

            DataSet ds = HelperDBFunctions.GetDataset(SpirolaSettings.Settings.ConnectionStrForAdminDb,
                                            CommandType.Text, new string[] { query.ToString() });
            // When GetDataset gives no DataSet, callers get null instead of a table.
            if (ds != null)
            {
                return ds.Tables[0];
            }
            else
            {
                return null;
            }
        }

        //---Only column names (optionally bracketed, qualified or comma-separated) may be used for sorting.
        private static bool IsValidSortColumn(string sortColumn)
        {
            // Accepts only letters, digits, underscores, square brackets, dots, whitespace and
            // commas, so "tblIntervPlan.[DateCreated], IntervPlanId" matches, while any text
            // holding a quote, parenthesis, semicolon or hyphen fails.
            return Regex.IsMatch(sortColumn, @"^[\w\[\]\.\s,]+$");
        }

        private static bool IsValidSortDirection(string sortDirection)
        {
            // The trim and the case-insensitive comparison let "asc", "Desc" and " DESC " pass,
            // and every other value returns false.
            string direction = sortDirection.Trim();
            return String.Equals(direction, "ASC", StringComparison.OrdinalIgnoreCase) ||
                   String.Equals(direction, "DESC", StringComparison.OrdinalIgnoreCase);
        }
    }
}
