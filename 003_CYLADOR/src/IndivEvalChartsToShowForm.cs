using System;
using System.Windows.Forms;

using Base_Lib.UserControls;

namespace CYLADOR
{
    /// <summary>
    /// Individual Evaluation > Chart Options (and the charts' "select charts to show" menu): which
    /// individual evaluation charts the multiple-charts view shows
    /// (Settings.ChartOptions.IsIndividual..._Selected).
    /// </summary>
    public partial class IndivEvalChartsToShowForm : FormBase
    {
        public IndivEvalChartsToShowForm()
        {
            InitializeComponent();

            SpirolaSettings.Settings.EvaluationChartOptions chartOptions = SpirolaSettings.Settings.CurrSettings.ChartOptions;

            // The items are in the order of IndividualEvalChartTypes.
            checkedListBoxCharts.Items.Add("FEV1 Evaluation", chartOptions.IsIndividualFEV1_Selected);
            checkedListBoxCharts.Items.Add("FVC Evaluation", chartOptions.IsIndividualFVC_Selected);
            checkedListBoxCharts.Items.Add("Percent Predicted", chartOptions.IsIndividualPercentPredicted_Selected);
            checkedListBoxCharts.Items.Add("Summary Report", chartOptions.IsIndividualReports_Selected);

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

            chartOptions.IsIndividualFEV1_Selected = checkedListBoxCharts.GetItemChecked(0);
            chartOptions.IsIndividualFVC_Selected = checkedListBoxCharts.GetItemChecked(1);
            chartOptions.IsIndividualPercentPredicted_Selected = checkedListBoxCharts.GetItemChecked(2);
            chartOptions.IsIndividualReports_Selected = checkedListBoxCharts.GetItemChecked(3);

            SpirolaForm.GetInstance().OnShownChartsListChanged();

            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
