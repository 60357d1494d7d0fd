/*
 * Prints the current evaluation and, for an individual's FEV1 series, draws a graph with a text
 * report below it that classifies the last test and lists suggested actions. The menu handler
 * opens the print dialog, and PrintPage picks a printer method by evaluation type. printIFEV1
 * shrinks the page scale and calls plotIFEV1, which draws axes, curves and legend, then hands off
 * to printInfo for the report. printInfo builds its rows from determineLastObs, the slope and
 * interval formatters and the Recommendations methods; these call determineLastObs again and the
 * reference equations for predicted and LLN values. All of them read form state such as MLFEV1,
 * age, RegSlope, RegRMSE, Acc and FollowUpYearsI, so that state must be filled before printing or
 * plotting; here only the plotting window bounds and grid intervals are written.
 */
namespace CYLADOR
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Drawing.Printing;
    using System.Resources;
    using System.Data.OleDb;
    using System.Linq;

    /// <summary>
    ///    Main application form.</summary>
    ///
    public partial class Form1 : System.Windows.Forms.Form
    {
        /************** PRINTING ***************/

        // Select items of menu to be printed
        private void menuItemFilePrint_Click(object sender, System.EventArgs e)
        {
            // The document is attached before the dialog opens, so the dialog shows and edits that
            // document's printer settings.
            printDialog1.Document = printDocument1;
            // If the user clicks "ok" then carry on....
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // The stored page settings are assigned only after the user confirms; Print then
                // raises the document's PrintPage event.
                printDocument1.DefaultPageSettings = pgSettings;
                printDialog1.PrinterSettings = prtSettings;
                try
                {
                    // Print
                    printDocument1.Print();
                }
                catch (Exception ex)
                {
                    // A failed print is only written to the console, so the user sees no message.
                    Console.WriteLine(@"Error: {0}", ex.Message);
                }
                finally
                {
                }
            }

        }

        /// <summary>
        ///    Required method for printing.  Calls other methods depending on
        ///    printing options selected by the user.</summary>
        ///
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // An open results window takes priority: whenever FResults is visible, the individual
            // FEV1 page is printed regardless of EvaluationT.
            if (FResults != null && FResults.Visible)
            {
                printIFEV1(e);
            }
            else
            {
                switch (EvaluationT)
                {
                    case EvaluationType.GSpSr:
                        printGSpSr(e);
                        break;
                    case EvaluationType.GQC:
                        printGQC(e);
                        break;
                    // Both group-mean types go to the same printer method.
                    case EvaluationType.GMeanFEV1:
                        printGroupMean(e);
                        break;
                    case EvaluationType.GMeanFVC:
                        printGroupMean(e);
                        break;
                    case EvaluationType.IFEV1:
                        printIFEV1(e);
                        break;
                    case EvaluationType.IFVC:
                        printIFVC(e);
                        break;
                    case EvaluationType.IPctPred:
                        printIPctPred(e);
                        break;
                    // Any other evaluation type leaves the printed page blank.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        ///    Calls the plotting method for the individual FEV1 graph to be printed.</summary>
        public void printIFEV1(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The scale has to be adjusted to best fit the screen of the graph.
            Graphics gp = e.Graphics;
            // The graph is drawn at 70% scale so its screen-sized coordinates fit the page.
            // plotIFEV1 sets the scale back to 1 before the legend and report, so that text prints
            // at full size.
            gp.PageScale = 0.7f;

            // Plot the graph.
            plotIFEV1(gp, true);

        }

        /// <summary>
        ///    Does the detailed plotting process.  It is called by printIFEV1 mainly.
        ///    Note that the printIt switch is true if plotIFEV1 is called by the printing method.
        /// </summary>
        private void plotIFEV1(Graphics gp, bool printIt)
        {

            /************** The Graphic Portion *****************/
            // Fonts for printing later.

            SolidBrush GreenMatBrush = new SolidBrush(Color.Green);
            Font drawFontMat = new Font("Verdana", 11, FontStyle.Bold);
            Font drawFontNMat = new Font("Verdana", 11, FontStyle.Regular);

            // Set up the size of the plotting window and related variables.
            x1 = 60;  //left edge of plotting window
            // The plotting window spans 60 to 1080 across and 50 to 720 down in page units, set on
            // the form before the drawing calls below. At the 0.7 print scale this becomes about
            // 42 to 756 by 35 to 504.
            x2 = 1080;  //right edge of plotting window 
            y1 = 50;  //top of plotting window
            y2 = 720;  //bottom edge of plotting window.

            // Grid spacing is 100 units in both directions.
            intervalX = 100;
            intervalY = 100; // The intervals used for plotting.

            // Settings for plotting your results.
            Pen pen1 = new Pen(Color.Blue, 3);


            // Draw the coordinate system, the data points and the curves.

            DrawCoordinate(gp, true);
            DrawPointsAndRegressionCurve(gp);

            // The two acceleration curves are drawn only when ACCP is set.
            if (ACCP) DrawAccelerateCurve(gp);
            if (ACCP) DrawAccelerate8Curve(gp);

            // The cross-sectional curve needs the individual's height and is skipped when
            // TheHeight is 0.
            if (TheHeight != 0)
                DrawCrossSectionalCurve(gp, TheRace, TheSex, TheHeight);
            double meanFEV1;
            // For the baseline FEV1, the first two tests are averaged when the second is at least
            // as high as the first; otherwise the first test is used alone. For example, 3100 then
            // 3300 gives 3200, while 3300 then 3100 gives 3300. A one-test series uses MLFEV1[0].
            if ((MLFEV1.Length >= 2) && MLFEV1[1] >= MLFEV1[0])
                meanFEV1 = (MLFEV1[0] + MLFEV1[1]) / 2;
            else
                meanFEV1 = MLFEV1[0];

            // With 8 or more years of follow-up, a solid line starts at the first age and falls at
            // RefRate, and a dashed line starts 7 years later at the regression-predicted FEV1 and
            // falls at -RegSlope. Shorter follow-ups draw only the solid line, with false as the
            // last argument.
            if (FollowUpYearsI >= 8)
            {
                if ((MLFEV1.Length >= 2) && MLFEV1[1] >= MLFEV1[0])
                {
                    // The ACOEM curve gets the same starting age and baseline as the solid line,
                    // plus the constant 30.
                    DrawLongitudinalCYLADOR(gp, pen1, (int)age[0], (MLFEV1[0] + MLFEV1[1]) / 2, RefRate, meanFEV1, true);
                    if (ACOEM) DrawACOME(gp, (int)age[0], (MLFEV1[0] + MLFEV1[1]) / 2, 30, meanFEV1);
                }
                else
                {
                    DrawLongitudinalCYLADOR(gp, pen1, (int)age[0], MLFEV1[0], RefRate, meanFEV1, true);
                    if (ACOEM) DrawACOME(gp, (int)age[0], MLFEV1[0], 30, meanFEV1);
                }
                // The dash settings stay on pen1, so they affect only the line drawn after them.
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen1.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
                // Example: age[0] 40, RegSlope -35 and RegIntercept 4500 start the dashed line at
                // age 47 with 4500 - 35*47 = 2855 mL and a rate of 35.
                DrawLongitudinalCYLADOR(gp, pen1, (int)(age[0] + 7), (RegSlope * (age[0] + 7) + RegIntercept), -RegSlope, meanFEV1, false);
            }

            else if (FollowUpYearsI < 8 && (MLFEV1.Length >= 2) && MLFEV1[1] >= MLFEV1[0])
            {
                DrawLongitudinalCYLADOR(gp, pen1, (int)age[0], (MLFEV1[0] + MLFEV1[1]) / 2, RefRate, meanFEV1, false);
                if (ACOEM) DrawACOME(gp, (int)age[0], (MLFEV1[0] + MLFEV1[1]) / 2, 30, meanFEV1);
            }
            else
            {
                DrawLongitudinalCYLADOR(gp, pen1, (int)age[0], MLFEV1[0], RefRate, meanFEV1, false);
                if (ACOEM) DrawACOME(gp, (int)age[0], MLFEV1[0], 30, meanFEV1);
            }
            // if the method will be used for printing then the scale
            // has to be changed accordingly in order to have the same fit
            // on screen.

            int positionYStart;
            // Printing takes the paper height in hundredths of an inch (1100 for US Letter) and
            // resets only the page scale. The screen path clears the whole transform and uses a
            // fixed 1600. So the legend's first label sits at 1100/2 + 20 = 570 on Letter and at
            // 820 on screen.
            if (printIt)
            {
                gp.PageScale = 1f;
                positionYStart = this.printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                gp.ResetTransform();
                positionYStart = 1600;
            }

            // Add legend on the bottom of the graph.
            Pen blackPen = new Pen(Color.Green, 1);

            // Each legend row is offset from positionYStart / 2: the first row has samples at +30
            // and labels at +20, the second has samples at +60 and labels at +50.
            gp.DrawString("Legend: ", drawFontMat, GreenMatBrush, 50, (positionYStart / 2 + 20));

            gp.DrawLine(blackPen, 150, (positionYStart / 2 + 30), 190, (positionYStart / 2 + 30));
            gp.DrawString("Regression Line", drawFontMat, GreenMatBrush, 200, (positionYStart / 2 + 20));

            // One pen is restyled for every legend sample, so each color, width or dash change
            // carries into all later samples. That is why later entries set DashStyle back to
            // Solid.
            blackPen.Color = Color.Cyan;
            blackPen.Width = 2;
            blackPen.DashStyle = DashStyle.Dot;
            blackPen.DashOffset = 100;

            gp.DrawLine(blackPen, 360, (positionYStart / 2 + 30), 400, (positionYStart / 2 + 30));
            gp.DrawString("ACOEM", drawFontMat, GreenMatBrush, 410, (positionYStart / 2 + 20));

            blackPen.Color = Color.Brown;
            blackPen.DashStyle = DashStyle.Dash;
            gp.DrawLine(blackPen, 500, (positionYStart / 2 + 30), 540, (positionYStart / 2 + 30));
            gp.DrawString("LLN", drawFontMat, GreenMatBrush, 550, (positionYStart / 2 + 20));

            blackPen.Color = Color.Blue;
            blackPen.DashStyle = DashStyle.Solid;

            gp.DrawLine(blackPen, 150, (positionYStart / 2 + 60), 190, (positionYStart / 2 + 60));
            gp.DrawString("LLDr", drawFontMat, GreenMatBrush, 200, (positionYStart / 2 + 50));

            blackPen.Color = Color.LightBlue;
            blackPen.DashStyle = DashStyle.DashDotDot;
            gp.DrawLine(blackPen, 360, (positionYStart / 2 + 60), 400, (positionYStart / 2 + 60));
            gp.DrawString("LLDa", drawFontMat, GreenMatBrush, 410, (positionYStart / 2 + 50));

            blackPen.Color = Color.Red;
            blackPen.DashStyle = DashStyle.Solid;
            gp.DrawLine(blackPen, 500, (positionYStart / 2 + 60), 540, (positionYStart / 2 + 60));
            gp.DrawString("60% Pred.", drawFontMat, GreenMatBrush, 550, (positionYStart / 2 + 50));

            // Draw the report and recommendations.
            printInfo(gp, positionYStart);

        }

        /************* Prints the report of the individual below the graph,
         *********** USING THE SIZE OF LETTER PAPER. ********** 
         */
        private void printInfo(Graphics g, int nHeight)
        {

            SolidBrush blackMatBrush = new SolidBrush(Color.Black);
            Font drawFontMat = new Font("Verdana", 11, FontStyle.Bold);
            Font drawFontNMat = new Font("Verdana", 11, FontStyle.Regular);

            #region REPORTING
            // The classification is computed once here for the LAST OBSERVATION rows; each
            // Recommendations method below recomputes it on every call.
            string[] lastObs = determineLastObs();

            // nline counts report rows. Each row sits at nHeight / 2 + 80 + nline * 20, so rows
            // are 20 units apart, and row 0 is 60 units below the legend's first label.
            int nline = 0;
            /**  ID *************/
            g.DrawString("ID: ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80));
            g.DrawString(comboBox1.SelectedItem.ToString(), drawFontNMat, blackMatBrush, 100, (nHeight / 2 + 80));

            /******** DATE OF LAST TEST *****/
            g.DrawString("DATE OF LAST TEST: ", drawFontMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
            // The date shares row 0 with the ID, so nline advances only after it.
            g.DrawString(LastTestDate.ToShortDateString(), drawFontNMat, blackMatBrush, 560, (nHeight / 2 + 80 + nline * 20));
            nline++;

            /** FOLLOW-UP YEARS *****/
            g.DrawString("YEARS OF FOLLOW-UP: ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
            g.DrawString(FollowUpYears, drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
            nline++;

            /*** REGRESSION SLOPE ****/
            g.DrawString("REGRESSION SLOPE: ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
            g.DrawString(getCI(), drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
            nline++;

            /******* WITHIN PERSON VARIATION *********/
            g.DrawString("WITHIN-PERSON VARIATION: ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
            // The individual's residual spread from getRMSE is shown beside the program-wide
            // MeanSp, which is rounded to whole mL.
            g.DrawString(getRMSE() + " individual       " + Math.Round(MeanSp) + " mL program", drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
            nline++;

            g.DrawString("INTERPRETATION: ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
            nline++;

            // The LAST OBSERVATION heading appears only if at least one slot is not "Normal". It
            // shares a row with the first abnormal finding, and findings print in the order FEV1
            // (slot 0), FVC (slot 2), then FEV1/FVC (slot 1).
            if (!(lastObs[0].Equals("Normal") && lastObs[1].Equals("Normal") && lastObs[2].Equals("Normal")))
            {
                g.DrawString("LAST OBSERVATION:  ", drawFontMat, blackMatBrush, 70, (nHeight / 2 + 80 + nline * 20));
                if (!lastObs[0].Equals("Normal"))
                {
                    g.DrawString(lastObs[0], drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
                    nline++;
                }

                if (!lastObs[2].Equals("Normal"))
                {
                    g.DrawString(lastObs[2], drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
                    nline++;
                }
                if (!lastObs[1].Equals("Normal"))
                {
                    g.DrawString(lastObs[1], drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
                    nline++;
                }
            }

            g.DrawString("RATE OF FEV1 DECLINE:  ", drawFontMat, blackMatBrush, 70, (nHeight / 2 + 80 + nline * 20));
            g.DrawString(getRateD(), drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
            nline++;

            // Long follow-ups add two rows: the last-8-year rate, then whether decline is speeding
            // up or slowing. getDecline gives null when the two slopes differ by less than 0.5
            // mL/year.
            if (FollowUpYearsI >= 8)
            {
                g.DrawString(getRateDLast8(), drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
                nline++;

                g.DrawString(getDecline(), drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
                nline++;
            }

            g.DrawString("INDIVIDUAL VARIATION:", drawFontMat, blackMatBrush, 70, (nHeight / 2 + 80 + nline * 20));
            g.DrawString(determineRMSE(), drawFontNMat, blackMatBrush, 358, (nHeight / 2 + 80 + nline * 20));
            nline++;

            /**************** RECOMMENDATIONS ***************/
            g.DrawString("SUGGESTED ACTIONS:  ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
            nline++;
            // Suggestions use a 10-point regular font. Each one advances nline by getLines of its
            // text plus one.
            drawFontMat = new Font("Verdana", 10, FontStyle.Regular);
            // The re-test suggestion is dropped when follow-up is under 8 years, a risk suggestion
            // exists and the re-test text contains "low". The LLDr text matches through the word
            // "below", so in that case only the risk text, which also asks for a re-test, is
            // printed.
            if (RecommendationsRetest() != null)
                if (!(FollowUpYearsI < 8 && RecommendationsRisk() != null && RecommendationsRetest().IndexOf("low") >= 0))
                {
                    g.DrawString("• " + RecommendationsRetest(), drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
                    nline = nline + getLines(RecommendationsRetest()) + 1;
                }

            if (RecommendationsRate() != null)
            {
                g.DrawString("• " + RecommendationsRate(), drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
                nline = nline + getLines(RecommendationsRate()) + 1;
            }

            if (RecommendationsRisk() != null)
            {
                g.DrawString("• " + RecommendationsRisk(), drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
                nline = nline + getLines(RecommendationsRisk()) + 1;
            }

            if (RecommendationsRestriction() != null)
            {
                g.DrawString("• " + RecommendationsRestriction(), drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
                nline = nline + getLines(RecommendationsRestriction()) + 1;
            }

            // The variability note uses the same follow-up and three-test conditions as getRMSE
            // and prints when the residual spread exceeds 200 mL.
            if ((RegRMSE > 200) && (FollowUpYearsI > MinFlUpYr && age.Length >= 3))
            {
                g.DrawString("• The within-person's variation >200mL can be due to lack of spirometry quality control;  ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
                nline++;
                g.DrawString("   consider correcting data errors before interpretation. Factors such as occupational exposure, ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
                nline++;
                g.DrawString("   asthma, or personal factors can also increase variability in FEV1.", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
                nline++;
            }
            if (nline == 1) g.DrawString("• No abnormal findings. ", drawFontMat, blackMatBrush, 50, (nHeight / 2 + 80 + nline * 20));
            #endregion REPORTING
        }

        // Classifies the last observation: FEV1 against CYLADOR, LLN and 60% pred. (0), FEV1/FVC (1) and FVC (2).
        private string[] determineLastObs()
        {
            // The band uses a fixed two-point design factor: sqrt(12*(2-1)/(2*3)) = sqrt(2) ≈
            // 1.414. It is divided by the age span and scaled by SIGMAwr.
            double intv = 2.0;

            // With a single test the span is 0, so adjust is not finite and distance * adjust is
            // NaN. Every comparison with the band is then false, and no band message is produced.
            double distance = age[age.Length - 1] - age[0]; // total years of age in range
            double adjust = Math.Sqrt(12 * (intv - 1) / (intv * (intv + 1))) / distance;
            adjust = adjust * SIGMAwr;

            double Yeq; // Estimated FEV1 at the first age.

            double CYLADORLower;
            double CYLADORUpper;
            double CYLADORLowerLimit;
            double CYLADORUpperLimit;

            double LLNFEV1;
            double LLNRatio;
            double PredFEV1;
            double FEV1Below;
            double LLNFVC;
            double PredFVC;
            double FVCBelow;

            string str60FEV1 = null;
            string strCYLADOR = null;
            string strRatio = null;
            string strFVC60 = null;


            string[] lastObsTips = new string[3];

            // Under 8 years the band is centred on the FEV1 expected after falling at RefRate over
            // the span. Its half-width is distance*Yeq*1.645*adjust; distance cancels, leaving
            // Yeq*1.645*1.414*SIGMAwr. Example: Yeq 3000, span 10, RefRate 30 and SIGMAwr 0.03
            // give a centre of 2700 and a half-width near 209, so the band runs from 2491 to 2909.
            if (FollowUpYearsI < 8)
            {
                // The comparison is strict, so two equal first tests use the first alone; the
                // value is the same as their average.
                if ((MLFEV1.Length >= 2) && (MLFEV1[1] > MLFEV1[0]))
                {
                    Yeq = (MLFEV1[1] + MLFEV1[0]) / 2;
                    CYLADORLower = Math.Round(Yeq - distance * RefRate - distance * Yeq * 1.645 * adjust);
                    CYLADORUpper = Math.Round(Yeq - distance * RefRate + distance * Yeq * 1.645 * adjust);
                }
                else
                {
                    Yeq = MLFEV1[0];
                    CYLADORLower = Math.Round(Yeq - distance * RefRate - distance * Yeq * 1.645 * adjust);
                    CYLADORUpper = Math.Round(Yeq - distance * RefRate + distance * Yeq * 1.645 * adjust);
                }
                // Only the last FEV1 is tested against the band; between the limits strCYLADOR
                // stays null.
                if (MLFEV1[MLFEV1.Length - 1] < CYLADORLower) strCYLADOR = "FEV1 below LLDr";
                if (MLFEV1[MLFEV1.Length - 1] > CYLADORUpper) strCYLADOR = "FEV1 above upper limit";
            }
            else
            {
                // From 8 years on, the individual's regression replaces the reference. Yeq is the
                // fitted FEV1 at the first age and the rate is -RegSlope, so a slope of -40 lowers
                // the centre 40 mL per year of span. The below-LLDr text also carries that rate.
                Yeq = RegSlope * age[0] + RegIntercept;
                CYLADORLowerLimit = Math.Round(Yeq - distance * (-RegSlope) - distance * Yeq * 1.645 * adjust);
                CYLADORUpperLimit = Math.Round(Yeq - distance * (-RegSlope) + distance * Yeq * 1.645 * adjust);

                if (MLFEV1[MLFEV1.Length - 1] < CYLADORLowerLimit) strCYLADOR = "FEV1 below LLDr for " + Math.Round(-RegSlope) + "mL/year ";
                if (MLFEV1[MLFEV1.Length - 1] > CYLADORUpperLimit) strCYLADOR = "FEV1 above upper limit ";
            }

            // Predicted and LLN values use the current TheAge, not the age at any test, through
            // whichever equations CustomLLN selects.
            LLNFEV1 = LLNValue(TheAge, TheRace, TheSex, TheHeight, "LLN");
            PredFEV1 = LLNValue(TheAge, TheRace, TheSex, TheHeight, "PRD");
            LLNRatio = LLNRatioValue(TheAge, TheRace, TheSex, TheHeight, "LLN");

            // Without custom equations the FVC limit is 70% of predicted FVC. For example, a
            // predicted 4000 mL gives an LLN of 2800 mL and a 60% cutoff of 2400 mL.
            if (CustomLLN) LLNFVC = LLNValueFVC(TheAge, TheRace, TheSex, TheHeight, "LLN");
            else LLNFVC = LLNValueFVC(TheAge, TheRace, TheSex, TheHeight, "PRD") * 0.7;
            PredFVC = LLNValueFVC(TheAge, TheRace, TheSex, TheHeight, "PRD");

            FEV1Below = 0.6 * PredFEV1;
            FVCBelow = 0.6 * PredFVC;

            // The 60% cut is checked first, so a value below it reads only "below 60% pred." and
            // never also "below LLN". Example: a predicted 3500 mL gives a 2100 mL cut; with an
            // LLN of 2900, a last FEV1 of 2500 reads "FEV1 below LLN".
            if (MLFEV1[MLFEV1.Length - 1] < FEV1Below) str60FEV1 = "FEV1 below 60% pred."; else if (MLFEV1[MLFEV1.Length - 1] < LLNFEV1) str60FEV1 = "FEV1 below LLN";

            // The last ratio is compared with both its LLN and the fixed 0.7, giving one of three
            // messages depending on which limits it falls under.
            if (FEV1FVC[FEV1FVC.Length - 1] < LLNRatio && FEV1FVC[FEV1FVC.Length - 1] < 0.7) strRatio = "FEV1/FVC below LLN & 0.7";
            else if (FEV1FVC[FEV1FVC.Length - 1] < LLNRatio) strRatio = "FEV1/FVC below LLN, ";
            else if (FEV1FVC[FEV1FVC.Length - 1] < 0.7) strRatio = "FEV1/FVC below 0.7";

            if (MLFVC[MLFVC.Length - 1] < FVCBelow) strFVC60 = "FVC below 60% pred."; else if (MLFVC[MLFVC.Length - 1] < LLNFVC) strFVC60 = "FVC below LLN";

            // Slot 0 merges the two FEV1 checks. It is "Normal" if neither fired, the band text
            // alone if only that fired, or both joined by "; " with the percent-predicted text
            // first.
            if ((strCYLADOR == "" || strCYLADOR == null) && (str60FEV1 == "" || str60FEV1 == null))
                str60FEV1 = "Normal";
            else if (str60FEV1 == "" || str60FEV1 == null) str60FEV1 = strCYLADOR;
            else if (!(strCYLADOR == null || strCYLADOR == "")) str60FEV1 = str60FEV1 + "; " + strCYLADOR;

            // The ratio and FVC slots default to "Normal", so callers can test each slot with
            // IndexOf without null checks.
            if (strRatio == null) strRatio = "Normal";
            if (strFVC60 == null) strFVC60 = "Normal";

            lastObsTips[0] = str60FEV1;
            lastObsTips[1] = strRatio;
            lastObsTips[2] = strFVC60;
            return lastObsTips;
        }

        /// <summary>
        /// This is the lower 95% bound for the regression slope. The margin is RegRMSE *
        /// sqrt(12(n-1)/(n(n+1))) / span, with n the number of FEV1 tests. Example: 5 tests over 8
        /// years with RegRMSE 100 give sqrt(1.6)/8 ≈ 0.158 and a margin near 15.8; for a slope of
        /// -40 the bound is round(-40 - 31) = -71. It returns 0 when follow-up is below MinCIYr.
        /// </summary>
        private double getLB()
        {
            double LB = 0;
            if (FollowUpYearsI >= MinCIYr)
            {
                double intv = MLFEV1.Length;
                double distance = age[age.Length - 1] - age[0]; // total years of age in range
                double adjust = Math.Sqrt(12 * (intv - 1) / (intv * (intv + 1))) / distance;
                double LBMargin = adjust * RegRMSE;
                LB = Math.Round(RegSlope - 1.96 * LBMargin);
            }
            return LB;
        }

        /// <summary>
        /// This mirrors getLB with the margin added; the same example gives round(-40 + 31) = -9.
        /// </summary>
        private double getUB()
        {
            double UB = 0;
            if (FollowUpYearsI >= MinCIYr)
            {
                double intv = MLFEV1.Length;
                double distance = age[age.Length - 1] - age[0]; // total years of age in range
                double adjust = Math.Sqrt(12 * (intv - 1) / (intv * (intv + 1))) / distance;
                double LBMargin = adjust * RegRMSE;
                UB = Math.Round(RegSlope + 1.96 * LBMargin);
            }
            return UB;
        }

        /// <summary>
        /// Formats the signed slope with its interval, e.g. "-40 mL/year, 95% CI ( -71, -9 ) ". It
        /// returns null when the slope's text is "NaN" or follow-up is below MinCIYr.
        /// </summary>
        private string getCI()
        {
            string CIReport = null;
            if ((!RegSlope.ToString().Equals("NaN")) && (FollowUpYearsI >= MinCIYr))
            {
                CIReport = Math.Round(RegSlope) + " mL/year";
                CIReport += ", 95% CI ( " + getLB() + ", " + getUB() + " ) ";
            }
            return CIReport;
        }

        /// <summary>
        /// Decline is the negated slope, so the bounds are negated and swapped to stay in ascending
        /// order: the same example reads "Overall: 40 mL/year, 95% CI ( 9, 71 ) ".
        /// RecommendationsRate cuts this text by the length of its prefix.
        /// </summary>
        private string getRateD()
        {
            string CIReport = null;
            if ((!RegSlope.ToString().Equals("NaN")) && FollowUpYearsI >= MinCIYr)
            {
                CIReport = Math.Round(-RegSlope) + " mL/year";
                CIReport = "Overall: " + CIReport + ", 95% CI ( " + (-getUB()) + ", " + (-getLB()) + " ) ";
            }

            return CIReport;
        }

        /// <summary>
        /// Gives the slope interval as a plain range, or null under MinCIYr.
        /// </summary>
        private string getRange()
        {
            string CIReport = null;
            if (FollowUpYearsI >= MinCIYr)
            {
                CIReport = "Ranges from " + getLB() + " to " + getUB() + " mL/year";
            }
            return CIReport;
        }

        /// <summary>
        /// The last element of Acc supplies the rate for the last 8 years. Below MinCIYr only the
        /// bare rate is returned, without the "Last 8 years: " prefix or an interval.
        /// </summary>
        private string getRateDLast8()
        {
            string CIReport = null;

            if (!Acc[Acc.Length - 1].ToString().Equals("NaN")) CIReport = Math.Round(-Acc[Acc.Length - 1]) + " mL/year";
            if (FollowUpYearsI >= MinCIYr)
            {

                CIReport = "Last 8 years: " + CIReport + ", 95% CI ( " + (-getUBLast8()) + ", " + (-getLBLast8()) + " ) ";
            }
            return CIReport;
        }

        // Accelerate and deceleration for the last 8 year period.

        private double getLBLast8()
        {
            double LB = 0;
            if (FollowUpYearsI >= MinCIYr)
            {
                // This uses the same margin formula as getLB, with p8 and d8 in place of the test
                // count and age span and the last AccRMSE in place of RegRMSE.
                double adjust = Math.Sqrt(12 * (p8 - 1) / (p8 * (p8 + 1))) / d8;
                double LBMargin = adjust * AccRMSE[AccRMSE.Length - 1];
                LB = Math.Round(Acc[Acc.Length - 1] - 1.96 * LBMargin);
            }
            return LB;
        }

        private double getUBLast8()
        {
            double UB = 0;
            if (FollowUpYearsI >= MinCIYr)
            {
                double adjust = Math.Sqrt(12 * (p8 - 1) / (p8 * (p8 + 1))) / d8;
                double LBMargin = adjust * AccRMSE[AccRMSE.Length - 1];
                UB = Math.Round(Acc[Acc.Length - 1] + 1.96 * LBMargin);
            }
            return UB;
        }

        /// <summary>
        /// Compares the last-8-year slope with the overall slope. A difference of +0.5 mL/year or
        /// more means a less negative slope, so decline is slowing; -0.5 or less means it is
        /// speeding up. In between, or under 8 years, the result is null. Example: overall -40 and
        /// recent -30 differ by +10, giving "decreasing".
        /// </summary>
        private string getDecline()
        {
            string str8 = null;
            if (FollowUpYearsI >= 8)
                if ((Acc[Acc.Length - 1] - RegSlope) >= 0.5)
                    str8 = "Rate of decline is decreasing.";
                else if ((Acc[Acc.Length - 1] - RegSlope) <= -0.5) str8 = "Rate of decline is increasing.";
            return str8;
        }

        // The within-person variation around the regression line.
        public string getRMSE()
        {
            // The result is "N/A" unless follow-up exceeds MinFlUpYr, there are at least three
            // ages, and RegRMSE's text is not "Infinity".
            string sdMeasure = "N/A";
            if (FollowUpYearsI > MinFlUpYr && age.Length >= 3 && !RegRMSE.ToString().Equals("Infinity"))
                sdMeasure = Math.Round(RegRMSE) + " mL";
            return sdMeasure;
        }

        private string RecommendationsRetest()
        {
            string retest = null;

            // Under 8 years the LLDr text also suggests intervention; from 8 years on it suggests
            // annual testing only. The embedded "\n   " puts wrapped text under the bullet when
            // printed.
            if (FollowUpYearsI < 8)
            {
                if (determineLastObs()[0].IndexOf("FEV1 below LLDr") >= 0)
                    retest = "Examine spirometry quality and re-test. If confirmed that FEV1 is below LLDr consider annual testing \n   and intervention.";
            }
            else if (determineLastObs()[0].IndexOf("FEV1 below LLDr") >= 0) retest = "Examine spirometry quality and re-test. If confirmed that FEV1 is below LLDr consider annual testing.";

            // This runs after the CYLADOR branches and replaces any earlier text. Slot 0 can hold both
            // messages only if the band is inverted.
            if (determineLastObs()[0].IndexOf("FEV1 above upper limit") >= 0) retest = "Last observation appears to be excessively high. Consider examining spirometry quality and correcting \n   errors.";
            return retest;
        }

        /// <summary>
        /// A suggestion is made only from 8 years on, with overall decline above 60 mL/year and a
        /// rate that is increasing. Substring(8) drops "Overall:" and keeps the space after it. The
        /// Last8 cut starts at index 14, just past "Last 8 years: ", and runs through the first
        /// comma, e.g. "45 mL/year,"; the part after ", " supplies the interval.
        /// </summary>
        private string RecommendationsRate()
        {
            string rate = null;
            double slope8;

            if (FollowUpYearsI >= 8)
            {
                slope8 = Math.Round(-RegSlope);

                // IndexOf > 0 is enough, since "increasing" never starts getDecline's text.
                if (slope8 > 60 && getDecline() != null)
                    if (getDecline().IndexOf("increasing") > 0)
                        rate = "The rate of FEV1 decline is " + getRateD().Substring(8) + "overall and increased to " +
                            getRateDLast8().Substring(14, getRateDLast8().IndexOf(",") - 13) + "\n   " +
                            getRateDLast8().Substring(getRateDLast8().IndexOf(",") + 2) + "over the last 8 years; consider annual testing and intervention.";
            }
            return rate;
        }

        private string RecommendationsRisk()
        {
            int cut;
            string risk = null;

            // Under 8 years the checks run in priority order. First is FEV1 below 60%, with or
            // without a low ratio; then a ratio below LLN; then FEV1 below LLN alone. That last
            // case is skipped when RecommendationsRestriction reports mixed impairment. A ratio
            // only below 0.7 does not contain "FEV1/FVC below LLN" and gives nothing here.
            if (FollowUpYearsI < 8)
            {
                if (determineLastObs()[0].IndexOf("FEV1 below 60%") >= 0)
                    if (determineLastObs()[1].IndexOf("FEV1/FVC below LLN") >= 0)
                        risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below 60% pred. and FEV1/FVC is \n"
                        + "   below LLN, this individual has substantial impairment of lung function; consider annual testing, "
                         + "\n   intervention, and referral for clinical investigation.";
                    else risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below 60% pred. this individual has "
                         + "\n   substantial impairment of lung function; consider annual testing, intervention, and referral for "
                         + "\n   clinical investigation.";

                else if (determineLastObs()[1].IndexOf("FEV1/FVC below LLN") >= 0)
                    if (determineLastObs()[0].IndexOf("FEV1 below LLN") >= 0)
                        risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below LLN and FEV1/FVC is below "
                            + "\n   LLN, this individual has airflow obstruction; consider annual testing and intervention.";
                    else risk = "Examine spirometry quality and re-test. If confirmed that FEV1/FVC is below LLN, this individual has "
                            + "\n   airflow obstruction; consider annual testing and intervention.";
                else if (determineLastObs()[0].IndexOf("FEV1 below LLN") >= 0)
                    if (RecommendationsRestriction() == null || RecommendationsRestriction().IndexOf("mixed") < 0)
                        risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below LLN consider annual testing "
                             + "\n   and intervention.";
            }
            else
            {
                // From 8 years on, COPDAge gives an age cut from race, sex and height. At or below
                // 70, every message names that age, and with no low ratio the age-based warning is
                // given on its own.
                cut = COPDAge(TheRace, TheSex, TheHeight);

                if (determineLastObs()[0].IndexOf("FEV1 below 60%") >= 0)
                    if (determineLastObs()[1].IndexOf("FEV1/FVC below LLN") >= 0) risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below 60% pred. and FEV1/FVC is "
                          + "\n   below LLN, this individual has substantial impairment of lung function; consider annual testing, "
                          + "\n   intervention, and referral for clinical investigation.";
                    else risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below 60% pred. this individual has "
                          + "\n   substantial impairment of lung function; consider annual testing, intervention, and referral for "
                          + "\n   clinical investigation.";
                else if (cut <= 70)
                {
                    if (determineLastObs()[1].IndexOf("FEV1/FVC below LLN") >= 0)
                        if (determineLastObs()[0].IndexOf("FEV1 below LLN") >= 0)
                            risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below LLN and FEV1/FVC is below LLN,"
                                 + "\n   this individual has airflow obstruction and is at risk of developing moderate-severe respiratory impairment around " + cut + " \n   years of age; consider annual testing and intervention.";
                        else
                            risk = "Examine spirometry quality and re-test. If confirmed that FEV1/FVC is below LLN, this individual has \n   airflow obstruction and is at risk of developing moderate-severe respiratory impairment around " +
                                cut + " years of age; \n   consider annual testing and intervention.";
                    else risk = "Examine spirometry quality and re-test. Because this individual is at risk of developing moderate-"
                        + "\n   severe respiratory impairment around " + cut
                        + " years of age; consider annual testing and intervention.";
                }
                else if (cut > 70)
                {
                    // Above 70, only a ratio below LLN gives a message, and a regression slope
                    // below -90 mL/year then replaces whatever was set.
                    if (determineLastObs()[1].IndexOf("FEV1/FVC below LLN") >= 0)
                        if (determineLastObs()[0].IndexOf("FEV1 below LLN") >= 0)
                            risk = risk = "Examine spirometry quality and re-test. If confirmed that FEV1 is below LLN and FEV1/FVC is below "
                                + "\n   LLN, this individual has airflow obstruction; consider annual testing and intervention.";
                        else risk = risk = "Examine spirometry quality and re-test. If confirmed that FEV1/FVC is below LLN, this individual "
                                + "\n   has airflow obstruction; consider annual testing and intervention.";
                    if (RegSlope < -90)
                        risk = "Examine spirometry quality and re-test. If confirmed that rate of FEV1 decline is > 90 mL/yr, consider"
                            + "\n   annual testing and intervention.";
                }
            }

            return risk;
        }

        /// <summary>
        /// Runs only when the ratio slot has no "FEV1/FVC below" finding, which also excludes the
        /// 0.7 one. FEV1 below LLN with a low FVC reads as mixed impairment; otherwise a low FVC
        /// reads as restrictive unless FEV1 is below 60% predicted. Because slot 0 holds either the
        /// 60% text or the LLN text, an FEV1 under 60% with a low FVC and a normal ratio gives
        /// null.
        /// </summary>
        private string RecommendationsRestriction()
        {
            string restriction = null;

            if (determineLastObs()[1].IndexOf("FEV1/FVC below") < 0)
                if (determineLastObs()[0].IndexOf("FEV1 below LLN") >= 0)
                {
                    if (determineLastObs()[2].IndexOf("FVC below") >= 0)
                        restriction = "Examine spirometry quality and re-test. If confirmed that FVC and FEV1 are below LLN and FEV1/FVC "
                                    + "\n   is above LLN, this individual may have mixed impairment; consider annual testing and intervention.";
                }
                else if (determineLastObs()[2].IndexOf("FVC below") >= 0 && determineLastObs()[0].IndexOf("FEV1 below 60%") < 0)
                    restriction = "Examine spirometry quality and re-test. If confirmed that FVC is below LLN and FEV1/FVC is above "
                                + "\n   LLN, this individual may have restrictive impairment; consider annual testing and intervention.";
            return restriction;
        }

        #region referenceEquations
        /// <summary>
        ///    Internal function that calculates LLN for FEV1.</summary>
        protected double LLNValue(double age, int race, int sex, double mdheightcm, string PorL)
        {
            // A PorL of "LLN" asks for the lower limit; any other text returns the predicted
            // value.
            if (!CustomLLN)
                return LLNValueH(age, race, sex, mdheightcm, PorL);
            else
                return LLNValueC(age, sex, mdheightcm, PorL);
        }

        /// <summary>
        /// Built-in equations choose coefficients by race code (1, 3 or any other) and sex (0 or
        /// 1). The value is quadratic in age plus a height-squared term, scaled by 1000 to the mL
        /// scale of the test values. A sex other than 0 or 1 leaves every coefficient at 0 and
        /// returns 0.
        /// </summary>
        protected double LLNValueH(double age, int race, int sex, double mdheightcm, string PorL)
        {
            double LLN;

            double b0 = 0, b1 = 0, b2 = 0, b3 = 0, b4 = 0;

            //male, race 1:
            if (race == 1 & sex == 0)
            {
                b0 = 0.5536; b1 = -0.01303; b2 = -0.000172; b3 = 0.00014098; b4 = 0.00011607;
            }
            //male, race 3:
            if (race == 3 & sex == 0)
            {
                b0 = 0.3411; b1 = -0.02309; b2 = 0.000000; b3 = 0.00013194; b4 = 0.00010561;
            }
            //male, other races:
            if (race != 1 & race != 3 & sex == 0)
            {
                b0 = 0.6036; b1 = -0.02928; b2 = 0.000000; b3 = 0.00015104; b4 = 0.00012670;
            }
            //female, race 1:
            if (race == 1 & sex == 1)
            {
                b0 = 0.4333; b1 = -0.00361; b2 = -0.000194; b3 = 0.00011496; b4 = 0.00009283;
            }
            //female, race 3:
            if (race == 3 & sex == 1)
            {
                b0 = 0.3433; b1 = -0.01283; b2 = -0.000097; b3 = 0.00010846; b4 = 0.00008546;
            }
            //female, other races:
            if (race != 1 & race != 3 & sex == 1)
            {
                b0 = 0.4529; b1 = -0.01178; b2 = -0.000113; b3 = 0.00012154; b4 = 0.00009890;
            }

            // Intercept and age terms are shared; only the height-squared coefficient differs, b4
            // for the LLN and b3 for the predicted value.
            if (PorL == "LLN") LLN = (b0 + b1 * age + b2 * age * age + b4 * mdheightcm * mdheightcm) * 1000;
            else LLN = (b0 + b1 * age + b2 * age * age + b3 * mdheightcm * mdheightcm) * 1000;

            return LLN;
        }
        protected double LLNValueC(double age, int sex, double mdheightcm, string PorL)
        {
            double LLN;
            // User defined lung function reference equations

            double b0 = 0, b1 = 0, b2 = 0, b3 = 0, b4 = 0, b5 = 0, b6 = 0, b7 = 0;
            double height;

            // Custom equations take height in metres.
            height = mdheightcm / 100; //cm to m

            //male:
            if (sex == 0)
            {
                // Row 0 of ReferenceEquations.b holds the male coefficients and row 1 the female,
                // each with at least eight entries. Any other sex leaves all coefficients at 0 and
                // returns 0.
                b0 = ReferenceEquations.b[0][0]; b1 = ReferenceEquations.b[0][1]; b2 = ReferenceEquations.b[0][2]; b3 = ReferenceEquations.b[0][3]; b4 = ReferenceEquations.b[0][4];

                b5 = ReferenceEquations.b[0][5];
                b6 = ReferenceEquations.b[0][6];
                b7 = ReferenceEquations.b[0][7];
            }

            //female:
            if (sex == 1)
            {
                b0 = ReferenceEquations.b[1][0]; b1 = ReferenceEquations.b[1][1]; b2 = ReferenceEquations.b[1][2]; b3 = ReferenceEquations.b[1][3]; b4 = ReferenceEquations.b[1][4];

                b5 = ReferenceEquations.b[1][5];
                b6 = ReferenceEquations.b[1][6];
                b7 = ReferenceEquations.b[1][7];
            }

            // The predicted value is a polynomial in age, height up to the cube and an
            // age-by-height term. The LLN subtracts b7 before scaling, so a b7 of 0.5 puts the LLN
            // 500 mL below predicted.
            if (PorL == "LLN")
                LLN = (b0 + b1 * age + b2 * Math.Pow(age, 2) + b3 * age * height + b4 * height + b5 * Math.Pow(height, 2) + b6 * Math.Pow(height, 3) - b7) * 1000;
            else LLN = (b0 + b1 * age + b2 * Math.Pow(age, 2) + b3 * age * height + b4 * height + b5 * Math.Pow(height, 2) + b6 * Math.Pow(height, 3)) * 1000;
            return LLN;
        }

        /// <summary>
        ///    Internal function for calcualting LLN for FVC.</summary>
        protected double LLNValueFVC(double age, int race, int sex, double mdheightcm, string PorL)
        {

            // Makes the same built-in or custom switch as LLNValue, for FVC; determineLastObs uses
            // its LLN only when CustomLLN is set.
            if (!CustomLLN)
                return LLNValueFVCH(age, race, sex, mdheightcm, PorL);
            else
                return LLNValueFVCC(age, sex, mdheightcm, PorL);
        }
        #endregion
    } // end of Form1
}
