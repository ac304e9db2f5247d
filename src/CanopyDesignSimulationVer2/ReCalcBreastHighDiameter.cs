/*
 * Reassigns the stand's measured breast-height diameters so that trees with more canopy cells
 * receive the larger ones. The constructor flattens every value of occupytree.csv into one list of
 * tree ids. Ranking counts each tree's cells, orders trees by count with a random shift, and
 * writes the sorted diameters back into the array shared with tree.d.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CanopyDesignSimulationVer2
{
    class ReCalcBreastHighDiameter//占有データを読み込んで胸高直径を再配分する
    {
        List<int> occupytree = new List<int>();
        int[] id;
        double[] d;

        /// <summary>
        /// Keeps references to the stand's id and d arrays rather than copies, so Ranking changes
        /// tree.d itself.
        /// </summary>
        public ReCalcBreastHighDiameter(Tree tree)
        {
            this.id = tree.id;
            this.d = tree.d;
            FileLoad fileload = new FileLoad();
            List<List<string>> dist = new List<List<string>>();
            dist = fileload.LoadFilecsv(tree.identificationNumber, "occupytree.csv", 2);
            foreach (List<string> list in dist)
            {

                List<int> occupytree_;

                occupytree_ = list.ConvertAll(c => int.Parse(c));//intの配列に変換


                foreach (int o in occupytree_)
                {
                    this.occupytree.Add(o);
                }


            }
        }

        int[] occupiedMeshCount;
        /// <summary>
        /// Returns the same array object as tree.d. Tree ids must be exactly 1..N, because both the
        /// count and the write-back use id - 1 as an index.
        /// </summary>
        public double[] Ranking()//林分データの再順序付け
        {


            occupiedMeshCount = new int[id.Length];
            Parallel.For(0, id.Length, i => //並列化
            {
                // Counts cells holding the value i+1 for slot i; each parallel iteration writes
                // only its own element, so no locking is needed.
                occupiedMeshCount[i] += this.occupytree.Where(c => c == i + 1).Count();//占有メッシュ数の集計

            });

            Dictionary<int, int> beforesort = new Dictionary<int, int>();
            for (int i = 0; i < id.Length; i++)
            {
                // A duplicate id makes Add throw ArgumentException.
                beforesort.Add(id[i], occupiedMeshCount[i]);//keyにID、valueに占有メッシュ数
            }
            Dictionary<int, int> aftersort = new Dictionary<int, int>();
            var q1 = from x in beforesort orderby x.Value descending select x;//占有メッシュ数の降順にソート
            foreach (var p in q1)
            {
                aftersort.Add(p.Key, p.Value);
            }


            {


                int[] sortedId = new int[id.Length]; aftersort.Keys.CopyTo(sortedId, 0); //ソート後のIDの並び
                int[] rank = new int[id.Length];

                {
                    int i2 = 0; Random rdn = new Random();
                    foreach (var s in aftersort)//順位にばらつきを加える
                    {
                        // Each position gets its rank plus a random offset in [0, N/2). For N =
                        // 10, the fourth tree lands anywhere from 4 to 8, and with N = 1 the
                        // offset is always 0.
                        rank[i2] = (i2 + 1) + rdn.Next(id.Length / 2);
                        i2 += 1;
                    }

                    // Reorders the ids by the shifted rank; tied ranks end up in no set order.
                    Array.Sort(rank, sortedId);

                }





                List<double> dlist = new List<double>();
                dlist = d.ToList();
                double[] sortdlist = new double[id.Length];
                sortdlist = dlist.OrderByDescending(x => x).ToArray();
                for (int i = 0; i < id.Length; i++)
                {
                    // The i-th largest diameter goes to the i-th id, so the most-ranked tree
                    // receives the largest value.
                    d[sortedId[i] - 1] = sortdlist[i];
                }
                return d;
            }


        }
    }
}
