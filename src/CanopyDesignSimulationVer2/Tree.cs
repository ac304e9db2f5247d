/*
 * Holds a stand of trees as parallel arrays of id, diameter, height, position, elevation and
 * volume, and builds or grows it. A stand is either read from plan.csv, with random height growth
 * added, or read while skipping the trees a Thinning marked with 5. It can also be generated:
 * CalcXY_MakeStand must run first, since it sets id and the positions. The height, diameter,
 * elevation and volume methods all size their arrays from id.Length. The generated values come
 * from a bounded, approximately normal sampler that shares one Random instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace CanopyDesignSimulationVer2 {
    class Tree {
        /// <summary>
        /// One Random shared by every NormalTypeRandomNumber call, so successive draws come from
        /// one sequence.
        /// </summary>
        private Random rnd = new Random();
        public int plantingDensity;
        public int standDensity;
        public string identificationNumber;
        public string identificationNumberParent;
        /// <summary>
        /// All per-tree arrays share one index, with entry i describing the same tree in each.
        /// </summary>
        public int[] id;
        public double[] d;
        public double[] h;
        public double[] x;
        public double[] y;
        public double[] z;
        public double[] volume;

        /// <summary>
        /// Only the identifier is set; every array stays null until the MakeStand and Calc methods
        /// fill it.
        /// </summary>
        public Tree(string identificationnumber) {
            identificationNumber = identificationnumber;
        }

        public Tree(PlanNamesFolderControler planFolder, DataBaseSelecter dbselecter) {
            identificationNumber = planFolder.identificationNumber;
            identificationNumberParent = planFolder.identificationNumberParent;
            List<List<string>> txttree;
            FileLoad fileLoad = new FileLoad();
            // Each returned row is one tree: columns 0 to 5 are id, diameter, height, x, y and z,
            // and column 18 is volume.
            txttree = fileLoad.LoadFilecsv(identificationNumberParent, "plan.csv", 4);
            id = new int[txttree.Count];
            d = new double[txttree.Count];
            h = new double[txttree.Count];
            x = new double[txttree.Count];
            y = new double[txttree.Count];
            z = new double[txttree.Count];
            volume = new double[txttree.Count];
            for (int i = 0; i < txttree.Count; i++) {
                id[i] = int.Parse(txttree[i][0]);
                d[i] = double.Parse(txttree[i][1]);
                h[i] = double.Parse(txttree[i][2]);
                x[i] = double.Parse(txttree[i][3]);
                y[i] = double.Parse(txttree[i][4]);
                z[i] = double.Parse(txttree[i][5]);
                volume[i] = double.Parse(txttree[i][18]);
            }
            //森林に樹高成長を考慮させるためのランダム値の取得
            for (int i = 0; i < dbselecter.heightGrowthPer5Year.Length; i++) {
                for (int j = 0; j < id.Length; j++) {
                    // Each entry of heightGrowthPer5Year adds one growth step per tree, drawn with
                    // that entry as mean, 0.34 + 0.13*mean as std, and a bound of 2 std. For
                    // example, mean 1.0 gives std 0.47, so each step lies between 0.06 and 1.94.
                    // Volume keeps the value read from the file.
                    h[j] = h[j] + NormalTypeRandomNumber(dbselecter.heightGrowthPer5Year[i], 0.34 + 0.13 * dbselecter.heightGrowthPer5Year[i], 2);
                    // Heights of 60 or more are set back to 59.
                    if (60 <= h[j]) {
                        h[j] = 59;
                    }
                }
            }


            var secondData = fileLoad.LoadFilecsv(identificationNumberParent, "plan.csv", 2, 2);
            plantingDensity = int.Parse(secondData[0][5]);
            standDensity = id.Length;
        }

        /// <summary>
        /// Keeps only the rows whose Thinning.t2 entry is not 5. t2 needs at least one entry per
        /// returned row, and entry i must describe the same tree as row i.
        /// </summary>
        public Tree(string identificationnumber, string identificationnumberparent, Thinning thinning) {
            identificationNumber = identificationnumber;
            identificationNumberParent = identificationnumberparent;
            List<List<string>> txttree;
            FileLoad fileLoad = new FileLoad();
            txttree = fileLoad.LoadFilecsv(identificationNumberParent, "plan.csv", 4);
            // k, the number of unmarked trees, sizes every array; n below is the next free slot as
            // rows are compacted.
            int k = thinning.t2.Where(c => c != 5).Count();
            id = new int[k];
            d = new double[k];
            h = new double[k];
            x = new double[k];
            y = new double[k];
            z = new double[k];
            volume = new double[k];
            int n = 0;
            for (int i = 0; i < txttree.Count; i++) {
                if (thinning.t2[i] != 5) {
                    id[n] = int.Parse(txttree[i][0]);
                    d[n] = double.Parse(txttree[i][1]);
                    h[n] = double.Parse(txttree[i][2]);
                    x[n] = double.Parse(txttree[i][3]);
                    y[n] = double.Parse(txttree[i][4]);
                    z[n] = double.Parse(txttree[i][5]);
                    volume[n] = double.Parse(txttree[i][18]);
                    n++;
                }
            }

            var secondData = fileLoad.LoadFilecsv(identificationNumberParent, "plan.csv", 2, 2);
            plantingDensity = int.Parse(secondData[0][5]);
            standDensity = id.Length;
        }

        /// <summary>
        /// Lays plantingDensity points on a square grid over a 100 by 100 plot, drops any that fall
        /// outside it, and gives standDensity distinct random points to trees numbered
        /// 1..standDensity.
        /// </summary>
        public void CalcXY_MakeStand(decimal plantingdensity, decimal standdensity) {
            plantingDensity = (int)plantingdensity;
            standDensity = (int)standdensity;
            id = new int[standDensity];
            for (int i = 0; i < standDensity; ++i) {
                id[i] = i + 1;
            }
            // The grid side is the rounded square root of the density. For example, 2500 gives 50
            // columns of spacing 2, with centres at 1, 3, ..., 99.
            int n = (int)Math.Round(Math.Sqrt(plantingDensity));
            double w = 100.0 / n;
            double wb = w / 2;
            double wh = w / 2;
            double[] gridX = new double[plantingDensity];
            double[] gridY = new double[plantingDensity];
            gridX[0] = wb;
            int cnt = 1;
            // cnt counts the points placed in the current row; after n points x wraps back to the
            // first centre.
            for (int i = 1; i <= plantingDensity - 1; ++i) {
                if (cnt % n != 0) {
                    gridX[i] = w + gridX[i - 1];
                    ++cnt;
                } else if (cnt % n == 0) {
                    cnt = 0;
                    gridX[i] = wb;
                    ++cnt;
                }
            }
            int cnt2 = 0;
            // The first n points lie in row 0, and each later multiple of n starts a new row one
            // spacing higher.
            for (int i = 0; i <= plantingDensity - 1; ++i) {
                if (i <= n - 1) {
                    gridY[i] = wh;
                } else {
                    if (i % n == 0) {
                        ++cnt2;
                    }
                    gridY[i] = w * cnt2 + wh;
                }
            }
            // When the square root was rounded down, the last points spill into an extra row above
            // 100 and are removed. For example, 2030 gives n = 45 and 45 full rows, and the 5
            // remaining points get y ≈ 101.1 and are dropped.
            int insideCount = 0;
            for (int i = 0; i <= plantingDensity - 1; ++i) {
                if (gridX[i] <= 100 && gridY[i] <= 100) {
                    ++insideCount;
                }
            }
            double[] insideX = new double[insideCount];
            double[] insideY = new double[insideCount];
            int insideIndex = 0;
            for (int i = 0; i <= plantingDensity - 1; ++i) {
                if (gridX[i] <= 100 && gridY[i] <= 100) {
                    insideX[insideIndex] = gridX[i];
                    insideY[insideIndex] = gridY[i];
                    ++insideIndex;
                }
            }
            int[] order = new int[insideCount];
            for (int i = 0; i <= insideCount - 1; ++i) {
                order[i] = i;
            }
            // A Fisher–Yates shuffle, so taking the first standDensity entries picks distinct
            // positions without repeats.
            Random rng = new Random();
            int m = order.Length;
            while (1 < m) {
                m -= 1;
                int k = rng.Next(m + 1);
                int l = order[k];
                order[k] = order[m];
                order[m] = l;
            }
            x = new double[standDensity];
            y = new double[standDensity];
            // standDensity must not exceed the number of points kept inside the plot, or
            // insideX[order[i]] indexes past the array.
            for (int i = 0; i <= standDensity - 1; ++i) {
                x[i] = insideX[order[i]];
                y[i] = insideY[order[i]];
            }
        }

        /// <summary>
        /// Gives each tree the elevation of the 1 by 1 cell containing it, looking up mesh[column,
        /// row] for each of the 100 by 100 cells. A cell covers x in (j, j+1] and y in (i, i+1], so
        /// x = 3.0 falls in cell 2. A tree with x or y equal to 0 or above 100 keeps z = 0.
        /// </summary>
        public void CalcZ(ElevTop elevtop) {
            z = new double[id.Length];
            for (int i = 0; i < 100; i++) {
                for (int j = 0; j < 100; j++) {
                    for (int k = 0; k < id.Length; k++) {
                        if (j < x[k] && x[k] <= j + 1 && i < y[k] && y[k] <= i + 1) {
                            z[k] = elevtop.mesh[j, i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums 12 uniform values on [0,1) and subtracts 6, which gives an approximately standard
        /// normal value in [-6,6). The result is scaled by std and shifted by mean, and redrawn
        /// until it lies within mean ± constant*std and is above 0. When mean + constant*std is not
        /// positive, no draw is ever accepted.
        /// </summary>
        public double NormalTypeRandomNumber(double mean, double std, int constant) {
            double randomValue, randomTotalValue;
            do {
                randomTotalValue = 0;
                for (int n = 0; n < 12; ++n) {
                    randomTotalValue += this.rnd.NextDouble();
                }
                randomTotalValue = randomTotalValue - 6;
                randomValue = mean + randomTotalValue * std;
            } while (randomValue > mean + constant * std || mean - constant * std > randomValue || 0 >= randomValue);
            return randomValue;
        }

        /// <summary>
        /// Fills h with one bounded draw per tree around the given mean; id must already be set.
        /// </summary>
        public void CalcHeightByDummyHeight_MakeStand(decimal meanheight, decimal heightstd, int constant) {
            h = new double[id.Length];
            double heightmean = (double)meanheight;
            double heightstandardDeviation = (double)heightstd;
            for (int i = 0; i < id.Length; i++) {
                h[i] = NormalTypeRandomNumber(heightmean, heightstandardDeviation, constant);
            }
        }

        public void CalcHeightBySiteIndex_MakeStand(decimal heightstd, int constant, DataBaseSelecter dbselecter) {
            h = new double[id.Length];
            // The mean height is a saturating function of standAge. As the exponential term decays
            // with age, it approaches hPart1 - hPart2*siteIndex, scaled down by (1 - hPart3) at
            // age 0.
            double siteIndexHeight = (dbselecter.hPart1 - dbselecter.hPart2 * dbselecter.siteIndex) * (1 - dbselecter.hPart3 * Math.Exp(-dbselecter.hPart4 * dbselecter.standAge));
            double heightstandardDeviation = (double)heightstd;
            for (int i = 0; i < id.Length; i++) {
                h[i] = NormalTypeRandomNumber(siteIndexHeight, heightstandardDeviation, constant);
                if (60 <= h[i]) {
                    h[i] = 59;
                }
            }
        }

        /// <summary>
        /// Fills d with one bounded draw per tree around the given mean diameter; id must already
        /// be set.
        /// </summary>
        public void CalcBreastHighDiameter_MakeStand(decimal meanbreasthighdiameter, decimal breasthighdiameterstd, int constant) {
            d = new double[id.Length];
            double breastHighDiameterMean = (double)meanbreasthighdiameter;
            double breasthighdiameterstandardDeviation = (double)breasthighdiameterstd;
            for (int i = 0; i < id.Length; i++) {
                d[i] = NormalTypeRandomNumber(breastHighDiameterMean, breasthighdiameterstandardDeviation, constant);
            }
        }

        /// <summary>
        /// Draws every tree as a 2 by 2 pixel square at 5 pixels per plot unit, so a plot 100 units
        /// wide fills the 500 pixel image. It saves the image as point.png in this plan's folder. y
        /// grows downward in the image.
        /// </summary>
        public void MakeFilePointPng() {
            Bitmap bmp = new Bitmap(500, 500);
            Graphics g1 = Graphics.FromImage(bmp);
            for (int i = 0; i < x.Length; i++) {
                g1.FillRectangle(Brushes.Brown, 5f * (float)x[i] - 1f, 5f * (float)y[i] - 1f, 2f, 2f);
            }
            g1.Dispose();
            bmp.Save(Application.StartupPath + @"/plan/" + identificationNumber + @"/point.png", ImageFormat.Png);
            bmp.Dispose();
        }

        public void CalcVolume(DataBaseSelecter dbselecter) {
            volume = new double[id.Length];
            for (int i = 0; i < id.Length; i++) {
                // The volume formula multiplies volPart1 by d^volPart2 and h^volPart3, then scales
                // the product by 10^-4.
                volume[i] = dbselecter.volPart1 * Math.Pow(d[i], dbselecter.volPart2) * Math.Pow(h[i], dbselecter.volPart3) * Math.Pow(10, -4);
            }
        }

        /// <summary>
        /// Grows each diameter by adding dGrowth*10000*passedyear to its basal area and turning the
        /// new area back into a diameter. For example, d = 20 has area 314.16; dGrowth 0.001 over 5
        /// years adds 50, giving 364.16 and a new d of about 21.53. leafDistribution.dGrowth needs
        /// one entry per tree.
        /// </summary>
        public void CalcBreastHighDiameter(LeafDistribution leafDistribution, DataBaseSelecter dbselecter, decimal passedyear) {
            double[] basalArea = new double[id.Length];
            for (int i = 0; i < id.Length; i++) {
                basalArea[i] = ((Math.PI * Math.Pow(d[i] / 2, 2)) + leafDistribution.dGrowth[i] * 10000 * (double)passedyear);
            }
            for (int i = 0; i < id.Length; i++) {
                d[i] = 2 * Math.Sqrt(basalArea[i] / Math.PI);
            }

        }
    }
}
