/*
 * Checks the norm formulas on fixed soils. Cohesive capacities are interpolated across liquidity
 * index bands and non-cohesive capacities across density index bands, with the flag choosing shaft
 * values over base values. Modulus and cohesion depend on the consolidation group.
 */
using GeoSoilDatabase.DB;
using GeoSoilDatabase.DB.Norm;
using Xunit;

namespace QuadeLio.Tests.GeoSoilDatabase
{
    public class NormRulesTests
    {
        [Fact]
        public void CohesiveCapacityFollowsTheLiquidityIndexBands()
        {
            var soil = new CohesiveSoil
            {
                PileEndCapacity_L_0 = 5000, PileEndCapacity000 = 4000, PileEndCapacity050 = 2000, PileEndCapacity075 = 1000,
                PileSurfCapacity_L_0 = 80, PileSurfCapacity000 = 70, PileSurfCapacity050 = 30, PileSurfCapacity075 = 20
            };

            // An index below 0 takes the _L_0 value of 5000.
            Assert.Equal(5000, NormCohesiveCalc.GetCohesiveCapacityTQ(soil, -0.2, false), 9);
            // 0.25 is halfway from 0 (4000) to 0.5 (2000), giving 3000.
            Assert.Equal(3000, NormCohesiveCalc.GetCohesiveCapacityTQ(soil, 0.25, false), 9);
            // 0.6 is 0.1 of the 0.25-wide band from 0.5 (2000) to 0.75 (1000): 2000 - 400 = 1600.
            Assert.Equal(1600, NormCohesiveCalc.GetCohesiveCapacityTQ(soil, 0.6, false), 9);
            // With true, the shaft values apply: halfway from 70 to 30 gives 50.
            Assert.Equal(50, NormCohesiveCalc.GetCohesiveCapacityTQ(soil, 0.25, true), 9);
            // Past 0.75 the capacity is 0.
            Assert.Equal(0, NormCohesiveCalc.GetCohesiveCapacityTQ(soil, 0.8, false), 9);
        }

        [Fact]
        public void NonCohesiveCapacityFollowsTheDensityIndexBands()
        {
            var soil = new NonCohesiveSoil
            {
                PileEndCapacity100 = 7000, PileEndCapacity067 = 5350, PileEndCapacity033 = 3650, PileEndCapacity020 = 3000,
                PileSurfCapacity100 = 160, PileSurfCapacity067 = 127, PileSurfCapacity033 = 93, PileSurfCapacity020 = 80
            };

            // Above 1.0 the top band is extended: its slope is 1650 / 0.33 = 5000, so 7000 + 0.1 x
            // 5000 = 7500.
            Assert.Equal(7500, NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(soil, 1.1, false), 6);
            // 0.5 lies halfway from 0.33 (3650) to 0.67 (5350): 3650 + 850 = 4500.
            Assert.Equal(4500, NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(soil, 0.5, false), 6);
            // 0.25 is 0.05 of the 0.13-wide band from 0.20 (3000) to 0.33 (3650): 3000 + 250 =
            // 3250.
            Assert.Equal(3250, NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(soil, 0.25, false), 6);
            // Shaft values halfway from 93 to 127 give 110.
            Assert.Equal(110, NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(soil, 0.5, true), 6);
            // Below 0.20 the capacity is 0.
            Assert.Equal(0, NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(soil, 0.1, false), 6);
        }

        [Fact]
        public void ModulusAndCohesionFollowTheConsolidationGroup()
        {
            Assert.Equal(67231000, NormCohesiveCalc.GetCohesiveE0(NormUserParameters.CONSOLIDATION_NW, 0), 3);
            Assert.Equal(22418000, NormCohesiveCalc.GetCohesiveE0(NormUserParameters.CONSOLIDATION_ES, 0), 3);
            // A group the method does not know gives 0.
            Assert.Equal(0, NormCohesiveCalc.GetCohesiveE0("unknown group", 0));

            Assert.Equal(50000, NormCohesiveCalc.GetCohesiveC(new CohesiveProperty { ConsolidationType = NormUserParameters.CONSOLIDATION_EW }, 0), 6);
            // At 0.5 the quadratic gives 1000 x (3.73 - 28.09 + 60) = 35640.
            Assert.Equal(1000 * (14.92 * 0.25 - 56.18 * 0.5 + 60), NormCohesiveCalc.GetCohesiveC(new CohesiveProperty { ConsolidationType = NormUserParameters.CONSOLIDATION_ES }, 0.5), 6);
            Assert.Equal(1000 * (54221 * 0.25 + 123102 * 0.5 + 62671), NormNonCohesiveCalc.GetNonCohesiveE0(new NonCohesiveProperty { Group = Resource.Group11 }, 0.5), 6);
        }
    }
}
