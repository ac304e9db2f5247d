/*
 * Builds the shared test data once for the whole assembly. It deletes every plan folder and cuts
 * plan_names.csv back to its first two lines. It then makes stand 0001 through HomeForm, planted
 * at 100 trees/ha with 60 standing, and computes its manual hemispherical photos at x 50.5, y
 * 42.25. Test classes take the fixture in their constructors. Parallel runs are off because every
 * test uses the same plan folder and plan_names.csv.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: AssemblyFixture(typeof(CanopyDesignSimulationVer2.StandFixture))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CanopyDesignSimulationVer2
{
    //試験用の小さな林分（0001）と、そのマニュアルの半球写真を一度だけ画面の処理で作る
    public class StandFixture
    {
        public static readonly string PlanPath = Application.StartupPath + "/plan/";
        /// <summary>
        /// x and y of the photo point at four decimals without the points.
        /// </summary>
        public const string Point = "505000422500";

        public StandFixture()
        {
            foreach (string directory in Directory.GetDirectories(PlanPath))
            {
                Directory.Delete(directory, true);
            }
            // ToArray reads all the lines before WriteAllLines opens the same file for writing.
            File.WriteAllLines(PlanPath + "plan_names.csv", File.ReadLines(PlanPath + "plan_names.csv").Take(2).ToArray());
            HomeForm form = NewForm(null);
            form.textBoxPlanName.Text = "試験林分";
            form.numericUpDownPlantingDensity.Value = 100;
            form.numericUpDownStandDensity.Value = 60;
            form.MakeStand().Wait();
            form = NewForm("0001");
            form.comboBoxViewType.SelectedIndex = 1;
            form.numericUpDownManuX.Value = 50.5m;
            form.numericUpDownManuY.Value = 42.25m;
            form.CalcHemiphoto().Wait();
        }

        //処理から画面への通知（進捗、メッセージボックス）は捨てる
        class SilentContext : SynchronizationContext
        {
            /// <summary>
            /// The callback is dropped, so nothing posted to the UI from a job ever runs.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
            }
        }

        internal static HomeForm NewForm(string selectedPlan)
        {
            // This is set before the form is made, so posts from this form's jobs reach
            // SilentContext.
            SynchronizationContext.SetSynchronizationContext(new SilentContext());
            HomeForm form = new HomeForm();
            if (selectedPlan != null)
            {
                IntPtr handle = form.listViewPlan.Handle;//Monoでは一覧の選択にハンドルが要る
                // First throws if the plan is not in the list.
                form.listViewPlan.Items.Cast<ListViewItem>().First(item => item.Text == selectedPlan).Selected = true;
            }
            return form;
        }

        public static string[] Lines(string identificationNumber, string file)
        {
            return File.ReadAllLines(PlanPath + identificationNumber + "/" + file);
        }

        public static string[] LastPlanName()
        {
            // The newest plan is the last line.
            return File.ReadAllLines(PlanPath + "plan_names.csv").Last().Split(',');
        }
    }
}
