/*
 * Computes lower-limit-of-normal and predicted values for FVC and for the FEV1/FVC ratio, and
 * handles the report menu actions: drawing, printing and saving plots, building the summary text
 * and loading a data file. Each reference method picks coefficients by race and sex from literals
 * or by sex from ReferenceEquations, then returns either the "LLN" form or the predicted form
 * depending on PorL. The plot methods first write the shared bounds x1, x2, y1, y2 and the
 * interval fields, and the axis and curve routines then read them, so that order must hold. The
 * print, preview and save handlers all call the same plot methods, on a printer page or on a
 * bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYLADOR
{
	public partial class Form1 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Returns FVC in mL from a quadratic in age plus a height-squared term, using literal
		/// coefficients chosen by race and sex. The "LLN" form uses e12 and any other PorL uses
		/// e11. For example, race 1, sex 0, age 40 and 175 cm give -0.1933+0.0256-0.4304 = -0.5981,
		/// plus 0.00018642×30625 = 5.7091, which is about 5111 mL predicted; with e12 the LLN is
		/// about 4208 mL.
		/// </summary>
		protected double LLNValueFVCH(double age, int race, int sex, double mdheightcm, string PorL)
		{
			double TMP;
			
			double bd, e00, e01, e11, e12;

			bd=0;e00=0;e01=0;e11=0;e12=0;
      
			// The six blocks are exclusive and together cover every race for sex 0 and 1; any
			// other sex leaves every coefficient at 0, so the result is 0.
			if (race==1 && sex==0)    // White and Male
			{
				bd = -0.1933;
				e00 = 0.00064;
				e01 = -0.000269;
				e11 = 0.00018642;
				e12 = 0.00015695;
				
			}
			if (race==3 && sex==0)          // BlackMale
			{
				bd =  -0.1517;
				e00 = -0.01821;
				e01 = 0;
				e11 = 0.00016643;
				e12 = 0.0001367;
			}
			
			if (race!=1 && race!=3 && sex==0)        // Mexican male   
			{
				bd =  0.2376;
				e00 = -0.00891;
				e01 = -0.000182;
				e11 = 0.00017823;
				e12 = 0.00014947;
				
			}
				
			if (race==1 && sex==1)    // White & Female
			{
				bd = -0.356;
				e00 = 0.0187;
				e01 = -0.000382;
				e11 = 0.00014815;
				e12 = 0.00012198;
				
			}
			if (race==3 && sex==1)          // Black Female  
			{
				bd =  -0.3039;
				e00 = 0.00536;
				e01 = -0.000265;
				e11 = 0.00013606;
				e12 = 0.00010916;
				
			}
			if (race!=1 && race!=3 && sex==1)        // Mexican Female
			{
				bd =  0.121;
				e00 = 0.00307;
				e01 = -0.000237;
				e11 = 0.00014246;
				e12 = 0.0001157;
				
			}
			if (PorL=="LLN")
				TMP = (bd+ e00*age+e01*age*age + e12*mdheightcm*mdheightcm)*1000;
			
			else
				TMP = (bd+ e00*age+e01*age*age + e11*mdheightcm*mdheightcm)*1000;
				
			return TMP;
		
		}

		/// <summary>
		/// Evaluates the custom equation: a quadratic in age, an age×height cross term, and a cubic
		/// in height in metres. Row 0 of ReferenceEquations.c serves sex 0 and row 1 serves sex 1.
		/// The LLN subtracts e30 from the sum before it is scaled to mL.
		/// </summary>
		protected double LLNValueFVCC(double age, int sex, double mdheightcm, string PorL) 
		{
		double TMP;
		double intercept, e00, e01, e10, e11, e20, e21, e30;
		intercept=0;e00=0;e01=0;e10=0;e11=0;e20=0;e21=0;e30=0;
		// Height is used in metres, so 175 cm gives ff = 1.75.
		double ff = mdheightcm/100;
		if (sex==0)
		{
			intercept = ReferenceEquations.c[0][0];			//white male
			e00 = ReferenceEquations.c[0][1];
			e01 = ReferenceEquations.c[0][2];
			e10 = ReferenceEquations.c[0][3];
			e11 = ReferenceEquations.c[0][4];
			e20 = ReferenceEquations.c[0][5];
			e21 = ReferenceEquations.c[0][6];
			e30 = ReferenceEquations.c[0][7];
		}
		if (sex==1)
		{
			intercept = ReferenceEquations.c[1][0];			//white female
			e00 = ReferenceEquations.c[1][1];
			e01 = ReferenceEquations.c[1][2];
			e10 = ReferenceEquations.c[1][3];
			e11 = ReferenceEquations.c[1][4];
			e20 = ReferenceEquations.c[1][5];
			e21 = ReferenceEquations.c[1][6];
			e30 = ReferenceEquations.c[1][7];
		}

		 if (PorL=="LLN") 
		 {
			 TMP = (intercept + e00 * age + e01 * Math.Pow(age,2) + e10 * age * ff + e11 * ff + e20 * Math.Pow(ff,2) + e21 * Math.Pow(ff,3)
				  - e30) * 1000;
		 }
		 else   TMP = (intercept + e00 * age + e01 * Math.Pow(age,2) + e10 * age * ff + e11 * ff + e20 * Math.Pow(ff,2) + e21 * Math.Pow(ff,3)) * 1000;
		 return TMP;
		
	}

	/// <summary>
	/// Sends the ratio to the built-in table when CustomLLN is false, and to the custom equation
	/// otherwise. Race only affects the built-in path and height only affects the custom path.
	/// </summary>
	protected double LLNRatioValue(double age, int race, int sex, double mdheightcm, string PorL)
	{
		double TMP;
		if (!CustomLLN)	TMP = LLNRatioValueH(age, race, sex, PorL);
		else      TMP = LLNRatioValueC(age,sex, mdheightcm,  PorL );
		return TMP;
	}

	/// <summary>
	/// Returns the FEV1/FVC ratio as a fraction, linear in age. For example, race 1, sex 0 and age
	/// 50 give LLN (78.388 - 0.2066×50)/100 = 0.68058 and predicted 0.77736.
	/// </summary>
	protected double LLNRatioValueH(double age, int race, int sex, string PorL)
	{
		double TMP;
		double b, mean, lln;
		b=0; mean=0;lln=0;
		
		if (race==1 && sex==0)    // White and Male
		{
			mean = 88.066;  lln = 78.388;
			b=-0.2066;
		
		}
		if (race==3 && sex==0)          // Black Male
		{
			
			mean = 89.239;  lln = 78.822;
			b=-0.1828;

		}
			
		if (race!=1 && race!=3 && sex==0)        // Mexican male   
		{
			mean = 90.024;  lln = 80.925;
			b=-0.2186;

		}
			
		if (race==1 && sex==1)    // White and  Female
		{
			mean = 90.809;  lln = 81.015;
			b=-0.2125;


		}
		if (race==3 && sex==1)          // Black Female
		{
			mean = 91.655;  lln = 80.978;
			b=-0.2039;

		}
		if (race!=1 && race!=3 && sex==1)        // Mexican Female
		{
			mean = 92.360;  lln = 83.044;
			b=-0.2248;
		}
		if (PorL=="LLN")
			TMP = (lln+b*age)/100;
		else
			TMP = (mean+b*age)/100;
		
		return TMP;
	}

	/// <summary>
	/// Has the same shape as LLNValueFVCC but reads ReferenceEquations.d and divides by 100 instead
	/// of multiplying by 1000. The result is therefore a fraction on the same scale as
	/// LLNRatioValueH.
	/// </summary>
	protected double LLNRatioValueC(double age, int sex, double mdheightcm, string PorL)
	{
		double TMP;
		double intercept, e00, e01, e10, e11, e20, e21, e30;
		intercept=0;e00=0;e01=0;e10=0;e11=0;e20=0;e21=0;e30=0;
		double ff = mdheightcm/100;
		if (sex==0)
		{
			intercept = ReferenceEquations.d[0][0];			//white male
			e00 = ReferenceEquations.d[0][1];
			e01 = ReferenceEquations.d[0][2];
			e10 = ReferenceEquations.d[0][3];
			e11 = ReferenceEquations.d[0][4];
			e20 = ReferenceEquations.d[0][5];
			e21 = ReferenceEquations.d[0][6];
			e30 = ReferenceEquations.d[0][7];
		}
		if (sex==1)
		{
			intercept = ReferenceEquations.d[1][0];			//white female
			e00 = ReferenceEquations.d[1][1];
			e01 = ReferenceEquations.d[1][2];
			e10 = ReferenceEquations.d[1][3];
			e11 = ReferenceEquations.d[1][4];
			e20 = ReferenceEquations.d[1][5];
			e21 = ReferenceEquations.d[1][6];
			e30 = ReferenceEquations.d[1][7];
		}

		if (PorL=="LLN") 
		{
			TMP = (intercept + e00 * age + e01 * Math.Pow(age,2) + e10 * age * ff + e11 * ff + e20 * Math.Pow(ff,2) + e21 * Math.Pow(ff,3)
				- e30) / 100;
		}
		else   TMP = (intercept + e00 * age + e01 * Math.Pow(age,2) + e10 * age * ff + e11 * ff + e20 * Math.Pow(ff,2) + e21 * Math.Pow(ff,3)) /100;
		return TMP;
	}

	/// <summary>
	/// Walks forward one year at a time from the last observed age and returns the first age at
	/// which the regression line RegSlope·age + RegIntercept reaches or falls below 60% of the
	/// predicted value from LLNValue. If no age up to AgeEnd+19 qualifies, it returns 90.
	/// </summary>
	protected int COPDAge(int race, int sex, double mdheightcm)
		{
			double TMP, sigma;
			int YrsCOPD = 90;

			// Uses the final entry of the age array, truncated to a whole year, as the starting
			// age.
			int LastFlup = (int) age[age.Length-1];
			if (SIGMAw<RegRMSE)  sigma = RegRMSE;
			else sigma = SIGMAw;
			for (int i=LastFlup;i<(AgeEnd+20);i++)
			{
				TMP = LLNValue(i,race, sex, mdheightcm, "PRD")*0.6;

				if (RegSlope*i+RegIntercept<=TMP)
				{
					YrsCOPD = i;
					break;
				}
				else continue;
			}
			return YrsCOPD;
		}


/******************************Risk Report*****************************************************************/
		private int getLines(string str)
		{
			// Counts the '\n' characters in str; for example "a\nb\n" gives 2 and an empty string
			// gives 0. A text with n newlines therefore spans n+1 printed lines.
			int prevPosition=0;
			int  position;
			Int32 length = str.Length;
			int index=0;
			for (prevPosition=0, position = 0; prevPosition<= length && position > -1; prevPosition = position+1)
			{
				// When prevPosition equals the length, IndexOf returns -1 and the loop ends, so a
				// trailing newline is still counted.
				position = str.IndexOf("\n", prevPosition);
				if (position == -1) 
				{
					break;
				}
				else index++;
			} 
			return index;
		}
		private string determineRMSE()
		{
			string TMP;
			// Rates the RMSE only when follow-up exceeds MinFlUpYr, there are at least 3 ages and
			// RegRMSE is not negative. The first else pairs with the inner if, so the last else
			// covers every case that fails this test.
			if (FollowUpYearsI>MinFlUpYr && age.Length>=3 && RegRMSE >=0)
				if (RegRMSE> 200 )
					TMP = "Excessive (> 200 mL)";
				else TMP = "Within the normal range of 200 mL";
			else TMP ="Not calculated.";
			return TMP;
		}
		private string determineSp()
		{
			string TMP;
			// The test is strict, so a MeanSp of exactly 180 counts as within the normal range.
			if (MeanSp >180 )
				TMP = "Excessive (> 180 mL)";
			else TMP = "Within the normal range of 180 mL";
			return TMP;
			
		}

