/*
 * Checks the four patterns of Thinning on plan 0001. Thin builds a PlanNamesFolderControler for
 * 0001, calls RemoveFolder on it, and runs thinning with a pattern name, a rate and a column rule.
 * The tests then read the per-tree arrays, in which t2 equal to 5 marks a cut tree. Type codes are
 * 0 for random, 1 for above, 2 for below and 3 for column thinning.
 */
using System;
using System.Linq;
using Xunit;

namespace CanopyDesignSimulationVer2
{
    public class ThinningTests
    {
        public ThinningTests(StandFixture stand)
        {
        }

        //試験林分0001（植栽密度100本/haの10m格子に60本）を間伐する
        static Thinning Thin(string pattern, float rate, string columns)
        {
            PlanNamesFolderControler folder = new PlanNamesFolderControler("0001", "試験林分");
            folder.RemoveFolder();
            Thinning thinning = new Thinning(folder);
            thinning.thinning(pattern, rate, columns);
            return thinning;
        }

        static double[] Diameters(Thinning thinning, bool cut)
        {
            // With cut true this gives the diameters of cut trees; with cut false, those of the
            // trees left.
            return thinning.d.Where((d, i) => (thinning.t2[i] == 5) == cut).ToArray();
        }

        [Fact]
        public void BelowThinningCutsTheSmallestAndAboveTheLargest()
        {
            Thinning below = Thin("下層間伐", 30, "");
            // Below thinning cuts only trees no thicker than any tree kept.
            Assert.True(Diameters(below, true).Max() <= Diameters(below, false).Min());
            Assert.Equal(2, below.thinningType);
            Thinning above = Thin("上層間伐", 30, "");
            Assert.True(Diameters(above, true).Min() >= Diameters(above, false).Max());
            Assert.Equal(1, above.thinningType);
        }

        [Fact]
        public void RandomThinningStopsOnceTheRateIsReached()
        {
            Thinning thinning = Thin("全層間伐", 30, "");
            // The largest tree's share of the summed d², in percent.
            double largestShare = thinning.d.Max(d => d * d) / thinning.d.Sum(d => d * d) * 100;
            // Stopping after the tree that passes 30% overshoots by at most one tree's share. For
            // example, with a 5% largest share the result lies in 30..35.
            Assert.InRange(thinning.CrossSectionRatio(), 30, 30 + largestShare);
            Assert.Equal(0, thinning.thinningType);
            Assert.Equal(30, thinning.thinningPlan);
        }

        [Fact]
        public void ColumnThinningCutsWholeRows()
        {
            //1伐2残：x=5, 35, 65, 95mの列を伐る
            Thinning thinning = Thin("列状間伐", 30, "1伐2残");
            // Rows lie at x = 5, 15, …, 95, and cutting one in three takes those where (x − 5) is
            // a multiple of 30.
            Assert.All(Enumerable.Range(0, thinning.n.Count), i => Assert.Equal((thinning.x[i] - 5) % 30 == 0, thinning.t2[i] == 5));
            Assert.Equal(3, thinning.thinningType);
            //1伐10残：x=5mの列だけ
            thinning = Thin("列状間伐", 30, "1伐10残");
            // Cutting one row in eleven reaches only x = 5 in a 100 m plot, since the next would
            // be at 115.
            Assert.All(Enumerable.Range(0, thinning.n.Count), i => Assert.Equal(thinning.x[i] == 5, thinning.t2[i] == 5));
        }
    }
}
