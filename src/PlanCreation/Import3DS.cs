/*
 * Loads every CSV under the plan's ppfd_sys/csv folder into point lists. Each data row becomes a
 * vertex, and its light value is kept at the same index in a parallel list. Init creates the lists
 * and then calls ReadFile, which appends to them, so calling ReadFile directly needs Init to have
 * run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CanopyDesignSimulationVer2
{
    class Import3DS
    {
        Vertex VertexObj;
        SubObject3D SubObject3DObj;

        /// <summary>
        /// Every vertex from every file, in file order; LightIntensity holds column 3 of the same
        /// rows at matching indices.
        /// </summary>
        public ArrayList SubObjectArray;
        public ArrayList LightIntensity;

        public Import3DS()
        {

        }
        public void Init(string identificationNumber)
        {
            //処理空間を作る。
            //処理で用いられる空間を作る。
            SubObjectArray = new ArrayList();
            LightIntensity = new ArrayList();
            ReadFile(identificationNumber);
        }

        public void ReadFile(string identificationNumber)
        {

            List<string> filePath = new List<string>(Directory.GetFiles(Application.StartupPath + @"/plan/" + identificationNumber + @"/ppfd_sys/csv", "*", SearchOption.AllDirectories));
            filePath.Sort();//Windowsと同じく名前順（撮影高さの低い順）に読む

            // The base elevation is the smallest integer column 2 value in the first file only,
            // skipping the header row; later files are shifted by that same base.
            int minElevation=100000;//100000mに標高設定
            for (int i = 0; i < filePath.Count; i++)
            {
                
                List<List<string>> data=new List<List<string>>();
                StreamReader sr = new StreamReader(filePath[i], Encoding.GetEncoding(65001));
                while (!sr.EndOfStream)
                {
                    var l1 = new List<string>();
                    string line = sr.ReadLine();
                    string[] v = line.Split(',');
                    for (int j = 0; j < v.Length; j++)
                    {
                        l1.Add(v[j]);}

                    data.Add(l1);}

                if (i == 0)
                {
                    for (int j = 1; j < data.Count; j++)
                    { 
                        if (minElevation > int.Parse(data[j][2]))
                        { 
                            //一番低い土中の土地の標高
                            minElevation = int.Parse(data[j][2]);}
                    }                        
                }
                sr.Close();//ストリームリーダーの開放

                // Holds the vertices of the file just read; it is replaced on each pass of the
                // loop.
                SubObject3DObj = new SubObject3D();
                SubObject3DObj.VertexArray = new ArrayList();

                for (int j = 1; j < data.Count; j++)
                {
                    VertexObj = new Vertex();
                    // Columns 0 and 1 are swapped into Y and X. Z is the elevation minus the base
                    // plus 1, rounded half away from zero: base 100 and elevation 105.5 give 6.5,
                    // which rounds to 7.
                    VertexObj.X = double.Parse(data[j][1]);
                    VertexObj.Y = double.Parse(data[j][0]);
                    VertexObj.Z = double.Parse(data[j][2])- minElevation+1;
                    VertexObj.Z = Math.Round(VertexObj.Z, MidpointRounding.AwayFromZero);//小数点第1位を四捨五入
                    LightIntensity.Add(double.Parse(data[j][3]));

                    SubObject3DObj.VertexArray.Add(VertexObj);
                    SubObjectArray.Add(VertexObj);
                }
                /////////////////終了/////////////////////
            }
        }
    }
    }
