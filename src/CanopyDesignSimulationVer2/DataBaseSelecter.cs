/*
 * Looks up growth and crown-shape parameters for a region and species in database.csv, either for
 * a new stand or for a stand carried forward from a parent plan. Both constructors fill the fields
 * through Select. The parent path then uses the height curve to precompute 5-year height
 * increments before advancing the stand age.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class DataBaseSelecter//地域と樹種から林分の成長・形状パラメータを選ぶ
    {
        public string prefecture;//地域
        public int treeSpecies;//樹種 0:ヒノキ 1:スギ 2:カラマツ
        public int standAge;//林齢[年]
        public double siteIndex;//地位指数
        public double LAIdatabase;//データベースのLAI[m^2/m^2]
        public double parameterA;//樹冠形状パラメータa
        public double parameterB;//樹冠形状パラメータb
        public double uv;//幹生産効率uv[m^2/kg・年・10^4]
        public double hPart1;//樹高曲線 H(t)=(hPart1-hPart2*地位指数)(1-hPart3*exp(-hPart4*t))
        public double hPart2;
        public double hPart3;
        public double hPart4;
        public double volPart1;//材積式 V=volPart1*d^volPart2*h^volPart3*10^-4
        public double volPart2;
        public double volPart3;
        public double[] heightGrowthPer5Year = new double[0];//5年ごとの樹高成長量[m]
        public int passedYearTotal;//最初の計画からの経過年数[年]

        //新規林分作成
        public DataBaseSelecter(string prefecture, int treeSpecies, int standAge, double siteIndex)
        {
            Select(prefecture, treeSpecies, standAge, siteIndex);
        }

        //間伐・経年変化　親計画のplan.csv2行目から作る
        public DataBaseSelecter(string identificationNumberParent, int passedYear)
        {
            FileLoad fileLoad = new FileLoad();
            // Columns 7–10 of the parent row hold region, species, age and site index, and column
            // 22 holds the years already elapsed.
            List<string> parent = fileLoad.LoadFilecsv(identificationNumberParent, "plan.csv", 2, 2)[0];
            Select(parent[7], int.Parse(parent[8]), int.Parse(parent[9]), double.Parse(parent[10]));
            // Integer division drops leftover years, so passedYear = 12 gives two increments.
            heightGrowthPer5Year = new double[passedYear / 5];
            for (int i = 0; i < heightGrowthPer5Year.Length; i++)
            {
                // Uses the parent's age, so with age 30 and passedYear 10 this gives H(35) − H(30)
                // and H(40) − H(35). The age is advanced only after the loop.
                heightGrowthPer5Year[i] = Height(standAge + 5 * (i + 1)) - Height(standAge + 5 * i);
            }
            standAge += passedYear;
            passedYearTotal = int.Parse(parent[22]) + passedYear;
        }

        //データベースの読み込み　1行目は見出し
        public static List<string[]> LoadDatabase()
        {
            // Splits on plain commas with no handling of quoted values.
            return File.ReadAllLines(Application.StartupPath + "/database.csv", Encoding.GetEncoding("utf-8")).Skip(1).Select(line => line.Split(',')).ToList();
        }

        void Select(string prefecture, int treeSpecies, int standAge, double siteIndex)
        {
            this.prefecture = prefecture;
            this.treeSpecies = treeSpecies;
            this.standAge = standAge;
            this.siteIndex = siteIndex;
            // First throws when no row matches column 0 (region) and column 1 (species).
            string[] row = LoadDatabase().First(r => r[0] == prefecture && int.Parse(r[1]) == treeSpecies);
            // All remaining columns must parse as doubles, in the order they are assigned below.
            double[] values = row.Skip(2).Select(double.Parse).ToArray();
            LAIdatabase = values[0];
            parameterA = values[1];
            parameterB = values[2];
            uv = values[3];
            hPart1 = values[4];
            hPart2 = values[5];
            hPart3 = values[6];
            hPart4 = values[7];
            volPart1 = values[8];
            volPart2 = values[9];
            volPart3 = values[10];
        }

        //林齢tの樹高[m]
        double Height(int t)
        {
            return (hPart1 - hPart2 * siteIndex) * (1 - hPart3 * Math.Exp(-hPart4 * t));
        }
    }
}
