/*
 * Estimates canopy light indices from per-point sky-shadow CSV grids, either for a systematic grid
 * of points or for manually chosen points. The constructor does all the work. For each input file
 * it loads the 360×90 shadow grid into shadow2, then calls Com once per month index 4 through 10.
 * Com steps the sun through the day using taiyouichi1 and taiyouichi, splits clear-sky light into
 * direct and diffuse with DEFFUSE, and attenuates them with SHADOWPART and SHADOWALLF. Com adds to
 * four running sums that the constructor turns into per-file GLI and ISF percentages and then
 * writes to result CSVs. Progress and cancel notices are posted through the given
 * SynchronizationContext.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing.Drawing2D;


namespace CanopyDesignSimulationVer2
{
    /// <summary>
    /// Not thread-shareable: the sums, lists and shadow2 are instance state that every Com call
    /// mutates, so one instance serves exactly one constructor run.
    /// </summary>
    class GLICalc
    {
        /// <summary>
        /// GLI and ISF get one value per processed file, in the same order as files2, and the
        /// writers index them together.
        /// </summary>
        private List<float> GLI = new List<float>();
        private List<float> ISF = new List<float>();
        private List<float> DSF = new List<float>();
        private List<string> files2 = new List<string>();
        /// <summary>
        /// Filled only in the systematic branch, from row 1 column 2 of each file, and written as
        /// the elevation column.
        /// </summary>
        private List<int> hyoukouNow = new List<int>();
        /// <summary>
        /// Month, Time, direct and ppfdddirect are parallel lists that Com appends to once per time
        /// step. They are never cleared between files, so they cover every file in turn.
        /// </summary>
        private List<int> Month = new List<int>();
        private List<string> Time = new List<string>();
        private List<float> direct = new List<float>();
        private List<float> ppfdddirect = new List<float>();
        /// <summary>
        /// Cumulative day count per month, filled in Com. Index 0 is never assigned and stays 0,
        /// which is harmless because Com is only called with indices 4–10.
        /// </summary>
        int[] TDY = new int[12];
        /// <summary>
        /// Reference longitude in degrees; taiyouichi subtracts it from the site longitude to
        /// correct the hour angle.
        /// </summary>
        float mer = 135;
        /// <summary>
        /// Multiplies the hour offset t in taiyouichi to turn hours into the hour-angle term in
        /// radians.
        /// </summary>
        float omega = (float)0.2617994;
        /// <summary>
        /// Indexed [azimuth 0–359, second index 0–89] with values read from each CSV. Only cells
        /// listed in a file are overwritten, so unlisted cells keep the previous file's values.
        /// </summary>
        int[,] shadow2 = new int[360, 90];
        double latitude;
        double longitude;

        /// <summary>
        /// Latitude in radians, written by taiyouichi1 and read by taiyouichi through ref
        /// parameters.
        /// </summary>
        float ido;
        int icounter;
        ElevTop elevtop;
        /// <summary>
        /// Added to every azimuth index, together with the subtraction of elevtop.azimuth, in
        /// SHADOWPART and SHADOWALLF.
        /// </summary>
        int sunAzimuth;
        //SHADOWPARTの乱数　呼び出しごとに作ると同じシードが続くので一つを使う
        Random r = new Random();
        /// <summary>
        /// Runs synchronously and is expected off the UI thread; pb is only touched inside
        /// context.Post. Throws OperationCanceledException when tokenSource_ is cancelled, which
        /// leaves no result CSV written.
        /// </summary>
        public GLICalc(decimal sunazimuth, string viewType, string Name, string selectHeight, ToolStripProgressBar pb, SynchronizationContext context, CancellationTokenSource tokenSource_)
        {
            elevtop = new ElevTop(Name);

            //太陽方位
            sunAzimuth = (int)sunazimuth;

            //緯度経度
            latitude = elevtop.latitude;
            longitude = elevtop.longitude;

            //システマティックなら
            if (viewType == "システマティック")
            {
                // Builds the folder and file key from the height. Example: "5" becomes "050000"
                // and "12" becomes "120000". Longer inputs just get "0000" appended.
                if (selectHeight.Length == 1)
                {
                    selectHeight = "0" + selectHeight + "0000";
                }
                else
                {
                    selectHeight = selectHeight + "0000";
                }


                String resultPath;

                // If this systematic result already exists, the else branch skips all computation.
                resultPath = Application.StartupPath + @"/plan/" + Name + @"/ppfd_sys/csv/sys_" + selectHeight + ".csv";
                if (!(System.IO.File.Exists(resultPath)))
                {
                    List<string> files;
                    int h;
                    int o;
                    //ファイル取得
                    files = new List<string>(System.IO.Directory.GetFiles(
                       Application.StartupPath + @"/plan/" + Name + @"/hem_sys/csv/" + selectHeight, "*", System.IO.SearchOption.AllDirectories));
                    // files2 keeps the bare file names. The writer later cuts coordinates out of
                    // them at fixed positions, so names must be at least 12 characters long.
                    for (h = 0; h < files.Count; h++)
                    {
                        files2.Add(Path.GetFileNameWithoutExtension(files[h]));
                    }

                    //計算する
                    for (o = 0; o < files2.Count; o++)
                    {
                        //キャンセルしてねボタンが押される
                        if (tokenSource_.IsCancellationRequested)
                        {
                            // Only posts the notice. The actual exit is the
                            // ThrowIfCancellationRequested below, which unwinds out of the
                            // constructor.
                            context.Post((state) =>
                            {
                                MessageBox.Show("処理をキャンセルしました", "通知", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }, null);


                        }
                        //キャンセルボタン押されたらここから抜ける
                        var token = tokenSource_.Token;
                        token.ThrowIfCancellationRequested();

                        // The four sums span the seven Com calls for one file, so they must be
                        // zeroed before each file or they would mix points.
                        sumGLIbunbo = 0;
                        sumISFbunbo = 0;
                        sumGLIbunshi = 0;
                        sumISFbunshi = 0;
                        //読み込む
                        icounter = 0;

                        var list = new List<List<string>>();
                        var sr = new StreamReader(files[o], Encoding.GetEncoding("utf-8"));
                        while (!sr.EndOfStream)
                        {
                            var row = new List<string>();
                            var line = sr.ReadLine();
                            var items = line.Split(',');
                            for (int j = 0; j < items.Length; j++)
                            {
                                row.Add(items[j]);
                            }
                            list.Add(row);
                        }
                        sr.Close();
                        // Rows 0–2 are treated as a header block; only this cell of row 1 is used
                        // from it.
                        hyoukouNow.Add(int.Parse(list[1][2]));
                        int g;
                        // Data rows start at index 3. Each row is azimuth, second index and value;
                        // a value outside 0–359 or 0–89 throws IndexOutOfRangeException.
                        for (g = 3; g < list.Count; g++)
                        {
                            shadow2[int.Parse(list[g][0]), int.Parse(list[g][1])] = int.Parse(list[g][2]);
                        }
                        // Month indices 4 to 10 give seven calls, each of which appends 15 hours ×
                        // 12 five-minute steps = 180 entries to the parallel lists.
                        for (h = 4; h < 11; h++)
                        {
                            Com(h); //PPFD計算
                        }
                            // Ratio of summed in-canopy light to summed open-sky light, as a
                            // percentage. Example: sums of 45 000 inside and 150 000 outside give
                            // 30.
                            GLI.Add(sumGLIbunshi / sumGLIbunbo * 100);
                            ISF.Add(sumISFbunshi / sumISFbunbo * 100);

                        // Posted rather than set directly because pb belongs to the UI thread. It
                        // advances once per file.
                        context.Post(state =>
                        {
                            pb.Value++;

                        }, null);
                    }
                    //書き込み
                    using (StreamWriter sw = new StreamWriter(Application.StartupPath + @"/plan/" + Name + @"/ppfd_sys/csv/sys_" + selectHeight + ".csv", false, System.Text.Encoding.GetEncoding("utf-8")))
                    {
                        sw.Write("x座標");
                        sw.Write(",");
                        sw.Write("y座標");
                        sw.Write(",");
                        sw.Write("標高");
                        sw.Write(",");
                        sw.Write("GLI");
                        sw.Write(",");
                        sw.Write("ISF");
                        sw.Write("\n");

                        for (int i = 0; i < files2.Count; i++)
                        {
                            // x is characters 4–5 and y is characters 10–11 of the file name,
                            // copied as text without parsing.
                            sw.Write(files2[i].Substring(4, 2));
                            sw.Write(",");
                            sw.Write(files2[i].Substring(10, 2));
                            sw.Write(",");
                            sw.Write(hyoukouNow[i]);
                            sw.Write(",");
                            sw.Write(GLI[i]);
                            sw.Write(",");
                            sw.Write(ISF[i]);
                            sw.Write("\n");


                        }

                    }
                }
                else
                {
                    
                    context.Post(state =>
                    {
                        // With no files processed, the progress maximum is lowered by a fixed
                        // count instead of stepping Value.
                        pb.Maximum-=169;

                    }, null);

                    return;
                }
            }
            else
            {
                List<string> files;
                int h;
                int o;
                //ファイル取得
                files = new List<string>(Directory.GetFiles(
                   Application.StartupPath + @"/plan/" + Name + @"/hem_manu/csv/" + selectHeight, "*", SearchOption.AllDirectories));
                for (h = 0; h < files.Count; h++)
                {
                    files2.Add(Path.GetFileNameWithoutExtension(files[h]));
                }

                //計算する
                for (o = 0; o < files.Count; o++)
                {
                    //キャンセルしてねボタンが押される
                    if (tokenSource_.IsCancellationRequested)
                    {
                        context.Post((state) =>
                        {
                            MessageBox.Show("処理をキャンセルしました", "通知", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }, null);


                    }
                    //キャンセルボタン押されたらここから抜ける
                    var token = tokenSource_.Token;
                    token.ThrowIfCancellationRequested();

                    sumGLIbunbo = 0;
                    sumISFbunbo = 0;
                    sumGLIbunshi = 0;
                    sumISFbunshi = 0;
                    //読み込む
                    icounter = 0;

                    var list = new List<List<string>>();
                    var sr = new StreamReader(files[o], Encoding.GetEncoding("utf-8"));
                    while (!sr.EndOfStream)
                    {
                        var row = new List<string>();
                        var line = sr.ReadLine();
                        var items = line.Split(',');
                        for (int j = 0; j < items.Length; j++)
                        {
                            row.Add(items[j]);
                        }
                        list.Add(row);
                    }
                    sr.Close();

                    int g;
                    for (g = 3; g < list.Count; g++)
                    {
                        shadow2[int.Parse(list[g][0]), int.Parse(list[g][1])] = int.Parse(list[g][2]);
                    }
                    // icounter is 0 here, so this body runs exactly once: after += 5 the test 5 <=
                    // 1 fails. That gives the same seven Com calls as the systematic branch.
                    for (; icounter <= 1; icounter += 5)
                    {
                        for (h = 4; h < 11; h++)
                        {
                            Com(h); //PPFD計算
                        }

                    }
                    // ISF equals 100 × HS1 for this file, since Com multiplies every diffuse term
                    // by the same HS1 and the factor cancels in the ratio.
                    GLI.Add(sumGLIbunshi / sumGLIbunbo * 100);
                    ISF.Add(sumISFbunshi / sumISFbunbo * 100);

                    context.Post(state =>
                    {
                        pb.Value++;

                    }, null);


                }
                //書き込み

                String resultFolder;
                // Unlike the systematic branch, the manual results are always recomputed and
                // overwritten.
                resultFolder = Application.StartupPath + @"/plan/" + Name + @"/ppfd_manu/" + selectHeight;
                if (!(System.IO.Directory.Exists(resultFolder)))
                {
                    DirectoryInfo MyDir = new DirectoryInfo(resultFolder);
                    MyDir.Create();
                }


                using (StreamWriter sw = new StreamWriter(resultFolder + @"/" + "manu_1.csv", false, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    sw.Write("x座標");
                    sw.Write(",");
                    sw.Write("y座標");
                    sw.Write(",");
                    sw.Write("z座標");
                    sw.Write(",");
                    sw.Write("GLI");
                    sw.Write(",");
                    sw.Write("ISF");
                    sw.Write("\n");

                    for (int i = 0; i < files.Count; i++)
                    {

                        // The point's x and y come from selectHeight, not from the file, so it
                        // must be at least 12 characters. Example: "351234138567…" gives "35.1234"
                        // and "13.8567".
                        sw.Write(selectHeight.Substring(0, 2) + '.' + selectHeight.Substring(2, 4));
                        sw.Write(",");
                        sw.Write(selectHeight.Substring(6, 2) + '.' + selectHeight.Substring(8, 4));
                        sw.Write(",");
                        // The z column is characters 5–6 of each file name.
                        sw.Write(files2[i].Substring(5, 2));
                        sw.Write(",");
                        sw.Write(GLI[i]);
                        sw.Write(",");
                        sw.Write(ISF[i]);
                        sw.Write("\n");


                    }

                }

                //直達光の出力
                using (StreamWriter sw = new StreamWriter(resultFolder + @"/" + "manu_DirectLight.csv", false, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    sw.Write("月");
                    sw.Write(",");
                    sw.Write("時間");
                    sw.Write(",");
                    sw.Write("林外に存在する直達光");
                    sw.Write(",");
                    sw.Write("林内に到達する直達光");
                    sw.Write(",");
                    sw.Write("撮影点高さ[m]");
                    sw.Write("\n");
                    // Each file contributes 7 × 180 = 1260 rows, so b is the 1-based index of the
                    // file a row came from. Rows 0–1259 get 1, and rows 1260–2519 get 2.
                    int b = 0;
                    for (int i = 0; i < Month.Count; i++)
                    {
                        if ((i % 1260) == 0)
                        {
                            b++;
                        }
                        sw.Write(Month[i]);
                        sw.Write(",");
                        sw.Write(Time[i]);
                        sw.Write(",");
                        sw.Write(direct[i]);
                        sw.Write(",");
                        sw.Write(ppfdddirect[i]);
                        sw.Write(",");
                        sw.Write(b);
                        sw.Write("\n");


                    }

                }

            }
        }

        float sumGLIbunbo;
        float sumGLIbunshi;
        float sumISFbunbo;
        float sumISFbunshi;
        /// <summary>
        /// mon picks the day of year via TDY; the day of the month is fixed at 15. Results leave
        /// only through the four sum fields and the appended lists.
        /// </summary>
        void Com(int mon)
        {
            int day = 15;


            int h, m, key;
            float HS1, t, rad, i, j, k;
            float e, diffuseInside;
            float PPFDPar, s;
            float directInside, PPFDdiffuse, PPFDdirect;
            int[] freq = new int[15];
            int[] freq2 = new int[15];
            PPFDPar = 0; PPFDdirect = 0; PPFDdiffuse = 0;

            for (int l = 0; l < 15; l++)
            {
                freq[l] = 0;
                freq2[l] = 0;
            }

            TDY[1] = 31;
            TDY[2] = 59;
            TDY[3] = 90;
            TDY[4] = 120;
            TDY[5] = 151;
            TDY[6] = 181;
            TDY[7] = 212;
            TDY[8] = 243;
            TDY[9] = 273;
            TDY[10] = 304;
            TDY[11] = 334;

            m = 360;
            h = 90;
            // Sky-wide transmittance computed once per call: the full 90 × 360 grid, weighted by
            // the sine of the second index. It scales every diffuse value in this call.
            HS1 = SHADOWALLF(h, m);

            i = 0;
            j = 0;
            k = 0;
            rad = 0;
            ido = 0;

            // Day of year. Example: mon = 4 gives 120 + 15 = 135.
            key = TDY[mon] + day;
            float c, a;
            c = 0;
            a = 0;
            float totalPPFD;
            float totalDiffuse;
            
            totalPPFD = 0;
            totalDiffuse = 0;
            // Covers hour offsets −7 to +7 in five-minute steps, 180 samples in all. The local
            // clock hour is z + 12.
            for (int z = -7; z <= 7; z += 1)
            {
                for (int x = 0; x <= 55; x += 5)
                {
                    // Example: z = −7 and x = 30 give t = −6.5.
                    t = (float)(z + x / 60d);
                    // Depends only on key, so it gives the same equation-of-time and declination
                    // values on every pass.
                    taiyouichi1(ref key, ref i, ref j, ref ido);
                    taiyouichi(ref t, ref k, ref rad, ref i, ref j, ref ido);



                    // k is the solar altitude in radians. It is floored to whole degrees to index
                    // shadow2.
                    h = (int)Math.Floor((double)(k * 180 / Math.PI));
                    // Negating the angle from taiyouichi maps it into 0–359 for SHADOWPART.
                    // Example: −10° becomes 350.
                    int  m2 = (int)(-rad * 180 / Math.PI);//太陽方位の補正はSHADOWPARTが行う
                    if (m2 < 0)
                    {
                        m2 = m2 + 360;
                    }
                    if (m2 >= 360)
                    {
                        m2 = m2 - 360;
                    }
                    // Times with the sun at or below the horizon are evaluated as if it were 1°
                    // high. This keeps sin(h) positive for the 1/sin terms in DEFFUSE and keeps
                    // the index in range.
                    if (h < 1) h = 1;

                    DEFFUSE(ref PPFDPar, ref h, ref PPFDdirect, ref PPFDdiffuse);
                    // Here h is the altitude and m2 the azimuth, matching SHADOWPART's v and h
                    // parameters in that order.
                    s = SHADOWPART(h, m2);
                    PPFDPar = PPFDdirect + PPFDdiffuse;

                    //林内に到達する直達光
                    directInside = PPFDdirect * s;

                    //林内に到達する散乱光
                    diffuseInside = PPFDdiffuse * HS1;
                    //林内の直達光＋散乱光
                    e = directInside + diffuseInside;

                    //correct by light
                    int din = (int)(Math.Floor((double)(e / 100)) + 2);
                    int din2 = (int)(Math.Floor((double)(diffuseInside / 100)) + 2);
                    if (din > 10) din = 10;
                    if (din2 > 10) din2 = 10;
                    if (e < 50) din = 1;
                    if (e < 1) din = 0;
                    if (diffuseInside < 50) din2 = 1;
                    if (diffuseInside < 1) din2 = 0;
                    freq[din]++;
                    freq2[din2]++;

                    // Caps are applied after the frequency bins but before the totals, so only the
                    // GLI sums see the 2500 limit.
                    if (e > 2500) e = 2500;
                    if (PPFDPar > 2500) PPFDPar = 2500;


                    // c and totalPPFD feed the GLI ratio. a and totalDiffuse feed the ISF ratio.
                    // The diffuse terms are added without any cap.
                    totalPPFD = totalPPFD + PPFDPar;
                    c = c + e;
                    totalDiffuse = totalDiffuse + PPFDdiffuse;
                    a = a + diffuseInside;

                    if (z >= -6 && z <= 6)
                    {
                        DSF.Add(s);
                    }
                    // Month holds mon as passed, not the calendar month that key points to.
                    Month.Add(mon);
                    // Example: z = −7 and x = 5 give "5時5分".
                    String stringTime = (z + 12) + "時" + x + "分";
                    Time.Add(stringTime);
                    this.direct.Add(PPFDdirect);
                    this.ppfdddirect.Add(directInside);

                }
            }
           
            // Adds to the values from earlier months rather than replacing them; the constructor
            // zeroes them per file.
            sumGLIbunbo = sumGLIbunbo + totalPPFD;
            sumISFbunbo = sumISFbunbo + totalDiffuse;
            sumGLIbunshi = sumGLIbunshi + c;
            sumISFbunshi = sumISFbunshi + a;
        }

        /// <summary>
        /// Returns Σ(b·sin a1) / Σ sin a1 over a1 &lt; a and B1 &lt; B, where b is the cell value /
        /// 1000 and negative cells count as 0. Row a1 = 0 has weight 0. With a = 0 or B = 0 the
        /// result is 0/0, which is NaN.
        /// </summary>
        float SHADOWALLF(int a, int B)
        {
            int a1, B1;
            float shousuu, b1;

            float Sfff, w;

            float kazu, directtot;

            kazu = 0;
            directtot = 0;
            for (B1 = 0; B1 < B; B1++)
            {
                // A single wrap keeps the index valid only while B1 plus the offset stays within
                // −360 to 719.
                int azimuthIndex= B1 + sunAzimuth - elevtop.azimuth;
                if (azimuthIndex >= 360) azimuthIndex = azimuthIndex - 360;
                else if (azimuthIndex < 0)  azimuthIndex = azimuthIndex + 360;
                for (a1 = 0; a1 < a; a1++)
                {

                    shousuu = (float)(shadow2[azimuthIndex, a1]);
                    if (shousuu < 0) b1 = 0;
                    else b1 = shousuu / 1000;
                    Sfff = (float)(b1 * Math.Sin(a1 * Math.PI / 180));
                    w = (float)(Math.Sin(a1 * Math.PI / 180));
                    kazu = Sfff + kazu;
                    directtot = w + directtot;
                }
            }
            return (float)(kazu / directtot);
        }



        /// <summary>
        /// Fills e (equation-of-time term, radians), delta (declination) and ido (latitude in
        /// radians) for day-of-year day2. t0 is a yearly angle that is zero at day 80.
        /// </summary>
        void taiyouichi1(ref int day2, ref float e, ref float delta, ref float ido)
        {
            float dummy2, t0;

            ido = (float)(latitude * Math.PI / 180);
            t0 = (float)(0.017204779044851005 * (day2 - 80));


            /* TIME COEFF.  計算 */
            e = (float)(-0.00710522 * Math.Sin(t0) - 0.0313295 * Math.Cos(t0)
                + 0.0433658 * Math.Sin(2 * t0) - 0.000139385 * Math.Cos(2 * t0)
                + 0.000293225 * Math.Sin(3 * t0) + 0.00140925 * Math.Cos(3 * t0) - 0.000926453 * Math.Sin(4 * t0));

            /* calculation DELTA=ARCTAN[sin(ANG)*tan(L)] */
            dummy2 = (float)Math.Tan(0.40142572795869574);
            // Declination is the arctangent of sin(t0 − e) times a fixed tangent.
            delta = (float)Math.Atan(Math.Sin((double)(t0 - e)) * dummy2);
        }



        /* 太陽の高度と北方位角を計算する */
        void taiyouichi(ref float tim1, ref float h, ref float a, ref float e, ref float delta, ref float ido)
        {
            // Computes altitude h and azimuth a for hour offset tim1, using e, delta and ido from
            // taiyouichi1.
            float time0, sinAltitude, dummy2;

            // Hour angle: omega·t plus the equation of time plus the longitude difference from
            // mer, converted to radians.
            time0 = (float)(omega * tim1 + e + (longitude - mer) * (Math.PI / 180));

            sinAltitude = (float)(Math.Sin(ido) * Math.Sin(delta) + Math.Cos(ido) * Math.Cos(delta) * Math.Cos(time0));

            // Equivalent to asin(sinAltitude), written with atan and sqrt.
            h = (float)Math.Atan(sinAltitude / Math.Sqrt(-sinAltitude * sinAltitude + 1));

            dummy2 = (float)(Math.Sin(ido) / Math.Tan(time0)
                - Math.Tan(delta) * Math.Cos(ido) / Math.Sin(time0));

            // atan only returns values in −90°…90°, so adding π picks the other half-plane when
            // time0 > 0 and dummy2 < 0. The result therefore ranges from −90° to 270°.
            if (time0 > 0 && dummy2 < 0)
            {
                a = (float)(Math.Atan(1 / dummy2) + Math.PI);
            }
            else
            {
                a = (float)(Math.Atan(1 / dummy2));
            }
        }


        /// <summary>
        /// Clear-sky model: direct = P·sin h·C^(1/sin h), diffuse = P·e^(0.6·C^(1/sin
        /// h))·cloud·C^(1/sin h). The par argument is never written.
        /// </summary>
        void DEFFUSE(ref float par, ref int h, ref float directt, ref float deffu)
        {
            float k, cloud, Csky, rad;
            float PPFDPar, PPFDdeffu, PPFDdirect;

            PPFDPar = 2756f;
            k = -0.6f;
            cloud = 0.15f;
            Csky = 0.76f;
            rad = (float)(h * Math.PI / 180);

            // Example: h = 30 gives 1/sin = 2 and C² = 0.5776. That makes direct ≈ 2756·0.5·0.5776
            // ≈ 796 and diffuse ≈ 2756·1.414·0.15·0.5776 ≈ 338.
            PPFDdirect = (float)(PPFDPar * Math.Sin((double)rad)
                * Math.Pow((double)(Csky), 1 / Math.Sin((double)rad)));

            PPFDdeffu = (float)(PPFDPar * Math.Exp(Math.Pow((double)(Csky), 1 / Math.Sin((double)rad)) * -k)
                * cloud * Math.Pow((double)(Csky), 1 / Math.Sin((double)rad)));

            deffu = PPFDdeffu;
            directt = PPFDdirect;
        }
        /// <summary>
        /// Returns the direct-light fraction at altitude v and azimuth h, from 0 to 1. Cell values
        /// ≤ 0 give 0 and exactly 1000 gives 1. Other values get random scatter.
        /// </summary>
        float SHADOWPART(float v, float h)
        {
            int d, m1;
            float b1;
            float c;

            m1 = (int)h + sunAzimuth - elevtop.azimuth;
            if (m1 >= 360) m1 = m1 - 360;
            else if (m1 < 0)  m1 = m1 + 360;

            // v must be 0–89. Com only passes floored altitudes of at least 1.
            d = shadow2[m1, (int)v];

            if (d <= 0)
            {
                b1 = 0;
            }
            else if (d == 1000)
            {
                b1 = 1;
            }
            else
            {
                    // The sum of 12 uniform draws minus 6 is roughly normal with mean 0 and
                    // standard deviation 1. This spreads b1 around d/1700 with a standard
                    // deviation of d/3400.
                    c = 0;
                    for (int k = 0; k < 12; k++)
                    {
                        c = (float)r.NextDouble() + c;
                    }
                    // Example: d = 500 with c = 6 gives 0.294. With c = 7 it gives (500 +
                    // 250)/1700 ≈ 0.441. Large d with a high c is capped to 1 below, but a very
                    // low c can make b1 negative, since nothing clamps below 0.
                    b1 = (d + (c - 6) * d / 2) / 1700;


                if (b1 > 1.000f)
                {
                    b1 = 1.000f;
                }
            }
            return b1;

        }



    }//class

}
