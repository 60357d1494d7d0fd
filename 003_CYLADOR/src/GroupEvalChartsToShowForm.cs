using System;
using System.Windows.Forms;

using Base_Lib.UserControls;

namespace CYLADOR
{
    /// <summary>
    /// Group Evaluation > Chart Options: which group evaluation charts the multiple-charts view
    /// shows (Settings.ChartOptions.IsGroup..._Selected).
    /// </summary>
    public partial class GroupEvalChartsToShowForm : FormBase
    {
        public GroupEvalChartsToShowForm()
        {
            InitializeComponent();

            SpirolaSettings.Settings.EvaluationChartOptions chartOptions = SpirolaSettings.Settings.CurrSettings.ChartOptions;

            // The items are in the order of GroupEvalChartTypes.
            checkedListBoxCharts.Items.Add("Means for FEV1", chartOptions.IsGroupFEV1Means_Selected);
            checkedListBoxCharts.Items.Add("Means for FVC", chartOptions.IsGroupFVCMeans_Selected);
            checkedListBoxCharts.Items.Add("Within-person Variation for FEV1", chartOptions.IsGroupWithinPersonVariation_Selected);
            checkedListBoxCharts.Items.Add("Within-person Variation for FVC", chartOptions.IsGroupWithinPersonVariationFVC_Selected);

            buttonApply.Enabled = checkedListBoxCharts.CheckedItems.Count > 0;
        }

        private void checkedListBoxCharts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck comes before the item changes, so the count is corrected by the new value.
            int numOfChecked = checkedListBoxCharts.CheckedItems.Count +
                (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);

            // At least one chart is shown.
            buttonApply.Enabled = numOfChecked > 0;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            SpirolaSettings.Settings.EvaluationChartOptions chartOptions = SpirolaSettings.Settings.CurrSettings.ChartOptions;

            chartOptions.IsGroupFEV1Means_Selected = checkedListBoxCharts.GetItemChecked(0);
            chartOptions.IsGroupFVCMeans_Selected = checkedListBoxCharts.GetItemChecked(1);
            chartOptions.IsGroupWithinPersonVariation_Selected = checkedListBoxCharts.GetItemChecked(2);
            chartOptions.IsGroupWithinPersonVariationFVC_Selected = checkedListBoxCharts.GetItemChecked(3);

            // Drawing the charts panel builds the list of displayed charts again.
            SpirolaForm.GetInstance().RefreshSpirolaChartsPanel(true);

            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
