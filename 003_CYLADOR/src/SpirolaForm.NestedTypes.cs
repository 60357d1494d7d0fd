using System;
using System.Windows.Forms;
using System.Drawing;
using Base_Lib;
using Base_Lib.Charts;

using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;

namespace CYLADOR
{
    public partial class SpirolaForm : Base_Lib.UserControls.FormBase, SPIROLA_Lib.Intervention.Forms.IntervPlanQuestFormsOptionsOwner
    {
        /// <summary>
        /// Custom SpirolaChartsManager class, derived from the generic ChartsManager class that provides
        /// the core characteristics for the SPIROLA charts manager.
        /// </summary>
        public partial class SpirolaChartsManager : ChartsManager
        {
            protected override void CreateCharts()
            {
                // Note: if a custom NotifyChartsOnDataChanged method is created, make sure that implementation 
                // is consistent with the signature of the "charts_All" array and the indices of its elements.
                int totalNumOfCharts = 0;
                // _charts_All is sized for every slot of the three arrays, so it holds trailing
                // nulls whenever an enum value maps to no chart. Those are the None values, which
                // fall through the if-chains below.
                _charts_All = new ChartBase[_individualEvalCharts.Length + _groupEvalCharts.Length + _otherSingleModeCharts.Length];

                // Quality control evaluation chart is displayed in single-chart mode only. Thus, it is created first
                // and added to the list of all charts first.
                ChartBase chart = new Charts.QualityControlEvaluationChart(this, _spirometryDBInfo);
                // Index 0 of _otherSingleModeCharts is the slot that NotifyChartsOnDataChanged
                // reads for ChartType.OperatorEvaluation. The quality control chart therefore
                // always comes first in _charts_All.
                _otherSingleModeCharts[0] = chart;
                _charts_All[totalNumOfCharts] = chart;
                totalNumOfCharts++;

                // Pass 0 fills the individual charts and pass 1 fills the group charts.
                // _charts_All ends up ordered as quality control, then individual, then group.
                for (int typeOfCharts = 0; typeOfCharts < 2; typeOfCharts++)
                {
                    ChartBase[] currChartsArray_2;
                    Array currChartsEnumArray;

                    if (typeOfCharts == 0)
                    {
                        currChartsArray_2 = _individualEvalCharts;
                        currChartsEnumArray = Enum.GetValues(typeof(Settings.EvaluationChartOptions.IndividualEvalChartTypes));
                    }
                    else
                    {
                        currChartsArray_2 = _groupEvalCharts;
                        currChartsEnumArray = Enum.GetValues(typeof(Settings.EvaluationChartOptions.GroupEvalChartTypes));
                    }

                    // The per-mode index only advances when a chart is created. Each chart
                    // therefore sits at its enum value's position only while the non-chart enum
                    // values, such as None, come after the chart ones.
                    int numOfCharts_2 = 0;

                    // Enum.GetValues returns the values sorted by their underlying number, not in
                    // declaration order.
                    foreach (object currChartType in currChartsEnumArray)
                    {
                        chart = null;
                        if (typeOfCharts == 0)
                        {
                            Settings.EvaluationChartOptions.IndividualEvalChartTypes currInduvidualEvalSettingsChartType = (Settings.EvaluationChartOptions.IndividualEvalChartTypes)currChartType;

                            if (currInduvidualEvalSettingsChartType == Settings.EvaluationChartOptions.IndividualEvalChartTypes.FEV1)
                                chart = new Charts.IndividualFEV1_Chart(this, _spirometryDBInfo);
                            else if (currInduvidualEvalSettingsChartType == Settings.EvaluationChartOptions.IndividualEvalChartTypes.FVC)
                                chart = new Charts.IndividualFVC_Chart(this, _spirometryDBInfo);
                            else if (currInduvidualEvalSettingsChartType == Settings.EvaluationChartOptions.IndividualEvalChartTypes.PercentPrediced)
                                chart = new Charts.IndividualPercentPredictedChart(this, _spirometryDBInfo);
                            else if (currInduvidualEvalSettingsChartType == Settings.EvaluationChartOptions.IndividualEvalChartTypes.Reports)
                                chart = new Charts.IndividualReports_Chart(this, _chartsPanel, _spirometryDBInfo);
                        }
                        else
                        {
                            Settings.EvaluationChartOptions.GroupEvalChartTypes currGroupeEvalSettingsChartType = (Settings.EvaluationChartOptions.GroupEvalChartTypes)currChartType;

                            if (currGroupeEvalSettingsChartType == Settings.EvaluationChartOptions.GroupEvalChartTypes.FEV1_Means)
                                chart = new Charts.GroupFEV1MeansChart(this, _spirometryDBInfo);
                            else if (currGroupeEvalSettingsChartType == Settings.EvaluationChartOptions.GroupEvalChartTypes.FVC_Means)
                                chart = new Charts.GroupFVCMeansChart(this, _spirometryDBInfo);
                            else if (currGroupeEvalSettingsChartType == Settings.EvaluationChartOptions.GroupEvalChartTypes.WithinPersonVariation)
                                chart = new Charts.GroupWithinPersonVariationChart(this, _spirometryDBInfo);
                            else if (currGroupeEvalSettingsChartType == Settings.EvaluationChartOptions.GroupEvalChartTypes.WithinPersonVariationFVC)
                                chart = new Charts.GroupWithinPersonVariationChartFVC(this, _spirometryDBInfo);
                        }

                        if (chart != null)
                        {
                            // InitializeDisplayedChartsList casts the entry at index 3 of
                            // _individualEvalCharts to SpirolaReportChart. The Reports chart must
                            // therefore be the fourth one created here.
                            currChartsArray_2[numOfCharts_2++] = chart;
                            _charts_All[totalNumOfCharts] = chart;
                            totalNumOfCharts++;
                        }
                    }
                }
            }

