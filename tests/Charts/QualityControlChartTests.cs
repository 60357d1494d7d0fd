using Base_Lib.Charts;
using CYLADOR.Charts;
using CYLADOR.SpirometryData;
using Xunit;

namespace Spirola.Tests.Charts
{
    [Collection("Program settings")]
    public class QualityControlChartTests
    {
        [Fact]
        public void PlotsEachQuartersShareOfFailedRepeatabilityChecksAndGrades()
        {
            // A second FEV1 below the first by more than 150 mL fails the repeatability check; FEV1
            // grades from C on fail.
            SpirometryDBInfo db = ChartTestData.Load(ChartTestData.Columns + ", FEV12 LONG",
                "'1', 'M', 'White', #1/2/1960#, 70, #2/4/2000#, 4000, 5000, 'op1', 'A', 'A', 3900",
                "'2', 'F', 'White', #6/7/1965#, 64, #3/5/2000#, 3000, 3900, 'op1', 'A', 'A', 2700",
                "'1', 'M', 'White', #1/2/1960#, 70, #8/1/2000#, 3800, 4900, 'op1', 'D', 'A', 3700",
                "'2', 'F', 'White', #6/7/1965#, 64, #2/2/2001#, 3300, 4000, 'op2', 'A', 'A', 3000");
            var chart = new QualityControlEvaluationChart(new TestChartsManager(), db);
            ChartTestData.Layout(chart, db.GetOperatorInfoAt(0));

            // 2000 first quarter: one of two repeatability checks failed, no grade; third quarter: its
            // one grade failed, its repeatability check not; 2001: its repeatability check failed.
            Assert.Equal(50, Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2000, 50)).Coord_Y);
            Assert.Equal(0, Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2000, 0)).Coord_Y);
            Assert.Equal(100, Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2000.5f, 100)).Coord_Y);
            Assert.Equal(0, Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2000.5f, 0)).Coord_Y);
            Assert.Equal(100, Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2001, 100)).Coord_Y);

            // Operator op2 tested only in 2001.
            ChartTestData.Layout(chart, db.GetOperatorInfoAt(2));
            Assert.Equal("op2", ((OperatorInfo)chart.ChartStateObject).Id);
            Assert.IsNotType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2000, 50));
            Assert.Equal(100, Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2001, 100)).Coord_Y);
        }
    }
}
