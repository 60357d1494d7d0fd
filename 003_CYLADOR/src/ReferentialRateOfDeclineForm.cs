using System;
using System.Windows.Forms;

using Base_Lib.UserControls;
using EvaluationChartOptions = CYLADOR.SpirolaSettings.Settings.EvaluationChartOptions;
using StatisticalCalcParameters = CYLADOR.SpirolaSettings.Settings.StatisticalCalcParameters;

namespace CYLADOR
{
    /// <summary>
    /// Options > Longitudinal Limits > FEV1 or FVC > Referential Rate of Decline: the yearly
    /// decline (mL/year) that the longitudinal limits of the individual charts are drawn with
    /// (Settings.CYLADOR_LLN_Params.RefRate for FEV1, RefRateFVC for FVC).
    /// </summary>
    public partial class ReferentialRateOfDeclineForm : FormBase
    {
        private EvaluationChartOptions.IndividualEvalChartTypes _chartType;

        public ReferentialRateOfDeclineForm(EvaluationChartOptions.IndividualEvalChartTypes chartType)
        {
            InitializeComponent();

            _chartType = chartType;
            // For example, "FEV1 - Referential Rate of Decline".
            this.Text = string.Format("{0} - {1}", chartType.ToString(), "Referential Rate of Decline");

            numericUpDownRefRate.Value = ClampToRange(IsForFEV1 ?
                SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.RefRate :
                SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.RefRateFVC);
        }

        /// <summary>
        /// Any chart type other than FEV1 reads and writes the FVC rate, as in
        /// WithinPersonVariationSettingsForm.
        /// </summary>
        private bool IsForFEV1
        {
            get { return _chartType == EvaluationChartOptions.IndividualEvalChartTypes.FEV1; }
        }

        private decimal ClampToRange(double rate)
        {
            decimal value = (decimal)rate;
            if (value < numericUpDownRefRate.Minimum)
                value = numericUpDownRefRate.Minimum;
            else if (value > numericUpDownRefRate.Maximum)
                value = numericUpDownRefRate.Maximum;
            return value;
        }

        private void buttonResetToDefaults_Click(object sender, EventArgs e)
        {
            numericUpDownRefRate.Value = ClampToRange(IsForFEV1 ?
                StatisticalCalcParameters.RefRate_Default : StatisticalCalcParameters.RefRateFVC_Default);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            double refRate = (double)numericUpDownRefRate.Value;

            if (IsForFEV1)
                SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.RefRate = refRate;
            else
                SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.RefRateFVC = refRate;

            // The limits are part of the participants' statistics, so they are recalculated.
            SpirolaForm.GetInstance().RefreshSpirola(true);

            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
