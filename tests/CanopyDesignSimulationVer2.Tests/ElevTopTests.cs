/*
 * Checks the ground model of a plan. ElevTop builds a 100×100 mesh, either flat or read from a
 * CSV, and MakeFile writes elevtop.csv and tempmaxincline.csv. FileSave.MakeFile_maxinclinecsv
 * then turns that into maxincline.csv, with a heading line and 360 whole-degree horizon angles,
 * and removes the temporary file. Plan gives a one-tree Tree 10 m tall, whose height enters the
 * angle formula as the mean tree height.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CanopyDesignSimulationVer2
{
    public class ElevTopTests
    {
        public ElevTopTests(StandFixture stand)
        {
        }

        //樹高10mの木が1本ある計画のフォルダ
        static Tree Plan(string identificationNumber)
        {
            Directory.CreateDirectory(StandFixture.PlanPath + identificationNumber);
            return new Tree(identificationNumber) { h = new double[] { 10 } };
        }

        [Fact]
        public void FlatGroundHasNoIncline()
        {
            Tree tree = Plan("elevtop_flat");
            ElevTop elevtop = new ElevTop("平坦", "", 0, 135, 35);
            elevtop.MakeFile(tree.identificationNumber);
            // Flat ground writes a single -1 instead of 360 rows.
            Assert.Equal(new[] { "-1" }, StandFixture.Lines(tree.identificationNumber, "tempmaxincline.csv"));
            Assert.All(StandFixture.Lines(tree.identificationNumber, "elevtop.csv"), line => Assert.Equal(Enumerable.Repeat("0", 100), line.Split(',')));

            new FileSave().MakeFile_maxinclinecsv(tree);
            // With the -1 marker, every angle after the heading line is 0.
            Assert.Equal(Enumerable.Repeat("0", 360), StandFixture.Lines(tree.identificationNumber, "maxincline.csv").Skip(1));
        }

        [Fact]
        public void ReadGroundGivesTheInclineToTheEdge()
        {
            //+x方向に0.1m/mで上る地盤
            Tree tree = Plan("elevtop_file");
            string groundFile = StandFixture.PlanPath + "elevtop_file/ground.csv";
            // There are 100 lines, one per y, of 100 values x·0.1. The ground therefore rises 0.1
            // m per 1 m cell along x, from 0 to 9.9.
            File.WriteAllLines(groundFile, Enumerable.Range(0, 100).Select(y => string.Join(",", Enumerable.Range(0, 100).Select(x => x * 0.1))));
            ElevTop elevtop = new ElevTop("ファイル読込", groundFile, 0, 135, 35);
            // The mesh is indexed [x, y]: the first index is the position within a line of the
            // file.
            Assert.Equal(9.9f, elevtop.mesh[99, 0], 4);
            Assert.Equal(0f, elevtop.mesh[0, 99]);

            elevtop.MakeFile(tree.identificationNumber);
            double[][] incline = StandFixture.Lines(tree.identificationNumber, "tempmaxincline.csv").Select(line => line.Split(',').Select(double.Parse).ToArray()).ToArray();
            Assert.Equal(360, incline.Length);
            // Each row holds the degree, the distance from the plot centre to the edge, and the
            // height difference. At 0° the edge is 50 m away, and its cell 99 at 9.9 m lies 4.9 m
            // above the centre cell at 5.0 m.
            Assert.Equal(new double[] { 0, 50, 4.9 }, incline[0], new Func<double, double, bool>((a, b) => Math.Abs(a - b) < 1e-4));
            Assert.Equal(new double[] { 45, 50 * Math.Sqrt(2), 4.9 }, incline[45], new Func<double, double, bool>((a, b) => Math.Abs(a - b) < 1e-4));
            // At 180° the edge cell 0 lies 5 m below the centre. At 270° the line runs along y,
            // where the ground is level.
            Assert.Equal(new double[] { 180, 50, -5 }, incline[180], new Func<double, double, bool>((a, b) => Math.Abs(a - b) < 1e-4));
            Assert.Equal(new double[] { 270, 50, 0 }, incline[270], new Func<double, double, bool>((a, b) => Math.Abs(a - b) < 1e-4));

            //最大仰角 atan((高低差 + 平均樹高*0.8) / 距離)
            new FileSave().MakeFile_maxinclinecsv(tree);
            string[] maxincline = StandFixture.Lines(tree.identificationNumber, "maxincline.csv");
            // Index 1 is 0° after the heading line. atan((4.9 + 8)/50) ≈ 14.5°, atan((−5 + 8)/50)
            // ≈ 3.4° and atan(8/50) ≈ 9.1°, written as 14, 3 and 9.
            Assert.Equal(new[] { "14", "3", "9" }, new[] { maxincline[1], maxincline[181], maxincline[271] });
            Assert.False(File.Exists(StandFixture.PlanPath + "elevtop_file/tempmaxincline.csv"));
        }
    }
}
