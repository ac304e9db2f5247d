/*
 * Registers a simulation plan on disk. The constructor takes the next identification number from
 * the plan list and builds that plan's folder tree. The Add methods then write the plan's label
 * row into plan_names.csv. Each CSV method reloads the file through FileLoad and checks its last
 * row. If that row already carries this plan's number, the whole file is rewritten with the row
 * changed (or dropped, for removal); otherwise a new row is appended. RemoveFolder and
 * Removeplannamescsv are separate calls that undo the folder and the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class PlanNamesFolderControler
    {
        /// <summary>
        /// Formatted with "0###", so the digits right of the leading zero are always shown: a last
        /// id of 12 becomes 13 and is stored as "0013".
        /// </summary>
        public string identificationNumber;
        public string identificationNumberParent;
        public string planName;

        public PlanNamesFolderControler(string identificationnumberparent, string planname)
        {
            FileLoad fileload = new FileLoad();
            List<List<string>> identificationNumber_folder = fileload.Loadplan_namecsv();
            // Parses the first column of the last loaded row and adds one; an empty list or a
            // non-numeric first column makes this throw.
            int id = int.Parse(identificationNumber_folder[identificationNumber_folder.Count-1][0])+1;//更新する直前に読み込む
            this.identificationNumber = id.ToString("0###");//識別番号設定
            this.identificationNumberParent = identificationnumberparent;//親識別番号設定
            this.planName = planname;//作業名称設定　ファイル名

            // Building an instance therefore already has a side effect on disk.
            this.MakeFolder();//フォルダ作ります

        }

        public void MakeFolder()//フォルダの作成
        {
            // DirectoryInfo.Create makes any missing parent directories and does nothing for ones
            // that already exist.
            string path = Application.StartupPath + "/plan/" + identificationNumber;
            System.IO.DirectoryInfo di = new DirectoryInfo(path);
            System.IO.DirectoryInfo di_hem_sys_csv = new DirectoryInfo(path + "/hem_sys/csv");
            System.IO.DirectoryInfo di_hem_sys_png = new DirectoryInfo(path + "/hem_sys/png");
            System.IO.DirectoryInfo di_hem_manu_csv = new DirectoryInfo(path + "/hem_manu/csv");
            System.IO.DirectoryInfo di_hem_manu_png = new DirectoryInfo(path + "/hem_manu/png");
            System.IO.DirectoryInfo di_ppfd_sys_csv = new DirectoryInfo(path + "/ppfd_sys/csv");
            System.IO.DirectoryInfo di_ppfd_sys_png = new DirectoryInfo(path + "/ppfd_sys/png");
            System.IO.DirectoryInfo di_ppfd_sys_png_3d = new DirectoryInfo(path + "/ppfd_sys/png/3d");
            System.IO.DirectoryInfo di_ppfd_sys_png_2d = new DirectoryInfo(path + "/ppfd_sys/png/2d");
            System.IO.DirectoryInfo di_ppfd_manu = new DirectoryInfo(path + "/ppfd_manu");

            di.Create();
            di_hem_sys_csv.Create();
            di_hem_sys_png.Create();
            di_hem_manu_csv.Create();
            di_hem_manu_png.Create();
            di_ppfd_sys_csv.Create();
            di_ppfd_sys_png.Create();
            di_ppfd_sys_png_3d.Create();
            di_ppfd_sys_png_2d.Create();
            di_ppfd_manu.Create();
        }

        public void RemoveFolder()//不必要フォルダの削除
        {

            // Recursive delete removes every file and subfolder of this plan; it throws if the
            // folder is not there.
            System.IO.Directory.Delete(Application.StartupPath + "/plan/" + identificationNumber, true);
        }

        public void Addplannamescsv(DataBaseSelecter databaseselecter)
        {
            // Cutting at the first underscore keeps the suffix added below from piling up on
            // repeated saves: "Stand_5年後" goes back to "Stand". This changes the planName field
            // itself.
            if (this.planName.Contains('_'))//名称にアンダーバーがあったとき
            {
                int p = this.planName.IndexOf('_');//最初のアンダーバーの位置
                this.planName = planName.Substring(0, p);//アンダーバー以降を名称から排除する
            }


            FileLoad fileload = new FileLoad();
            List<List<string>> plan_names = fileload.LoadWithHeaderplan_namecsv();
            string path = Application.StartupPath + "/plan/" + "/plan_names.csv";
            // The last row decides the mode: a matching id means this plan was already saved, so
            // its label is replaced rather than added again.
            if (plan_names[plan_names.Count - 1][0] == identificationNumber)//上書き
            {
                // With planName "Stand" and passedYearTotal 5, the label becomes "Stand_5年後".
                plan_names[plan_names.Count - 1][2] = this.planName + "_" + databaseselecter.passedYearTotal.ToString() + "年後";
                // Overwrite mode (append false) rewrites every loaded row, so rows other than the
                // last are kept unchanged.
                using (StreamWriter sw = new StreamWriter(path, false, Encoding.GetEncoding("utf-8")))
                {
                    foreach (List<string> list in plan_names)
                    {
                        sw.WriteLine(list[0] + "," + list[1] + ","  + list[2]);
                    }
                }
            }
            else//追加
            {
                plan_names.Add(new List<string> { this.identificationNumber, this.identificationNumberParent, this.planName + "_" + databaseselecter.passedYearTotal.ToString() + "年後" });
                // Append mode writes only the new row, which is the one just added at the end of
                // the list.
                using (StreamWriter sw = new StreamWriter(path, true, Encoding.GetEncoding("utf-8")))
                {
                    sw.WriteLine(plan_names[plan_names.Count - 1][0] + "," + plan_names[plan_names.Count - 1][1] + "," + plan_names[plan_names.Count - 1][2]);//識別番号が最後にきてるやつから名前とったくる
                }
            }

        }

        public void Removeplannamescsv()
        {
            FileLoad fileload = new FileLoad();
            List<List<string>> plan_names = fileload.LoadWithHeaderplan_namecsv();
            string path = Application.StartupPath + "/plan/" + "/plan_names.csv";
            // Only the newest row can be removed; if it belongs to another plan, the file is left
            // untouched.
            if (plan_names[plan_names.Count - 1][0] == identificationNumber)
            {
                using (StreamWriter sw = new StreamWriter(path, false, Encoding.GetEncoding("utf-8")))
                {
                    for (int i = 0; i < plan_names.Count - 1; i++)//一番最新の分を書き込まないで上書きをする（除外する）
                    {
                        sw.WriteLine(plan_names[i][0]+","+plan_names[i][1]+","+plan_names[i][2]);
                    }
                }
            }


        }

        /// <summary>
        /// Same update-or-append flow as Addplannamescsv, but the label also carries the thinning
        /// rate and type.
        /// </summary>
        public void AddplannamesCSV(string thinningtype, string thinningratediameter,DataBaseSelecter dbselecter)//間伐の種類と間伐率を名称に付けて保存
        {
            if (this.planName.Contains('_'))//名称にアンダーバーがあったとき
            {
                int p = this.planName.IndexOf('_');//最初のアンダーバーの位置
                this.planName = planName.Substring(0, p);//アンダーバー以降を名称から排除する
            }

            FileLoad fileload = new FileLoad();
            List<List<string>> plan_names = fileload.LoadWithHeaderplan_namecsv();
            string path = Application.StartupPath + "/plan/" + "/plan_names.csv";
            if (plan_names[plan_names.Count - 1][0] == identificationNumber)
            {
                // Picks how many characters of the rate to keep. "3.25" keeps "3.2", while "25.5"
                // keeps "25". With planName "Stand" and 10 years, "3.25" gives "Stand_3.2%" +
                // thinningtype + "10年後". A rate shorter than two characters makes Substring throw,
                // as does a rate with a dot in the second position but fewer than three
                // characters.
                if ((thinningratediameter.Substring(1, 1) == "."))//上書き、.が1つ含まれている(小数点第一まで出てたら)
                {
                    plan_names[plan_names.Count - 1][2] = this.planName + "_" +thinningratediameter.Substring(0, 3)+"%"+thinningtype + dbselecter.passedYearTotal.ToString() + "年後";
                }
                else//上書き、.が含まれていない(小数点第一まで出てなかったら)
                {
                    plan_names[plan_names.Count - 1][2] = this.planName + "_" + thinningratediameter.Substring(0, 2) +"%"+ thinningtype + dbselecter.passedYearTotal.ToString() + "年後";
                }

                using (StreamWriter sw = new StreamWriter(path, false, Encoding.GetEncoding("utf-8")))
                {
                    foreach (List<string> list in plan_names)
                    {
                        sw.WriteLine(list[0] + "," + list[1] + "," + list[2]);
                    }
                }
            }
            else
            {
                // Same rate truncation as above, applied to the newly added row.
                if ((thinningratediameter.Substring(1, 1) == "."))//追加、.が1つ含まれている(小数点第一まで出てたら)
                {
                    plan_names.Add(new List<string> { this.identificationNumber, this.identificationNumberParent, this.planName +"_"+ thinningratediameter.Substring(0, 3) + "%" + thinningtype + dbselecter.passedYearTotal.ToString() + "年後" });
                }
                else//追加、.が含まれていない(小数点第一まで出てなかったら)
                {
                    plan_names.Add(new List<string> { this.identificationNumber, this.identificationNumberParent,this.planName + "_" + thinningratediameter.Substring(0, 2) + "%" + thinningtype + dbselecter.passedYearTotal.ToString() + "年後" });
                }

                // Only the row just added at the end of the list is appended to the file.
                using (StreamWriter sw = new StreamWriter(path, true, Encoding.GetEncoding("utf-8")))
                {
                    sw.WriteLine(plan_names[plan_names.Count - 1][0] + "," + plan_names[plan_names.Count - 1][1] + "," + plan_names[plan_names.Count-1][2]);
                }

            }
        }
    }
}
