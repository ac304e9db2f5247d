/*
 * Runs the HomeForm jobs end to end on plan folders and checks the files each job writes: making a
 * stand, thinning, passing years, hemispherical photos, light and the 3D view. Each test gets a
 * form from StandFixture.NewForm, selecting a plan where the job needs one, sets its controls, and
 * waits on the Task the job returns. A new plan is found as the last line of plan_names.csv, whose
 * fields are the new number, the parent number and the name. Several tests write into the folder
 * of the fixture's plan 0001, so they share its files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace CanopyDesignSimulationVer2
{
    public class JobTests
    {
        public JobTests(StandFixture stand)
        {
        }

        static string[] StandRow(string identificationNumber)
        {
            return StandFixture.Lines(identificationNumber, "plan.csv")[1].Split(',');
        }

        static List<string[]> TreeRows(string identificationNumber)
        {
            // Tree rows start after the stand heading, the stand row and the tree heading.
            return StandFixture.Lines(identificationNumber, "plan.csv").Skip(3).Select(line => line.Split(',')).ToList();
        }

        [Fact]
        public void MakeStandWritesThePlanFiles()
        {
            Assert.Equal(27, StandFixture.Lines("0001", "plan.csv")[0].Split(',').Length);
            Assert.Equal("0001", StandRow("0001")[0]);
            // Column 6 of the stand row is the tree count, 60 as set by the fixture.
            Assert.Equal("60", StandRow("0001")[6]);
            List<string[]> trees = TreeRows("0001");
            Assert.Equal(60, trees.Count);
            Assert.All(trees, tree => Assert.Equal(19, tree.Length));
            // Column 18 of every tree row must be positive.
            Assert.All(trees, tree => Assert.True(double.Parse(tree[18]) > 0));
            Assert.Equal(501, StandFixture.Lines("0001", "occupytree.csv").Length);
            Assert.True(StandFixture.Lines("0001", "leafdistribution.csv").Length > 1000);
            // One heading line plus one angle for each of the 360 degrees.
            Assert.Equal(361, StandFixture.Lines("0001", "maxincline.csv").Length);
            Assert.Equal(100, StandFixture.Lines("0001", "elevtop.csv").Length);
            Assert.True(File.Exists(StandFixture.PlanPath + "0001/point.png"));
            Assert.False(File.Exists(StandFixture.PlanPath + "0001/tempmaxincline.csv"));
            // A new stand has parent 0000 and "_0年後" added to its name.
            Assert.Contains("0001,0000,試験林分_0年後", File.ReadAllLines(StandFixture.PlanPath + "plan_names.csv"));
        }

        [Fact]
        public void MakeStandBySiteIndexOnGroundFile()
        {
            string groundFile = StandFixture.PlanPath + "slope.csv";
            // The same ground as in ElevTopTests, rising 0.1 m per metre along x.
            File.WriteAllLines(groundFile, Enumerable.Range(0, 100).Select(y => string.Join(",", Enumerable.Range(0, 100).Select(x => x * 0.1))));
            HomeForm form = StandFixture.NewForm(null);
            // Index 1 takes the ground from the file, and height method 1 sets heights from the
            // site index with a spread of 1.
            form.comboBoxElevTop.SelectedIndex = 1;
            form.textBoxElevTopFile.Text = groundFile;
            form.comboBoxHeightMethod.SelectedIndex = 1;
            form.numericUpDownHeightStd.Value = 1;
            form.numericUpDownPlantingDensity.Value = 100;
            form.numericUpDownStandDensity.Value = 30;
            form.MakeStand().Wait();

            string number = StandFixture.LastPlanName()[0];
            List<string[]> trees = TreeRows(number);
            //地位指数16・林齢30の樹高曲線 (0+1.431*16)(1-exp(-0.03*30)) = 13.6m
            Assert.InRange(trees.Average(tree => double.Parse(tree[2])), 12.6, 14.6);
            // z is the ground height of the 1 m cell containing x. For example, x = 10.25 gives
            // (11 − 1)·0.1 = 1.0 m.
            Assert.All(trees, tree => Assert.Equal((Math.Ceiling(double.Parse(tree[3])) - 1) * 0.1, double.Parse(tree[5]), 4));
            // Sloped ground has to lift at least one horizon angle above 0.
            Assert.Contains(StandFixture.Lines(number, "maxincline.csv").Skip(1), angle => angle != "0");
        }

        [Fact]
        public void CancelRemovesTheHalfMadePlan()
        {
            HomeForm form = StandFixture.NewForm(null);
            string[] planNames = File.ReadAllLines(StandFixture.PlanPath + "plan_names.csv");
            int folders = Directory.GetDirectories(StandFixture.PlanPath).Length;
            Task task = form.MakeStand();
            // Cancelling right after the start only works if MakeStand has not already finished
            // when it returns its Task.
            form.buttonCancel_Click(null, EventArgs.Empty);
            // ThrowsAny also accepts TaskCanceledException, which derives from
            // OperationCanceledException.
            Assert.ThrowsAny<OperationCanceledException>(() => task.GetAwaiter().GetResult());
            // The half-made plan's folder and its plan_names line must both be gone.
            Assert.Equal(folders, Directory.GetDirectories(StandFixture.PlanPath).Length);
            Assert.Equal(planNames, File.ReadAllLines(StandFixture.PlanPath + "plan_names.csv"));
        }

        [Fact]
        public void ThinningKeepsTheStandingTrees()
        {
            HomeForm form = StandFixture.NewForm("0001");
            form.comboBoxThinningType.SelectedIndex = 2;//下層間伐
            form.numericUpDownThinningRate.Value = 30;
            form.MakeThinning().Wait();

            string[] planName = StandFixture.LastPlanName();
            string[] stand = StandRow(planName[0]);
            Assert.Equal("0001", planName[1]);
            Assert.StartsWith("試験林分_", planName[2]);
            // The name is the parent's name with the rate, the thinning kind and the years passed.
            Assert.EndsWith("%下層間伐0年後", planName[2]);
            // Column 23 holds the type code: 2 for below thinning, the same as
            // Thinning.thinningType. Column 24 holds the planned rate.
            Assert.Equal("2", stand[23]);
            Assert.Equal("30", stand[24]);
            // Column 25 holds the rate actually cut, which passes the plan because whole trees are
            // removed.
            Assert.True(double.Parse(stand[25]) > 30);
            List<string[]> kept = TreeRows(planName[0]);
            // Column 26 is the percentage of trees cut, so 60 trees leave 60 − round(p·0.6). For
            // example, p = 40 leaves 36.
            Assert.Equal(60 - (int)Math.Round(double.Parse(stand[26]) * 0.6), kept.Count);
            Assert.Equal(kept.Count.ToString(), stand[6]);
            // Thinning copies the ground unchanged.
            Assert.Equal(StandFixture.Lines("0001", "elevtop.csv"), StandFixture.Lines(planName[0], "elevtop.csv"));
        }

        [Fact]
        public void YearPassGrowsTheStand()
        {
            HomeForm form = StandFixture.NewForm("0001");
            form.numericUpDownPassedYear.Value = 10;
            form.MakeYearPass().Wait();
            string first = StandFixture.LastPlanName()[0];
            // The second step starts from the first result, so the years add up over the chain.
            form = StandFixture.NewForm(first);
            form.numericUpDownPassedYear.Value = 5;
            form.MakeYearPass().Wait();

            string[] planName = StandFixture.LastPlanName();
            Assert.Equal(first, planName[1]);
            Assert.Equal("試験林分_15年後", planName[2]);
            // Column 9 is the stand age and column 22 the total years passed: 30 + 10, then 40 +
            // 5.
            Assert.Equal(new[] { "40", "10" }, new[] { StandRow(first)[9], StandRow(first)[22] });
            Assert.Equal(new[] { "45", "15" }, new[] { StandRow(planName[0])[9], StandRow(planName[0])[22] });
            List<string[]> before = TreeRows("0001");
            List<string[]> after = TreeRows(planName[0]);
            for (int i = 0; i < before.Count; i++)
            {
                // Trees keep their numbers and their order, and each grows in height and diameter.
                Assert.Equal(before[i][0], after[i][0]);
                Assert.True(double.Parse(after[i][2]) > double.Parse(before[i][2]));
                Assert.True(double.Parse(after[i][1]) > double.Parse(before[i][1]));
            }
        }

        [Fact]
        public void HemiphotoMakesTwentyManualViews()
        {
            // The point folder is x and y at four decimals with the points dropped: 50.5 and 42.25
            // give 505000422500.
            string[] views = Directory.GetFiles(StandFixture.PlanPath + "0001/hem_manu/csv/" + StandFixture.Point).Select(Path.GetFileName).OrderBy(name => name).ToArray();
            Assert.Equal(Enumerable.Range(1, 20).Select(view => "manu_" + view.ToString("00") + ".csv"), views);
            Assert.Equal(20, Directory.GetFiles(StandFixture.PlanPath + "0001/hem_manu/png/" + StandFixture.Point, "*.png").Length);
            string[] lines = StandFixture.Lines("0001", "hem_manu/csv/" + StandFixture.Point + "/manu_01.csv");
            // Three heading lines, then one row for each horizontal degree (360) and vertical
            // degree (90).
            Assert.Equal(3 + 360 * 90, lines.Length);
            Assert.Equal("50.5000,42.2500,1", lines[1]);
            int[] values = lines.Skip(3).Select(line => int.Parse(line.Split(',')[2])).ToArray();
            Assert.Contains(-33, values);//幹
            Assert.Contains(1000, values);//空
            Assert.Contains(values, value => 0 <= value && value < 1000);//林冠
        }

        [Fact]
        public void LightGivesGliAndIsfForEachHeight()
        {
            HomeForm form = StandFixture.NewForm("0001");
            form.comboBoxViewType.SelectedIndex = 1;
            form.numericUpDownManuX.Value = 50.5m;
            form.numericUpDownManuY.Value = 42.25m;
            form.CalcLight().Wait();

            Dictionary<int, double[]> light = StandFixture.Lines("0001", "ppfd_manu/" + StandFixture.Point + "/manu_1.csv").Skip(1)
                .Select(line => line.Split(',')).ToDictionary(row => int.Parse(row[2]), row => new[] { double.Parse(row[3]), double.Parse(row[4]) });
            // There is one row for each height from 1 to 20. Column 3 is GLI and column 4 ISF,
            // both in percent.
            Assert.Equal(Enumerable.Range(1, 20), light.Keys.OrderBy(height => height));
            Assert.All(light.Values.SelectMany(value => value), value => Assert.InRange(value, 0, 100));
            // Light at 20 m must exceed light at 1 m under the crowns.
            Assert.True(light[20][0] > light[1][0]);
            Assert.True(StandFixture.Lines("0001", "ppfd_manu/" + StandFixture.Point + "/manu_DirectLight.csv").Length > 1);
        }

        [Fact]
        public void LightTurnsWithTheSunAzimuthOnce()
        {
            //半分だけ空が開いた半球写真を太陽方位と同じだけ回すと、GLIは変わらない
            double[] gli = new[] { 180, 270 }.Select(sunAzimuth =>
            {
                HomeForm form = StandFixture.NewForm("0001");
                form.comboBoxViewType.SelectedIndex = 1;
                form.numericUpDownManuX.Value = sunAzimuth / 10m;
                form.numericUpDownManuY.Value = 10;
                form.numericUpDownSunAzimuth.Value = sunAzimuth;
                // Each azimuth gets its own point, x = azimuth/10 with y = 10, so the two runs
                // never share a file. 180 gives the folder 180000100000.
                string point = sunAzimuth / 10 + "0000" + "10" + "0000";//x座標とy座標
                string folder = StandFixture.PlanPath + "0001/hem_manu/csv/" + point + "/";
                Directory.CreateDirectory(folder);
                File.WriteAllLines(folder + "manu_01.csv", new[] { "x,y,z", "0,0,1", "水平,垂直,値" }.Concat(Enumerable.Range(0, 360 * 90)
                    .Select(i => i / 90 + "," + i % 90 + "," + ((i / 90 - sunAzimuth + 360) % 360 < 180 ? 1000 : 0))));
                form.CalcLight().Wait();
                return double.Parse(StandFixture.Lines("0001", "ppfd_manu/" + point + "/manu_1.csv")[1].Split(',')[3]);
            }).ToArray();
            // Both runs give the same GLI only if the view is turned by the sun azimuth exactly
            // once.
            Assert.Equal(gli[0], gli[1], 3);
        }

        [Fact]
        public void Show3DReadsTheSystematicLight()
        {
            //マニュアルの半球写真をシステマティックの169点に写して、2つの高さの光環境を計算する
            string view = StandFixture.PlanPath + "0001/hem_manu/csv/" + StandFixture.Point + "/manu_01.csv";
            HomeForm form = StandFixture.NewForm("0001");
            foreach (int height in new[] { 3, 8 })
            {
                // Height 3 gives the folder 030000. Files are named sys_ followed by x and y, each
                // with 0000 added.
                string folder = StandFixture.PlanPath + "0001/hem_sys/csv/0" + height + "0000/";
                Directory.CreateDirectory(folder);
                for (int x = 20; x <= 80; x += 5)
                {
                    for (int y = 20; y <= 80; y += 5)
                    {
                        File.WriteAllLines(folder + "sys_" + x + "0000" + y + "0000.csv", File.ReadLines(view).Select((line, i) => i == 1 ? x + "," + y + "," + height : line));
                    }
                }
                form.numericUpDownViewHeight.Value = height;
                form.CalcLight().Wait();
            }

            Import3DS import3DS = form.Show3D();
            List<Vertex> vertices = import3DS.SubObjectArray.Cast<Vertex>().ToList();
            // 13×13 points at each of the 2 heights give 338.
            Assert.Equal(338, vertices.Count);
            Assert.Equal(338, import3DS.LightIntensity.Count);
            // Vertex Z is 2 less than the view height: 3 gives 1 and 8 gives 6.
            Assert.Equal(new double[] { 1, 6 }, vertices.Select(vertex => vertex.Z).Distinct().OrderBy(z => z));
            Assert.Contains(vertices, vertex => vertex.X == 20 && vertex.Y == 80);
            Assert.All(import3DS.LightIntensity.Cast<double>(), value => Assert.InRange(value, 0, 100));
        }
    }
}
