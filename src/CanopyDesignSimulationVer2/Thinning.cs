using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CanopyDesignSimulationVer2 {
    class Thinning {
        public List<List<string>> treeData;
        private int thinningTreeNumber;
        private float totalCrossSection;
        private float crossSectionOfThinningTree;
        public int thinningType;
        public int thinningPlan;
        public int plantingDensity;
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
            for (int a = 3; a < treeData.Count; a++) {
                n.Add(int.Parse(treeData[a][0]));
                d.Add(double.Parse(treeData[a][1]));
                x.Add(float.Parse(treeData[a][3]));
                y.Add(float.Parse(treeData[a][4]));
                t2.Add(0);
            }
            FileLoad fileLoad = new FileLoad();
            var secondData = fileLoad.LoadFilecsv(folderContoroler.identificationNumberParent, "plan.csv", 2, 2);
            plantingDensity = int.Parse(secondData[0][5]);
        }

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

        public void thinning(string Ptn, float numeric8, string combo4) {
            totalCrossSection = 0;
            double[] copyA = new double[n.Count];
            int[] copyB = new int[n.Count];
            for (int i = 0; i < n.Count; i++) {
                copyA[i] = d[i];
                copyB[i] = n[i];
                totalCrossSection += (float)(Math.PI * Math.Pow((float)(d[i] / 2), 2));
            }
            if (Ptn == "全層間伐") {
                RandomThinning(numeric8);
                thinningType = 0;
            } else if (Ptn == "列状間伐") {
                ColumnThinning(combo4);
                thinningType = 3;
            } else {
                List<int> copyC = new List<int>();
                for (int i = 0; i < copyB.Length; i++) {
                    copyC.Add(copyB[i] - 1);
                }
                Array.Sort(copyA, copyB);
                List<int> tNumber = new List<int>();
                for (int i = 0; i < copyB.Length; i++) {
                    for (int j = 0; j < copyC.Count; j++) {
                        if (copyB[i] == copyC[j] + 1) {
                            tNumber.Add(j);
                        }
                    }
                }
                AvobeOrBelowThinning(tNumber, Ptn, numeric8);
            }
            thinningPlan = (int)numeric8;
        }

        public void RandomThinning(float numeric8) {
            int[] copyA = new int[n.Count];
            for (int i = 0; i < n.Count; i++) {
                copyA[i] = i;
            }
            System.Random rng = new System.Random();
            int m = copyA.Length;
            while (m > 0) {
                --m;
                int index = rng.Next(m + 1);
                var val = copyA[index];
                copyA[index] = copyA[m];
                copyA[m] = val;
            }
            for (int i = 0; i < n.Count; i++) {
                t2[copyA[i]] = 5;
                crossSectionOfThinningTree += (float)(Math.PI * Math.Pow((float)(d[copyA[i]] / 2), 2));
                if ((crossSectionOfThinningTree / totalCrossSection) * 100 > numeric8) {
                    break;
                }
            }
        }

        public void AvobeOrBelowThinning(List<int> TreeNum, string Ptn, float numeric8) {
            if (Ptn == "下層間伐") {
                for (int i = 0; i < n.Count; i++) {
                    t2[TreeNum[i]] = 5;
                    crossSectionOfThinningTree += (float)(Math.PI * Math.Pow((float)(d[TreeNum[i]] / 2), 2));
                    if ((crossSectionOfThinningTree / totalCrossSection) * 100 > numeric8) {
                        break;
                    }
                }
                thinningType = 2;
            } else if (Ptn == "上層間伐") {
                for (int i = (n.Count - 1); i >= 0; i--) {
                    t2[TreeNum[i]] = 5;
                    crossSectionOfThinningTree += (float)(Math.PI * Math.Pow((float)(d[TreeNum[i]] / 2), 2));
                    if ((crossSectionOfThinningTree / totalCrossSection) * 100 > numeric8) {
                        break;
                    }
                }
                thinningType = 1;
            }
        }

        public void ColumnThinning(string combo4) {
            double forestPlantNumberPerRowWidth = Math.Sqrt(plantingDensity);
            double unitPlantWidth = 100 / forestPlantNumberPerRowWidth;
            string str = combo4;
            int totalColumnWidth = int.Parse(str.Substring(0, 1));
            int cutColumnWidth;
            if (str.Length == 4) {
                cutColumnWidth = int.Parse(str.Substring(2, 1));
            } else {
                cutColumnWidth = int.Parse(str.Substring(2, 2));
            }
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
