/*
 * Reads comma-separated text files under the plan folder beside the application executable into
 * lists of rows, with each row a list of field strings. The two LoadFilecsv overloads read a file
 * in the subfolder named by the identification number, starting at a chosen 1-based line. One runs
 * to the end of the file and the other stops after a given line. The other two methods read
 * plan/plan_names.csv, one dropping its first line and one keeping it. Every method builds its
 * path into the shared filePath field and opens the file as UTF-8; on any exception it shows the
 * message in a message box and returns the rows collected before the failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class FileLoad
    {
        /// <summary>
        /// Holds the path of the latest load only; each method overwrites it before opening, so it
        /// carries nothing from one call to the next.
        /// </summary>
        String filePath;

        public FileLoad()
        {
        }

        //FileLoad.LoadFilecsv
        //csvを読み込むメソッド
        /*  
        識別番号(文字列)
        ファイルの名前(文字列)　拡張子は.csvを指定する
        読み込みを開始する行(記入されている行の行数に合わせる)
        を引数で指定するとそのデータをsrt2として返す
        */
        public List<List<string>> LoadFilecsv(string identificationnumber, string filename, int startrow)
        {
            List<List<string>> srt2 = new List<List<string>>();

            filePath = Application.StartupPath + "/plan/" + identificationnumber + "/" + filename;
            // Any exception, such as a missing folder or file, is caught below, so the caller gets
            // back the rows read so far (possibly none) and cannot tell a failure from a short
            // file by the return value alone.
            try
            {
                using (StreamReader sr = new StreamReader(@filePath, Encoding.GetEncoding("utf-8")))
                {
                    //startrowで指定した行まで読み飛ばす
                    for (int i = 0; i < (startrow - 1); i++)
                    {
                        // startrow counts from 1: startrow 1 skips nothing and startrow 3 skips
                        // the first two lines. Past the end of the file ReadLine returns null, so
                        // a startrow beyond the last line leaves the while loop with nothing to
                        // read and gives an empty result.
                        sr.ReadLine();
                    }
                    while (sr.EndOfStream == false)
                    {
                        List<string> srt1 = new List<string>();
                        // カンマで分けて配列に格納する
                        string line = sr.ReadLine();
                        // Plain split with no quote handling: "a,,b" gives three fields with an
                        // empty middle one, a trailing comma adds an empty last field, and an
                        // empty line yields one empty string.
                        string[] values = line.Split(',');
                        for (int j = 0; j < values.Length; j++)
                        {
                            srt1.Add(values[j]);
                        }
                        srt2.Add(srt1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return srt2;
        }


        //FileLoad.LoadFilecsv
        //csvを読み込むメソッド
        /*  
        識別番号(文字列)
        ファイルの名前(文字列)　拡張子は.csvを指定する
        読み込みを開始する行(記入されている行の行数に合わせる)
        読み込み終了する行
        を引数で指定するとそのデータをsrt2として返す
        */
        public List<List<string>> LoadFilecsv(string identificationnumber, string filename, int startrow, int endrow)
        {
            List<List<string>> srt2 = new List<List<string>>();
            filePath = Application.StartupPath + "/plan/" + identificationnumber + "/" + filename;

            try
            {
                using (StreamReader sr = new StreamReader(@filePath, Encoding.GetEncoding("utf-8")))
                {
                    //startrowで指定した行まで読み飛ばす
                    for (int i = 0; i < (startrow - 1); i++)
                    {
                        sr.ReadLine();
                    }
                    for (int i = 0; i < (endrow - startrow + 1); i++)
                    {
                        List<string> srt1 = new List<string>();
                        // カンマで分けて配列に格納する
                        string line = sr.ReadLine();
                        string[] values = line.Split(',');
                        for (int j = 0; j < values.Length; j++)
                        {
                            srt1.Add(values[j]);
                        }
                        srt2.Add(srt1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return srt2;
        }

        //FileLoad.Loadplan_namecsv
        //plan_namesのcsvを読み込むメソッド
        public List<List<string>> Loadplan_namecsv()
        {
            List<List<string>> srt = new List<List<string>>();
            filePath = Application.StartupPath + "/plan/plan_names.csv";

            try
            {
                using (StreamReader sr = new StreamReader(@filePath, Encoding.GetEncoding("utf-8")))
                {
                    //一行目はコメントである
                    sr.ReadLine();
                    // The first line was consumed just above, so row 0 of the result is the file's
                    // second line.
                    while (sr.EndOfStream == false)
                    {
                        List<string> srt2 = new List<string>();
                        // カンマで分けて配列に格納する
                        string line = sr.ReadLine();
                        string[] values = line.Split(',');
                        for (int j = 0; j < values.Length; j++)
                        {
                            srt2.Add(values[j]);
                        }
                        srt.Add(srt2);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return srt;
        }
        //LoadWithHeaderplan_namecsv
        //コメントがないplan_name.csvを読み込む
        public List<List<string>> LoadWithHeaderplan_namecsv()
        {
            List<List<string>> srt = new List<List<string>>();
            filePath = Application.StartupPath + "/plan/plan_names.csv";

            try
            {
                using (StreamReader sr = new StreamReader(@filePath, Encoding.GetEncoding("utf-8")))
                {
                    // No line is skipped here, so unlike Loadplan_namecsv the file's first line
                    // becomes row 0 of the result.
                    while (sr.EndOfStream == false)
                    {
                        List<string> srt2 = new List<string>();
                        // カンマで分けて配列に格納する
                        string line = sr.ReadLine();
                        string[] values = line.Split(',');
                        for (int j = 0; j < values.Length; j++)
                        {
                            srt2.Add(values[j]);
                        }
                        srt.Add(srt2);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return srt;
        }
    }
}