/******************************* IFVC  **************************************/
		public void printIFVC(System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Drawing.Graphics canvas = e.Graphics;
			// The plot is drawn at 70% scale so it fits on the printed page. plotIFVC then resets
			// the scale to 1 for the legend.
			canvas.PageScale = 0.7f;
			plotIFVC(canvas, true);


		}
		
		private  void plotIFVC(System.Drawing.Graphics gp,bool printIt)
		{		
			
			System.Drawing.Brush brush = new SolidBrush(Color.Green);
			Font font = new System.Drawing.Font("Verdana", 11, FontStyle.Bold); 
			Font font_unb = new System.Drawing.Font("Verdana", 11, FontStyle.Regular); 


			// These bounds are shared fields that DrawCoordinate and the curve routines read, so
			// they must be set before those calls.
			x1 = 60 ;	x2 = 1080; y1 = 50; y2 = 720;
			intervalX = 100; intervalY = 100;
			System.Drawing.Pen solid_pen_b =  new System.Drawing.Pen(Color.Blue, 3);
			DrawCoordinate(gp,true);
			DrawPointsAndRegressionCurveFVC(gp);
			if (TheHeight!=0)
			{
				DrawCrossSectionalCurveFVC(gp, TheRace, TheSex, TheHeight);
			}
			int y;
			// Print on whole paper or portion of the paper
			
			y = y2*2;

			// Places the legend below the plot at half of y. When printing, y is the paper height;
			// on a bitmap it is 1600, so the legend starts at 820, just under the plot bottom of
			// 720 on the 1600-pixel-high image that saveIFVCReport creates.
			if (printIt)
			{
				gp.PageScale = 1;
				y = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height;
				
				
			}
			else
			{
				// Clears any transform so the legend is placed in raw bitmap pixels.
				gp.ResetTransform();
				y = 1600;
			}
			Pen pen1 =  new Pen(Color.Green, 1f);
			gp.DrawString("Legend: ",font, brush, 50, y/2+20);
			gp.DrawLine(pen1,150, y/2+30, 190,y/2+30);
			gp.DrawString("Regression Line",font, brush, 200, y/2+20);
			pen1.Color = Color.Brown;
			pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			gp.DrawLine(pen1,500, y/2+30, 540,y/2+30);
			gp.DrawString("LLN",font, brush, 550, y/2+20);
			pen1.Color = Color.Red;
			pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			gp.DrawLine(pen1,500, y/2+60, 540,y/2+60);
			gp.DrawString("60% Pred.",font, brush, 550, y/2+50);
			// Draws the remaining report text relative to the same y.
			printInfo(gp,y);
		}
			
			
