/*
 * Names the risk-list grid columns. Each Description gives the display text, which can differ from
 * the member name.
 */
using System.ComponentModel;

namespace CYLADOR.RiskListForms
{
    // Columns in the Risk List database, i.e. 'risk lists'
    public enum RiskListDataGridColumns
    {

        [Description("ID")]
        ID,

        [Description("FEV1 Below CYLADOR")]
        FEV1_Below_CYLADOR,

        [Description("Excessive FEV1 Slope")]
        Excessive_Slope,

        [Description("FEV1 Below LLN")]
        FEV1_Below_LLN,

        [Description("FVC Below LLN")]
        FVC_Below_LLN,

        [Description("Ratio Below LLN")]
        Ratio_Below_LLN,

        /// <summary>
        /// This is the FEV1 variation column, and High_Within_Person_Variation_FVC is its FVC
        /// counterpart.
        /// </summary>
        [Description("Excessive FEV1 Variation")]
        High_Within_Person_Variation,

        [Description("FVC Below CYLADOR")]
        FVC_Below_CYLADOR,

        [Description("Excessive FVC Variation")]
        High_Within_Person_Variation_FVC,

        [Description("Excessive FVC Slope")]
        Excessive_FVC_Slope,

        /// <summary>
        /// The Description "Intervention" labels the last-intervention summary.
        /// </summary>
        [Description("Intervention")]
        Last_Intervention_Summary, 
    }

}
