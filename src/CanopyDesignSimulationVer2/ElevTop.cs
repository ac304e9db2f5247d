/*
 * Holds the ground elevation of a 100 × 100 cell stand on a 1 m grid, together with its
 * orientation and location, taken either from user input or from a saved plan. MakeFile writes the
 * grid back in the row-per-y layout that ReadMesh expects. It also writes a 360-line profile of
 * the height difference between the stand centre and the boundary in each degree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class ElevTop//林分の地盤高
    {
        public float[,] mesh = new float[100, 100];//1mメッシュごとの地盤高[m] [x, y]
        public string howToMake;//地盤高ファイル作成方法（平坦 または ファイル読込）
        public int azimuth;//林分の方位角[度]
        public double longitude;//林分中心の東経
        public double latitude;//林分中心の北緯

        //新規林分作成　ファイル読込のときはfilepathのcsv（100行×100列）から地盤高を読む
        public ElevTop(string howtomake, string filepath, int azimuth, double longitude, double latitude)
        {
            this.howToMake = howtomake;
            this.azimuth = azimuth;
            this.longitude = longitude;
            this.latitude = latitude;
            // Any other method, such as 平坦, leaves every mesh value at 0.
            if (howToMake == "ファイル読込")
            {
                ReadMesh(filepath);
            }
        }

        //既存の計画の地盤高　plan.csvの2行目とelevtop.csvから読む
        public ElevTop(string identificationNumber)
        {
            FileLoad fileLoad = new FileLoad();
            List<string> plan = fileLoad.LoadFilecsv(identificationNumber, "plan.csv", 2, 2)[0];
            // Columns 1–4 of the second plan row hold the method, azimuth, longitude and latitude.
            howToMake = plan[1];
            azimuth = int.Parse(plan[2]);
            longitude = double.Parse(plan[3]);
            latitude = double.Parse(plan[4]);
            ReadMesh(Application.StartupPath + "/plan/" + identificationNumber + "/elevtop.csv");
        }

        //1行がy、列がxの地盤高を読む
        void ReadMesh(string filepath)
        {
            string[] lines = File.ReadAllLines(filepath);
            for (int y = 0; y < 100; y++)
            {
                // Only the first 100 lines and the first 100 values per line are read, and fewer
                // of either throws.
                string[] values = lines[y].Split(',');
                for (int x = 0; x < 100; x++)
                {
                    mesh[x, y] = float.Parse(values[x]);
                }
            }
        }

        //計画のフォルダにelevtop.csvとtempmaxincline.csv（FileSave.MakeFile_maxinclinecsvが読む）を作成する
        public void MakeFile(string identificationNumber)
        {
            string path = Application.StartupPath + "/plan/" + identificationNumber;
            using (StreamWriter swriter = new StreamWriter(path + "/elevtop.csv", false))
            {
                for (int y = 0; y < 100; y++)
                {
                    swriter.WriteLine(string.Join(",", Enumerable.Range(0, 100).Select(x => mesh[x, y])));
                }
            }
            using (StreamWriter swriter = new StreamWriter(path + "/tempmaxincline.csv", false))
            {
                if (howToMake == "平坦")
                {
                    swriter.WriteLine(-1);
                    // A flat stand gets a single −1 line instead of the profile, and leaving the
                    // using block still closes the file.
                    return;
                }
                //林分中心(50,50)から各方位k[度]の区画の端までの距離と、そこの中心との高低差
                for (int k = 0; k < 360; k++)
                {
                    double rad = k * Math.PI / 180;
                    // Dividing by the larger of |cos| and |sin| reaches the square's edge: 50 m at
                    // 0° and 50/0.707 ≈ 70.7 m at 45°.
                    double distance = 50 / Math.Max(Math.Abs(Math.Cos(rad)), Math.Abs(Math.Sin(rad)));
                    // At 0° the edge lands at 100, which the clamp pulls back to the last cell,
                    // 99.
                    int x = Math.Max(0, Math.Min(99, (int)Math.Round(50 + Math.Cos(rad) * distance, 6)));//丸めで真南などを49にしない
                    int y = Math.Max(0, Math.Min(99, (int)Math.Round(50 + Math.Sin(rad) * distance, 6)));
                    swriter.WriteLine(k + "," + distance + "," + (mesh[x, y] - mesh[50, 50]));
                }
            }
        }
    }
}