            /// <summary>
            /// (See comments of ChartsManager.InitializeDisplayedChartsList)
            /// </summary>
            public override void InitializeDisplayedChartsList()
            {
                // A value of 0 leaves _charts_Displayed and _charts_Printed exactly as they were.
                _numberOfDisplayedCharts = Settings.CurrSettings.ChartOptions.NumOfEvalChartsToShow;

                // if no charts need to be visible, return right away
                if (_numberOfDisplayedCharts == 0)
                    return;

                ChartBase singleChart = null;
                ChartBase[] currModeCharts = null;
                Charts.SpirolaReportChart reportsChart = null;
                bool currSingleChartOnlyMode = false;

                if (Settings.CurrSettings.ChartOptions.CurrChartsMode == Settings.EvaluationChartOptions.ChartsMode.IndividualEvalCharts)
                {
                    currModeCharts = _individualEvalCharts;

                    // if the current charts mode consists only of displaying a single chart
                    if (Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode != Settings.EvaluationChartOptions.IndividualEvalChartTypes.None)
                    {
                        // The selected enum value is used directly as an array index. This only
                        // works because CreateCharts stores the charts in enum order.
                        singleChart = currModeCharts[(int)Settings.CurrSettings.ChartOptions.IndividualEvalChartTypeInSingleChartMode];
                        currSingleChartOnlyMode = true;
                    }

                    // if there is a IndividualReportsChart among the evaluation chart, check if the chart can be shown at all. 
                    // if it can, it shuold not be added to the list of regually displayed charts (because in this evaluation mode 
                    // it should not be displayed together with the other two charts), but it should always be added to the list
                    // of "printed" charts (because it can and should be printed depsite the fact that for this evaluation
                    // mode it is never visible). If the chart can't be shown at all, it should not be either shown or printed
                    reportsChart = (Charts.SpirolaReportChart)currModeCharts[3];

                    if (!reportsChart.ChartShouldBeVisible)
                        reportsChart = null;
                }
                else if (Settings.CurrSettings.ChartOptions.CurrChartsMode == Settings.EvaluationChartOptions.ChartsMode.GroupEvalCharts)
                {
                    currModeCharts = _groupEvalCharts;

                    // if the current charts mode consists only of displaying a single chart
                    if (Settings.CurrSettings.ChartOptions.GroupEvalChartTypeInSingleChartMode != Settings.EvaluationChartOptions.GroupEvalChartTypes.None)
                    {
                        singleChart = currModeCharts[(int)Settings.CurrSettings.ChartOptions.GroupEvalChartTypeInSingleChartMode];
                        currSingleChartOnlyMode = true;
                    }
                }
                else if (Settings.CurrSettings.ChartOptions.CurrChartsMode == Settings.EvaluationChartOptions.ChartsMode.OtherSingleModeEvalCharts)
                {
                    currModeCharts = _otherSingleModeCharts;

                    // if the current charts mode consists only of displaying a single chart
                    singleChart = currModeCharts[(int)Settings.CurrSettings.ChartOptions.CurrOtherSingleModeEvalChartType];
                    currSingleChartOnlyMode = true;
                }

                // In single-chart mode only slot 0 of each list is written, so any later slots
                // keep entries left over from an earlier mode.
                if (currSingleChartOnlyMode)
                {
                    _charts_Displayed[0] = singleChart;
                    _charts_Printed[0] = singleChart;
                    return;
                }

                int numOfCharts_1 = 0;
                int numOfCharts_2 = 0;

                // The reports chart goes first in the printed list, even though in individual mode
                // it is never added to the displayed list by this branch.
                if (reportsChart != null)
                {
                    _charts_Printed[numOfCharts_2] = reportsChart;
                    numOfCharts_2++;
                }

                for (int i = 0; i < currModeCharts.Length; i++)
                {
                    singleChart = currModeCharts[i];

                    // Displayed and printed counts drift apart when the reports chart is skipped.
                    // Example: FEV1 and FVC visible and reports allowed gives displayed = 2 and
                    // printed = 3 (reports, FEV1, FVC).
                    if (singleChart.ChartShouldBeVisible)
                    {
                        _charts_Displayed[numOfCharts_1] = singleChart;
                        numOfCharts_1++;

                        // This stops the reports chart, which was already placed at printed slot
                        // 0, from being added a second time.
                        if (singleChart != reportsChart)
                        {
                            _charts_Printed[numOfCharts_2] = singleChart;
                            numOfCharts_2++;
                        }
                    }
                }
            }

