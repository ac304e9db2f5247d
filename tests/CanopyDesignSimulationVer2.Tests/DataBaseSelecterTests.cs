/*
 * Checks the two ways a DataBaseSelecter is built. From a region, a species index and stand
 * numbers it looks up one row of model parameters. From a parent plan number and a number of years
 * it takes over the parent's settings and lists the height gained in each 5-year step.
 */
using System;
using Xunit;

namespace CanopyDesignSimulationVer2
{
    public class DataBaseSelecterTests
    {
        public DataBaseSelecterTests(StandFixture stand)
        {
        }

        [Fact]
        public void LooksUpTheRowOfRegionAndSpecies()
        {
            DataBaseSelecter dbselecter = new DataBaseSelecter("九州", 1, 30, 16);
            // The eleven values of the 九州 row for species 1, compared in this order.
            Assert.Equal(new[] { 4.8, 0.6, 0.6, 0.075, 0, -1.253, 1, 0.04, 0.35, 2, 1 }, new[] {
                dbselecter.LAIdatabase, dbselecter.parameterA, dbselecter.parameterB, dbselecter.uv,
                dbselecter.hPart1, dbselecter.hPart2, dbselecter.hPart3, dbselecter.hPart4,
                dbselecter.volPart1, dbselecter.volPart2, dbselecter.volPart3 });
            // Built this way, the selector has no growth steps and no passed years.
            Assert.Empty(dbselecter.heightGrowthPer5Year);
            Assert.Equal(0, dbselecter.passedYearTotal);
            // A species index with no row for the region, here 3, throws instead of giving
            // defaults.
            Assert.Throws<InvalidOperationException>(() => new DataBaseSelecter("九州", 3, 30, 16));
        }

        [Fact]
        public void TakesTheParentPlanAndItsGrowthPer5Years()
        {
            //親計画0001：関東、ヒノキ、林齢30、地位指数16、経過年数0
            DataBaseSelecter dbselecter = new DataBaseSelecter("0001", 10);
            Assert.Equal("関東", dbselecter.prefecture);
            Assert.Equal(0, dbselecter.treeSpecies);
            Assert.Equal(16, dbselecter.siteIndex);
            // The age is advanced by the years passed: 30 + 10 = 40.
            Assert.Equal(40, dbselecter.standAge);
            Assert.Equal(10, dbselecter.passedYearTotal);
            // Height curve with site index 16. At age 30 it is 22.896·(1 − e^−0.9) ≈ 13.59 m and
            // at age 35 about 14.88 m, so the first step is about 1.30 m.
            Func<int, double> height = t => (0 + 1.431 * 16) * (1 - Math.Exp(-0.03 * t));
            // Ten years from age 30 give two 5-year steps, 30→35 and 35→40.
            Assert.Equal(2, dbselecter.heightGrowthPer5Year.Length);
            Assert.Equal(height(35) - height(30), dbselecter.heightGrowthPer5Year[0], 10);
            Assert.Equal(height(40) - height(35), dbselecter.heightGrowthPer5Year[1], 10);
        }
    }
}
