/*
 * Keeps the main form's status bar, participant or operator combo box, spirometry data grid and
 * title labels in step with the current SpirolaMode. SetCurrSpirolaMode does most of the work: it
 * stores the new mode, picks data sources and an index to select, applies them with the combo
 * box's SelectedIndexChanged handler detached, and then reconfigures menus, the status bar and the
 * charts panel. RefreshSpirola can first recompute the statistics and notify the charts, and then
 * calls SetCurrSpirolaMode again with the same mode and a forced data change.
 * SetParticipantInfosFilter changes the participant filter and then either reselects the current
 * participant or refreshes. ConfigureStatusBarPanels fills the metric texts and rebuilds the
 * panels after the first one only when the set of panels needed has changed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Base_Lib;
using Base_Lib.UserControls;
using CYLADOR.SpirolaSettings;
using SPIROLA_Lib.Intervention.Forms;
using CYLADOR.SpirometryData;
using SpirolaDataProviderBase;

#endregion

namespace CYLADOR
{
    #region SpirolaForm class

    public partial class SpirolaForm
    {
        #region public methods

        /// <summary>
        /// Works in two passes. First it gathers, in display order, the panels the current mode
        /// needs and writes each one's text from the participant, group or operator statistics.
        /// Then it compares that list by reference with the status bar's panels from index 1 onward
        /// and rebuilds them only if they differ. Panel 0 is never removed or compared. In modes
        /// that match none of the three branches the list stays empty, so every panel except the
        /// first is removed.
        /// </summary>
        public void ConfigureStatusBarPanels()
        {
            // Set by either of the two checks below. It stays false when the bar already shows
            // exactly the needed panels, and then the panels are not removed and re-added.
            bool requiredStatusBarPanelsChanged = false;
            // Paired with ResumeLayout at the end, so text changes and panel removals and
            // additions are laid out once rather than after each step.
            statusBar.SuspendLayout();
            // The number is only an initial capacity. The list grows if more panels are added.
            List<StatusBarPanel> requiredStatusBarPanels = new List<StatusBarPanel>(19);
            if (CurrSpirolaMode == SpirolaMode.IndividualEvaluationSelected)
            {
                // The three chart flags are read once. The FEV1 and FVC flags decide which metric
                // groups are listed, and when both are set they also add a suffix to each label so
                // the two groups can be told apart.
                bool showFEV1EvalChart =
                    (Settings.CurrSettings.ChartOptions.
                        IndividualEvalChartShouldBeShown(
                            Settings.EvaluationChartOptions.IndividualEvalChartTypes.FEV1));
                bool showFVCEvalChart =
                    (Settings.CurrSettings.ChartOptions.
                        IndividualEvalChartShouldBeShown(
                            Settings.EvaluationChartOptions.IndividualEvalChartTypes.FVC));
                bool showPercentPredictedEvalChart =
                    (Settings.CurrSettings.ChartOptions.
                        IndividualEvalChartShouldBeShown(
                            Settings.EvaluationChartOptions.IndividualEvalChartTypes.PercentPrediced));

                //---- FEV1 -----------
                string suffix = null;
                if (showFEV1EvalChart)
                {
                    // The personal FEV1 slope and Sw panels are listed whenever the FEV1 chart is
                    // shown. Their group counterparts and both relative panels are listed only
                    // when NumOfEvalChartsToShow is exactly 1.
                    requiredStatusBarPanels.Add(_statusBarPanel_RegressionLineSlope_FEV1);
                    if (Settings.CurrSettings.ChartOptions.NumOfEvalChartsToShow == 1)
                    {
                        requiredStatusBarPanels.Add(_statusBarPanel_RegressionLineGroupSlope_FEV1);
                    }
                    requiredStatusBarPanels.Add(_statusBarPanel_WithinPersonVariation_FEV1);
                    if (Settings.CurrSettings.ChartOptions.NumOfEvalChartsToShow == 1)
                    {
                        requiredStatusBarPanels.Add(_statusBarPanel_GroupWithinPersonVariation_FEV1);
                    }
                    // A suffix is used only when FVC is shown as well. With both charts shown this
                    // panel reads "Regr. Slope(FEV1)=..."; with FEV1 alone it reads "Regr.
                    // Slope=...".
                    if (showFVCEvalChart)
                    {
                        suffix = "(FEV1)";
                    }
                    else
                    {
                        suffix = null;
                    }
                    if (Settings.CurrSettings.ChartOptions.NumOfEvalChartsToShow == 1)
                    {
                        requiredStatusBarPanels.Add(_statusBarPanel_WithinPersonVariationRel_FEV1);
                        requiredStatusBarPanels.Add(_statusBarPanel_GroupWithinPersonVariationRel_FEV1);
                    }
                    // Every panel text below has its text set whether or not that panel was added
                    // to the list above, so a panel left off the bar still carries current text.
                    StringBuilder sb = new StringBuilder(200);
                    sb.Append("Regr. Slope");
                    if (suffix != null)
                    {
                        sb.Append(suffix);
                    }
                    sb.Append("=");
                    // The slope is shown only if the regression ran. It is rounded to a whole
                    // number with Math.Round's default round-half-to-even rule, so -31.6 gives
                    // "-32 mL/y" and 30.5 gives "30 mL/y". Otherwise the panel shows "N/A".
                    if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                            LinearRegressionEngine_FEV1_Age.
                            RegressionWasRunSuccessuly)
                    {
                        sb.Append(
                            Math.Round(
                            SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                                LinearRegressionEngine_FEV1_Age.RegrFunctionSlope, 0));
                        sb.Append(" mL/y");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_RegressionLineSlope_FEV1.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Group Slope=");
                    // A group mean is shown only when at least one element contributed to it. A
                    // count of zero gives "N/A" rather than a mean of nothing.
                    if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupSlopeElements > 0)
                    {
                        sb.Append(Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupSlope, 0));
                        sb.Append(" mL/y");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_RegressionLineGroupSlope_FEV1.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Sw");
                    if (suffix != null)
                    {
                        sb.Append(suffix);
                    }
                    sb.Append("=");
                    // A negative within-person variation is shown as "N/A". Zero passes the check
                    // and is shown as "0 mL".
                    if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                            WithinPersonVariation_FEV1 >=
                        0)
                    {
                        sb.Append(
                            Math.Round(
                            SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                                WithinPersonVariation_FEV1, 0));
                        sb.Append(" mL");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_WithinPersonVariation_FEV1.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Group Sw=");
                    if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupWithinPersonVariationElements > 0)
                    {
                        sb.Append(Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupWithinPersonVariation,
                                                0));
                        sb.Append(" mL");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_GroupWithinPersonVariation_FEV1.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Swr");
                    if (suffix != null)
                    {
                        sb.Append(suffix);
                    }
                    sb.Append("=");
                    if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                            WithinPersonVariation_FEV1_Rel >=
                        0)
                    {
                        // The relative value is multiplied by 100 and rounded to one decimal
                        // place, so 0.0347 becomes "3.5%". As with the absolute value, a negative
                        // value gives "N/A".
                        sb.Append(
                            Math.Round(
                            SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                                WithinPersonVariation_FEV1_Rel * 100.0, 1));
                        sb.Append("%");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_WithinPersonVariationRel_FEV1.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Group Swr=");
                    if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupWithinPersonVariationElements > 0)
                    {
                        sb.Append(Math.Round(
                            _spirometryDBInfo.DataStatistics.MeanGroupWithinPersonVariation_Rel *
                            100.0, 1));
                        sb.Append("%");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_GroupWithinPersonVariationRel_FEV1.Text = sb.ToString();
                }
                //---- FVC -----------
                if (showFVCEvalChart)
                {
                    // All six FVC panels need NumOfEvalChartsToShow to be exactly 1. With any
                    // other count no FVC panel is listed, although the texts below are still
                    // computed.
                    if (Settings.CurrSettings.ChartOptions.NumOfEvalChartsToShow == 1)
                    {
                        requiredStatusBarPanels.Add(_statusBarPanel_RegressionLineSlope_FVC);
                        requiredStatusBarPanels.Add(_statusBarPanel_RegressionLineGroupSlope_FVC);
                        requiredStatusBarPanels.Add(_statusBarPanel_WithinPersonVariation_FVC);
                        requiredStatusBarPanels.Add(_statusBarPanel_GroupWithinPersonVariation_FVC);
                        requiredStatusBarPanels.Add(_statusBarPanel_WithinPersonVariationRel_FVC);
                        requiredStatusBarPanels.Add(_statusBarPanel_GroupWithinPersonVariationRel_FVC);
                    }
                    // Mirrors the FEV1 branch: the "(FVC)" suffix is used only when the FEV1 chart
                    // is also shown.
                    if (showFEV1EvalChart)
                    {
                        suffix = "(FVC)";
                    }
                    else
                    {
                        suffix = null;
                    }
                    StringBuilder sb = new StringBuilder(200);
                    sb.Append("Regr. Slope");
                    if (suffix != null)
                    {
                        sb.Append(suffix);
                    }
                    sb.Append("=");
                    if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                            LinearRegressionEngine_FVC_Age.
                            RegressionWasRunSuccessuly)
                    {
                        sb.Append(
                            Math.Round(
                            SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                                LinearRegressionEngine_FVC_Age.RegrFunctionSlope, 0));
                        sb.Append(" mL/y");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_RegressionLineSlope_FVC.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Group Slope=");
                    if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupSlopeElements_FVC > 0)
                    {
                        sb.Append(Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupSlope_FVC, 0));
                        sb.Append(" mL/y");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_RegressionLineGroupSlope_FVC.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Sw");
                    if (suffix != null)
                    {
                        sb.Append(suffix);
                    }
                    sb.Append("=");
                    // The FVC Sw is taken from the FVC regression's MeanSquareError. It needs a
                    // successful regression and more than two tests in the analysis, so with
                    // exactly two tests it reads "N/A".
                    if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                            LinearRegressionEngine_FVC_Age.
                            RegressionWasRunSuccessuly &&
                        (SpirometryData.ParticipantInfo.CurrParticipantStatistics.NumOfTestsIncludedInAnalysis > 2))
                    {
                        sb.Append(
                            Math.Round(
                            SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                                LinearRegressionEngine_FVC_Age.MeanSquareError, 0));
                        sb.Append(" mL");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_WithinPersonVariation_FVC.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Group Sw=");
                    if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupWithinPersonVariationElements > 0)
                    {
                        sb.Append(Math.Round(_spirometryDBInfo.DataStatistics.MeanGroupWithinPersonVariation_FVC,
                                                0));
                        sb.Append(" mL");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_GroupWithinPersonVariation_FVC.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Swr");
                    if (suffix != null)
                    {
                        sb.Append(suffix);
                    }
                    sb.Append("=");
                    // Same rule as the FEV1 relative value: the fraction times 100, rounded to one
                    // decimal, with a negative value shown as "N/A".
                    if (SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                            WithinPersonVariation_FVC_Rel >=
                        0)
                    {
                        sb.Append(
                            Math.Round(
                            SpirometryData.ParticipantInfo.CurrParticipantStatistics.
                                WithinPersonVariation_FVC_Rel * 100.0, 1));
                        sb.Append("%");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_WithinPersonVariationRel_FVC.Text = sb.ToString();

                    sb = new StringBuilder(200);
                    sb.Append("Group Swr=");
                    if (_spirometryDBInfo.DataStatistics.NumOfMeanGroupWithinPersonVariationElements > 0)
                    {
                        sb.Append(Math.Round(
                            _spirometryDBInfo.DataStatistics.MeanGroupWithinPersonVariation_Rel_FVC * 100.0,
                            1));
                        sb.Append("%");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_GroupWithinPersonVariationRel_FVC.Text = sb.ToString();
                }
            }
            else if (CurrSpirolaMode == SpirolaMode.GroupEvaluationSelected)
            {
                // In group mode each chart type gets its own pair of panels, and both the absolute
                // and the relative value depend on the same element count.
                if (
                    Settings.CurrSettings.ChartOptions.GroupEvalChartShouldBeShown(
                        Settings.EvaluationChartOptions.GroupEvalChartTypes.WithinPersonVariation))
                {
                    requiredStatusBarPanels.Add(_statusBarPanel_MeanSp_FEV1);
                    requiredStatusBarPanels.Add(_statusBarPanel_MeanSr_FEV1);

                    StringBuilder sb = new StringBuilder(500);
                    sb.Append("Mean Sp=");
                    if (_spirometryDBInfo.DataStatistics.NumOfWithinPersonVarStDevElements > 0)
                    {
                        sb.Append(Math.Round(_spirometryDBInfo.DataStatistics.WithinPersonStDev, 0));
                        sb.Append(" mL");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_MeanSp_FEV1.Text = sb.ToString();

                    sb = new StringBuilder(500);
                    sb.Append("Mean Sr=");
                    if (_spirometryDBInfo.DataStatistics.NumOfWithinPersonVarStDevElements > 0)
                    {
                        // Unlike the individual relative values, this is rounded to a whole
                        // percent and written with a space before the sign. For example, 0.0426
                        // gives "Mean Sr=4 %".
                        sb.Append(Math.Round(
                            100 * _spirometryDBInfo.DataStatistics.WithinPersonStDev_Relative, 0));
                        sb.Append(" %");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_MeanSr_FEV1.Text = sb.ToString();
                }
                if (
                    Settings.CurrSettings.ChartOptions.GroupEvalChartShouldBeShown(
                        Settings.EvaluationChartOptions.GroupEvalChartTypes.WithinPersonVariationFVC))
                {
                    // The FVC group pair reuses the panel objects of the individual FVC group
                    // metrics. Their text is overwritten here with "Mean Sp" and "Mean Sr"
                    // wording, and the next individual-mode pass writes it back.
                    requiredStatusBarPanels.Add(_statusBarPanel_GroupWithinPersonVariation_FVC);
                    requiredStatusBarPanels.Add(_statusBarPanel_GroupWithinPersonVariationRel_FVC);
                    StringBuilder sb = new StringBuilder(500);
                    sb.Append("Mean Sp=");
                    if (_spirometryDBInfo.DataStatistics.NumOfWithinPersonVarStDevElementsFVC > 0)
                    {
                        sb.Append(Math.Round(_spirometryDBInfo.DataStatistics.WithinPersonStDevFVC, 0));
                        sb.Append(" mL");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_GroupWithinPersonVariation_FVC.Text = sb.ToString();

                    sb = new StringBuilder(500);
                    sb.Append("Mean Sr=");
                    if (_spirometryDBInfo.DataStatistics.NumOfWithinPersonVarStDevElementsFVC > 0)
                    {
                        sb.Append(Math.Round(
                            100 * _spirometryDBInfo.DataStatistics.WithinPersonStDev_RelativeFVC, 0));
                        sb.Append(" %");
                    }
                    else
                    {
                        sb.Append("N/A");
                    }
                    _statusBarPanel_GroupWithinPersonVariationRel_FVC.Text = sb.ToString();
                }
            }
            else if (CurrSpirolaMode == SpirolaMode.OtherSingleModeEvaluationSelected)
            {
                // Operator mode always lists both quality-control panels. Their values come from
                // the current operator's overall quality-control statistics, not from the
                // participant or group statistics.
                requiredStatusBarPanels.Add(_statusBarPanel_MeanSp_FEV1_Qual_Control);
                requiredStatusBarPanels.Add(_statusBarPanel_MeanSr_FEV1_Qual_Control);
                StringBuilder sb = new StringBuilder(500);
                sb.Append("Mean Sp=");
                if (
                    SpirometryData.OperatorInfo.CurrOperatorStatistics.OverallOperQualityControlStats.
                        NumOfWithinPersonVarStDevElements >
                    0)
                {
                    sb.Append(
                        Math.Round(
                        SpirometryData.OperatorInfo.CurrOperatorStatistics.OverallOperQualityControlStats.
                            WithinPersonStDev, 0));
                    sb.Append(" mL");
                }
                else
                {
                    sb.Append("N/A");
                }
                _statusBarPanel_MeanSp_FEV1_Qual_Control.Text = sb.ToString();

                sb = new StringBuilder(500);
                sb.Append("Mean Sr=");
                if (
                    SpirometryData.OperatorInfo.CurrOperatorStatistics.OverallOperQualityControlStats.
                        NumOfWithinPersonVarStDevElements >
                    0)
                {
                    // Rounded to a whole percent with no space before the sign. For example, 0.051
                    // gives "Mean Sr=5%".
                    sb.Append(
                        Math.Round(
                        100 *
                        SpirometryData.OperatorInfo.CurrOperatorStatistics.OverallOperQualityControlStats.
                            WithinPersonStDev_Relative, 0));
                    sb.Append("%");
                }
                else
                {
                    sb.Append("N/A");
                }
                _statusBarPanel_MeanSr_FEV1_Qual_Control.Text = sb.ToString();
            }
            // The bar should hold the fixed first panel plus the required ones. With four required
            // panels, any count other than five means a rebuild.
            if (statusBar.Panels.Count != (requiredStatusBarPanels.Count + 1))
            {
                requiredStatusBarPanelsChanged = true;
            }
            else
            {
                // When the counts match, the order is compared as well: bar position i must hold
                // the very same panel object as list position i - 1.
                for (int i = 1; i < statusBar.Panels.Count; i++)
                {
                    if (statusBar.Panels[i] != requiredStatusBarPanels[i - 1])
                    {
                        requiredStatusBarPanelsChanged = true;
                        break;
                    }
                }
            }
            if (requiredStatusBarPanelsChanged)
            {
                // Removing from the end down to index 1 keeps panel 0 and avoids the index shifts
                // that removing from the front would cause.
                for (int i = statusBar.Panels.Count - 1; i > 0; i--)
                {
                    statusBar.Panels.RemoveAt(i);
                }
                // Panels are re-added in list order, and that order decides their left-to-right
                // placement on the bar.
                foreach (StatusBarPanel statusBarPanel in requiredStatusBarPanels)
                {
                    statusBar.Panels.Add(statusBarPanel);
                }
                // Mono's StatusBar does not repaint by itself when its panels change.
                statusBar.Invalidate();
            }
            statusBar.ResumeLayout();
        }

        //======================   ParticipantList methods   ==============================

        public void SetParticipantInfosFilter(
            Settings.ParticipantsFilter.TypeOfParticipantsShown typeOfParticipantsShown,
            SpirometryData.ParticipantInfo.ParticipantObstructions riskListParticpnatsFilter)
        {
            // All three view menu items are unchecked first, so at most one is checked after the
            // branches below; an unmatched filter type leaves all three unchecked.
            menuItem_ViewAllParticipants.Checked = false;
            menuItem_ViewParticipantsWithInvalidData.Checked = false;
            menuItem_ViewParticipantsInRiskList.Checked = false;
            // preReset chooses between reselecting the participant and doing a plain refresh. It
            // starts true when no participant is selected. The invalid-data filter always sets it,
            // and the obstruction filter sets it only in the operator-evaluation mode.
            bool preReset = (CurrSpirolaMode == SpirolaMode.UnselectParticipant);
            if (typeOfParticipantsShown == Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants)
            {
                menuItem_ViewAllParticipants.Checked = true;
            }
            else if (typeOfParticipantsShown ==
                     Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithInvalidData)
            {
                menuItem_ViewParticipantsWithInvalidData.Checked = true;
                preReset = true;
            }
            else if (typeOfParticipantsShown ==
                     Settings.ParticipantsFilter.TypeOfParticipantsShown.ParticipantsWithObstrtuctions)
            {
                menuItem_ViewParticipantsInRiskList.Checked = true;
                if (CurrSpirolaMode == SpirolaMode.OtherSingleModeEvaluationSelected)
                {
                    preReset = true;
                }
            }
            // The participant list is filtered before any reselection, so the lookup below and the
            // refresh both work on the new filtered list.
            _spirometryDBInfo.ConfigureParticipants(typeOfParticipantsShown, riskListParticpnatsFilter);
            if (preReset)
            {
                // The current participant is reselected by Id_Company, with null passed when there
                // is none. Returning here skips RefreshSpirola on this path.
                SelectParticipantById(CurrParticipantInfo == null ? null : CurrParticipantInfo.Id_Company);
                return;
            }
            RefreshSpirola(false);
        }

        //======================   Various Methods  ==============================

        public void RefreshSpirola(bool recalculateStatistics)
        {
            // This is the object the charts are told about. It stays null in modes that are
            // neither operator evaluation nor individual analysis.
            Object obj = null;
            // When statistics are recomputed, it happens before the charts are notified, so they
            // see the new values. The data-changed notice comes before AnalyseData.
            if (recalculateStatistics)
            {
                _spirometryDBInfo.OnSpirometryDataChanged();
                _spirometryDBInfo.DataStatistics.AnalyseData();
            }
            // Operator evaluation is tested first, so it picks the operator even if that mode also
            // carries the individual-analysis bits.
            if (CurrSpirolaMode == SpirolaMode.OtherSingleModeEvaluationSelected)
            {
                obj = CurrOperatorInfo;
            }
            else if ((CurrSpirolaMode & SpirolaMode.IsIndividualAnalysis_MASK) > 0)
            {
                obj = CurrParticipantInfo;
            }
            _chartsManager.NotifyAllChartsOnDataChanged(obj);
            // The current mode is passed back with triggerDataChanged set to true. That forces the
            // combo box to rebind and the participant's test table to be rebuilt even though the
            // mode and participant are unchanged.
            SetCurrSpirolaMode(CurrSpirolaMode, true);
        }

        // ==================  Spirola Evaluation Mode ===============================

        public void SetCurrSpirolaMode(SpirolaMode newSpirolaMode)
        {
            // The public entry point never forces a data change. Rebinding and repopulating then
            // happen only when the mode, participant or list have changed.
            SetCurrSpirolaMode(newSpirolaMode, false);
        }

        /// <summary>
        /// Each call runs these phases in order: store the mode, choose the grid and combo data
        /// sources and an index to select, update the labels and charts for the mode's group, apply
        /// the grid and splitter changes, apply the combo changes without firing its handler, and
        /// then refresh menus, the status bar and the charts panel.
        /// </summary>
        private void SetCurrSpirolaMode(SpirolaMode newSpirolaMode, bool triggerDataChanged)
        {
            // The previous mode is captured before the overwrite, because the individual branch
            // compares it with the current mode to decide whether the test table must be rebuilt.
            SpirolaMode prevSpirolaMode = CurrSpirolaMode;
            // Stays -1 when there is no current participant or it is not in the current
            // participant list.
            int indexOfCurrPartInPartInfosList = -1;
            // The new mode is stored before the SpirolaNotStarted check, so SpirolaNotStarted is recorded but
            // nothing else is updated.
            _spirolaMode = newSpirolaMode;
            if (_spirolaMode == SpirolaMode.SpirolaNotStarted)
            {
                return;
            }
            // Individual evaluation needs a current participant that is in the current list. If
            // there is none, the first entry (index 0) is selected, or -1 when the list is empty,
            // and the rest of this method is skipped on that path.
            if (_spirolaMode == SpirolaMode.IndividualEvaluationSelected)
            {
                if (_currParticipantInfo == null)
                {
                    indexOfCurrPartInPartInfosList = -1;
                }
                else
                {
                    indexOfCurrPartInPartInfosList = _spirometryDBInfo.FindIndOfParticipant(true,
                                                                                            _currParticipantInfo.
                                                                                                Id_Company);
                }
                if (indexOfCurrPartInPartInfosList < 0)
                {
                    if (_spirometryDBInfo.NumOfParticipants_Curr == 0)
                    {
                        SelectParticipantOrOperatorAt(-1, true);
                        return;
                    }
                    SelectParticipantOrOperatorAt(0, true);
                    return;
                }
            }
            // The handler is detached so that the DataSource and SelectedIndex assignments below
            // do not run comboBox_Participants_SelectedIndexChanged. It is attached again near the
            // end.
            comboBox_Participants.SuspendLayout();
            comboBox_Participants.SelectedIndexChanged -= comboBox_Participants_SelectedIndexChanged;
            // 1 hides the grid and 2 shows it; 0 leaves its visibility alone.
            int mustResizeSpirometryDataGridStateVariable = 0; //----  2->True, 1-> False, 0->Undecided
            // Set to 2 when the current participant's test table must be rebuilt before the grid
            // is bound.
            int selectedTestOrOperatorIndex = 0;
            // Both sources start as the ones already bound. Later branches replace them, and the
            // reference comparisons further down apply only the ones that changed.
            object spirometryDataGridViewDataSource = dataGridView_SpirometryData.DataSource;
            object comboBoxDataSource = comboBox_Participants.DataSource;
            // -1 means the combo box's selection is left as it is.
            int indexToSelect = -1;
            // Unless all individual-analysis bits are set, a visible grid is unbound and marked
            // for hiding.
            if ((CurrSpirolaMode & SpirolaMode.IsIndividualAnalysis_MASK) != SpirolaMode.IsIndividualAnalysis_MASK)
            {
                if (dataGridView_SpirometryData.Visible)
                {
                    spirometryDataGridViewDataSource = null;
                    mustResizeSpirometryDataGridStateVariable = 1;
                }
            }
            // With data loaded, the combo box lists operators for the quality-control chart and
            // participants otherwise. With no data loaded it is unbound.
            if ((CurrSpirolaMode & SpirolaMode.IsDataLoaded_MASK) == SpirolaMode.IsDataLoaded_MASK)
            {
                if ((CurrSpirolaMode == SpirolaMode.OtherSingleModeEvaluationSelected) &&
                    (Settings.CurrSettings.ChartOptions.CurrOtherSingleModeEvalChartType ==
                     Settings.EvaluationChartOptions.OtherSingleModeEvalChartTypes.QualityControlEvaluation))
                {
                    comboBoxDataSource = _spirometryDBInfo.OperatorInfosComboDataSource;
                }
                else
                {
                    // Setting DataSource to null first makes the later reference comparison see a
                    // change even when the same participant list object comes back. Without it, a
                    // changed list or a forced refresh would not rebind.
                    if (_spirometryDBInfo.ParticipantInfosListChanged || triggerDataChanged)
                    {
                        comboBox_Participants.DataSource = null;
                    }
                    comboBoxDataSource = _spirometryDBInfo.ParticipantInfosComboDataSource;
                }
            }
            else
            {
                comboBoxDataSource = null;
            }
            // The start screen and the load-operation modes turn the charts off and use only the
            // title labels and pictures.
            if ((CurrSpirolaMode == SpirolaMode.SpirolaStarted) ||
                ((CurrSpirolaMode & SpirolaMode.IsDataLoadOperation_MASK) == SpirolaMode.IsDataLoadOperation_MASK))
            {
                Settings.CurrSettings.ChartOptions.CurrChartsMode =
                    Settings.EvaluationChartOptions.ChartsMode.NoCharts;
                if (CurrSpirolaMode == SpirolaMode.SpirolaStarted)
                {
                    _spirolaFormLabelsAndPictures.Label_Title.Text = "SPIROLA";
                    _spirolaFormLabelsAndPictures.Label_SubText.Text =
                        "Spirometry Longitudinal Data Analysis";
                    // At start-up the title, subtitle and all three pictures are shown.
                    _spirolaFormLabelsAndPictures.ShowAllControls();
                }
                else if (CurrSpirolaMode == SpirolaMode.DataLoading)
                {
                    _spirolaFormLabelsAndPictures.ShowControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.Title_Label);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.Subtext_Label);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.LUNGS_PictureBox);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.CDC_PictureBox);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.NIOSH_PictureBox);
                    // While loading, the current participant and operator are cleared and all
                    // charts are reset to the no-data state, so nothing from the previous data set
                    // stays selected or drawn.
                    _spirolaFormLabelsAndPictures.Label_Title.Text = "Loading data ...";
                    _currParticipantInfo = null;
                    _currOperatorInfo = null;
                    //--- Reset all charts
                    _chartsManager.ResetAllChartsOnNoData();
                }
                else if (CurrSpirolaMode == SpirolaMode.DataFailedToLoad)
                {
                    // A failed load shows only the title, with this message.
                    _spirolaFormLabelsAndPictures.Label_Title.Text = "Wrong data format...";
                    _spirolaFormLabelsAndPictures.ShowControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.Title_Label);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.Subtext_Label);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.LUNGS_PictureBox);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.CDC_PictureBox);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.NIOSH_PictureBox);
                }
                else if (CurrSpirolaMode == SpirolaMode.DataSuccesfullyLoaded)
                {
                    _spirolaFormLabelsAndPictures.Label_Title.Text = "Data loaded successfully";
                    _spirolaFormLabelsAndPictures.Label_SubText.Text = "Please select options from the menu above";
                    _spirolaFormLabelsAndPictures.ShowControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.Title_Label);
                    _spirolaFormLabelsAndPictures.ShowControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.Subtext_Label);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.LUNGS_PictureBox);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.CDC_PictureBox);
                    _spirolaFormLabelsAndPictures.HideControl(
                        SpirolaFormLabelsAndPictures.ControlTypes.NIOSH_PictureBox);
                    // After a successful load the filter goes back to all participants, whatever
                    // filter was chosen before.
                    _spirometryDBInfo.ConfigureParticipants(
                        Settings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants);
                    indexToSelect = 0; //--- Although a notification is not ussually sent after setting the index of combo-box because the 
                    //          SelectedIndexChanged handler is not active, 
                    //          it is necessary to enabled panels on the status bar
                    //          and also, in case any of analysis modes have not been set yet, 
                    //          the RefreshSpirola will do nothing...
                }
            }
            else if ((CurrSpirolaMode & SpirolaMode.IsAnalyseDataOperation_MASK) ==
                     SpirolaMode.IsAnalyseDataOperation_MASK)
            {
                // The combo box's current index is remembered so that the operator is reselected
                // only when it differs from what is already shown.
                int selectedIndex = comboBox_Participants.SelectedIndex;
                if ((CurrSpirolaMode == SpirolaMode.OtherSingleModeEvaluationSelected) &&
                    (Settings.CurrSettings.ChartOptions.CurrOtherSingleModeEvalChartType ==
                     Settings.EvaluationChartOptions.OtherSingleModeEvalChartTypes.QualityControlEvaluation))
                {
                    // The first operator (index 0) is used when none is current. Its statistics
                    // are set before the operator charts are notified.
                    if (_currOperatorInfo == null)
                    {
                        _currOperatorInfo = _spirometryDBInfo.GetOperatorInfoAt(0);
                    }
                    OperatorInfo.CurrOperatorStatistics.SetOperatorInfo(CurrOperatorInfo, false);
                    _chartsManager.NotifyChartsOnDataChanged(CurrOperatorInfo, false,
                                                                 SpirolaChartsManager.ChartType.
                                                                     OperatorEvaluation);
                    if (CurrOperatorInfo.IndInOperatorsList != selectedIndex)
                    {
                        indexToSelect = CurrOperatorInfo.IndInOperatorsList;
                    }
                }
                else if (CurrSpirolaMode == SpirolaMode.IndividualEvaluationSelected)
                {
                    // Combo entries sit one place after the participant list index, so participant
                    // index 3 selects combo entry 4. A negative index falls back to entry 0.
                    indexToSelect = indexOfCurrPartInPartInfosList < 0 ? 0 : indexOfCurrPartInPartInfosList + 1;
                    // The participant statistics are set before the charts are notified and before
                    // ConfigureStatusBarPanels reads them at the end of this method.
                    ParticipantInfo.CurrParticipantStatistics.SetParticipantInfo(CurrParticipantInfo, true);
                    _chartsManager.NotifyChartsOnDataChanged(CurrParticipantInfo, false,
                                                                 SpirolaChartsManager.ChartType.
                                                                     IndividualEvaluation);
                    spirometryDataGridViewDataSource = SpirometryDBInfo.SpirometryDataTable;

                    // The test table is rebuilt only when the mode changed, the participant
                    // changed since the last call, or a data change was forced. A hidden grid is
                    // then marked to be shown.
                    if ((prevSpirolaMode != CurrSpirolaMode) || (CurrParticipantInfo != _prevParticipantInfo) ||
                        triggerDataChanged)
                    {
                        selectedTestOrOperatorIndex = 2;
                        if (!dataGridView_SpirometryData.Visible)
                        {
                            mustResizeSpirometryDataGridStateVariable = 2;
                        }
                    }
                }
                else if ((CurrSpirolaMode == SpirolaMode.GroupEvaluationSelected) ||
                         (CurrSpirolaMode == SpirolaMode.OtherSingleModeEvaluationSelected))
                {
                    // Group and other single-mode evaluations select combo entry 0.
                    indexToSelect = 0;
                }
                // Hidden only after the charts have their participant or operator: hiding the
                // labels can repaint the panel at once (Mono does), which draws the charts.
                _spirolaFormLabelsAndPictures.HideAllControls();
            }
            else if (CurrSpirolaMode == SpirolaMode.UnselectParticipant)
            {
                // Unselecting turns the charts off, clears the current participant and selects
                // combo entry 0.
                Settings.CurrSettings.ChartOptions.CurrChartsMode =
                    Settings.EvaluationChartOptions.ChartsMode.NoCharts;
                _currParticipantInfo = null;
                indexToSelect = 0;
            }
            // The grid block runs only if a table rebuild, a visibility change or a new data
            // source is pending.
            if ((selectedTestOrOperatorIndex > 0) || (mustResizeSpirometryDataGridStateVariable > 0) ||
                ((spirometryDataGridViewDataSource != dataGridView_SpirometryData.DataSource)))
            {
                // The container's full height is used as the splitter distance that pushes the
                // grid out of view, and as the limit when restoring it.
                int splitterDistance = splitContainer_Main.Height;
                dataGridView_SpirometryData.SuspendLayout();
                splitContainer_Main.SuspendLayout();
                if (selectedTestOrOperatorIndex == 1)
                {
                    SpirometryDBInfo.SpirometryDataTable.Rows.Clear();
                }
                else
                {
                    if ((selectedTestOrOperatorIndex == 2) && (CurrParticipantInfo != null))
                    {
                        // The table is filled before it is bound, so the columns set up below
                        // match its contents.
                        ParticipantInfo.PopulateParticipantTetsDataTable(CurrParticipantInfo);
                    }
                }
                //--- Set the data source...
                if (dataGridView_SpirometryData.DataSource != spirometryDataGridViewDataSource)
                {
                    // The grid is rebound only when the source object changed. Each time a
                    // non-null source is bound, every column is set to size to its cells and to
                    // not sort.
                    dataGridView_SpirometryData.DataSource = spirometryDataGridViewDataSource;
                    if (dataGridView_SpirometryData.DataSource != null)
                    {
                        foreach (DataGridViewColumn dataGridViewColumn in dataGridView_SpirometryData.Columns)
                        {
                            dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            dataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                    }
                }
                if (mustResizeSpirometryDataGridStateVariable == 1)
                {
                    // The splitter position is saved before the grid is hidden so that showing the
                    // grid again can restore it.
                    _currSplitDistOfSplitContainer = splitContainer_Main.SplitterDistance;
                    dataGridView_SpirometryData.Visible = false;
                    splitContainer_Main.SplitterDistance = splitterDistance;
                }
                else if (mustResizeSpirometryDataGridStateVariable == 2)
                {
                    // A saved distance at or beyond the current height would leave the grid with
                    // no room. For example, with a height of 600 a saved 600 becomes 500, while a
                    // saved 350 is kept.
                    splitContainer_Main.SplitterDistance = _currSplitDistOfSplitContainer >= splitterDistance
                                                               ? (splitterDistance - 100)
                                                               : _currSplitDistOfSplitContainer;
                    dataGridView_SpirometryData.Visible = true;
                }
                // Layout resumes in the reverse order of suspension: the container first, then the
                // grid.
                splitContainer_Main.ResumeLayout();
                dataGridView_SpirometryData.ResumeLayout();
            }
            // The combo box is touched only if its source changed or an index was requested.
            if ((comboBox_Participants.DataSource != comboBoxDataSource) || indexToSelect >= 0)
            {
                if (comboBox_Participants.DataSource != comboBoxDataSource)
                {
                    // Passing a null source unbinds the combo box.
                    comboBox_Participants.DataSource = comboBoxDataSource;
                    // The binding of a list is kept per list object (Mono keeps its old position
                    // when the same list comes back with fewer items), so it is brought up to date
                    // before an index is selected.
                    if (comboBoxDataSource != null)
                        ((CurrencyManager)comboBox_Participants.BindingContext[comboBoxDataSource]).Refresh();
                }
                if (indexToSelect >= 0)
                {
                    // The handler is detached at this point, so this selection does not run
                    // comboBox_Participants_SelectedIndexChanged.
                    comboBox_Participants.SelectedIndex = indexToSelect;
                }
            }
            comboBox_Participants.SelectedIndexChanged += comboBox_Participants_SelectedIndexChanged;
            comboBox_Participants.ResumeLayout();
            // Cleared after the rebinding, so the next call does not unbind the participant list
            // again unless the list changes.
            _spirometryDBInfo.ParticipantInfosListChanged = false;
            //--- Change Spirola mode if ncessary
            if (CurrSpirolaMode == SpirolaMode.DataSuccesfullyLoaded)
            {
                // DataSuccesfullyLoaded lasts only one call. After its screen is set up, the mode
                // becomes UnselectParticipant, and that is the mode the status bar and menus see
                // below.
                _spirolaMode = SpirolaMode.UnselectParticipant;
            }
            // These values are kept for the next call, which compares the current participant with
            // the previous one to decide whether to rebuild the test table.
            _prevParticipantInfo = CurrParticipantInfo;
            _prevOperatorInfo = CurrOperatorInfo;
            // Tooltips, menus, the status bar and the charts panel are handled last, after the
            // mode, the selection and the statistics have their final values.
            HideTooltips();
            _chartsManager.HideTooltipsAndContextMenuStrip();
            ConfigureMenuItemStates();
            ConfigureStatusBarPanels();
            RefreshSpirolaChartsPanel(triggerDataChanged);
        }

        #endregion
    }

    #endregion SpirolaForm class
}
