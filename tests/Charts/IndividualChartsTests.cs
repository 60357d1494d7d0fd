/*
 * Lays out the individual FEV1 and FVC charts for one participant with three tests and checks them
 * by clicking at plotted values. Each test should be a point, the FEV1 LLN line should follow the
 * current reference equations and vanish once hidden in the settings, and the FVC LLDr line should
 * run as one segment from one to eight years after the first test.
 */
using System;
using Base_Lib.Charts;
using CYLADOR.Charts;
using CYLADOR.ReferenceEq;
using CYLADOR.SpirolaSettings;
using CYLADOR.SpirometryData;
using Xunit;

namespace Spirola.Tests.Charts
{
    [Collection("Program settings")]
    public class IndividualChartsTests
    {
        static SpirometryDBInfo OneParticipantWithThreeTests()
        {
            return ChartTestData.Load(ChartTestData.Columns,
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2000#, 4300, 5300, 'op1', 'A', 'A'",
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2004#, 3600, 5200, 'op1', 'A', 'A'",
                "'7', 'M', 'White', #1/2/1960#, 70, #3/4/2009#, 4500, 5000, 'op2', 'A', 'A'");
        }

        [Fact]
        public void FEV1Chart_PlacesTheObservedValuesAndTheLowerLimitLine()
        {
            SpirometryDBInfo db = OneParticipantWithThreeTests();
            ParticipantInfo participant = db.GetParticipantInfoFromAllPartsAt(0);
            var chart = new IndividualFEV1_Chart(new TestChartsManager(), db);
            ChartTestData.Layout(chart, participant);

            Assert.Equal(3, participant.NumOfTests);
            for (int i = 0; i < participant.NumOfTests; i++)
            {
                ParticipantInfo.TestResult test = participant.GetTestResult(i);
                // The click at a test's age and FEV1 must reach the point built from that very
                // test object.
                var point = Assert.IsType<Curve.CurvePoint>(ChartTestData.ClickAt(chart, true, test.AgeAtTestDate, test.FEV1));
                Assert.Same(test, point.SourceObject);
                Assert.Equal(test.FEV1, point.Coord_Y);
            }

            // The LLN line has a point at every whole year from the left edge of the coordinate system.
            float age = chart.CoordSystemMin_X_Coord + 5;
            // The expected LLN is worked out from the same reference equations and the
            // participant's race, sex and height, at a whole year five years in from the left
            // edge.
            float lln = Settings.CurrSettings.ReferenceEquations.CurrReferenceEquations.CalculateValue(ReferenceEquations.PredictedValueTypes.LLN,
                TestType.FEV1, participant.ParticipantRace, participant.ParticipantSex, age, participant.Height);
            Assert.True(lln > 0);
            var segment = Assert.IsType<Curve.CurveSegment>(ChartTestData.ClickAt(chart, true, age, lln));
            Assert.Equal(SpirolaCurveDescriptions.FEV1_FVC_LLN_CURVE_DESCRIPTION, segment.SegmentsCurve.CurveDetailedDescription);
            // A click on a vertex picks the segment ending there, so its second point sits at the
            // chosen age.
            Assert.Equal(age, segment.Point2.Coord_X);
            Assert.Equal(lln, segment.Point2.Coord_Y);

            // Options > curves: a hidden LLN line is no longer on the chart.
            Settings.CurrSettings.ChartOptions.DisplayedCurves.FEV1_LLN = false;
            // The chart is not laid out again, yet the hidden line must no longer be hit, so the
            // click may find another object or nothing.
            var hidden = ChartTestData.ClickAt(chart, true, age, lln) as Curve.CurveSegment;
            Assert.True(hidden == null || hidden.SegmentsCurve.CurveDetailedDescription != SpirolaCurveDescriptions.FEV1_FVC_LLN_CURVE_DESCRIPTION);
        }

        [Fact]
        public void FVCChart_LLDrLineEndsAtTheFVCLimit()
        {
            SpirometryDBInfo db = OneParticipantWithThreeTests();
            ParticipantInfo participant = db.GetParticipantInfoFromAllPartsAt(0);
            var chart = new IndividualFVC_Chart(new TestChartsManager(), db);
            ChartTestData.Layout(chart, participant);

            // From the first FVC (5300 mL), falling by the reference FVC rate, less the band of the FVC relative
            // within-person variation: a year after the first test to 8 years after it (9 years of follow-up).
            float firstAge = participant.GetTestResult(0).AgeAtTestDate;
            // 1.645 is the one-sided 95 % normal value, and √2 widens a single test's spread to
            // that of a difference of two tests. The tests span 2000 to 2009, and the click 1.5
            // years in lies on the line between its ends at 1 and 8 years.
            double rate = Settings.CurrSettings.CYLADOR_LLN_Params.RefRateFVC;
            double band = 1.645 * Math.Sqrt(2) * Settings.CurrSettings.CYLADOR_LLN_Params.SIGMAwr_FVC * 5300;
            var segment = Assert.IsType<Curve.CurveSegment>(ChartTestData.ClickAt(chart, true, firstAge + 1.5f, (float)(5300 - 1.5 * rate - band)));
            Assert.Equal(SpirolaCurveDescriptions.FVC_LLDr_CURVE_DESCRIPTION, segment.SegmentsCurve.CurveDetailedDescription);
            Assert.Equal(5300 - rate - band, segment.Point1.Coord_Y, 0);
            Assert.Equal(5300 - 8 * rate - band, segment.Point2.Coord_Y, 0);
        }
    }
}
