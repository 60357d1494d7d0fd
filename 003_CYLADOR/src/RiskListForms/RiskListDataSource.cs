/*
 * Turns participant info into risk-list records and copies them into a flat table. The list is
 * filled through its filter-user interface: the initialize callback empties it and each
 * participant callback appends one record. CopyRecordsToRiskListDataTable then writes one table
 * row per record, in list order.
 */
using System.Windows.Forms;
using CYLADOR.SpirometryData;

namespace CYLADOR.RiskListForms
{
    public class RiskListDataSource : System.ComponentModel.BindingList<RiskListRecord>, RiskListAnalysisFilterUser
    {
        public RiskListDataSource()
        {
        }
        public void CopyRecordsToRiskListDataTable(RiskListDataTable riskListDataTable)
        {
            foreach (RiskListRecord rl in this)
            {
                // Rows.Add fills the row's columns by position, so this array must follow the
                // declaration order of RiskListDataGridColumns, which is the order
                // RiskListDataTable creates its columns in.
                riskListDataTable.Rows.Add
                   (
                      new object[]
                      { 
                        rl.ID,
                        rl.FEV1_Below_CYLADOR.ToString(),
                        rl.Excessive_Slope.ToString(),
                        rl.FEV1_Below_LLN.ToString(),
                        rl.FVC_Below_LLN.ToString(),
                        rl.Ratio_Below_LLN.ToString(),
                        rl.High_Within_Person_Variation.ToString(),
                        rl.FVC_Below_CYLADOR, 
                        rl.High_Within_Person_Variation_FVC, 
                        rl.Excessive_FVC_Slope,
                        rl.Last_Intervention_Summary
                      }
                   );
            }
        }

 

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through
        /// RiskListAnalysisFilterUser. It drops the previous run's records before a new filter run
        /// adds any.
        /// </summary>
        void RiskListAnalysisFilterUser.OnRiskListAnalysisFilterInitialize()
        {
            Clear();
        }

        void RiskListAnalysisFilterUser.OnNewParticipantToBeAddedToFilter(ParticipantInfo participantInfo)
        {
            Add(new RiskListRecord(participantInfo));
        }
     }
}
