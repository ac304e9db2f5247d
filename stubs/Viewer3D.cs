// 3D描画の代わりの簡易表示（スタンドイン）です。元の3D表示（レンダラー）はここでは作り直していません。
// Import3DSが読んだ各頂点をX, Y, Zの簡単な斜投影で点として描き、色をその光の強さ（GLI）で塗り分けます。
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    class Viewer3D : Form
    {
        ArrayList vertexArray;
        ArrayList lightIntensity;

        public Viewer3D(ArrayList vertexarray, ArrayList lightintensity)
        {
            vertexArray = vertexarray;
            lightIntensity = lightintensity;
            Text = "3D表示";
            ClientSize = new Size(700, 600);
            BackColor = Color.Black;
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < vertexArray.Count; i++)
            {
                Vertex vertex = (Vertex)vertexArray[i];
                //斜投影：Yは右上へ奥行き、Zは上へ
                float px = (float)(50 + vertex.X * 5 + vertex.Y * 2.5);
                float py = (float)(550 - vertex.Y * 2.5 - vertex.Z * 30);
                //GLI 0～100%を青（暗い）から黄（明るい）へ
                int v = Math.Max(0, Math.Min(255, (int)((double)lightIntensity[i] * 2.55)));
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(v, v, 255 - v)))
                {
                    e.Graphics.FillEllipse(brush, px - 3, py - 3, 6, 6);
                }
            }
        }
    }
}
