/*
 * Writes per-stand output files into the plan subfolder named by the tree's identification number,
 * next to the executable. The three MakeFile_plancsv methods all overwrite plan.csv with the same
 * layout. That layout is a 27-column stand header, one stand summary row, a 19-column tree header,
 * and then one row per tree taken from the parallel Tree arrays and the clearLengths matrix. The
 * three methods differ only in the gap, LAI, elapsed-year and thinning columns of the summary row.
 * MakeFile_maxinclinecsv reads tempmaxincline.csv through FileLoad, turns it into 360 whole-degree
 * elevation angles in maxincline.csv, and then deletes the temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class FileSave
    {
        /// <summary>
        /// Summary row for a newly created stand: both gap columns get ctestimation.gap, both LAI
        /// columns get LAI_First, elapsed years is 0, and the four thinning columns are left empty.
        /// </summary>
        public void MakeFile_plancsv_MakeStand(Tree tree, ElevTop elevtop, DataBaseSelecter dbselecter, CanopyTopographyEstimation ctestimation, LeafDistribution leafdistribution)
        {
            //林分を作成したときのplan.csvを作成するメソッド
            //CTE状態での作成
            //各数値、列はCTEモード あるいは各数値、行はCDS2モードを参照する

            using (StreamWriter swriter = new StreamWriter(Application.StartupPath + @"/plan/" + tree.identificationNumber + @"/plan.csv", false))
            {
                // The writer above was opened with append set to false, so any existing plan.csv
                // is replaced. The stand folder must already exist or the constructor throws, and
                // nothing in this class catches that exception.
                swriter.WriteLine("林分識別番号,地盤高ファイル作成方法,林分の方位角[度],林分中心の東経,林分中心の北緯,植栽密度[本/ha],立木密度[本/ha],地域,樹種,林齢[年],地位指数,データベースのLAI[m^2/m^2],樹冠形状パラメータa,樹冠形状パラメータb,幹生産効率uv[m^2/kg・年・10^4],平均樹高[m],平均胸高直径[cm],初年林分ギャップ率,ギャップ率,補正係数CLAI,初年システムによるLAI[m^2/m^2],システムによるLAI[m^2/m^2],経過年数[年],間伐タイプ,間伐率(計画)[%],断面積間伐率[%],本数間伐率[%]");
                //1  行                
                swriter.WriteLine(tree.identificationNumber + ","
                    + elevtop.howToMake + ","
                    + elevtop.azimuth + ","
                    + elevtop.longitude + ","
                    + elevtop.latitude + ","
                    + tree.plantingDensity + ","
                    + tree.standDensity + ","
                    + dbselecter.prefecture + ","
                    + dbselecter.treeSpecies + ","
                    + dbselecter.standAge + ","
                    + dbselecter.siteIndex + ","
                    + dbselecter.LAIdatabase + ","
                    + dbselecter.parameterA + ","
                    + dbselecter.parameterB + ","
                    + dbselecter.uv + ","
                    + tree.h.Average() + ","
                    + tree.d.Average() + ","
                    + ctestimation.gap + ","
                    + ctestimation.gap + ","
                    + leafdistribution.CLAI + ","
                    + leafdistribution.LAI_First + ","
                    + leafdistribution.LAI_First + ","
                    + "0" + ","
                    + ",,,,");
                //2行
                //linecount分繰り返し
                swriter.WriteLine("個体ID,胸高直径[cm],樹高[m],x座標[m],y座標[m],z座標[m],枝下高1,枝下高2,枝下高3,枝下高4,枝下高5,枝下高6,枝下高7,枝下高8,枝下高9,枝下高10,枝下高11,枝下高12,材積" );                
                // tree.id's length drives the loop, so d, h, x, y, z and volume must be at least
                // that long, and clearLengths must have that many rows and at least 12 columns, or
                // indexing throws.
                for (int j = 0; j < tree.id.Length; j++)
                {
                    swriter.WriteLine(tree.id[j] + ","
                        + tree.d[j] + ","
                        + tree.h[j] + ","
                        + tree.x[j] + ","
                        + tree.y[j] + ","
                        + tree.z[j] + ","
                        + ctestimation.clearLengths[j, 0] + ","
                        + ctestimation.clearLengths[j, 1] + ","
                        + ctestimation.clearLengths[j, 2] + ","
                        + ctestimation.clearLengths[j, 3] + ","
                        + ctestimation.clearLengths[j, 4] + ","
                        + ctestimation.clearLengths[j, 5] + ","
                        + ctestimation.clearLengths[j, 6] + ","
                        + ctestimation.clearLengths[j, 7] + ","
                        + ctestimation.clearLengths[j, 8] + ","
                        + ctestimation.clearLengths[j, 9] + ","
                        + ctestimation.clearLengths[j, 10] + ","
                        + ctestimation.clearLengths[j, 11] + ","
                        + tree.volume[j]);
                }
            }
        }

        /// <summary>
        /// Summary row after thinning: the first-year gap is written as 1 - GAP_First, the current
        /// LAI column takes leafdistribution.LAI, and elapsed years stays 0. The last four columns
        /// take the thinning type, the planned rate, and the values returned by CrossSectionRatio
        /// and TreeNumRatio.
        /// </summary>
        public void MakeFile_plancsv_Thinning(Tree tree, ElevTop elevtop, DataBaseSelecter dbselecter, CanopyTopographyEstimation ctestimation, LeafDistribution leafdistribution, Thinning thinning)
        {
            //間伐したときのplan.csvを作成するメソッド
            //CTE状態での作成
            //各数値、列はCTEモード あるいは各数値、行はCDS2モードを参照する

            using (StreamWriter swriter = new StreamWriter(Application.StartupPath + @"/plan/" + tree.identificationNumber + @"/plan.csv", false))
            {
                // The 23 values before the thinning columns are the same fields as in the creation
                // variant, so both files can be read with one column map.
                swriter.WriteLine("林分識別番号,地盤高ファイル作成方法,林分の方位角[度],林分中心の東経,林分中心の北緯,植栽密度[本/ha],立木密度[本/ha],地域,樹種,林齢[年],地位指数,データベースのLAI[m^2/m^2],樹冠形状パラメータa,樹冠形状パラメータb,幹生産効率uv[m^2/kg・年・10^4],平均樹高[m],平均胸高直径[cm],初年林分ギャップ率,ギャップ率,補正係数CLAI,初年システムによるLAI[m^2/m^2],システムによるLAI[m^2/m^2],経過年数[年],間伐タイプ,間伐率(計画)[%],断面積間伐率[%],本数間伐率[%]");
                //1  行                
                swriter.WriteLine(tree.identificationNumber + ","
                    + elevtop.howToMake + ","
                    + elevtop.azimuth + ","
                    + elevtop.longitude + ","
                    + elevtop.latitude + ","
                    + tree.plantingDensity + ","
                    + tree.standDensity + ","
                    + dbselecter.prefecture + ","
                    + dbselecter.treeSpecies + ","
                    + dbselecter.standAge + ","
                    + dbselecter.siteIndex + ","
                    + dbselecter.LAIdatabase + ","
                    + dbselecter.parameterA + ","
                    + dbselecter.parameterB + ","
                    + dbselecter.uv + ","
                    + tree.h.Average() + ","
                    + tree.d.Average() + ","
                    + (1 - leafdistribution.GAP_First) + ","
                    + ctestimation.gap + ","
                    + leafdistribution.CLAI + ","
                    + leafdistribution.LAI_First + ","
                    + leafdistribution.LAI + " ,"
                    + "0" + ","
                    + thinning.thinningType + ","
                    + thinning.thinningPlan + ","
                    + thinning.CrossSectionRatio() + ","
                    + thinning.TreeNumRatio());
                //2行
                //linecount分繰り返し
                swriter.WriteLine( "個体ID,胸高直径[cm],樹高[m],x座標[m],y座標[m],z座標[m],枝下高1,枝下高2,枝下高3,枝下高4,枝下高5,枝下高6,枝下高7,枝下高8,枝下高9,枝下高10,枝下高11,枝下高12,材積" );                
                for (int j = 0; j < tree.id.Length; j++)
                {
                    swriter.WriteLine(tree.id[j] + ","
                        + tree.d[j] + ","
                        + tree.h[j] + ","
                        + tree.x[j] + ","
                        + tree.y[j] + ","
                        + tree.z[j] + ","
                        + ctestimation.clearLengths[j, 0] + ","
                        + ctestimation.clearLengths[j, 1] + ","
                        + ctestimation.clearLengths[j, 2] + ","
                        + ctestimation.clearLengths[j, 3] + ","
                        + ctestimation.clearLengths[j, 4] + ","
                        + ctestimation.clearLengths[j, 5] + ","
                        + ctestimation.clearLengths[j, 6] + ","
                        + ctestimation.clearLengths[j, 7] + ","
                        + ctestimation.clearLengths[j, 8] + ","
                        + ctestimation.clearLengths[j, 9] + ","
                        + ctestimation.clearLengths[j, 10] + ","
                        + ctestimation.clearLengths[j, 11] + ","
                        + tree.volume[j]);
                }
            }
        }

        /// <summary>
        /// Summary row after years have passed: the gap and LAI columns match the thinning variant,
        /// the elapsed-year column takes dbselecter.passedYearTotal, and the trailing ",,,," leaves
        /// the four thinning columns empty.
        /// </summary>
        public void MakeFile_plancsv_YearPass(Tree tree, ElevTop elevtop, DataBaseSelecter dbselecter, CanopyTopographyEstimation ctestimation, LeafDistribution leafdistribution)
        {
            //経年変化しているときのplan.csvを作成するメソッド
            //CTE状態での作成
            //各数値、列はCTEモード あるいは各数値、行はCDS2モードを参照する

            using (StreamWriter swriter = new StreamWriter(Application.StartupPath + @"/plan/" + tree.identificationNumber + @"/plan.csv", false))
            {
                // The tree.h.Average() and tree.d.Average() calls below use LINQ Average, which
                // throws on an empty array, so the stand must hold at least one tree.
                swriter.WriteLine("林分識別番号,地盤高ファイル作成方法,林分の方位角[度],林分中心の東経,林分中心の北緯,植栽密度[本/ha],立木密度[本/ha],地域,樹種,林齢[年],地位指数,データベースのLAI[m^2/m^2],樹冠形状パラメータa,樹冠形状パラメータb,幹生産効率uv[m^2/kg・年・10^4],平均樹高[m],平均胸高直径[cm],初年林分ギャップ率,ギャップ率,補正係数CLAI,初年システムによるLAI[m^2/m^2],システムによるLAI[m^2/m^2],経過年数[年],間伐タイプ,間伐率(計画)[%],断面積間伐率[%],本数間伐率[%]");
                //1  行                
                swriter.WriteLine(tree.identificationNumber + ","
                    + elevtop.howToMake + ","
                    + elevtop.azimuth + ","
                    + elevtop.longitude + ","
                    + elevtop.latitude + ","
                    + tree.plantingDensity + ","
                    + tree.standDensity + ","
                    + dbselecter.prefecture + ","
                    + dbselecter.treeSpecies + ","
                    + dbselecter.standAge + ","
                    + dbselecter.siteIndex + ","
                    + dbselecter.LAIdatabase + ","
                    + dbselecter.parameterA + ","
                    + dbselecter.parameterB + ","
                    + dbselecter.uv + ","
                    + tree.h.Average() + ","
                    + tree.d.Average() + ","
                    + (1 - leafdistribution.GAP_First) + ","
                    + ctestimation.gap + ","
                    + leafdistribution.CLAI + ","
                    + leafdistribution.LAI_First + ","
                    + leafdistribution.LAI + ","
                    + dbselecter.passedYearTotal
                    + ",,,,");
                //2行
                //linecount分繰り返し
                swriter.WriteLine( "個体ID,胸高直径[cm],樹高[m],x座標[m],y座標[m],z座標[m],枝下高1,枝下高2,枝下高3,枝下高4,枝下高5,枝下高6,枝下高7,枝下高8,枝下高9,枝下高10,枝下高11,枝下高12,材積" );                
                for (int j = 0; j < tree.id.Length; j++)
                {
                    swriter.WriteLine(tree.id[j] + ","
                        + tree.d[j] + ","
                        + tree.h[j] + ","
                        + tree.x[j] + ","
                        + tree.y[j] + ","
                        + tree.z[j] + ","
                        + ctestimation.clearLengths[j, 0] + ","
                        + ctestimation.clearLengths[j, 1] + ","
                        + ctestimation.clearLengths[j, 2] + ","
                        + ctestimation.clearLengths[j, 3] + ","
                        + ctestimation.clearLengths[j, 4] + ","
                        + ctestimation.clearLengths[j, 5] + ","
                        + ctestimation.clearLengths[j, 6] + ","
                        + ctestimation.clearLengths[j, 7] + ","
                        + ctestimation.clearLengths[j, 8] + ","
                        + ctestimation.clearLengths[j, 9] + ","
                        + ctestimation.clearLengths[j, 10] + ","
                        + ctestimation.clearLengths[j, 11] + ","
                        + tree.volume[j]);
                }
            }
        }

        /// <summary>
        /// Builds maxincline.csv from tempmaxincline.csv, which must already exist in the stand
        /// folder; the temporary file is removed once the new one is written.
        /// </summary>
        public void MakeFile_maxinclinecsv(Tree tree)
        {
            List<List<string>> tempmaxincline = new List<List<string>>();
            FileLoad fileload = new FileLoad();
            // startrow 1 keeps every line, so row j of the result is line j + 1 of the temporary
            // file.
            tempmaxincline = fileload.LoadFilecsv(tree.identificationNumber, "tempmaxincline.csv", 1);

            using (StreamWriter swriter = new StreamWriter(Application.StartupPath + @"/plan/" + tree.identificationNumber + @"/maxincline.csv", false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                // A first field of "-1" selects the branch that writes 0 for all 360 directions.
                // Otherwise the file must hold at least 360 rows, one per direction, with numbers
                // in columns 1 and 2.
                if (tempmaxincline[0][0] == "-1")
                {
                    swriter.WriteLine("各方向の最大仰角");                    
                    for(int j = 0; j < 360; j++)
                    {
                        swriter.WriteLine(0);
                    }
                }
                else
                {
                    swriter.WriteLine("各方向の最大仰角");
                    for (int j = 0; j < 360; j++)
                    {
                        // Column 2 plus 80% of the mean tree height, divided by column 1, gives
                        // the tangent of the angle. For example, column 2 = 2, mean height 10 m
                        // and column 1 = 10 give (2 + 8) / 10 = 1; atan then gives π/4, which
                        // converts to 45 degrees.
                        double tenji = ((double.Parse(tempmaxincline[j][2]) + (tree.h.Average() * 0.8)) / double.Parse(tempmaxincline[j][1]));
                        // The cast truncates toward zero, so an angle of 30.9 degrees is written
                        // as 30.
                        swriter.WriteLine((int)(180 * Math.Atan(tenji) / Math.PI));
                    }                    
                }
            }
            // Runs after the using block has closed the writer; FileLoad closed its own reader
            // before returning, so the temporary file is no longer held open.
            File.Delete(Application.StartupPath + @"/plan/" + tree.identificationNumber + @"/tempmaxincline.csv");

        }

    }
}
