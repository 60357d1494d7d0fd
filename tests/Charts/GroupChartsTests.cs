/*
 * Lays out the two group charts over two participants' tests and reads plotted points back through
 * simulated clicks. The first chart gives yearly FEV1 means, the second the yearly spread between
 * a person's consecutive tests. Each chart is laid out before it is clicked, because a click turns
 * values into positions on the laid-out chart.
 */
using System;
using Base_Lib.Charts;
using CYLADOR.Charts;
using CYLADOR.SpirometryData;
using Xunit;

namespace Spirola.Tests.Charts
{
    [Collection("Program settings")]
    public class GroupChartsTests
    {
        // 2000: FEV1 4000, 3800 (participant 1) and 3000 (participant 2); 2001: 3300 (participant 2).
        // Within-person pairs starting in 2000: 4000 -> 3800 and 3000 -> 3300 (within 547 days).
        static SpirometryDBInfo TwoParticipants()
        {
            return ChartTestData.Load(ChartTestData.Columns,
                "'1', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 4000, 5000, 'op1', 'A', 'A'",
                "'1', 'M', 'White', #1/2/1960#, 70, #9/1/2000#, 3800, 4900, 'op1', 'A', 'A'",
                "'2', 'F', 'White', #6/7/1965#, 64, #5/5/2000#, 3000, 3900, 'op2', 'A', 'A'",
                "'2', 'F', 'White', #6/7/1965#, 64, #2/2/2001#, 3300, 4000, 'op2', 'A', 'A'");
        }

        [Fact]
        public void FEV1MeansChart_PlotsTheYearlyMeansWithTheirNumberOfTests()
        {
            SpirometryDBInfo db = TwoParticipants();
            var chart = new GroupFEV1MeansChart(new TestChartsManager(), db);
            ChartTestData.Layout(chart, null);

            // The 2000 mean is (4000 + 3800 + 3000) / 3 = 3600 from 3 tests, and 2001 has only
            // 3300.
            var point2000 = Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2000, 3600));
            Assert.Equal(3600, point2000.Coord_Y, 1);
            Assert.Contains("Number of tests: 3", chart.GenerateCurvePointInfo(point2000));

            var point2001 = Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2001, 3300));
            Assert.Equal(3300, point2001.Coord_Y, 1);
            Assert.Contains("Number of tests: 1", chart.GenerateCurvePointInfo(point2001));
        }

        [Fact]
        public void WithinPersonVariationChart_PlotsTheYearlyStandardDeviationOfConsecutiveTests()
        {
            SpirometryDBInfo db = TwoParticipants();
            var chart = new GroupWithinPersonVariationChart(new TestChartsManager(), db);
            ChartTestData.Layout(chart, null);

            // The pair differences are 200 and 300 mL, and 4 is twice the 2 pairs, so absolute =
            // √(130000 / 4) ≈ 180.3 mL. Relative uses each difference over the pair's first FEV1,
            // 100·√((0.0025 + 0.01) / 4) ≈ 5.59 %.
            double absolute = Math.Sqrt((200.0 * 200 + 300.0 * 300) / 4);
            double relative = 100 * Math.Sqrt((Math.Pow(200.0 / 4000, 2) + Math.Pow(300.0 / 3000, 2)) / 4);

            var point = Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2000, (float)absolute));
            Assert.Equal(absolute, point.Coord_Y, 1);
            Assert.Contains("Number of tests: 2", chart.GenerateCurvePointInfo(point));
            // The relative curve belongs to the second coordinate system, hence false.
            var relativePoint = Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, false, 2000, (float)relative));
            Assert.Equal(relative, relativePoint.Coord_Y, 2);
            // 2001 starts no pair, so the curve has no point there.
            Assert.IsNotType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, 2001, (float)absolute));
        }
    }
}