            /// <summary>
            /// Every mode is refreshed on each data change, not just the active one, so switching
            /// modes later shows current data.
            /// </summary>
            public void NotifyAllChartsOnDataChanged(object chartStateObject)
            {
                // need to determine here the state objects for individual and other evaluations, based on the passed argument. 
                // Basically, the function receives the state objects for the active evaluation charts mode, so if it is, e.g.,
                // individual evaluation mode, the function will get 'particpant state object' as the argument. If the current
                // mode is a group evaluation, null will be passed. 
                // However, we want to notify, on a change event, all the chart modes. Since we use two potential data state objects:
                // participant info state object, and operator info state object, we need to determine the state object for each
                // evaluation mode from the code below:

                ParticipantInfo participantInfoChartStateObject = chartStateObject as ParticipantInfo;
                // A participant argument goes only to the individual charts and an operator
                // argument only to the quality control chart. The mode that receives nothing gets
                // null.
                OperatorInfo operatorInfoChartStateObject = null;

                if (chartStateObject != null)
                {
                    participantInfoChartStateObject = chartStateObject as ParticipantInfo;

                    if(participantInfoChartStateObject == null)
                        operatorInfoChartStateObject = chartStateObject as OperatorInfo;
                }
                
                NotifyChartsOnDataChanged(participantInfoChartStateObject, true, SpirolaChartsManager.ChartType.IndividualEvaluation);
                // Group charts take no state object, so they always receive null.
                NotifyChartsOnDataChanged(null, true, SpirolaChartsManager.ChartType.GroupEvaluation);
                NotifyChartsOnDataChanged(operatorInfoChartStateObject, true, SpirolaChartsManager.ChartType.OperatorEvaluation);
            }

            public void NotifyChartsOnDataChanged(object chartStateObject, bool triggerChartDataChanged_Allways, ChartType chartType)
            {
                // Note: the current functionallity assumes that _otherSingleModeCharts contains exactly one item (chart).
                // If this is no longet assumed, the code below will need to be modified.

                ChartBase[] chartsArray;

                if (chartType == ChartType.IndividualEvaluation)
                    chartsArray = _individualEvalCharts;
                else if (chartType == ChartType.OperatorEvaluation)
                {
                    // A fresh one-element array wraps the single quality control chart, so the
                    // ChartBase[] overload can be reused.
                    chartsArray = new ChartBase[1];
                    chartsArray[0] = _otherSingleModeCharts[0];
                }
                else
                    chartsArray = _groupEvalCharts;

                NotifyChartsOnDataChanged(chartStateObject, triggerChartDataChanged_Allways, chartsArray);
            }


