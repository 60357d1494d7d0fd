using System;
using System.Windows.Forms;

using Base_Lib.UserControls;

namespace CYLADOR
{
    /// <summary>
    /// Individual Evaluation > Chart Options (and the charts' "select charts to show" menu): which
    /// individual evaluation charts the multiple-charts view shows
    /// (Settings.ChartOptions.IsIndividual..._Selected). GroupEvalChartsToShowForm does the same for
    /// the group evaluation charts.
    /// </summary>
    public partial class IndivEvalChartsToShowForm : FormBase
    {
        public IndivEvalChartsToShowForm()
        {
            InitializeComponent();

            // The items are in the order of the chart types (IndividualEvalChartTypes, GroupEvalChartTypes).
            string[] chartNames = ChartNames;
            bool[] selectedCharts = GetSelectedCharts(SpirolaSettings.Settings.CurrSettings.ChartOptions);
            for (int i = 0; i < chartNames.Length; i++)
                checkedListBoxCharts.Items.Add(chartNames[i], selectedCharts[i]);

            buttonApply.Enabled = checkedListBoxCharts.CheckedItems.Count > 0;
        }

        protected virtual string[] ChartNames
        {
            get { return new string[] { "FEV1 Evaluation", "FVC Evaluation", "Percent Predicted", "Summary Report" }; }
        }

        protected virtual bool[] GetSelectedCharts(SpirolaSettings.Settings.EvaluationChartOptions chartOptions)
        {
            return new bool[] { chartOptions.IsIndividualFEV1_Selected, chartOptions.IsIndividualFVC_Selected,
                chartOptions.IsIndividualPercentPredicted_Selected, chartOptions.IsIndividualReports_Selected };
        }

        /// <summary>
        /// Keeps the checked charts in the settings and shows them.
        /// </summary>
        protected virtual void ApplySelectedCharts(SpirolaSettings.Settings.EvaluationChartOptions chartOptions, bool[] selectedCharts)
        {
            chartOptions.IsIndividualFEV1_Selected = selectedCharts[0];
            chartOptions.IsIndividualFVC_Selected = selectedCharts[1];
            chartOptions.IsIndividualPercentPredicted_Selected = selectedCharts[2];
            chartOptions.IsIndividualReports_Selected = selectedCharts[3];

            SpirolaForm.GetInstance().OnShownChartsListChanged();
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
            bool[] selectedCharts = new bool[checkedListBoxCharts.Items.Count];
            for (int i = 0; i < selectedCharts.Length; i++)
                selectedCharts[i] = checkedListBoxCharts.GetItemChecked(i);
            ApplySelectedCharts(SpirolaSettings.Settings.CurrSettings.ChartOptions, selectedCharts);

            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
