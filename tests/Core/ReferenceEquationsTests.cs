/*
 * Checks the equation sets of ReferenceEquations_All against worked formulas. It covers Hankinson
 * predicted values and lower limits, -1 for inputs outside the equations' ranges, and the European
 * and custom sets using Hankinson for races they hold no data for. These tests build their own
 * ReferenceEquations_All and do not touch the program settings.
 */
using CYLADOR.ReferenceEq;
using CYLADOR.SpirolaSettings;
using Xunit;
using PV = CYLADOR.ReferenceEq.ReferenceEquations.PredictedValueTypes;

namespace Spirola.Tests.Core
{
    public class ReferenceEquationsTests
    {
        private readonly ReferenceEquations_All _all = new ReferenceEquations_All();

        [Fact]
        public void Hankinson_GivesPredictedAndLowerLimitForWhiteMale()
        {
            ReferenceEquations hankinson = _all.ReferenceEqs_Hankinson;
            // For a white man of 40: 0.5536 - 0.5212 - 0.2752 = -0.2428. The height terms,
            // 0.00014098 and 0.00011607 times 175², lift this to about 4.075 and 3.312 L, asserted
            // in mL.
            double common = 0.5536 - 0.01303 * 40 - 0.000172 * 40 * 40;

            Assert.Equal(1000 * (common + 0.00014098 * 175 * 175), hankinson.CalculateValue(PV.PredictedValue, TestType.FEV1, Race.White, Sex.Male, 40, 175), 0);
            Assert.Equal(1000 * (common + 0.00011607 * 175 * 175), hankinson.CalculateValue(PV.LLN, TestType.FEV1, Race.White, Sex.Male, 40, 175), 0);
            // The FEV1/FVC limit is a ratio, (78.388 - 8.264) / 100 ≈ 0.701, not a volume.
            Assert.Equal((78.388 - 0.2066 * 40) / 100, hankinson.CalculateValue(PV.LLN, TestType.FEV1_FVC, Race.White, Sex.Male, 40, 175), 3);
        }

        [Fact]
        public void Hankinson_OutsideAgeOrHeightRangeOrUnknownSex_GivesMinusOne()
        {
            ReferenceEquations hankinson = _all.ReferenceEqs_Hankinson;

            // Age 14, height 216, unknown sex and unknown race each yield -1, the value that marks
            // that no result applies.
            Assert.Equal(-1, hankinson.CalculateValue(PV.PredictedValue, TestType.FVC, Race.White, Sex.Female, 14, 170));
            Assert.Equal(-1, hankinson.CalculateValue(PV.PredictedValue, TestType.FVC, Race.White, Sex.Female, 40, 216));
            Assert.Equal(-1, hankinson.CalculateValue(PV.PredictedValue, TestType.FVC, Race.Black, Sex.Unknown, 40, 170));
            Assert.Equal(-1, hankinson.CalculateValue(PV.PredictedValue, TestType.FVC, Race.Unknown, Sex.Male, 40, 170));
        }

        [Fact]
        public void European_RaceWithoutEuropeanData_UsesHankinson()
        {
            // Black women have no European data, so the European set returns the Hankinson value,
            // while for white women the two sets differ.
            float expected = _all.ReferenceEqs_Hankinson.CalculateValue(PV.PredictedValue, TestType.FVC, Race.Black, Sex.Female, 50, 165);

            Assert.True(expected > 0);
            Assert.Equal(expected, _all.ReferenceEqs_Euro.CalculateValue(PV.PredictedValue, TestType.FVC, Race.Black, Sex.Female, 50, 165));
            Assert.NotEqual(_all.ReferenceEqs_Hankinson.CalculateValue(PV.PredictedValue, TestType.FVC, Race.White, Sex.Female, 50, 165),
                            _all.ReferenceEqs_Euro.CalculateValue(PV.PredictedValue, TestType.FVC, Race.White, Sex.Female, 50, 165));
        }

        [Fact]
        public void Custom_GivesPredictedAndLowerLimitFromItsCoefficients()
        {
            ReferenceEquations custom = _all.ReferenceEqs_Custom;
            double h = 1.8;
            // Height goes into the formula in meters: 12.675 - 0.44224 - 34.7846 + 27.9353 ≈ 5.384
            // L predicted, and the LLN is a fixed 1.035 L lower, about 4.348 L.
            double predicted = 12.675 - 0.0002764 * 40 * 40 - 10.736 * h * h + 4.79 * h * h * h;

            Assert.Equal(1000 * predicted, custom.CalculateValue(PV.PredictedValue, TestType.FVC, Race.White, Sex.Male, 40, 180), 0);
            Assert.Equal(1000 * (predicted - 1.035), custom.CalculateValue(PV.LLN, TestType.FVC, Race.White, Sex.Male, 40, 180), 0);
            // Mexican has no custom data, so the Hankinson equations answer.
            Assert.Equal(_all.ReferenceEqs_Hankinson.CalculateValue(PV.PredictedValue, TestType.FEV1, Race.Mexican, Sex.Male, 40, 180),
                         custom.CalculateValue(PV.PredictedValue, TestType.FEV1, Race.Mexican, Sex.Male, 40, 180));
        }
    }
}