            /// <summary>
            /// (See comments of ChartsManager.OnPanel_Main_MouseClick)
            /// </summary>
            public override void OnPanel_Main_MouseClick(object sender, MouseEventArgs e)
            {
                base.OnPanel_Main_MouseClick(sender, e);
            }

            public enum ChartType
            {
                IndividualEvaluation,
                GroupEvaluation,
                OperatorEvaluation
            }
        }


        // class that handles the (left-right and header-subtext) LABELS, and the CDC and NIOSH PICTURES.
        protected sealed class SpirolaFormLabelsAndPictures
        {
            // This class groups the separate controls that appear on the side panel of the form into one class
            // that contains the two labels and three pictures, and handles their placement within the containing
            // panel. When the mode of the form changes (e.g. first time a spirometry data is loaded, or when the
            // user click the printing, or communicating with device buttons), the Visibility proprty of one or
            // more of the controls changes accordingly. This class adjusts the position of the remaining controls
            // for best appearance.
            // 
            // Code Notes:
            // 1. Although the five variables that hold the info about the controls are defines as instances of subclasses
            //    of ControlInfo, the RedrawControls method treates them as generic controls, and uses only the functions
            //    of generix Control class. The subclasses are defined only for the purpose of constructing their generic
            //    "Control" property.
            // 2. The labels and pictures are grouped into two general types: CenteredControl and AnchorableControl.
            //    A CenteredControl is horizontally centered in its container and stacked below the previous centered
            //    control, whereas an AnchorableControl may be placed at any of the the four corners of its container.
            //    The two labels and the LUNGS picture are centered controls, while the CDC and NIOSH pictures are
            //    anchored. The RedrawControls method contains a two-stage loop (for x = 1 down to 0): the first stage
            //    measures the space taken by the controls, the second stage places them.
            public enum ControlTypes
            {
                Title_Label,
                Subtext_Label,
                LUNGS_PictureBox,
                CDC_PictureBox,
                NIOSH_PictureBox
            }

            private abstract class ControlInfo
            {
                protected SpirolaFormLabelsAndPictures _spirolaFormLabelsAndPictures;
                protected Control _control;

                public abstract bool IsCenteredControl { get; }

                public ControlInfo(SpirolaFormLabelsAndPictures spirolaFormLabelsAndPictures, Control control)
                {
                    _spirolaFormLabelsAndPictures = spirolaFormLabelsAndPictures;
                    _control = control;
                }

                /// <summary>
                /// _numOfVisibleControls only changes when Visible actually flips. Repeated show or
                /// hide calls therefore cannot push the count out of the range 0 to 5.
                /// </summary>
                public void ShowHideControl(bool showControl)
                {
                    if (showControl)
                    {
                        if (!_control.Visible)
                        {
                            _control.Visible = true;
                            _spirolaFormLabelsAndPictures._numOfVisibleControls++;
                        }
                    }
                    else
                    {
                        if (_control.Visible)
                        {
                            _control.Visible = false;
                            _spirolaFormLabelsAndPictures._numOfVisibleControls--;
                        }
                    }
                }
                public Control Control { get { return _control; } }
            }

            private class CenteredControlInfo : ControlInfo
            {
                protected int _vertDistanceFromPrevControl;

                public CenteredControlInfo(SpirolaFormLabelsAndPictures spirolaFormLabelsAndPictures, Control control, int vertDistanceFromPrevControl)
                    : base(spirolaFormLabelsAndPictures, control)
                {
                    _vertDistanceFromPrevControl = vertDistanceFromPrevControl;
                }

                public override bool IsCenteredControl { get { return true; } }

                public int VertDistanceFromPrevControl { get { return _vertDistanceFromPrevControl; } }
            }

            private class AnchoredControlInfo : ControlInfo
            {
                public enum ControlsAnchorType
                {
                    TopLeft,
                    TopRight,
                    BottomLeft,
                    BottomRight
                }

