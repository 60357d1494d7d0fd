/*
 * Draws chart overlays onto a Graphics surface: follow-up curves from the age, Accelerate and Acc
 * arrays, longitudinal lower-limit lines, an ACOME line, and cross-sectional LLN and
 * percent-of-predicted curves. The follow-up methods convert values to pixels themselves. The
 * other drawing methods pass (age, value) pairs to DrawLineByNewAxes for mapping. All of them
 * share the form's layout fields (x1, y1, x1Offset, y1Offset, intervalX, intervalY, AgeStart).
 * Boolean fields such as CYLADOR, LLDr, LLN, PV, LLN80FVC, PV70FVC and PV60FVC choose which curves
 * appear. CreateStatusBarPanels separately places comboBox1 inside the status bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYLADOR
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Plots the Accelerate values that lie more than MinFlUpYr years after the first age, with
		/// a square marker at each point. It also draws three horizontal brown reference lines
		/// below that series at fixed offsets of 1, 4/3 and 5/3 intervalY under y1Offset.
		/// </summary>
		protected void DrawAccelerateCurve(Graphics dc)
		{
            if (this.FollowUpYearsI > MinFlUpYr)
            {
                int i = 0;
                // Leaves i at the first sample more than MinFlUpYr years after age[0], or at
                // age.Length if there is none.
                for (i = 0; i < age.Length; i++)
                {
                    if (age[i] - age[0] > MinFlUpYr) break;
                }
                // DrawLines needs at least two points, so a single remaining sample draws nothing.
                if ((age.Length - i) > 1)
                {
                    double lly = 0, uly = 0, savy = 0, ldly = 0, ufly = 0;
                    System.Drawing.PointF[] llp = new System.Drawing.PointF[age.Length - i];
                    System.Drawing.PointF[] up = new System.Drawing.PointF[age.Length - i];
                    System.Drawing.PointF[] sp = new System.Drawing.PointF[age.Length - i];
                    System.Drawing.PointF[] dp = new System.Drawing.PointF[age.Length - i];
                    System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Brown);
                    System.Drawing.Pen pen = new System.Drawing.Pen(Color.Brown, 1);
                    System.Drawing.Pen pen1 = new System.Drawing.Pen(Color.Brown, 1);
                    System.Drawing.Pen pen2 = new System.Drawing.Pen(Color.Brown, 1);
                    System.Drawing.Pen pen3 = new System.Drawing.Pen(Color.Brown, 1);
                    pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    pen2.DashPattern = new float[] { 4.0f, 4.0f };
                    pen3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    pen3.DashPattern = new float[] { 1.0f, 3.0f };
                    for (int j = i; j < age.Length; j++)
                    {
                        // x gives intervalX pixels per 5 years past AgeStart; e.g. intervalX 50,
                        // age 45, AgeStart 20 gives 250 + x1Offset.
                        lly = this.intervalX * (age[j] - this.AgeStart) / 5 + this.x1Offset;
                        // A value of 60 lands on y1Offset, and each 90 units below 60 moves down
                        // one intervalY; e.g. 30 with intervalY 90 gives y1Offset + 30.
                        uly = Math.Round((60 - this.Accelerate[j]) * this.intervalY / 90.0) + this.y1Offset;
                        ldly = Math.Round(90 * this.intervalY / 90.0) + this.y1Offset;
                        ufly = Math.Round(120 * this.intervalY / 90.0) + this.y1Offset;
                        savy = Math.Round(150 * this.intervalY / 90.0) + this.y1Offset;
                        // The 4x4 square is centred on the plotted point by the -2 shifts.
                        dc.DrawRectangle(pen1, (int)lly + x1 - 2, (int)uly + y1 - 2, 4, 4);
                        // Indexing with j - i fills the arrays from 0, matching their length
                        // age.Length - i.
                        llp[j - i] = new Point((int)lly + x1, (int)uly + y1);
                        up[j - i] = new Point((int)lly + x1, (int)ldly + y1);
                        sp[j - i] = new Point((int)lly + x1, (int)ufly + y1);
                        dp[j - i] = new Point((int)lly + x1, (int)savy + y1);
                    }
                    // The pens give solid, solid, dashed (4 on, 4 off) and dotted (1 on, 3 off)
                    // lines.
                    dc.DrawLines(pen, llp);
                    dc.DrawLines(pen1, up);
                    dc.DrawLines(pen2, sp);
                    dc.DrawLines(pen3, dp);
                }
            }
        }

		/// <summary>
		/// Works like DrawAccelerateCurve but uses the Acc array, a fixed 8-year threshold and gold
		/// filled dots, with no reference lines.
		/// </summary>
		protected void DrawAccelerate8Curve(Graphics dc)
		{
            if (this.FollowUpYearsI >= 8)
            {
                int i = 0;
                for (i = 0; i < age.Length; i++)
                {
                    // Uses >= so a sample exactly 8 years after the first is kept, unlike the
                    // strict > against MinFlUpYr above.
                    if ((age[i] - age[0]) >= 8) break;
                }
                if ((age.Length - i) > 1)
                {
                    double lly = 0, uly = 0;
                    System.Drawing.PointF[] p = new System.Drawing.PointF[age.Length - i];
                    System.Drawing.PointF[] acp = new System.Drawing.PointF[age.Length - i];
                    System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Gold);
                    System.Drawing.Pen pen = new System.Drawing.Pen(Color.Gold, 1);

                    for (int j = i; j < age.Length; j++)
                    {
                        lly = this.intervalX * (age[j] - this.AgeStart) / 5 + this.x1Offset;
                        uly = Math.Round((60 - this.Acc[j]) * this.intervalY / 90.0) + this.y1Offset;

                        // A 0 to 360 degree pie fills a circle of diameter 6 centred on the point.
                        dc.FillPie(brush, (int)lly + x1 - 3, (int)uly + y1 - 3, 6, 6, 0, 360);
                        acp[j - i] = new Point((int)lly + x1, (int)uly + y1);
                    }
                    dc.DrawLines(pen, acp);
                }
            }
        }


		/// <summary>
		/// Draws yearly segments from startage + k to startage + k + 1 for the CYLADOR limit
		/// (absolute SIGMAw) and the LLDr limit (SIGMAwr scaled by basefev1). When end8 is true,
		/// only k from 1 to 7 is drawn.
		/// </summary>
		protected void DrawLongitudinalCYLADOR(Graphics dc,System.Drawing.Pen bp, int startage, double basefev1, double baseslope, double basefev1acoem,bool end8)
		{
            int i;//=age(start at 0year)
            int nfu = 2;
            int j;
            double sdi, sdi1, sdgi, sdgi1, fev1i, fev1i1;
            System.Drawing.Pen longlldp = new System.Drawing.Pen(Color.DarkBlue, 2);
            longlldp.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            // k starts at 1 so i is never 0 in the division below; the last segment ends at
            // AgeEnd.
            for (int k = 1; k < (this.AgeEnd - startage); k++)
            {
                i = k;
                j = k + startage;
                //CYLADOR///
                if (CYLADOR)
                {
                    // With nfu = 2 the integer expression 12*1/(2*3) is 2, so sdi = sqrt(2)/i,
                    // e.g. 0.707 at i = 2.
                    sdi = Math.Sqrt(12 * (nfu - 1) / (nfu * (nfu + 1))) / i;
                    sdi1 = Math.Sqrt(12 * (nfu - 1) / (nfu * (nfu + 1))) / (i + 1);//  SD*SEE/(1-r)0.5	
                    sdgi = sdi * SIGMAw;
                    sdgi1 = sdi1 * SIGMAw;
                    // Because sdi shrinks as 1/i, i*1.645*sdgi is a constant 1.645*sqrt(2)*SIGMAw,
                    // about 2.33*SIGMAw. The limit is therefore the baseline decline line shifted
                    // down by that amount.
                    fev1i = Math.Round(basefev1 - i * (baseslope + 1.645 * sdgi));
                    fev1i1 = Math.Round(basefev1 - (i + 1) * (baseslope + 1.645 * sdgi1));
                    // Only the segment's end value is range-checked; it must lie strictly between
                    // 500 and 7000.
                    if (7000 > fev1i1 && fev1i1 > 500)
                    {
                        if (end8 == false || k < 8)
                        {
                            DrawLineByNewAxes(dc,longlldp,new Point(j,(int)fev1i),new Point(j+1,(int)fev1i1));
                        }
                    }
                }

                ////LLDR///
                if (this.LLDr)
                {
                    sdi = Math.Sqrt(12 * (nfu - 1) / (nfu * (nfu + 1))) / i;
                    sdi1 = Math.Sqrt(12 * (nfu - 1) / (nfu * (nfu + 1))) / (i + 1);//  SD*SEE/(1-r)0.5	
                    sdgi = sdi * SIGMAwr;  // sigmaw for the V model
                    sdgi1 = sdi1 * SIGMAwr;
                    // The offset here is about 2.33*SIGMAwr*basefev1, so it scales with the
                    // starting value.
                    fev1i = Math.Round(basefev1 - i * baseslope - i * basefev1 * 1.645 * sdgi);
                    fev1i1 = Math.Round(basefev1 - (i + 1) * baseslope - basefev1 * (i + 1) * 1.645 * sdgi1);
                    if (7000 > fev1i1 && fev1i1 > 500)
                    {
                        if (end8 == false || k < 8)
                        {
                            DrawLineByNewAxes(dc,bp,new Point(j,(int)fev1i),new Point(j+1,(int)fev1i1));
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Draws a straight dotted cyan line from 85% of basefev1acoem falling 30 per year. For
		/// example, 4000 gives 3370 at startage + 1 and 3340 at startage + 2.
		/// </summary>
		protected void DrawACOME(Graphics dc,int startage, double basefev1, double baseslope, double basefev1acoem)
		{
            int i;//=age(start at 0year)
            int j;
            double fvc, fvc1;
            System.Drawing.Pen acoemdp = new System.Drawing.Pen(Color.Cyan, 3);
            acoemdp.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            acoemdp.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            for (int k = 1; k < (this.AgeEnd - startage); k++)
            {
                i = k;
                j = k + startage;
                fvc = Math.Round(basefev1acoem * 0.85 - i * 30);
                fvc1 = Math.Round(basefev1acoem * 0.85 - (i + 1) * 30);
                DrawLineByNewAxes(dc,acoemdp,new Point(j,(int)fvc),new Point(j+1,(int)fvc1));
            }
        }

		/// <summary>
		/// For each year from AgeStart to AgeEnd, draws segments of the LLNValue "LLN" curve and
		/// 60% of its "PRD" curve when the LLN and PV flags are set.
		/// </summary>
		protected void DrawCrossSectionalCurve(Graphics dc, int race, int sex, double mdheightcm)
		{
            double llplo, llpup, fev1;
            System.Drawing.Pen llndp = new System.Drawing.Pen(Color.Purple, 2);
            llndp.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            llndp.DashOffset = 100;
            System.Drawing.Pen prdp = new System.Drawing.Pen(Color.Red, 2);
            if (SIGMAw < RegRMSE) fev1 = RegRMSE; else fev1 = SIGMAw;
            for (int i = AgeStart; i < AgeEnd; i++)
            {
                if (LLN)
                {
                    llplo = LLNValue(i, race, sex, mdheightcm, "LLN");
                    llpup = LLNValue(i + 1, race, sex, mdheightcm, "LLN");
                    DrawLineByNewAxes(dc, llndp, new Point(i, (int)llplo), new Point(i + 1, (int)llpup));
                }
                if (PV)
                {
                    // 60% of predicted, e.g. a PRD of 3000 plots at 1800.
                    llplo = (LLNValue(i, race, sex, mdheightcm, "PRD") * 0.6);
                    llpup = (LLNValue(i + 1, race, sex, mdheightcm, "PRD") * 0.6);
                    DrawLineByNewAxes(dc, prdp, new Point(i, (int)llplo), new Point(i + 1, (int)llpup));
                }
            }
        }


		//FVC 
		protected void DrawCrossSectionalCurveFVC(Graphics dc,int race, int sex, double mdheightcm)
		{
            // FVC variant using LLNValueFVC: the LLN curve uses purple dashes, 70% of predicted
            // uses purple dashes with a different offset, and 60% of predicted uses solid red.
            double llplo, llpup, fev1;
            System.Drawing.Pen llndp = new System.Drawing.Pen(Color.Purple, 2);
            llndp.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            llndp.DashOffset = 100;
            System.Drawing.Pen prdp = new System.Drawing.Pen(Color.Purple, 2);
            prdp.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            prdp.DashOffset = 5;
            System.Drawing.Pen prdp1 = new System.Drawing.Pen(Color.Red, 2);
            if (SIGMAw < RegRMSE) fev1 = RegRMSE; else fev1 = SIGMAw;
            for (int i = AgeStart; i < AgeEnd; i++)
            {
                if (LLN80FVC)
                {
                    llplo = LLNValueFVC(i, race, sex, mdheightcm, "LLN");
                    llpup = LLNValueFVC(i + 1, race, sex, mdheightcm, "LLN");
                    DrawLineByNewAxes(dc, prdp, new Point(i, (int)llplo), new Point(i + 1, (int)llpup));
                }
                if (PV70FVC)
                {
                    llplo = (LLNValueFVC(i, race, sex, mdheightcm, "PRD") * 0.7);
                    llpup = (LLNValueFVC(i + 1, race, sex, mdheightcm, "PRD") * 0.7);
                    DrawLineByNewAxes(dc, llndp, new Point(i, (int)llplo), new Point(i + 1, (int)llpup));
                }
                if (PV60FVC)
                {
                    llplo = (LLNValueFVC(i, race, sex, mdheightcm, "PRD") * 0.6);
                    llpup = (LLNValueFVC(i + 1, race, sex, mdheightcm, "PRD") * 0.6);
                    DrawLineByNewAxes(dc, prdp1, new Point(i, (int)llplo), new Point(i + 1, (int)llpup));
                }
            }
        }

		/// <summary>
		/// Points carry age in X and value in Y. x uses the same 5-year scale as the follow-up
		/// curves. y is (cmpsy - value) * intervalY / 1000, so larger values plot higher. For
		/// example, cmpsy 6000, value 4000 and intervalY 40 give 80 + y1Offset + y1.
		/// </summary>
		protected void DrawLineByNewAxes(Graphics dc,System.Drawing.Pen p,System.Drawing.Point a,System.Drawing.Point b)
		{
            dc.DrawLine(p, new Point(intervalX * (a.X - AgeStart) / 5 + x1Offset + x1, (cmpsy - a.Y) * intervalY / 1000 + y1Offset + y1), new Point(intervalX * (b.X - AgeStart) / 5 + x1Offset + x1, (cmpsy - b.Y) * intervalY / 1000 + y1Offset + y1));
        }

		/// <summary>
		/// Moves comboBox1 into statusBar1, docked left and sized to the first panel's width and
		/// the bar's height. At least one panel must exist before this is called.
		/// </summary>
		public void CreateStatusBarPanels()
		{
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Controls.Add(this.comboBox1);
			comboBox1.Dock = DockStyle.Left;
			comboBox1.Width = this.statusBar1.Panels[0].Width;
			comboBox1.Height = statusBar1.Height;
			comboBox1.ItemHeight = comboBox1.Height;
			statusBar1.PanelClick += new StatusBarPanelClickEventHandler(this.statusBar1_PanelClick);
		}
	}
}
