/*
 * Edits one within-person standard deviation setting, chosen by chart type (FEV1 or otherwise the
 * FVC fields) and by relative versus absolute variation. InitControlsAtRuntime builds parallel
 * lists of sigma choices and longitudinal limits derived from them, fills two combo boxes in step
 * and preselects the entry nearest the stored setting. The shared SelectedIndexChanged handler
 * keeps both boxes on one index. Ok writes the chosen sigma into CurrSettings and refreshes the
 * Spirola form, while Exit and reset store nothing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using static CYLADOR.SpirolaSettings.Settings;
using CYLADOR.HelperForms;

using Base_Lib;
using Base_Lib.UserControls;
using EvaluationChartOptions = CYLADOR.SpirolaSettings.Settings.EvaluationChartOptions;

namespace CYLADOR
{
    public partial class WithinPersonVariationSettingsForm : FormBase
    {
        private bool _isForRelativeStandVariation;
        private EvaluationChartOptions.IndividualEvalChartTypes _chartType;
        private double _sigmaStartValue;
        private double _sigmaStep;
        private double _sigmaEndValue;
        /// <summary>
        /// Parallel to the combo items: index i of each array matches item i of its box, which is
        /// how Ok maps a selection back to a number.
        /// </summary>
        private double[] _sigmaValues;
        private double[] _longitudinalLimitValues;

        public WithinPersonVariationSettingsForm(bool isForRelativeStandVariation, EvaluationChartOptions.IndividualEvalChartTypes chartType)
        {
            InitializeComponent();

            _isForRelativeStandVariation = isForRelativeStandVariation;
            _chartType = chartType;
            this.Text = string.Format("{0} - {1} {2}", chartType.ToString(), 
                isForRelativeStandVariation ? "Relative" : "Absolute", "Within Person Variation");

            // Must follow InitializeComponent, which creates the combo boxes this fills.
            this.InitControlsAtRuntime();
        }

        private void buttonResetToDefaults_Click(object sender, EventArgs e)
        {
            double defaultSigmaValue;

            if (_isForRelativeStandVariation)
                defaultSigmaValue = _chartType == EvaluationChartOptions.IndividualEvalChartTypes.FEV1 ?
                    4.0 : 3.0;
            else
                defaultSigmaValue = _chartType == EvaluationChartOptions.IndividualEvalChartTypes.FEV1 ?
                    StatisticalCalcParameters.SIGMAw_Default : StatisticalCalcParameters.SIGMAw_fvc_Default;

            // Counts whole steps from the start value, e.g. relative FEV1: (4.0 - 2.0) / 0.1 = 20,
            // the 4.0% entry. A default between entries lands on the lower one, and the default
            // must lie inside the listed range for the index to exist.
            comboBoxWithinPersonStandardDeviation.SelectedIndex = 
                (int)Math.Floor((defaultSigmaValue - _sigmaStartValue) / _sigmaStep);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Relative values are listed as percentages but stored as fractions, so 4.0% is saved
            // as 0.04; absolute values are saved as shown.
            double sigmaValue = _sigmaValues[comboBoxWithinPersonStandardDeviation.SelectedIndex];

            if (_chartType == EvaluationChartOptions.IndividualEvalChartTypes.FEV1)
            {
                if (_isForRelativeStandVariation)
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr = 0.01 * sigmaValue;
                else
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAw = sigmaValue;
            }
            else
            {
                if (_isForRelativeStandVariation)
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr_FVC = 0.01 * sigmaValue;
                else
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAw_FVC = sigmaValue;

            }

            // Refreshes the main form so it picks up the new parameter.
            SpirolaForm.GetInstance().RefreshSpirola(true);

            this.Close();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitControlsAtRuntime()
        {
            double currentSigmaValue = 0.0;

            string labelWithinPersonStandardDeviation = "Within-person standard deviation";

            string labelLongitudinalLimit = "Longitudinal limit";

            // Relative mode lists 2.0% to 10.0% in 0.1 steps, with the stored fraction read times
            // 100. Absolute mode lists 100 to 300 mL in steps of 2.
            if (_isForRelativeStandVariation)
            {
                _sigmaStartValue = 2.0;
                _sigmaStep = 0.1;
                _sigmaEndValue = 10.0;

                currentSigmaValue = (_chartType == EvaluationChartOptions.IndividualEvalChartTypes.FEV1) ?
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr * 100 :
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr_FVC * 100;

                labelWithinPersonStandardDeviation = string.Format("{0} (Sr):", labelWithinPersonStandardDeviation);
                labelLongitudinalLimit = string.Format("{0} (LLDr):", labelLongitudinalLimit);
            }
            else
            {
                _sigmaStartValue = 100;
                _sigmaStep = 2;
                _sigmaEndValue = 300;

                currentSigmaValue = (_chartType == EvaluationChartOptions.IndividualEvalChartTypes.FEV1) ?
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAw :
                    SpirolaSettings.Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAw_FVC;

                labelWithinPersonStandardDeviation = string.Format("{0} (Sp):", labelWithinPersonStandardDeviation);
                labelLongitudinalLimit = string.Format("{0} (LLDa):", labelLongitudinalLimit);
            }

            this.labelWithinPersonStandardDeviation.Text = labelWithinPersonStandardDeviation;
            this.labelLongitudinalLimit.Text = labelLongitudinalLimit;

            comboBoxWithinPersonStandardDeviation.BeginUpdate();
            comboBoxLongitudinalLimit.BeginUpdate();

            // Inclusive count: relative gives 1 + 80 = 81 entries, absolute 1 + 100 = 101.
            int length = 1 + 
                (int)Math.Ceiling((_sigmaEndValue - _sigmaStartValue) / _sigmaStep);

            _sigmaValues = new double[length];
            _longitudinalLimitValues = new double[length];
            string strSigmaValue;
            string strLongitudinalLimitValue;
            double currentDistanceToSelectedOption;
            const int decimalsCount = 1;
            double longitudinalLimitAbsoluteValue = (_isForRelativeStandVariation) ?
                0.75 : 30.0;

            for (int i = 0; i < length; i++)
            {
                // Each value is the previous one plus the step, rounded to one decimal so repeated
                // 0.1 additions do not drift.
                _sigmaValues[i] = Math.Round((i == 0) ? _sigmaStartValue :
                    (_sigmaValues[i - 1] + _sigmaStep), decimalsCount);

                // Sigma times both constants plus the offset, rounded to one decimal. For example,
                // relative 3.0 gives 3.0 × 1.645 × 1.414 + 0.75 = 7.728, shown as 7.7%, and
                // absolute 100 gives 262.6 mL.
                _longitudinalLimitValues[i] = _sigmaValues[i] * 1.645 * 1.414;

                _longitudinalLimitValues[i] += longitudinalLimitAbsoluteValue;

                _longitudinalLimitValues[i] = Math.Round(_longitudinalLimitValues[i], decimalsCount);

                // Invariant culture keeps the decimal separator a '.', which the checks below rely
                // on to append '.0' to whole numbers (100 shows as 100.0).
                strSigmaValue = _sigmaValues[i].ToString(CultureInfo.InvariantCulture);
                strLongitudinalLimitValue = _longitudinalLimitValues[i].ToString(CultureInfo.InvariantCulture);

                if (!strSigmaValue.Contains("."))
                    strSigmaValue = string.Format("{0}.0", strSigmaValue);

                if (!strLongitudinalLimitValue.Contains("."))
                    strLongitudinalLimitValue = string.Format("{0}.0", strLongitudinalLimitValue);

                if (_isForRelativeStandVariation)
                {
                    strSigmaValue = string.Format("{0}%", strSigmaValue);
                    strLongitudinalLimitValue = string.Format("{0}%", strLongitudinalLimitValue);
                }
                else
                {
                    strSigmaValue = string.Format("{0} mL", strSigmaValue);
                    strLongitudinalLimitValue = string.Format("{0} mL", strLongitudinalLimitValue);
                }

                // Both boxes get item i before either selects index i; otherwise the sync handler
                // would set an index the other box does not have yet.
                comboBoxWithinPersonStandardDeviation.Items.Add(strSigmaValue);
                comboBoxLongitudinalLimit.Items.Add(strLongitudinalLimitValue);

                // Any entry within one step of the stored value is selected, and later matches
                // overwrite earlier ones: a stored 151 mL selects 150 (index 25), then 152 (index
                // 26).
                currentDistanceToSelectedOption = Math.Round(_sigmaValues[i] - currentSigmaValue, decimalsCount);

                if (currentDistanceToSelectedOption < 0)
                    currentDistanceToSelectedOption = -currentDistanceToSelectedOption;

                if (currentDistanceToSelectedOption < _sigmaStep)
                {
                    comboBoxWithinPersonStandardDeviation.SelectedIndex = i;
                    comboBoxLongitudinalLimit.SelectedIndex = i;
                }
            }

            // A stored value more than a step outside the list leaves nothing selected, so the
            // first entry is used.
            if (comboBoxWithinPersonStandardDeviation.SelectedIndex < 0)
            {
                comboBoxWithinPersonStandardDeviation.SelectedIndex = 0;
                comboBoxLongitudinalLimit.SelectedIndex = 0;
            }

            comboBoxLongitudinalLimit.EndUpdate();
            comboBoxWithinPersonStandardDeviation.EndUpdate();

        }

        /// <summary>
        /// Setting the other box's index raises this handler again for that box; the inequality
        /// check then finds both equal and stops the back-and-forth.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox changedComboBox = (ComboBox)sender;
            ComboBox otherComboBox;

            int changedIndex = changedComboBox.SelectedIndex;

            if (changedComboBox == comboBoxWithinPersonStandardDeviation)
                otherComboBox = comboBoxLongitudinalLimit;
            else
                otherComboBox = comboBoxWithinPersonStandardDeviation;

            if (otherComboBox.SelectedIndex != changedIndex)
                otherComboBox.SelectedIndex = changedIndex;
        }

    }
}