                protected int _distanceFromPanelsBorders;
                protected ControlsAnchorType _anchorType;

                public AnchoredControlInfo(SpirolaFormLabelsAndPictures spirolaFormLabelsAndPictures, Control control, 
                                            ControlsAnchorType anchorType, int distanceFromPanelsBorders)
                    : base(spirolaFormLabelsAndPictures, control)
                {
                    _anchorType = anchorType;
                    _distanceFromPanelsBorders = distanceFromPanelsBorders;
                }

                public override bool IsCenteredControl { get { return false; } }

                public int DistanceFromPanelsBorders { get { return _distanceFromPanelsBorders; } }
                public ControlsAnchorType AnchorType { get { return _anchorType; } }
            }

            private const int _numOfControls = 5;

            private Panel _containgPanel;

            private ControlInfo _label_Title_ControlInfo;
            private ControlInfo _label_SubText_ControlInfo;
            private ControlInfo _pictureBox_LUNGS_ControlInfo;
            private ControlInfo _pictureBox_CDC_ControlInfo;
            private ControlInfo _pictureBox_NIOSH_ControlInfo;

            /// <summary>
            /// This starts at 5 to match controls assumed to be visible before ShowAllControls
            /// runs. If a control was initially hidden, the count ends up off by one for each such
            /// control.
            /// </summary>
            private int _numOfVisibleControls = _numOfControls;
            /// <summary>
            /// Slots are indexed by ControlTypes. Their order sets the top-to-bottom stacking order
            /// of the centered controls in RedrawControls.
            /// </summary>
            private ControlInfo[] _controlInfos = new ControlInfo[_numOfControls];

            public SpirolaFormLabelsAndPictures(Panel containingPanel, 
                                                Label label_Title, Label label_SubText, 
                                                PictureBox pictureBox_LUNGS, PictureBox pictureBox_CDC, PictureBox pictureBox_NIOSH)
            {
                _containgPanel = containingPanel;

                // The third argument is the vertical gap above the control. The title's 0 has no
                // effect because the first visible centered control never adds a gap.
                _label_Title_ControlInfo = new CenteredControlInfo(this, label_Title, 0);
                _controlInfos[(int)ControlTypes.Title_Label] = _label_Title_ControlInfo;
                _label_SubText_ControlInfo = new CenteredControlInfo(this, label_SubText, 10);
                _controlInfos[(int)ControlTypes.Subtext_Label] = _label_SubText_ControlInfo;

                _pictureBox_LUNGS_ControlInfo = new CenteredControlInfo(this, pictureBox_LUNGS, 20);
                _controlInfos[(int)ControlTypes.LUNGS_PictureBox] = _pictureBox_LUNGS_ControlInfo;
                // The CDC picture is anchored 5 px from the bottom-right corner and NIOSH 5 px
                // from the bottom-left.
                _pictureBox_CDC_ControlInfo = new AnchoredControlInfo(this, pictureBox_CDC, AnchoredControlInfo.ControlsAnchorType.BottomRight, 5);
                _controlInfos[(int)ControlTypes.CDC_PictureBox] = _pictureBox_CDC_ControlInfo;
                _pictureBox_NIOSH_ControlInfo = new AnchoredControlInfo(this, pictureBox_NIOSH, AnchoredControlInfo.ControlsAnchorType.BottomLeft, 5);
                _controlInfos[(int)ControlTypes.NIOSH_PictureBox] = _pictureBox_NIOSH_ControlInfo;

                ShowAllControls();
            }

