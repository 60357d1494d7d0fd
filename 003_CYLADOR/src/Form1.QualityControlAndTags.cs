/*
 * Drives the quality-control chart, tag-list navigation, per-ID tagging, the background toggle and
 * the intervention window for the main form, with shared Form1 fields carrying state between
 * handlers. The QC handler sets EvaluationT to GQC, builds QControl once, switches comboBox1 to
 * OperatorList and sets QCFlag; the tag-list handler switches back to IDList whenever QCFlag is
 * set. For drawing, DrawCoordinateQC computes intervalX, intervalY, cmpsyQC, MainTickY and
 * MainTickX, and DrawQCCurve reads those fields to place points. The axes must therefore be drawn
 * before the curves, as plotGQC does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Collections;


namespace CYLADOR
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		public static Hashtable OptList = new Hashtable();	// Optionlist;

		/// <summary>
		/// These statics are public and writable, so a change made through any form instance is
		/// seen by every other instance.
		/// </summary>
		public static double RefRate = 30.0;
		public static double SIGMAw = 160;
		public static double SIGMAwr = 0.040;
		public static double SIGMAb = 37;
		public static double SIGMAbr = 0.010;
		public static bool CustomLLN = false;

		/// <summary>
		/// Values are explicit and fall into separate ranges (1–4, 11–13, 21), so any int cast to
		/// this enum maps by these exact numbers.
		/// </summary>
		public enum EvaluationType : int
		{
			Ready = 0,
			GSpSr = 1,
			GMeanFEV1 = 2,
			GMeanFVC = 3,
			GQC = 4,
			IFEV1 = 11,
			IFVC = 12,
			IPctPred = 13,
			IDaulWin = 21			
		}

		/// <summary>
		/// Opens the tag list dialog, then jumps the main view to the ID the user picked, loading
		/// that person's data.
		/// </summary>
		private void menuItemTagList_Click(object sender, System.EventArgs e)
		{
			TagList objTagList = new TagList("Tag_List", AdminDatabaseName, currentDir);
			// Leaving QC mode first restores IDList as the combo source, so the SelectedIndex set
			// below indexes IDList rather than OperatorList.
			if ( QCFlag ) 
			{
				QCFlag = false;
				comboBox1.DataSource = IDList;
			}
			DialogResult result = objTagList.ShowDialog();
			if (result == DialogResult.OK)
			{		
				// Starts at 1, so IDList[0] is never matched against the wanted ID.
				for (int i=1; i< IDList.Length; i++)
				{					
					if (IDList[i] == objTagList.WantedID)
					{
						comboBox1.SelectedIndex = i;
						// The database connection is made before getDataP, which then reads the
						// newly selected person's records; return skips the not-found message.
						ConnectDataBaseP( objTagList.WantedID , SelectedTableName, SelectedDatabaseName);
						
						getDataP();
						return;
					}
				}
				MessageBox.Show(this, "This individual is not in current list duo to missing or wrong value. Please check this individual's records.", "Exception...");
			}
		}
		/// <summary>
		/// The menu check mark doubles as the on/off state of the risk-list mode, as the QC handler
		/// below also relies on.
		/// </summary>
		public bool RiskListFlag()
		{
			return menuItemRiskList.Checked;
		}

		public bool TagListFlag()
		{
			return menuItemTagList.Checked;
		}

		private void menuItemQCIndices_Click(object sender, System.EventArgs e)
		{
			// QC mode cannot be entered while the risk list is active; the user must leave it
			// first.
			if (menuItemRiskList.Checked)
			{
				MessageBox.Show("Please exit from the function of Risk List first. \n To do it, click menu Risk Lisk -> Risk Lisk, then click button Exit.");
				return;
			}
			else
			{
				label1.Text = "Loading QC data ...";
				label1.Show();
				// Lets the loading label paint before the potentially slow QC construction runs on
				// the UI thread.
				Application.DoEvents();
				EvaluationT = EvaluationType.GQC;	
				// QControl is built once and reused on later clicks, so changes to the date range
				// or dataset after that do not rebuild it.
				if (QControl == null)
					QControl = new QC( null, SelectedTableName, SelectedDatabaseName, WholedataSet, TestDateStart, TestDateEnd );
				// Index 0 is selected before the DataSource swap, which puts the combo on its
				// first entry.
				comboBox1.SelectedIndex = 0;
				menuItemResults.Enabled = false;
				TagMenuItem(false);

				DualWin = false;

				richTextBoxDisclaimer.Hide();
				panel2.Show();
				QCFlag = true;
				comboBox1.DataSource = OperatorList;

				dataGrid1.Hide();//销毁之事件函数经过换DataSource会重新触发.  必须先Hide防止析构.
			
				label1.Hide();
				// Called directly because setting the selection or DataSource in code does not
				// raise SelectionChangeCommitted, yet the display must refresh for the new
				// operator list.
				comboBox1_SelectionChangeCommitted(sender, e);
				Invalidate();
		
			}
		 }

		/// <summary>
		/// Plots six per-quarter QC series as markers plus connecting lines, using the scale fields
		/// that DrawCoordinateQC set, and draws nothing unless SpSrreliable is true. Every QControl
		/// array indexed here must be at least as long as QCSr.
		/// </summary>
		private void DrawQCCurve(Graphics dc, double[] QCSr)		
		{
			double a = 0,b = 0,c = 0, d=0, e =0, g=0, p=0;
			int j;
			PointF[] x = new PointF[0];
			PointF[] y = new PointF[0];
			PointF[] aa = new PointF[0];
			PointF[] ab = new PointF[0];
			PointF[] ac = new PointF[0];
			PointF[] ad = new PointF[0];
			PointF[] pt1;	
			PointF[] pt2;	

			SolidBrush solidbrush1 = new SolidBrush(Color.Red);
			Pen pen1 = new Pen(Color.Red, 1);

			SolidBrush solidbrush2 = new SolidBrush(Color.Green);
			Pen pen2 = new Pen(Color.Green, 1);

			SolidBrush solidbrush3 = new SolidBrush(Color.Blue);
			Pen pen3 = new Pen(Color.Blue, 1);

			if ( SpSrreliable )
			{
				int k=0,m=0,n=0, o=0, p1=0, q=0;
				
				for ( j=0; j< QCSr.Length; j++)
				{	
					
					// Each quarter is a quarter of a main X tick: with intervalX 80, MainTickX 2
					// and j 4, the offset is 80*4/2/4 = 40, half a grid column.
					a = ( intervalX * j / MainTickX / 4 ) + x1Offset ;
					// The red Sr series needs at least 5 observations in the quarter; the other
					// series need only 1.
					if (QControl.QuaterlySrn[j] >=5 )
					{
						// Fractions become percent and are measured down from the axis top:
						// cmpsyQC 60, MainTickY 10, intervalY 90 and QCSr 0.25 give (60-25)*90/10
						// = 315 pixels below the plot origin plus y1Offset.
						b= Math.Round((cmpsyQC - QCSr[j]*100) * intervalY / MainTickY)+ y1Offset;

						// An equilateral triangle of side 8 centred on the point: its top vertex
						// sits 8·√3/3 above and its base 8·√3/6 below, half its height of 4·√3
						// split 2:1.
						PointF[] pttemp = {
												new PointF((float)a + x1, (float)(b + y1 - Math.Sqrt(3) / 3 * 8)),
												new PointF((float)a + x1 - 4, (float)(b + y1 + Math.Sqrt(3) / 6 * 8)),
												new PointF((float)a + x1 + 4, (float)(b + y1 + Math.Sqrt(3) / 6 * 8))
				                      };

						pt1 = pttemp;
						dc.FillPolygon( solidbrush1, pt1);
					
						// The array grows one slot per plotted point, so each series holds only
						// the quarters that passed its count test, in quarter order.
						x = Redim(x, x.Length + 1);
						x[k] =  new Point((int)a + x1 ,(int)b + y1);
						k ++;
					}
					if (QControl.RFEV1Great150[j] + QControl.RFEV1Less150[j] >=1 )
					{
						c = Math.Round((cmpsyQC - QControl.RepeatabilityFEV1[j]*100) * intervalY / MainTickY)+ y1Offset;
						dc.FillPie(solidbrush3,  (int)a + x1 - 3, (int)c + y1 - 3, 6, 6, 0, 360);
						y = Redim(y, y.Length + 1);
						y[m] =  new Point((int)a + x1 ,(int)c + y1);
						m ++;
					}
					if (QControl.RFVCGreat150[j] + QControl.RFVCLess150[j] >=1)
					{
						d = Math.Round((cmpsyQC - QControl.RepeatabilityFVC[j]*100) * intervalY / MainTickY)+ y1Offset;
						dc.FillRectangle(solidbrush3,  (int)a + x1 - 3, (int)d + y1 - 3, 6, 6);
						aa = Redim(aa, aa.Length + 1);
						aa[n] =  new Point((int)a + x1 ,(int)d + y1);
						n ++;
					}
					if (QControl.Quaterlynqcfev1ab[j] + QControl.Quaterlynqcfev1cdf[j]>=1)
					{
						e = Math.Round((cmpsyQC - QControl.QCScoreFEV1[j]*100) * intervalY / MainTickY)+ y1Offset;
						dc.FillPie(solidbrush2, (int)a + x1 - 3, (int)e + y1 - 3, 6, 6, 0, 360);
						ab = Redim(ab, ab.Length + 1);
						ab[o] =  new Point((int)a + x1 ,(int)e + y1);
						o ++;
					}
					if (QControl.Quaterlynqcfvcab[j] + QControl.Quaterlynqcfvccdf[j]>=1)
					{
						g = Math.Round((cmpsyQC - QControl.QCScoreFVC[j]*100) * intervalY / MainTickY)+ y1Offset;
						dc.FillRectangle(solidbrush2, (int)a + x1 - 3, (int)g + y1 - 3, 6,6);
						ac = Redim(ac, ac.Length + 1);
						ac[p1] =  new Point((int)a + x1 ,(int)g + y1);
						p1 ++;
					}
					if (QControl.Quaterlynqctesta[j] + QControl.Quaterlynqctestbcdf[j]>=1)
					{
						p = Math.Round((cmpsyQC - QControl.QCScoreTest[j]*100) * intervalY / MainTickY)+ y1Offset;
						PointF[] pttemp = {
												new PointF((float)a + x1, (float)(p + y1 - Math.Sqrt(3) / 3 * 8)),
												new PointF((float)a + x1 - 4, (float)(p + y1 + Math.Sqrt(3) / 6 * 8)),
												new PointF((float)a + x1 + 4, (float)(p + y1 + Math.Sqrt(3) / 6 * 8))
				                      };
						pt2 = pttemp;
		                dc.FillPolygon( solidbrush2, pt2);
						
						ad = Redim(ad, ad.Length + 1);
						ad[q] =  new Point((int)a + x1 ,(int)p + y1);
						q ++;
					}
				}
				// DrawLines needs at least two points, so a series with zero or one plotted
				// quarter keeps its markers but gets no line.
				if (x.Length >1)
					 dc.DrawLines(pen1, x);
				// Both blue repeatability series (FEV1 circles, FVC squares) share this dashed
				// pen; the green QC-score series use solid lines.
				pen3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				pen3.DashPattern = new float[] {8, 2 };
				
	
				if (y.Length >1)
					dc.DrawLines(pen3, y);
				if (aa.Length >1)
				    dc.DrawLines(pen3, aa);

				pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				if (ab.Length >1)
					dc.DrawLines(pen2, ab);		
				if (ac.Length >1)
					dc.DrawLines(pen2, ac);
				if (ad.Length >1)
					dc.DrawLines(pen2, ad);
				
			}
		}
	

		/// <summary>
		/// Draws the QC grid: 7 horizontal and 11 vertical lines, percentage labels, year labels,
		/// 4% and 10% reference lines and per-quarter observation counts.
		/// </summary>
		protected void DrawCoordinateQC(Graphics dc, bool PrintIt)
		{	
			// Ten X columns fill the width minus both side offsets, and the height minus y1Offset
			// is split into 6.5 rows, leaving half a row below the six grid intervals.
			intervalX = (int)Math.Round((double)((x2-x1-2*x1Offset)/10.0));
			intervalY = (int)Math.Round((double)((y2-y1-y1Offset)/6.5));
			double tmax = 60.0;
			// The Y axis tops out at 90% when MaxPct exceeds 0.6, giving ticks of 15; otherwise it
			// tops out at 60% with ticks of 10.
			if ( QControl.MaxPct > 0.6)
			{
				 tmax = 90.0;
			}
			else
			{
				tmax = 60.0;
			}

			cmpsyQC = (int)tmax;
			MainTickY = cmpsyQC / 6;

			cmpsxQC = QControl.QCStart;

			// Number of quarters covered: QCStart 1 to QCEnd 3 gives 12, which falls under 20, so
			// MainTickX is 1 and columns are doubled in width. Above 160 quarters no branch
			// applies and MainTickX keeps its earlier value.
			int l = (QControl.QCEnd - QControl.QCStart + 1) * 4;
			if (l <= 10 )
			{
				MainTickX = 1;
				intervalX *=4;
			}
			else if (l < 20 )
			{
				MainTickX = 1;
				intervalX *=2;
			}
			else if (l <= 40)
				MainTickX = 1;
			else if (l <= 80)
				MainTickX = 2;
			else if (l <= 160)
				MainTickX = 4;
			
			// These bounds are set after the intervals above were computed, so the intervals only
			// match them when the caller has already set the same rectangle, as plotGQC does.
			if( PrintIt )  
			{
				x1 = 60;
				x2 = 1080;
				y1 = 50;
				y2 = 720;
			}

			Pen penDark = new Pen(Color.AliceBlue, 1);
			Pen penBigLine = new Pen(Color.AliceBlue, 3);
			Pen penCriticalLine= new Pen(Color.Red, 1);
			penCriticalLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			penCriticalLine.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
			penCriticalLine.DashCap = System.Drawing.Drawing2D.DashCap.Round;
			penCriticalLine.DashPattern = new float[] {8, 2, 2, 2 };
			Pen penCriticalLine90 = new Pen(Color.Blue, 0.1F);
			penCriticalLine90.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
			penCriticalLine90.DashCap = System.Drawing.Drawing2D.DashCap.Round;
			penCriticalLine90.DashPattern = new float[] {8, 2, 2, 2 };
			SolidBrush solidbrush1;
			
			SolidBrush solidbrushGreen = new SolidBrush(Color.Green);
			SolidBrush solidbrushRed = new SolidBrush(Color.Red);
			SolidBrush solidbrushMedGreen = new SolidBrush(Color.YellowGreen);
			SolidBrush solidbrushOrange = new SolidBrush(Color.Orange);

			StringFormat format1 = new StringFormat();
			format1.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical ;

			Font drawFont = new Font("Verdana", 10);
			Font drawFontSmall = new Font("Verdana", 8);
			Font drawFontBig = new Font("Verdana", 11, FontStyle.Bold);

			dc.Clear( BackColor );
			solidbrush1 = solidbrushGreen;
			string s = "Quality Grade, Repeatability and Pair-wise Within-person Variation (%)";
			SizeF textSize= dc.MeasureString(s, drawFontBig);
			dc.DrawString(s, drawFontBig, solidbrushGreen, (int)(x1 + x2 - textSize.Width)/2, y1 - 30);

			
			dc.DrawRectangle(penBigLine, x1, y1, x2-x1 , y2-y1);

			for (int i = 0; i <= 6; i++)	// 水平方向
			{	
				dc.DrawLine(penDark,
					new Point( x1 ,y1 + y1Offset + i * intervalY),
					new Point( x2 ,y1 + y1Offset + i * intervalY)
					);
				dc.DrawString(Convert.ToString(cmpsyQC - MainTickY * i),
					drawFont, solidbrushGreen, 20, y1 + y1Offset + i * intervalY - 7);				
				
				if (i == 3)
					dc.DrawString( "Percentage (%)", drawFontBig, solidbrushGreen, 25, 
						y1 + y1Offset + i * intervalY, format1);
			}
			// Horizontal reference at the 4% level: with cmpsyQC 60, MainTickY 10 and intervalY
			// 100 it lies 56/10*100 = 560 pixels below y1 + y1Offset. The next line does the same
			// at 10%.
			dc.DrawLine( penCriticalLine,
				new Point(x1, (int)(( (float)( cmpsyQC - 4) / MainTickY) * intervalY  + y1 + y1Offset)), 
				new Point(x2, (int)(( (float)(cmpsyQC - 4) * intervalY / MainTickY) + y1 + y1Offset))
				);

			dc.DrawLine(penCriticalLine90,
				new Point(x1, (int)(( (float)(cmpsyQC - 10) / MainTickY) * intervalY + y1+ y1Offset)), 
				new Point(x2, (int)(( (float)(cmpsyQC - 10) * intervalY / MainTickY) + y1 + y1Offset))
				);

			string s5 = "Follow-up year";
			SizeF textSize5= dc.MeasureString(s5, drawFontBig);

			for (int i = 0; i <= 10; i++)	// 垂直方向
			{
				dc.DrawLine(penDark,
					new Point(x1 + x1Offset + i * intervalX, y1),
					new Point(x1 + x1Offset + i * intervalX, y2)
					);
				dc.DrawString(Convert.ToString(cmpsxQC + MainTickX * i),
					drawFont, solidbrush1, 
					x1  + x1Offset + i * intervalX -10, y2 +6);
   
				if (i == 4)
				dc.DrawString( s5, drawFontBig, solidbrushGreen, (x1 + x2 - textSize5.Width)/2, y2 + 30);
		

				// Each column covers MainTickX*4 quarters, and counts are indexed continuously
				// across columns; even and odd quarters alternate between two heights so
				// neighbouring labels do not collide.
				for (int j = 0; j < (MainTickX * 4); j++)
				{
					if ( QControl.Quaterlyn.Length > i*MainTickX*4 + j  )
					{
						if ( j % 2 == 0 )
							dc.DrawString(Convert.ToString(QControl.Quaterlyn[MainTickX*4*i + j]),drawFontSmall, solidbrushOrange,(int)(x1 + x1Offset + ((double)i + (double)j/ MainTickX / 4.0) * intervalX)-10,y2 - y1Offset -6);
						else
							dc.DrawString(Convert.ToString(QControl.Quaterlyn[MainTickX*4*i + j]),drawFontSmall, solidbrushOrange, 
							(int)(x1 + x1Offset + ((double)i + (double)j / MainTickX / 4.0) * intervalX)-10,y2 - y1Offset + 4);
					}
				}
			}

			dc.DrawString("*", drawFontSmall, solidbrushOrange,(int)(x1 - x1Offset),y2 - y1Offset -6);
			dc.DrawString("* Number of observations to calculate QC indices", drawFontSmall, solidbrushOrange,(int)(x1 - x1Offset),y2 + 35);
		}

		/// <summary>
		/// The 0.7 page scale shrinks the fixed 1080 by 720 layout to fit the printed page.
		/// </summary>
		private void printGQC(PrintPageEventArgs e)
		{
			Graphics dc = e.Graphics;
			dc.PageScale = 0.7f;
			plotGQC(dc);
		}

		private void plotGQC( Graphics gp)
		{
			// The fixed rectangle must be set before DrawCoordinateQC, which derives intervalX and
			// intervalY from it.
			x1 = 60; x2 = 1080; y1 =50; y2 = 720; 

			DrawCoordinateQC( gp, true);
			DrawQCCurve(gp, QControl.QCSr);	
		}

		/// <summary>
		/// Flips the check mark and uses it as the state, repainting the form and both panels white
		/// or in the alternative system colour.
		/// </summary>
		private void menuItemWhiteBackground_Click(object sender, System.EventArgs e)
		{
			menuItemWhiteBackground.Checked = !menuItemWhiteBackground.Checked;
			if (menuItemWhiteBackground.Checked)
			{
				_form1.panel1.BackColor = System.Drawing.SystemColors.HighlightText;
				_form1.panel2.BackColor = System.Drawing.SystemColors.HighlightText;
				_form1.BackColor = System.Drawing.SystemColors.HighlightText;
			}
			else
			{
				_form1.panel1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
				_form1.panel2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
				_form1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			}
		}

		/// <summary>
		/// Each tag handler records the combo's current item under a fixed category; comboBox1 must
		/// have a selection, because SelectedItem.ToString() is called directly.
		/// </summary>
		private void menuItemTagForIntervention_Click(object sender, System.EventArgs e)
		{
			CYLADOR.TagList.TagThisID(comboBox1.SelectedItem.ToString(), "Intervention", "Tag_List", this.AdminDatabaseName, this.currentDir);		
		}

		private void menuItemTagForQC_Click(object sender, System.EventArgs e)
		{
			CYLADOR.TagList.TagThisID(comboBox1.SelectedItem.ToString(), "Quality Control", "Tag_List", this.AdminDatabaseName, this.currentDir);		
		}

		private void menuItemTagForRetesting_Click(object sender, System.EventArgs e)
		{
			CYLADOR.TagList.TagThisID(comboBox1.SelectedItem.ToString(), "Re-testing", "Tag_List", this.AdminDatabaseName, this.currentDir);		
		}

		private void menuItemForWorkSafety_Click(object sender, System.EventArgs e)
		{
			CYLADOR.TagList.TagThisID(comboBox1.SelectedItem.ToString(), "Work Safety", "Tag_List", this.AdminDatabaseName, this.currentDir);		
		}

		private void menuItemTagForMedical_Click(object sender, System.EventArgs e)
		{
			CYLADOR.TagList.TagThisID(comboBox1.SelectedItem.ToString(), "Medical Examination", "Tag_List", this.AdminDatabaseName, this.currentDir);		
		}

		private void menuItemTagForOthers_Click(object sender, System.EventArgs e)
		{
			CYLADOR.TagList.TagThisID(comboBox1.SelectedItem.ToString(), "Others", "Tag_List", this.AdminDatabaseName, this.currentDir);		
			
		}

		private void menuItemIntervention_Click(object sender, System.EventArgs e)
		{
			// A closed form is disposed, so the window is recreated then; otherwise the existing
			// one is reused and only its CurrentID changes before it is shown.
			if (Interv == null || Interv.IsDisposed)
				Interv = new CYLADOR.Intervention("Intervention", this.AdminDatabaseName, this.currentDir);
			Interv.CurrentID = comboBox1.SelectedItem.ToString();
			
			Interv.ShowIntervention();

		}
	}
}
