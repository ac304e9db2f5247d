/*
 * Loads a stand's tree table from plan.csv, marks trees for cutting with one of several selection
 * strategies, and reports how much of the stand was marked. The constructor fills the parallel
 * lists n, d, x and y and zeroes t2. thinning() then picks a strategy by its Ptn string, and each
 * strategy writes 5 into t2 for every tree it removes. TreeNumRatio and CrossSectionRatio then
 * read t2 back as percentages of tree count and of basal area. A Tree built from this object keeps
 * only the rows whose t2 is not 5, so the row order of these lists must match the tree rows it
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CanopyDesignSimulationVer2 {
    class Thinning {
        /// <summary>
        /// Raw comma-split rows of plan.csv, header rows included, kept as strings.
        /// </summary>
        public List<List<string>> treeData;
        private int thinningTreeNumber;
        private float totalCrossSection;
        private float crossSectionOfThinningTree;
        public int thinningType;
        public int thinningPlan;
        public int plantingDensity;
        /// <summary>
        /// n, d, x, y and t2 are parallel and indexed by data row; t2 holds 5 for a tree marked for
        /// thinning and 0 otherwise.
        /// </summary>
        public List<int> n = new List<int>();
        public List<double> d = new List<double>();
        public List<float> x = new List<float>();
        public List<float> y = new List<float>();
        public List<int> t2 = new List<int>();

        public Thinning(PlanNamesFolderControler folderContoroler) {
            thinningTreeNumber = 0;
            totalCrossSection = 0;
            crossSectionOfThinningTree = 0;
            treeData = new List<List<string>>();
            StreamReader sr = new StreamReader(Application.StartupPath + @"/plan/" + folderContoroler.identificationNumberParent + @"/plan.csv", Encoding.GetEncoding("utf-8"));
            while (sr.EndOfStream == false) {
                List<string> back = new List<string>();
                string str = sr.ReadLine();
                string[] nums = str.Split(',');
                for (int a = 0; a < nums.Length; a++) {
                    back.Add(nums[a]);
                }
                treeData.Add(back);
            }
            sr.Close();
            // Rows before index 3 are skipped, and columns 0, 1, 3 and 4 become number, diameter,
            // x and y. A data row with fewer than five fields or a non-numeric cell throws.
            for (int a = 3; a < treeData.Count; a++) {
                n.Add(int.Parse(treeData[a][0]));
                d.Add(double.Parse(treeData[a][1]));
                x.Add(float.Parse(treeData[a][3]));
                y.Add(float.Parse(treeData[a][4]));
                t2.Add(0);
            }
            FileLoad fileLoad = new FileLoad();
            var secondData = fileLoad.LoadFilecsv(folderContoroler.identificationNumberParent, "plan.csv", 2, 2);
            // Field 5 of the first row returned for these arguments is parsed as the planting
            // density that ColumnThinning uses.
            plantingDensity = int.Parse(secondData[0][5]);
        }

        /// <summary>
        /// Counts entries of t2 equal to 5 and returns them as a percent of all trees, e.g. 20
        /// marked out of 80 gives 25. With no trees the double division gives NaN.
        /// </summary>
        public double TreeNumRatio() {
            thinningTreeNumber = 0;
            for (int i = 0; i < n.Count; i++) {
                if (t2[i] == 5) {
                    thinningTreeNumber++;
                }
            }
            double backVal = ((double)thinningTreeNumber / (double)n.Count) * 100;
            return backVal;
        }

        /// <summary>
        /// Sums basal area pi*(d/2)^2 over all trees and over the marked trees, then returns the
        /// marked share in percent. Both totals are reset first, so the result depends only on the
        /// current t2. With no trees the float division is 0/0 and yields NaN.
        /// </summary>
        public double CrossSectionRatio() {
            totalCrossSection = 0;
            crossSectionOfThinningTree = 0;
            for (int i = 0; i < n.Count; i++) {
                totalCrossSection += (float)(Math.PI * Math.Pow((float)(d[i] / 2), 2));
                if (t2[i] == 5) {
                    crossSectionOfThinningTree += (float)(Math.PI * Math.Pow((float)(d[i] / 2), 2));
                }
            }
            double backVal = (crossSectionOfThinningTree / totalCrossSection) * 100;
            return backVal;
        }

        public void thinning(string Ptn, float thinningRate, string columnPattern) {
            // The total basal area is rebuilt here because RandomThinning and AboveOrBelowThinning
            // compare the running marked area against it to decide when to stop.
            totalCrossSection = 0;
            double[] diameters = new double[n.Count];
            int[] treeNumbers = new int[n.Count];
            for (int i = 0; i < n.Count; i++) {
                diameters[i] = d[i];
                treeNumbers[i] = n[i];
                totalCrossSection += (float)(Math.PI * Math.Pow((float)(d[i] / 2), 2));
            }
            if (Ptn == "全層間伐") {
                RandomThinning(thinningRate);
                thinningType = 0;
            } else if (Ptn == "列状間伐") {
                ColumnThinning(columnPattern);
                thinningType = 3;
            } else {
                // Builds tNumber, the list indices in ascending diameter order. Array.Sort
                // reorders treeNumbers by diameter, and each sorted number is then matched back to
                // the index that held it. For example, n = [1,2,3] with d = [30,10,20] sorts to
                // numbers [2,3,1] and gives tNumber = [1,2,0]. A repeated tree number adds every
                // matching index.
                List<int> zeroBasedNumbers = new List<int>();
                for (int i = 0; i < treeNumbers.Length; i++) {
                    zeroBasedNumbers.Add(treeNumbers[i] - 1);
                }
                Array.Sort(diameters, treeNumbers);
                List<int> tNumber = new List<int>();
                for (int i = 0; i < treeNumbers.Length; i++) {
                    for (int j = 0; j < zeroBasedNumbers.Count; j++) {
                        if (treeNumbers[i] == zeroBasedNumbers[j] + 1) {
                            tNumber.Add(j);
                        }
                    }
                }
                // For a Ptn that matches neither string inside AboveOrBelowThinning, no tree is
                // marked and thinningType is left unchanged.
                AboveOrBelowThinning(tNumber, Ptn, thinningRate);
            }
            // The cast truncates, so a rate of 33.7 is stored as 33.
            thinningPlan = (int)thinningRate;
        }

        /// <summary>
        /// Shuffles the indices 0..n-1 with a Fisher–Yates pass using a new Random, then marks
        /// trees in that order.
        /// </summary>
        public void RandomThinning(float thinningRate) {
            int[] order = new int[n.Count];
            for (int i = 0; i < n.Count; i++) {
                order[i] = i;
            }
            System.Random rng = new System.Random();
            int m = order.Length;
            while (m > 0) {
                --m;
                int index = rng.Next(m + 1);
                var val = order[index];
                order[index] = order[m];
                order[m] = val;
            }
            // The tree that pushes the marked basal area past thinningRate percent is still marked
            // before the loop stops. The result can therefore overshoot the rate by up to one
            // tree's share.
            for (int i = 0; i < n.Count; i++) {
                t2[order[i]] = 5;
                crossSectionOfThinningTree += (float)(Math.PI * Math.Pow((float)(d[order[i]] / 2), 2));
                if ((crossSectionOfThinningTree / totalCrossSection) * 100 > thinningRate) {
                    break;
                }
            }
        }

        /// <summary>
        /// TreeNum must list every index in ascending diameter order. "下層間伐" marks trees from the
        /// thinnest upward and sets thinningType 2. "上層間伐" marks them from the thickest downward
        /// and sets thinningType 1. Both stop just after the marked share of basal area exceeds
        /// thinningRate.
        /// </summary>
        public void AboveOrBelowThinning(List<int> TreeNum, string Ptn, float thinningRate) {
            if (Ptn == "下層間伐") {
                for (int i = 0; i < n.Count; i++) {
                    t2[TreeNum[i]] = 5;
                    crossSectionOfThinningTree += (float)(Math.PI * Math.Pow((float)(d[TreeNum[i]] / 2), 2));
                    if ((crossSectionOfThinningTree / totalCrossSection) * 100 > thinningRate) {
                        break;
                    }
                }
                thinningType = 2;
            } else if (Ptn == "上層間伐") {
                for (int i = (n.Count - 1); i >= 0; i--) {
                    t2[TreeNum[i]] = 5;
                    crossSectionOfThinningTree += (float)(Math.PI * Math.Pow((float)(d[TreeNum[i]] / 2), 2));
                    if ((crossSectionOfThinningTree / totalCrossSection) * 100 > thinningRate) {
                        break;
                    }
                }
                thinningType = 1;
            }
        }

        /// <summary>
        /// Marks whole bands of trees by x position across a stand 100 units wide. The first digit
        /// of columnPattern gives the width, in planting spacings, of each marked band. The digit
        /// or digits from index 2 give the width of the unmarked band between marked bands, read as
        /// one digit for a 4-character pattern and as two digits otherwise.
        /// </summary>
        public void ColumnThinning(string columnPattern) {
            double forestPlantNumberPerRowWidth = Math.Sqrt(plantingDensity);
            double unitPlantWidth = 100 / forestPlantNumberPerRowWidth;
            string str = columnPattern;
            int totalColumnWidth = int.Parse(str.Substring(0, 1));
            int cutColumnWidth;
            if (str.Length == 4) {
                cutColumnWidth = int.Parse(str.Substring(2, 1));
            } else {
                cutColumnWidth = int.Parse(str.Substring(2, 2));
            }
            // Example: plantingDensity 2500 gives 50 trees per row and a spacing of 2. With widths
            // 1 and 3 the step is 8, so trees with x in [0,2), [8,10), [16,18) and so on are
            // marked. Basal-area totals are not updated here; CrossSectionRatio computes them
            // afterwards.
            for (double columnLine = 0; columnLine < 100; columnLine += (totalColumnWidth + cutColumnWidth) * unitPlantWidth) {
                for (int i = 0; i < n.Count; i++) {
                    if (x[i] >= columnLine && x[i] < columnLine + (totalColumnWidth * unitPlantWidth)) {
                        t2[i] = 5;
                    }
                }
            }
        }
    }
}
