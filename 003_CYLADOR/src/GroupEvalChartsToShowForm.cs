/*
 * Lets the user pick which group evaluation charts to show, reusing the individual-evaluation
 * form's checklist and Ok/Exit handling. It overrides the three members that form uses: four chart
 * names, the four matching flags read from the chart options, and the write-back of the checked
 * flags. After writing them back it redraws the charts panel.
 */
namespace CYLADOR
{
    /// <summary>
    /// Group Evaluation > Chart Options: which group evaluation charts the multiple-charts view
    /// shows (Settings.ChartOptions.IsGroup..._Selected).
    /// </summary>
    public class GroupEvalChartsToShowForm : IndivEvalChartsToShowForm
    {
        /// <summary>
        /// The base constructor has already filled the checklist through the overridden members
        /// below, so only the title changes here.
        /// </summary>
        public GroupEvalChartsToShowForm()
        {
            this.Text = "Group Evaluation - Charts to Show";
        }

        /// <summary>
        /// Position matters: item i of this array is paired with flag i of GetSelectedCharts and
        /// written back to index i in ApplySelectedCharts.
        /// </summary>
        protected override string[] ChartNames
        {
            get { return new string[] { "Means for FEV1", "Means for FVC", "Within-person Variation for FEV1", "Within-person Variation for FVC" }; }
        }

        protected override bool[] GetSelectedCharts(SpirolaSettings.Settings.EvaluationChartOptions chartOptions)
        {
            return new bool[] { chartOptions.IsGroupFEV1Means_Selected, chartOptions.IsGroupFVCMeans_Selected,
                chartOptions.IsGroupWithinPersonVariation_Selected, chartOptions.IsGroupWithinPersonVariationFVC_Selected };
        }

        protected override void ApplySelectedCharts(SpirolaSettings.Settings.EvaluationChartOptions chartOptions, bool[] selectedCharts)
        {
            // One entry per checklist item, so exactly four, indexed 0 to 3 in the order of
            // ChartNames.
            chartOptions.IsGroupFEV1Means_Selected = selectedCharts[0];
            chartOptions.IsGroupFVCMeans_Selected = selectedCharts[1];
            chartOptions.IsGroupWithinPersonVariation_Selected = selectedCharts[2];
            chartOptions.IsGroupWithinPersonVariationFVC_Selected = selectedCharts[3];

            // Drawing the charts panel builds the list of displayed charts again.
            SpirolaForm.GetInstance().RefreshSpirolaChartsPanel(true);
        }
    }
}
