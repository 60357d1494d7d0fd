/*
 * Draws the spirometry plots and handles the menus for the risk list and group means. The Sr trend
 * is drawn in one colour. Mouse clicks on the plot panel are mapped back to data values, either to
 * show a tooltip or to delete one FEV1 observation. A rescan of every ID builds a risk list, which
 * is written to RiskList.txt and saved to the admin database tables before the query dialog opens.
 * Selected ID lists become a comma-separated filter for group views, and the group-mean axes are
 * drawn. The shared state is EvaluationT, the screen mode, and the layout fields x1, y1,
 * intervalX, intervalY and tickxSp, which both drawing and click mapping use. IDList slot 0 is a
 * non-individual entry that the loops skip.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace CYLADOR
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Plots Sr only when SpSrreliable is set, and only for years with at least 50 observations
		/// in yearlyn. Each kept year gets a red dot and a vertex on a connecting line. The y
		/// position puts 18% at the first grid row and 3 percentage points per row. For example, Sr
		/// = 0.12 gives (18 - 12) * intervalY / 3, which is two rows below the top grid line.
		/// </summary>
		private void DrawSrCurve(Graphics dc)
		{
			double num = 0.0;
			double num2 = 0.0;
			PointF[] array = new PointF[0];
			SolidBrush brush = new SolidBrush(Color.Red);
			Pen pen = new Pen(Color.Red, 1f);
			if (SpSrreliable)
			{
				// num3 counts the kept points and is the slot the next vertex is written to.
				int num3 = 0;
				int num4 = Sr.Length - 1;
				int num5 = 0;
				while (num5 <= num4)
				{
					if (yearlyn[num5] >= 50)
					{
						// intervalX * num5 / tickxSp uses integer arithmetic, so a year index is
						// placed at its fraction of a tick column, truncated to whole pixels.
						num2 = this.intervalX * num5 / this.tickxSp + this.x1Offset;
						num = (double)System.Math.Round((18.0 - Sr[num5] * 100.0) * (double)this.intervalY / 3.0) + this.y1Offset;
						dc.FillPie(brush, (int)num2 + this.x1 - 5, (int)num + this.y1 - 5, 10, 10, 0, 360);
						array = Redim(array, array.Length + 1);
						array[num3] = new Point((int)num2 + this.x1, (int)num + this.y1);
						num3++;
					}
					num5++;
				}
				// DrawLines needs at least two points, so a single reliable year shows only its
				// dot.
				if (array.Length > 1)
				{
					dc.DrawLines(pen, array);
				}
			}
		}
		private void form1_Resize(object sender, EventArgs e)
		{
			this.Invalidate();
		}
		/// <summary>
		/// Clicks in the group QC, dual-window, group-mean and percent-predicted modes are ignored.
		/// Otherwise the click position is converted back into data units using the same scales the
		/// plots use.
		/// </summary>
		private void panel1_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.EvaluationT == Form1.EvaluationType.GQC || this.EvaluationT == Form1.EvaluationType.IDaulWin || this.EvaluationT == Form1.EvaluationType.GMeanFEV1 || this.EvaluationT == Form1.EvaluationType.GMeanFVC || this.EvaluationT == Form1.EvaluationType.IPctPred)
			{
				return;
			}
			Point point = new Point(e.X, e.Y);
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			string text = null;
			int num5 = -1;
			string text2 = null;
			switch (e.Button)
			{
			case MouseButtons.Left:
				text2 = "L";
				break;
			case MouseButtons.Right:
				text2 = "R";
				break;
			case MouseButtons.Middle:
				text2 = "M";
				break;
			case MouseButtons.XButton1:
				text2 = "X1";
				break;
			case MouseButtons.XButton2:
				text2 = "X2";
				break;
			}
			if (text2 != null)
			{
				// Clicks above or left of the plot origin leave num2 at 0, which later suppresses
				// the tooltip and makes the deletion path find no point.
				if (point.X >= this.x1 + this.x1Offset && point.Y >= this.y1 + this.y1Offset)
				{
					if (this.EvaluationT == Form1.EvaluationType.GSpSr)
					{
						// The x scale is tickxSp years per intervalX pixels. Adding intervalX / 8
						// before the integer division rounds clicks slightly toward the next year.
						num = (float)(this.Startyr + (point.X - this.x1 - this.x1Offset + this.intervalX / 8) * this.tickxSp / this.intervalX);
						// Sp uses 50 mL per grid row measured down from cmpsySp, and Sr uses 3
						// percentage points per row from cmpsySr, matching the scale in
						// DrawSrCurve.
						num2 = (float)(this.cmpsySp - (point.Y - this.y1 - this.y1Offset + this.intervalX / 100) * 50 / this.intervalY);
						text = "Sp: " + num2.ToString() + "mL";
						num2 = (float)(this.cmpsySr - (float)((point.Y - this.y1 - this.y1Offset + this.intervalX / 100) * 3) / (float)this.intervalY);
						text = text + " Sr: " + System.Math.Round((double)num2, 1).ToString() + "%";
					}
					if (this.EvaluationT == Form1.EvaluationType.IFEV1 || this.EvaluationT == Form1.EvaluationType.IFVC)
					{
						// The individual plots use 5 years of age per column and 1000 mL per row.
						num = (float)(this.cmpsx + (point.X - this.x1 - this.x1Offset + this.intervalX / 5f / 10f) * 5f / this.intervalX);
						num2 = (float)(this.cmpsy - (point.Y - this.y1 - this.y1Offset + this.intervalX / 2000f) * 1000f / this.intervalY);
						int num6 = 0;
						int num7 = this.age.Length - 1;
						// This takes the first observation within 60 mL of MLFEV1 and within 0.2
						// years of age of the click. It records that point's age, its value and
						// its index.
						for (int i = num6; i <= num7; i++)
						{
							if ((Math.Abs(this.MLFEV1[i] - (double)num2) < 60.0) && Math.Abs(this.age[i] - (double)num) <= 0.2)
							{
								num3 = (float)this.age[i];
								num4 = (float)this.MLFEV1[i];
								num5 = i;
								break;
							}
						}
					}
				}
				// A left click shows the clicked year or age and the value. AutoPopDelay of 1000
				// ms with zero initial and reshow delays makes the tooltip appear at once and
				// vanish after a second.
				if (text2 == "L" && this.IDList != null && (double)num2 > 0.0)
				{
					this.toolTip1.AutoPopDelay = 1000;
					this.toolTip1.InitialDelay = 0;
					this.toolTip1.ReshowDelay = 0;
					if (this.EvaluationT == Form1.EvaluationType.GSpSr)
					{
						this.toolTip1.SetToolTip(this.panel1, (int)num + " yrs  " + text);
					}
					else
					{
						this.toolTip1.SetToolTip(this.panel1, (int)num + " yrs  " + (int)num2 + " mL");
					}
				}
				// A right click deletes the matched point, but only in IFEV1 mode. The match index
				// is used directly as the row index in the first table of ds, so it assumes the
				// table rows are in the same order as age and MLFEV1.
				if (text2 == "R" && this.IDList != null && this.EvaluationT == Form1.EvaluationType.IFEV1 && num5 >= 0)
				{
					// The last observation index is refused, so the final point always stays.
					if (num5 < this.age.Length - 1)
					{
						this.toolTip1.SetToolTip(this.panel1, num3 + " yrs  " + num4 + " mL will be deleted!");
						this.dataGrid1.Invalidate();
						// The row is removed first and updateDataP then recomputes the
						// individual's data from the changed DataSet. Clearing text2 afterwards is
						// done before the repaint.
						this.RemoveOutlier(this.ds, num5);
						this.updateDataP();
						text2 = null;
					}
					else
					{
						this.toolTip1.SetToolTip(this.panel1, string.Concat(new string[]
						{
							num3.ToString(),
							" yrs  ",
							num4.ToString(),
							" mL Last point can not be deleted!"
						}));
					}
					this.Invalidate();
				}
			}
		}
		/// <summary>
		/// Deleting a row only marks it as Deleted, and Rows.Count still includes it. AcceptChanges
		/// then removes it from the collection, which is why the second count printed is one
		/// smaller.
		/// </summary>
		private void RemoveOutlier(DataSet dsOtlr, int idxOtlr)
		{
			int count = dsOtlr.Tables[0].Rows.Count;
			Console.Out.WriteLine("Original data size={0}", count);
			dsOtlr.Tables[0].Rows[idxOtlr].Delete();
			dsOtlr.AcceptChanges();
			Console.Out.WriteLine("Updated data size={0}", dsOtlr.Tables[0].Rows.Count);
		}
		private void menuItemReference_Click(object sender, EventArgs e)
		{
			// The dialog opens with the custom radio button set from CustomLLN. On OK, the choice
			// is stored and custom reference values are read before any data is reloaded.
			ReferenceEquations referenceEquations = new ReferenceEquations();
			referenceEquations.radioButtonCustom.Checked = this.CustomLLN;
			if (referenceEquations.ShowDialog() == DialogResult.OK)
			{
				if (referenceEquations.radioButtonJohnH.Checked)
				{
					this.CustomLLN = false;
				}
				else
				{
					if (referenceEquations.radioButtonCustom.Checked)
					{
						this.CustomLLN = true;
						referenceEquations.readRef();
					}
				}
				// Index 0 is the group entry and is reloaded through getSelectedDataP with the
				// item text as the filter. A positive index is a single individual reloaded by
				// updateDataP. With nothing selected (-1) no reload happens.
				if (this.comboBox1.SelectedIndex > 0)
				{
					this.updateDataP();
				}
				else
				{
					if (this.comboBox1.SelectedIndex == 0)
					{
						this.getSelectedDataP(this.comboBox1.SelectedItem.ToString(), this.SelectedTableName, this.SelectedDatabaseName, this.WholedataSet);
					}
				}
				this.Invalidate();
			}
		}
		/// <summary>
		/// Start Risk List
		/// </summary>
		private void menuItemRiskList_Click(object sender, EventArgs e)
		{
			// Leaving QC mode rebinds the ID selector from the operator list back to IDList before
			// the scan runs.
			if (this.QCFlag)
			{
				this.QCFlag = false;
				this.comboBox1.DataSource = this.IDList;
			}
			this.RunRiskList();
		}
		public void RunRiskList()
		{
			bool flag = false;
			// A full rescan happens when GetTables reports false or when UpdatingRiskList is set.
			// Otherwise only the query dialog over the stored tables is shown.
			flag = !DetermineTables.GetTables(this.AdminDatabaseName, this.currentDir);
			ArrayList arrayList = new ArrayList();
			if (flag || this.UpdatingRiskList)
			{
				this.EvaluationT = Form1.EvaluationType.Ready;
				this.dataGrid1.Hide();
				this.label2.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
				this.label2.TextAlign = ContentAlignment.MiddleLeft;
				this.label2.Text = "Starting...";
				this.label2.Size = new System.Drawing.Size(600, 136);
				this.label2.Visible = true;
				this.label2.Enabled = true;
				this.label2.Font = new Font("Wide Latin", 16f, FontStyle.Bold);
				// ACCP is saved and switched off for the scan, then put back near the end of the
				// try block.
				bool aCCP = this.ACCP;
				this.ACCP = false;
				int num = 0;
				this.progressBarRiskList.Visible = true;
				this.progressBarRiskList.Height = base.Height / 20;
				this.progressBarRiskList.Width = base.Width / 2;
				this.progressBarRiskList.Maximum = 100;
				this.progressBarRiskList.Minimum = 0;
				this.progressBarRiskList.Step = 1;
				this.progressBarRiskList.Value = 0;
				this.progressBarRiskList.Dock = DockStyle.Bottom;
				this.progressBarRiskList.Show();
				this.richTextBoxDisclaimer.Hide();
				this.label2.Show();
				// DoEvents lets the label and progress bar repaint before the long loop starts.
				Application.DoEvents();
				try
				{
					// The report is created in the current working directory and replaces any
					// earlier RiskList.txt.
					FileStream stream = new FileStream("RiskList.txt", FileMode.Create, FileAccess.Write);
					StreamWriter streamWriter = new StreamWriter(stream);
					Array array = Array.CreateInstance(typeof(string), this.IDList.Length);
					int num2 = 0;
					// COPDIDList slot 0 holds the "COPDList" entry, so num2 starts at 1 as the
					// next free slot. num2 - 1 is the number of people selected so far.
					this.COPDIDList = new string[this.IDList.Length];
					this.COPDIDList[0] = "COPDList";
					num2++;
					streamWriter.Flush();
					DateTime now = DateTime.Now;
					streamWriter.BaseStream.Seek(333L, SeekOrigin.Begin);
					int num3 = 0;
					int num4 = 0;
					int num5 = 0;
					int num6 = 0;
					int num7 = 0;
					int num8 = 0;
					int num9 = 0;
					int num10 = 1;
					int num11 = this.IDList.Length - 1;
					for (int i = num10; i <= num11; i++)
					{
						num3 = num2 - 1;
						// Progress is the share of IDs scanned. For example, 201 entries at i = 50
						// gives 100 * 50 / 200 = 25%. With only the slot-0 entry the loop does not
						// run, so the division is never reached.
						num = 100 * i / (this.IDList.Length - 1);
						this.progressBarRiskList.Value = num;
						// These two calls load the individual into the shared fields (age, MLFEV1,
						// FollowUpYearsI, TheHeight and others) that every test below reads.
						this.ConnectDataBaseP(this.IDList[i].ToString(), this.SelectedTableName, this.SelectedDatabaseName);
						this.getDataPRiskList();
						if (this.MLFEV1.Length > 1)
						{
							num9++;
						}
						Risker risker = new Risker();
						// With under 8 years of follow-up, a person is selected only on the
						// last-observation tests. These are "below" in FEV1, "below LLN" in the
						// FEV1/FVC ratio, or "below" in FVC, and each matched test sets its flag
						// and count.
						if (this.FollowUpYearsI < 8)
						{
							if ((this.determineLastObs()[0].IndexOf("below") >= 0) || (this.determineLastObs()[1].IndexOf("below LLN") >= 0) || (this.determineLastObs()[2].IndexOf("below") >= 0))
							{
								risker.ID = this.IDList[i].ToString();
								array.SetValue(this.IDList[i].ToString(), num2);
								this.COPDIDList[num2++] = this.IDList[i];
								if (this.determineLastObs()[0].IndexOf("below LLDr") >= 0)
								{
									num4++;
									risker.belowCYLADOR = 1;
								}
								if (this.determineLastObs()[0].IndexOf("below LLN") >= 0)
								{
									num5++;
									risker.belowLLN = 1;
								}
								if (this.determineLastObs()[1].IndexOf("below LLN") >= 0)
								{
									num6++;
									risker.belowLLNRatio = 1;
								}
								if (this.determineLastObs()[2].IndexOf("below") >= 0)
								{
									num7++;
									risker.belowLLNFVC = 1;
								}
								arrayList.Add(risker);
							}
						}
						else
						{
							// With 8 or more years and a known height, FEV1 is regressed on age
							// and the line is projected to age 70. A zero height skips this
							// branch, so such a person is never selected.
							if (!(this.TheHeight == 0.0) & this.FollowUpYearsI >= 8)
							{
								int num12 = 70;
								Regression regression = new Regression();
								regression.DataAdd(this.age, this.MLFEV1);
								regression.calcValues();
								this.RegSlope = System.Math.Round(regression.Slope, 1);
								this.RegIntercept = System.Math.Round(regression.Intercept, 1);
								// The limit is 60% of the LLNValue result for age 70 with "PRD".
								// For example, a slope of -40 and an intercept of 4500 project to
								// 1700 mL, which is selected when that result is 3000 (limit
								// 1800). A slope steeper than -90 mL/year also selects.
								double num13 = this.LLNValue(num12, this.TheRace, this.TheSex, this.TheHeight, "PRD") * 0.6;
								// In this branch a plain "below LLN" on FEV1 does not select
								// someone by itself; only "below LLDr" or "below 60%" on FEV1 do.
								// It is still counted if the person is selected for another
								// reason.
								if ((this.RegSlope * (double)num12 + this.RegIntercept <= num13) || (this.RegSlope < -90.0) || (this.determineLastObs()[0].IndexOf("below LLDr") >= 0) || (this.determineLastObs()[1].IndexOf("below LLN") >= 0) || (this.determineLastObs()[2].IndexOf("below") >= 0) || (this.determineLastObs()[0].IndexOf("below 60%") >= 0))
								{
									array.SetValue(this.IDList[i].ToString(), num2);
									this.COPDIDList[num2++] = this.IDList[i];
									risker.ID = this.IDList[i].ToString();
									if (this.determineLastObs()[0].IndexOf("below LLDr") >= 0)
									{
										num4++;
										risker.belowCYLADOR = 1;
									}
									if (this.determineLastObs()[0].IndexOf("below LLN") >= 0)
									{
										num5++;
										risker.belowLLN = 1;
									}
									if (this.determineLastObs()[1].IndexOf("below LLN") >= 0)
									{
										num6++;
										risker.belowLLNRatio = 1;
									}
									if (this.determineLastObs()[2].IndexOf("below") >= 0)
									{
										num7++;
										risker.belowLLNFVC = 1;
									}
									// belowSlope is set only here, when the projection or the
									// slope test was one of the reasons for selection.
									if ((this.RegSlope * (double)num12 + this.RegIntercept <= num13) || (this.RegSlope < -90.0))
									{
										num8++;
										risker.belowSlope = 1;
									}
									arrayList.Add(risker);
								}
							}
						}
						// num3 is refreshed after each ID so the label shows the running total
						// found.
						num3 = num2 - 1;
						this.label2.Text = string.Format("\t{0,-25}\t{1}\n\t{2,-21}\t{3}%\n\t{4,-16}\t{5}\n\t{6,-20}\t{7}", new object[]
						{
							"Scan ID :",
							this.IDList[i],
							"Processed :",
							num,
							"Total scanned :",
							i,
							"Total found :",
							num3
						});
						Application.DoEvents();
					}
					DateTime now2 = DateTime.Now;
					TimeSpan timeSpan = now2 - now;
					string text = timeSpan.ToString();
					streamWriter.Flush();
					// The summary header is written from the start of the file, followed by the
					// per-person table. Each row holds the 0/1 flags in the same column order as
					// the heading.
					streamWriter.BaseStream.Seek(0L, SeekOrigin.Begin);
					streamWriter.WriteLine("DataBase: \t\t\t{0}\r\n", this.SelectedDatabaseName);
					streamWriter.WriteLine("DataTable: \t\t\t{0}\r\n", this.SelectedTableName);
					streamWriter.WriteLine("Date: \t\t\t\t{0}\r\n", now);
					// Only hours, minutes and seconds are printed, so any whole days in the run
					// time are left out.
					streamWriter.WriteLine("Execution Time:\t\t\t{0:00}:{1:00}:{2:00}\r\n", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
					streamWriter.WriteLine("Total Individuals scanned:\t\t{0}\r\n", this.IDList.Length - 1);
					streamWriter.WriteLine("Individuals with at least 2 obs:\t{0}\r\n", num9);
					streamWriter.WriteLine("Selected into Risk List:\t\t{0}\r\n", num3);
					streamWriter.WriteLine("Excessive decline: ");
					streamWriter.WriteLine(" (1) FEV1 below CYLADOR: \t\t{0}", num4);
					streamWriter.WriteLine(" (2) Excessive Slope:\t\t{0}\r\n", num8);
					streamWriter.WriteLine("Last observation below LLN: ");
					streamWriter.WriteLine(" (1) FEV1 below LLN:\t\t{0}", num5);
					streamWriter.WriteLine(" (2) FEV1/FVC below LLN:     \t{0}", num6);
					streamWriter.WriteLine(" (3) FVC below LLN:  \t\t{0}\r\n", num7);
					streamWriter.WriteLine("\r\nRisk List: \r\n");
					streamWriter.WriteLine("{0,18}{1,18}{2,18}{3,18}{4,18}{5,18}", new object[]
					{
						"[ID]",
						"[FEV1<CYLADOR]",
						"[Excessive Slope]",
						"[FEV1<LLN]",
						"[FVC<LLN]",
						"[Ratio<LLN]"
					});
					streamWriter.WriteLine("_____________________________________________________________________________________");
					Risker risker2 = new Risker();
					int num14 = 0;
					while (num14 < arrayList.Count)
					{
						try
						{
							risker2 = (Risker)arrayList[num14];
							streamWriter.WriteLine("{0,16}\t{1,14}\t{2,14}\t{3,12}\t{4,26}\t{5,18}", new object[]
							{
								risker2.ID,
								risker2.belowCYLADOR,
								risker2.belowSlope,
								risker2.belowLLN,
								risker2.belowLLNFVC,
								risker2.belowLLNRatio
							});
						}
						catch (ArgumentOutOfRangeException)
						{
							MessageBox.Show("The item could not be retrieved");
						}
						catch (Exception)
						{
							MessageBox.Show("There was a problem retrieving the item");
						}
						num14++;
					}
					streamWriter.Close();
					RiskListTable riskListTable = new RiskListTable();
					// The risker list and then the summary are saved to the Risk_List and
					// RiskList_Summary tables of the admin database.
					riskListTable.UpdateRiskerTable(arrayList, "Risk_List", this.AdminDatabaseName, this.currentDir);
					RiskListSummary riskListSummary = new RiskListSummary();
					riskListSummary.Create_Date = now2;
					riskListSummary.DataBase = this.SelectedDatabaseName;
					riskListSummary.DataTable = this.SelectedTableName;
					// TimeSpan.ToString begins with hh:mm:ss for runs shorter than a day, and the
					// first 8 characters keep just that part.
					riskListSummary.ExecutionTime = text.Substring(0, 8);
					riskListSummary.Total_Individuals = this.IDList.Length - 1;
					riskListSummary.Total_IndividualsWith2obs = num9;
					riskListSummary.Total_Risker = num3;
					riskListSummary.Total_BelowCYLADOR = num4;
					riskListSummary.Total_ExcessiveSlope = num8;
					riskListSummary.Total_FEV1BelowLLN = num5;
					riskListSummary.Total_FVCBelowLLN = num7;
					riskListSummary.Total_RatioBelowLLN = num6;
					riskListTable.UpdateSummaryTable(riskListSummary, "RiskList_Summary", this.AdminDatabaseName, this.currentDir);
					Console.WriteLine(this.label2.Text);
					this.progressBarRiskList.Hide();
					this.ACCP = aCCP;
					this.label2.Text = string.Format("Please select operating items from the menu.", new object[0]);
					this.Invalidate();
				}
				catch (Exception ex)
				{
					// Any failure during the scan, file writing or saving ends the scan with a
					// message box. UpdatingRiskList is still cleared, and the query dialog still
					// opens.
					MessageBox.Show(this, ex.Message.ToString(), "Exception...");
				}
				this.UpdatingRiskList = false;
			}
			this.ShowRiskListQuery();
		}
		/// <summary>
		/// Show List Query from Summary Table and from Risk List Table
		/// </summary>
		private void ShowRiskListQuery()
		{
			// The dialog reads the summary and risk tables. On OK the chosen ID is looked up in
			// IDList from slot 1, selected in the combo box and loaded into the single-person FEV1
			// or dual-window view.
			RiskListQuery riskListQuery = new RiskListQuery("RiskList_Summary", "Either", "Risk_List", this.AdminDatabaseName, this.currentDir);
			if (riskListQuery.ShowDialog() == DialogResult.OK)
			{
				int num = 1;
				int num2 = this.IDList.Length - 1;
				for (int i = num; i <= num2; i++)
				{
					if (this.IDList[i] == riskListQuery.WantedID)
					{
						this.comboBox1.SelectedIndex = i;
						this.ConnectDataBaseP(riskListQuery.WantedID, this.SelectedTableName, this.SelectedDatabaseName);
						this.getDataP();
						if (!this.DualWin)
						{
							this.EvaluationT = Form1.EvaluationType.IFEV1;
						}
						else
						{
							this.EvaluationT = Form1.EvaluationType.IDaulWin;
						}
						return;
					}
				}
				// This is reached when the chosen ID is not in the current IDList.
				MessageBox.Show(this, "This individual is not in current list duo to missing or wrong value. Please check this individual's records.", "Exception...");
			}
		}
		/// <summary>
		/// Evaluate Selected List
		/// </summary>
		/// <param name="SelectedIDList"> Selected ID List </param>
		/// <param name="ListType"> List Type </param>
		public void GetSelectedIDLists(string[] SelectedIDList, string ListType)
		{
			string text = "";
			bool flag = true;
			this.label2.ForeColor = System.Drawing.Color.Orange;
			this.label2.Text = string.Format("Loading Selected List ...", new object[0]);
			Application.DoEvents();
			int num = 1;
			int num2 = SelectedIDList.Length - 1;
			for (int i = num; i <= num2; i++)
			{
				if (SelectedIDList[i] != null)
				{
					if (flag)
					{
						if (this.isanumber)
						{
							text = SelectedIDList[i].ToString();
						}
						else
						{
							text = '"' + SelectedIDList[i].ToString() + '"';
						}
						flag = false;
					}
					else
					{
						if (this.isanumber)
						{
							text = string.Concat(new object[]
							{
								text,
								", ",
								SelectedIDList[i]
							});
						}
						else
						{
							text = string.Concat(new object[]
							{
								text,
								", ",
								'"',
								SelectedIDList[i],
								'"'
							});
						}
					}
				}
			}
			// When every entry is null, the mode and selector stay unchanged and only a message is
			// shown.
			if (text == "")
			{
				MessageBox.Show(this, "Nobody in the Selected List.", "Select List...");
			}
			else
			{
				this.EvaluationT = Form1.EvaluationType.GSpSr;
				// IDList is rebuilt from the filter before the combo box is rebound to it, so
				// index 0 of the new list is the group entry.
				this.GetIDList("id", this.SelectedTableName, this.SelectedDatabaseName, text, ListType, true);
				this.comboBox1.DataSource = this.IDList;
				// Risk lists are marked orange and tag lists red. Any other ListType keeps the
				// current colour and menu checks.
				if (ListType == "Risk List")
				{
					this.comboBox1.BackColor = System.Drawing.Color.Orange;
					this.menuItemRiskList.Checked = true;
				}
				else
				{
					if (ListType == "Tag List")
					{
						this.comboBox1.BackColor = System.Drawing.Color.Red;
						this.menuItemTagList.Checked = true;
						this.TagMenuItem(false);
					}
				}
				this.getSelectedDataP(text, this.SelectedTableName, this.SelectedDatabaseName, this.WholedataSet);
				this.menuItemResults.Enabled = false;
				this.TagMenuItem(false);
				this.DualWin = false;
				this.dataGrid1.Hide();
			}
			this.label2.Hide();
			this.Invalidate();
		}
		/// <summary>
		/// Show the slope and RMSE on FEV1 value of the selected List
		/// </summary>
		private void menuItemGroupSlope_Click(object sender, EventArgs e)
		{
			// Shows the group slope and RMSE texts that were already computed for the current
			// group.
			MessageBox.Show(this, "FEV1 Group Slope is: " + this.GroupSlopeText + " mL/year" + "\nFEV1 Group RMSE  is: " + this.GroupSwText + " mL", "Group Slope");
		}
		/// <summary>
		/// Switch the units of mL and L;
		/// </summary>
		private void menuItemUnit_Click(object sender, EventArgs e)
		{
			// The check mark is the unit setting. The current individual or group is reloaded
			// afterwards so the values are recomputed in the new unit.
			this.menuItemUnit.Checked = !this.menuItemUnit.Checked;
			if (this.comboBox1.SelectedIndex > 0)
			{
				this.ConnectDataBaseP(this.comboBox1.SelectedItem.ToString(), this.SelectedTableName, this.SelectedDatabaseName);
				this.getDataP();
			}
			else
			{
				if (this.comboBox1.SelectedIndex == 0)
				{
					this.getSelectedDataP(this.comboBox1.SelectedItem.ToString(), this.SelectedTableName, this.SelectedDatabaseName, this.WholedataSet);
				}
			}
			this.Invalidate();
		}
		/// <summary>
		/// Parameters settting for absolute error
		/// </summary>
		private void menuItemAbsoluteSigma_Click(object sender, EventArgs e)
		{
			// Each parameter window is reused on later clicks until it is closed.
			if (this.FparameterA == null || this.FparameterA.IsDisposed)
			{
				this.FparameterA = new FormParameter();
				this.FparameterA.setupAorR(true);
			}
			this.FparameterA.lableAorR(false);
			this.FparameterA.Show();
		}
        /// <summary>
        /// Parameters settting for Relative error
        /// </summary>
        private void menuItemRelativeSigma_Click(object sender, EventArgs e)
		{
			// Works like the absolute-error window, but with a separate instance set up by
			// setupAorR(false).
			if (this.FparameterR == null || this.FparameterR.IsDisposed)
			{
				this.FparameterR = new FormParameter();
				this.FparameterR.setupAorR(false);
			}
			this.FparameterR.lableAorR(false);
			this.FparameterR.Show();
		}
		/// <summary>
		/// Group mean FEV1
		/// </summary>
		private void menuItemMeanFEV1_Click(object sender, EventArgs e)
		{
			// Group means are drawn from the group entry, so the selector is moved back to IDList
			// if it shows operators, and index 0 is selected. GroupMeanType records which measure
			// the group view uses.
			this.EvaluationT = Form1.EvaluationType.GMeanFEV1;
			if (this.comboBox1.DataSource.Equals(this.OperatorList))
			{
				this.QCFlag = false;
				this.comboBox1.DataSource = this.IDList;
			}
			this.comboBox1.SelectedIndex = 0;
			this.menuItemResults.Enabled = false;
			this.TagMenuItem(false);
			this.DualWin = false;
			this.panel2.Hide();
			this.QCFlag = false;
			this.GroupMeanType = "FEV1";
			this.dataGrid1.Hide();
			this.label1.Hide();
			this.label2.Hide();
			this.Invalidate();
		}
		/// <summary>
		/// Group mean FVC
		/// </summary>
		private void menuItemMeanFVC_Click(object sender, EventArgs e)
		{
			// Same steps as the FEV1 group mean, with FVC recorded as the measure.
			this.EvaluationT = Form1.EvaluationType.GMeanFVC;
			if (this.comboBox1.DataSource.Equals(this.OperatorList))
			{
				this.QCFlag = false;
				this.comboBox1.DataSource = this.IDList;
			}
			this.comboBox1.SelectedIndex = 0;
			this.menuItemResults.Enabled = false;
			this.TagMenuItem(false);
			this.DualWin = false;
			this.panel2.Hide();
			this.QCFlag = false;
			this.GroupMeanType = "FVC";
			this.dataGrid1.Hide();
			this.label1.Hide();
			this.label2.Hide();
			this.Invalidate();
		}
		/// <summary>
		/// Draws the frame, grid, axis labels and observation counts for a group-mean plot. Any
		/// FEV1FVC value other than "FEV1" uses the FVC arrays. The mL scale on the left comes from
		/// the mean and predicted arrays, and the percent scale on the right from the
		/// percent-predicted array.
		/// </summary>
		protected void DrawCoordinateMean(Graphics dc, bool PrintIt, string FEV1FVC)
		{
			int cmpsxSp = this.cmpsxSp;
			double[] array;
			double[] array2;
			double[] array3;
			if (FEV1FVC == "FEV1")
			{
				array = this.GroupMean;
				array2 = this.GroupMeanPrd;
				array3 = this.GroupMeanPrdPct;
			}
			else
			{
				array = this.GroupMeanFVC;
				array2 = this.GroupMeanPrdFVC;
				array3 = this.GroupMeanPrdPctFVC;
			}
			// The scan covers every element except the last. Zeros are skipped when looking for
			// the minimum, but the minimum starts at element 0, so a zero there keeps the minimum
			// at 0.
			double num = array[0];
			double num2 = array[0];
			int num3 = 0;
			int num4 = array.Length - 2;
			int num5 = num3;
			while (num5 <= num4)
			{
				if ((num > array[num5]) && (array[num5] != 0.0))
				{
					num = array[num5];
				}
				if ((num > array2[num5]) && (array2[num5] != 0.0))
				{
					num = array2[num5];
				}
				if (num2 < array[num5])
				{
					num2 = array[num5];
				}
				if (num2 < array2[num5])
				{
					num2 = array2[num5];
				}
				num5++;
			}
			// Yunit is the mL per grid row, chosen from the value range. For example, a minimum of
			// 2100 and a maximum of 3300 give a range of 1200, so each row is 400 mL.
			double num6 = num2 - num;
			if (num6 > 1000.0)
			{
				this.Yunit = 400;
			}
			else
			{
				if (num6 > 400.0)
				{
					this.Yunit = 200;
				}
				else
				{
					if (num6 > 200.0)
					{
						this.Yunit = 100;
					}
					else
					{
						this.Yunit = 50;
					}
				}
			}
			// The top label is the maximum rounded up to the next 100 mL. For example, 3310 gives
			// 3400, while 3300 stays 3300.
			this.cmpsyMean = (int)System.Math.Ceiling(num2 / 100.0) * 100;
			// Printing uses a fixed page frame instead of the current window layout.
			if (PrintIt)
			{
				this.x1 = 60;
				this.x2 = 1080;
				this.y1 = 50;
				this.y2 = 720;
			}
			// The width is split into 10 year columns and the height into 6.5 rows. For example,
			// x1 = 60 and x2 = 1080 with a zero offset give 102 pixels per column.
			this.intervalX = (int)System.Math.Round((double)(this.x2 - this.x1 - 2 * this.x1Offset) / 10.0);
			this.intervalY = (int)System.Math.Round((double)(this.y2 - this.y1 - this.y1Offset) / 6.5);
			// The percent minimum starts at 120 and the maximum at 10, and only positive values
			// can lower the minimum.
			num = 120.0;
			num2 = 10.0;
			int num7 = 0;
			int num8 = array3.Length - 2;
			int num9 = num7;
			while (num9 <= num8)
			{
				if ((num > array3[num9]) && (array3[num9] > 0.0))
				{
					num = array3[num9];
				}
				if (num2 < array3[num9])
				{
					num2 = array3[num9];
				}
				num9++;
			}
			num6 = num2 - num;
			if (num6 > 30.0)
			{
				this.Yunitp = 10;
			}
			else
			{
				if (num6 > 5.0)
				{
					this.Yunitp = 5;
				}
				else
				{
					if (num6 > 2.0)
					{
						this.Yunitp = 2;
					}
					else
					{
						this.Yunitp = 1;
					}
				}
			}
			// The top percent label is set six steps above the floored minimum, so the bottom grid
			// line (row 6) reads floor(min). For example, a minimum of 78.4 with Yunitp 5 runs
			// from 108 down to 78.
			this.cmpsyMeanpct = (int)System.Math.Floor(num) + 6 * this.Yunitp;
			Pen pen = new Pen(Color.AliceBlue, 1f);
			Pen pen2 = new Pen(Color.AliceBlue, 3f);
			SolidBrush solidBrush = new SolidBrush(Color.Green);
			SolidBrush brush = new SolidBrush(Color.Red);
			SolidBrush solidBrush2 = new SolidBrush(Color.YellowGreen);
			SolidBrush brush2 = new SolidBrush(Color.Orange);
			StringFormat stringFormat = new StringFormat();
			stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
			Font font = new Font("Verdana", 10f);
			Font font2 = new Font("Verdana", 11f, FontStyle.Bold);
			Font font3 = new Font("Verdana", 8f);
			dc.Clear(base.BackColor);
			SolidBrush brush3 = solidBrush;
			string @string = "Group Trends for Mean " + FEV1FVC;
			SizeF sizeF = dc.MeasureString(@string, font2);
			dc.DrawString(@string, font2, solidBrush, (this.x1 + this.x2 - sizeF.Width) / 2f, (float)(this.y1 - 30));
			dc.DrawRectangle(pen2, this.x1, this.y1, this.x2 - this.x1, this.y2 - this.y1);
			int num10 = 0;
			// Seven horizontal lines are drawn, labelled on the left in mL and on the right in
			// percent, both falling by one unit per row.
			while (num10 <= 6)
			{
				dc.DrawLine(pen, new Point(this.x1, this.y1 + this.y1Offset + num10 * this.intervalY), new Point(this.x2, this.y1 + this.y1Offset + num10 * this.intervalY));
				dc.DrawString(Convert.ToString(this.cmpsyMean - this.Yunit * num10), font, brush3, 20f, (float)(this.y1 + this.y1Offset + num10 * this.intervalY - 7));
				dc.DrawString(Convert.ToString(this.cmpsyMeanpct - this.Yunitp * num10), font, brush, (float)this.x2, (float)(this.y1 + this.y1Offset + num10 * this.intervalY - 7));
				if (num10 == 1)
				{
					dc.DrawString("Mean Percent predicted " + FEV1FVC + " (%)", font2, brush, (float)(this.x2 + this.x1Offset + 48), (float)(this.y1 + this.y1Offset + num10 * this.intervalY), stringFormat);
				}
				if (num10 == 2)
				{
					dc.DrawString("Mean for " + FEV1FVC + " (mL)", font2, solidBrush, 25f, (float)(this.y1 + this.y1Offset + num10 * this.intervalY), stringFormat);
				}
				num10++;
			}
			string string2 = "Follow-up year";
			SizeF sizeF2 = dc.MeasureString(string2, font2);
			int num11 = 0;
			// Eleven vertical lines are labelled cmpsxSp + tickxSp * k in follow-up years. Within
			// each column, the observation counts from nprd are written at every sub-tick that has
			// a mean value.
			while (num11 <= 10)
			{
				dc.DrawLine(pen, new Point(this.x1 + this.x1Offset + num11 * this.intervalX, this.y1), new Point(this.x1 + this.x1Offset + num11 * this.intervalX, this.y2));
				dc.DrawString(Convert.ToString(cmpsxSp + this.tickxSp * num11), font, brush3, (float)(this.x1 + this.x1Offset + num11 * this.intervalX - 10), (float)(this.y2 + 6));
				if (num11 == 4)
				{
					dc.DrawString(string2, font2, solidBrush, (this.x1 + this.x2 - sizeF2.Width) / 2f, (float)(this.y2 + 30));
				}
				int num12 = 0;
				while (num12 < this.tickxSp)
				{
					if (array.Length > num11 * this.tickxSp + num12)
					{
						// Counts at sub-ticks 0 and 2 are raised and the others lowered, so
						// neighbouring numbers do not overlap.
						if ((num12 == 0) || (num12 == 2))
						{
							dc.DrawString(Convert.ToString(this.nprd[this.tickxSp * num11 + num12]), font3, brush2, (float)(this.x1 + this.x1Offset + (int)((num11 + (double)num12 / (double)this.tickxSp) * (double)this.intervalX) - 10), (float)(this.y2 - this.y1Offset - 6));
						}
						else
						{
							dc.DrawString(Convert.ToString(this.nprd[this.tickxSp * num11 + num12]), font3, brush2, (float)(this.x1 + this.x1Offset + (int)((num11 + (double)num12 / (double)this.tickxSp) * (double)this.intervalX) - 10), (float)(this.y2 - this.y1Offset + 4));
						}
					}
					num12++;
				}
				num11++;
			}
			// The star marks the count row and is explained by the legend below the axis.
			dc.DrawString("*", font3, brush2, (float)(this.x1 - this.x1Offset), (float)(this.y2 - this.y1Offset - 6));
			dc.DrawString("* Number of observations", font3, brush2, (float)(this.x1 - this.x1Offset), (float)(this.y2 + 35));
		}
	}
}
