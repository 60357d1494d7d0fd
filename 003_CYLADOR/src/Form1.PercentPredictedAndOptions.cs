/*
 * Draws the individual percent-predicted chart and the group-mean curves onto any Graphics
 * surface, whether the form or a printed page, and handles the menu commands that switch the
 * evaluation mode, reload the chosen subject, tag IDs, show help and save or load options. The
 * drawing methods share the form's plot box (x1, x2, y1, y2), tick spacings (intervalX,
 * intervalY), offsets and scales, so each plot routine resets the box and draws the axes before
 * the curves. The axis routine recomputes the spacings that the curve routine then reads.
 * getDataPRiskList turns the rows of ds.Tables[0] into the age, volume, ratio and
 * percent-predicted arrays that the curves plot. Options move between form fields and OptList,
 * which LoadOptions fills and CollectOptions writes back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Linq;

namespace CYLADOR
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Picks the FEV1 or the FVC group arrays, then for each index with a positive mean plots
		/// three 10-pixel discs: mean and predicted on the cmpsyMean/Yunit scale, and percent
		/// predicted on the cmpsyMeanpct/Yunitp scale. mnPrd and mnpct must be at least as long as
		/// mn. Larger values land higher, e.g. cmpsyMean 5, mean 3, intervalY 100, Yunit 1 gives y
		/// = 200 + y1Offset.
		/// </summary>
		void DrawMeanCurve( Graphics dc, string FEV1FVC)
		{
			double	valued=0.0, fev1, fvcvalue, fev1pctPrd;
			PointF[] points = new PointF[0];  // FEV
			PointF[] pointsC = new PointF[0];  // FVC
			PointF[] pointsM = new PointF[0];
			SolidBrush	redBrush = new SolidBrush(Color.Green);
			Pen pen = new Pen(Color.Green, 1);
			SolidBrush	yellowBrush = new SolidBrush(Color.Gold);
			Pen penu = new Pen(Color.Gold, 1);
			SolidBrush	redBrushC = new SolidBrush(Color.Red);
			Pen penC = new Pen(Color.Red, 1);

			double[] mn, mnPrd, mnpct;

			// Any string other than "FEV1" selects the FVC arrays.
			if(FEV1FVC == "FEV1")
			{
				mn = GroupMean;
				mnPrd = GroupMeanPrd;
				mnpct = GroupMeanPrdPct;
			}
			else
			{
				mn = GroupMeanFVC;
				mnPrd = GroupMeanPrdFVC;
				mnpct = GroupMeanPrdPctFVC;
			}

			int ind = 0;
			for(int i=0; i<mn.Length; i++)
			{
				// Zero or negative means are skipped, so ind counts only plotted points and the
				// lines join the neighbours on either side of a gap; mn = {0, 2.5, 3.0} plots only
				// indices 1 and 2.
				if(mn[i]>0)
				{

					fev1 = intervalX*i/tickxSp+x1Offset;
					valued = System.Math.Round((cmpsyMean - mn[i]) * intervalY / Yunit) + y1Offset;
					fvcvalue = System.Math.Round((cmpsyMean - mnPrd[i]) * intervalY / Yunit) + y1Offset;
					fev1pctPrd = System.Math.Round((cmpsyMeanpct - mnpct[i]) * intervalY / Yunitp) + y1Offset;
					dc.FillPie(redBrush, (int)fev1+x1-5, (int)valued+y1-5, 10, 10, 0, 360); // FEV1 Circle...
					// Each array grows by one per plotted point, so all three always have length
					// ind.
					Array.Resize(ref points, points.Length+1); 
					points[ind] = new Point((int)fev1+x1, (int)valued+y1); // Inner Circle...

					dc.FillPie(yellowBrush, (int)fev1+x1-5, (int)fvcvalue+y1-5, 10, 10, 0, 360); // Predicted value Circle...
					Array.Resize(ref pointsC, pointsC.Length+1); 
					pointsC[ind] = new Point((int)fev1+x1, (int)fvcvalue+y1); // Inner Circle...

					dc.FillPie(redBrushC, (int)fev1+x1-5, (int)fev1pctPrd+y1-5, 10, 10, 0, 360); // Predicted value Circle...
					Array.Resize(ref pointsM, pointsM.Length+1); 
					pointsM[ind] = new Point((int)fev1+x1, (int)fev1pctPrd+y1); // Inner Circle...

					ind ++;
				}
			}
			// DrawLines needs two or more points, and the three arrays share one length, so one
			// test covers all of them.
			if(points.Length>1)
			{
				dc.DrawLines(pen, points);
				dc.DrawLines(penu, pointsC); //Predicted...
				dc.DrawLines(penC, pointsM); //FEV1Pred
			}
		}

		private void printGroupMean( System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics; 
			// Everything drawn after this is shrunk to 0.7 of its size on the page.
			g.PageScale = 0.7f;
			plotGMean(g);
		}

		/// <summary>
		/// Overwrites the shared plot box and spacings with a fixed layout before drawing. The axes
		/// come first so the curve is painted over them.
		/// </summary>
		private void plotGMean(Graphics gp)
		{
			System.Drawing.SolidBrush  textBrush;
			textBrush = new SolidBrush(System.Drawing.Color.Green);
			Font tfont = new System.Drawing.Font("Verdana", 11, System.Drawing.FontStyle.Bold);	
			Font xfont = new System.Drawing.Font("Verdana", 11, System.Drawing.FontStyle.Regular); // Xtick use...
			x1 = 60;
			x2 = 1080;
			y1 = 50;
			y2 = 720;
			intervalX = 100;
			intervalY = 100;
			DrawCoordinateMean(gp, true, GroupMeanType);
			DrawMeanCurve(gp, GroupMeanType);
		}

		/// <summary>
		/// Switches to the individual percent-predicted view. If the combo box is showing
		/// operators, it goes back to the ID list. Index 0 is the entry GetWholeIDLists uses for
		/// the whole group, so an index below 1 forces the first subject. The subject is then
		/// reloaded and Invalidate asks for a repaint.
		/// </summary>
		private void menuItemPercentpred_Click(object sender, System.EventArgs e) //Percentage Predicted
		{
			EvaluationT = EvaluationType.IPctPred;
			ShowFVC = false;
			DualWin = false;
			panel2.Hide();
			if (comboBox1.DataSource.Equals(OperatorList))
			{
				QCFlag = false;
				comboBox1.DataSource = IDList;
			}
			if (comboBox1.SelectedIndex <1) 
			{
				comboBox1.SelectedIndex = 1;
				menuItemResults.Enabled = true; //2012.11.27
				TagMenuItem(true); //2012.11.27
			}
			ConnectDataBaseP(comboBox1.SelectedItem.ToString(), SelectedTableName, SelectedDatabaseName);  
			getDataP();
			statusBar1.SendToBack();
			label1.Hide();
			label2.Hide();
			this.Invalidate();
		}

		protected void DrawCoordinatePercentPred(Graphics dc, bool PrintIt, bool dualW)
		{
			// Spacings come from the box as it is on entry, before the PrintIt branch resets it:
			// 10 age steps across the width less twice x1Offset, and 6.5 percent steps down the
			// height less y1Offset. With x1 60, x2 1080 and a zero x1Offset, intervalX is 102.
			// These values replace the 100 that plotIPctPred sets.
			intervalX = (int)(System.Math.Round((double)(x2-x1-2*x1Offset)/10.0));
			intervalY = (int)(System.Math.Round((double)(y2-y1-y1Offset)/6.5));

			Pen	axisPen = new Pen(Color.AliceBlue,1);
			Pen borderPen = new Pen(Color.AliceBlue, 3);
			Pen refLinePen = new Pen(Color.Red, 1);
			SolidBrush[] textBrush = new SolidBrush[]{ new SolidBrush(Color.Green), new SolidBrush(Color.Blue)};
			SolidBrush textBrush_S;
			StringFormat format = new StringFormat();
			format.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.DirectionRightToLeft; 
			textBrush_S = textBrush[0];
			Font font = new System.Drawing.Font("Verdana", 10);
			Font yfont = new System.Drawing.Font("Verdana", 8);
			Font tfont = new System.Drawing.Font("Verdana", 11, System.Drawing.FontStyle.Bold);	
			Font tfontS = new System.Drawing.Font("Verdana", 8, System.Drawing.FontStyle.Bold);	
			// Clear wipes the whole surface, so nothing drawn before this call survives.
			dc.Clear(this.BackColor);
			
			if(PrintIt) //print???
			{
				x1 = 60;
				x2 = 1080;
				y1 = 50;
				y2 = 720;
			}
			string title ="Longitudinal Percent Predicted and Ratio Evaluation";
			SizeF s1 = dc.MeasureString(title, tfont);
			dc.DrawString(title, tfont, textBrush[0],(int)((x1+x2-s1.Width)/2), y1-30);
			s1 = dc.MeasureString("AGE (years)", tfont);
			dc.DrawRectangle(borderPen,x1, y1, x2-x1,y2-y1);

			// 6 major ticks FEV,FVC, ratio
			for(int i=0; i<7; i++)
			{
				// Seven grid lines, each labelled cmpsypctpred - 20*i percent; 20 per step matches
				// Yunitp in DrawPcentPredCurve, so the labels line up with the plotted points. If
				// cmpsypctpred were 120, the labels run from 120 down to 0.
				dc.DrawLine(axisPen, new Point(x1,y1 + y1Offset + i*intervalY) , 
					new Point(x2, y1 + y1Offset + i*intervalY) );
				// The label y is raised 7 pixels to centre the text on its grid line.
				dc.DrawString(Convert.ToString(cmpsypctpred-20*i) + "%", font, textBrush_S, (float)20, (float)(y1 + y1Offset + i*intervalY-7) );
				if (i==2) {
					// The third line (i == 2) carries the vertical "Percentage" title and is
					// redrawn in red as the reference line.
					dc.DrawString(" Percentage ", tfont, textBrush[0], (float)25, (float)(y1 + y1Offset + i*intervalY), format);
					dc.DrawLine(refLinePen, new Point(x1,y1 + y1Offset + i*intervalY) , 
						new Point(x2, y1 + y1Offset + i*intervalY) );
				}
			}
			// 11 major ticks age
			for(int i=0; i<11; i++)
			{
				// Eleven vertical lines, 5 years per tick, the same step DrawPcentPredCurve
				// divides age by.
				dc.DrawLine(axisPen, new Point(x1+x1Offset+i*intervalX,y1) , 
					new Point(x1+x1Offset+i*intervalX,y2)  );
				dc.DrawString(Convert.ToString(cmpsx  + 5*i), font, textBrush_S, 
					(float)(x1+x1Offset+i*intervalX -10) , (float)(y2+6) );
				// The axis title is drawn once, centred using the width measured into s1 before
				// the loops.
				if (i==4) dc.DrawString("AGE (years)", tfont, textBrush[0],  (int)(x1+x2-s1.Width)/2, (y2+30));
			}
			return;
		}

		/// <summary>
		/// Plots one marker per test: x is age past AgeStart at 5 years per intervalX, and y is
		/// FEV1 %pred, FVC %pred or 100 x ratio below cmpsypctpred at Yunitp percent per intervalY.
		/// With cmpsypctpred 120, FEV1 80% and intervalY 100, y = 40*100/20 = 200 + y1Offset. The
		/// point arrays are sized from age, so the value arrays must be at least that long;
		/// getDataPRiskList allocates them together.
		/// </summary>
		private void DrawPcentPredCurve( Graphics dc, bool dualW)
		{
			double	plta, pltf, pltfv;
			int	i;
			PointF[] points = new PointF[age.Length];
			PointF[] pointsfvc = new PointF[age.Length];
			PointF[] pointsratio = new PointF[age.Length];

			SolidBrush	greenBrush = new SolidBrush(Color.Green);
			Pen greenPen = new Pen(Color.Green, 1);
			SolidBrush	blueBrush = new SolidBrush(Color.Blue);
			Pen bluePen = new Pen(Color.Blue, 1);
			bluePen.DashStyle = DashStyle.Dot;
			// bluePenS names the same Pen object, so the dash pattern set through it applies to
			// bluePen, which draws the FVC line.
			Pen bluePenS = bluePen;
			bluePenS.DashPattern = new float[]{1.0F,3.0F};
			SolidBrush	brownTriangle = new SolidBrush(Color.Brown);
			Pen brownTrianglePen = new Pen(Color.Brown, 1);
			brownTrianglePen.DashStyle = DashStyle.Dash;
			Pen brownTrianglePenS = brownTrianglePen;
			brownTrianglePenS.DashPattern = new float[]{4.0F,4.0F};;

			// Yunitp is form state, so this value stays in force for DrawMeanCurve as well.
			Yunitp = 20;
			for(i=0;  i<age.Length;  i++)//length points data
			{
				plta = intervalX*(age[i]-AgeStart)/5 + x1Offset;   
				pltf = System.Math.Round((cmpsypctpred-FEV1pctpred[i]) * intervalY / Yunitp) + y1Offset; //Yunitp is the Scales; cmpsy is the original point;
				pltfv = System.Math.Round((cmpsypctpred-FVCpctpred[i])* intervalY / Yunitp) + y1Offset;				
				// The ratio is a fraction, so 0.75 is scaled to plot at 75 on the percent axis.
				double pltRatio120 = System.Math.Round((cmpsypctpred-100*FEV1FVC[i])* intervalY / Yunitp) + y1Offset;
			
				dc.FillPie(greenBrush, (int)plta+x1-3, (int)pltf+y1-3, 6, 6, 0, 360);
				points[i] =  new Point((int)plta+x1, (int)pltf+y1);
				
				dc.FillRectangle(blueBrush, (int)plta+x1-3, (int)pltfv+y1-3, 6, 6);
				pointsfvc[i] = new Point((int)plta+x1, (int)pltfv+y1);

				// An equilateral triangle of side 8 centred on the point: the apex sits
				// sqrt(3)/3*8 ≈ 4.6 above it and the base sqrt(3)/6*8 ≈ 2.3 below it.
				dc.FillPolygon(brownTriangle, new PointF[]{new PointF((float)plta+x1, 
													  (float)((float)pltRatio120+y1-Math.Sqrt(3)/3*8)), 
													  new PointF((float)plta+x1-4,(float)((float)pltRatio120+y1+Math.Sqrt(3)/6*8)),
													  new PointF((float)plta+x1+4,(float)((float)pltRatio120+y1+Math.Sqrt(3)/6*8))});																		 
				pointsratio[i] = new Point((int)plta+x1, (int)pltRatio120+y1);
			}
			// Lines are drawn only when there are two or more tests.
			if(age.Length>1)
			{
				dc.DrawLines(greenPen, points);
				dc.DrawLines(bluePen, pointsfvc);
				dc.DrawLines(brownTrianglePen, pointsratio);
			}
		}

		private void printIPctPred( System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics; 
			g.PageScale = 0.72f;
			
			plotIPctPred(g, true);
		}

		/// <summary>
		/// Draws the axes (always in print layout), then the curves, then a legend placed at half
		/// of iheigh. When printing, PageScale goes back to 1 and the paper height, in hundredths
		/// of an inch, is used: 1100 puts the legend near y 580. On screen, the fixed 1600 puts it
		/// at 830.
		/// </summary>
		private void plotIPctPred(Graphics gp, bool printIt)
		{
			Graphics dc = gp;
			System.Drawing.SolidBrush  textBrush;
			textBrush = new SolidBrush(System.Drawing.Color.Green);
			Font tfont = new System.Drawing.Font("Verdana", 11, System.Drawing.FontStyle.Bold);	
			Font xfont = new System.Drawing.Font("Verdana", 11, System.Drawing.FontStyle.Regular); // Xtick use...
			x1 = 60;
			x2 = 1080;
			y1 = 50;
			y2 = 720;
			intervalX = 100;
			intervalY = 100;
			DrawCoordinatePercentPred(gp, true, false);
			DrawPcentPredCurve(dc, false);

			// The starting value is replaced in both branches below.
			int iheigh = y2*2;
			if(printIt) //print???
			{
				dc.PageScale = 1;
				iheigh = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height;
			}
			else
			{
				dc.ResetTransform();
				iheigh = 1600;
			}
			// The legend line styles match the curve pens: solid green for FEV1, brown dashed 4/4
			// for the ratio and blue dotted 1/3 for FVC.
			Pen pen= new Pen(Color.Green,1);
			dc.DrawString("Legend: ", tfont, textBrush, (int)50, (int)(iheigh/2+30));
			dc.DrawLine(pen, 150,iheigh/2+40, 190,iheigh/2+40);
								
			dc.DrawString("Percent Predicted FEV1", tfont, textBrush,200, (int)(iheigh/2+30));  
						
			pen.Color = Color.Cyan;
			pen.Width = 2;
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			pen.DashOffset = 100;
			// Color, DashStyle and DashPattern set here replace the values set just above, so this
			// legend line is drawn brown and dashed.
			pen.Color = Color.Brown;
			pen.DashStyle = DashStyle.Dash;			
			pen.DashPattern = new float[]{4.0F,4.0F};;
			dc.DrawLine(pen, 500,iheigh/2+40, 540,iheigh/2+40);
			dc.DrawString("FEV1/FVC Ratio", tfont, textBrush, 550, (int)(iheigh/2+30));
						
			pen.Color = Color.Blue;
			pen.DashStyle = DashStyle.Dot;
			pen.DashPattern = new float[]{1.0F,3.0F};
			dc.DrawLine(pen, 150,iheigh/2+70, 190,iheigh/2+70);
			dc.DrawString("Percent Predicted FVC", tfont, textBrush, 200, (int)(iheigh/2+60));  
			
			printInfo(dc, iheigh);
		}

		/// <summary>
		/// Dual-window view. Unlike the other view handlers, it reloads data only when it had to
		/// pick the first subject; otherwise the data already loaded is kept. SetCoordinateRange
		/// runs before any reload.
		/// </summary>
		private void menuItemDualWin_Click(object sender, System.EventArgs e) // Percentage Predicted & Ratio
		{
			EvaluationT = EvaluationType.IDaulWin;
			dataGrid1.Hide();
			DualWin = true;
			ShowFVC = false;
			SetCoordinateRange(); // For Tube, ratio
			if (comboBox1.DataSource.Equals(OperatorList))
			{
				QCFlag = false;
				comboBox1.DataSource = IDList;
			}
			if (comboBox1.SelectedIndex <1) 
			{
				comboBox1.SelectedIndex = 1;
				menuItemResults.Enabled = true;
				TagMenuItem(true);
				ConnectDataBaseP(comboBox1.SelectedItem.ToString(), SelectedTableName, SelectedDatabaseName);  
				getDataP();
			}
			
			panel2.Show();
			statusBar1.Show();
			label1.Hide();
			label2.Hide();
			this.Invalidate();
		}

		/// <summary>
		/// Needs ds.Tables[0] with at least one row and without an existing "FEV1/FVC" column,
		/// because one is added on each call. Sex and race come from the first row, height from the
		/// first non-null row, and then the per-test arrays are built and an FEV1-on-age regression
		/// is fitted.
		/// </summary>
		private void getDataPRiskList()
		{
			DateTime firstTestDate = new DateTime();
			string whichfev1 = "FEV1";
			DataColumn ratioDC = new DataColumn("FEV1/FVC", System.Type.GetType("System.String"));
			ds.Tables[0].Columns.Add(ratioDC);

			// Any sex value other than "M" gives 1.
			if( Convert.ToString(ds.Tables[0].Rows[0]["sex"]) == "M") 
				TheSex = 0;
			else TheSex = 1;
			TheRace = 1;
			// The else chain belongs to the inner if. B gives 3; M, I, A or H gives 5; anything
			// else, or no race column, leaves 1.
			if(haverace)
				if(Convert.ToString(ds.Tables[0].Rows[0]["race"]) == "B") TheRace = 3;
				else if(Convert.ToString(ds.Tables[0].Rows[0]["race"]) == "M" 
					 || Convert.ToString(ds.Tables[0].Rows[0]["race"]) == "I" 
					 || Convert.ToString(ds.Tables[0].Rows[0]["race"]) == "A"
					 || Convert.ToString(ds.Tables[0].Rows[0]["race"]) == "H") TheRace = 5;
				else TheRace = 1;  //W White
			// The do-while reads row 0 before testing the count and stops at the first entered
			// height; if every height is null, TheHeight ends at 0.
			int i = 0;
			bool ifHe;
			do
			{	
				ifHe = (ds.Tables[0].Rows[i]["Height"] == System.DBNull.Value);
				if (!ifHe) //height value is entered
				{
					TheHeight = Convert.ToDouble(ds.Tables[0].Rows[i]["Height"]);
					break;
				}
				else
				{
					TheHeight = 0;
					i++;

				}
			}
			while(i<ds.Tables[0].Rows.Count);	
			// Heights below 120 count as missing, so the percent-predicted arrays stay at 0.
			if(TheHeight<120) TheHeight = 0; //有人居然輸入3英呎2吋 = 37.0332公分?

			tstdate = new DateTime[ds.Tables[0].Rows.Count];
			DateTime dtb = new DateTime();
			age = new double[ds.Tables[0].Rows.Count];
			for(int j=0; j<age.Length; j++)
			{
				tstdate[j] = Convert.ToDateTime(ds.Tables[0].Rows[j]["testdate"]);
				// DOB is preferred over BirthDate. Age is days over 365.25 rounded to 0.1, e.g.
				// 14610 days gives 40.0; without either column, the integer age column is used.
				if(HasDOB || HasBirthdate)
				{
					if(HasDOB) dtb = Convert.ToDateTime(ds.Tables[0].Rows[j]["DOB"]);
					else dtb = Convert.ToDateTime(ds.Tables[0].Rows[j]["BirthDate"]);
					DateOfBirth = dtb; 
					TimeSpan ts = tstdate[j]-dtb; 
					age[j] = Math.Round(ts.TotalDays/365.25, 1);
				}
				else age[j] = Convert.ToInt32(ds.Tables[0].Rows[j]["age"]);
				if(j==0) firstTestDate = tstdate[j];
				if(j== age.Length-1) LastTestDate = tstdate[j];
				// Follow-up is recomputed on every pass, but LastTestDate is set only on the last
				// row, so the final pass gives the result. A first test in November and a last in
				// February three calendar years later gives 3 and -9, borrowed to 2 years 3
				// months; days are ignored.
				int years = LastTestDate.Year-firstTestDate.Year; 
				int months = LastTestDate.Month - firstTestDate.Month;
				if (months<0) {years--;	months += 12;}
				FollowUpYears = Convert.ToString(years) + " years " + Convert.ToString(months) + " months";
				FollowUpYearsI = years;
			}
			TheAge = age[age.Length-1];
			MLFEV1 = new double[ds.Tables[0].Rows.Count];
			MLFVC = new double[ds.Tables[0].Rows.Count];
			FEV1FVC = new double[ds.Tables[0].Rows.Count];
			FEV1pctpred = new double[ds.Tables[0].Rows.Count];
			FVCpctpred = new double[ds.Tables[0].Rows.Count];
			for(i=0; i<age.Length; i++)
			{
				MLFEV1[i] = Convert.ToDouble(ds.Tables[0].Rows[i][whichfev1]);
				MLFVC[i] = Convert.ToDouble(ds.Tables[0].Rows[i]["FVC"]);
				// The ratio is rounded to 2 places, e.g. 3.0/4.0 gives 0.75.
				FEV1FVC[i] = System.Math.Round(MLFEV1[i]/MLFVC[i], 2);
				if(TheHeight>0)
				{
					// Measured over predicted times 100: 3.0 measured against 3.75 predicted gives
					// 80.
					FEV1pctpred[i] = 100*MLFEV1[i]/LLNValue(age[i], TheRace, TheSex, TheHeight, "PRD");
					FVCpctpred[i] = 100*MLFVC[i]/LLNValueFVC(age[i], TheRace, TheSex, TheHeight, "PRD");
				}
				// The Height column is rewritten in the chosen unit; 170 cm shows as 170, or as 67
				// inches.
				if(menuItemUnit.Checked) ds.Tables[0].Rows[i]["Height"] = System.Math.Round(TheHeight); //centimeter
				else ds.Tables[0].Rows[i]["Height"] = System.Math.Round(TheHeight/2.54); //inch
				ds.Tables[0].Rows[i]["FEV1/FVC"] = FEV1FVC[i];
			}
			// FEV1 is regressed on age, with slope and intercept rounded to one place. The axis
			// range is set only after every array is filled.
			Regression r = new Regression();
			r.DataAdd(age, MLFEV1);
			r.calcValues();
			RegSlope = Math.Round(r.Slope,1); RegIntercept = Math.Round(r.Intercept,1);
			SetCoordinateRange();
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
		}

		private void menuItemOptionRefRate_Click(object sender, System.EventArgs e)
		{
			// The referential-rate form opens non-modally with the current RefRate.
			FormReferentialRate ReferRate = new FormReferentialRate(RefRate);
			ReferRate.Show();
		}

		private void menuItemSaveOptions_Click(object sender, System.EventArgs e)
		{
			CollectOptions();
			OptionList.WriteOutToConfigurationFile(OptList);
		}

		private void CollectOptions()
		{
			// These keys must match the ones LoadOptions reads, or a saved setting is not
			// restored.
			OptList["ACOEM"] = ACOEM;
			OptList["CYLADOR"] = CYLADOR;
			OptList["LLDr"] = LLDr;
			OptList["LLN"] = LLN;
			OptList["PV"] = PV;
			OptList["ACCP"] = ACCP;
			OptList["RefRate"] = RefRate;
			OptList["SIGMAw"] = SIGMAw;
			OptList["SIGMAwr"] = SIGMAwr;
			OptList["SIGMAb"] = SIGMAb;
			OptList["SIGMAbr"] = SIGMAbr;
			OptList["CustomLLN"] = CustomLLN;
			OptList["Cm"] = menuItemUnit.Checked;
			OptList["LLN80FVC"] = LLN80FVC;
			OptList["PV70FVC"] = PV70FVC;
			OptList["PV60FVC"] = PV60FVC;
 		}

		private void CollectDBInfo()
		{
			OptList["DBName"] =  SelectedDatabaseName;
			OptList["TLName"] = SelectedTableName;
			// Writes the whole OptList, so any option values already in it are saved too.
			OptionList.WriteOutToConfigurationFile(OptList);
		}

		private void LoadOptions()
		{
			// The path must be set before GetConfigSettings reads the file. Doubles are parsed
			// with the invariant culture, so a '.' decimal separator reads the same under any
			// locale.
			OptionList.SetConfigPath(currentDir);
			OptList = OptionList.GetConfigSettings();
			ACOEM = Convert.ToBoolean(OptList["ACOEM"]);
			CYLADOR = Convert.ToBoolean(OptList["CYLADOR"]);
			LLDr = Convert.ToBoolean(OptList["LLDr"]);
			LLN = Convert.ToBoolean(OptList["LLN"]);
			PV = Convert.ToBoolean(OptList["PV"]);
			ACCP = Convert.ToBoolean(OptList["ACCP"]);
			RefRate = Convert.ToDouble(OptList["RefRate"], CultureInfo.InvariantCulture);
			SIGMAw = Convert.ToDouble(OptList["SIGMAw"], CultureInfo.InvariantCulture);
			SIGMAwr = Convert.ToDouble(OptList["SIGMAwr"], CultureInfo.InvariantCulture);
			SIGMAb = Convert.ToDouble(OptList["SIGMAb"], CultureInfo.InvariantCulture);
			SIGMAbr = Convert.ToDouble(OptList["SIGMAbr"], CultureInfo.InvariantCulture);
			CustomLLN = Convert.ToBoolean(OptList["CustomLLN"]);
			menuItemUnit.Checked = Convert.ToBoolean(OptList["Cm"]);
			LLN80FVC = Convert.ToBoolean(OptList["LLN80FVC"]);
			PV70FVC = Convert.ToBoolean(OptList["PV70FVC"]);
			PV60FVC = Convert.ToBoolean(OptList["PV60FVC"]);
			SelectedDatabaseName = Convert.ToString(OptList["DBName"]);
			SelectedTableName = Convert.ToString(OptList["TLName"]);
		}

		private void menuItemTagEC_Click(object sender, System.EventArgs e) // To Error Control
		{
			try
			{
				// The stream is opened once and kept. FileMode.Create empties an existing list on
				// the first tag of a run, and later tags are appended after seeking to the end.
				// The relative name resolves against the current directory.
				if(ECfs == null)
					ECfs = new FileStream("ErrorControlList.txt", FileMode.Create, FileAccess.Write);
				if(m_streamWriter == null) m_streamWriter = new StreamWriter(ECfs);
				m_streamWriter.Flush();
				m_streamWriter.BaseStream.Seek(0, SeekOrigin.End);
				m_streamWriter.WriteLine(comboBox1.SelectedItem.ToString()); //List the ID need to be checked.
				m_streamWriter.Flush();
			}
			catch (Exception ecs)
			{
				// A file error is reported, but the ID is still tagged in the database below.
				MessageBox.Show(ecs.Message.ToString());
			}
			TagList.TagThisID(comboBox1.SelectedItem.ToString(), "Error Control", "Tag_List", AdminDatabaseName, currentDir);
			DualWin = false;
			panel2.Hide();	
			dataGrid1.Hide();	
			this.Invalidate();
		}

		private void menuItemHelpUsage_Click(object sender, System.EventArgs e) // Help -> Usage 2019.9.18
		{
			string currentPath = Directory.GetCurrentDirectory();
			// This changes the process's current directory for the rest of the run, so relative
			// paths such as the error-control list resolve under currentDir afterwards.
			Directory.SetCurrentDirectory(@currentDir);
			currentPath = Directory.GetCurrentDirectory();
			helpProvider1.HelpNamespace = currentPath + @"/spirola.chm";
			helpProvider1.SetShowHelp(this, true);
			Help.ShowHelp(this, helpProvider1.HelpNamespace);
		}

		private  void menuItemFile_Click(object sender, System.EventArgs e)
		{}

		private void menuItemFVC_Click(object sender, System.EventArgs e) //Longitudinal distribution of FVC
		{
			EvaluationT = EvaluationType.IFVC;
			ShowFVC = true;
			DualWin = false;
			panel2.Hide();
			// Same as the FEV1 handler except ShowFVC is true. The splitter is moved to the bottom
			// of panel1.
			splitter1.Location = new Point(0, panel1.Height);
			if (comboBox1.DataSource.Equals(OperatorList))
			{
				QCFlag = false;
				comboBox1.DataSource = IDList;
			}
			if (comboBox1.SelectedIndex <1) 
			{
				comboBox1.SelectedIndex = 1;
				menuItemResults.Enabled = true; //2012.11.27
				TagMenuItem(true); //2012.11.27
			}
			ConnectDataBaseP(comboBox1.SelectedItem.ToString(), SelectedTableName, SelectedDatabaseName);  
			getDataP();
			statusBar1.SendToBack();
			label1.Hide();
			label2.Hide();
			this.Invalidate();
		}

		private void menuItemFEV1_Click(object sender, System.EventArgs e) //Longitudinal distribution of FEV1
		{
			EvaluationT = EvaluationType.IFEV1;
			ShowFVC = false;
			DualWin = false;
			panel2.Hide();
			splitter1.Location = new Point(0, panel1.Height);
			if (comboBox1.DataSource.Equals(OperatorList))
			{
				QCFlag = false;
				comboBox1.DataSource = IDList;
			}
			if (comboBox1.SelectedIndex <1) 
			{
				comboBox1.SelectedIndex = 1;
				menuItemResults.Enabled = true; //2012.11.27
				TagMenuItem(true); //2012.11.27
			}
			ConnectDataBaseP(comboBox1.SelectedItem.ToString(), SelectedTableName, SelectedDatabaseName);  
			getDataP();
			statusBar1.SendToBack();
			label1.Hide();
			label2.Hide();
			this.Invalidate();
		}

		private void menuItemIdentity_Click(object sender, System.EventArgs e)
		{
			Identity ID = new Identity(SelectedTableName, SelectedDatabaseName);
			// The search starts at index 1, past the group entry. On a match it loads that
			// subject, moves modes whose underlying value is below 10 to IFEV1 and returns, so the
			// message shows only when no ID matched.
			if (ID.ShowDialog() == DialogResult.OK)
			{
				if (comboBox1.DataSource.Equals(OperatorList))
				{
					QCFlag = false;
					comboBox1.DataSource = IDList;
				}
				for (int j=1; j<IDList.Length;j++)
					if (IDList[j] == ID.WantedID) 
					{
						comboBox1.SelectedIndex = j;
						ConnectDataBaseP(ID.WantedID, SelectedTableName, SelectedDatabaseName);
						getDataP(); 
						if((int)EvaluationT<10) EvaluationT = EvaluationType.IFEV1;
						return;
					}
				MessageBox.Show(this,"This individual is not in current list duo to missing or wrong value or wrong database. Please check this individual's records.","Exception...");
			}
		}

		public void GetWholeIDLists()
		{
			label1.Text = "Loading data...";
			label1.Show();
			// DoEvents lets the loading label paint before the long load blocks the UI thread.
			Application.DoEvents();
			GetIDList("id", SelectedTableName, SelectedDatabaseName, null, null, WholedataSet);
			comboBox1.DataSource = IDList;
			comboBox1.BackColor = System.Drawing.SystemColors.Control;
			getSelectedDataP(null, SelectedTableName, SelectedDatabaseName, WholedataSet);
			menuItemRiskList.Checked = false;
			menuItemTagList.Checked = false;
			// Index 0 with results disabled is the whole-group state that the view handlers test
			// with SelectedIndex < 1.
			comboBox1.SelectedIndex = 0;
			menuItemResults.Enabled = false;
			TagMenuItem(false);
			EvaluationT = EvaluationType.GSpSr;
			DualWin = false;
			panel2.Hide();
			dataGrid1.Hide();
			label1.Hide();
			this.Invalidate();
		}
	}
}