/******************************* Printing and saving  **************************************/
		private void printGSpSr(System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics canvas = e.Graphics;
			canvas.PageScale = 0.7f;

			plotGSpSr(canvas);

		}
		
		private void  plotGSpSr(System.Drawing.Graphics gp)
		{					

			System.Drawing.SolidBrush brush = new SolidBrush(Color.Green);

			Font font = new System.Drawing.Font("Verdana", 11, FontStyle.Bold); 
			Font font_unb = new System.Drawing.Font("Verdana", 11, FontStyle.Regular); 

			// Fixes the plot area before DrawCoordinateSpSr derives its grid spacing from these
			// fields.
			x1 = 60 ;	x2 = 1080; y1 = 50; y2 = 720;
			intervalX = 100; intervalY = 100;
			
			DrawCoordinateSpSr(gp,true);
			DrawSpCurve(gp);
			DrawSrCurve(gp);
	
		}


		private void menuItemReportSave_Click(object sender, System.EventArgs e)
		{
			// Both mean views share one save routine. Ready and any other state save nothing.
			switch (EvaluationT)
			{
				case (EvaluationType.GSpSr):
					saveGSpSrReport();
					break;
				case (EvaluationType.GQC):
					saveGQCReport();
					break;
				case (EvaluationType.GMeanFEV1):
					saveGMeanReport();
					break;
				case (EvaluationType.GMeanFVC):
					saveGMeanReport();
					break;
				case (EvaluationType.IFEV1):
					saveIFEV1Report();
					break;
				case (EvaluationType.IFVC):
					saveIFVCReport();
					break;
				case (EvaluationType.IPctPred):
					saveIPctPredReport();
					break;
				default:
					break;
			}
		}
			
		private void saveGSpSrReport()
		{
			// 1150×800 pixels holds the plot area, which ends at x 1080 and y 720, together with
			// its axis labels. The bitmap goes to SaveReportasFile only after drawing is complete.
			Bitmap bmp = new Bitmap(1150,800, 
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics gfx = Graphics.FromImage(bmp);
			plotGSpSr(gfx);
			SaveReportasFile savefile = new SaveReportasFile(bmp);
			gfx.Dispose();

		}
		private void saveGQCReport()
		{
			Bitmap bmp = new Bitmap(1150,800, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				
			Graphics gfx = Graphics.FromImage(bmp);
			plotGQC(gfx);
			SaveReportasFile savefile = new SaveReportasFile(bmp);
			gfx.Dispose();

		}
		
		private  void saveGMeanReport()
		{
			Bitmap bmp = new Bitmap(1150,800, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				
			Graphics gfx = Graphics.FromImage(bmp);
			plotGMean(gfx);
			SaveReportasFile savefile = new SaveReportasFile(bmp);
			gfx.Dispose();

		}

		/// <summary>
		/// Returns the first installed encoder whose FormatDescription equals type exactly, which
		/// is a case-sensitive comparison, or null if none matches.
		/// </summary>
		private System.Drawing.Imaging.ImageCodecInfo getCodecForstring(string type)
		{
			System.Drawing.Imaging.ImageCodecInfo[] info = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for(int i=0;i<info.Length;i++)
			{
				string str = type.ToString();
				if(info[i].FormatDescription.Equals(str))  
					return info[i];
			}
			return null;
		}

		private void saveIFEV1Report()
		{
			// The individual reports use twice the height because they draw a legend and text
			// below the plot.
			Bitmap bmp = new Bitmap(1150,1600, 
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics gfx = Graphics.FromImage(bmp);

			plotIFEV1(gfx, false);
			SaveReportasFile savefile = new SaveReportasFile(bmp);
			gfx.Dispose();

		}

		private void saveIFVCReport()
		{
			Bitmap bmp = new Bitmap(1150,1600, 
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics gfx = Graphics.FromImage(bmp);

			plotIFVC(gfx, false);
			SaveReportasFile savefile = new SaveReportasFile(bmp);
			gfx.Dispose();

		}
		private void saveIPctPredReport()
		{
			Bitmap bmp = new Bitmap(1150,1600, 
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics gfx = Graphics.FromImage(bmp);

			plotIPctPred(gfx, false);
			SaveReportasFile savefile = new SaveReportasFile(bmp);
			gfx.Dispose();

		}
		private  void DrawAll(Graphics g)
		{
			System.Drawing.RectangleF rectDest = new System.Drawing.Rectangle(0, 0, x2 - x1 , y2-y1 );
			int wid = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width;
			int height = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height;
			System.Drawing.RectangleF rect = new System.Drawing.Rectangle(0, 0, wid, height/2);

			float xScale =  rect.Width / rectDest.Width;

			float yScale =  rect.Height / rectDest.Height;
			
		}

		private void menuItemFilePrintpreview_Click(object sender, System.EventArgs e)
		{
			// The stored page settings are given to the document before the preview renders, so
			// the preview reflects the last page setup.
			printPreviewDialog1.Document = printDocument1;
			printDocument1.DefaultPageSettings = pgSettings;
			printPreviewDialog1.SetBounds(20,20,this.Width,this.Height);
			printPreviewDialog1.ShowDialog(this);
			

		}

		private void menuItemFilePageSetup_Click(object sender, System.EventArgs e)
		{
			// Starts the dialog from fresh default settings rather than the stored ones. The
			// document only takes the result when the user confirms with OK.
			pageSetupDialog1.PageSettings = new System.Drawing.Printing.PageSettings();
			pageSetupDialog1.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
			DialogResult res = pageSetupDialog1.ShowDialog();
			if (res == DialogResult.OK)
			{
				pgSettings = pageSetupDialog1.PageSettings;
				printDocument1.DefaultPageSettings = pgSettings;
			}
		}

		private void menuItemOptionsVariation_Click(object sender, System.EventArgs e)
		{
					    

		}

		private void menuItemOptionsDisplay_Click(object sender, System.EventArgs e)
		{
			// The display form is recreated when it has never been opened or has been closed and
			// disposed; otherwise the existing window is shown again.
			if(Fdisplay == null || Fdisplay.IsDisposed)
				Fdisplay = new FormDisplay();
			Fdisplay.Show();
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{ 
			// Closes each child window that has been created so it does not outlive the main form.
			if (FparameterA != null) FparameterA.Close();
			if (FparameterR != null) FparameterR.Close();
			if (Fdisplay != null) Fdisplay.Close();
		}

		private void menuItemResults_Click(object sender, System.EventArgs e)
		{

			// Info is filled first so the summary window has current values when it opens.
			GetInfo();
			if (FResults == null || FResults.IsDisposed)
				FResults = new SummaryReport();
			FResults.Show();
		}
		/// <summary>
		/// Fills Info for the summary. Slots 0–16 hold fixed fields, and recommendation lines start
		/// at slot 17.
		/// </summary>
		private void GetInfo()
		{
			int i;
			// Clears every slot so values from an earlier subject cannot remain in slots this call
			// skips.
			for (i=0;i<Info.Length;i++) Info[i]="";
			string st= RegSlope.ToString();	 // just to initialize
			Info[0] = comboBox1.SelectedItem.ToString();
			if (TheSex==0) Info[1] = "Male";
			else Info[1] = "Female";
			switch (TheRace)
			{
				case 1: Info[2] = "White"; break;
				case 3: Info[2] = "Black"; break;
				default: Info[2] = "Mexican"; break;
			}
			Info[3] = LastTestDate.ToShortDateString();
			Info[4] = TheHeight.ToString();
			Info[5] = getCI();
			Info[6] = FollowUpYears;
			Info[7] = getRMSE();
			Info[8] = Convert.ToString(Math.Round(MeanSp));
			
			// the last observations
			if (determineLastObs()[0] != "Normal") Info[9] = determineLastObs()[0]; 
			if (determineLastObs()[1] != "Normal") Info[10] = determineLastObs()[1];
			if (determineLastObs()[2] != "Normal") Info[11] = determineLastObs()[2];
			Info[12] = getRateD();
			// The rate over the last 8 years and the decline are only reported with at least 8
			// years of follow-up.
			if (FollowUpYearsI>=8) Info[13]=getRateDLast8();

			if (FollowUpYearsI>=8) Info[14]=getDecline();
			
			Info[15] =  determineRMSE();
			Info[16] =  determineSp();
			// index is the next free offset after slot 16; it stays 1 only when no recommendation
			// was added.
			int index=1;
			// The retest advice is left out when follow-up is under 8 years, a risk recommendation
			// exists and the retest text contains "low".
			if (RecommendationsRetest()!=null)
			if (!(FollowUpYearsI<8 && RecommendationsRisk() !=null &&
				RecommendationsRetest().IndexOf("low") >= 0))	
			{
			Info[16+index]= "• "+ RecommendationsRetest();
			index++;
			}

			if (RecommendationsRate() !=null)
			{
				Info[16+index]= "• "+RecommendationsRate();
				// A text with n newlines uses n+1 slots, so the next item skips past them. For
				// example, if retest set index to 2 and the rate text has 2 newlines, the rate
				// goes in slot 18 and the next item goes in slot 21.
				index = index +getLines(RecommendationsRate())+1;
			}
			if (RecommendationsRisk() !=null)
			{
				Info[16+index] =  "• "+ RecommendationsRisk();
				index =index + getLines(RecommendationsRisk())+1;
			}
			if (RecommendationsRestriction() !=null)
			{
				Info[16+index] = "• "+ RecommendationsRestriction();
				index =index + getLines(RecommendationsRestriction())+1;
			}
			if (RegRMSE>200 && FollowUpYearsI>MinFlUpYr && age.Length>=3)
			{
				Info[16+index]="• The within-person's variation >200mL can be due to lack of spirometry quality control;  ";
				index++;
				Info[16+index]="   consider correcting data errors before interpretation. Factors such as occupational exposure,";
				index++;
				Info[16+index] ="   asthma, or personal factors can also increase variability in FEV1.";
				index++;
			}
			// With nothing added, slot 17 receives the no-findings line.
			if (index==1)  Info[16+index] =  "• No abnormal findings. ";
		}

		
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Alternates the label between green and red on each tick. DoEvents lets the repaint
			// show while other work is running.
			if (label1.ForeColor == Color.Green) label1.ForeColor = Color.Red;
				else label1.ForeColor = Color.Green;
			label1.Invalidate();
			System.Windows.Forms.Application.DoEvents();
		
		}
				

		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
		{
			
			OpenDataFile X = new OpenDataFile();

			// to clear the info on the statusbar
			CreateStatusBarPanels();

			// Nothing is loaded if the dialog is cancelled.
			if(X.ShowDialog() == DialogResult.OK)
			{
				TestDateStart = X.TestDateFrom;
				TestDateEnd = X.TestDateTo;
				WholedataSet = X.WholeDataSetFlag;
				if (WholedataSet) SelectedSubSet = "Whole Dataset"; else SelectedSubSet = "Sub Dataset";

				// The loading message is shown and DoEvents is called before the load starts, so
				// the message appears while the data is read.
				label1.Text = String.Format("Loading data ...");   
				label1.Show();
				label2.Hide();
				pictureBoxDALRIVIK.Hide();
				pictureBoxNORBETOR.Hide();
				EvaluationT = EvaluationType.Ready;
				System.Windows.Forms.Application.DoEvents();
				DataFormat = "Phoenix";

				// If the data source is not recognised, the ID list is cleared, every view and
				// report menu is disabled and the method returns early.
				if (DetectDB(SelectedDatabaseName, SelectedTableName)) // SelectedTableName is parameter here
				{ 
					SaveDeletedRecords=true;
					if (X.AutoLoadNextTime()) CollectDBInfo();
					InitializeDataSet(SelectedDatabaseName,DataFormat);                }
				else                
				{
					comboBox1.SelectedItem = null;

					IDList = null;
					comboBox1.DataSource = IDList;

					menuItemSpSr.Enabled = false;
					menuItemMeanFEV1.Enabled = false;
					menuItemMeanFVC.Enabled = false;
					menuItemFEV1.Enabled = false;
					menuItemFVC.Enabled = false;
					menuItemPercentpred.Enabled = false;
					menuItemRiskList.Enabled = false;
					menuItemTagList.Enabled = false;
					menuItemGroupSlope.Enabled = false;
					menuItemDualWin.Enabled = false;
					menuItemReportPrintpreview.Enabled = false;
					menuItemReportPrint.Enabled = false;
					menuItemReportSave.Enabled = false;
					menuItemResults.Enabled = false;
              
					label1.Text = String.Format("Wrong data format ...");
					return;
				}
				menuItemSpSr.Enabled = true;
				menuItemMeanFEV1.Enabled = true;
				menuItemMeanFVC.Enabled = true;

				menuItemFEV1.Enabled = true;
				menuItemFVC.Enabled = true;
				menuItemPercentpred.Enabled = true;

				menuItemRiskList.Enabled = true;
				menuItemTagList.Enabled = true;
				
				
				menuItemGroupSlope.Enabled = true;
				
				menuItemDualWin.Enabled = true;
				
				menuItemReportPrintpreview.Enabled = true;
				menuItemReportPrint.Enabled = true;
				menuItemReportSave.Enabled = true;

				comboBox1.BackColor = Control.DefaultBackColor;


				menuItemRiskList.Checked = false;
				comboBox1.SelectedIndex = 0;

				// Results stays disabled after a load; the choices below reset the view state for
				// the newly loaded data.
				menuItemResults.Enabled = false;

				TagMenuItem(false);
				DualWin = false;
				QControl = null;
				QCFlag = false;

				richTextBoxDisclaimer.Hide();
				panel2.Refresh ();
				dataGrid1.Hide();
				

			}
		}

		private void menuItemSpSr_Click(object sender, System.EventArgs e)
		{
			EvaluationT = EvaluationType.GSpSr;	
			// The message is only a warning; the view still switches, and DrawSpCurve draws
			// nothing when SpSrreliable is false.
			if (!SpSrreliable)  MessageBox.Show(this, "We only plot these values if the number of measurements repeated within 18 months is great 50.\n "
				+ "If the number is less than 50, the Sp and Sr values will be unreliable.", "Group Within-person Variation is not plotted...");
			// If the combo box is showing the operator list, it goes back to the ID list and QC
			// mode ends.
			if (comboBox1.DataSource.Equals(OperatorList))
			{
				QCFlag = false;
				comboBox1.DataSource= IDList;
			}
			comboBox1.SelectedIndex = 0;
			menuItemResults.Enabled = false;
			TagMenuItem(false);
			DualWin = false;
			dataGrid1.Hide();
			label1.Hide();
			label2.Hide();
			Invalidate();
		}
		/// <summary>
		/// Draws the Sp and Sr axes and grid, the follow-up-year ticks and the count of
		/// observations per sub-interval. The x axis has 10 intervals between the inner margins,
		/// and the y axis splits the height into 6.5 units, of which 6 grid steps are drawn.
		/// </summary>
		protected void DrawCoordinateSpSr(System.Drawing.Graphics dc,bool PrintIt)
		{
			// Find  intervalX and intervalY
			intervalX = Convert.ToInt32(Math.Round((double)((x2 - x1 - ( x1Offset * 2))/10.0)));
			intervalY = Convert.ToInt32(Math.Round((double)((y2 - y1 - y1Offset)/ 6.5)));
			
			// Check if need to increase cmpsySp
			double MinSp = Sp[0];
			double MaxSp = Sp[0];
			int i;
			// The scan stops before the last element of Sp.
			for (i=0;i< (Sp.Length - 1);i++)
			{
				if (MinSp > Sp[i]) MinSp = Sp[i];
				if (MaxSp < Sp[i]) MaxSp = Sp[i];
			}

			// Raises the top of the Sp axis to 400 mL when any scanned Sp is above 300. The seven
			// labels then run 400…100 in 50 mL steps instead of 300…0.
			if (MaxSp > 300)  cmpsySp = 400;
			else cmpsySp = 300;

			// Draw bk ground coordinate on screen
			if ( PrintIt )
			{
				// The intervals above were already computed from the bounds as they stood on
				// entry.
				x1 = 60 ;	x2 = 1080; y1 = 50; y2 = 720;
			}
			System.Drawing.Pen pen =  new Pen(Color.AliceBlue, 1f);
			System.Drawing.Pen pen1 =  new Pen(Color.AliceBlue, 3f);
			System.Drawing.SolidBrush brush = new SolidBrush(Color.Green);
			System.Drawing.SolidBrush brushSr = new SolidBrush(Color.Red);

			System.Drawing.SolidBrush brush1 = new SolidBrush(Color.YellowGreen);
			System.Drawing.SolidBrush brushn = new SolidBrush(Color.Orange);
			
			System.Drawing.StringFormat FormatStr = new System.Drawing.StringFormat();
			FormatStr.FormatFlags = System.Drawing.StringFormatFlags.DirectionRightToLeft |
				System.Drawing.StringFormatFlags.DirectionVertical;
			System.Drawing.Font font2 = new System.Drawing.Font("Verdana", 10);
			System.Drawing.Font font_n = new System.Drawing.Font("Verdana", 8);
			System.Drawing.Font font1 = new System.Drawing.Font("Verdana", 11, FontStyle.Bold);
			
			// Clears the target to the form's background colour, which also fills the background
			// of a saved bitmap.
			dc.Clear(this.BackColor);			
			System.Drawing.Brush currBrush = brush;
			String Text = "Longitudinal FEV1 data precision";
			SizeF sizeText = dc.MeasureString(Text, font1);
			dc.DrawString(Text, font1, brush, (float)((int)(x1 + x2 - sizeText.Width)/2), y1-30f);

			dc.DrawRectangle(pen1, x1 , y1,  x2 - x1 , y2-y1);

			SizeF strSize = dc.MeasureString("Absolute Within-person Variation Sp (mL)", font1) ;
			dc.DrawString (("Absolute Within-person Variation Sp (mL)"), font1, brush, 25f, (float)((int)(y1+y2-strSize.Width)/2), FormatStr) ;
			dc.DrawString("Relative Within-person Variation Sr (%)", font1, brushSr, (float)(x2+x1Offset+40), (float)((int)(y1+y2-strSize.Width)/2), FormatStr) ;
			for (i = 0;i<=6 ;i++)
			{
				dc.DrawLine(pen, new System.Drawing.Point(x1, y1+y1Offset+i*intervalY), new System.Drawing.Point(x2, y1+y1Offset+i*intervalY));
				dc.DrawString(Convert.ToString(cmpsySp - 50*i), font2, currBrush, 20, (float)(y1+y1Offset+i*intervalY-7));
				// The Sr axis falls 3 percentage points per grid step from cmpsySr.
				dc.DrawString(Convert.ToString(cmpsySr-3*i), font2, brushSr, x2, (float)(y1+y1Offset+i*intervalY-7));
			}
			// draw Sr =4%  Line
			System.Drawing.Pen penSr =  new Pen(Color.Red, 1);
			penSr.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			penSr.DashCap = System.Drawing.Drawing2D.DashCap.Round;
			penSr.DashPattern = new float[] {8f, 2f};
			// Converts Sr = 4 to a y position at intervalY/3 pixels per percentage point below the
			// top gridline, matching the right-hand labels.
			dc.DrawLine (penSr, new System.Drawing.Point(x1, (int)((cmpsySr-4)*intervalY/3f+y1+y1Offset)), new System.Drawing.Point(x2, (int)((cmpsySr-4)*intervalY/3f+y1+y1Offset)));

			String YearText = ("Follow-up year");
			SizeF TextSize = dc.MeasureString(YearText,font1);
			for (i = 0;i<=10 ;i++)
			{
				dc.DrawLine(pen, new System.Drawing.Point(x1+x1Offset+i*intervalX, y1), new System.Drawing.Point(x1+x1Offset+i*intervalX, y2));
				dc.DrawString(Convert.ToString(cmpsxSp + tickxSp*i),font2, currBrush, (float)(x1+x1Offset+i*intervalX -10), (float)(y2+6));
				if (i==4)
					dc.DrawString(YearText, font1, brush, (x1+x2 - TextSize.Width)/2f, (float)(y2+30));
				
				int j;
				// Each year interval is split into tickxSp sub-steps, and the number of
				// observations for each is printed near the bottom. The count is only printed
				// where Sp has an entry at that index.
				for (j=0;j<tickxSp;j++)
				{
					if (Sp.Length>(i*tickxSp+j))
					{
						// Sub-steps 0 and 2 are printed 10 pixels higher than the others so that
						// neighbouring counts do not overlap.
						if (j==0 || j ==2)
							dc.DrawString(Convert.ToString(yearlyn[tickxSp*i+j]), font_n, brushn, (float)(x1+x1Offset+(int)((i+(double)j/tickxSp)*intervalX)-10), (float)(y2-y1Offset-6));
						else  
							dc.DrawString(Convert.ToString(yearlyn[tickxSp*i+j]), font_n, brushn, (float)(x1+x1Offset+(int)((i+(double)j/tickxSp)*intervalX)-10), (float)(y2-y1Offset+4));

					}
				}
			}
			dc.DrawString ("*", font_n, brushn, (float)(x1-x1Offset), (float)(y2 - y1Offset-6));
			dc.DrawString ("* Number of observations", font_n, brushn, (float)(x1-x1Offset), (float)(y2+35));
		}
	
		/// <summary>
		/// Plots one dot per Sp value that has at least 50 observations and joins the dots in
		/// order. Nothing is drawn when the data are flagged unreliable.
		/// </summary>
		private void DrawSpCurve (System.Drawing.Graphics dc)
		{
			double tix=0, tiy=0;
			System.Drawing.PointF[]  points= {};
            
			System.Drawing.SolidBrush brush = new SolidBrush(Color.Green);
			System.Drawing.Pen pen =  new Pen (Color.Green, 1);
			if (SpSrreliable)
			{
				int k =0;

				for (int i = 0; i<Sp.Length ; i++)
				{
					if (yearlyn[i]<50) continue;
					// intervalX·i/tickxSp is integer division. For example, 98×3/4 gives 73 pixels
					// from the inner left edge.
					tix = intervalX*i/tickxSp + x1Offset;
					// Each grid step is 50 mL below cmpsySp. For example, cmpsySp 300, Sp 150 and
					// intervalY 100 place the dot 300 pixels below the top offset.
					tiy = Math.Round((cmpsySp - Sp[i] )*intervalY /50) + y1Offset;            
					dc.FillPie (brush, (int)tix+x1-5,(int)tiy+y1-5,10,10, 0,360);
				
					// k always equals points.Length-1 after the grow, so the new point lands in
					// the added slot.
					points = Redim(points,points.Length+1);
					points[k] = new Point((int)tix+x1,(int)tiy+y1);
					k++;
				}
				// DrawLines needs at least two points, so a single dot is left unconnected.
				if (points.Length>1) dc.DrawLines(pen,points);
			}


		}		
	
		/// <summary>
		/// Returns a new array of DesiredSize that holds the first DesiredSize-1 elements of
		/// OriginalArray. The caller only grows the array by one, so every old point is kept and
		/// the last slot starts empty.
		/// </summary>
		private static PointF[] Redim( PointF[] OriginalArray, int DesiredSize )
		{
			PointF[]  NewArr = new PointF[DesiredSize];
			Array.Copy(OriginalArray, NewArr, DesiredSize-1);
			return NewArr;
		}

	}
}
