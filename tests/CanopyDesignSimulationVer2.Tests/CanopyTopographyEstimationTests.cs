/*
 * Checks the crown surface estimated for a stand on flat ground: which tree holds each 0.2 m grid
 * cell, the crown height kept there, the share of the plot left as gap, and the clear length of
 * each tree in twelve directions. Stand makes the plan folder and builds a Tree with ids counted
 * from 1 and all ground heights zero. Every test pairs that Tree with the same Kanto database row.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CanopyDesignSimulationVer2
{
    public class CanopyTopographyEstimationTests
    {
        //樹冠形状パラメータ a=0.8, b=0.6
        readonly DataBaseSelecter dbselecter = new DataBaseSelecter("関東", 0, 30, 16);

        public CanopyTopographyEstimationTests(StandFixture stand)
        {
        }

        //平坦な地盤に立つ木 {x, y, 樹高}
        internal static Tree Stand(string identificationNumber, params double[][] trees)
        {
            // The estimation writes its grid files into this folder, so it has to exist first.
            Directory.CreateDirectory(StandFixture.PlanPath + identificationNumber);
            return new Tree(identificationNumber)
            {
                id = Enumerable.Range(1, trees.Length).ToArray(),
                x = trees.Select(tree => tree[0]).ToArray(),
                y = trees.Select(tree => tree[1]).ToArray(),
                z = new double[trees.Length],
                h = trees.Select(tree => tree[2]).ToArray()
            };
        }

        [Fact]
        public void TheHighestCrownHoldsACell()
        {
            CanopyTopographyEstimation ctestimation = new CanopyTopographyEstimation(Stand("cte_meet", new double[] { 40, 50, 10 }, new double[] { 44, 50, 10 }, new double[] { 60, 50, 10 }, new double[] { 62, 50, 15 }), dbselecter);
            //同じ高さの2本の間では近い方の木
            Assert.Equal(1, ctestimation.occupytree[205, 250]);
            Assert.Equal(2, ctestimation.occupytree[214, 250]);
            double r = Math.Sqrt(1.1 * 1.1 + 0.1 * 0.1);
            // Crown height is h - (r/a)^(1/b), stored in centimetres. At r = 1.1045 this gives 10
            // - 1.712 = 8.288 m, which is kept as 828.8.
            Assert.Equal((10 - Math.Pow(r / 0.8, 1 / 0.6)) * 100, ctestimation.canopyhet[205, 250], 6);
            //高い木の樹冠は低い木の側まで覆う
            Assert.Equal(4, ctestimation.occupytree[305, 250]);
            // A cell that no crown reaches keeps 0, meaning no tree.
            Assert.Equal(0, ctestimation.occupytree[0, 0]);
            // The file has 501 lines for a side of 500 cells (100 m at 0.2 m).
            Assert.Equal(501, StandFixture.Lines("cte_meet", "occupytree.csv").Length);
        }

        [Fact]
        public void GapIsTheShareOfCellsWithoutCrown()
        {
            CanopyTopographyEstimation ctestimation = new CanopyTopographyEstimation(Stand("cte_gap", new double[] { 50, 50, 10 }), dbselecter);
            // The crown reaches the ground where (r/a)^(1/b) = h, so r = a·h^b = 0.8·10^0.6 ≈ 3.19
            // m. That covers about 31.9 m² of the 10000 m² plot, leaving a gap of about 0.9968.
            double radius = 0.8 * Math.Pow(10, 0.6);
            Assert.Equal(1 - Math.PI * radius * radius / 10000, ctestimation.gap, 3);
        }

        [Fact]
        public void ClearLengthsOfATreeHemmedInOnOneSide()
        {
            //1本目の+x側に高い2本目、その下に樹冠をもてない低い3本目
            CanopyTopographyEstimation ctestimation = new CanopyTopographyEstimation(Stand("cte_clear", new double[] { 50, 50, 10 }, new double[] { 53, 50, 15 }, new double[] { 53.5, 50, 2 }), dbselecter);
            // The first index is the tree and the second is one of twelve directions. This test
            // expects directions 0 and 11 of tree 1 to stay open for 8 to 10 m, and direction 6 to
            // stay under 1 m.
            Assert.InRange(ctestimation.clearLengths[0, 0], 8, 10);
            Assert.InRange(ctestimation.clearLengths[0, 11], 8, 10);
            Assert.InRange(ctestimation.clearLengths[0, 6], 0, 1);
            Assert.InRange(ctestimation.clearLengths[1, 0], 0, 1);
            // The 2 m third tree is expected to get exactly its own height in all twelve
            // directions.
            Assert.All(Enumerable.Range(0, 12), k => Assert.Equal(2, ctestimation.clearLengths[2, k]));
        }
    }
}
