/*
 * Draws the main chart window and starts the program. On each paint the form sizes panel1 and
 * panel2 for single or dual view and draws the chart chosen by EvaluationT onto the panels' own
 * Graphics. It also rewrites status bar panels 1 to 8 as that chart's legend. Main fixes the
 * culture to en-US and takes the single Form1 from GetInstance. It reads a database and table from
 * the command line or from the form, checks them with DetectDB and loads them with AutoLoadDB
 * before running the message loop. Picking an entry in comboBox1 loads one person, returns to the
 * group, or filters QC data by operator, then calls Invalidate so OnPaint redraws.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms; 

namespace CYLADOR
{
	 public partial class Form1 : System.Windows.Forms.Form
        {
			/// <summary>
			/// Graphics come from panel1.CreateGraphics and panel2.CreateGraphics rather than
			/// e.Graphics, so every chart lands on the child panels and not on the form's own
			/// surface. Shared fields such as x2 and y2 are recomputed here first, because the
			/// drawing routines below read them.
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics g= panel1.CreateGraphics();
				Graphics gDualWin= panel2.CreateGraphics(); //2011.12.13
			
               	Pen     blueCurve   = new Pen(Color.Blue, 3);
				// Despite its name this brush paints red; it writes the Sp/Sr target note into
				// panel2 in the GSpSr view.
				SolidBrush blueBrush = new SolidBrush(Color.Red);
				SolidBrush greenBrush= new SolidBrush(Color.Green);
				Font font = new Font("Verdana", 10); 
			
				// Recomputed on every paint, so x2 follows panel1's current width and keeps the
				// right edge of the plot x1 pixels in from panel1's right side.
				x2 = panel1.Width - x1; //modifide 12.2010
				// Dual view splits the form height 3:2. For example, a form 1000 px high gives
				// panel1 600 px and panel2 400 px minus the status bar height. It also turns
				// ShowFVC off and disables the Report menu. Single view gives panel1 the form
				// height minus 200 and panel2 a fixed 100 px.
				if (DualWin) //2011.12.13
				{
					ShowFVC=false;
					panel1.Height =(this.Height*3)/5;
					panel2.Height =(this.Height*2)/5-statusBar1.Height;
					menuItemReport.Enabled=false;
				}
				else 
				{
					panel1.Height = this.Height-200;
					panel2.Height = 100;
					menuItemReport.Enabled=true;
				}
				// Must follow the panel1.Height assignment above, since y2 sits 70 px above
				// panel1's new bottom edge. The IDaulWin view later overwrites y2 for panel2, and
				// this line restores it on the next paint.
				y2 = panel1.Height - 70;//modified 12.2010 and Mar.24 /2011
				

				g.SmoothingMode    = SmoothingMode.AntiAlias;
				gDualWin.SmoothingMode    = SmoothingMode.AntiAlias;
				// label1 is centred horizontally on panel1 at one third of its height. label2 is
				// centred under label1, and the two picture boxes stack below them with 20 px and
				// 10 px gaps. The position is read through _form1, which is this same form when it
				// was created by GetInstance.
				label1.Location = new Point (_form1.panel1.Left+_form1.panel1.Width/2-_form1.label1.Width/2,_form1.panel1.Top+_form1.panel1.Height/3);
				label2.Location = new Point (label1.Left+(label1.Width - label2.Width)/2,label1.Top+label1.Height);
				pictureBoxDALRIVIK.Location = new Point (label1.Left+(label1.Width - pictureBoxDALRIVIK.Width)/2,label2.Top+label2.Height+20);
				pictureBoxNORBETOR.Location = new Point (label1.Left+(label1.Width - pictureBoxNORBETOR.Width)/2,pictureBoxDALRIVIK.Top+pictureBoxDALRIVIK.Height+10);

			// Each view draws its chart and then sets status bar panels 1 to 8. Panels a view does
			// not use are blanked, so legends left over from the previous view do not linger.
			switch(EvaluationT)
			{
				// Sp and Sr curves go on panel1. panel2 is docked at the top for the 4% target
				// note, but the note is drawn only while progressBarRiskList is hidden.
				case EvaluationType.GSpSr:
					DrawCoordinateSpSr(g,false);
					DrawSpCurve(g);
					DrawSrCurve(g);
					panel2.Dock = DockStyle.Top;
					panel2.BringToFront();
					if (!progressBarRiskList.Visible)
					{
						gDualWin.Clear(panel2.BackColor); 
						panel2.Show();
    					gDualWin.DrawString("• The target for the program’s variation should be Sr below 4%. If Sr is above 4% focus should be on improving spirometry quality. ",font,blueBrush,new Rectangle(30,20, panel2.Width-60,panel2.Height-40));					
					}
			
					// Mean Sp is rounded to 0.1 mL, and MeanSr is scaled by 100 before rounding,
					// so 0.0312 shows as "3.1%". Convert.ToString formats with the current
					// culture, which Main sets to en-US, so the decimal separator is a period.
					statusBar1.Panels[1].Text = "Mean Sp= "  +Convert.ToString(Math.Round(MeanSp,1))+ " mL";
					statusBar1.Panels[2].Text = "Mean Sr= "+Convert.ToString(Math.Round(100*MeanSr,1)) +"%";
					statusBar1.Panels[3].Text = "Sp";
					// Icons are loaded from files in currentDir on every paint; if a file is
					// missing, the Icon constructor throws during painting.
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\GreenC.ico");
					statusBar1.Panels[3].ToolTipText = "Absolute Within-person Variation";
					statusBar1.Panels[4].Text = "Sr";
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\RedC.ico");
					statusBar1.Panels[4].ToolTipText = "Relative Within-person Variation";
					statusBar1.Panels[2].Icon = null;
					statusBar1.Panels[5].Icon = null; 
					statusBar1.Panels[6].Icon = null; 
					statusBar1.Panels[7].Icon = null; 
					statusBar1.Panels[8].Icon = null;
					statusBar1.Panels[5].Text = "";
					statusBar1.Panels[6].Text = "";
					statusBar1.Panels[7].Text = "";
					statusBar1.Panels[8].Text = "";
					statusBar1.Panels[1].ToolTipText = null; 
					statusBar1.Panels[2].ToolTipText = null; 
					statusBar1.Panels[5].ToolTipText = null; 
					statusBar1.Panels[6].ToolTipText = null; 
					statusBar1.Panels[7].ToolTipText = null; 
					statusBar1.Panels[8].ToolTipText = null;
					break;

			case EvaluationType.GMeanFEV1:
					// Group mean chart for GroupMeanType. Panels 2 to 4 carry the predicted,
					// observed and percent-predicted legend, and panel2 is hidden.
					DrawCoordinateMean(g,false,GroupMeanType);
					DrawMeanCurve(g,GroupMeanType);
					statusBar1.Panels[1].Text = "";
					statusBar1.Panels[2].Text = "Predicted "+GroupMeanType+" ";    //new
					statusBar1.Panels[2].Icon = new Icon(currentDir+"\\GoldC.ico");
					statusBar1.Panels[2].ToolTipText = "Predicted FEV1";
					statusBar1.Panels[3].Text = "Observed "+GroupMeanType+" "; ;    //new
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\GreenC.ico");
					statusBar1.Panels[3].ToolTipText = "Observed FEV1";
					statusBar1.Panels[4].Text = "Percent Predicted "+GroupMeanType+" "; ;    //new
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\RedC.ico");
					statusBar1.Panels[4].ToolTipText = "Percent Predicted FEV1";
					statusBar1.Panels[5].Icon = null; 
					statusBar1.Panels[5].Text = "";
					statusBar1.Panels[5].ToolTipText = null; 
					statusBar1.Panels[6].Text = "";
					statusBar1.Panels[6].ToolTipText = null; 
					statusBar1.Panels[7].Text = "";
					statusBar1.Panels[7].ToolTipText = null; 
					statusBar1.Panels[8].Text = "";
					statusBar1.Panels[8].ToolTipText = null;
					panel2.Hide();
					break;

			case EvaluationType.GMeanFVC:
					// Same drawing as the FEV1 group mean view. Here only the text and icon of
					// panels 2 to 4 change, so their tooltips keep whatever the previous view set.
					DrawCoordinateMean(g,false,GroupMeanType);
					DrawMeanCurve(g,GroupMeanType);
					statusBar1.Panels[1].Text = "";
					statusBar1.Panels[2].Text = "Predicted "+GroupMeanType+" ";    //new
					statusBar1.Panels[2].Icon = new Icon(currentDir+"\\GoldC.ico");
					statusBar1.Panels[3].Text = "Observed "+GroupMeanType+" ";
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\GreenC.ico");
					statusBar1.Panels[4].Text = "Percent Predicted "+GroupMeanType+" ";
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\RedC.ico");
					statusBar1.Panels[5].Icon = null; 
					statusBar1.Panels[5].Text = "";
					statusBar1.Panels[5].ToolTipText = null; 
					statusBar1.Panels[6].Text = "";
					statusBar1.Panels[6].ToolTipText = null; 
					statusBar1.Panels[7].Text = "";
					statusBar1.Panels[7].ToolTipText = null; 
					statusBar1.Panels[8].Text = "";
					statusBar1.Panels[8].ToolTipText = null;
					panel2.Hide();
					break;

			case EvaluationType.IFEV1:
				
					// Individual FEV1 view. It draws the points and regression, then the
					// accelerate curves only when ACCP is set, and the cross-sectional curve only
					// when TheHeight is nonzero.
					panel2.Hide();
					DrawCoordinate(g,false);
					DrawPointsAndRegressionCurve(g);
					if (ACCP)
						DrawAccelerateCurve(g);
					if (ACCP)
						DrawAccelerate8Curve(g);
					if (TheHeight != 0) //height>0 means customed height
						DrawCrossSectionalCurve(g,TheRace,TheSex,TheHeight);

					//compare latest two height changes to get the one for referece line if we have to
					double StartHeight = (MLFEV1.Length >= 2 && MLFEV1[1]>=MLFEV1[0] )? ((MLFEV1[0] + MLFEV1[1])/2) : MLFEV1[0];
				   
					// StartHeight averages the first two MLFEV1 values when there are at least two
					// and the second is not lower; otherwise it is MLFEV1[0]. For example, {3000,
					// 3200} gives 3100 and {3200, 3000} gives 3200. MLFEV1[0] is read in every
					// case, so MLFEV1 must hold at least one value. With at least 8 follow-up
					// years, the reference line is drawn with true as its last argument, followed
					// by a second, dashed line.
					if (FollowUpYearsI>=8) //8 years
				    {
						if (MLFEV1.Length >= 2 && MLFEV1[1]>=MLFEV1[0] ) 
						{
							// The start value uses the same two-value rule as StartHeight. The
							// ACOEM line uses the same start age and value with 30 as its third
							// argument.
							DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],(MLFEV1[0]+MLFEV1[1])/2,RefRate, StartHeight,true);
							if(ACOEM)
								DrawACOME(g,(int)age[0],(MLFEV1[0]+MLFEV1[1])/2,30, StartHeight); //These two lines is added 1206
						}
						else 
						{
							DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],MLFEV1[0],RefRate, StartHeight,true);
							if(ACOEM)
								DrawACOME(g,(int)age[0],MLFEV1[0],30, StartHeight); //These two lines is added 1206
						}
					     // The pen switches to dashes only after the first line is drawn, so only
					     // the second line is dashed. The pen is created anew on each paint, so
					     // the dashes do not carry into the next one.
					     blueCurve.DashStyle = DashStyle.Dash;
                         blueCurve.DashCap = DashCap.Flat;
					     // The second line starts at age[0]+7 at the regression's predicted value,
					     // with -RegSlope as its rate. For example, age 40, RegSlope -30 and
					     // RegIntercept 4500 give a start at age 47 at 3090 with rate 30.
					     DrawLongitudinalCYLADOR(g,blueCurve, (int)(age[0]+7),RegSlope*(age[0]+7)+RegIntercept,-RegSlope, StartHeight,false);
					}
					else if (8>FollowUpYearsI && MLFEV1.Length >= 2 && MLFEV1[1]>=MLFEV1[0] )
					{	
						// With under 8 follow-up years, one reference line is drawn from the
						// averaged start value, with false as its last argument.
						DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],(MLFEV1[0]+MLFEV1[1])/2,RefRate,StartHeight,false); 
						if(ACOEM)
							DrawACOME(g,(int)age[0],(MLFEV1[0]+MLFEV1[1])/2,30, StartHeight); //These two lines is added 1206
					}
					else {
						// Fallback when the second value is lower or only one exists: the line
						// starts at MLFEV1[0].
						DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],MLFEV1[0],RefRate,StartHeight,false); //change
						if(ACOEM)
							DrawACOME(g,(int)age[0],MLFEV1[0],30, StartHeight); //These two lines is added 1206
					}

					// Panels 1 and 2 only get tooltips here; their text is not set in this view.
					statusBar1.Panels[1].ToolTipText = "The regression slope represents the rate of change in FEV1 in ml/yr for an individual. \nThe Group slope represents the mean rate of change for the group.";//modified 12.2010
					statusBar1.Panels[2].Icon = null;
					statusBar1.Panels[2].ToolTipText = "The Within-person variation Sw is estimated from the regression analysis \nand approximates the average deviation of the observed values from the regression line.\nThe Group Sw is Mean within-person variation for the group.";//modified 12.2010
					statusBar1.Panels[3].Text = "Regression Line";
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\Green.ico");
					statusBar1.Panels[3].ToolTipText = "The linear regression line is fitted from 4 years of follow-up.";//modified 12.2010
					statusBar1.Panels[4].Text = "60% Pred.";
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\Red.ico");
					statusBar1.Panels[4].ToolTipText = "The 60% of the predicted value limit identifies moderate lung function impairment.";//modified 12.2010
					// The LLN legend reports whether a custom lower limit is in use.
					if (CustomLLN)
						statusBar1.Panels[5].Text = "LLN: Customed";
					else
						statusBar1.Panels[5].Text = "LLN: Default";
					statusBar1.Panels[5].Icon = new Icon(currentDir+"\\Orange.ico");
					statusBar1.Panels[5].ToolTipText = "The lower limit of normal is based on a reference equation \nand identifies ˜5% of healthy never-smokers as abnormal. \nLLN identifies mild lung function impairment.";//modified 12.2010  
					statusBar1.Panels[6].Text = "ACOEM";
					statusBar1.Panels[6].Icon = new Icon(currentDir+"\\Cyan.ico");
					statusBar1.Panels[6].ToolTipText = "The limit of longitudinal decline recommended by ACOEM is based on 15% of annual decline as being excessive.";//modified 12.2010
					statusBar1.Panels[7].Text = "LLDr";
					statusBar1.Panels[7].Icon = new Icon(currentDir+"\\Blue.ico");
					statusBar1.Panels[7].ToolTipText = "The relative limit of longitudinal decline is currently used for decision making on excessive decline.\nThe default is based on 10% for the annual decline in FEV1. \n LLDr can be changed to reflect existing data precision or to correspond with the ACOEM limit.";//modified 12.2010
					statusBar1.Panels[8].Text = "LLDa";
					statusBar1.Panels[8].Icon = new Icon(currentDir+"\\LBlue.ico");
					statusBar1.Panels[8].ToolTipText = "The absolute limit of longitudinal decline is provided for additional information, \nbut is not used for decision making on excessive decline.";//modified 12.2010

					break;

			case EvaluationType.IFVC:
					// FVC counterpart of the FEV1 view, without the ACCP, longitudinal or ACOEM
					// lines. Its tooltips simply repeat the panel labels.
					panel2.Hide();
					DrawCoordinate(g,false);
					DrawPointsAndRegressionCurveFVC(g);
					if (TheHeight != 0) //height>0 means customed height
						DrawCrossSectionalCurveFVC(g,TheRace,TheSex,TheHeight);
					statusBar1.Panels[2].Icon = null;
					statusBar1.Panels[3].Text = "Regression Line";
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\Green.ico");
					statusBar1.Panels[3].ToolTipText = "Regression Line";
					statusBar1.Panels[4].Text = "60% Pred.";
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\Red.ico");
					statusBar1.Panels[4].ToolTipText = "60% Pred.";
					if (CustomLLN)
						statusBar1.Panels[5].Text = "LLN: Customed";
					else
						statusBar1.Panels[5].Text = "LLN: Default";
					statusBar1.Panels[5].Icon = new Icon(currentDir+"\\Orange.ico");
					statusBar1.Panels[5].ToolTipText = "LLN"; 					
					statusBar1.Panels[6].Text = "ACOEM";
					statusBar1.Panels[6].Icon = new Icon(currentDir+"\\Cyan.ico");
					statusBar1.Panels[6].ToolTipText = "ACOEM";
					statusBar1.Panels[7].Text = "LLDr";
					statusBar1.Panels[7].Icon = new Icon(currentDir+"\\Blue.ico");
					statusBar1.Panels[7].ToolTipText = "LLDr";
					statusBar1.Panels[8].Text = "LLDa";
					statusBar1.Panels[8].Icon = new Icon(currentDir+"\\LBlue.ico");
					statusBar1.Panels[8].ToolTipText = "LLDa";

					break;

			case EvaluationType.IPctPred:
					// Percent-predicted chart on panel1, with both flags false. Panels 5 to 8 are
					// blanked in text and tooltip only; their icons are not cleared.
					panel2.Hide();
					DrawCoordinatePercentPred(g,false,false);
					DrawPcentPredCurve(g,false);
					statusBar1.Panels[1].Text = "";
					statusBar1.Panels[2].Text = "Percent Predicted FEV1";
					statusBar1.Panels[2].Icon = new Icon(currentDir+"\\GreenC.ico");
					statusBar1.Panels[2].ToolTipText = "FEV1 % pred grades severity of impairment in obstructive, restrictive and mixed patterns as: \nMild =70, Moderate 60-69, Moderate-severe 50-59, Severe 35-49, Very severe <35";
					statusBar1.Panels[3].Text = "Percent Predicted FVC ";
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\LBlueS.ico");
					statusBar1.Panels[3].ToolTipText = "Percent Predicted FVC ";
					statusBar1.Panels[4].Text = "FEV1/FVC Ratio";
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\LOrangeT.ico");
					statusBar1.Panels[4].ToolTipText = "FEV1/FVC Ratio";
					statusBar1.Panels[5].Text = "";
					statusBar1.Panels[5].ToolTipText = null;
					statusBar1.Panels[6].Text = "";
					statusBar1.Panels[6].ToolTipText = null;
					statusBar1.Panels[7].Text = "";
					statusBar1.Panels[7].ToolTipText = null;
					statusBar1.Panels[8].Text = "";
					statusBar1.Panels[8].ToolTipText = null;
					break;

				case EvaluationType.IDaulWin: //2011.12.13
					// Panel1 gets the same drawing as the IFEV1 view, and panel2 additionally gets
					// the percent-predicted chart.
					DrawCoordinate(g,false);
					DrawPointsAndRegressionCurve(g);
					if (ACCP)
						DrawAccelerateCurve(g);
					if (ACCP)
						DrawAccelerate8Curve(g);
					if (TheHeight != 0) 
						DrawCrossSectionalCurve(g,TheRace,TheSex,TheHeight);

					//compare latest two height changes to get the one for referece line if we have to
					double StartHeight1 = (MLFEV1.Length >= 2 && MLFEV1[1]>=MLFEV1[0] )? ((MLFEV1[0] + MLFEV1[1])/2) : MLFEV1[0];
				   
					// Same reference-line choice as the IFEV1 view, with StartHeight1 as the start
					// value.
					if (FollowUpYearsI>=8) //8 years
				    {
						if (MLFEV1.Length >= 2 && MLFEV1[1]>=MLFEV1[0] ) 
						{
							DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],(MLFEV1[0]+MLFEV1[1])/2,RefRate, StartHeight1,true);
							if(ACOEM)
								DrawACOME(g,(int)age[0],(MLFEV1[0]+MLFEV1[1])/2,30, StartHeight1); //These two lines is added 1206
						}
						else 
						{
							DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],MLFEV1[0],RefRate, StartHeight1,true);
							if(ACOEM)
								DrawACOME(g,(int)age[0],MLFEV1[0],30, StartHeight1); //These two lines is added 1206
						}
					    blueCurve.DashStyle = DashStyle.Dash;
                        blueCurve.DashCap = DashCap.Flat;
					    DrawLongitudinalCYLADOR(g,blueCurve, (int)(age[0]+7),RegSlope*(age[0]+7)+RegIntercept,-RegSlope, StartHeight1,false);
					}
					else if (8>FollowUpYearsI && MLFEV1.Length >= 2 && MLFEV1[1]>=MLFEV1[0])
					{	
						DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],(MLFEV1[0]+MLFEV1[1])/2,RefRate, StartHeight1,false); 
						if(ACOEM)
							DrawACOME(g,(int)age[0],(MLFEV1[0]+MLFEV1[1])/2,30, StartHeight1); //These two lines is added 1206
					}
					else {
						DrawLongitudinalCYLADOR(g,blueCurve, (int)age[0],MLFEV1[0],RefRate, StartHeight1,false); //change
						if(ACOEM)
							DrawACOME(g,(int)age[0],MLFEV1[0],30, StartHeight1); //These two lines is added 1206
					}
					
					//added 2011.12.14 start
					y2 = panel2.Height-50;
					// Just before this, y2 was moved to 50 px above panel2's bottom, so the shared
					// coordinate fields fit panel2 for the two calls below. panel2 is docked on
					// top and brought forward before it is drawn into.
					panel2.Dock = DockStyle.Top;
					panel2.BringToFront();
					// gDualWin targets panel2, and the final true flags select the panel2 layout
					// of these routines.
					DrawCoordinatePercentPred(gDualWin,false,true);
					DrawPcentPredCurve(gDualWin,true);
					//added 2011.12.14 end


					statusBar1.Panels[1].Icon = null;
					// One legend serves both panels, with each label naming the panel1 meaning or
					// the panel2 meaning.
					statusBar1.Panels[2].Icon = null;
					statusBar1.Panels[3].Text = "Regression Line or Pct. Pred. FEV1";
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\Green.ico");
					statusBar1.Panels[3].ToolTipText = "Regression Line or Pct. Pred. FEV1";
					statusBar1.Panels[4].Text = "LLDr or Pct. Pred. FVC";
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\LBlue.ico");
					statusBar1.Panels[4].ToolTipText = "LLDr or Pct. Pred. FVC";
					statusBar1.Panels[5].Text = "LLN or FEV1/FVC";
					statusBar1.Panels[5].Icon = new Icon(currentDir+"\\Orange.ico");
					statusBar1.Panels[5].ToolTipText = "LLN or FEV1/FVC";
					statusBar1.Panels[6].Text = "60% Pred.";
					statusBar1.Panels[6].Icon = new Icon(currentDir+"\\Red.ico");
					statusBar1.Panels[6].ToolTipText = "60% Pred.";
					statusBar1.Panels[7].Text = "ACOME";
					statusBar1.Panels[7].Icon = new Icon(currentDir+"\\Cyan.ico");
					statusBar1.Panels[7].ToolTipText = "ACOME";
					statusBar1.Panels[8].Text = "";
					statusBar1.Panels[8].Icon = null;
					statusBar1.Panels[8].ToolTipText = null;
					break;
				
				case EvaluationType.GQC:
					// The QC note is drawn into panel2 in green before the QC chart goes onto
					// panel1. The means come from QControl rather than the form's MeanSp and
					// MeanSr.
					gDualWin.Clear(panel2.BackColor); 
					gDualWin.DrawString("• The quality grades (green lines) and repeatability (blue lines) represent the percentage of tests that do not meet the 2005 ATS/ERS criteria for acceptability and repeatability, for FEV1 (circle), FVC (square) and testing session (trangle). \n• Target percent should be below 10% for quality grades and repeatability. \n• Target percent should be below  4% for pair-wise within-person variation (red line). ",font,greenBrush,new Rectangle(30,15, panel2.Width-60,panel2.Height-30));	
					DrawCoordinateQC(g,false);
					DrawQCCurve(g,QControl.QCSr);
					statusBar1.Panels[1].Text = "Mean Sp= "  +Convert.ToString(Math.Round(QControl.MeanSp,1))+ " mL";
					statusBar1.Panels[1].ToolTipText = null;
					statusBar1.Panels[2].Text = "Mean Sr= "+Convert.ToString(Math.Round(100*QControl.MeanSr,1)) +"%";
					statusBar1.Panels[2].ToolTipText = null;
					statusBar1.Panels[3].Text = "QG FEV1";
					statusBar1.Panels[3].Icon = new Icon(currentDir+"\\GreenC.ico");
					statusBar1.Panels[3].ToolTipText = "Quality Grade for FEV1";
					statusBar1.Panels[4].Text = "QG FVC";
					statusBar1.Panels[4].Icon = new Icon(currentDir+"\\GreenS.ico");
					statusBar1.Panels[4].ToolTipText = "Quality Grade for FVC";
					statusBar1.Panels[5].Text = "Rep. FEV1";
					statusBar1.Panels[5].Icon = new Icon(currentDir+"\\LBlueC.ico");
					statusBar1.Panels[5].ToolTipText = "Repeatability for FEV1";
					statusBar1.Panels[6].Text = "Rep. FVC";
					statusBar1.Panels[6].Icon = new Icon(currentDir+"\\LBlueS.ico");
					statusBar1.Panels[6].ToolTipText = "Repeatability for FVC";
					statusBar1.Panels[7].Text = "Sr";
					statusBar1.Panels[7].Icon = new Icon(currentDir+"\\RedT.ico");
					statusBar1.Panels[7].ToolTipText = "Relative pair-wise within-person variation";
					statusBar1.Panels[8].Text = "QG Test";
					statusBar1.Panels[8].Icon = new Icon(currentDir+"\\GreenT.ico");
					statusBar1.Panels[8].ToolTipText = "Quality Grade for testing session";
					break;

				case EvaluationType.Ready:
					// The Ready state wipes panel1 and clears the text, tooltip and icon of every
					// status bar panel.
					g.Clear(panel1.BackColor);   
					foreach (System.Windows.Forms.StatusBarPanel panel in statusBar1.Panels)
					{
						panel.Text = "";
						panel.ToolTipText = null;
						panel.Icon = null;
					}
					break;
		} //switch
				
				

				
           
		// Raises the form's Paint event for any other handlers once the panels are drawn.
		base.OnPaint(e);
	} //OnPaint

/// <summary>
/// Lazily creates the single form and creates a new one when the held form has been disposed, so
/// callers never get a disposed instance.
/// </summary>
public static Form1 GetInstance()
{
 if (_form1==null) _form1 = new Form1();
  if (_form1.IsDisposed) _form1 = new Form1();
  return _form1;
}

/// <summary>
/// WinForms needs a single-threaded apartment on the UI thread. The culture is forced to en-US with
/// user overrides off, so numbers format the same on every machine; the UI culture is left
/// unchanged.
/// </summary>
[STAThread]
    static void Main(string[] Args)
   {
	   //international setting enforced for all nations 2014-07-25
	   //  Print out the initial culture.
	   System.Console.WriteLine("CurrentCulture is {0}.",System.Globalization.CultureInfo.CurrentCulture.Name);
	   //  Store a new CultureInfo based on the en-US culture 
	   //  in the CurrentCulture property of the current thread.
	   System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US",false);
	   System.Console.WriteLine("CurrentCulture is now {0}.", System.Globalization.CultureInfo.CurrentCulture.Name);
	   System.Console.WriteLine("CurrentUICulture is {0}.",System.Globalization.CultureInfo.CurrentUICulture.Name);

	   Form1 fCYLADOR=GetInstance();
	   // With two or more arguments, the first is the database and the second the table; any
	   // further arguments are only echoed. Without them, the names the form already holds are
	   // used when both are non-empty. In both cases data loads only if DetectDB connects.
	   if(Args.Length>=2)//read arguments
	   {
		  foreach(string an in Args) Console.WriteLine(an);
		  fCYLADOR.SelectedDatabaseName = Args[0];
		  fCYLADOR.SelectedTableName = Args[1];
		  if (fCYLADOR.DetectDB(fCYLADOR.SelectedDatabaseName,fCYLADOR.SelectedTableName))fCYLADOR.AutoLoadDB();
	   }
	   else if (fCYLADOR.SelectedDatabaseName!=null && fCYLADOR.SelectedDatabaseName!="" && fCYLADOR.SelectedTableName!=null && fCYLADOR.SelectedTableName!="" && fCYLADOR.DetectDB(fCYLADOR.SelectedDatabaseName,fCYLADOR.SelectedTableName))
			fCYLADOR.AutoLoadDB();

	
	   // Shows the form and blocks until it closes.
	   Application.Run(fCYLADOR);
   } //Main

/// <summary>
/// Loads the selected database with a fixed data format string, hides the disclaimer and the two
/// logo pictures, and builds the status bar panels. It then enables the view, list, tag and report
/// menus.
/// </summary>
private void AutoLoadDB()
{
	this.DataFormat	= "Phoenix";
    InitializeDataSet(this.SelectedDatabaseName, this.DataFormat);
	this.richTextBoxDisclaimer.Hide();		
	this.pictureBoxDALRIVIK.Hide();		
	this.pictureBoxNORBETOR.Hide();		
	this.panel2.SendToBack();
	CreateStatusBarPanels();
	this.statusBar1.SendToBack();
	menuItemSpSr.Enabled = true;
	menuItemMeanFEV1.Enabled=true;
	menuItemMeanFVC.Enabled=true;
	menuItemFEV1.Enabled=true; //must after CreateStatusBarPanels because it changes statusBar1.Panels
	menuItemFVC.Enabled=true;
	menuItemPercentpred.Enabled=true;
	menuItemRiskList.Enabled = true;
	menuItemTagList.Enabled = true;
	menuItemGroupSlope.Enabled = true;
	menuItemDualWin.Enabled=true;//added 12.13
	menuItemReportPrintpreview.Enabled=true;
	menuItemReportPrint.Enabled=true;
	menuItemReportSave.Enabled=true;
}
/// <summary>
/// DatabaseInfo decides the connection status and the QC and menu visibility flags. The menus are
/// updated even when the connection fails. On failure the selected names are cleared, so a later
/// check in Main sees empty names.
/// </summary>
private bool DetectDB(string databaseName, string tableName)
{
   	DBInfo = new DatabaseInfo(databaseName,tableName);
	this.menuItem1.Visible = DBInfo.menuItem1_Visible;	//add here 07/20/2010
	this.menuItemIdentity.Visible = DBInfo.menuItemIdentity_Visible;	//add here 07/20/2010
	this.menuItemQC.Enabled = DBInfo.QC;
	this.menuItemQCIndices.Visible = DBInfo.QC;
	if (!DBInfo.ConnStatus)
	{
		_form1.SelectedDatabaseName = null;
		_form1.SelectedTableName = null;
	}
	return DBInfo.ConnStatus;
	
}
	
	/// <summary>
	/// Print row errors (if any) for every row in every table in the dataset
	/// </summary>
	/// <param name="dataSet"></param>
	private void PrintRowErrs(System.Data.DataSet dataSet)
	{
		// Writes the RowError of each row flagged with HasErrors to the console; rows without
		// errors add nothing.
		foreach(System.Data.DataTable table in dataSet.Tables)
		{
			foreach(System.Data.DataRow row in table.Rows)
				if(row.HasErrors)
					System.Console.WriteLine(row.RowError);
		}
	}


/// <summary>
/// Clicking panel 0 shows the current time in the long time format of the en-US culture set in
/// Main. Clicks on other panels do nothing.
/// </summary>
private void statusBar1_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
{
    switch(statusBar1.Panels.IndexOf(e.StatusBarPanel))
    {
        case 0:
            e.StatusBarPanel.Text = DateTime.Now.ToLongTimeString();
            break;
        case 1:
				break;
    }
}

        /// <summary>
        /// Index 0 is the group entry and higher indices are people. An index of -1 matches neither
        /// branch, so only the hides and the repaint run.
        /// </summary>
        private void comboBox1_SelectionChangeCommitted(object sender, EventArgs ee)  //new added 08/01/2010
		{
			richTextBoxDisclaimer.Hide();
			label1.Hide();
			label2.Hide();
			if(!QCFlag) //2011.12.12
			{
				if (comboBox1.SelectedIndex >0)
				{
					// The order matters: connect to the person's records first, then read them,
					// then derive the info that the individual views draw.
					this.ConnectDataBaseP(comboBox1.SelectedItem.ToString(),SelectedTableName,SelectedDatabaseName);
					this.getDataP();
					GetInfo();
					// A group view falls back to IFEV1 when a person is picked; individual views,
					// ordered from IFEV1 up in the enum, stay.
					if(EvaluationT<EvaluationType.IFEV1)//modified 2011.10.25
						EvaluationT = EvaluationType.IFEV1;
					// Results and tagging are available only while a person is selected; the group
					// branch below turns them off again.
					menuItemResults.Enabled = true;
					TagMenuItem(true);
					this.statusBar1.SendToBack();
				}
				else if (comboBox1.SelectedIndex==0)
				{
					// Switching back to the group entry (index 0) keeps group views as they are
					// but moves any individual view, ordered from IFEV1 up in the enum, to GSpSr.
					if(EvaluationT>=EvaluationType.IFEV1) EvaluationT=EvaluationType.GSpSr;//added 2011.10.25
					// Leaving the person also leaves dual view and hides panel2 and the data grid.
					if (DualWin)DualWin = false;//added 2011.12.13
					panel2.Hide();//added 2011.12.13
					dataGrid1.Hide();
					menuItemResults.Enabled = false;
					TagMenuItem(false);
				}
			}
			else 
			{
				// In QC mode the choice filters QC data by operator name, and index 0 passes null
				// instead of a name.
				if (comboBox1.SelectedIndex >0)
					QControl.UpdateQCDataforOperator(comboBox1.SelectedItem.ToString());
				else if (comboBox1.SelectedIndex==0)
					QControl.UpdateQCDataforOperator(null);	
			}
			
			// Invalidating the form makes OnPaint redraw the panels for the new selection and
			// view.
			Invalidate();
		}
		/// <summary>
		/// Enables or disables the six tagging menu items together.
		/// </summary>
		private void TagMenuItem(bool TorF)
		{
			menuItemTagForIntervention.Enabled = TorF;
			menuItemTagForMedical.Enabled = TorF;
			menuItemTagForQC.Enabled = TorF;
			menuItemTagForRetesting.Enabled = TorF;
			menuItemTagForOthers.Enabled = TorF;
			menuItemTagForWorkSafety.Enabled = TorF;
		}
		
		
		/// <summary>
		/// OnPaint draws onto panel1 through CreateGraphics, so when panel1 repaints itself the
		/// form is invalidated to draw the chart again.
		/// </summary>
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)  //added 08/03/2010
		{	
			Invalidate();
		} //panel1_Paint
		/// <summary>
		/// Closes the parameter and display forms if they were created, then the main form, which
		/// ends Application.Run in Main.
		/// </summary>
		private void menuItemFileExit_Click(object sender, System.EventArgs e)
		{
			if (FparameterA!=null)this.FparameterA.Close(); //close here 07/19/2010
			if (FparameterR!=null)this.FparameterR.Close(); //close here 07/19/2010
			if (Fdisplay!=null)this.Fdisplay.Close(); //close here 07/19/2010
			this.Close();
		}

		/// <summary>
		/// Shows the About box modally and returns when it is closed.
		/// </summary>
		private void menuItemHelpAbout_Click(object sender, System.EventArgs e) //added 08/03/2010
		{
			FormAbout FA = new FormAbout(); 
			FA.ShowDialog();	
		}	
	}

} //namespace CYLADOR