            /// <summary>
            /// Call this after changing visibility or the panel size. Hiding a control alone does
            /// not reposition the others.
            /// </summary>
            public void RedrawControls()
            {
                // If we have no visible controls, just return
                if (_numOfVisibleControls == 0)
                    return;

                int labelUsedSpaceMeasure = 0;
                int picturesUsedSpaceMeasure = 0;
                // This starts at the panel height and is lowered to the top edge of the highest
                // bottom-anchored picture.
                int imagesClusterBottomMeasure = _containgPanel.Height;

                // The code in the loop below implements the main point of this class. It contains two stages, and the 
                // conditionals inside the loop air fairly complex. The main point to understand is the distinction
                // between the CenteredControl and AnchorableControl.
                //
                // Technically, in the first stage (iteration with x = 1), we only measure the heights of the CenteredControls,
                // by simulating a loop that places one after the other, separated by their vertical offsets.
                // This "virtual" loop is really executed in the second stage of the iteration, when "x = 0". During the
                // first stage of the iteration we also measure the space taken by the AnchorableControls at the top and
                // bottom of the panel (picturesUsedSpaceMeasure and imagesClusterBottomMeasure). During the second stage
                // all visible controls are placed.
                for (int x = 1; x >= 0; x--)
                {
                    Control prevProcessedControl = null;      // references to the previously processed (drawn) centered control

                    if (x != 1)
                    {
                        // Pass 0 adds a 10 px margin between the centered block and the anchored
                        // pictures, above and below.
                        picturesUsedSpaceMeasure += 10;
                        imagesClusterBottomMeasure -= 10;
                    }

                    for (int i = 0; i < _numOfControls; i++)
                    {
                        ControlInfo controlInfo = _controlInfos[i];
                        Control control = controlInfo.Control;

                        // if the current control is not visible, continue to the next one
                        if (!control.Visible)
                            continue;

                        // the CenteredControlInfo and the AnchoredControlInfo references will refer to the 
                        // CenteredControl and AnchorableControl of the current object, respectively. Only one of these two
                        // references is used for any given cntrol (object), based on the subclass of the current ControlInfo instance.
                        CenteredControlInfo centeredControlInfo = null;
                        AnchoredControlInfo anchorableControlInfo = null;

                        if (controlInfo.IsCenteredControl)
                            centeredControlInfo = (CenteredControlInfo)controlInfo;
                        else
                            anchorableControlInfo = (AnchoredControlInfo)controlInfo;

                        if (x == 1)
                        {
                            if (centeredControlInfo != null)
                            {
                                if (prevProcessedControl != null)
                                    labelUsedSpaceMeasure += centeredControlInfo.VertDistanceFromPrevControl;
                                // Worked example with all three centered controls: title 30 + 10 +
                                // subtitle 20 + 20 + lungs 100 gives 180 px.
                                labelUsedSpaceMeasure += controlInfo.Control.Height;
                            }
                            else
                            {
                                int picturesBottomMeasure;

                                if(anchorableControlInfo.AnchorType == AnchoredControlInfo.ControlsAnchorType.TopLeft ||
                                   anchorableControlInfo.AnchorType == AnchoredControlInfo.ControlsAnchorType.TopRight)
                                {
                                    picturesBottomMeasure = anchorableControlInfo.DistanceFromPanelsBorders + controlInfo.Control.Height;
                                    if(picturesBottomMeasure > picturesUsedSpaceMeasure)
                                        picturesUsedSpaceMeasure = picturesBottomMeasure;
                                }
                                else
                                {
                                    picturesBottomMeasure = _containgPanel.Height - anchorableControlInfo.DistanceFromPanelsBorders - controlInfo.Control.Height;
                                    if (picturesBottomMeasure < imagesClusterBottomMeasure)
                                        imagesClusterBottomMeasure = picturesBottomMeasure;
                                }
                            }
                        }
                        else
                        {
                            int ctrlNewPosX, ctrlNewPosY;
                            if (centeredControlInfo != null)
                            {
                                ctrlNewPosX = (_containgPanel.Width - control.Width) >> 1;
                                if (prevProcessedControl == null)
                                    ctrlNewPosY = (picturesUsedSpaceMeasure + (imagesClusterBottomMeasure - picturesUsedSpaceMeasure - labelUsedSpaceMeasure)) >> 1;
                                else
                                    ctrlNewPosY = prevProcessedControl.Bottom + centeredControlInfo.VertDistanceFromPrevControl;
                            }
                            else
                            {
                                if (anchorableControlInfo.AnchorType == AnchoredControlInfo.ControlsAnchorType.TopLeft ||
                                    anchorableControlInfo.AnchorType == AnchoredControlInfo.ControlsAnchorType.BottomLeft)
                                {
                                    ctrlNewPosX = anchorableControlInfo.DistanceFromPanelsBorders;
                                }
                                else
                                {
                                    ctrlNewPosX = _containgPanel.Width - anchorableControlInfo.DistanceFromPanelsBorders - control.Width;
                                }

                                if (anchorableControlInfo.AnchorType == AnchoredControlInfo.ControlsAnchorType.TopLeft ||
                                    anchorableControlInfo.AnchorType == AnchoredControlInfo.ControlsAnchorType.TopRight)
                                {
                                    ctrlNewPosY = anchorableControlInfo.DistanceFromPanelsBorders;
                                }
                                else
                                {
                                    ctrlNewPosY = _containgPanel.Height - anchorableControlInfo.DistanceFromPanelsBorders - control.Height;
                                }
                            }

                            Point ctrlCurrPos = control.Location;
                            // Location is only assigned when it changes, which avoids needless
                            // relayout and repainting.
                            if (ctrlCurrPos.X != ctrlNewPosX || control.Location.Y != ctrlNewPosY)
                                control.Location = new System.Drawing.Point(ctrlNewPosX, ctrlNewPosY);
                        }

                        // Only centered controls chain their Y positions. Anchored ones are placed
                        // independently and do not break the stack.
                        if (centeredControlInfo != null)
                            prevProcessedControl = controlInfo.Control;
                    }
                }
            }

