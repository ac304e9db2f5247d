/*
 * Builds simulated hemispherical views of a stand from viewpoints on a 100 by 100 terrain grid,
 * saving each as a PNG fisheye drawing and a CSV of per-direction values. The constructor does all
 * the work: it loads per-azimuth incline limits, trunk and leaf-density data and the terrain mesh,
 * then fills two 360 by 90 arrays for each viewpoint and camera height, indexed by azimuth and
 * elevation degree. The passes run in a fixed order, soil2, soil1, stem2 and then kage2, each
 * overwriting cells with negative markers. kage2 computes canopy transmittance only in cells that
 * are still 0 or -66. shadow2 is drawn to the PNG and shadow is written to the CSV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using System.Drawing.Imaging;
namespace CanopyDesignSimulationVer2
{
    class HemiphotoCalc
    {
        /// <summary>
        /// Camera height text used in systematic-mode folder names: height 5 gives "050000" and
        /// height 12 gives "120000".
        /// </summary>
        string zf;//表示高さ
        double wall;//壁高
        int[,] shadow;//投影面積ポイントvox[方位角,高度角]
        int[,] shadow2;//クワドラプル方式、視界の達観図データ[方位角,高度角]
        /// <summary>
        /// Maximum terrain elevation angle per azimuth, in degrees, filled by soil1 and recreated
        /// for each viewpoint.
        /// </summary>
        float[] vtt;
        FileIn FileInObj;
        ElevTop elevtop;
        /// <summary>
        /// Limit per azimuth in whole degrees, read from maxincline.csv; soil2 marks the elevations
        /// below it as -66.
        /// </summary>
        int[] maxincline;
        /// <summary>
        /// Runs the whole computation synchronously and checks cancellation once per viewpoint or
        /// height. After cleanup and a message posted to the UI thread,
        /// ThrowIfCancellationRequested ends the constructor with OperationCanceledException.
        /// Progress bar updates are posted through context, so pb is only touched on the UI thread.
        /// </summary>
        public HemiphotoCalc(string viewType, int viewHeight, string Name, string manuX,
            string manuY, ToolStripProgressBar pb, SynchronizationContext context, CancellationTokenSource tokenSource_)
        {
            //最大傾斜角の読み込み
            maxincline = new int[360];
            FileLoad load = new FileLoad();
            List<List<string>> data = load.LoadFilecsv(Name, "maxincline.csv", 2);
            // Only the first column of the first 360 rows is used, one integer per azimuth degree.
            for (int i = 0; i < 360; i++)
            {
                maxincline[i] = int.Parse(data[i][0]);
            }
            FileInObj = new FileIn(Name);//葉のxyz座標、葉の半仮、幹の半径
            elevtop = new ElevTop(Name);//土地標高のメッシュ
                                        //壁高：幹の平均高さの80％
            wall = FileInObj.h.Average() * 0.8;

            // Any viewType other than this exact string takes the manual branch; viewType is then
            // reused to hold the output subfolder name.
            if (viewType == "システマティック")
            {
                viewType = @"/hem_sys/";
                //mesh作り
                for (int xf = 20; xf <= 80; xf = xf + 5)
                {
                    // xf and yf each take 13 values, 20 to 80 in steps of 5, which gives 169
                    // viewpoints per height; the cancellation cleanup below treats 169 as the file
                    // count of a finished height folder.
                    for (int yf = 20; yf <= 80; yf = yf + 5)
                    {
                        //処理の中断
                        //最後まで処理が終わらなかったら、中途生成されたディレクトリ・ファイルは削除する
                        if (tokenSource_.IsCancellationRequested)
                        {
                            // On cancellation, each csv subfolder (one per camera height) holding
                            // fewer than 169 files is treated as unfinished and removed, together
                            // with the png folder at the same list index.
                            List<string> filePath_csv = new List<string>(Directory.GetDirectories(Application.StartupPath + @"/plan/" + Name + @"/hem_sys/csv/", "*", SearchOption.AllDirectories));//システマティック　csvファイルが入っているディレクトリのpath
                            List<string> filePath_png = new List<string>(Directory.GetDirectories(Application.StartupPath + @"/plan/" + Name + @"/hem_sys/png/", "*", SearchOption.AllDirectories));//システマティック　pngファイルが入っているディレクトリのpath
                            for (int i = 0; i < filePath_csv.Count; i++)//システマティック　各csvディレクトリのpath
                            {
                                //ディレクトリに含まれるファイルを全て取得
                                var p = new List<string>(Directory.GetFiles(filePath_csv[i], "*", SearchOption.AllDirectories));
                                //最後まで処理が完了していなかったら、ディレクトリンファイルを削除する
                                if (p.Count != 169)
                                {
                                    Directory.Delete(filePath_csv[i], true);
                                    Directory.Delete(filePath_png[i], true);
                                }
                            }

                            //キャンセルしましたメッセージの表示
                            context.Post((state) =>
                            {
                                MessageBox.Show("処理をキャンセルしました", "通知", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }, null);
                        }
                        // Throws OperationCanceledException after the cleanup above, so nothing
                        // after this point runs for a cancelled job.
                        var ct = tokenSource_.Token;
                        ct.ThrowIfCancellationRequested();

                        //標高[m]＋カメラの高さ
                        float viewZ = elevtop.mesh[xf, yf] + viewHeight;
                        // The arrays are recreated for each viewpoint so markers from the previous
                        // point do not carry over; every cell starts at 0, which kage2 treats as
                        // open sky.
                        shadow = new int[360, 90];
                        shadow2 = new int[360, 90];
                        vtt = new float[360];

                        // The order matters: soil1 overwrites soil2's -66 with -99, stem2
                        // overwrites with -33, and kage2 then skips every cell that is not 0 or
                        // -66.
                        soil2(xf, yf, viewZ);//視界をヒマワリ状に分割した領域（地面）（shadow配列格納）
                        soil1(xf, yf, viewZ);//最大見通し距離（視界）（地面：shadow、vttに最大仰角をラジアン変えて格納）
                        stem2(xf, yf, viewZ);//視界１（幹：shadow）

                        kage2(xf, yf, viewZ);//視界１,２,３

                        // Example: xf 25 and yf 40 give "250000400000", which matches the CSV name
                        // sys_250000400000.csv written below.
                        string viewpoint = xf.ToString() + "0000" + yf.ToString() + "0000";
                        if (viewHeight < 10)
                        { zf = "0" + viewHeight + "0000"; }
                        else { zf = viewHeight + "0000"; }

                        MakeFilemeshpng(shadow2, Name, zf, viewpoint, viewType);//shadow2（地面＋幹＋林冠１）格納「hem_sys」の中
                        MakeFileShadowcsv(shadow, xf, yf, zf, viewType, viewType, Name, (int)viewZ);//（shadow）格納「hem_sys」の中
                        // One step per viewpoint, so a full systematic run advances the bar by
                        // 169.
                        context.Post((state) => { pb.Value = pb.Value + 1; }, null);
                    }
                }
            }
            else
            {
                viewType = @"/hem_manu/";
                // Expects manuX and manuY as two integer digits, one separator and then four
                // digits: "12.3456" and "45.6789" give "123456456789". The CSV writer splits the
                // string back at the same positions.
                string viewpoint = manuX.Substring(0, 2)
                    + manuX.Substring(3, 4) + manuY.Substring(0, 2) + manuY.Substring(3, 4);
                // Camera heights of 1 to 20 above ground, with one PNG and one CSV per height.
                for (int view = 1; view <= 20; view++)
                {
                    //処理の中断
                    //最後まで処理が終わらなかったら、中途生成されたディレクトリ・ファイルは削除する
                    if (tokenSource_.IsCancellationRequested)
                    {
                        // Cancellation here removes the whole png and csv folder of this
                        // viewpoint, so a partly computed set of heights is not left behind.
                        string filePath_png = Application.StartupPath + @"/plan/" + Name + viewType + @"/png/" + viewpoint;
                        string filePath_csv = Application.StartupPath + @"/plan/" + Name + viewType + @"/csv/" + viewpoint;
                        if (Directory.Exists(filePath_png))
                        {
                            Directory.Delete(filePath_png, true);
                            Directory.Delete(filePath_csv, true);
                        }
                        //キャンセルしましたメッセージの表示
                        context.Post((state) =>
                        {
                            MessageBox.Show("処理をキャンセルしました", "通知", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }, null);
                    }
                    var ct = tokenSource_.Token;
                    ct.ThrowIfCancellationRequested();

                    // Ground height comes from the mesh cell at the integer parts of manuX and
                    // manuY, while the passes below use the full fractional coordinates. This
                    // local zf is a height in metres and hides the string field of the same name.
                    float zf = elevtop.mesh[int.Parse(manuX.Substring(0, 2)), int.Parse(manuY.Substring(0, 2))] + view;
                    shadow = new int[360, 90];
                    shadow2 = new int[360, 90];
                    vtt = new float[360];
                    soil2(float.Parse(manuX), float.Parse(manuY), zf);//視界をヒマワリ状に分割した領域（地面）（shadow配列格納）
                    soil1(float.Parse(manuX), float.Parse(manuY), zf);//最大見通し距離（視界）（地面：shadow、vttに最大仰角をラジアン変えて格納）
                    stem2(float.Parse(manuX), float.Parse(manuY), zf);//視界１（幹：shadow）
                    kage2(float.Parse(manuX), float.Parse(manuY), zf);//視界１,２,３
                    string zff;
                    // 0 + view.ToString() concatenates, so view 5 gives "05" and every height name
                    // has two digits.
                    if (view < 10) { zff = 0 + view.ToString(); } else { zff = view.ToString(); }
                    MakeFilemeshpng(shadow2, Name, zff, viewpoint, viewType);//地面＋幹＋林冠１格納「manu」のなか
                    // xf and yf receive view here; the manual branch of MakeFileShadowcsv reads
                    // the coordinates back from viewpoint instead.
                    MakeFileShadowcsv(shadow, view, view, zff, viewType, viewpoint, Name, (int)zf);//格納「manu」のなか
                                                                                                   //プログレスバーの値更新
                    context.Post((state) => { pb.Value = pb.Value + 1; }, null);
                }
            }

            // Drops the reference to the loaded trunk and leaf data once all viewpoints are done.
            FileInObj = null;
        }

        //pngファイル作成
        void MakeFilemeshpng(int[,] shadow2, string identificationNumber, string viewHeight, string viewPoint, string viewType)
        {
            // Draws a polar fisheye centred at (250, 250). The horizon (h 0) lies at radius 178 to
            // 180 px and the zenith (h 89) at 0 to 2 px. Each cell is a 2 px radial segment at
            // angle k, with image y pointing down.
            Bitmap bmp = new Bitmap(500, 500);//半球図作成
            Graphics g = Graphics.FromImage(bmp);//描画先とするImageオブジェクトを作る

            for (int k = 0; k < 360; k++)
            {
                for (int h = 0; h < 90; h++)
                {
                    float rad2 = (float)DTR(k);
                    // Example: h 0 gives j1 89 and j2 90, so radii 178 and 180; h 89 gives radii 0
                    // and 2.
                    int j1 = 90 - h - 1;//+90
                    int j2 = (90 - h);//+90

                    // Colors returns a new Pen on each call, and the using block disposes it after
                    // its one segment.
                    using (Pen pen = Colors(shadow2[k, h]))
                        g.DrawLine(pen,
                            (float)(2 * j1 * Math.Cos(rad2) + 500 / 2),
                            (float)(2 * j1 * Math.Sin(rad2) + 500 / 2),
                            (float)(2 * j2 * Math.Cos(rad2) + 500 / 2),
                            (float)(2 * j2 * Math.Sin(rad2) + 500 / 2));
                }
            }
            g.Dispose();//Graphicsオブジェクトを破棄する

            // Systematic images are grouped by camera height, with the viewpoint as the file name;
            // manual images are grouped by viewpoint, with the height as the file name.
            if (viewType == @"/hem_sys/")
            {
                string filePath = Application.StartupPath + @"/plan/" + identificationNumber + viewType + @"/png/" + viewHeight;
                if (!Directory.Exists(filePath))
                {
                    DirectoryInfo di = new DirectoryInfo(filePath);
                    di.Create();
                }
                bmp.Save(filePath + @"/" + viewPoint + ".png", ImageFormat.Png);//半球図ファイル作成
                bmp.Dispose();
            }
            else
            {
                string filePath = Application.StartupPath + @"/plan/" + identificationNumber + viewType + @"/png/" + viewPoint;
                if (!Directory.Exists(filePath))
                {
                    DirectoryInfo di = new DirectoryInfo(filePath);
                    di.Create();
                }
                bmp.Save(filePath + @"/" + viewHeight + ".png", ImageFormat.Png);//半球図ファイル作成
                bmp.Dispose();
            }

        }//メッシュのpngファイル作成し保存

        //shadow配列をcsvにして出力
        void MakeFileShadowcsv(int[,] shadow, int xf, int yf, string viewHeight, string viewType, string viewPoint, string Name, int hyoukou)
        {
            // Writes a UTF-8 CSV: a header row, one row of x, y and elevation, a second header
            // row, then 32400 rows of azimuth, elevation and value, with azimuth in the outer loop
            // and elevation in the inner loop. hyoukou arrives truncated by the (int) cast in the
            // caller.
            if (viewType == @"/hem_sys/")
            {
                string folderPath = Application.StartupPath + @"/plan/" + Name + viewType + @"csv/" + viewHeight;
                if (!Directory.Exists(folderPath))
                {
                    DirectoryInfo di = new DirectoryInfo(folderPath);
                    di.Create();
                }
                // The file name is rebuilt from xf and yf the same way as in the constructor, e.g.
                // sys_250000400000.csv.
                using (StreamWriter sw = new StreamWriter(folderPath + "/sys_" + xf + "0000" + yf + "0000.csv", false, Encoding.GetEncoding("utf-8")))
                {
                    sw.Write("撮影点のx座標[m]");
                    sw.Write(",");
                    sw.Write("撮影点のy座標[m]");
                    sw.Write(",");
                    sw.Write("撮影点の標高[m]");
                    sw.Write("\n");
                    sw.Write(xf);
                    sw.Write(",");
                    sw.Write(yf);
                    sw.Write(",");
                    sw.Write(hyoukou);
                    sw.Write("\n");
                    sw.Write("撮影点から見た水平方向[度]");
                    sw.Write(",");
                    sw.Write("撮影点から見た垂直方向[度]");
                    sw.Write(",");
                    sw.Write("半直線上の総葉面積密度");
                    sw.Write("\n");
                    for (int k = 0; k < 360; k++)
                    {
                        for (int h = 0; h < 90; h++)
                        {
                            sw.Write(k);
                            sw.Write(",");
                            sw.Write(h);
                            sw.Write(",");
                            sw.Write(shadow[k, h]);
                            sw.Write("\n");
                        }
                    }

                }
            }
            else//manu
            {
                string folderPath = Application.StartupPath + @"/plan/" + Name + viewType + @"csv/" + viewPoint;
                if (!Directory.Exists(folderPath))
                {
                    DirectoryInfo di = new DirectoryInfo(folderPath);
                    di.Create();
                }

                using (StreamWriter sw = new StreamWriter(folderPath + @"/manu_" + viewHeight + ".csv", false, Encoding.GetEncoding("utf-8")))
                {
                    sw.Write("撮影点のx座標[m]");
                    sw.Write(",");
                    sw.Write("撮影点のy座標[m]");
                    sw.Write(",");
                    sw.Write("撮影点の標高[m]");
                    sw.Write("\n");
                    // Puts the decimal point back: "123456456789" gives 12.3456 and 45.6789.
                    sw.Write(viewPoint.Substring(0, 2) + '.' + viewPoint.Substring(2, 4));
                    sw.Write(",");
                    sw.Write(viewPoint.Substring(6, 2) + '.' + viewPoint.Substring(8, 4));
                    sw.Write(",");
                    sw.Write(hyoukou);
                    sw.Write("\n");
                    sw.Write("撮影点から見た水平方向[度]");
                    sw.Write(",");
                    sw.Write("撮影点から見た垂直方向[度]");
                    sw.Write(",");
                    sw.Write("半直線上の総葉面積密度");
                    sw.Write("\n");
                    for (int k = 0; k < 360; k++)
                    {
                        for (int h = 0; h < 90; h++)
                        {
                            sw.Write(k);
                            sw.Write(",");
                            sw.Write(h);
                            sw.Write(",");
                            sw.Write(shadow[k, h]);
                            sw.Write("\n");
                        }
                    }

                }

            }

        }

        //描画色の指定
        Pen Colors(int shadowValue)
        {
            // Maps a cell value to a pen. The fixed markers get fixed colours, 0 to 999 get a
            // green ramp, and everything else, including the 1000 that kage2 stores for a fully
            // clear ray, gets a thin cyan pen.
            Pen p;
            if (shadowValue == 9999) { p = new Pen(Color.Blue, 4); }
            else if (shadowValue == -66) { p = new Pen(Color.FromArgb(194, 210, 130), 3); }//土の色
            else if (shadowValue == -99) { p = new Pen(Color.FromArgb(63, 45, 24), 3); }//茶色　土の中の色
            else if (shadowValue == -33) { p = new Pen(Color.SaddleBrown, 4); }//幹の色
            else if (shadowValue == -5) { p = new Pen(Color.FromArgb(160, 155, 178, 63), 3); }
            else if (0 <= shadowValue && shadowValue < 1000)
            {
                // Ramp example: 0 gives (80, 116, 62) and 999 gives (170, 254, 126), so higher
                // transmittance draws a lighter green; every channel stays within 0 to 255 over
                // this range.
                int r = (int)(0.091 * shadowValue + 80);
                int g = (int)(0.139 * shadowValue + 116);
                int b = (int)(0.065 * shadowValue + 62);
                p = new Pen(Color.FromArgb(r, g, b), 4); //(線の色指定)
            }
            else { p = new Pen(Color.Cyan, 1); }//水色
            return p;
        }

        //土地の描画データ
        //（作成してある視界＋土地の最大視線で）最大傾斜角+1で視線が地面と重なっている分割領域
        //「-66」を登録（shadow＋shadow2）
        void soil2(float xf, float yf, float zf)
        {
            // For each azimuth, fills elevations 0 up to maxincline[k] - 1 with -66 in both
            // arrays; a limit of 0 marks nothing for that azimuth.
            for (int k = 0; k < 360; k++)
            {
                for (int h = 0; h < (int)((maxincline[k])); h++)
                {
                    shadow[k, h] = -66;
                    shadow2[k, h] = -66;
                }

            }

        }
        //土地の描画データ
        //分割した視界に対し、最大どのくらいの距離を見通せるかを求める（360分割）（shadowに－９９を上書き）
        //各分割線上に存在する土地の標高を調べ、最も高い標高をもとに垂直角度を求め、その角度まで地面に-99で土地をを描く
        //各分割線上に存在する土地の標高から最も高い仰角を_vttに格納する
        void soil1(float xf, float yf, float zf)
        {
            float yokosen;//土地の描画線（水平方向）
            float zf2;//視界座標上の土地標高
            int inobject;//土地の中にあるかどうか(0:存在しない、99：存在する)
            double juudo;//分割線上の土地の仰角
            for (int k = 0; k < 360; k++)//視界分割　360方向
            {
                double rade = DTR((float)k);//方位をラジアンに変換
                yokosen = 0;
                vtt[k] = 0;
                inobject = 0;
                juudo = 0;
                //視界１（土）
                while (inobject == 0)//0：存在しない
                {
                    // The march starts at 0.2 m, so yokosen is never zero in the division below;
                    // the loop ends only when the point leaves the 0 to 100 grid.
                    yokosen += (float)0.2;
                    float xt = (float)(xf + Math.Cos(rade) * yokosen);
                    float yt = (float)(yf + Math.Sin(rade) * yokosen);
                    if (0 <= xt && xt < 100 && 0 <= yt && yt < 100)
                    {
                        // Terrain below eye level is clamped to 0 so it never lowers the maximum,
                        // and vtt[k] therefore stays at 0 or above.
                        zf2 = (float)((elevtop.mesh[(int)xt, (int)yt]) - zf);
                        if (zf2 < 0)
                        {
                            zf2 = 0;
                        }
                        // Example: terrain 3 m above the eye at a distance of 10 m gives
                        // atan(0.3), about 16.7 degrees.
                        double vt1 = Math.Atan(zf2 / yokosen);
                        juudo = RTD(vt1);
                        if (vtt[k] < juudo)
                        {
                            vtt[k] = (float)juudo; //分割線の仰角最大値　最大仰角
                        }
                    }
                    else { inobject = 99; }//視界内に領域外が混じる
                }
            }
            //-99を代入（shadow＋shadow2）
            for (int k = 0; k < 360; k++)
            {
                // Rounds vtt[k] to the nearest degree: 16.7 gives floor(17.2) = 17, which marks h
                // 0 to 16 as -99 over soil2's -66.
                for (int h = 0; h < Math.Floor((vtt[k] + 0.5)); h++)
                { shadow[k, h] = -99; shadow2[k, h] = -99; }
            }
        }
        // 複数の幹のxy座標から360方向に視界に占める幹の比を算出
        void stem2(float xf, float yf, float zf)
        {
            // Each trunk runs in parallel and writes -33 into the shared arrays; every writer
            // stores the same value, so overlapping trunks give the same result in any order.
            Parallel.For(0, FileInObj.n.Count, delegate (int i)
            {
                // The added 0.01 keeps the distance above zero, so the atan divisions below stay
                // finite when the viewpoint sits on a trunk.
                float ll = (float)(dist(xf, yf, FileInObj.x[i], FileInObj.y[i]) + 0.01);//すべてに0.01を足す
                float lstem = (float)(FileInObj.h[i] - 1.2);
                // Elevation angles from the eye to the trunk base (z) and the trunk top (z + h). A
                // base below the eye is clamped to 0, and a top at or below the horizon draws
                // nothing.
                float baseAngle = (float)RTD(Math.Atan((FileInObj.z[i] - zf) / ll));
                float topAngle = (float)RTD(Math.Atan((FileInObj.h[i] + FileInObj.z[i] - zf) / ll));
                // Trunk azimuth rounded to a whole degree, in the range 0 to 360.
                float HM = (float)((int)(HODR(xf, yf, FileInObj.x[i], FileInObj.y[i]) + 0.5));//(3)
                if (baseAngle < 0) { baseAngle = 0; }
                if (topAngle > 0)
                {
                    // Each whole elevation degree from the base up to, but not including, the top
                    // is one row of trunk cells.
                    Parallel.For((int)(baseAngle), (int)(topAngle), delegate (int va)
                    {
                        // zv is the height at which this sight line meets the trunk axis.
                        float zv = (float)(Math.Tan(DTR((float)va)) * ll + zf);//(1)
                        // The trunk radius tapers linearly from zero at the top. The ratio reaches
                        // 1 at 1.2 m above the base, and below that height the radius is capped at
                        // the full d / 2 * 0.01.
                        float rw = (float)(FileInObj.d[i] / 2 * 0.01 * (FileInObj.h[i] + FileInObj.z[i] - zv) / lstem);
                        if (rw > FileInObj.d[i] / 2 * 0.01) { rw = (float)(FileInObj.d[i] / 2 * 0.01); }
                        // STEMAG is the angular half-width, in degrees, that the trunk covers at
                        // distance ll.
                        float STEMAG = (float)(RTD((float)Math.Abs(Math.Atan(rw / ll))));
                        float HR;
                        float HL;
                        // HR and HL are the right and left edges in whole degrees, wrapped into 0
                        // to 359. HM 100 with STEMAG 3 gives HR 96 and HL 103, filling 96 to 102.
                        // HM 2 with STEMAG 5 gives HR 356 and HL 7, so the else branch fills 0 to
                        // 6 and 356 to 359.
                        if (HM <= STEMAG) { HR = (float)Math.Floor(360f + HM - STEMAG - 0.5); } else { HR = (int)(HM - STEMAG - 0.5); }//(4)
                        if (HM + STEMAG > 359) { HL = (float)Math.Floor(HM + STEMAG - 360 + 0.5); } else { HL = (int)(HM + STEMAG + 0.5); }//(6)
                        if (HR <= HL)
                        {
                            for (int k = (int)HR; k < (int)HL; k++)
                            {
                                shadow[k, va] = -33;
                                shadow2[k, va] = -33;
                            }
                        }
                        else
                        {
                            for (int k = 0; k < (int)(HL); k++)
                            {
                                shadow[k, va] = -33;
                                shadow2[k, va] = -33;
                            }
                            for (int k = (int)HR; k < 360; k++)
                            {
                                shadow[k, va] = -33;
                                shadow2[k, va] = -33;
                            }
                        }
                    });
                }
            });
        }
        // 林冠の視線透過率3次元差分解析
        //視界2（林冠の密度率）林冠密度を求める
        void kage2(float xt, float yt, float zt)
        {
            // Each azimuth and elevation cell runs in parallel and touches only its own cell. For
            // cells still 0 or -66, a ray is traced from 1.4 m along the sight line in 0.2 m
            // steps. Each step multiplies the transmittance by an exponential factor from the leaf
            // density grid. The ray stops when it enters soil, rises 60 m above ground or leaves
            // the grid.
            Parallel.For(0, 360, delegate (int ha)
            {
                Parallel.For(0, 90, delegate (int va)
                {
                    if (shadow[ha, va] == 0 || shadow[ha, va] == -66)
                    {
                        double k2 = 0;
                        double d1 = 0;
                        double d2 = 0;
                        double d3 = 0;
                        double d4;
                        double c1 = 0;
                        int b3 = 0;
                        double TT = 1;
                        double TT2 = 1;
                        double LA0 = 1.2f;//葉密度解析の開始点を1.2mに設定。
                        double rad = DTR((float)va);//垂直方向　
                        // k2 is derived from the azimuth per quadrant and is used only in del
                        // below; azimuths 90 to 179 give a negative angle.
                        if (ha >= 90 && ha < 180)
                        {
                            k2 = DTR((float)(90f - ha));
                        }
                        else if (ha >= 180 && ha < 270)
                        {
                            k2 = DTR((float)(ha - 180));
                        }
                        else if (ha >= 270 && ha < 360)
                        {
                            k2 = DTR((float)(360 - ha));
                        }
                        else if (ha >= 0 && ha < 90)
                        {
                            k2 = DTR((float)(ha));
                        }//▽△決定
                        double rad2 = DTR((float)ha);//方位
                        while (b3 == 0)
                        {
                            //  原点からxt,ytの解析点までの距離算定
                            LA0 = LA0 + 0.2f;
                            // d2 is the horizontal run, (d3, d4) the plan position and d1 the
                            // absolute height of the ray point; xx and yy index the leaf grid at
                            // five cells per metre.
                            d2 = (float)(LA0 * Math.Cos(rad));//水平距離
                            d3 = (float)(xt + Math.Cos(rad2) * d2);
                            d4 = (float)(yt + Math.Sin(rad2) * d2);
                            d1 = (float)(zt + Math.Sin(rad) * LA0);//zt＋距離：座標で返す
                            int xx = (int)(d3 * 5.0);
                            int yy = (int)(d4 * 5.0);
                            if (0d <= d3 && d3 < 100d && 0d <= d4 && d4 < 100d)//解析をする領域か判定
                            {
                                // c1 is the ray height above the terrain cell plus 0.1; zz below
                                // uses the same five-per-metre scale, so c1 below 60 keeps zz
                                // under 300.
                                c1 = (float)(d1 - elevtop.mesh[(int)d3, (int)d4] + 0.1);
                                if (c1 < 0)//(7)
                                {
                                    // When c1 is below wall, a ray entering soil is marked -5 in
                                    // both results, replacing any partial transmittance.
                                    if (c1 < wall) { TT2 = -5; TT = -5; }
                                    b3 = 1;
                                }
                                else if (c1 < 60)//葉群高さ以下
                                {
                                    int zz = (int)(c1 * 5.0);
                                    double t = 0.97;
                                    // Example: va 0 and ha 0 give k2 0 and del 1, so a density of
                                    // 0.4 becomes a factor of exp(-0.4 * 0.97 / 40), about 0.990
                                    // per step.
                                    double del = (Math.Cos(rad) * Math.Abs((Math.Cos(k2) + Math.Sin(k2))) + Math.Sin(rad));
                                    TT = TT * Math.Exp((-FileInObj.fld[xx, yy, zz] * t / (del * 40)));//(8)
                                    TT2 = TT2 * Math.Exp((-FileInObj.fld[xx, yy, zz] * t / (del * 40)));//c=常数 
                                }
                                else
                                {
                                    b3 = 1;
                                }
                            }
                            else
                            {
                                // Leaving the grid uses the last in-grid c1, or 0 if there was
                                // none. A ray still below wall here sets TT2 to -5, but sets TT
                                // only if it has met no leaves yet, so TT and TT2 can differ only
                                // on this path.
                                if (c1 < wall && TT == 1) { TT = -5; }
                                if (c1 < wall) { TT2 = -5; }
                                b3 = 1;
                            }
                        }
                        // shadow2 gets 1000 for a clear ray, which Colors draws cyan, and keeps
                        // -66 for a clear ray over soil2's marker. Otherwise it stores TT * 1000
                        // rounded (0.85 gives 850), or -5.
                        if (TT == 1 && shadow[ha, va] == 0)//透過率100％or他のそれか含まれない。
                        {
                            shadow2[ha, va] = (int)(TT * 1000f + 0.5);//(9)
                        }
                        else if (TT == 1 && shadow[ha, va] == -66)//-66の上に林冠はない
                        {
                            shadow2[ha, va] = -66;
                        }
                        else if (0 <= TT) { shadow2[ha, va] = (int)(TT * 1000f + 0.5); }
                        else { shadow2[ha, va] = (int)(TT); }
                        // shadow gets TT2 * 1000 rounded, keeps -66 where soil2 marked the cell,
                        // or gets -5 when the ray is blocked; these are the values written to the
                        // CSV.
                        if (0 <= TT2 && shadow[ha, va] != -66) { shadow[ha, va] = (int)(TT2 * 1000f + 0.5); }
                        else if (0 <= TT2 && shadow[ha, va] == -66) { shadow[ha, va] = -66; }
                        else if (0 <= TT2 && shadow[ha, va] == -99) { shadow[ha, va] = -99; }
                        else { shadow[ha, va] = (int)(TT2); }
                    }
                });
            });
        }//TT:低木以外透過率、TT2：低木以外の上書きしない配列
        /// <summary>
        /// Horizontal distance between (a, b) and (c, d).
        /// </summary>
        double dist(double a, double b, double c, double d)
        {
            return Math.Sqrt(Math.Pow(a - c, 2) + Math.Pow(b - d, 2));
        }
        double RTD(double a)//Rad to Degree
        {
            return a * 180d / Math.PI;
        }
        double DTR(double a)
        {
            return a * Math.PI / 180d;
        }
        /// <summary>
        /// Azimuth in degrees from point 1 to point 2, counter-clockwise from +x, in the range 0 to
        /// 360. dx -1 with dy 1 gives 180 - 45 = 135, and dx 1 with dy -1 gives 315. dx 0 gives 90
        /// or 270 depending on the sign of dy.
        /// </summary>
        double HODR(double X1, double Y1, double X2, double Y2)
        {
            double dx = X2 - X1;
            double dy = Y2 - Y1;
            double rad;
            if (dx > 0) { if (dy >= 0) { rad = Math.Atan(dy / dx); } else { rad = 2d * Math.PI - Math.Atan(-dy / dx); } }
            else if (dx < 0) { if (dy >= 0) { rad = Math.PI - Math.Atan(-dy / dx); } else { rad = Math.PI + Math.Atan(dy / dx); } }
            else
            {
                if (dy >= 0) { rad = 0.5 * Math.PI; }
                else { rad = 1.5 * Math.PI; }
            }
            return RTD(rad);
        }
    }
}
