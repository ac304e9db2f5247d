/*
 * Checks that LeafDistribution.maximumCrown for a cedar (species 1) gives the largest of that
 * tree's twenty corrected directional crown radii, on a stand where taller trees hem tree 1 in on
 * three sides.
 */
using System.Linq;
using System.Threading;
using Xunit;

namespace CanopyDesignSimulationVer2
{
    public class LeafDistributionTests
    {
        public LeafDistributionTests(StandFixture stand)
        {
        }

        [Fact]
        public void CedarCrownRadiusIsTheLargestOfAllTwentyDirections()
        {
            //1本目の+x、+y、-x側に高い木が立ち、1本目の樹冠は-y側（方位12～19）に最も広がる
            Tree tree = CanopyTopographyEstimationTests.Stand("ld_cedar", new double[] { 50, 50, 10 }, new double[] { 53, 50, 15 }, new double[] { 50, 53, 15 }, new double[] { 47, 50, 15 });
            // Stand sets no diameters, so they are given here.
            tree.d = new double[] { 14, 20, 22, 24 };
            DataBaseSelecter dbselecter = new DataBaseSelecter("関東", 1, 30, 16);
            LeafDistribution leafDistribution = new LeafDistribution(tree, new CanopyTopographyEstimation(tree, dbselecter), dbselecter, null, new CancellationTokenSource(), tree.identificationNumber);
            Assert.Equal(Enumerable.Range(0, 20).Max(j => leafDistribution.correctionRadius[0, j]), leafDistribution.maximumCrown(0));
        }
    }
}
