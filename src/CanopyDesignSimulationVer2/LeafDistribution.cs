/*
 * Distributes leaf area over a 500 by 500 grid of 0.2 m cells and 0.2 m height layers for each
 * tree, using the reconstructed canopy surface (canopyhet) and the cell-to-tree ownership map
 * (occupytree). A constructor first fills correctionRadius through MaxCorrectionRadius, which
 * gives each tree its largest crown reach in 20 compass sectors. It then gets LAI_First, either by
 * summing the crown-shape function Frd over all voxels or by reading it from the parent plan's
 * plan.csv. It scales that sum into the constant CLAI. Finally it repeats the voxel walk with CLAI
 * applied, writes every voxel with leaf area to leafdistribution.csv and totals LAI and dGrowth
 * per tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace CanopyDesignSimulationVer2
{
    /// <summary>
    /// Holds the grid results for one stand; all work happens inside the constructors, so a new
    /// instance is needed for each recalculation.
    /// </summary>
    class LeafDistribution
    {
        Tree tree;
        CanopyTopographyEstimation ctestimation;
        DataBaseSelecter dbselecter;

        public string identificationNumber;//ディレクトリ名
        public double LAI_First;//計算LAI
        public double GAP_First;//間伐率
        public double CLAI;//葉面積密度定数

        public double LAI;//葉面積指数

        /// <summary>
        /// Sum of CLAI * Frd over the voxels owned by each tree, indexed like tree.id, then
        /// multiplied by dbselecter.uv / 10000 after the grid walk.
        /// </summary>
        public double[] dGrowth;//個体ごとの葉面積指数

        /// <summary>
        /// Indexed [tree index, sector 0..19] from Direction; each value is the farthest owned
        /// cell-centre distance in that sector plus 0.2, never below 1.2.
        /// </summary>
        public double[,] correctionRadius;

        /// <summary>
        /// Order matters: the LAI pass must finish before CLAI is formed, because CLAI divides by
        /// LAI_First, and the distribution pass then multiplies every voxel by CLAI.
        /// </summary>
        public LeafDistribution(Tree tree,CanopyTopographyEstimation ctestimation,DataBaseSelecter dbselecter, SynchronizationContext context, CancellationTokenSource tokenSource_, string Name)
        {
            this.tree = tree;//林分データ
            this.ctestimation = ctestimation;//樹冠形状の再構成データ
            this.dbselecter = dbselecter;

            this.identificationNumber = tree.identificationNumber;//識別番号

            this.correctionRadius = new double[tree.id.Length, 20];//各樹木の補正係数

            this.dGrowth = new double[tree.id.Length];//個体ごとの葉面積指数

            // GAP_First is the complement of the estimated gap, so a gap of 0.2 gives 0.8.
            this.GAP_First = 1.0 - ctestimation.gap;//間伐率
            this.LAI_First = 0;//計算LAIの初期化
            // Species codes other than 0, 1 and 2 match no case, so CLAI stays 0, no csv is
            // written and LAI and dGrowth stay zero.
            switch (dbselecter.treeSpecies)//樹種による場合分け
            {
                case 0://ヒノキ
                    this.CalcLeafDistributionLAIcyplarix(context, tokenSource_, Name);//計算したLAIを計算

                    // Both passes sum the same Frd terms, so the final LAI equals GAP_First *
                    // LAIdatabase; for example, gap 0.2 and LAIdatabase 4 give CLAI = 3.2 /
                    // LAI_First and LAI = 3.2. If no voxel contributes, LAI_First is 0 and the
                    // double division gives infinity or NaN.
                    this.CLAI = GAP_First * (dbselecter.LAIdatabase / LAI_First);//定数の計算

                    this.CalcLeafDistributioncyplarix(context, tokenSource_);//葉量の分布の計算

                    break;

                case 1://スギ
                    this.CalcLeafDistributionLAIceder(context, tokenSource_, Name);//計算したLAIを計算

                    this.CLAI = GAP_First * (dbselecter.LAIdatabase / LAI_First);//定数の計算

                    this.CalcLeafDistributionceder(context,tokenSource_);//葉量の分布の計算

                    break;

                case 2://カラマツ
                    // Species 2 uses the same Frd model and coefficients as species 0.
                    this.CalcLeafDistributionLAIcyplarix(context, tokenSource_, Name);//計算したLAIを計算

                    this.CLAI = GAP_First * (dbselecter.LAIdatabase / LAI_First);//定数の計算

                    this.CalcLeafDistributioncyplarix(context, tokenSource_);//葉量の分布の計算

                    break;

            }        
        }

        /// <summary>
        /// Skips the LAI integration and takes both GAP_First and LAI_First from the first data row
        /// of the parent stand's plan.csv. CLAI is therefore calibrated against the parent's stored
        /// sum, while the csv is still written under this stand's own identificationNumber.
        /// </summary>
        public LeafDistribution(Tree tree, CanopyTopographyEstimation ctestimation,DataBaseSelecter dbselecter ,int i, SynchronizationContext context, CancellationTokenSource tokenSource_)
        {
            this.tree = tree;//林分データ
            this.ctestimation = ctestimation;//樹冠形状の再構成データ
            this.dbselecter = dbselecter;

            this.identificationNumber = tree.identificationNumber;//識別番号

            this.correctionRadius = new double[tree.id.Length, 20];//各樹木の補正係数

            this.dGrowth = new double[tree.id.Length];//個体ごとの葉面積指数

            FileLoad fileload = new FileLoad();

            List<List<string>> plan = fileload.LoadFilecsv(tree.identificationNumberParent, "plan.csv", 2, 2);//ディレクトリ:planからfilenameの入力

            // Column index 17 of the first row; double.Parse throws if the text is not a number in
            // the current culture.
            this.GAP_First = 1.0 - double.Parse(plan[0][17]);//識別番号,親識別番号,作業名,施行年,施行月,伐採率（位置）,伐採率（密度）,平均密度の伐採率,平均密度の伐採率,経過年数,現在の年齢,試算年数,試算年数後の年齢,トータルの間伐率,間伐率,伴率（クリアカット）,伐採率（疎開）,伐採率（減光）,MAX補正半径,TLAI,HEM散乱係数,PPFD換算係数,0.2mメッシュのHEMメッシュ番号,0.2mメッシュのPPFDメッシュ番号,xy方向のメッシュ数,LAI（0.2m¥,CSA（0.2m）,PBP（0.2m)
            this.LAI_First = double.Parse(plan[0][20]);//20を掴んでくる
            switch (dbselecter.treeSpecies)//樹種による場合分け
            {
                case 0://ヒノキ
                    this.CLAI = GAP_First * (dbselecter.LAIdatabase / LAI_First);//定数の計算

                    this.CalcLeafDistributioncyplarix(context, tokenSource_);//葉量の分布の計算

                    break;

                case 1://スギ
                    this.CLAI = GAP_First * (dbselecter.LAIdatabase / LAI_First);//定数の計算

                    this.CalcLeafDistributionceder(context, tokenSource_);//葉量の分布の計算

                    break;

                case 2://カラマツ
                    this.CLAI = GAP_First * (dbselecter.LAIdatabase / LAI_First);//定数の計算

                    this.CalcLeafDistributioncyplarix(context, tokenSource_);//葉量の分布の計算

                    break;

            }            
        }

        /// <summary>
        /// Returns 0.2^3 * prb * (pra + prc*depth) * e^(prc*depth) * depth^(pra-1), which is one
        /// 0.008 m³ voxel times the depth derivative of prb * depth^pra * e^(prc*depth). With prc
        /// negative, the value is positive only while depth &lt; -pra/prc.
        /// </summary>
        public double Frd(double depth, double prb, double pra, double prc)//樹冠形状によるLAIの計算
        {
            double formula3 = (pra + prc * depth) * Math.Exp(prc * depth);//式１の計算
            return Math.Pow(0.2, 3) * prb * formula3 * Math.Pow(depth, pra - 1);
        }

        //方位を求める
        public int Direction(double x1, double y1, double x2, double y2)
        {
            // Maps the bearing from point 1 to point 2, measured counterclockwise from +x, to one
            // of 20 sectors of π/10 (18°) each, rounded to the nearest sector.
            double radian = 0;
            int ray;
            double dx = x2 - x1;
            double dy = y2 - y1;
            if (dx < 0)
            {
                if (dy < 0)
                {
                    radian = Math.PI + Math.Atan(dy / dx);
                }
                else if (dy == 0)
                {
                    radian = Math.PI;
                }
                else if (0 < dy)
                {
                    radian = Math.PI + Math.Atan(dy / dx);
                }
            }
            else if (dx == 0)
            {
                if (0 < dy)
                {
                    radian = Math.PI / 2;
                }
                else
                {
                    // Also taken when both points coincide, so a cell at the trunk centre falls in
                    // sector 15.
                    radian = 3 * Math.PI / 2.0;
                }
            }
            else if (0 < dx)
            {
                radian = Math.Atan(dy / dx);

                if (dy < 0)
                {
                    radian = 2 * Math.PI + radian;
                }

            }

            // Example: dx = dy = 1 gives π/4, and (π/4 * 10)/π + 0.5 = 3.0 gives sector 3; angles
            // within half a sector below 2π round to 20.
            ray = (int)((radian * 10.0) / Math.PI + 0.5);
            // Sector 20 is the same direction as sector 0, so it wraps to keep the index inside
            // the 20-column array.
            if (ray == 20)
            {
                ray = 0;
            }
            return ray;
        }

        //向き別に半径が違う(20個の配列)

        public void MaxCorrectionRadius()//最大補正半径の計算
        {
            //中心からの距離を求める
            for (int i = 0; i < tree.id.Length; i++)
            {
                for (int j = 0; j < 20; j++)
                {
                    // Resetting every sector first makes repeated calls give the same result, and
                    // a sector with no owned cell keeps a radius of 1.
                    correctionRadius[i, j] = 1; //最小値(1)
                }
            }

            double d = 0;
            int j0 = 0;
            for (int x = 0; x < 500; x++)
            {
                for (int y = 0; y < 500; y++)
                {
                    if (ctestimation.occupytree[x, y] != 0)//各メッシュの木のIDの取得
                    {
                        for (int i = 0; i < tree.id.Length; i++)
                        {
                            if (tree.id[i] == ctestimation.occupytree[x, y])//ある木のIDと等しいとき
                            {
                                // Cell (x, y) is measured at its centre, x*0.2+0.1 metres, so cell
                                // 0 lies 0.1 m from the origin.
                                d = Math.Sqrt(Math.Pow(x * 0.2 + 0.1 - tree.x[i], 2) + Math.Pow(y * 0.2 + 0.1 - tree.y[i], 2));//各木の中心と表面の各点の距離

                                j0 = this.Direction(tree.x[i], tree.y[i], x * 0.2 + 0.1, y * 0.2 + 0.1);//ある木の方位角を概算で求める

                                if (d > correctionRadius[i, j0])//中心からの距離より半径が小さいとき
                                {
                                    correctionRadius[i, j0] = d;//最大の半径
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < tree.id.Length; i++)
            {
                for (int j = 0; j < 20; j++)
                {
                    // Adds one cell width to every sector, so a tree's own outermost cell gets a
                    // distance ratio just below 1 rather than exactly 1.
                    correctionRadius[i, j] = correctionRadius[i, j] + 0.2;
                }
            }
        }
        /// <summary>
        /// Sums raw Frd over every voxel under every owned cell, then divides by the 10000 m² of
        /// the 100 m by 100 m grid. The result in LAI_First is later divided into LAIdatabase to
        /// scale the leaf density.
        /// </summary>
        public void CalcLeafDistributionLAIcyplarix(SynchronizationContext context, CancellationTokenSource tokenSource_, string Name)//LAIを計算する(ヒノキ・カラマツ)
        {
            this.MaxCorrectionRadius();//最大補正半径の計算
            for (int x = 0; x < 500; x++)
            {

                for (int y = 0; y < 500; y++)
                {
                    if (ctestimation.occupytree[x, y] != 0)
                    {
                        for (int i = 0; i < tree.id.Length; i++)
                        {
                            #region
                            if (tree.id[i] == ctestimation.occupytree[x, y])//ある木のIDと再構成したidが等しいとき
                            {
                                double d = Math.Sqrt(Math.Pow(x * 0.2 + 0.1 - tree.x[i], 2) + Math.Pow(y * 0.2 + 0.1 - tree.y[i], 2));//各木の中心と表面の各点の距離
                                int j = this.Direction(tree.x[i], tree.y[i], x * 0.2 + 0.1, y * 0.2 + 0.1);//ある木の方位角を概算で求める
                                double correctionradius = this.correctionRadius[i, j];
                                // The radius is raised to d when a cell lies beyond it, which
                                // keeps IDAN1 within 0 to 1.
                                if (correctionradius < d)
                                {
                                    correctionradius = d;
                                }
                                double IDAN1 = d / correctionradius;//IDANの計算
                                double pra = 2.5;//温帯樹等生長錐模型(係数K)

                                // prc runs from -0.383 at the trunk (IDAN1 = 0) to about -0.836 at
                                // the crown edge (IDAN1 = 1).
                                double prc = -0.383 * Math.Exp(0.78 * IDAN1);
                                double prb = (2.951 - 0.419 * IDAN1) / (correctionradius * Math.Exp(prc));

                                // Depth at which pra + prc*depth reaches zero, so Frd is positive
                                // only above it. It is about 6.53 m at the trunk (2.5/0.383) and
                                // about 2.99 m at the edge.
                                double deff = -pra / prc;//nの計算
                                                         //ある高さのループ(0.2mずつ)
                                for (double z = 0; z < (ctestimation.canopyhet[x, y] / 100) - tree.z[i]; z += 0.2)
                                {
                                    #region キャンセル処理
                                    // Checked once per voxel; when cancelled, a notice is posted
                                    // to the UI context and the exception then leaves the
                                    // constructor with partial sums.
                                    if (tokenSource_.IsCancellationRequested)
                                    {
                                        context.Post(state =>
                                        {
                                            MessageBox.Show("処理をキャンセルしました", "通知", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }, null);
                                    }
                                    tokenSource_.Token.ThrowIfCancellationRequested();
                                    #endregion


                                    // Depth below the canopy surface for layer z above the tree's
                                    // base height. At z = 0 it equals the whole column height, and
                                    // it shrinks by 0.2 per layer.
                                    double re = ctestimation.canopyhet[x, y] / 100 - z - tree.z[i];//樹冠の表面から中心まで
                                    if (re < deff && re > 0)
                                    {
                                        this.LAI_First += this.Frd(re, prb, pra, prc);
                                    }


                                }

                            }
                            #endregion
                        }
                    }
                }
            }
            // Spreads the voxel sum over the 10000 m² grid area.
            this.LAI_First = this.LAI_First / 10000.0;
        }

        /// <summary>
        /// Repeats the LAI walk with the same geometry, multiplying each voxel by CLAI and writing
        /// one csv row per voxel with leaf area.
        /// </summary>
        public void CalcLeafDistributioncyplarix(SynchronizationContext context, CancellationTokenSource tokenSource_)
        {
            this.LAI = 0;//初期化
            this.MaxCorrectionRadius();//最大補正半径の計算

            // Overwrites any earlier file; the plan/identificationNumber directory must already
            // exist or the StreamWriter constructor throws.
            using (StreamWriter writer = new StreamWriter(Application.StartupPath + "/plan/" + identificationNumber + "/leafdistribution.csv", false))
            {
                writer.WriteLine("X方向メッシュの番号" + "," + "Y方向メッシュの番号" + "," + "Z方向メッシュの番号" + "," + "ヴォクセルごとの葉面積密度" + "[m2/m3]");

                for (int x = 0; x < 500; x++)
                {
                    for (int y = 0; y < 500; y++)
                    {
                        if (ctestimation.occupytree[x, y] != 0)
                        {
                            for (int i = 0; i < tree.id.Length; i++)//各樹木で
                            {
                                #region
                                if (tree.id[i] == ctestimation.occupytree[x, y])//ある木のIDと再構成したidが等しいとき
                                {
                                    double d = Math.Sqrt(Math.Pow(x * 0.2 + 0.1 - tree.x[i], 2) + Math.Pow(y * 0.2 + 0.1 - tree.y[i], 2));//各木の中心と表面の各点の距離
                                    int j = this.Direction(tree.x[i], tree.y[i], x * 0.2 + 0.1, y * 0.2 + 0.1);//ある木の方位角を概算で求める
                                    double correctionradius = this.correctionRadius[i, j];
                                    if (correctionradius < d)
                                    {
                                        correctionradius = d;
                                    }
                                    double IDAN1 = d / correctionradius;//IDANの計算
                                    double pra = 2.5;//温帯樹等生長錐模型(係数A)


                                    double prc = -0.383 * Math.Exp(0.78 * IDAN1);
                                    double prb = (2.951 - 0.419 * IDAN1) / (correctionradius * Math.Exp(prc));



                                    double deff = -pra / prc;//nの計算

                                    for (double z = 0; z < (ctestimation.canopyhet[x, y] / 100) - tree.z[i]; z += 0.2)
                                    {
                                        #region キャンセル処理
                                        if (tokenSource_.IsCancellationRequested)
                                        {
                                            context.Post(state =>
                                            {
                                                MessageBox.Show("処理をキャンセルしました", "通知", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }, null);
                                        }
                                        tokenSource_.Token.ThrowIfCancellationRequested();
                                        #endregion

                                        double re = ctestimation.canopyhet[x, y] / 100 - z - tree.z[i];//樹冠の表面から中心まで
                                        double leafdensity;
                                        if (re < deff && re > 0)
                                        {
                                            // Voxel leaf area is scaled by 1000 for the csv
                                            // column, and dividing by 1000 again restores CLAI *
                                            // Frd for the totals.
                                            leafdensity = this.CLAI * this.Frd(re, prb, pra, prc) * 1000;//式（１）

                                            this.LAI = this.LAI + leafdensity / 1000;//LAIの計算
                                            this.dGrowth[i] += leafdensity / 1000;//個体ごとの葉面積指数の計算

                                            writer.Write(x);
                                            writer.Write(",");
                                            writer.Write(y);
                                            writer.Write(",");
                                            // Converts the height step to a layer index, so z =
                                            // 0.4 writes layer 2.
                                            writer.Write(Math.Floor(5 * z)); //5かけて切り捨て
                                            writer.Write(",");
                                            // The csv keeps only the floor of the scaled value, so
                                            // voxels below 1 write 0 although they still count in
                                            // LAI.
                                            writer.Write(Math.Floor(leafdensity)); //切り捨て
                                            writer.Write("\n");
                                        }

                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
                // Runs before the writer is disposed; only the division by the grid area happens
                // here.
                this.LAI = this.LAI / 10000.0;//LAIの計算
            }
            for (int i = 0; i < tree.id.Length; i++)
            {
                // Converted outside the using block, after the grid walk has finished adding every
                // voxel for each tree.
                this.dGrowth[i] *= dbselecter.uv / 10000.0;//個体ごとの葉面積指数の計算
            }
        }

        //カラマツ・スギ共有

        //胸高直径調整関数

        public double VFR(double rd, double diameter, double height)
        {
            // Diameters above 50 are treated as 50, so resizeratio never exceeds 0.2021*50 + 1.87
            // = announcing 11.975.
            if (diameter > 50)
            {
                diameter = 50;
            }
            double resizeratio = 0.2021 * diameter + 1.87;//個体サイズによる効果
            double Br = 2.3 * rd;
            double di = 1.15 + 0.042 * height;
            // Computes resizeratio * Br^(di-1) * e^(-(Br*rd)^di), with the peak position and width
            // set by tree height through di.
            double FV = resizeratio * Math.Pow(Br, di - 1) * Math.Exp(-Math.Pow(Br * rd, di));
            // Floors the result at 0.1. For example, rd = 0 makes Br = 0, so with any positive
            // height FV is 0 and becomes 0.1.
            if (FV < 0.1)
            {
                FV = 0.1;
            }
            return FV;
        }
        //必須樹定数
        public double MDPT(double diameter, double m_diameter, double s_diameter)//同じ間伐タイプで間伐がされた区画の平均樹木サイズ
        {
            // Number of standard deviations the tree's diameter lies below the mean, clamped to
            // [-3, 3]. If all diameters are equal, s_diameter is 0 and the ratio is NaN, which
            // passes both clamps unchanged.
            double resizeratio = (m_diameter - diameter) / s_diameter;
            if (resizeratio < -3)
            {
                resizeratio = -3;
            }
            if (resizeratio > 3)
            {
                resizeratio = 3;
            }
            // Ranges from 0.653 (ratio -3) to 3.887 (ratio 3); a tree at the mean diameter gets
            // 2.27.
            double max = 2.27 + 0.539 * resizeratio;

            return max;
        }

        /// <summary>
        /// Rises linearly with horizontal distance from 0.143 at the trunk and is capped at 0.6
        /// from about 1.51 m outward, so pra stays between about 1.02 and 1.5625.
        /// </summary>
        public double SHAPE(double distance)
        {
            double delta = 0.143 + 0.303 * distance;
            if (delta > 0.6)
            {
                delta = 0.6;
            }
            return delta;
        }
        /// <summary>
        /// Plain Euclidean distance, the same formula the Hinoki and larch walks write inline.
        /// </summary>
        public double distancefunk(double x1, double y1, double x2, double y2)//2点の距離の計算
        {
            double d = Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
            return d;
        }

        /// <summary>
        /// Largest of tree k's 20 sector radii; after MaxCorrectionRadius it is at least 1.2, so
        /// dividing by it is always finite.
        /// </summary>
        public double maximumCrown(int k)//最大補正半径の計算(スギ)
        {

            double max = 0;

            for (int di = 0; di < 20; di++)
            {
                if (correctionRadius[k, di] > max)
                {
                    max = correctionRadius[k, di];
                }
            }
            double mc = max;
            return mc;
        }
        /// <summary>
        /// Population standard deviation, dividing by the tree count; an empty tree.d makes Average
        /// throw.
        /// </summary>
        public double StandardDevDiameter()//標準偏差の計算
        {
            double mean = tree.d.Average();
            double sd = 0;
            for (int i = 0; i < tree.id.Length; i++)
            {
                sd += Math.Pow(mean - tree.d[i], 2);
            }
            return Math.Sqrt(sd / tree.id.Length);//標準偏差
        }

        /// <summary>
        /// Cedar counterpart of the LAI pass. Its coefficients come from the tree's diameter rank
        /// (MDPT), its distance from the trunk (SHAPE) and its size and relative distance (VFR),
        /// instead of fixed constants.
        /// </summary>
        public void CalcLeafDistributionLAIceder(SynchronizationContext context, CancellationTokenSource tokenSource_, string Name)//スギの葉面積指数
        {

            this.MaxCorrectionRadius();
            for (int x = 0; x < 500; x++)
            {
                for (int y = 0; y < 500; y++)
                {
                    if (ctestimation.occupytree[x, y] != 0)
                    {
                        for (int i = 0; i < tree.id.Length; i++)
                        {
                            #region
                            if (tree.id[i] == ctestimation.occupytree[x, y])//ある木のIDと再構成したidが等しいとき
                            {
                                double d = distancefunk(x * 0.2 + 0.1, y * 0.2 + 0.1, tree.x[i], tree.y[i]);

                                // Uses the tree's single widest sector rather than the cell's own
                                // sector, and is capped at 1 for cells beyond it.
                                double ID = d / this.maximumCrown(i);//樹冠長に対する水平距離の比
                                if (ID > 1.0)
                                {
                                    ID = 1;
                                }
                                double pra = 1 / (1 - Math.Pow(this.SHAPE(d), 2));//円錐のならし係数
                                double MDPT = this.MDPT(tree.d[i], tree.d.Average(), this.StandardDevDiameter());//必須樹定数
                                // pra and MDPT are both positive, so prc is negative and
                                // e^(prc*depth) decays with depth.
                                double prc = -pra * MDPT;
                                double prb = this.VFR(ID, tree.d[i], tree.h[i]) / Math.Exp(prc);//円形樹冠投影面積/最大樹冠直径
                                double deff = MDPT;
                                for (double z = 0; z < (ctestimation.canopyhet[x, y] / 100) - tree.z[i]; z += 0.2)
                                {
                                    double refff = (ctestimation.canopyhet[x, y] / 100) - z - tree.z[i];
                                    // With prc = -pra*MDPT, Frd is non-negative only for depth up
                                    // to 1/MDPT, so this sign test drops the voxels where the
                                    // density term turns negative.
                                    if (refff < deff && refff > 0 && this.Frd(refff, prb, pra, prc) >= 0)
                                    {
                                        this.LAI_First += this.Frd(refff, prb, pra, prc);
                                    }
                                }
                            }
                            #endregion

                        }
                    }
                }
            }
            // Same grid-area division as the Hinoki and larch pass.
            this.LAI_First = this.LAI_First / 10000.0;
        }

        /// <summary>
        /// Cedar distribution pass; its voxel filter matches the cedar LAI pass, which keeps the
        /// final LAI equal to GAP_First * LAIdatabase.
        /// </summary>
        public void CalcLeafDistributionceder(SynchronizationContext context, CancellationTokenSource tokenSource_)//スギの葉面積指数
        {
            this.LAI = 0;
            this.MaxCorrectionRadius();

            using (StreamWriter writer = new StreamWriter(Application.StartupPath + "/plan/" + identificationNumber + "/leafdistribution.csv", false))
            {
                writer.WriteLine("X方向メッシュの番号" + "," + "Y方向メッシュの番号" + "," + "Z方向メッシュの番号" + "," + "ヴォクセルごとの葉面積密度" + "[m2/m3]");

                for (int x = 0; x < 500; x++)
                {

                    for (int y = 0; y < 500; y++)
                    {
                        if (ctestimation.occupytree[x, y] != 0)
                        {
                            for (int i = 0; i < tree.id.Length; i++)
                            {
                                #region
                                if (tree.id[i] == ctestimation.occupytree[x, y])//ある木のIDと再構成したidが等しいとき
                                {
                                    double d = distancefunk(x * 0.2 + 0.1, y * 0.2 + 0.1, tree.x[i], tree.y[i]);

                                    double ID = d / this.maximumCrown(i);//樹冠長に対する水平距離の比
                                    if (ID > 1.0)
                                    {
                                        ID = 1;
                                    }
                                    double pra = 1 / (1 - Math.Pow(this.SHAPE(d), 2));//円錐のならし係数
                                    double MDPT = this.MDPT(tree.d[i], tree.d.Average(), this.StandardDevDiameter());//必須樹定数

                                    double prc = -pra * MDPT;

                                    double prb = this.VFR(ID, tree.d[i], tree.h[i]) / Math.Exp(prc);//円形樹冠投影面積/最大樹冠直径
                                    double deff = MDPT;
                                    for (double z = 0; z < (ctestimation.canopyhet[x, y] / 100) - tree.z[i]; z += 0.2)
                                    {
                                        #region キャンセル処理
                                        if (tokenSource_.IsCancellationRequested)
                                        {
                                            context.Post(state =>
                                            {
                                                MessageBox.Show("処理をキャンセルしました", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }, null);
                                        }
                                        tokenSource_.Token.ThrowIfCancellationRequested();
                                        #endregion

                                        double refff = (ctestimation.canopyhet[x, y] / 100) - z - tree.z[i];
                                        double leafdensity;
                                        // Must apply the same three conditions as the cedar LAI
                                        // pass; otherwise CLAI would no longer scale the total to
                                        // the database value.
                                        if (refff < deff && refff > 0 && this.Frd(refff, prb, pra, prc) >= 0)
                                        {

                                            leafdensity = this.CLAI * this.Frd(refff, prb, pra, prc) * 1000;//式（１）
                                            this.LAI = this.LAI + leafdensity / 1000;
                                            this.dGrowth[i] += leafdensity / 1000;

                                            writer.Write(x);
                                            writer.Write(",");
                                            writer.Write(y);
                                            writer.Write(",");
                                            writer.Write(Math.Floor(5 * z)); //5かけて切り捨て
                                            writer.Write(",");
                                            writer.Write(Math.Floor(leafdensity)); //切り捨て
                                            writer.Write("\n");
                                        }

                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
                this.LAI = this.LAI / 10000;
            }
            for (int i = 0; i < tree.id.Length; i++)
            {
                // Converted with the same uv / 10000 factor as the Hinoki and larch pass.
                this.dGrowth[i] *= dbselecter.uv / 10000.0;
            }
        }

    }
}
