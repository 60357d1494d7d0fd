/*
 * Prints the displayed charts two per page, with a final page holding a single chart when the
 * count is odd. For each page, DrawPage clears the background and splits the printable rectangle
 * into one or two chart slots. It then configures each chart for its slot, draws it, and restores
 * the on-screen geometry it saved beforehand. Coordinate-system charts draw themselves, and any
 * other chart is drawn as a summary report.
 */
using System;
using System.Drawing;
using CYLADOR.Charts;
using Base_Lib.Drawing;
using CYLADOR.Printing;
using Base_Lib.Charts;
using SpirolaChartsManager = CYLADOR.SpirolaForm.SpirolaChartsManager;

namespace CYLADOR.Printing {
	public class PrintDocument_Charts : SpirolaPrintDocument {
		protected SpirolaChartsManager _spirolaChartsManager;

		protected int _numOfChartsOnCurrPage;

		public PrintDocument_Charts(SpirolaPrintManager spirolaPrintManager, SpirolaChartsManager spirolaChartsManager) : base(spirolaPrintManager) {
			_spirolaChartsManager = spirolaChartsManager;
		}

		protected override int InitializeNumOfPages(Rectangle rectangleWithinWhichToPrint) {
			
			// Rounds half the chart count up: 5 charts give 3 pages and 4 charts give 2.
			return (int)Math.Ceiling(_spirolaChartsManager.NumberOfDisplayedCharts / 2.0);
		}

		public override void Reset()
		{
		}

		protected override void DrawPage(SpirolaPrintPageEventArgs e) {
			int pageInd = e.PageInd;
			NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;

			// Shifting left by one doubles the page index, so page 2 starts at chart 4.
			int firstChartIndex = pageInd<<1;
			// Only one chart is printed when exactly one remains, for example 5 charts on page 2,
			// where the first index is 4. Any other remainder prints two.
			int numOfChartsOnCurrPage = _spirolaChartsManager.NumberOfDisplayedCharts - firstChartIndex == 1 ? 1 : 2;
			
			int last_ChartIndex = firstChartIndex + numOfChartsOnCurrPage-1;

			g.Clear(CYLADOR.SpirolaSettings.Settings.ControlStyles.GetChartsBackground(true));

			bool isPortrait = false;
            int chartX = _rectangleWithinWhichToPrint.X;
            int chartWidth = _rectangleWithinWhichToPrint.Width;

			int chartY = _rectangleWithinWhichToPrint.Y;
			int chartHeight;

			// A lone chart takes the top half of the rectangle with isPortrait false. Two charts
			// share the height minus the gap, each with isPortrait true. With height 1000 and gap
			// 40, a single chart gets 500 and each of a pair gets 480.
			if (numOfChartsOnCurrPage == 1) {
				chartHeight = (int)(0.5f * _rectangleWithinWhichToPrint.Height);
				isPortrait = false;
			}
			else {
				chartHeight = (int)(0.5f * (_rectangleWithinWhichToPrint.Height - _spirolaChartsManager.VerticalDistanceBetweenCharts));
				isPortrait = true;
			}


			for (int chartInd = firstChartIndex; chartInd <= last_ChartIndex; chartInd++) {
				// The second chart starts one chart height plus the gap below the first: with Y
				// 100, height 480 and gap 40, it starts at 620.
				if (chartInd - firstChartIndex > 0) {
					chartY += chartHeight + 
						_spirolaChartsManager.VerticalDistanceBetweenCharts;
				}
				ChartBase chart = _spirolaChartsManager.GetPrintedChartAt(chartInd);

				// The chart's screen geometry is saved before it is reconfigured, so it can be
				// restored after drawing.
				int currentChartX = (int)chart.ChartX;
				int currentChartY = (int)chart.ChartY;
				int currentChartWidth = (int)chart.ChartWidth;
				int currentChartHeight = (int)chart.ChartHeight;

				if (chart is CoordinateSystemChart) {

					// Configured to the print slot and drawn, then put back to the saved screen
					// geometry so the on-screen display is unchanged.
					chart.ConfigureChartObjects(g, chartX, chartY, chartWidth, chartHeight, isPortrait, true);

					chart.DrawChart(g);


					chart.ConfigureChartObjects(g, currentChartX, currentChartY, currentChartWidth, currentChartHeight, isPortrait, false);

				}
				else {
                    // Any chart that is not a coordinate-system chart is drawn as a summary
                    // report, with a 20-unit margin on the left and top. It is configured at print
                    // size first, as the report's fonts exist only once it has been configured (it
                    // may never have been shown), and its screen layout is put back afterwards.
                    chart.ConfigureChartObjects(g, chartX, chartY, chartWidth, chartHeight, isPortrait, true);
                    chart.IsInPrintMode = true;
					IndividualReports_Chart reportChart = chart as IndividualReports_Chart;

                    IndividualReports_Chart.DrawSummaryReport_OnPrint(CYLADOR.SpirometryData.ParticipantInfo.CurrParticipantStatistics, reportChart.CurrReportChartFonts, g, chartX + 20, chartY + 20, chartX + chartWidth - 40);
                    chart.IsInPrintMode = false;
                    chart.ConfigureChartObjects(g, currentChartX, currentChartY, currentChartWidth, currentChartHeight, isPortrait, false);
				}
			}
		}

		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e) {
			base.OnBeginPrint(e);
		}
	}
}