            public void HideAllControls()
            {
                ShowHideAllControls(false);
            }

            public void ShowAllControls()
            {
                ShowHideAllControls(true);
            }

            protected void ShowHideAllControls(bool showControls)
            {
                // This iterates all five types, so every ControlTypes value must have a matching
                // slot in _controlInfos.
                Array controlTypes = Enum.GetValues(typeof(ControlTypes));

                foreach (ControlTypes controlType in controlTypes)
                {
                    if (showControls)
                        ShowControl(controlType);
                    else
                        HideControl(controlType);
                }
            }

            public void HideControl(ControlTypes controlType)
            {
                _controlInfos[(int)controlType].ShowHideControl(false);
            }

            public void ShowControl(ControlTypes controlType)
            {
                _controlInfos[(int)controlType].ShowHideControl(true);
            }

            public Panel ContaingPanel { get { return _containgPanel; } }

            public Label Label_Title { get { return (Label)_label_Title_ControlInfo.Control; } }
            public Label Label_SubText { get { return (Label)_label_SubText_ControlInfo.Control; } }
            public PictureBox PictureBox_LUNGS_ControlInfo { get { return (PictureBox)_pictureBox_LUNGS_ControlInfo.Control; } }
            public PictureBox PictureBox_CDC { get { return (PictureBox)_pictureBox_CDC_ControlInfo.Control; } }
            public PictureBox PictureBox_NIOSH { get { return (PictureBox)_pictureBox_NIOSH_ControlInfo.Control; } }
        }

        protected delegate bool FindIfNewPartDataShouldBeLoadedDelegate(string participantIdToLoad, bool promptIfPartShouldBeLoaded);

        protected delegate void LoadNewParticipantData();

        [Flags]
        public enum SpirolaMode : uint
        {
            IsDataLoadOperation_MASK = 0x80000000,
            IsAnalyseDataOperation_MASK = 0x40000000,
            IsDataLoaded_MASK = 0x20000000,
            IsIndividualAnalysis_MASK = 0x10000000,

            SpirolaNotStarted = 0,
            SpirolaStarted = 1,
            DataLoading = IsDataLoadOperation_MASK | 2,
            DataFailedToLoad = IsDataLoadOperation_MASK | 3,
            DataSuccesfullyLoaded = IsDataLoadOperation_MASK | IsDataLoaded_MASK | 4,
            IndividualEvaluationSelected = IsAnalyseDataOperation_MASK | IsDataLoaded_MASK | IsIndividualAnalysis_MASK | 5,
            GroupEvaluationSelected = IsAnalyseDataOperation_MASK | IsDataLoaded_MASK | 6,
            OtherSingleModeEvaluationSelected = IsAnalyseDataOperation_MASK | IsDataLoaded_MASK | 7,
            UnselectParticipant = IsDataLoaded_MASK | 8
        }

        protected enum WorkerThreadOperType
        {
            NoOper,
            LoadingSpirometryData,
            Printing
        }
    }
}
