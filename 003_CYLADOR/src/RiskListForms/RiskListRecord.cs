/*
 * Wraps one participant and exposes risk-list columns as properties. Each flag is 1 or 0,
 * depending on whether a filter's bits are set in the participant's obstruction mask. The
 * last-intervention value is looked up in a summary table, and each record keeps its own copy of
 * that table.
 */
using System;
using System.Data;
using CYLADOR.SpirometryData;
using CYLADOR.Intervention.DAL.IntervQuestPlans;

namespace CYLADOR.RiskListForms
{
    public class RiskListRecord
    {
        protected ParticipantInfo _participantInfo;
        /// <summary>
        /// Starting three minutes back is more than the two-minute reload interval, so the first
        /// read of Last_Intervention_Summary always hits the database.
        /// </summary>
        private DateTime _lastDatabaseHitTimeStamp = DateTime.Now.AddMinutes(-3.0);
        private DataTable _dtCached = new DataTable();

        public RiskListRecord(ParticipantInfo participantInfo)
        {
            _participantInfo = participantInfo;
        }

        // Returns 1 when the participant's obstructions contain the given filter, otherwise 0.
        private int FilterFlag(ParticipantInfo.ParticipantObstructions filter)
        {
            // Bitwise test. For example, obstructions 0b0101 with filter 0b0100 gives 4, which is
            // above 0, so the result is 1. A filter sharing no bits gives 0.
            return (((int)_participantInfo.Obstructions & (int)filter) > 0) ? 1 : 0;
        }

        public string ID
        {
            get { return _participantInfo.Id_Company; }
        }

        public int FEV1_Below_CYLADOR
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.FEV1_BELOW_CYLADOR_FILTER); }
        }

        public int Excessive_Slope
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.EXCESSIVE_SLOPE_FILTER); }
        }

        public int FEV1_Below_LLN
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.FEV1_BELOW_LLN_FILTER); }
        }

        public int FVC_Below_LLN
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.FVC_BELOW_LLN_FILTER); }
        }

        public int Ratio_Below_LLN
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.FEV1_FVC_RATIO_BELOW_LLN_FILTER); }
        }

        public int High_Within_Person_Variation
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.EXCESSIVE_FEV1_VARIABILITY_FILTER); }
        }

        public string Last_Intervention_Summary
        {
            get
            {
                // An empty company ID skips the lookup and falls through to "--".
                if (_participantInfo.Id_Company.Length > 0)
                {
                    // The intervention summary is reloaded from the database at most every two minutes.
                    if (_lastDatabaseHitTimeStamp <= DateTime.Now.AddMinutes(-2.0))
                    {
                        _lastDatabaseHitTimeStamp = DateTime.Now;
                        // The whole summary table is reloaded for every record. If this returns
                        // null, the result is "--" until the next reload two minutes later.
                        _dtCached = IntervPlansQuestListDAO.LoadLastInterventionSummary();
                    }

                    if (_dtCached != null && _dtCached.Columns.Count > 0)
                    {
                        // Single quotes are doubled for the Select expression. For example, O'Neil
                        // becomes 'O''Neil', which keeps the quote from ending the string literal.
                        string escapedId = _participantInfo.Id_Company.Replace("'", "''");
                        // When several rows match, only the first row's DateCreated is returned.
                        DataRow[] rows = _dtCached.Select(" ParticipantId_Company = '" + escapedId + "'");
                        if (rows.Length > 0)
                            return rows[0]["DateCreated"].ToString();
                    }
                }
                // "--" covers every miss: an empty ID, no cached table, a table with no columns,
                // or no matching row.
                return "--";
            }
        }

        public int FVC_Below_CYLADOR
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.FVC_BELOW_CYLADOR_FILTER); }
        }

        public int High_Within_Person_Variation_FVC
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.EXCESSIVE_FVC_VARIABILITY_FILTER); }
        }

        public int Excessive_FVC_Slope
        {
            get { return FilterFlag(SpirometryDBInfo.RiskListAnalysis.RiskListFilters.FVC_EXCESSIVE_SLOPE_FILTER); }
        }
    }
}
