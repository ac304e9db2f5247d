/*
 * Starts the Windows Forms application on an STA thread with visual styles on and HomeForm as the
 * main window.
 */
using System;
using System.Windows.Forms;

namespace CanopyDesignSimulationVer2
{
    static class Program
    {
        //アプリケーションのメイン エントリ ポイント
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HomeForm());
        }
    }
}
