/*
 * Draws one participant's spirometry summary report: a title row, the ID and demographic rows, the
 * analysis results, and then interpretation bullets. Every instance override and public entry
 * point ends in the one protected static DrawSummaryReport. That method either draws through a
 * graphics object it is given (print) or creates its own from the report panel (screen). The text
 * comes from the participant statistics, from regression results, and from bits of the
 * participant's Obstructions flags. A running Y coordinate lays out each block in turn, and at the
 * end the panel's auto-scroll size is grown to fit what was drawn.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using CYLADOR;
using CYLADOR.Library;
using Base_Lib.Styles;

using CYLADOR.SpirometryData;
using CYLADOR.SpirolaSettings;
using Base_Lib;
using Base_Lib.Charts;
using Base_Lib.Drawing;
using Base_Lib.Printing;
using Obstructions = CYLADOR.SpirometryData.ParticipantInfo.ParticipantObstructions;

namespace CYLADOR.Charts
{

    /// 
    /// class IndividualReports_Chart, inherits from SpirolaReportChart
    /// 
    public class IndividualReports_Chart : SpirolaReportChart
    {
        /// 
        /// ctor
        /// 
        public IndividualReports_Chart(ChartsManager chartsManager, Panel reportPanelContainerPanel, SpirometryDBInfo spirometryDBInfo)
            : base(chartsManager, reportPanelContainerPanel, spirometryDBInfo)
        { }

        /// 
        /// ToString
        /// 
        public override String ToString()
        {
            return "Reports";
        }

        /// 
        /// Returns whether or not this chart should be shown
        /// 
        public override bool ChartShouldBeVisible
        {
            // Visibility is read from the current chart options, using the Reports member of the
            // individual evaluation chart types.
            get
            { return SpirolaSettings.Settings.CurrSettings.ChartOptions.IndividualEvalChartShouldBeShown(
                SpirolaSettings.Settings.EvaluationChartOptions.IndividualEvalChartTypes.Reports); }
        }

        public override object ReportDataSourcse
        {
            // Returns the same current participant statistics object that both drawing overrides
            // pass to DrawSummaryReport.
            get { return ParticipantInfo.CurrParticipantStatistics; }
        }

        protected override void DrawReport(bool isInPrintMode, NorvovikGraphics reportGraphics, float leftMostX_OnPanel, float topMostY_OnPanel, float rightMostX_OnPanel)
        {
            // In print mode no panel is passed, so the core method draws only through
            // reportGraphics and leaves the panel's scroll size alone. On screen the panel is
            // passed as well, and its scroll size is updated.
            DrawSummaryReport(isInPrintMode, ParticipantInfo.CurrParticipantStatistics, _reportChartFonts, isInPrintMode ? null : _reportPanel, reportGraphics,
                leftMostX_OnPanel, topMostY_OnPanel, rightMostX_OnPanel);
        }

        protected override void DrawChart_Virtual(NorvovikGraphics graphics)
        {
            // On-screen path: the report is drawn into the report panel, inset by the chart
            // rectangle's left and top padding. The right limit is the panel width minus the right
            // padding, so the text wraps to the visible panel width.
            DrawSummaryReport(ParticipantInfo.CurrParticipantStatistics, _reportChartFonts, _reportPanel,
                _chartBoundingRect.Padding_Left,
                _chartBoundingRect.Padding_Top,
                _reportPanel.Width - _chartBoundingRect.Padding_Right
                );
        }

        /// 
        /// sets whether or not the chart data changed
        /// 
        public override bool ChartDataChanged
        {
            set
            {
                // The base setter stores the flag. The getter read on the next line is the base
                // one, because this override defines only a setter.
                base.ChartDataChanged = value;
                if (ChartDataChanged == true)
                {   // rebuild...
                    // Resets the scrollable area to the panel's own size before a rebuild. The
                    // next draw can then enlarge it again (near the end of DrawSummaryReport) if
                    // the content turns out larger than the panel.
                    _reportPanel.AutoScrollMinSize = new Size(ReportPanel.Width, ReportPanel.Height);
                }
            }
        }
        
        /// 
        /// called when the report is shown on the graphics, rather than on the panel.
        /// 
        public static void DrawSummaryReport_OnPrint(ParticipantInfo.ParticipantInfoStatistics participantInfoStatistics,
            ReportChart.ReportChartFonts reportChartFonts,
            NorvovikGraphics summaryReportGraphics, float leftMostX_OnPanel, 
            float topMostY_OnPanel, float rightMostX_OnPanel)
        {
            // Print entry point: print mode is on and no panel is passed, so everything is drawn
            // on the caller's graphics. The caller keeps ownership, and this code does not dispose
            // it.
            DrawSummaryReport(true, participantInfoStatistics, reportChartFonts, null, summaryReportGraphics, 
                leftMostX_OnPanel, topMostY_OnPanel, rightMostX_OnPanel);
        }

        /// 
        /// Used to build a summary report on a panel
        /// 
        public static void DrawSummaryReport(ParticipantInfo.ParticipantInfoStatistics participantInfoStatistics,
            ReportChart.ReportChartFonts reportChartFonts,
            Panel summaryReportPanel,
            float leftMostX_OnPanel, float topMostY_OnPanel, float rightMostX_OnPanel
            )
        {
            // Panel entry point: print mode is off and no graphics is passed, so the core method
            // creates, translates, clears and later disposes its own graphics for the panel.
            DrawSummaryReport(false, participantInfoStatistics, reportChartFonts, summaryReportPanel, null, 
                leftMostX_OnPanel, topMostY_OnPanel, rightMostX_OnPanel);
        }

        /// <summary>
        /// Lays out the whole report from top to bottom. The title row comes first, then the
        /// label/value columns, then four result sections and a final interpretation section. A
        /// single running Y (topStartOfReport) moves down past each drawn block. The right edge may
        /// widen if the captions are wider than the space given. When a panel is given, its
        /// AutoScrollMinSize is raised to cover the final width and height.
        /// </summary>
        protected static void DrawSummaryReport(bool isInPrintMode, ParticipantInfo.ParticipantInfoStatistics participantInfoStatistics,
            ReportChart.ReportChartFonts reportChartFonts,
            Panel summaryReportPanel, NorvovikGraphics summaryReportGraphics,
            float leftMostX_OnPanel, float topMostY_OnPanel, float rightMostX_OnPanel
            )
        {
            // Get the graphics object
            //
            NorvovikGraphics graphics;
            if (summaryReportGraphics != null)
            {
                graphics = summaryReportGraphics;
            }
            else
            {
                // A caller-supplied graphics is used as is. Otherwise one is made from the panel
                // and wrapped. It is shifted by AutoScrollPosition, which WinForms reports as zero
                // or negative offsets, so scrolled content moves up or left. It is then cleared to
                // the chart background.
                graphics = new PrinterGraphics(summaryReportPanel.CreateGraphics());
                graphics.TranslateTransform(summaryReportPanel.AutoScrollPosition.X, summaryReportPanel.AutoScrollPosition.Y);
                graphics.Clear(Base_Lib.Styles.ControlStyles.GetChartsBackground(isInPrintMode));
            }

            // Check if data is loaded 
            if (participantInfoStatistics.NumOfTestsIncludedInAnalysis == 0)
            {
                // With no tests in the analysis nothing is drawn past the cleared background. This
                // exit comes before any pooled objects are taken, so only a self-created graphics
                // needs releasing.
                if (summaryReportGraphics == null)
                    graphics.Dispose();
                return;
            }

            // initialize Graphics and objects that we will need
            //
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            StringBuilder sb;
            int numOfTestsIncededInAnalysis = participantInfoStatistics.NumOfTestsIncludedInAnalysis;
            ParticipantInfo participantInfo = participantInfoStatistics.CurrParticipantInfo;
            ParticipantInfo.TestResult firstTest = participantInfoStatistics.GetTestIncludedInAnalysis(0);
            // The last included test supplies the Age and Date of last test rows. With one test,
            // index 0 is both the first and the last test.
            ParticipantInfo.TestResult lastTest = participantInfoStatistics.GetTestIncludedInAnalysis(numOfTestsIncededInAnalysis - 1);
            int numOfYearsBetweenFirstAndLastTets = (int)Math.Floor(participantInfoStatistics.NumOfYearsBetweenFirstAndLastTests);
            // Splits the fractional year span into whole years and whole months. For example, 3.75
            // years gives 3 years and floor(12 × 0.75) = 9 months, while 3.04 years gives
            // floor(0.48) = 0 months, so no months appear in the Years of follow-up row.
            int numOfMonthsBetweenFirstAndLastTets = (int)Math.Floor(12 * (participantInfoStatistics.NumOfYearsBetweenFirstAndLastTests - numOfYearsBetweenFirstAndLastTets));
            // True only when the all-data FEV1/age regression succeeded and follow-up spans at
            // least 8 years. It picks the wording for a below-limit FEV1 finding: the
            // regression-line confidence limit rather than LLDr.
            bool usedLast8YearsForCallculation = participantInfoStatistics.LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly
                && (participantInfoStatistics.NumOfYearsBetweenFirstAndLastTests >= 8);

            // V_OFFSET is the gap between the widest label and the value column. SPACING is the
            // base vertical step; it is shifted left to give 2 (between result sections) and
            // shifted and added to give 5 (before headings).
            int V_OFFSET = 5;
            int SPACING = 1;

            int maxColumnWidth;
            float x, xDelta = 0;
            float rightMostTextX = leftMostX_OnPanel;
            float leftStartOfRightColumn = leftMostX_OnPanel;
            float rightStartOfRightColumn = leftMostX_OnPanel + 10;
            float topStartOfReport = topMostY_OnPanel;
            float rowHeightFirstColumn = 0, rowHeightSecondColumn = 0;
            string str = null;
            // The rectangle and the string format are borrowed from shared pools and must be
            // handed back with Free at the end of the method. Every path that gets past the early
            // return reaches that point.
            Base_Lib.ObjectsPool<RectangleF>.PoolObject rectPoolObject = Base_Lib.ObjectPools.RectanglesF.GetPoolObject();
            Base_Lib.ObjectsPool<StringFormat>.PoolObject strFormatPoolObject = Base_Lib.ObjectPools.StringFormats.GetPoolObject();
            RectangleF rect = rectPoolObject.PoolObj;
            StringFormat strFormat = strFormatPoolObject.PoolObj;
            // The height of "A" in the title font is the fixed row height for the date, the Date
            // label and the title text. The name cell instead uses its own measured height, so a
            // long name can wrap onto several lines.
            float topTitleRowHeight = 0, titleRowTopY = topStartOfReport,
                NA_StringHeight = graphics.MeasureString("A", reportChartFonts.TitleFont.FontOfFontInfo).Height, rightDateX = 0, 
                titleFirstColLeftmostX = 0, titleFirstColRightmostX = 0;
            // int.MaxValue as a measure width means no wrapping limit. Every title item except the
            // participant name is measured this way.
            int INFINITI = int.MaxValue;
            float paddingFromTitleColumnBorder = 5;
            strFormat.Alignment = StringAlignment.Near;
            // Far line alignment puts text at the bottom of its rectangle, so items of different
            // heights in the title row share a bottom edge.
            strFormat.LineAlignment = StringAlignment.Far;
            rect.Y = titleRowTopY;

            // Title row - participant name
            //
            string participantName = participantInfoStatistics.CurrParticipantInfo.GenerateParticipantName();
            // Order matters here. Pass 0 places the date at the right and records its X. Pass 1
            // places "Date:" just left of it and records the first column's right bound. Pass 2
            // places the title at the left edge and records its right end. Pass 3 fits the name
            // between those two bounds.
            for (int i = 0; i < 4; i++)
            {
                maxColumnWidth = INFINITI;
                Font textFont;
                if ((i == 2) || (i == 1))
                {
                    if (i == 2)
                    { str = "Spirola Report" + (participantName == null ? String.Empty : ":"); }
                    else
                    { str = "Date:"; }
                    textFont = reportChartFonts.TitleFont.FontOfFontInfo;
                }
                else
                {
                    if (i == 0)
                    { str = System.DateTime.Now.ToShortDateString(); }
                    else if (i == 3)
                    {
                        // When no participant name can be generated, the name cell is skipped, and
                        // the title (pass 2) has no trailing colon.
                        if (participantName == null)
                            continue;
                        str = participantName;
                        // Example: if "Date:" starts at X = 455 and the title ends at 130, the
                        // name may use floor(455 − 130 − 5) = 320 units and starts at 135.
                        maxColumnWidth = (int)Math.Floor(titleFirstColRightmostX - titleFirstColLeftmostX - paddingFromTitleColumnBorder);
                    }
                    textFont = reportChartFonts.TitleValueFont.FontOfFontInfo;
                }

                SizeF size = graphics.MeasureString(str, textFont, maxColumnWidth, strFormat);
                // The tallest title item sets the title row height. That height decides where the
                // label/value columns start.
                if (size.Height > topTitleRowHeight)
                    topTitleRowHeight = size.Height;

                if (i == 3)
                {
                    rect.Height = size.Height;
                    rect.Width = maxColumnWidth;
                    rect.X = titleFirstColLeftmostX + paddingFromTitleColumnBorder;
                }
                else
                {
                    rect.Height = NA_StringHeight;
                    rect.Width = size.Width;
                    // right aligned Date
                    if (i == 0)
                    {
                        // The date is right-aligned 15 units in from the right limit. For example,
                        // a limit of 600 and a width of 80 give X = 505, which the next line caps
                        // at 500.
                        rect.X = rightMostX_OnPanel - size.Width - 15;
                        if (rect.X > 500)
                            rect.X = 500;  // just in case the chart ended up big....
                    }
                    // left-aligned Date label
                    else if (i == 1)
                    {
                        // Uses the date's X, which rightDateX recorded at the end of pass 0. For a
                        // date at 500 and a label width of 40, the label sits at 500 − 40 − 5 =
                        // 455.
                        rect.X = rightDateX - size.Width - paddingFromTitleColumnBorder;
                        titleFirstColRightmostX = rect.X;
                    }
                    // left-aligned Title
                    else if (i == 2)
                    {
                        rect.X = leftMostX_OnPanel;
                        titleFirstColLeftmostX = rect.Right;
                    }
                }
                graphics.DrawString(str, textFont, reportChartFonts.TextFont.BrushOfFontInfo, rect, strFormat);
                // Records each item's left X; only the value left by pass 0 (the date) is read
                // afterwards, in pass 1.
                rightDateX = rect.X;
            }// end for (2)

            // The columns start 10 units below the tallest title item.
            float columnsTopY = titleRowTopY + topTitleRowHeight + 10;

            string strNA = "N/A";
            string ResultsOfAnalysis = "Results of analysis:";
            string lastObservationCaption = "Last observation:";
            string rateOfDeclineCaption = "Rate of FEV1 decline:";
            string withinDataVariabilityCaption = "Within-person variation:";
            string individualsWithinproramD = "Program variation:";

            // Draw first column with two "nested" columns, and later the second column
            //
            for (int col = 0; col <= 1; ++col)
            {
                // Y restarts at the top of the columns for each column, so each value row lines up
                // with its label row.
                topStartOfReport = columnsTopY;
                Base_Lib.Styles.FontInfo textFont;
                // Labels go at the left edge in the title font. Values go at the widest label's
                // right edge plus V_OFFSET in the text font. That X is saved in xDelta, so the
                // result lines drawn later line up under the values.
                if (col == 0)
                { x = leftStartOfRightColumn; textFont = reportChartFonts.TitleFont; }
                else
                { x = rightMostTextX + V_OFFSET; xDelta = x; textFont = reportChartFonts.TextFont; }

                // Rows 0 to 5 are label/value pairs. Rows 6 to 10 are result captions that column
                // 0 only measures, without drawing them or moving Y. Their widths still push the
                // value column right, so captions and values do not overlap later.
                for (int row = 0; row <= 10; ++row)
                {
                    bool incrementY = true, drawString = true;
                    if (row == 0)   // row 0
                    {
                        if (col == 0)
                        { str = "ID:"; }
                        else
                        { str = participantInfoStatistics.CurrParticipantInfo.Id_Company; }
                    }  // end row 0
                    else if (row == 1)
                    {
                        if (col == 0)
                        { str = "Sex:"; }
                        else
                        { str = HelperFunctions.EnumToString(participantInfoStatistics.CurrParticipantInfo.ParticipantSex); }
                    }
                    else if (row == 2)
                    {
                        if (col == 0)
                        { str = "Race:"; }
                        else
                        { str = HelperFunctions.EnumToString(participantInfoStatistics.CurrParticipantInfo.ParticipantRace); }
                    }  // end row 2
                    else if (row == 3)
                    {
                        if (col == 0)
                        { str = "Age:"; }
                        else
                        { str = string.Format("{0} years old", (int)Math.Floor(lastTest.AgeAtTestDate)); }
                    }   // end row 3
                    else if (row == 4)
                    {
                        if (col == 0)
                        { str = "Date of last test:"; }
                        else
                        { str = lastTest.TestDate.ToShortDateString(); }
                    }    // end row 4
                    else if (row == 5)
                    {
                        if (col == 0)
                        { str = "Years of follow-up:"; }
                        else
                        {
                            sb = new StringBuilder(200);

                            sb.Append(numOfYearsBetweenFirstAndLastTets);
                            sb.Append(" years");

                            if (numOfMonthsBetweenFirstAndLastTets > 0)
                            {
                                sb.Append(" and ");
                                sb.Append(numOfMonthsBetweenFirstAndLastTets);
                                sb.Append(" months");
                            }
                            str = sb.ToString();
                        }
                    }   // end row 5
                    else
                    {
                        // The value column has nothing for rows 6 and above, so it stops after row
                        // 5.
                        if (col == 1)
                            break;
                        incrementY = false;

                        drawString = false;

                        if (row == 6)
                        { str = ResultsOfAnalysis; }
                        else
                        {
                            // Captions for rows 7 to 10 are measured at the indented X, 10 units
                            // right of the left edge, where they are later drawn.
                            x = rightStartOfRightColumn;
                            if (row == 7)
                            { str = lastObservationCaption; }
                            else if (row == 8)
                            { str = rateOfDeclineCaption; }
                            else if (row == 9)
                            { str = withinDataVariabilityCaption; }
                            else if (row == 10)
                            { str = individualsWithinproramD; }
                        }
                    }   // row 6+

                    SizeF size = graphics.MeasureString(str, textFont.FontOfFontInfo);
                    // rightMostTextX tracks the rightmost text end of both columns. In column 1 it
                    // decides whether the report's right limit must widen.
                    if (rightMostTextX < (float)(x + size.Width))
                    {
                        rightMostTextX = (float)(x + size.Width);
                    }

                    // Each column's row height is taken from its first measured row only. The
                    // second column's height is used later to centre the bullet dots.
                    if (col == 0)
                    {
                        if (rowHeightFirstColumn == 0)
                            rowHeightFirstColumn = size.Height;
                    }
                    else
                    {
                        if (rowHeightSecondColumn == 0)
                            rowHeightSecondColumn = size.Height;
                    }

                    if (drawString == true)
                        graphics.DrawString(str, textFont.FontOfFontInfo, textFont.BrushOfFontInfo, x, topStartOfReport);
                    // Both columns step down by the first column's row height, which keeps the
                    // values on the same lines as their labels.
                    if (incrementY == true)
                        topStartOfReport += rowHeightFirstColumn + SPACING;
                }// end row loop (for)
            }// end col loop (col)

            // Extend columns as far as needed, and extend the entire report to export in print as well...
            //
            if (rightMostTextX > rightMostX_OnPanel)
                rightMostX_OnPanel = rightMostTextX + 5;

            // If any text ran past the given right limit, that limit was pushed to the text's end
            // plus 5. This line then adds a 5-unit gap before the "Results of analysis" heading.
            topStartOfReport += (SPACING << 2) + SPACING;

            graphics.DrawString(ResultsOfAnalysis, reportChartFonts.TitleFont.FontOfFontInfo,
                reportChartFonts.TextFont.BrushOfFontInfo, leftStartOfRightColumn, topStartOfReport);

            topStartOfReport += rowHeightFirstColumn;

            int spaceForBulletsWidth = SPACING << 1;

            // One list is reused by all five passes below. It is filled during a pass, drawn, and
            // cleared at the end of that pass.
            List<string> recommendationsAndResults = new List<string>(5);

            // The height of 10000 leaves wrapping effectively free vertically. The width is reset
            // per pass, so only the width is used for wrapping and measuring.
            SizeF availableAreaForDrawingString = new SizeF(rightMostX_OnPanel - xDelta - 10, 10000);

            RectangleF rectForDrawingString = new RectangleF(xDelta, topStartOfReport,
                availableAreaForDrawingString.Width, availableAreaForDrawingString.Height);
            string bulletOfInterpretation;

            // Runs five passes. Passes 0 to 3 draw a caption and its values for last observation,
            // rate of decline, within-person variation and program variation. Pass 4 (equal to
            // sectionOfReport) draws the interpretation heading and its bullet points.
            for (int sectionOfReport = 4, outputInterpretationAndSuggestedActions = 0; outputInterpretationAndSuggestedActions <= sectionOfReport;
                ++outputInterpretationAndSuggestedActions)
            {// we do two steps here; at the "4th" step we also add the suggested actions and intepretation

                bulletOfInterpretation = null;

                if (outputInterpretationAndSuggestedActions < sectionOfReport)
                {

                    // The first section sits 1 unit below the heading. Each later section gets 2
                    // more units on top of the height already added for the previous section's
                    // lines.
                    if (outputInterpretationAndSuggestedActions == 0)
                    {
                        topStartOfReport += SPACING;
                    }
                    else
                    {
                        topStartOfReport += spaceForBulletsWidth;
                    }
                    rectForDrawingString.Y = topStartOfReport;

                    if (outputInterpretationAndSuggestedActions == 0)
                    {
                        str = lastObservationCaption;

                        sb = new StringBuilder(200);
                        // Tests bits of the Obstructions flags. Below the limit takes priority
                        // over above it, and the below wording depends on whether the 8-year
                        // regression basis applies.
                        if ((participantInfo.Obstructions & (Obstructions.FEV1_Bellow_CYLADOR_CONF_LIMIT_SET_MASK | Obstructions.FEV1_Above_CYLADOR_CONF_LIMIT_SET_MASK)) > 0)
                        {
                            if ((participantInfo.Obstructions & Obstructions.FEV1_Bellow_CYLADOR_CONF_LIMIT_SET_MASK) > 0)
                            {
                                if (usedLast8YearsForCallculation)
                                { sb.Append("FEV1 below 95% CL for the regression line"); }
                                else
                                { sb.Append("FEV1 below LLDr"); }
                            }
                            else
                            { sb.Append("FEV1 above upper limit"); }
                        }
                        // When an FEV1-limit finding is already present, this FEV1 finding is
                        // joined to it with "; ". The 0.1-th percentile wording replaces the LLN
                        // wording when that bit is also set.
                        if ((participantInfo.Obstructions & Obstructions.FEV1_Below_LLN_SET_MASK) > 0)
                        {
                            if (sb.Length > 0)
                                sb.Append("; ");

                            if ((participantInfo.Obstructions & Obstructions.FEV1_Below_01_PercentNormal_SET_MASK) > 0)
                            { sb.Append("FEV1 below 0.1-th percentile"); }
                            else
                            { sb.Append("FEV1 below LLN"); }
                        }
                        if (sb.Length > 0)
                            recommendationsAndResults.Add(sb.ToString());

                        sb = new StringBuilder(200);
                        // Keeps only the two FEV1/FVC bits. Equal to the LLN mask alone gives the
                        // LLN text, equal to the 70% mask alone gives the 0.7 text, and any other
                        // non-zero value gives the combined text.
                        int low_FEV1_FVC = ((int)participantInfo.Obstructions) &
                            ((int)(Obstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK |
                            Obstructions.FEV1_FVC_Ratio_Below_70Percent_SET_MASK));
                        if (low_FEV1_FVC > 0)
                        {
                            if (low_FEV1_FVC == ((int)Obstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK))
                            { sb.Append("FEV1/FVC below LLN"); }
                            else if (low_FEV1_FVC == ((int)Obstructions.FEV1_FVC_Ratio_Below_70Percent_SET_MASK))
                            { sb.Append("FEV1/FVC below 0.7"); }
                            else
                            { sb.Append("FEV1/FVC below LLN & 0.7"); }
                        }
                        if (sb.Length > 0)
                            recommendationsAndResults.Add(sb.ToString());

                        sb = new StringBuilder(200);
                        if ((participantInfo.Obstructions & Obstructions.FVC_Below_LLN_SET_MASK) > 0)
                        {
                            if ((participantInfo.Obstructions & Obstructions.FVC_Below_01_PercentNormal_SET_MASK) > 0)
                            { sb.Append("FVC below 0.1-th percentile"); }
                            else
                            { sb.Append("FVC below LLN"); }
                        }
                        if (sb.Length > 0)
                            recommendationsAndResults.Add(sb.ToString());
                    }
                    else if (outputInterpretationAndSuggestedActions == 1)
                    {
                        str = rateOfDeclineCaption;
                        // The slopes are negated so that decline shows as a positive number of
                        // mL/year. For example, a slope of −32.4 prints as 32.
                        if (participantInfoStatistics.LinearRegressionEngine_FEV1_Age.RegressionWasRunSuccessuly == true)
                        {
                            sb = new StringBuilder(200);
                            sb.Append("Overall: ");
                            sb.Append(Math.Round((-1) * participantInfoStatistics.LinearRegressionEngine_FEV1_Age.RegrFunctionSlope, 0));
                            sb.Append(" mL/year, 95% CI (");
                            // The bounds are printed negated and in swapped order, so the interval
                            // stays ascending. Bounds of −45 and −20 print as "(20, 45)". If the
                            // bounds are not strictly ordered, N/A is shown for both.
                            if (participantInfoStatistics.RegrSlopeConfIntervalLowerBound < participantInfoStatistics.RegrSlopeConfIntervalUpperBound)
                            {
                                sb.Append(Math.Round((-1) * participantInfoStatistics.RegrSlopeConfIntervalUpperBound, 0));
                                sb.Append(", ");
                                sb.Append(Math.Round((-1) * participantInfoStatistics.RegrSlopeConfIntervalLowerBound, 0));
                            }
                            else
                            { sb.Append(strNA); sb.Append(", "); sb.Append(strNA); }
                            sb.Append(")");
                            recommendationsAndResults.Add(sb.ToString());

                            // The last-years line is added only when that regression also
                            // succeeded. Its confidence interval follows the same rules as the
                            // overall one.
                            if (participantInfoStatistics.LinearRegressionEngine_FEV1_Age_LastYears.RegressionWasRunSuccessuly)
                            {
                                sb = new StringBuilder(200);
                                sb.Append("Last 8 years: ");
                                sb.Append(Math.Round((-1) * participantInfoStatistics.LinearRegressionEngine_FEV1_Age_LastYears.RegrFunctionSlope, 0));
                                sb.Append(" mL/year, 95% CI (");
                                if (participantInfoStatistics.RegrSlopeConfIntervalLowerBound_Last_N_Years < participantInfoStatistics.RegrSlopeConfIntervalUpperBound_Last_N_Years)
                                {
                                    sb.Append(Math.Round((-1) * participantInfoStatistics.RegrSlopeConfIntervalUpperBound_Last_N_Years, 0));
                                    sb.Append(", ");
                                    sb.Append(Math.Round((-1) * participantInfoStatistics.RegrSlopeConfIntervalLowerBound_Last_N_Years, 0));
                                }
                                else
                                { sb.Append(strNA); sb.Append(", "); sb.Append(strNA); }
                                sb.Append(")");
                                // Example: an overall slope of −40 and a last-years slope of −30
                                // give c = 10, which is at least 0.5, so the decline is reported
                                // as decreasing. A difference with magnitude under 0.5 adds no
                                // trend line.
                                recommendationsAndResults.Add(sb.ToString());

                                // we compare to lease squares line that is calcuated using all available data because the last line may be impacted by last few measurements.
                                float c = participantInfoStatistics.LinearRegressionEngine_FEV1_Age_LastYears.RegrFunctionSlope -
                                    participantInfoStatistics.LinearRegressionEngine_FEV1_Age.RegrFunctionSlope;
                                // we compard FEV1 decline (in mL) to see if rate of decline of FEV1 had decreased?
                                if (c >= 0.5)
                                { recommendationsAndResults.Add("Rate of decline is decreasing"); }
                                else if (c <= -0.5)
                                { recommendationsAndResults.Add("Rate of decline is increasing"); }
                            }
                        }
                        else
                        { recommendationsAndResults.Add(strNA); }
                    }
                    else if (outputInterpretationAndSuggestedActions == 2)
                    {
                        str = withinDataVariabilityCaption;
                        // A negative within-person variation means it is unavailable and shows as
                        // N/A. Otherwise the rounded value is compared with the fixed 250 mL
                        // threshold.
                        if (participantInfoStatistics.WithinPersonVariation_FEV1 >= 0)
                        {
                            sb = new StringBuilder(200);
                            sb.Append(Math.Round(participantInfoStatistics.WithinPersonVariation_FEV1, 0));
                            sb.Append(" mL");

                            if (participantInfoStatistics.WithinPersonVariation_FEV1 > 250)
                            {
                                sb.Append(", excessive (>");
                                sb.Append(250);
                                sb.Append(" mL)");
                            }
                            else
                            {
                                sb.Append(", within the normal range of ");
                                sb.Append(250);
                                sb.Append(" mL");
                            }
                            recommendationsAndResults.Add(sb.ToString());
                        }
                        else
                        { recommendationsAndResults.Add(strNA); }
                    }
                    else if (outputInterpretationAndSuggestedActions == 3)
                    {
                        str = individualsWithinproramD;

                        sb = new StringBuilder(200);
                        // The same scheme applies to the standard deviation across all
                        // participants in the database, with 180 mL as the threshold. Negative
                        // again means N/A.
                        if (participantInfoStatistics.CurrParticipantInfo.SpirometryDBInfo.DataStatistics.WithinPersonStDev_AllParticipants >= 0)
                        {
                            sb.Append(Math.Round(participantInfoStatistics.CurrParticipantInfo.SpirometryDBInfo.DataStatistics.WithinPersonStDev_AllParticipants, 0));
                            sb.Append(" mL");

                            if (participantInfoStatistics.CurrParticipantInfo.SpirometryDBInfo.DataStatistics.WithinPersonStDev_AllParticipants > 180)
                            {
                                sb.Append(", excessive (>");
                                sb.Append(180);
                                sb.Append(" mL)");
                            }
                            else
                            {
                                sb.Append(", within the normal range of ");
                                sb.Append(180);
                                sb.Append(" mL");
                            }
                        }
                        else
                        { sb.Append(strNA); }
                        // This section adds a line in every case, either the value or N/A.
                        recommendationsAndResults.Add(sb.ToString());
                    }
                    // draw the caption...
                    //
                    graphics.DrawString(str, reportChartFonts.TitleFont.FontOfFontInfo,
                        reportChartFonts.TextFont.BrushOfFontInfo, rightStartOfRightColumn, topStartOfReport);
                }
                else
                {
                    // Final pass. Below a 5-unit gap, the heading is drawn at the left edge, then
                    // findings are gathered into the list. bulletOfInterpretation, the closing
                    // advice paragraph, is chosen along the way.
                    topStartOfReport += (SPACING << 2) + SPACING;
                    str = "Interpretation and suggested actions:";
                    graphics.DrawString(str, reportChartFonts.TitleFont.FontOfFontInfo,
                        reportChartFonts.TitleFont.BrushOfFontInfo, leftStartOfRightColumn, topStartOfReport);
                    topStartOfReport += rowHeightFirstColumn;

                    // Both advice texts share this prefix. The "additional" text, with referral
                    // for clinical evaluation, is used only for an FEV1 below the 0.1-th
                    // percentile.
                    string recommendation = "Examine the spirometry quality and retest to confirm the results. If the results are confirmed, ";
                    string initial = recommendation + "consider further evaluation, more frequent testing, and intervention.";
                    string additional = recommendation + "consider referral for clinical evaluation, more frequent testing, and intervention.";

                    // The same 250 mL threshold as the variation section; the data-quality warning
                    // is listed first.
                    if (participantInfoStatistics.WithinPersonVariation_FEV1 > 250)
                    {
                        sb = new StringBuilder(600);
                        sb.Append("The within-person variation >");
                        sb.Append(250);
                        sb.Append(" mL");
                        sb.Append(" can be due to lack of spirometry quality control.");
                        sb.Append(" Consider correcting data errors before interpretation. Occupational exposure, asthma, or personal factors can increase FEV1 variability.");

                        recommendationsAndResults.Add(sb.ToString());
                    }

                    if ((participantInfo.Obstructions &
                        Obstructions.FEV1_Bellow_CYLADOR_CONF_LIMIT_SET_MASK) > 0)
                    {
                        // With the 8-year regression basis only a retest note is added. Otherwise
                        // the LLDr note is added and the first-level advice is selected.
                        if (usedLast8YearsForCallculation)
                        { recommendationsAndResults.Add("If confirmed that FEV1<95%CL for the regression line, consider re-testing in near future."); }
                        else
                        {
                            recommendationsAndResults.Add("Examine the quality of baseline and current test. If confirmed that FEV1<LLDr, the rate of decline may be excessive.");
                            bulletOfInterpretation = initial;
                        }
                    }

                    if ((participantInfo.Obstructions &
                        Obstructions.FEV1_Below_01_PercentNormal_SET_MASK) > 0)
                    {
                        // The percentile advice overrides any advice chosen above, and this branch
                        // rules out the plain-LLN branches below. Among the ratio and FVC
                        // findings, only the first that is set adds a line.
                        recommendationsAndResults.Add("If confirmed that FEV1<0.1-th percentile, the person has FEV1 value that has only 0.1% probability of being normal.");
                        bulletOfInterpretation = additional;

                        if ((participantInfo.Obstructions &
                                        Obstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK) > 0)
                        { recommendationsAndResults.Add("If confirmed that FEV1/FVC<LLN, results indicate airflow obstruction."); }
                        else if ((participantInfo.Obstructions &
                            Obstructions.FVC_Below_LLN_SET_MASK) > 0)
                        { recommendationsAndResults.Add("If confirmed that FEV1/FVC≥LLN and FVC<LLN, results indicate a low vital capacity."); }
                    }
                    else if ((participantInfo.Obstructions &
                        Obstructions.FEV1_Below_LLN_SET_MASK) > 0)
                    {
                        // FEV1 below LLN, but not below the 0.1-th percentile: the ratio finding
                        // is checked before the FVC finding, and the plain FEV1 text is used only
                        // when neither is set.
                        bulletOfInterpretation = initial;
                        if ((participantInfo.Obstructions &
                                        Obstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK) > 0)
                        { recommendationsAndResults.Add("If confirmed that FEV1<LLN and FEV1/FVC<LLN, results indicate airflow obstruction."); }
                        else if ((participantInfo.Obstructions &
                            Obstructions.FVC_Below_LLN_SET_MASK) > 0)
                        { recommendationsAndResults.Add("If confirmed that FEV1/FVC≥LLN and FVC<LLN, results indicate a low vital capacity."); }
                        else
                        { recommendationsAndResults.Add("If confirmed that FEV1<LLN, the person has FEV1 value that has only 5% probability of being normal."); }
                    }
                    else if ((participantInfo.Obstructions &
                        Obstructions.FEV1_FVC_Ratio_Below_LLN_SET_MASK) > 0)
                    {
                        // These two branches run only when no FEV1 percentile or FEV1-LLN bit is
                        // set. The ratio bit is checked before the FVC bit.
                        bulletOfInterpretation = initial;
                        recommendationsAndResults.Add("If confirmed that FEV1/FVC<LLN, results indicate airflow obstruction.");
                    }
                    else if ((participantInfo.Obstructions &
                        Obstructions.FVC_Below_LLN_SET_MASK) > 0)
                    {
                        bulletOfInterpretation = initial;
                        recommendationsAndResults.Add("If confirmed that FEV1/FVC≥LLN and FVC<LLN, results indicate a low vital capacity.");
                    }

                    if ((participantInfo.Obstructions &
                        (Obstructions.ExcessiveSlope_SET_MASK | Obstructions.AgeAt70_Below_01_PercentNormal_SET_MASK)) > 0)
                    {
                        if ((participantInfo.Obstructions &
                            Obstructions.ExcessiveSlope_SET_MASK) > 0)
                        {
                            // Advice chosen earlier is kept. The first-level advice is filled in
                            // only if nothing chose advice yet.
                            if (bulletOfInterpretation == null)
                                bulletOfInterpretation = initial;
                            recommendationsAndResults.Add(
                                String.Format("If a rate of FEV1 decline >{0} mL/yr is confirmed, results indicate excessive FEV1 decline.",
                                    90)
                            );
                        }
                        if ((participantInfo.Obstructions &
                            Obstructions.AgeAt70_Below_01_PercentNormal_SET_MASK) > 0)
                        {
                            if (bulletOfInterpretation == null)
                                bulletOfInterpretation = initial;
                            recommendationsAndResults.Add("If confirmed that projected FEV1 declines to 0.1-th percentile (≈60% predicted FEV1), results indicate increased risk of developing moderate impairment.");
                        }
                    }

                    // "No abnormal findings." appears only when no line and no advice were
                    // produced. If only the variation warning was added, neither it nor any advice
                    // text is shown here.
                    if (bulletOfInterpretation == null && recommendationsAndResults.Count == 0)
                    {
                        bulletOfInterpretation = "No abnormal findings.";
                    }
                }
                // Empty passes just move Y down one row. Only pass 0 can get here, because passes
                // 1 to 3 always add a line and pass 4 always sets the advice when its list is
                // empty.
                if ((recommendationsAndResults.Count == 0) && (bulletOfInterpretation == null))
                {
                    topStartOfReport += rowHeightFirstColumn;
                    continue;
                }

                // Result lines start at the value column (xDelta). Interpretation lines start 10
                // units right of the left edge, which leaves room for the bullet dots.
                if (outputInterpretationAndSuggestedActions < sectionOfReport)
                {
                    rectForDrawingString.X = xDelta;
                }
                else
                {
                    rectForDrawingString.X = leftStartOfRightColumn + 10;
                }

                // The wrap width runs to 10 units short of the right limit. The measuring size is
                // kept at the same width so that measured heights match what was drawn.
                rectForDrawingString.Width = rightMostX_OnPanel - rectForDrawingString.X - 10;
                availableAreaForDrawingString.Width = rectForDrawingString.Width;

                int bulletRadius = 3;
                for (int i = 0; i < recommendationsAndResults.Count; ++i)
                {
                    str = recommendationsAndResults[i];
                    // In the final pass each finding gets a dot of radius 3. It is centred
                    // horizontally between the left edge and the text start: a left edge of 10 and
                    // text at 20 give x = 15. Vertically it sits half a value-row height below the
                    // line top.
                    if (outputInterpretationAndSuggestedActions == sectionOfReport)
                    {
                        topStartOfReport += SPACING;

                        int x1 = (int)(0.5f * (leftMostX_OnPanel + rectForDrawingString.X));
                        int y1 = (int)(topStartOfReport + 0.5f * rowHeightSecondColumn);

                        graphics.FillEllipse(reportChartFonts.TextFont.BrushOfFontInfo,
                            x1 - bulletRadius, y1 - bulletRadius, 2 * bulletRadius, 2 * bulletRadius);
                    }
                    else if (i > 0)
                        topStartOfReport += SPACING;
                    rectForDrawingString.Y = topStartOfReport;
                    graphics.DrawString(str, reportChartFonts.TextFont.FontOfFontInfo,
                        reportChartFonts.TextFont.BrushOfFontInfo, rectForDrawingString);

                    // Measuring at the wrap width gives the height of the wrapped text, so
                    // multi-line findings push the next line down correctly.
                    SizeF size1 = graphics.MeasureString(str, reportChartFonts.TextFont.FontOfFontInfo, availableAreaForDrawingString);
                    topStartOfReport += size1.Height;
                }
                // The advice paragraph comes after the findings and has no dot. It gets 5 extra
                // units of gap only when findings were drawn above it.
                if ((outputInterpretationAndSuggestedActions == sectionOfReport) && (bulletOfInterpretation != null))
                {
                    rectForDrawingString.Width = rightMostX_OnPanel - rectForDrawingString.X - 10;
                    availableAreaForDrawingString.Width = rectForDrawingString.Width;
                    topStartOfReport += SPACING;
                    if (recommendationsAndResults.Count > 0)
                        topStartOfReport += 5;
                    rectForDrawingString.Y = topStartOfReport;
                    graphics.DrawString(bulletOfInterpretation, reportChartFonts.TextFont.FontOfFontInfo,
                        reportChartFonts.TextFont.BrushOfFontInfo, rectForDrawingString);

                    SizeF size1 = graphics.MeasureString(bulletOfInterpretation, reportChartFonts.TitleFont.FontOfFontInfo, availableAreaForDrawingString);

                    topStartOfReport += size1.Height;
                }
                // The list is emptied here so the next pass starts with no lines of its own.
                recommendationsAndResults.Clear();
            }

            // The final Y plus 5 is the content height, despite the variable's name. The right
            // limit also gets 5 more units of margin.
            int minWidthForPanel = (int)topStartOfReport + 5;
            rightMostX_OnPanel += 5f;
            if (summaryReportPanel != null)
            {
                // The scroll area grows only when the content is wider or taller than the panel. A
                // smaller report leaves the current AutoScrollMinSize as it is.
                if ((summaryReportPanel.Width < rightMostX_OnPanel) || (summaryReportPanel.Height < minWidthForPanel))
                {
                    summaryReportPanel.AutoScrollMinSize = new Size((int)rightMostX_OnPanel, minWidthForPanel);
                }
            }

            // Returns the pooled rectangle and string format. The graphics is disposed only when
            // this method created it; a caller's print graphics is left open.
            rectPoolObject.Free();
            strFormatPoolObject.Free();
            if (summaryReportGraphics == null)
                graphics.Dispose();
        }
    }
}
