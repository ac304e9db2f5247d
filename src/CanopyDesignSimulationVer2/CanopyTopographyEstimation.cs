/*
 * Projects every tree's crown onto a 500 × 500 grid of 0.2 m cells and lets the tree with the
 * highest crown surface claim each cell. The gap fraction, per-sector clear lengths and
 * occupytree.csv are then derived from that ownership grid. Cells is enumerated twice per tree, so
 * the second pass sees only the final winners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class CanopyTopographyEstimation//樹冠形状の再構成
    {
        public int[,] occupytree = new int[500, 500];//0.2mメッシュごとに最も高い樹冠の個体ID（樹冠がなければ0）
        public double[,] canopyhet = new double[500, 500];//その樹冠表面の高さ[cm]
        public double gap;//ギャップ率
        public double[,] clearLengths;//個体ごと12方位（+xから反時計回りに30度ずつ）の枝下高[m]

        //樹冠の頂点からの深さyでの樹冠半径 r = a * y^b（地面まで）
        public CanopyTopographyEstimation(Tree tree, DataBaseSelecter dbselecter)
        {
            double a = dbselecter.parameterA;
            double b = dbselecter.parameterB;
            for (int i = 0; i < tree.id.Length; i++)
            {
                foreach (var cell in Cells(tree, i, a, b))
                {
                    // Inverts r = a * y^b to get the depth y = (r/a)^(1/b) below the apex. With a
                    // = 1, b = 0.5 and h = 16 m, a cell at r = 2 m lies 4 m down, so its surface
                    // is z + 12 m, stored in cm.
                    double surface = (tree.z[i] + tree.h[i] - Math.Pow(cell.r / a, 1 / b)) * 100;
                    // An unclaimed cell goes to the first tree that reaches it, and on equal
                    // heights the earlier tree keeps it.
                    if (occupytree[cell.x, cell.y] == 0 || surface > canopyhet[cell.x, cell.y])
                    {
                        occupytree[cell.x, cell.y] = tree.id[i];
                        canopyhet[cell.x, cell.y] = surface;
                    }
                }
            }
            // 250000 is the total cell count, so gap is the unclaimed share, from 0 to 1.
            gap = occupytree.Cast<int>().Count(id => id == 0) / 250000.0;

            clearLengths = new double[tree.id.Length, 12];
            for (int i = 0; i < tree.id.Length; i++)
            {
                double[] farthest = Enumerable.Repeat(-1.0, 12).ToArray();//その方位で最も遠いメッシュまでの距離（なければ-1）
                foreach (var cell in Cells(tree, i, a, b))
                {
                    if (occupytree[cell.x, cell.y] == tree.id[i])
                    {
                        double angle = Math.Atan2(cell.y * 0.2 + 0.1 - tree.y[i], cell.x * 0.2 + 0.1 - tree.x[i]) * 180 / Math.PI;
                        // Shifts atan2's −180..180 range to 0..360 before dividing into 30-degree
                        // sectors, so −45° becomes 315°, which is sector 10. The Min keeps k at
                        // most 11.
                        int k = Math.Min(11, (int)((angle + 360) % 360 / 30));
                        farthest[k] = Math.Max(farthest[k], cell.r);
                    }
                }
                for (int k = 0; k < 12; k++)
                {
                    // Clear length is the height of the crown edge at the farthest cell the tree
                    // owns in that sector. A sector with no owned cell gets the full tree height.
                    clearLengths[i, k] = farthest[k] < 0 ? tree.h[i] : tree.h[i] - Math.Pow(farthest[k] / a, 1 / b);
                }
            }

            using (StreamWriter swriter = new StreamWriter(Application.StartupPath + "/plan/" + tree.identificationNumber + "/occupytree.csv", false))
            {
                swriter.WriteLine("0.2mメッシュごとの樹冠を占有する個体ID");
                for (int x = 0; x < 500; x++)
                {
                    swriter.WriteLine(string.Join(",", Enumerable.Range(0, 500).Select(y => occupytree[x, y])));
                }
            }
        }

        //個体iの地面までの樹冠半径以内のメッシュと、幹からの水平距離r
        IEnumerable<(int x, int y, double r)> Cells(Tree tree, int i, double a, double b)
        {
            double radius = a * Math.Pow(tree.h[i], b);
            // The bounding box is truncated to 0.2 m steps and clamped to 0..499, and r is
            // measured to each cell's centre.
            for (int x = Math.Max(0, (int)((tree.x[i] - radius) / 0.2)); x <= Math.Min(499, (int)((tree.x[i] + radius) / 0.2)); x++)
            {
                for (int y = Math.Max(0, (int)((tree.y[i] - radius) / 0.2)); y <= Math.Min(499, (int)((tree.y[i] + radius) / 0.2)); y++)
                {
                    double r = Math.Sqrt(Math.Pow(x * 0.2 + 0.1 - tree.x[i], 2) + Math.Pow(y * 0.2 + 0.1 - tree.y[i], 2));
                    if (r <= radius)
                    {
                        yield return (x, y, r);
                    }
                }
            }
        }
    }
}
