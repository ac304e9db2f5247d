/*
 * Loads a saved plan's trees and its leaf area density field for the hemispherical photo
 * computation. Tree rows come from plan.csv and sparse voxel values from leafdistribution.csv.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class FileIn//計画の樹木と葉の分布（半球写真の計算用）
    {
        public List<int> n = new List<int>();//個体ID
        public List<float> x = new List<float>();//x座標[m]
        public List<float> y = new List<float>();//y座標[m]
        public List<float> z = new List<float>();//z座標[m]
        public List<float> h = new List<float>();//樹高[m]
        public List<double> d = new List<double>();//胸高直径[cm]
        /// <summary>
        /// 500 × 500 × 300 floats is 75 million values, about 300 MB.
        /// </summary>
        public float[,,] fld = new float[500, 500, 300];//0.2mヴォクセルごとの葉面積密度

        public FileIn(string identificationNumber)
        {
            FileLoad fileLoad = new FileLoad();
            foreach (List<string> row in fileLoad.LoadFilecsv(identificationNumber, "plan.csv", 4))
            {
                // The columns are id, DBH, height, x, y and z, an order unlike the field
                // declarations.
                n.Add(int.Parse(row[0]));
                d.Add(double.Parse(row[1]));
                h.Add(float.Parse(row[2]));
                x.Add(float.Parse(row[3]));
                y.Add(float.Parse(row[4]));
                z.Add(float.Parse(row[5]));
            }
            //葉の分布は大きいので1行ずつ読む
            foreach (string line in File.ReadLines(Application.StartupPath + "/plan/" + identificationNumber + "/leafdistribution.csv").Skip(1))
            {
                string[] values = line.Split(',');
                // Each line gives x, y and z voxel indices and a density, and voxels not listed
                // stay 0.
                fld[int.Parse(values[0]), int.Parse(values[1]), int.Parse(values[2])] = float.Parse(values[3]);
            }
        }
    }
}
